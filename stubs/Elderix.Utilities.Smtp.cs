// Stand-in for the maker's Elderix.Utilities.Smtp library, which is not available: sends one
// message through System.Net.Mail.SmtpClient.
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace Elderix.Utilities.Smtp
{
    public enum EmailType
    {
        ToUser
    }

    public class EmailElement
    {
        /// <summary>
        /// Every address is a To address; ToUser is the only type.
        /// </summary>
        public EmailElement(EmailType type, string address)
        {
            Address = address;
        }

        public string Address { get; }
    }

    public static class SmtpEmailSender
    {
        /// <summary>
        /// Sends to every address; attachmentFiles may be null. Port 0 keeps the client's default
        /// port. Credentials are used only when useSmtpCredentials is set. A failure throws.
        /// </summary>
        public static void SendEmail(List<EmailElement> addresses, string subject, string body, bool isHtml, List<string> attachmentFiles, string from, bool useSmtpCredentials, bool enableSsl, string server, int port, string domain, string username, string password)
        {
            using (var message = new MailMessage { From = new MailAddress(from), Subject = subject, Body = body, IsBodyHtml = isHtml })
            using (var client = new SmtpClient(server) { EnableSsl = enableSsl })
            {
                addresses.ForEach(address => message.To.Add(address.Address));
                attachmentFiles?.ForEach(file => message.Attachments.Add(new Attachment(file)));
                if (port > 0)
                {
                    client.Port = port;
                }

                if (useSmtpCredentials)
                {
                    client.Credentials = new NetworkCredential(username, password, domain);
                }

                client.Send(message);
            }
        }
    }
}
