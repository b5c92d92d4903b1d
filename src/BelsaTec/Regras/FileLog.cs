/*
 * Appends formatted error and message entries to a daily text log in a Logs folder under the
 * application directory. It can also mail that day's log as an attachment. ArquivoLog rebuilds the
 * path on every read from the executing assembly's name and today's date, so entries from
 * different days land in different files. GravarLog opens, appends to and closes the file for each
 * entry. EnviarLogPorEmail sends through EmailHelper and writes its own failure back into the log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Diagnostics;

namespace BelsaTec.Regras
{
    public static class FileLog
    {
        public static string ArquivoLog
        {
            get
            {
                string strPath = AppDomain.CurrentDomain.BaseDirectory + @"\Logs\";
                string strLogName = Assembly.GetExecutingAssembly().GetName().Name;
                // Only the text before the first dot is kept. For example, an assembly named
                // "BelsaTec.Regras" gives a file named BelsaTec_yyyyMMdd.txt.
                strLogName = strLogName.Split('.')[0];

                if (!Directory.Exists(strPath))
                {
                    // The folder is created on each read if missing, so callers never need to
                    // create it first.
                    Directory.CreateDirectory(strPath);
                }

                return strPath + strLogName + "_" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
            }
        }

        public static void GravarLog(Exception exp, string msg)
        {
            // The true argument appends to today's file, creating the file when it does not exist
            // yet.
            using (StreamWriter writer = new StreamWriter(ArquivoLog, true))
            {
                writer.WriteLine("-------------------------------Log------------------------------");
                writer.WriteLine(String.Format("Log: {0}", DateTime.Now.ToString()));
                writer.WriteLine("----------------------------------------------------------------");

                writer.WriteLine(msg);

                writer.WriteLine("----------------------------------------------------------------");

                // Se a mensagem Exception nao for nula escreve detalhes da exception           
                if (exp != null)
                {
                    writer.WriteLine("==== Exception Mensagem ===");
                    writer.WriteLine("----------------------------");
                    writer.WriteLine(exp.Message);
                    // Inner exceptions are written as messages only, walking the whole chain. Only
                    // the outer exception's stack trace is logged.
                    if (exp.InnerException != null)
                    {
                        writer.WriteLine("===== Inner Exception ===");
                        writer.WriteLine("-------------------------------");
                        GravarInnerException(writer, exp.InnerException);
                    }

                    writer.WriteLine("==== StackTrace ===");
                    writer.WriteLine("-------------------");
                    writer.WriteLine(exp.StackTrace);
                }

                writer.WriteLine("-------------------------------Fim Log--------------------------");
                writer.WriteLine(string.Empty);

                writer.Flush();
                writer.Close();
            }
        }
        /// <summary>
        /// Recurses down InnerException until it is null, writing one message line per level.
        /// </summary>
        private static void GravarInnerException(StreamWriter writer, Exception exp)
        {
            writer.WriteLine(exp.Message);
            if (exp.InnerException != null)
            {
                GravarInnerException(writer, exp.InnerException);
            }
        }

        /// <summary>
        /// Writes an entry with the message only and no exception section.
        /// </summary>
        public static void GravarLog(string msg)
        {
            GravarLog(null, msg);
        }

        /// <summary>
        /// Builds an HTML body with the machine name, user name and application path, attaches
        /// today's log, and sends it. Any failure, including from the send, is caught and logged
        /// rather than thrown.
        /// </summary>
        public static void EnviarLogPorEmail()
        {
            try
            {
                string host = "smtp.empresa.example";
                bool enableSSL = true;
                int port = 587;
                string usuario = "dev@empresa.example";
                string senha = "SMTP_PASSWORD";
                string remetente_email = "suporte@suporte-ti.example";
                string remetente_nome = "Suporte TI";

                string mensagem = string.Empty;

                StringBuilder sb = new StringBuilder();

                // mensagem is empty at this point, so the first paragraph has no text. The
                // variable is then reused for the full HTML body.
                sb.Append(string.Format("<p>{0}</p>", mensagem));
                sb.Append(string.Format("<p>PC: {0}</p>", System.Environment.MachineName));
                sb.Append(string.Format("<p>Usuario: {0}</p>", System.Environment.UserName));
                sb.Append(string.Format("<p>Caminho: {0}</p>", AppDomain.CurrentDomain.BaseDirectory));

                mensagem = sb.ToString();
                string dest_email = "dev@empresa.example";
                string assunto = "BUG WebInstaller";
                assunto += " " + System.Environment.MachineName;

                IList<System.Net.Mail.Attachment> anexos = new List<System.Net.Mail.Attachment>();

                // Only today's file is attached; if nothing was logged today, the mail goes out
                // without an attachment.
                if (File.Exists(ArquivoLog))
                {
                    //ler conteudo do arquivo
                    System.IO.FileStream fs = new FileStream(ArquivoLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    string nomeArquivo = Path.GetFileName(ArquivoLog);

                    anexos.Add(new System.Net.Mail.Attachment(fs, nomeArquivo, "text/plain"));
                }

                // The empty string passed as the CC argument means EmailHelper adds no copy
                // recipient.
                EmailHelper.EnviarEmail(host, enableSSL, port, usuario, senha, remetente_email, remetente_nome, dest_email, assunto, mensagem, "", anexos);
            }
            catch (Exception ex)
            {
                // A mail failure is appended to the same daily log and is not rethrown.
                FileLog.GravarLog(ex, "Erro ao enviar o email de log");
            }
        }
    }
}
