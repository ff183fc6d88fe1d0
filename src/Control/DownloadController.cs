/*
 * Runs one download job. It checks the settings, connects to the FTP server, lists the remote
 * folder through the filter, and copies each listed file into the local folder, also deleting the
 * remote copy for DownloadWithDelete. Missing settings or a failed connection throw before any
 * file is touched, while a failure on one file is recorded and the loop moves on. All per-file
 * outcomes go into one FileHandlerResult, which is then mailed through EmailController to the
 * error address or the success address.
 */
using AutoFtp.Model;
using Elderix.Ftp;
using Elderix.Utilities.FileHandler.Model;
using System;
using System.IO;
using System.Linq;

namespace AutoFtp.Control
{
    internal class DownloadController
    {
        /// <summary>
        /// Handles download of ftp files.
        /// </summary>
        public static void HandleDownload(FtpConfiguration config)
        {
            // Verify config
            if (string.IsNullOrEmpty(config.Server))
            {
                throw new Exception("Please provide a server address");
            }

            if (string.IsNullOrEmpty(config.Username))
            {
                throw new Exception("Please provide a username");
            }

            if (string.IsNullOrEmpty(config.Password))
            {
                throw new Exception("Please provide a password");
            }

            if (string.IsNullOrEmpty(config.LocalFolder))
            {
                throw new Exception("Please provide a local folder");
            }

            // Reached only when all four checks pass; RemoteFolder, Filter and the mail settings
            // may still be empty.
            LogController.WriteDefaultLogEntry("Starting FTP operation (Download)");


            var ftpClient = new FtpClient(config.Server, config.Username, config.Password, false, config.UsePassive)
            {
                CurrentDirectory = config.RemoteFolder
            };

            // Test connection
            if (!ftpClient.TestConnection())
            {
                // Throwing here sends no mail; Program's handler logs the exception for this
                // configuration ID.
                throw new Exception("Could not connect to the server: " + ftpClient.LastError);
            }

            var filter = config.Filter;
            LogController.WriteDefaultLogEntry($"Checking for files with extension: {filter}");

            // Empty filter downloads all.
            if (filter == ".*" || filter == "*.*")
            {
                filter = string.Empty;
            }

            // List files
            var remoteFiles = ftpClient.ListDirectory(config.RemoteFolder, filter);

            // Local folder
            var localFolder = config.LocalFolder;
            // Adds a trailing backslash so names can be appended directly: C:\in becomes C:\in\
            // and yields C:\in\a.txt below.
            if (!localFolder.EndsWith("\\"))
            {
                localFolder = localFolder + "\\";
            }

            // Remote folder
            var remoteFolder = config.RemoteFolder;
            // A null or empty folder becomes "/", and out becomes out/. IsNullOrEmpty is tested
            // first, so EndsWith is never called on null.
            if (string.IsNullOrEmpty(remoteFolder) || !remoteFolder.EndsWith("/"))
            {
                remoteFolder = remoteFolder + "/";
            }

            // Create local folder if not exist
            try
            {
                // Errors while creating the folder are swallowed, and the run carries on to the
                // downloads.
                if (!Directory.Exists(localFolder))
                {
                    Directory.CreateDirectory(localFolder);
                }
            }
            catch
            {
                // Nop
            }

            LogController.WriteDefaultLogEntry($"Found {remoteFiles.Length} files to download");

            var result = new FileHandlerResult();

            // Download files
            foreach (var remoteFile in remoteFiles)
            {
                // Source
                var source = remoteFolder + remoteFile;

                // Destination
                var destination = localFolder + remoteFile;

                // A listed name with path parts can resolve elsewhere. With C:\in\ and ..\a.txt,
                // the destination resolves to C:\a.txt, fails the check, and is recorded as failed
                // without being downloaded.
                if (!IsInsideFolder(localFolder, destination))
                {
                    result.FileHandlerResultCollection.Add(new FileHandlerResultEntry(FileHandlerResultStatus.OperationFailed, $"Skipped {source}: the local path {destination} is outside {localFolder}"));
                    continue;
                }

                // Only the two download operations have cases. Any other value throws out of the
                // method and skips the mail, but only when at least one file is listed.
                switch (config.Operation)
                {
                    case OperationType.Download:
                        try
                        {
                            ftpClient.DownloadFile(source, destination, true);
                            var sucessMessage = string.Format("Downloaded {0} to {1}", source, destination);
                            result.FileHandlerResultCollection.Add(new FileHandlerResultEntry(FileHandlerResultStatus.OperationSucceeded, sucessMessage));
                            LogController.WriteDefaultLogEntry(sucessMessage);
                        }
                        catch (Exception e)
                        {
                            result.FileHandlerResultCollection.Add(new FileHandlerResultEntry(FileHandlerResultStatus.OperationFailed, $"Downloading {source} to {destination}", e));
                        }
                        break;

                    case OperationType.DownloadWithDelete:
                        try
                        {
                            // DeleteFile runs only after DownloadFile returns, so a failed
                            // download leaves the remote file in place. A failed delete still
                            // records the entry as failed, even though the local copy was written.
                            ftpClient.DownloadFile(source, destination, true);
                            ftpClient.DeleteFile(source);
                            var sucessMessage = string.Format("Downloaded {0} to {1} and removed the remote file", source, destination);
                            result.FileHandlerResultCollection.Add(new FileHandlerResultEntry(FileHandlerResultStatus.OperationSucceeded, sucessMessage));
                            LogController.WriteDefaultLogEntry(sucessMessage);
                        }
                        catch (Exception e)
                        {
                            result.FileHandlerResultCollection.Add(new FileHandlerResultEntry(FileHandlerResultStatus.OperationFailed, $"Downloading {source} to {destination} and removing the remote file", e));
                        }
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // Mail results
            if (!string.IsNullOrWhiteSpace(config.ErrorMail))
            {
                // The error mail needs both an error address and at least one entry that is not
                // OperationSucceeded. With no error address, a run with failures goes to
                // SendSuccessMail, which does nothing when SuccessEmail is empty.
                if (result.FileHandlerResultCollection.Any(x => x.FileHandlerResultStatus != FileHandlerResultStatus.OperationSucceeded))
                {
                    new EmailController().SendErrorMail(config, result);
                    return;
                }
            }

            // Also reached with an empty result when nothing matched the filter, so a success mail
            // goes out even when no file was downloaded.
            new EmailController().SendSuccessMail(config, result);
        }

        /// <summary>
        /// Resolves both paths to full form and accepts the path only if it lies strictly below the
        /// folder.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                var fullFolder = Path.GetFullPath(folder);
                // The trailing separator stops a sibling from matching by prefix; without it,
                // C:\in would accept C:\inbox\a.txt.
                if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    fullFolder = fullFolder + Path.DirectorySeparatorChar;
                }

                var fullPath = Path.GetFullPath(path);
                // Case is ignored, and the length test rejects the folder itself.
                return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase) && fullPath.Length > fullFolder.Length;
            }
            catch
            {
                // GetFullPath throws on malformed input such as illegal characters. Such paths
                // count as outside, so the file is skipped.
                return false;
            }
        }
    }
}
