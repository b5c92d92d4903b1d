using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelsaTec.Tests
{
    /// <summary>
    /// Cada teste roda numa pasta própria, que faz as vezes do disco da máquina (os caminhos
    /// C:\Lansazo\... são nomes de arquivo nela), com uma área de trabalho para os atalhos.
    /// O servidor de atualização (stand-in) e o http_proxy vêm do comando de testes.
    /// </summary>
    public abstract class Cenario : IDisposable
    {
        private readonly string _pastaAnterior = Environment.CurrentDirectory;
        private readonly string _windirAnterior = Environment.GetEnvironmentVariable("windir");

        protected readonly TextBox txtInfo = new TextBox();
        protected readonly ProgressBar pbar = new ProgressBar();

        protected Cenario()
        {
            var pasta = Path.Combine(Path.GetTempPath(), "belsatec-testes", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(pasta, @"C:\Users\usuario\Desktop"));
            Environment.CurrentDirectory = pasta;
            Environment.SetEnvironmentVariable("USERPROFILE", @"C:\Users\usuario");
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _pastaAnterior;
            Environment.SetEnvironmentVariable("windir", _windirAnterior);
        }

        protected static string Servico(string nome)
        {
            return File.ReadAllText(Path.Combine("servicos", nome));
        }

        protected static void CriarServico(string nome, string status)
        {
            Directory.CreateDirectory("servicos");
            File.WriteAllText(Path.Combine("servicos", nome), status);
        }

        protected static T Campo<T>(object objeto, string nome)
        {
            return (T)objeto.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(objeto);
        }

        protected static void Chamar(object objeto, string metodo, params object[] parametros)
        {
            objeto.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(objeto, parametros);
        }
    }
}
