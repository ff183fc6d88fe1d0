/*
 * Runs an upload job for one FTP configuration. It checks the local folder and the folders the
 * chosen operation needs, builds a file-handler configuration saying what to do with each file
 * after a successful upload, and has an Executor run DoFtpUpload with that configuration as its
 * arguments. Afterwards it mails a success or error report and writes each result entry to the
 * default log. A missing local folder skips the work and is reported by mail and log instead.
 */
using System;
using System.IO;
using System.Linq;
using AutoFtp.Model;
using Elderix.Ftp;
using Elderix.Utilities.FileHandler;
using Elderix.Utilities.FileHandler.Model;

namespace AutoFtp.Control
{
    internal class UploadController
    {
        public const string InProgressFileName = ".elderix_in_progress";

        public static void HandleUpload(FtpConfiguration configuration)
        {
            if (Directory.Exists(configuration.LocalFolder))
            {
                // This runs before the checks below, so it writes the starting log entry first
                // and, for download operations, throws ArgumentOutOfRangeException before any
                // folder is checked.
                var fileHandlerConfiguration = GetConfigurationForFileHandler(configuration);

                switch (configuration.Operation)
                {
                        // UploadAndArchive needs both the error and the archive folder; Upload and
                        // UploadWithDelete need the error folder; UploadAndArchiveAttribute passes
                        // with neither.
                        case OperationType.UploadAndArchive:
                        if (string.IsNullOrEmpty(configuration.UploadErrorFolder))
                            throw new Exception("Upload error folder not specified. Please correct.");

                        if (string.IsNullOrEmpty(configuration.UploadArchiveFolder))
                            throw new Exception("Upload archive folder not specified. Please correct.");
                        break;
                        case OperationType.Upload:
                        case OperationType.UploadWithDelete:
                        if (string.IsNullOrEmpty(configuration.UploadErrorFolder))
                            throw new Exception("Upload error folder not specified. Please correct.");
                        break;
                }

                var handler = new Executor(fileHandlerConfiguration);
                var result = handler.DoWork(DoFtpUpload);

                LogController.WriteDefaultLogEntry("Done with FTP operation (Upload). Result below");

                // An error mail is sent only when an error address is set and at least one result
                // is not Success; in every other case, including a blank error address, the
                // success mail is sent.
                if (!string.IsNullOrWhiteSpace(configuration.ErrorMail))
                {
                    if (result.FileHandlerResultCollection.Any(x => x.FileHandlerResultStatus != FileHandlerResultStatus.Success))
                    {
                        var emailController = new EmailController();
                        emailController.SendErrorMail(configuration, result);
                    }
                    else
                    {
                        var emailController = new EmailController();
                        emailController.SendSuccessMail(configuration, result);
                    }
                }
                else
                {
                    var emailController = new EmailController();
                    emailController.SendSuccessMail(configuration, result);
                }

                foreach (var entry in result.FileHandlerResultCollection)
                {
                    LogController.WriteDefaultLogEntry(entry.ToString());
                }
            }
            else
            {
                var message = string.Format("Working directory did not exist: {0}", configuration.LocalFolder);
                var emailController = new EmailController();
                emailController.SendErrorMail(configuration, message);
                LogController.WriteDefaultLogEntry(message);
            }
        }

        private static FileHandlerConfiguration GetConfigurationForFileHandler(FtpConfiguration configuration)
        {
            ActionOnSuccess actionOnSuccess;
            ActionOnError actionOnError;

            // Select what operation to perform on the selected items
            switch (configuration.Operation)
            {
                // Every upload kind leaves failed files in place (ActionOnError.Ignore); the
                // operation only chooses what happens to a file after a successful upload.
                case OperationType.Upload:
                    actionOnSuccess = ActionOnSuccess.Ignore;
                    actionOnError = ActionOnError.Ignore;
                    break;
                case OperationType.UploadAndArchiveAttribute:
                    actionOnSuccess = ActionOnSuccess.ResetAttribute;
                    actionOnError = ActionOnError.Ignore;
                    break;
                case OperationType.UploadAndArchive:
                    actionOnSuccess = ActionOnSuccess.Move;
                    actionOnError = ActionOnError.Ignore;
                    break;
                case OperationType.UploadWithDelete:
                    actionOnSuccess = ActionOnSuccess.Delete;
                    actionOnError = ActionOnError.Ignore;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            LogController.WriteDefaultLogEntry("Starting FTP operation (Upload)");

            return new FileHandlerConfiguration(configuration.LocalFolder,
                configuration.UploadArchiveFolder,
                configuration.UploadErrorFolder,
                configuration.Filter,
                actionOnSuccess,
                actionOnError)
            {
                        Arguments = configuration
            };
        }

        /// <summary>
        /// Connects anew on each call, creates the remote folder when needed and uploads the given
        /// file under the bare file name of its original path, so C:\out\a.txt becomes a.txt in the
        /// remote folder. Any exception is returned as an entry with Exception status rather than
        /// thrown.
        /// </summary>
        private static FileHandlerResultEntry DoFtpUpload(FileHandlerParameters fileHandlerParameters)
        {
            try
            {
                // Arguments holds the FtpConfiguration attached in GetConfigurationForFileHandler.
                var ftpConfiguration = fileHandlerParameters.Arguments as FtpConfiguration;
                var ftpClient = new FtpClient(ftpConfiguration.Server,
                                              ftpConfiguration.Username,
                                              ftpConfiguration.Password,
                                              false,
                                              ftpConfiguration.UsePassive);

                ftpClient.CreateDirectoryIfNotExist(ftpConfiguration.RemoteFolder);
                ftpClient.CurrentDirectory = ftpConfiguration.RemoteFolder;

                ftpClient.Upload(fileHandlerParameters.File, Path.GetFileName(fileHandlerParameters.OriginalFileName));

                return new FileHandlerResultEntry(FileHandlerResultStatus.Success);
            }
            catch (Exception ex)
            {
                return new FileHandlerResultEntry(FileHandlerResultStatus.Exception, "Error during upload", ex);
            }
        }
    }
}
