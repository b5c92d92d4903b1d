/*
 * Downloads the files listed in a fixed remote XML manifest. It skips files already on disk and
 * fetches again any file that fails its version check. IniciarInstalacao frames the run with
 * status text and calls ProcessarArquivos, which consumes the manifest's entries one by one while
 * driving the progress bar. Status text accumulates in _strInfo, and the whole string is pushed to
 * the textbox after each change.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BelsaTec.Regras
{
    public class ReportecHelper
    {
        const string URL_LANSAZO_WEB_INSTALL = "http://instalador.example/LansazoWebInst/";
        
        private string Arquivo_XML
        {
            get { return "reportec.xml"; }
        }

        private string _strInfo = string.Empty;

        public void IniciarInstalacao(TextBox txtInfo, ProgressBar pbar)
        {
            // Resets the log to the textbox's current text and a blank line, so earlier output
            // stays above this run.
            _strInfo = txtInfo.Text + Environment.NewLine + Environment.NewLine;
            _strInfo += "Verificando arquivos do Reportec..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);

            ProcessarArquivos(txtInfo, pbar, URL_LANSAZO_WEB_INSTALL + Arquivo_XML);

            _strInfo += "Reportec verificado com sucesso!";
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
        }

        /// <summary>
        /// Processa Arquivos
        /// </summary>
        /// <param name="txtInfo"></param>
        /// <param name="pbar"></param>
        /// <param name="urlXml"></param>
        private void ProcessarArquivos(TextBox txtInfo, ProgressBar pbar, string urlXml)
        {
            _strInfo += "Iniciando arquivos..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);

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
                // The root must be named lansazo. Progress is given the count of entries still
                // left: with 2 entries the calls pass 0, then 1 and 0.
                var maxValue = xmlDoc["lansazo"].ChildNodes.Count;
                UtilHelper.BarraDeProgresso(pbar, maxValue, 0);

                // Each pass handles the first child and removes it after the try, so failed and
                // non-element nodes are consumed too. The loop ends when the root is empty.
                while (xmlDoc["lansazo"].ChildNodes.Count > 0)
                {
                    if (xmlDoc["lansazo"].ChildNodes[0] is XmlElement)
                    {
                        var versaoXml = string.Empty;
                        var urlArquivo = string.Empty;
                        var pathXml = string.Empty;

                        // A failure on one entry, such as a missing versao, url or path element or
                        // a failed download, is logged, and processing continues with the next
                        // entry.
                        try
                        {
                            XmlElement arqs = (XmlElement)xmlDoc["lansazo"].ChildNodes[0];
                            versaoXml = arqs["versao"].InnerText;
                            urlArquivo = arqs["url"].InnerText;
                            // The target path is used as the manifest gives it. An existing file
                            // is not downloaded again, but when a version is present it is still
                            // checked; if VerificarVersao rejects it, the file is deleted and
                            // fetched once more.
                            pathXml = arqs["path"].InnerText;

                            //Verifica se arquivo ja existe para nao baixar novamente
                            if (!File.Exists(pathXml))
                            {
                                //baixar arquivo zip
                                UtilHelper.DownloadArquivo(urlArquivo, pathXml);
                            }

                            //Verifica se existe versao no xml
                            if (!string.IsNullOrEmpty(versaoXml))
                            {
                                //valida versao do arquivo
                                var versaoValida = UtilHelper.VerificarVersao(pathXml, versaoXml);

                                //atualiza arquivo caso a versao seja minima
                                if (File.Exists(pathXml) && !versaoValida)
                                {
                                    //deleta arquivo para realizar o download atualizado
                                    File.Delete(pathXml);
                                     //baixar arquivo zip
                                    UtilHelper.DownloadArquivo(urlArquivo, pathXml);
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            _strInfo += String.Format("Arquivo não encontrato {0}  ERRO:{1} ", urlArquivo, ex.Message) + Environment.NewLine;
                            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
                        }
                    }

                    // Removal outside the try keeps a failing entry from being retried forever.
                    xmlDoc["lansazo"].RemoveChild(xmlDoc["lansazo"].ChildNodes[0]);
                    UtilHelper.BarraDeProgresso(pbar, maxValue, xmlDoc["lansazo"].ChildNodes.Count);
                }
            }
        }
    }
}
