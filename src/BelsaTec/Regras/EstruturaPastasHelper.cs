/*
 * Creates the local folders listed in a remote XML manifest, either all of them or only those
 * whose path contains Monitor. It also places a connections file in a given folder, by copying it
 * or by downloading a default. The two IniciarInstalacao variants write framing status text and
 * pass the manifest URL, chosen by system type, to ProcessarPastas or ProcessarPastasMonitor.
 * Every method shares strInfo as a growing status log that is pushed whole to the textbox after
 * each change.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BelsaTec.Regras
{
    public class EstruturaPastasHelper
    {
        /// <summary>
        /// Read only by Pastas_XML to pick the manifest.
        /// </summary>
        private readonly TipoSistema _tipoSistema;
        const string URL_LANSAZO_WEB_INSTALL = "http://instalador.example/LansazoWebInst/";
        /// <summary>
        /// Shared status log. It is reset from the textbox only when the textbox has text;
        /// otherwise new lines are appended to what this instance already holds.
        /// </summary>
        private string strInfo = string.Empty;
        public EstruturaPastasHelper(TipoSistema tpSis)
        {
            _tipoSistema = tpSis;
        }

        string Pastas_XML
        {
            // Adm gets pastasadm.xml; any other TipoSistema value gets pastaspdv.xml.
            get { if (_tipoSistema == TipoSistema.Adm) return "pastasadm.xml"; else return "pastaspdv.xml"; }
        }

        public void IniciarInstalacao(TextBox txtInfo, ProgressBar pbar)
        {
            if (!string.IsNullOrEmpty(txtInfo.Text))
            {
                strInfo = txtInfo.Text + Environment.NewLine + Environment.NewLine;
            }

            strInfo += "Verificando pastas do sistema..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);

            ProcessarPastas(txtInfo, pbar, URL_LANSAZO_WEB_INSTALL + Pastas_XML);

            strInfo += "Pastas verificadas com sucesso!";
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
        }

        /// <summary>
        /// Processa pastas do sistema
        /// </summary>
        /// <param name="txtInfo"></param>
        /// <param name="pbar"></param>
        /// <param name="urlXml"></param>
        private void ProcessarPastas(TextBox txtInfo, ProgressBar pbar, string urlXml)
        {
            strInfo += "Verificando pastas..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);

            XmlTextReader xReader = new XmlTextReader(urlXml);
            xReader.DtdProcessing = DtdProcessing.Ignore;
            XmlDocument xmlDoc = new XmlDocument();

            //download XML
            using (xReader)
            {
                xmlDoc.Load(xReader);
            }

            // The root element must be named lansazo, or the indexer below yields null and the
            // call throws.
            if (xmlDoc.HasChildNodes)
            {
                UtilHelper.BarraDeProgresso(pbar, xmlDoc["lansazo"].ChildNodes.Count, 0);
                int i = 0;
                // Every child of the root must be an element: the foreach casts each node to
                // XmlElement, so a comment node would throw InvalidCastException. Each element's
                // full text is taken as a directory path.
                foreach (XmlElement node in xmlDoc["lansazo"].ChildNodes)
                {
                    string pathDiretorio = node.InnerText;

                    // CreateDirectory also creates missing parent folders. Only paths actually
                    // created are logged, so a rerun over an existing tree adds no folder lines.
                    if (!Directory.Exists(pathDiretorio))
                    {
                        Directory.CreateDirectory(pathDiretorio);
                        strInfo += pathDiretorio + Environment.NewLine;
                        ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                    }

                    i++;

                    // Progress counts up: with 4 folders the calls pass 0, then 1, 2, 3 and 4.
                    UtilHelper.BarraDeProgresso(pbar, xmlDoc["lansazo"].ChildNodes.Count, i);
                }
            }
        }

        public void IniciarInstalacaoMonitor(TextBox txtInfo, ProgressBar pbar)
        {
            if (!string.IsNullOrEmpty(txtInfo.Text))
            {
                strInfo = txtInfo.Text + Environment.NewLine + Environment.NewLine;
            }

            strInfo += "Verificando pastas..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);

            // Uses the same manifest as IniciarInstalacao, filtered in ProcessarPastasMonitor.
            ProcessarPastasMonitor(txtInfo, pbar, URL_LANSAZO_WEB_INSTALL + Pastas_XML);

            strInfo += "Pastas verificadas com sucesso!";
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
        }

        /// <summary>
        /// Atualiza pastas do monitor
        /// </summary>
        /// <param name="txtInfo"></param>
        /// <param name="pbar"></param>
        /// <param name="urlXml"></param>
        private void ProcessarPastasMonitor(TextBox txtInfo, ProgressBar pbar, string urlXml)
        {
            strInfo += "Verificando pastas do Monitor..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);

            XmlTextReader xReader = new XmlTextReader(urlXml);
            xReader.DtdProcessing = DtdProcessing.Ignore;
            XmlDocument xmlDoc = new XmlDocument();

            //download XML
            using (xReader)
            {
                xmlDoc.Load(xReader);
            }

            if (xmlDoc.HasChildNodes)
            {
                // Selects item elements anywhere in the document whose text contains Monitor,
                // matched case-sensitively. A path with a Monitor folder is kept, and a path
                // without that word is skipped. Only these nodes drive the progress bar.
                XmlNodeList monitorNodes = xmlDoc.SelectNodes("//item[contains(text(), 'Monitor')]");

                UtilHelper.BarraDeProgresso(pbar, monitorNodes.Count, 0);
                int i = 0;
                foreach (XmlElement node in monitorNodes)
                {
                    string pathDiretorio = node.InnerText;

                    if (!Directory.Exists(pathDiretorio))
                    {
                        Directory.CreateDirectory(pathDiretorio);
                        strInfo += pathDiretorio + Environment.NewLine;
                        ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                    }

                    i++;

                    UtilHelper.BarraDeProgresso(pbar, monitorNodes.Count, i);
                }
            }
        }

        /// <summary>
        /// Copies the connections file from a fixed admin folder into conexoesDestino, overwriting
        /// any existing copy. When the source is missing, it downloads a default to the same target
        /// path and returns.
        /// </summary>
        public void CopiaConexoesAdm(TextBox txtInfo, ProgressBar pbar, string conexoesDestino)
        {
            strInfo += "Configurando conexões do serviço..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
            UtilHelper.BarraDeProgresso(pbar, 100, 0);
            string conexoesOrigem = @"C:\Lansazo\Administrativo\conexoes.xml";
            // conexoesDestino arrives as a folder; the file name is appended here, so both the
            // copy and the download target conexoes.xml inside it.
            conexoesDestino = Path.Combine(conexoesDestino, "conexoes.xml");

            try
            {
                if (!File.Exists(conexoesOrigem))
                {
                    strInfo += "Arquivo de conexões não encontrado no destino. Criando arquivo padrão..." + Environment.NewLine;
                    BaixarConexoesXml(conexoesDestino);
                    // The finally block still runs on this early return, so the line above reaches
                    // the textbox.
                    return;
                }

                // Copiar o arquivo e sobrescrever se já existir
                File.Copy(conexoesOrigem, conexoesDestino, true);
                strInfo += "Arquivo de conexões copiado com sucesso." + Environment.NewLine;
            }
            catch (FileNotFoundException ex)
            {
                // FileNotFoundException derives from IOException, so this handler must stay ahead
                // of the IOException one to be reached. Every handler appends a message, writes a
                // log entry and rethrows the original exception.
                strInfo += "Erro: Arquivo de origem não encontrado. " + ex.Message + Environment.NewLine;
                FileLog.GravarLog(ex, " Não foi possível configurar as conexões.");
                throw;
            }
            catch (UnauthorizedAccessException ex)
            {
                strInfo += "Erro: Acesso não autorizado ao copiar o arquivo. " + ex.Message + Environment.NewLine;
                FileLog.GravarLog(ex, " Não foi possível configurar as conexões.");
                throw;
            }
            catch (IOException ex)
            {
                strInfo += "Erro de I/O ao copiar o arquivo: " + ex.Message + Environment.NewLine;
                FileLog.GravarLog(ex, " Não foi possível configurar as conexões.");
                throw;
            }
            catch (Exception ex)
            {
                strInfo += "Erro inesperado ao copiar o arquivo: " + ex.Message + Environment.NewLine;
                FileLog.GravarLog(ex, " Não foi possível configurar as conexões.");
                throw;
            }
            finally
            {
                // Runs on success, on the early return and on failure alike, so the textbox shows
                // the last message before any exception leaves.
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
            }
        }

        /// <summary>
        /// Downloads the default connections package to the exact path given, without extracting
        /// it. The catch rethrows unchanged, so any download failure reaches the caller as is.
        /// </summary>
        public void BaixarConexoesXml(string conexoesDestino)
        {
            string url = URL_LANSAZO_WEB_INSTALL + "Adm/conexoes.zip";

            try
            {
                UtilHelper.DownloadArquivo(url, conexoesDestino);
            }
            catch (Exception)
            {

                throw;
            }

        }
    }
}
