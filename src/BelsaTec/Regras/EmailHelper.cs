/*
 * Sends one HTML email over authenticated SMTP, with an optional CC address and optional
 * attachments. The shorter overload forwards to the full one with no attachments. A send failure
 * is logged to the file log and then rethrown, so the full overload returns true whenever it
 * returns normally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;

namespace BelsaTec.Regras
{
    public class EmailHelper
    {
        public static bool EnviarEmail(string host, bool enableSSL,  int port, string usuario, string senha, string remetente_email, string remetente_nome, string dest_email, string assunto, string mensagem, string emailCopia)
        {
            return EnviarEmail(host, enableSSL, port, usuario, senha, remetente_email, remetente_nome, dest_email, assunto, mensagem, emailCopia, null);
        }
        
        public static bool EnviarEmail(string host, bool enableSSL, int port, string usuario, string senha, string remetente_email, string remetente_nome, string dest_email, string assunto, string mensagem, string emailCopia, IList<Attachment> Anexos)
        {
            bool retorno = true;

            SmtpClient client = new SmtpClient();
            client.Host = host;
            client.EnableSsl = enableSSL;
            client.Port = port;
            System.Net.NetworkCredential userCredential = new System.Net.NetworkCredential(usuario, senha);
            client.Credentials = userCredential;
            MailAddress from = new MailAddress(remetente_email, remetente_nome);
            // MailAddress throws FormatException for a malformed address, before any connection is
            // attempted.
            MailAddress to = new MailAddress(dest_email);
            MailMessage messagem = new MailMessage(from, to);
            // A null or empty CC string adds no copy recipient.
            if (!string.IsNullOrEmpty(emailCopia))
            {
                MailAddress copia = new MailAddress(emailCopia);
                messagem.CC.Add(copia);
            }
            // The body is sent as HTML, so callers pass markup, as EnviarLogPorEmail does.
            messagem.IsBodyHtml = true;
            messagem.Subject = assunto;
            messagem.Body = mensagem;

            if (Anexos != null)
            {
                foreach (var item in Anexos)
                {
                    messagem.Attachments.Add(item);
                }
            }
            try
            {
                client.Send(messagem);
            }
            catch (Exception ex)
            {
                retorno = false;
                FileLog.GravarLog(ex, string.Format("Erro ao enviar email para {0}", dest_email));
                // The bare throw keeps the original stack trace, so the caller gets the SMTP
                // exception after it has been logged.
                throw;
            }
            finally
            {
                // Libera a conexão e os anexos (o arquivo de log)
                messagem.Dispose();
                client.Dispose();
            }

            return retorno;
        }
    }
}
