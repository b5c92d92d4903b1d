/*
 * Tests the service helper against simulated services, each created with CriarServico in a given
 * state and read back with Servico. A service that does not exist shows as having no file under
 * the servicos folder. Stopping all applications must stop the running ones, leave stopped ones
 * stopped and create none. Installing the administrative services must report a service whose
 * executable is absent and still go on with the others.
 */
using BelsaTec.Regras;
using System.IO;
using Xunit;

namespace BelsaTec.Tests
{
    public class ServicosTests : Cenario
    {
        [Fact]
        public void PararTodasAplicacoes_ParaOsServicosQueExistem()
        {
            CriarServico("LansazoConnectionService", "Running");
            CriarServico("LansazoPdvService", "Running");
            // This service is already stopped, so stopping it again must not fail.
            CriarServico("ModernizaMonitorService", "Stopped");

            new ServicosHelper().PararTodasAplicacoes(txtInfo);

            Assert.Equal("Stopped", Servico("LansazoConnectionService"));
            Assert.Equal("Stopped", Servico("LansazoPdvService"));
            Assert.Equal("Stopped", Servico("ModernizaMonitorService"));
            Assert.False(File.Exists(Path.Combine("servicos", "LansazoRemotingService")));
            Assert.Contains("Finalizando Aplicações...", txtInfo.Text);
        }

        [Fact]
        public void InstalarServicosADM_InformaOServicoQueNaoInstalaESegueComOsOutros()
        {
            // Só o Processador foi baixado; o Connection já existe e não é instalado de novo
            CriarServico("LansazoConnectionService", "Running");
            // Only the processor executable is downloaded, so the remoting executable stays absent
            // and produces the warning checked below.
            UtilHelper.DownloadArquivo("http://instalador.example/LansazoWebInst/adm/LansazoProcessador.exe", @"C:\Lansazo\Administrativo\LansazoProcessador.exe");

            new ServicosHelper().InstalarServicosADM(txtInfo);

            Assert.Equal("Running", Servico("LansazoConnectionService"));
            // A newly installed service starts out stopped.
            Assert.Equal("Stopped", Servico("LansazoProcessadorService"));
            Assert.False(File.Exists(Path.Combine("servicos", "LansazoRemotingService")));
            Assert.Contains(@"Não foi possível instalar o C:\Lansazo\Administrativo\LansazoRemotingService.exe", txtInfo.Text);
        }
    }
}
