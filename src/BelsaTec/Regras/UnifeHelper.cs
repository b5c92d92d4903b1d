/*
 * Brings the local files listed in a remote XML manifest up to date. IniciarInstalacao appends
 * status lines to the text box and passes the manifest address to ProcessarArquivos.
 * ProcessarArquivos loads the whole manifest, then consumes the root's children one at a time.
 * Each element gives a version, a download URL and a local path, and the file is downloaded when
 * it is missing or its file version differs. The _strInfo buffer carries the log text between the
 * two methods.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace BelsaTec.Regras
{
    public class UnifeHelper
    {
        private const string URL_LANSAZO_WEB_INSTALL = "http://updates.example/LansazoWebInst/";
        /// <summary>
        /// File name appended to the base address to form the full manifest URL.
        /// </summary>
        private string Arquivo_XML => "unife.xml";

        string _strInfo = string.Empty; // variavel para gravar as informações em txt info

        public void IniciarInstalacao(TextBox txtInfo, ProgressBar pbar)
        {
            _strInfo = txtInfo.Text + Environment.NewLine + Environment.NewLine;
            _strInfo = _strInfo + "Verificando arquivos do Unife..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
            
            // Exceptions from loading the manifest are caught neither here nor in
            // ProcessarArquivos, so the success line below is written only when the manifest
            // loaded.
            ProcessarArquivos(txtInfo, pbar, URL_LANSAZO_WEB_INSTALL + Arquivo_XML);

            _strInfo += "Unife verificado com sucesso!";
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
        }

        #region METODOS

        private void ProcessarArquivos(TextBox txtInfo, ProgressBar pbar, string urlXml)
        {
            // Iniciando os arquivos
            _strInfo = _strInfo + "Iniciando arquivos..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);

            XmlTextReader reader = new XmlTextReader(urlXml);
            // With no resolver, DTDs and external entities referenced by the manifest are not
            // fetched.
            reader.XmlResolver = null;
            XmlDocument xmlDoc = new XmlDocument();
            using (reader)
            {
                xmlDoc.Load(reader);
            }
            if (xmlDoc.HasChildNodes)
            {
                // Each loop pass removes the root's first child, so the loop ends when the root is
                // empty. Non-element nodes such as comments are removed without processing. Value
                // is set to max minus the remaining count: with 4 entries the bar starts at 4,
                // then shows 1, 2, 3 and 4 as entries are removed.
                int maxbar = xmlDoc["lansazo"].ChildNodes.Count;
                UtilHelper.BarraDeProgresso(pbar, maxbar, 0);
                while (xmlDoc["lansazo"].ChildNodes.Count > 0)
                {

                    if (xmlDoc["lansazo"].ChildNodes[0] is XmlElement)
                    {

                        string strversao = string.Empty;
                        string strurl = string.Empty;
                        string strpath = string.Empty;

                        try
                        {
                            // cria um node com versao url e path
                            XmlElement node = (XmlElement)xmlDoc["lansazo"].ChildNodes[0];
                            strversao = node["versao"].InnerText;
                            strurl = node["url"].InnerText;
                            // A missing versao, url or path element causes a null reference here.
                            // The catch below reports it as a not-found line and the loop moves on
                            // to the next entry.
                            strpath = node["path"].InnerText;

                            // verifica se arquivo existe
                            if (!File.Exists(strpath))
                            {
                                UtilHelper.DownloadArquivo(strurl, strpath);
                            }


                            // verifica se possui versoe e se o arquivo existe
                            if (!string.IsNullOrEmpty(strversao) && File.Exists(strpath))
                            { // extrair a versao do arquivo
                                if (!UtilHelper.VerificarVersao(strpath, strversao))
                                {
                                    File.Delete(strpath);
                                    UtilHelper.DownloadArquivo(strurl, strpath);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            _strInfo = _strInfo + String.Format("Arquivo não encontrato {0}  ERRO:{1} ", strurl, ex.Message) + Environment.NewLine;
                            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", _strInfo);
                        }
                    }

                    // Removendo o node atual
                    xmlDoc["lansazo"].RemoveChild(xmlDoc["lansazo"].ChildNodes[0]);

                    // Incrementa a barra de progresso
                    UtilHelper.BarraDeProgresso(pbar, maxbar, xmlDoc["lansazo"].ChildNodes.Count);

                }
            }
        }


        #endregion
    }
}
