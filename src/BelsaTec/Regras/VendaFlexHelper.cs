/*
 * Runs separate installation steps for a web application served by IIS. The steps download and
 * unpack its package into a target folder, prepare folders, grant IIS permissions, create IIS
 * applications, start or stop IIS and write the front end's app.config.json. Each public method
 * appends a start line to the shared _strInfo log, pushes it to the textbox and sets the progress
 * bar to a fixed value. It then delegates to Instalador or does the work itself. Failures append a
 * message or write a log entry and rethrow; successes log and set a second fixed progress value.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace BelsaTec.Regras
{
    public class VendaFlexHelper
    {
        const string URL_LANSAZO_WEB_INSTALL = "http://instalador.example/LansazoWebInst/";

        private string Arquivo_XML
        {
            get { return "vendaflex.xml"; }
        }

        /// <summary>
        /// Status log shared by all steps. IniciarInstalacao and CriarAplicativosIIS rebuild it
        /// from the textbox text; the other steps only append to it.
        /// </summary>
        private string _strInfo = string.Empty;

        public void IniciarInstalacao(TextBox txtInfo, ProgressBar pbar,string caminhoArquivosFlex)
        {

            _strInfo = txtInfo.Text + Environment.NewLine + Environment.NewLine;
            _strInfo += "Verificando arquivos do VendaFlex..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);

            // Progress positions in this class are fixed values out of 100 set by each step, not
            // computed from work done.
            UtilHelper.BarraDeProgresso(pbar, 100, 55);

            try
            {
                ProcessarPastaZip(txtInfo, pbar, Arquivo_XML, caminhoArquivosFlex);
            }
            catch (Exception ex)
            {
                // This line is not pushed to the textbox here; ProcessarPastaZip has already shown
                // its own error line before rethrowing.
                _strInfo += "Erro ao processar arquivos do Venda Flex: " + ex.Message + Environment.NewLine;
                throw;
            }

            _strInfo += "VendaFlex verificado com sucesso!";
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
            UtilHelper.BarraDeProgresso(pbar, 100, 45);
        }

        //metodo para habilitar  IIS
        public void HabilitarIIS(TextBox txtInfo, ProgressBar pbar) 
        {
            _strInfo += "Habilitando o IIS..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
            UtilHelper.BarraDeProgresso(pbar, 100, 90);

            Instalador instal = new Instalador();

            try
            {

                instal.HabilitarIIS();

            }
            catch (Exception ex)
            {
                // The appended error text reaches the textbox only on a later update, since this
                // handler rethrows without pushing it.
                _strInfo += "Erro não esperado ao habilitar IIS: " + ex.Message + Environment.NewLine;
                throw;
            }

            _strInfo += "IIS habilitado com sucesso!" + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
            UtilHelper.BarraDeProgresso(pbar, 100, 85);
        }

        public void VerificaDiretorioFlex(TextBox txtInfo, ProgressBar pbar, string caminhoArquivosFlex)
        {

            _strInfo += "Processando pastas Vendaflex..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);

            UtilHelper.BarraDeProgresso(pbar, 100, 80);

            Instalador instal = new Instalador();

            try
            {
                // Folder preparation is done by Instalador; on failure the message is shown before
                // the exception is rethrown.
                instal.VerificaDiretorioFlex(caminhoArquivosFlex);
            }
            catch (Exception)
            {
                _strInfo += "Falha ao criar pastas do VendaFlex!" + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
                throw;
            }

            _strInfo += "Pastas criadas com sucesso no caminho: " + caminhoArquivosFlex + " " + Environment.NewLine;

            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
            UtilHelper.BarraDeProgresso(pbar, 100, 65);
        }

        public void PermissoesIIS(TextBox txtInfo, ProgressBar pbar, string caminhoArquivosFlex)
        {

            _strInfo += "Gerenciando permissões para IIS..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);

            UtilHelper.BarraDeProgresso(pbar, 100, 40);

            Instalador instal = new Instalador();

            try
            {
                // Permission changes on caminhoArquivosFlex are done by Instalador; a failure is
                // shown and rethrown.
                instal.ConcederPermissoesIIS(caminhoArquivosFlex);
            }
            catch (Exception)
            {
                _strInfo += "Falha ao incluir permissões ao IIS." + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
                throw;
            }

            _strInfo += "Permissões para o IIS concedidas com sucesso!" + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
            UtilHelper.BarraDeProgresso(pbar, 100, 35);
        }

        public void CriarAplicativosIIS(TextBox txtInfo, ProgressBar pbar, string caminhoArquivosFlex)
        {

            // Unlike most steps, this one rebuilds the log from the textbox text, dropping any
            // lines held only in _strInfo.
            _strInfo = txtInfo.Text + Environment.NewLine + "Criando aplicativos no IIS..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);

            UtilHelper.BarraDeProgresso(pbar, 100, 32);

            Instalador instal = new Instalador();

            try
            {
                instal.CriarAplicativosIIS(caminhoArquivosFlex);
            }
            catch (Exception ex)
            {
                // Failures here go to FileLog rather than to the on-screen log, then are rethrown.
                FileLog.GravarLog(ex, "Falha ao criar aplicativos para o IIS.");
                throw;
            }

            _strInfo += "Aplicativos do VendaFlex criados com sucesso no IIS!" + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
            UtilHelper.BarraDeProgresso(pbar, 100, 28);
        }

        /// <summary>
        /// Downloads the package as vendaflex.zip into caminhoArquivosFlex and runs the extractor
        /// executable from the application's base directory to unpack it there. The zip is deleted
        /// only after a zero exit code. On any failure the zip stays in place, and the error is
        /// shown and rethrown.
        /// </summary>
        public void ProcessarPastaZip(TextBox txtInfo, ProgressBar pbar, string urlXml,string caminhoArquivosFlex)
        {
            _strInfo += "Iniciando arquivos..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);

            try
            {
                // 1. Baixar o arquivo .zip diretamente na pasta de destino
                string zipPath = Path.Combine(caminhoArquivosFlex, "vendaflex.zip");

                UtilHelper.DownloadArquivo("http://instalador.example/LansazoWebInst/VendaFlex/VendaFlex.zip", zipPath);

                // 2. Extrair o arquivo usando o Zipper.exe
                string zipperPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Zipper.exe");

                // Monta a string de argumentos, com "extract" no início
                // Formato: extract "[PathCompleto]caminhoZIP" "[PathCompleto]caminhoDestino"
                string argumentos = "extract " + EscaparArgumento(zipPath) + " " + EscaparArgumento(caminhoArquivosFlex);

                // Both paths are quoted with EscaparArgumento so spaces and backslashes survive
                // Windows argument parsing. Example: zip C:\Flex\vendaflex.zip and folder C:\Flex
                // give extract "C:\Flex\vendaflex.zip" "C:\Flex".
                using (Process process = System.Diagnostics.Process.Start(zipperPath, argumentos))
                {
                    // Blocks until the extractor exits, so the exit code read next is final; any
                    // nonzero code counts as failure.
                    process.WaitForExit();

                    // Verifica se o processo foi bem-sucedido
                    if (process.ExitCode != 0)
                    {
                        throw new Exception("Falha ao extrair o arquivo usando Zipper.exe.");
                    }
                }


                _strInfo += "Arquivos baixados e extraídos com sucesso!" + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);

                // Limpar o arquivo .zip após a extração
                File.Delete(zipPath);
            }
            catch (Exception ex)
            {
                _strInfo += "Erro ao processar o arquivo .zip: " + ex.Message + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
                throw;
            }

        }

        /// <summary>
        /// Wraps a value in double quotes under the Windows rule that backslashes are literal
        /// except before a quote. The first replace doubles backslashes that precede an embedded
        /// quote and escapes the quote: a"b becomes a\"b, and a\"b becomes a\\\"b.
        /// </summary>
        private static string EscaparArgumento(string valor)
        {
            string escapado = Regex.Replace(valor, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so they do not escape the closing quote: C:\Flex\
            // is emitted as "C:\Flex\\", which parses back to C:\Flex\.
            escapado = Regex.Replace(escapado, @"(\\+)$", "$1$1");
            return "\"" + escapado + "\"";
        }


        public void IniciarIIS(TextBox txtInfo, ProgressBar pbar)
        {
            _strInfo += " Iniciando serviço IIS..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);

            Instalador instal = new Instalador();

            try
            {
                instal.IniciarIIS();
            }
            catch (Exception)
            {
                _strInfo += " Falha ao iniciar IIS." + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
                throw;
            }

            _strInfo += " IIS iniciado com sucesso!" + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
            // Success leaves the progress bar at 0 of 100; PararIIS does the same.
            UtilHelper.BarraDeProgresso(pbar, 100, 0);
        }

        public void PararIIS(TextBox txtInfo, ProgressBar pbar)
        {
            _strInfo += " Parando serviço IIS..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);

            Instalador instal = new Instalador();

            try
            {
                instal.PararIIS();
            }
            catch (Exception)
            {
                _strInfo += " Falha ao parar IIS." + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
                throw;
            }

            _strInfo += " IIS parado com sucesso!" + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
            UtilHelper.BarraDeProgresso(pbar, 100, 0);

        }

        /// <summary>
        /// Writes app.config.json under caminhoArquivosFlex, overwriting any existing file. The two
        /// API URLs use the last two folder names of caminhoArquivosFlex as the site path:
        /// C:\inetpub\Sites\Flex gives /Sites/Flex/API/ on ipInterno, or on the loopback host when
        /// it is empty. The external URL is built the same way from ipExterno, without the trailing
        /// slash. The remaining JSON fields are fixed literals.
        /// </summary>
        public void ConfiguraAppConfig(TextBox txtInfo, ProgressBar pbar, string caminhoArquivosFlex, string ipInterno, string ipExterno)
        {
            // Every failure inside, including a root caminhoArquivosFlex whose Parent is null, is
            // rethrown below as a new Exception carrying the original as InnerException.
            try
            {
                // Resolves to App\assets\app.config.json under caminhoArquivosFlex. WriteAllText
                // does not create folders, so App\assets must already exist, normally from the
                // extracted package.
                var filePath = Path.Combine(Path.Combine(caminhoArquivosFlex, "App", "assets"), "app.config.json");
                UtilHelper.BarraDeProgresso(pbar, 100, 24);

                // Cria um objeto DirectoryInfo que representa o diretório atual baseado no path do inicio.
                DirectoryInfo diretorioAtualInfo = new DirectoryInfo(caminhoArquivosFlex);

                // Obtém o nome do diretório atual
                string nomeDoDiretorioAtual = diretorioAtualInfo.Name;

                // Obtém o diretório pai
                string nomeDoDiretorioPai = diretorioAtualInfo.Parent.Name;

                // usa ipInterno se fornecido, caso contrário usa 127.0.0.1 default
                var urlApi = string.IsNullOrEmpty(ipInterno)
                    ? $"http://127.0.0.1/{nomeDoDiretorioPai}/{nomeDoDiretorioAtual}/API/"
                    : $"http://{ipInterno}/{nomeDoDiretorioPai}/{nomeDoDiretorioAtual}/API/";

                // usa ipExterno se fornecido, caso contrário usa 127.0.0.1 default
                var urlApiExterna = string.IsNullOrEmpty(ipExterno)
                    ? $"http://127.0.0.1/{nomeDoDiretorioPai}/{nomeDoDiretorioAtual}/API"
                    : $"http://{ipExterno}/{nomeDoDiretorioPai}/{nomeDoDiretorioAtual}/API";

                // Conteúdo do arquivo app.config.json
                string jsonConfigContent = $@"{{
        ""urlApi"": ""{urlApi}"",
        ""urlApiExterna"": ""{urlApiExterna}"",
        ""urlModernizaConnect"": ""http://192.168.1.155:7878/"",
        ""urlSitef"": ""192.168.32.145"",
        ""storeId"": ""00000000"",
        ""terminalId"": ""SE000001""
        }}";

                // Cria o arquivo e escreve o conteúdo no caminho especificado
                File.WriteAllText(filePath, jsonConfigContent);

                // Informação sobre o sucesso da operação
                _strInfo += "Arquivo app.config.json criado com sucesso em " + filePath + Environment.NewLine;
                // Pushes the success line; the caller gets no return value, only the log text and
                // the progress change to 18.
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
                UtilHelper.BarraDeProgresso(pbar, 100, 18);
            }
            catch (Exception ex)
            {
                // Lança uma exceção com informações adicionais sobre o erro ocorrido
                throw new Exception("Erro ao criar o arquivo app.config.json: " + ex.Message, ex);
            }
        }


    }
}
