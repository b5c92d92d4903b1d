using BelsaTec.Regras;
using System.IO;
using Xunit;

namespace BelsaTec.Tests
{
    public class InstalacaoTests : Cenario
    {
        [Fact]
        public void Administrativo_Servidor_InstalaPastasArquivosVersaoBancosServicosEAtalhos()
        {
            new EstruturaPastasHelper(TipoSistema.Adm).IniciarInstalacao(txtInfo, pbar);
            new AdmHelper().IniciarInstalacao(txtInfo, pbar);
            new AdmHelper().InstalarVersao("4.19.7", txtInfo, pbar);
            new ReportecHelper().IniciarInstalacao(txtInfo, pbar);
            new DBHelper(TipoSistema.Adm).IniciarInstalacao(txtInfo, pbar);
            new ServicosHelper().InstalarServicosADM(txtInfo);
            AtalhoHelper.CriarAtalhoADM();
            AtalhoHelper.CriarAtalhoSuporte();

            Assert.True(Directory.Exists(@"C:\Lansazo\Administrativo"));
            Assert.True(File.Exists(@"C:\Lansazo\Administrativo\LansazoUtil.dll"));
            Assert.Equal("Lansazo.exe 4.19.7.0\n", File.ReadAllText(Path.Combine(@"C:\Lansazo\Administrativo", "Lansazo.exe")));
            Assert.True(File.Exists(@"C:\Lansazo\Reportec\Reportec.exe"));
            Assert.True(File.Exists(@"C:\Lansazo\Database\Lansazo.mdf"));
            Assert.True(File.Exists(@"C:\Lansazo\Database\SpedDB.fdb"));
            foreach (var servico in new[] { "LansazoConnectionService", "LansazoProcessadorService", "LansazoRemotingService" })
            {
                Assert.Equal("Stopped", Servico(servico));
            }
            Assert.Contains(@"TargetPath=C:\Lansazo\Administrativo\Lansazo.exe", File.ReadAllText(@"C:\Users\usuario\Desktop\ModerLoja.lnk"));
            Assert.Contains(@"TargetPath=C:\Lansazo\Suporte\Suporte.exe", File.ReadAllText(@"C:\Users\usuario\Desktop\Suporte Remoto.lnk"));
            Assert.Equal("4.19.8.0", File.ReadAllText(@"C:\Lansazo\Administrativo\BelsaTec.adm"));
        }

        [Fact]
        public void Pdv_InstalaPastasArquivosVersaoBancoServicoEAtalho()
        {
            new EstruturaPastasHelper(TipoSistema.PDV).IniciarInstalacao(txtInfo, pbar);
            new PdvHelper().IniciarInstalacao(txtInfo, pbar);
            new PdvHelper().InstalarVersao("4.19.7", txtInfo, pbar);
            new DBHelper(TipoSistema.PDV).IniciarInstalacao(txtInfo, pbar);
            AtalhoHelper.CriarAtalhoPDV();
            new ServicosHelper().InstalarServicosPDV(txtInfo);

            Assert.True(Directory.Exists(@"C:\Lansazo\Frente de caixa"));
            Assert.False(Directory.Exists(@"C:\Lansazo\Administrativo"));
            Assert.True(File.Exists(@"C:\Lansazo\Frente de caixa\LansazoPdvService.exe"));
            Assert.Equal("LansazoPdv.exe 4.19.7.0\n", File.ReadAllText(Path.Combine(@"C:\Lansazo\Frente de caixa", "LansazoPdv.exe")));
            Assert.True(File.Exists(@"C:\Lansazo\Database\LansazoPdv.mdf"));
            Assert.Equal("Stopped", Servico("LansazoPdvService"));
            Assert.Contains(@"TargetPath=C:\Lansazo\Frente de caixa\LansazoPdv.exe", File.ReadAllText(@"C:\Users\usuario\Desktop\ModerLoja PDV.lnk"));
            Assert.Equal("4.19.8.0", File.ReadAllText(@"C:\Lansazo\Frente de caixa\BelsaTec.pdv"));
            Assert.Contains("PDV verificado com sucesso!", txtInfo.Text);
        }

        [Fact]
        public void Monitor_InstalaSoSuasPastasEArquivos_ConexoesPadrao_ServicoIniciado()
        {
            string pastaServico = @"C:\Lansazo\Monitor\Servico";

            new EstruturaPastasHelper(TipoSistema.Adm).IniciarInstalacaoMonitor(txtInfo, pbar);
            new AdmHelper().IniciarInstalacaoMonitor(txtInfo, pbar);
            new EstruturaPastasHelper(TipoSistema.Adm).CopiaConexoesAdm(txtInfo, pbar, pastaServico);
            new ServicosHelper().InstalarServicoMonitor(txtInfo, pbar);
            new ServicosHelper().IniciarServicoMonitor(txtInfo, pbar);

            Assert.True(Directory.Exists(pastaServico));
            Assert.False(Directory.Exists(@"C:\Lansazo\Administrativo"));
            Assert.True(File.Exists(@"C:\Lansazo\Monitor\LansazoMonitorServicos.exe"));
            Assert.False(File.Exists(@"C:\Lansazo\Administrativo\Lansazo.exe"));
            Assert.Contains("<conexoes>", File.ReadAllText(Path.Combine(pastaServico, "conexoes.xml")));
            Assert.Equal("Running", Servico("ModernizaMonitorService"));
        }
    }
}
