using System.Data.SqlClient;
using System.Data;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Net;
using System.Diagnostics;
using System.Configuration.Install;
using System.IO;
using System;
using System.Windows.Forms;

namespace BelsaTec.Regras
{
    /// <summary>
    /// Serviços de uso constante
    /// </summary>
    public class UtilHelper
    {
        /// <summary>
        /// Método para baixar um arquivo com .net 4
        /// </summary>
        /// <param name="url"></param>
        /// <param name="path"></param>
        public static void DownloadArquivo(string url, string path)
        {
            // Sets the protocol for the whole process, not just this client, and leaves only TLS
            // 1.2 enabled for later connections too.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            using (var client = new WebClient())
            {
                // A relative url makes the Uri constructor throw. An existing file at path is
                // overwritten.
                client.DownloadFile(new Uri(url), path);
            }
        }

        /// <summary>
        /// Método que Verificar a versão da dll ou exe
        /// </summary>
        /// <param name="path"></param>
        /// <param name="versao"></param>
        /// <returns></returns>
        public static Boolean VerificarVersao(string path, string versao)
        {

            FileVersionInfo ver = FileVersionInfo.GetVersionInfo(path);

            string strver = string.Format("{0}.{1}.{2}.{3}", ver.FileMajorPart, ver.FileMinorPart, ver.FileBuildPart,
                ver.FilePrivatePart);

            return versao.Equals(strver);

        }


        /// <summary>
        /// Mostra o Progresso
        /// </summary>
        /// <param name="pbar"></param>
        /// <param name="max"></param>
        /// <param name="val"></param>
        public static void BarraDeProgresso(ProgressBar pbar, int max, int val)
        {
            // Maximum is set first so that Value stays within range. Value = max - val, so val is
            // what remains: max 10 and val 3 give 7.
            ControlThreadHelper.SetControlPropertyValue(pbar, "Maximum", max);
            ControlThreadHelper.SetControlPropertyValue(pbar, "Value", (max - val));
        }

        /// <summary>
        /// Método para atualizar o arquivo de atualizacao
        /// Se a versao nova do update for diferente da atual
        /// Atualiza o arquivo de atualizacao
        /// </summary>
        public static void AtualizarArquivoAtualizacaoADM()
        {
            // caminho do arquivo de atualizacao
            string pathatualizacaoAtual = @"C:\Lansazo\Administrativo\";
            string nomearquivoupdateatual = "BelsaTec.adm";
            // string com o conteudo do arquivo atual
            string str_versaoatual = string.Empty;
            // Stays empty when there is no local file, so any non-empty remote line counts as new.
            string str_novaversao = string.Empty;
            // verifica se o arquivo existe
            if (File.Exists(pathatualizacaoAtual + nomearquivoupdateatual))
            {
                // le o arquivo txt atual
                str_versaoatual = File.ReadAllText(pathatualizacaoAtual + nomearquivoupdateatual);
            }

            //Faz o download da versao temporaria
            using (var client = new WebClient())
            {
                using (var stream = client.OpenRead("http://updates.example/LansazoWebInst/lwi/BelsaTec.adm.zip"))
                {
                    var reader = new StreamReader(stream);

                    // pega versao nova do txt tempporario
                    str_novaversao = reader.ReadLine();
                    reader.Close();

                    // se for versao for diferente atualiza arquivo
                    if (!str_versaoatual.Equals(str_novaversao))
                    {
                        File.WriteAllText(pathatualizacaoAtual + nomearquivoupdateatual, str_novaversao);
                    }
                }
            }

        }

        public static void AtualizarArquivoAtualizacaoPDV()
        {
            // caminho do arquivo de atualizacao
            string pathatualizacaoAtual = @"C:\Lansazo\Frente de caixa\";
            string nomearquivoupdateatual = "BelsaTec.pdv";
            // string com o conteudo do arquivo atual
            string str_versaoatual = string.Empty;
            string str_novaversao = string.Empty;
            // verifica se o arquivo existe
            if (File.Exists(pathatualizacaoAtual + nomearquivoupdateatual))
            {
                // le o arquivo txt atual
                str_versaoatual = File.ReadAllText(pathatualizacaoAtual + nomearquivoupdateatual);
            }

            //Faz o download da versao temporaria
            using (var client = new WebClient())
            {
                using (var stream = client.OpenRead("http://updates.example/LansazoWebInst/lwi/BelsaTec.pdv.zip"))
                {
                    var reader = new StreamReader(stream);

                    // pega versao nova do txt tempporario
                    str_novaversao = reader.ReadLine();
                    reader.Close();

                    // se for versao for diferente atualiza arquivo
                    if (!str_versaoatual.Equals(str_novaversao))
                    {
                        File.WriteAllText(pathatualizacaoAtual + nomearquivoupdateatual, str_novaversao);
                    }
                }
            }

        }


