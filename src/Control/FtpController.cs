/*
 * Routes a job by its operation: both download kinds go to DownloadController, the four upload
 * kinds to UploadController, and any other value, such as an unlisted number read from Config.xml,
 * throws ArgumentOutOfRangeException.
 */
using System;
using AutoFtp.Model;

namespace AutoFtp.Control
{
    internal class FtpController 
    {
        /// <summary>
        /// Executes the FTP configurations
        /// </summary>
        public static void Execute(FtpConfiguration config)
        {
            switch(config.Operation)
            {
                case OperationType.Download:
                case OperationType.DownloadWithDelete:
                    DownloadController.HandleDownload(config);
                    break;
                case OperationType.Upload:
                case OperationType.UploadWithDelete:
                case OperationType.UploadAndArchive:
                case OperationType.UploadAndArchiveAttribute:
                    UploadController.HandleUpload(config);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
