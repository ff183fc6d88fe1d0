using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using AutoFtp.Control.Logging;
using AutoFtp.Model;
using Elderix.Utilities;
using Elderix.Utilities.FileHandler.Model;
using Elderix.Utilities.Smtp;

namespace AutoFtp.Control
{
    /// <summary>
    /// Builds report mails from a job's results and sends them with that job's SMTP settings. Send
    /// failures are logged, shown in the settings window, and never thrown.
    /// </summary>
    public class EmailController
    {
        /// <summary>
        /// Mails the results if the results is a success message
        /// </summary>
        public void SendSuccessMail(FtpConfiguration configuration, FileHandlerResult handlerResults)
        {
            // Valid mail?
            if (string.IsNullOrWhiteSpace(configuration.SuccessEmail))
            {
                return;
            }

            // The subject carries the operation's enum name.
            var subject = string.Format("Elderix Auto FTP {0} Success", configuration.Operation);
            var body = new StringBuilder();
            body.Append("Elderix Auto FTP have successfully handled:<br/>");
            foreach (var result in handlerResults.FileHandlerResultCollection)
            {
                body.AppendLine(result.Message + ":");
                body.AppendLine(result.SourceFile + "<br/>");
            }

            SendEmail(configuration.SuccessEmail, subject, body.ToString(), configuration);
        }

        /// <summary>
        /// Mails the results if the results is an error message
        /// </summary>
        public void SendErrorMail(FtpConfiguration configuration, FileHandlerResult handlerResults)
        {
            // Valid mail error?
            if (string.IsNullOrWhiteSpace(configuration.ErrorMail))
            {
                return;
            }

            var email = configuration.ErrorMail;
            var subject = string.Format("Elderix Auto FTP {0} Error", configuration.Operation);
            var error = new StringBuilder();
            var message = new StringBuilder();
            var appendedStatus = false;


            error.Append("Elderix Auto FTP encountered the following errors:<br/>");
            foreach (var result in handlerResults.FileHandlerResultCollection)
            {
                // FileExistsInDestination is reported as an error too, and an upload's Exception
                // and Success entries count as failures and successes. Failures are collected
                // apart from successes, and the success heading is added once, at the first
                // success.
                if (result.FileHandlerResultStatus == FileHandlerResultStatus.OperationFailed || result.FileHandlerResultStatus == FileHandlerResultStatus.FileExistsInDestination || result.FileHandlerResultStatus == FileHandlerResultStatus.Exception)
                {
                    error.AppendLine(result.Message + ":");
                    error.AppendLine(result.SourceFile + " ");

                    if (result.Exception != null)
                    {
                        error.AppendLine(result.Exception.Message + "<br/>");
                    }
                }
                else if (result.FileHandlerResultStatus == FileHandlerResultStatus.OperationSucceeded || result.FileHandlerResultStatus == FileHandlerResultStatus.Success)
                {
                    if (!appendedStatus)
                    {
                        message.AppendLine("The following files was successfully handled:<br/>");
                        appendedStatus = true;
                    }
                    message.AppendLine(result.Message + ":");
                    message.AppendLine(result.SourceFile + "<br/>");
                }
            }

            // The error section always comes before the success section.
            SendEmail(email, subject, error + message.ToString(), configuration);
        }

        /// <summary>
        /// Mails the results if the results is an error message
        /// </summary>
        public void SendErrorMail(FtpConfiguration configuration, string message)
        {
            // Valid mail error?
            if (string.IsNullOrWhiteSpace(configuration.ErrorMail))
            {
                return;
            }

            var subject = string.Format("Elderix Auto FTP {0} Error", configuration.Operation);
            var body = new StringBuilder();

            body.Append("Elderix Auto FTP an error:<br/>");
            body.AppendLine(message);

            SendEmail(configuration.ErrorMail, subject, body.ToString(), configuration);
        }

        private void SendEmail(string email, string subject, string body, FtpConfiguration configuration)
        {
            var smtpServer = configuration.EmailServer;
            var smtpDomain = configuration.EmailDomain;
            var smtpUsername = configuration.EmailUsername;
            var smtpPassword = configuration.EmailPassword;
            var from = configuration.EmailFrom;
            var port = configuration.EmailPort;

            var emailAddress = new List<EmailElement> { new EmailElement(EmailType.ToUser, email) };
            // SMTP credentials are passed only when a username is set.
            var useSmtpCredentials = !string.IsNullOrEmpty(smtpUsername);

            try
            {
                SmtpEmailSender.SendEmail(emailAddress, subject, body, true, null, from, useSmtpCredentials, false, smtpServer, port, smtpDomain, smtpUsername, smtpPassword);
            }
            catch (Exception e)
            {
                Log.WriteDefaultLogEntry("Could not send email from Elderix auto FTP: Subject: " + subject + " | Body: " + body + " | Exception: " + e);
                // Shown only in the settings window. A job started from the command line has no
                // message loop and nobody to click the box, so it goes on.
                if (Application.MessageLoop)
                    MessageBox.Show("Could not send email from Elderix auto FTP: Subject: " + subject + " | Body: " + body + " | Exception: " + e);
            }
        }

        /// <summary>
        /// Sends to SuccessEmail only. ErrorMail is not exercised.
        /// </summary>
        public void SendTestMail(FtpConfiguration config)
        {
            // Valid mail error?
            if (string.IsNullOrWhiteSpace(config.SuccessEmail))
            {
                MessageBox.Show("Please provide a successemail to test the  email settings");
                return;
            }

            var subject = "Elderix Auto FTP test mail";
            var body = new StringBuilder();

            body.AppendLine("Test Elderix Auto FTP SMTP email");

            SendEmail(config.SuccessEmail, subject, body.ToString(), config);
        }
    }
}