        /// <summary>
        /// Does not write the local marker; AtualizarArquivoAtualizacaoADM downloads and writes it
        /// separately. A network or file error returns false, the same as "no update".
        /// </summary>
        public static Boolean VerificarAtualizacaoADM()
        {
            try
            {
                // pega versao atual do arquivo atual
                string pathatualizacaoAtual = @"C:\Lansazo\Administrativo\";
                string nomearquivoupdateatual = "BelsaTec.adm";
                string str_versaoatual = string.Empty;
                string str_novaversao = string.Empty;
                // verifica se o arquivo existe
                if (File.Exists(pathatualizacaoAtual + nomearquivoupdateatual))
                {
                    // le o arquivo txt atual
                    str_versaoatual = File.ReadAllText(pathatualizacaoAtual + nomearquivoupdateatual);
                }

                //Faz o download da versao temporaria
                using (var client = new WebClient())
                {
                    using (var stream = client.OpenRead("http://updates.example/LansazoWebInst/lwi/BelsaTec.adm.zip"))
                    {
                        var reader = new StreamReader(stream);

                        // pega versao nova do txt tempporario
                        str_novaversao = reader.ReadLine();
                        reader.Close();

                        // se for versao for diferente retorna true
                        if (!str_versaoatual.Equals(str_novaversao))
                        {
                            // Modal prompt. Only Yes gives true.
                            DialogResult dialogatualizacao = MessageBox.Show("Nova atualização disponível.\nTodas as aplicações Lansazo serão fechadas. Deseja continuar?", "Atualização", MessageBoxButtons.YesNo);

                            if (dialogatualizacao == DialogResult.Yes)
                            {
                                return (true); // realizar atualizacao
                            }
                            else
                            {
                                return (false); // cancela atualizacao
                            }
                        }
                        else
                        {
                            return (false); // versao igual, não é preciso atualizar
                        }
                    }
                }

            }
            catch
            {
                return (false);
            }
        }

        /// <summary>
        /// Same as VerificarAtualizacaoADM, but for the PDV marker file and its remote copy.
        /// </summary>
        public static Boolean VerificarAtualizacaoPDV()
        {
            try
            {
                // pega versao atual do arquivo atual
                string pathatualizacaoAtual = @"C:\Lansazo\Frente de caixa\";
                string nomearquivoupdateatual = "BelsaTec.pdv";
                string str_versaoatual = string.Empty;
                string str_novaversao = string.Empty;
                // verifica se o arquivo existe
                if (File.Exists(pathatualizacaoAtual + nomearquivoupdateatual))
                {
                    // le o arquivo txt atual
                    str_versaoatual = File.ReadAllText(pathatualizacaoAtual + nomearquivoupdateatual);
                }

                //Faz o download da versao temporaria
                using (var client = new WebClient())
                {
                    using (var stream = client.OpenRead("http://updates.example/LansazoWebInst/lwi/BelsaTec.pdv.zip"))
                    {
                        var reader = new StreamReader(stream);

                        // pega versao nova do txt tempporario
                        str_novaversao = reader.ReadLine();
                        reader.Close();

                        // se for versao for diferente retorna true
                        if (!str_versaoatual.Equals(str_novaversao))
                        {
                            DialogResult dialogatualizacao = MessageBox.Show("Nova atualização disponível.\nTodas as aplicações Lansazo serão fechadas. Deseja continuar?", "Atualização", MessageBoxButtons.YesNo);

                            if (dialogatualizacao == DialogResult.Yes)
                            {
                                return (true); // realizar atualizacao
                            }
                            else
                            {
                                return (false); // cancela atualizacao
                            }
                        }
                        else
                        {
                            return (false); // versao igual, não é preciso atualizar
                        }
                    }
                }

            }
            catch
            {
                return (false);
            }
        }

        /// <summary>
        /// Base64 of the ASCII bytes, reversed by DescriptarString. For example "ab" becomes
        /// "YWI=". Characters outside ASCII become '?' before encoding and do not come back.
        /// </summary>
        public static String EncriptarString(string connStr)
        {
            // criptografa uma string
            connStr = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(connStr));

            return connStr;
        }

        public static String DescriptarString(string connStr)
        {
            // descriptografa string
            byte[] b = Convert.FromBase64String(connStr);
            connStr = System.Text.Encoding.ASCII.GetString(b);

            return connStr;

        }

    }
}
