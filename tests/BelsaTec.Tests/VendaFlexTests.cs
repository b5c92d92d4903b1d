/*
 * Runs the web sales installation helpers in the order an install uses them, against the
 * PASTA_FLEX folder under the IIS web root. A new installation enables IIS and prepares and
 * extracts the package. It then sets permissions, creates the IIS applications, writes the API
 * addresses into app.config.json and copies the connections file into API and API\bin. An update
 * extracts the package between stopping and starting IIS. The last test replaces the Windows tools
 * with shell scripts to check the command lines Instalador passes, and that a non-zero exit code
 * becomes an exception.
 */
using BelsaTec.Regras;
using System;
using System.IO;
using Xunit;

namespace BelsaTec.Tests
{
    public class VendaFlexTests : Cenario
    {
        private const string PASTA_FLEX = @"C:\inetpub\wwwroot\VendaFlex";

        [Fact]
        public void NovaInstalacao_HabilitaIISExtraiConfiguraECopiaConexoes()
        {
            var helper = new VendaFlexHelper();
            helper.HabilitarIIS(txtInfo, pbar);
            helper.VerificaDiretorioFlex(txtInfo, pbar, PASTA_FLEX);
            helper.IniciarInstalacao(txtInfo, pbar, PASTA_FLEX);
            helper.PermissoesIIS(txtInfo, pbar, PASTA_FLEX);
            helper.CriarAplicativosIIS(txtInfo, pbar, PASTA_FLEX);
            // The internal and external addresses become the urlApi and urlApiExterna entries of
            // the app configuration.
            helper.ConfiguraAppConfig(txtInfo, pbar, PASTA_FLEX, "10.0.0.5", "loja.example");
            var pastaApi = Path.Combine(PASTA_FLEX, "API");
            new EstruturaPastasHelper(TipoSistema.Adm).CopiaConexoesAdm(txtInfo, pbar, pastaApi);
            // The connections file is copied both to the API folder and to its bin folder, and
            // both copies are checked below.
            new EstruturaPastasHelper(TipoSistema.Adm).CopiaConexoesAdm(txtInfo, pbar, Path.Combine(pastaApi, "bin"));

            Assert.True(File.Exists(Path.Combine(PASTA_FLEX, "App", "index.html")));
            // The downloaded archive must be removed once it has been extracted.
            Assert.False(File.Exists(Path.Combine(PASTA_FLEX, "vendaflex.zip")));
            var config = File.ReadAllText(Path.Combine(PASTA_FLEX, "App", "assets", "app.config.json"));
            Assert.Contains("\"urlApi\": \"http://10.0.0.5/", config);
            Assert.Contains("\"urlApiExterna\": \"http://loja.example/", config);
            Assert.True(File.Exists(Path.Combine(pastaApi, "conexoes.xml")));
            Assert.True(File.Exists(Path.Combine(pastaApi, "bin", "conexoes.xml")));
        }

        [Fact]
        public void Atualizacao_ExtraiSobreAPastaExistenteEntreParadaEInicioDoIIS()
        {
            var index = Path.Combine(PASTA_FLEX, "App", "index.html");
            var config = Path.Combine(PASTA_FLEX, "App", "assets", "app.config.json");
            Directory.CreateDirectory(Path.GetDirectoryName(config));
            // An old index page and an empty configuration show what extraction replaces and what
            // it keeps.
            File.WriteAllText(index, "versão antiga");
            File.WriteAllText(config, "{}");

            var helper = new VendaFlexHelper();
            helper.PararIIS(txtInfo, pbar);
            helper.IniciarInstalacao(txtInfo, pbar, PASTA_FLEX);
            helper.IniciarIIS(txtInfo, pbar);

            Assert.Contains("<title>VendaFlex</title>", File.ReadAllText(index));
            // Extraction replaces the page but leaves the existing configuration file unchanged.
            Assert.Equal("{}", File.ReadAllText(config));
            Assert.Contains("IIS iniciado com sucesso!", txtInfo.Text);
        }

        [Fact]
        public void ConfiguraAppConfig_SemIps_Usa127001()
        {
            Directory.CreateDirectory(Path.Combine(PASTA_FLEX, "App", "assets"));

            // Empty internal and external addresses both fall back to the loopback address.
            new VendaFlexHelper().ConfiguraAppConfig(txtInfo, pbar, PASTA_FLEX, "", "");

            var config = File.ReadAllText(Path.Combine(PASTA_FLEX, "App", "assets", "app.config.json"));
            Assert.Contains("\"urlApi\": \"http://127.0.0.1/", config);
            Assert.Contains("\"urlApiExterna\": \"http://127.0.0.1/", config);
        }

        [Fact]
        public void Instalador_ChamaCadaFerramentaEFalhaComASaidaDelaQuandoOCodigoIndicaErro()
        {
            // Ferramentas do Windows do próprio teste: anotam a chamada e saem com o código pedido
            var windir = Path.GetFullPath("Windows");
            foreach (var ferramenta in new[] { "dism.exe", "icacls.exe", "iisreset.exe", Path.Combine("inetsrv", "appcmd.exe") })
            {
                var arquivo = Path.Combine(windir, "System32", ferramenta);
                Directory.CreateDirectory(Path.GetDirectoryName(arquivo));
                // Each script appends its own name and arguments to chamadas.txt, prints a fixed
                // line and exits with CODIGO, or 0 when it is unset. chmod makes the scripts
                // runnable, so this test needs a Unix-like system.
                File.WriteAllText(arquivo, "#!/bin/sh\necho \"$(basename $0) $*\" >> chamadas.txt\necho saida da ferramenta\nexit ${CODIGO:-0}\n");
                System.Diagnostics.Process.Start("chmod", "+x " + arquivo).WaitForExit();
            }
            // The assertions on chamadas.txt at the end show that pointing windir at this folder
            // makes Instalador run these scripts.
            Environment.SetEnvironmentVariable("windir", windir);
            var instalador = new Instalador();

            instalador.CriarAplicativosIIS(PASTA_FLEX);
            // With CODIGO set to 1, every tool exits with an error, so PararIIS must throw an
            // exception whose message holds the tool's output.
            Environment.SetEnvironmentVariable("CODIGO", "1");
            try
            {
                var erro = Assert.Throws<Exception>(() => instalador.PararIIS());
                Assert.Contains("saida da ferramenta", erro.Message);
            }
            finally
            {
                // CODIGO is cleared in finally so that a failed assertion does not leave later
                // tool runs failing.
                Environment.SetEnvironmentVariable("CODIGO", null);
            }

            // Creating the applications must have added both the API and App paths under the
            // default site, and stopping IIS must have called iisreset with /stop.
            var chamadas = File.ReadAllText("chamadas.txt");
            Assert.Contains("appcmd.exe add app /site.name:Default Web Site /path:/VendaFlex/API", chamadas);
            Assert.Contains("appcmd.exe add app /site.name:Default Web Site /path:/VendaFlex/App", chamadas);
            Assert.Contains("iisreset.exe /stop", chamadas);
        }
    }
}
