// Stand-in for the programs that the installer downloads and runs; the start lays it out in the
// served folder under each name that the manifests list:
// - the product's Windows services: its Installer registers, in the service-manager stand-in's
//   folder "servicos", the service named after the exe ("Service" appended where it lacks it);
// - the Monitor's tray program: run with no arguments, it ends;
// - SQL Server's setup: with /INSTANCENAME=X it registers the service MSSQL$X, running; for
//   LocalDB it registers nothing.
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;

namespace Programas
{
    public static class Program
    {
        public const string PASTA_SERVICOS = "servicos";

        public static int Main(string[] args)
        {
            foreach (var arg in args)
            {
                if (arg.StartsWith("/INSTANCENAME=", StringComparison.OrdinalIgnoreCase))
                {
                    Directory.CreateDirectory(PASTA_SERVICOS);
                    File.WriteAllText(Path.Combine(PASTA_SERVICOS, "MSSQL$" + arg.Substring("/INSTANCENAME=".Length)), "Running");
                }
            }
            return 0;
        }
    }

    [RunInstaller(true)]
    public class InstaladorServico : Installer
    {
        private string ArquivoServico
        {
            get
            {
                // o caminho do Windows (C:\Lansazo\...) é um só nome de arquivo aqui
                var nome = Path.GetFileNameWithoutExtension(Context.Parameters["assemblypath"]);
                nome = nome.Substring(nome.LastIndexOf('\\') + 1);
                if (!nome.EndsWith("Service"))
                {
                    nome += "Service";
                }
                return Path.Combine(Program.PASTA_SERVICOS, nome);
            }
        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            Directory.CreateDirectory(Program.PASTA_SERVICOS);
            File.WriteAllText(ArquivoServico, "Stopped");
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            File.Delete(ArquivoServico);
        }
    }
}
