/*
 * Downloads a remote XML manifest of database files and fetches each listed file whose database is
 * not already installed. When the manifest gives a version and the file fails its version check,
 * the file is fetched again. IniciarInstalacao frames the run with status text and passes the
 * manifest URL, chosen by system type, to ProcessarArquivos. ProcessarArquivos walks the entries
 * and asks VerificarDBExiste whether each database is already present. Status lines accumulate in
 * _strInfo, and the whole string is pushed to the textbox after each change.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BelsaTec.Regras
{
    public class DBHelper
    {
        /// <summary>
        /// Set once in the constructor and read only by Arquivo_XML to pick the manifest.
        /// </summary>
        private readonly TipoSistema _tipoDB;
        const string URL_LANSAZO_WEB_INSTALL = "http://instalador.example/LansazoWebInst/";
        /// <summary>
        /// Growing status log: every update rewrites the textbox with this whole string, so lines
        /// must be appended, never replaced.
        /// </summary>
        private string _strInfo = string.Empty;
        public DBHelper(TipoSistema tpDb)
        {
            _tipoDB = tpDb;
        }

        string Arquivo_XML
        {
            // PDV gets pdvdb.xml; every other TipoSistema value falls through to admdb.xml.
            get { if (_tipoDB == TipoSistema.PDV) return "pdvdb.xml"; else return "admdb.xml"; }
        }

        public void IniciarInstalacao(TextBox txtInfo, ProgressBar pbar)
        {
            // Seeds the log with the textbox's current text and a blank line, so earlier output
            // stays above this run's lines.
            _strInfo = txtInfo.Text + Environment.NewLine + Environment.NewLine;
            _strInfo += "Verificando Bancos de dados..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);

            ProcessarArquivos(txtInfo, pbar, URL_LANSAZO_WEB_INSTALL + Arquivo_XML);

            _strInfo += "Bancos de dados verificados com sucesso!";
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
        }

        /// <summary>
        /// Processa arquivos
        /// </summary>
        /// <param name="txtInfo"></param>
        /// <param name="pbar"></param>
        /// <param name="urlXml"></param>
        private void ProcessarArquivos(TextBox txtInfo, ProgressBar pbar, string urlXml)
        {
            _strInfo += "Iniciando arquivos..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);

            // The manifest is read straight from the URL, with DTD declarations ignored. The using
            // block below disposes the reader once Load has consumed it.
            XmlTextReader xReader = new XmlTextReader(urlXml);
            xReader.DtdProcessing = DtdProcessing.Ignore;
            XmlDocument xmlDoc = new XmlDocument();

            //download XML
            using (xReader)
            {
                xmlDoc.Load(xReader);
            }

            // The root element must be named lansazo; otherwise the indexer returns null and the
            // next line throws out of the method, outside the per-entry handler.
            if (xmlDoc.HasChildNodes)
            {
                // Progress starts at the entry count and is then given the number of entries still
                // left. With 3 entries the calls pass 0, then 2, 1 and 0.
                var maxValue = xmlDoc["lansazo"].ChildNodes.Count;
                UtilHelper.BarraDeProgresso(pbar, maxValue, 0);

                // Consumes the root's children front to back: each pass handles ChildNodes[0] and
                // then removes it. Non-element children such as comments are skipped but still
                // removed.
                while (xmlDoc["lansazo"].ChildNodes.Count > 0)
                {
                    if (xmlDoc["lansazo"].ChildNodes[0] is XmlElement)
                    {
                        var versaoXml = string.Empty;
                        var urlArquivo = string.Empty;
                        var pathXml = string.Empty;

                        // A failure on one entry, such as a missing versao, url or path child (the
                        // indexer yields null), is logged and the loop continues. urlArquivo is
                        // still empty in the message if the failure came before it was read.
                        try
                        {
                            XmlElement arqs = (XmlElement)xmlDoc["lansazo"].ChildNodes[0];
                            versaoXml = arqs["versao"].InnerText;
                            urlArquivo = arqs["url"].InnerText;
                            pathXml = arqs["path"].InnerText;

                            //o banco só é gravado (ou apagado) na pasta dos bancos
                            if (!Path.GetFullPath(pathXml).StartsWith(Path.GetFullPath(@"C:\Lansazo\Database\"), StringComparison.OrdinalIgnoreCase))
                            {
                                // Reached when the manifest path resolves outside the database
                                // folder, for example through .. segments. Both sides are
                                // normalized with GetFullPath and compared as a case-insensitive
                                // prefix; the entry is reported and skipped.
                                throw new Exception("Caminho fora da pasta dos bancos: " + pathXml);
                            }

                            //remove extensão para pegar o nome do DB
                            string nomeBanco = Path.GetFileNameWithoutExtension(pathXml);

                            // An installed database skips the entry entirely. Otherwise a missing
                            // file is downloaded. When a version is given, a file that fails
                            // VerificarVersao is deleted and downloaded once more, including one
                            // just downloaded.
                            if (!VerificarDBExiste(nomeBanco))
                            {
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
                        }
                        catch (Exception ex)
                        {
                            _strInfo += String.Format("Arquivo não encontrato {0}  ERRO:{1} ", urlArquivo, ex.Message) + Environment.NewLine;
                            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
                        }
                    }

                    // Removal sits outside the try so a failed entry is still consumed; without it
                    // the while loop would keep retrying the same node.
                    xmlDoc["lansazo"].RemoveChild(xmlDoc["lansazo"].ChildNodes[0]);
                    UtilHelper.BarraDeProgresso(pbar, maxValue, xmlDoc["lansazo"].ChildNodes.Count);
                }
            }
        }

        /// <summary>
        /// Adds an extension before looking in two fixed folders: SpedDB, in any case, gets .fdb,
        /// and every other name gets .mdf. Example: Lansazo becomes Lansazo.mdf.
        /// </summary>
        private bool VerificarDBExiste(String nomeDb)
        {
            string pathDir = @"C:\Lansazo\Database\";
            string pathPritatec = @"C:\Pritatec\Database\";

            if (nomeDb.Equals("SpedDB", StringComparison.InvariantCultureIgnoreCase))
            {
                nomeDb += ".fdb"; //add ext do arquivo Firebird
            }
            else
            {
                nomeDb += ".mdf"; //add ext do arquivo SQL Server SLQExpress2016
            }


            // These two names also count as present when an alternate .mdf exists in the main
            // folder. These comparisons are case-sensitive, unlike the SpedDB test.
            if (nomeDb.Equals("Lansazo.mdf") && File.Exists(pathDir + "Pritatec.mdf")) return true;
            if (nomeDb.Equals("LansazoPdv.mdf") && File.Exists(pathDir + "PritatecPdv.mdf")) return true;

            // A file in either folder returns true; only a name missing from both returns false.
            if (!File.Exists(pathDir + nomeDb) && !File.Exists(pathPritatec + nomeDb))
            {
                return false;
            }

            return true;
        }
    }
}
