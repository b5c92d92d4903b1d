/*
 * Checks the installer helpers against the files and controls the Cenario base provides, such as
 * txtInfo and pbar. Only a file whose version differs is downloaded again, and a database that
 * already exists is kept. The progress bar shows its maximum minus the value, and the connections
 * file is copied when it exists. The update-version file is rewritten only when the version it
 * holds differs.
 */
using BelsaTec.Regras;
using System;
using System.IO;
using Xunit;

namespace BelsaTec.Tests
{
    public class RegrasTests : Cenario
    {
        [Fact]
        public void AdmHelper_BaixaDeNovoSoOArquivoCujaVersaoDifere()
        {
            Directory.CreateDirectory(@"C:\Lansazo\Administrativo");
            File.WriteAllText(@"C:\Lansazo\Administrativo\LansazoConnection.exe", "versão antiga");
            File.WriteAllText(@"C:\Lansazo\Administrativo\Lansazo.exe", "sem versão no manifesto");

            // The connection executable holds plain text and so has no version resource, which
            // makes its version differ and triggers a new download. The main executable has no
            // version to compare, so it keeps its text.
            new AdmHelper().IniciarInstalacao(txtInfo, pbar);

            Assert.Equal("1.0.0.0", System.Diagnostics.FileVersionInfo.GetVersionInfo(@"C:\Lansazo\Administrativo\LansazoConnection.exe").FileVersion);
            Assert.Equal("sem versão no manifesto", File.ReadAllText(@"C:\Lansazo\Administrativo\Lansazo.exe"));
        }

        [Fact]
        public void DBHelper_NaoBaixaOBancoQueJaExiste()
        {
            // O nome que VerificarDBExiste monta: pasta + nome do arquivo do manifesto; aqui o
            // caminho do Windows inteiro é o nome do arquivo
            File.WriteAllText(@"C:\Lansazo\Database\" + @"C:\Lansazo\Database\Lansazo.mdf", "banco existente");

            // Under TipoSistema.Adm, the database found under the name built above is not
            // downloaded into the folder, while the other database is.
            new DBHelper(TipoSistema.Adm).IniciarInstalacao(txtInfo, pbar);

            Assert.False(File.Exists(@"C:\Lansazo\Database\Lansazo.mdf"));
            Assert.True(File.Exists(@"C:\Lansazo\Database\SpedDB.fdb"));
        }

        [Fact]
        public void BarraDeProgresso_MostraMaximoMenosValor()
        {
            // Traced: a maximum of 10 and a value of 3 put the bar at 10 − 3 = 7.
            UtilHelper.BarraDeProgresso(pbar, 10, 3);

            Assert.Equal(10, pbar.Maximum);
            Assert.Equal(7, pbar.Value);
        }

        [Fact]
        public void CopiaConexoesAdm_CopiaAsConexoesDoAdministrativoQuandoExistem()
        {
            Directory.CreateDirectory("destino");
            // The source file sits in the administrative folder, and the destination folder is
            // relative to the working directory.
            File.WriteAllText(@"C:\Lansazo\Administrativo\conexoes.xml", "<conexoes servidor=\"loja\" />");

            new EstruturaPastasHelper(TipoSistema.Adm).CopiaConexoesAdm(txtInfo, pbar, "destino");

            Assert.Equal("<conexoes servidor=\"loja\" />", File.ReadAllText(Path.Combine("destino", "conexoes.xml")));
            Assert.Contains("Arquivo de conexões copiado com sucesso.", txtInfo.Text);
        }

        [Fact]
        public void AtualizarArquivoAtualizacaoADM_ReescreveSoQuandoAVersaoMudou()
        {
            var arquivo = @"C:\Lansazo\Administrativo\BelsaTec.adm";
            File.WriteAllText(arquivo, "4.19.8.0");
            var antes = new DateTime(2020, 1, 1);
            // A fixed old timestamp lets the first call prove that a file already holding the
            // current version is left untouched.
            File.SetLastWriteTime(arquivo, antes);

            UtilHelper.AtualizarArquivoAtualizacaoADM();
            Assert.Equal(antes, File.GetLastWriteTime(arquivo));

            // An older version in the file must be replaced by the current one, 4.19.8.0.
            File.WriteAllText(arquivo, "4.19.7.0");
            UtilHelper.AtualizarArquivoAtualizacaoADM();
            Assert.Equal("4.19.8.0", File.ReadAllText(arquivo));
        }
    }
}
