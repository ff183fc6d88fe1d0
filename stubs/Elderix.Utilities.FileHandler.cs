// Stand-in for the maker's Elderix.Utilities.FileHandler library, which is not available: runs a
// work method on each matching file of a folder and then deletes, moves or marks it.
using System;
using System.Collections.Generic;
using System.IO;
using Elderix.Utilities.FileHandler.Model;

namespace Elderix.Utilities.FileHandler
{
    public enum ActionOnSuccess
    {
        Ignore,
        ResetAttribute,
        Move,
        Delete
    }

    public enum ActionOnError
    {
        Ignore
    }

    public class FileHandlerConfiguration
    {
        public FileHandlerConfiguration(string sourceFolder, string archiveFolder, string errorFolder, string filter, ActionOnSuccess actionOnSuccess, ActionOnError actionOnError)
        {
            SourceFolder = sourceFolder;
            ArchiveFolder = archiveFolder;
            Filter = filter;
            ActionOnSuccess = actionOnSuccess;
        }

        public string SourceFolder { get; }

        public string ArchiveFolder { get; }

        public string Filter { get; }

        /// <summary>
        /// Failed files are always left where they are, the only ActionOnError there is.
        /// </summary>
        public ActionOnSuccess ActionOnSuccess { get; }

        /// <summary>
        /// Handed to the work method with each file.
        /// </summary>
        public object Arguments { get; set; }
    }

    public class FileHandlerParameters
    {
        public string File { get; set; }

        public string OriginalFileName { get; set; }

        public object Arguments { get; set; }
    }

    public class Executor
    {
        private readonly FileHandlerConfiguration _configuration;

        public Executor(FileHandlerConfiguration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Calls work for each file that matches the filter and, on Success, does the action on
        /// success. One entry per file.
        /// </summary>
        public FileHandlerResult DoWork(Func<FileHandlerParameters, FileHandlerResultEntry> work)
        {
            var result = new FileHandlerResult();
            foreach (var file in Directory.GetFiles(_configuration.SourceFolder, _configuration.Filter))
            {
                var entry = work(new FileHandlerParameters { File = file, OriginalFileName = file, Arguments = _configuration.Arguments });
                if (entry.FileHandlerResultStatus == FileHandlerResultStatus.Success)
                {
                    try
                    {
                        entry = ActOnSuccess(file) ?? entry;
                    }
                    catch (Exception e)
                    {
                        entry = new FileHandlerResultEntry(FileHandlerResultStatus.Exception, "Handled, but the action on success failed", e);
                    }
                }

                entry.SourceFile = file;
                result.FileHandlerResultCollection.Add(entry);
            }

            return result;
        }

        /// <summary>
        /// Returns an entry only when the action could not be done.
        /// </summary>
        private FileHandlerResultEntry ActOnSuccess(string file)
        {
            switch (_configuration.ActionOnSuccess)
            {
                case ActionOnSuccess.ResetAttribute:
                    File.SetAttributes(file, File.GetAttributes(file) & ~FileAttributes.Archive);
                    break;
                case ActionOnSuccess.Move:
                    var destination = Path.Combine(_configuration.ArchiveFolder, Path.GetFileName(file));
                    if (File.Exists(destination))
                    {
                        return new FileHandlerResultEntry(FileHandlerResultStatus.FileExistsInDestination, "Handled, but not moved: the archive already holds " + destination);
                    }

                    File.Move(file, destination);
                    break;
                case ActionOnSuccess.Delete:
                    File.Delete(file);
                    break;
            }

            return null;
        }
    }
}

namespace Elderix.Utilities.FileHandler.Model
{
    public enum FileHandlerResultStatus
    {
        Success,
        Exception,
        OperationFailed,
        OperationSucceeded,
        FileExistsInDestination
    }

    public class FileHandlerResultEntry
    {
        public FileHandlerResultEntry(FileHandlerResultStatus status, string message = null, Exception exception = null)
        {
            FileHandlerResultStatus = status;
            Message = message;
            Exception = exception;
        }

        public FileHandlerResultStatus FileHandlerResultStatus { get; }

        public string Message { get; }

        public Exception Exception { get; }

        public string SourceFile { get; set; }

        public override string ToString()
        {
            return FileHandlerResultStatus + ": " + Message + " " + SourceFile + (Exception == null ? string.Empty : " " + Exception.Message);
        }
    }

    public class FileHandlerResult
    {
        public List<FileHandlerResultEntry> FileHandlerResultCollection { get; } = new List<FileHandlerResultEntry>();
    }
}
