using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BelsaTec.Regras
{
    public class PdvHelper
    {
        string strInfo = String.Empty;

        private String UrlBase
        {
            get { return ConfigurationManager.AppSettings["url"]; }
        }
        private String UrlBasePdvVersoes
        {
            get { return ConfigurationManager.AppSettings["url"] + "/pdv/versoes"; }
        }

        private string PDV_XML
        {
            get { return "/pdv.xml"; }
        }
        private string VERSOES_PDV_XML
        {
            get { return "/versoespdv.xml"; }
        }
        private string PATH_PDV
        {
            get { return @"C:\Lansazo\Frente de caixa"; }
        }

        public void IniciarInstalacao(TextBox txtInfo, ProgressBar pbar)
        {
            strInfo = txtInfo.Text + Environment.NewLine + Environment.NewLine;
            strInfo += "Verificando o PDV..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);

            ProcessarArquivos(txtInfo, pbar);

            strInfo += "PDV verificado com sucesso!";
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
        }

        private void ProcessarArquivos(TextBox txtInfo, ProgressBar pbar)
        {
            string versao = string.Empty;
            string url = string.Empty;
            string path = string.Empty;
            try
            {
                strInfo += "Parando Serviços do PDV" + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                new ServicosHelper().PararServicosPDV(txtInfo);

                //Fechando Outros Sistemas
                Process[] localByName = Process.GetProcessesByName("LansazoPdv");
                foreach (Process p in localByName)
                {
                    p.Kill();
                    p.WaitForExit();
                }

                strInfo = txtInfo.Text + "Verificando arquivos..." + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);

                XmlTextReader reader = new XmlTextReader(UrlBase + PDV_XML);
                reader.DtdProcessing = DtdProcessing.Ignore;
                XmlDocument doc = new XmlDocument();
                using (reader)
                {
                    doc.Load(reader);
                }

                if (doc.HasChildNodes)
                {
                    int totalBarraProgresso = doc["lansazo"].ChildNodes.Count;
                    UtilHelper.BarraDeProgresso(pbar, totalBarraProgresso, 0);

                    while (doc["lansazo"].ChildNodes.Count > 0)
                    {
                        if (doc["lansazo"].ChildNodes[0] is XmlElement)
                        {
                            XmlElement no = (XmlElement)doc["lansazo"].ChildNodes[0];

                            versao = no["versao"].InnerText;
                            url = no["url"].InnerText;
                            path = no["path"].InnerText;

                            if (!File.Exists(path))
                            {
                                UtilHelper.DownloadArquivo(url, path);
                            }

                            if (!String.IsNullOrEmpty(versao) && File.Exists(path) && !UtilHelper.VerificarVersao(path, versao))
                            {
                                if (Path.GetFileName(path).ToLower().Equals("belsatec.exe"))
                                {
                                    strInfo += "O Instalador será atualizado. Ele será fechado e aberto novamente para atualização dos sistemas." + Environment.NewLine;
                                    var pathUpdate = Path.GetDirectoryName(path) + "\\BelsaTec_Update.exe";
                                    var arguments = "-pdv";
                                    Process.Start(pathUpdate, arguments);
                                    System.Windows.Forms.Application.Exit();
                                    return;
                                }

                                File.Delete(path);
                                UtilHelper.DownloadArquivo(url, path);
                            }
                        }
                        doc["lansazo"].RemoveChild(doc["lansazo"].ChildNodes[0]);
                        UtilHelper.BarraDeProgresso(pbar, totalBarraProgresso, doc["lansazo"].ChildNodes.Count);
                    }
                }
                UtilHelper.AtualizarArquivoAtualizacaoPDV();
            }
            catch (Exception ex)
            {
                strInfo += String.Format("Arquivo não encontrato {0}  ERRO:{1} ", url, ex.Message) + Environment.NewLine;
                ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
                FileLog.GravarLog(ex, "PdvHelper - ProcessarArquivos()");
                throw;
            }
        }

        public DataTable ListarVersoesAnteriores()
        {
            XmlTextReader reader = new XmlTextReader(UrlBase + VERSOES_PDV_XML);
            reader.DtdProcessing = DtdProcessing.Ignore;
            XmlDocument xmlDoc = new XmlDocument();
            using (reader)
            {
                xmlDoc.Load(reader);
            }
            if (!xmlDoc.HasChildNodes)
            {
                return null;
            }
            var dtResultado = new DataTable();
            dtResultado.Columns.Add("codigo", typeof(string));
            dtResultado.Columns.Add("nome", typeof(string));
            foreach (XmlNode n in xmlDoc.GetElementsByTagName("versao"))
            {
                var atributos = n.Attributes;
                var dr = dtResultado.NewRow();
                dr["codigo"] = atributos["codigo"].InnerText;
                dr["nome"] = atributos["nome"].InnerText;
                dtResultado.Rows.Add(dr);
            }
            return dtResultado;
        }

        public void InstalarVersao(string versao, TextBox txtInfo, ProgressBar pbar)
        {
            XmlTextReader reader = new XmlTextReader(UrlBase + VERSOES_PDV_XML);
            reader.DtdProcessing = DtdProcessing.Ignore;
            XmlDocument xmlDoc = new XmlDocument();
            using (reader)
            {
                xmlDoc.Load(reader);
            }
            if (!xmlDoc.HasChildNodes)
            {
                return;
            }
            strInfo = txtInfo.Text + Environment.NewLine + Environment.NewLine;
            strInfo += "Verificando arquivos da versão " + versao + " do PDV..." + Environment.NewLine;
            ControlThreadHelper.SetControlPropertyValue(txtInfo, "Text", strInfo);
            foreach (XmlNode n in xmlDoc.GetElementsByTagName("versao"))
            {
                var atributos = n.Attributes;
                if (versao != atributos["codigo"].InnerText)
                {
                    continue;
                }
                UtilHelper.BarraDeProgresso(pbar, n.ChildNodes.Count, 0);
                var count = n.ChildNodes.Count;
                foreach (XmlNode item in n.ChildNodes)
                {
                    var pathArquivo = Path.Combine(PATH_PDV, item.Name);
                    if (File.Exists(pathArquivo))
                    {
                        File.Delete(pathArquivo);
                    }
                    UtilHelper.DownloadArquivo(String.Format("{0}/{1}/{2}", UrlBasePdvVersoes, atributos["codigo"].InnerText, item.Name), pathArquivo);
                    UtilHelper.BarraDeProgresso(pbar, n.ChildNodes.Count, count);
                    count--;
                }
            }
        }
    }
}
