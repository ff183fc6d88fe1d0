/*
 * Runs FTP upload jobs through FtpController.Execute against the shared Servers fixture and checks
 * three things: which files reach the remote folder, what happens to the local copies and the
 * archive folder, and which single mail is sent. Each test builds its job with UploadJob. That job
 * uploads from a fresh local folder holding one file that matches the filter and one that does
 * not. It targets a remote path two levels below a new remote folder, so the remote folders must
 * be created during the upload.
 */
using System;
using System.IO;
using System.Linq;
using AutoFtp.Control;
using AutoFtp.Model;
using Xunit;

namespace AutoFtp.Tests
{
    [Collection("Servers")]
    public class UploadTests
    {
        private readonly Servers _servers;

        public UploadTests(Servers servers)
        {
            _servers = servers;
            // The result is discarded, so that the mail assertions in each test judge only what
            // TakeMails returns after this point.
            _servers.TakeMails();
        }

        /// <summary>
        /// Passing ftpPort lets a test aim the job at a different FTP server, as the read-only case
        /// does; null keeps the fixture's choice.
        /// </summary>
        private FtpConfiguration UploadJob(OperationType operation, int? ftpPort = null)
        {
            var local = Servers.NewFolder();
            File.WriteAllText(Path.Combine(local, "a.txt"), "a");
            File.WriteAllText(Path.Combine(local, "b.csv"), "b");
            // The "/deeper/still" suffix names folders that do not exist yet, so a successful
            // upload proves the remote path was created.
            var job = _servers.Job(1, operation, local, _servers.RemoteFolder() + "/deeper/still", ftpPort);
            // With this filter only a.txt is uploaded; b.csv is the control file that every test
            // expects to be left alone.
            job.Filter = "*.txt";
            return job;
        }

        [Fact]
        public void Upload_creates_the_remote_folder_and_uploads_the_matching_files()
        {
            var job = UploadJob(OperationType.Upload);

            FtpController.Execute(job);

            // Local maps the remote folder to its directory on disk, so listing it shows exactly
            // what the FTP server received.
            Assert.Equal(new[] { "a.txt" }, Directory.GetFiles(_servers.Local(job.RemoteFolder)).Select(Path.GetFileName));
            // A plain Upload keeps the source file.
            Assert.True(File.Exists(Path.Combine(job.LocalFolder, "a.txt")));
            var mail = Assert.Single(_servers.TakeMails());
            Assert.Contains("Subject: Elderix Auto FTP Upload Success", mail);
            Assert.Contains(Path.Combine(job.LocalFolder, "a.txt"), mail);
        }

        /// <summary>
        /// Each row gives the expected local and archive state of a.txt. UploadWithDelete removes
        /// it, UploadAndArchive moves it into the archive folder, and UploadAndArchiveAttribute
        /// leaves it in place without archiving it.
        /// </summary>
        [Theory]
        [InlineData(OperationType.UploadWithDelete, false, false)]
        [InlineData(OperationType.UploadAndArchive, false, true)]
        [InlineData(OperationType.UploadAndArchiveAttribute, true, false)]
        public void Each_upload_kind_acts_on_the_uploaded_file(OperationType operation, bool staysLocal, bool archived)
        {
            var job = UploadJob(operation);

            FtpController.Execute(job);

            Assert.True(File.Exists(Path.Combine(_servers.Local(job.RemoteFolder), "a.txt")));
            Assert.Equal(staysLocal, File.Exists(Path.Combine(job.LocalFolder, "a.txt")));
            Assert.Equal(archived, File.Exists(Path.Combine(job.UploadArchiveFolder, "a.txt")));
            Assert.True(File.Exists(Path.Combine(job.LocalFolder, "b.csv")));
            Assert.Contains("Success", Assert.Single(_servers.TakeMails()));
        }

        [Fact]
        public void A_missing_local_folder_gives_an_error_mail_and_a_log_entry()
        {
            var job = UploadJob(OperationType.Upload);
            // This points the job at a subfolder that was never created.
            job.LocalFolder = Path.Combine(job.LocalFolder, "missing");

            FtpController.Execute(job);

            var mail = Assert.Single(_servers.TakeMails());
            Assert.Contains("To: err@example.com", mail);
            Assert.Contains("Working directory did not exist: " + job.LocalFolder, mail);
            Assert.Contains("Working directory did not exist: " + job.LocalFolder, Servers.LogText());
        }

        [Theory]
        [InlineData(OperationType.Upload, "UploadErrorFolder", "Upload error folder not specified. Please correct.")]
        [InlineData(OperationType.UploadAndArchive, "UploadArchiveFolder", "Upload archive folder not specified. Please correct.")]
        public void A_missing_error_or_archive_folder_throws_before_any_file_is_touched(OperationType operation, string folder, string message)
        {
            var job = UploadJob(operation);
            // Reflection nulls the property named by the row, so one theory covers both required
            // folders.
            typeof(FtpConfiguration).GetProperty(folder).SetValue(job, null);

            Assert.Equal(message, Assert.Throws<Exception>(() => FtpController.Execute(job)).Message);

            // No remote folder exists, which shows the check runs before any FTP work.
            Assert.False(Directory.Exists(_servers.Local(job.RemoteFolder)));
            Assert.Empty(_servers.TakeMails());
        }

        [Theory]
        [InlineData(OperationType.UploadWithDelete)]
        [InlineData(OperationType.UploadAndArchive)]
        public void A_file_that_fails_to_upload_stays_and_the_error_mail_names_it_and_its_error(OperationType operation)
        {
            // The read-only server rejects the write; 550 is the FTP reply code carried into the
            // mail.
            var job = UploadJob(operation, _servers.ReadOnlyFtpPort);

            FtpController.Execute(job);

            Assert.True(File.Exists(Path.Combine(job.LocalFolder, "a.txt")));
            Assert.Empty(Directory.GetFiles(job.UploadArchiveFolder));
            var mail = Assert.Single(_servers.TakeMails());
            Assert.Contains("To: err@example.com", mail);
            Assert.Contains("Error during upload:\n" + Path.Combine(job.LocalFolder, "a.txt"), mail);
            Assert.Contains("550", mail);
        }

        [Fact]
        public void A_file_already_in_the_archive_folder_is_reported_and_stays()
        {
            var job = UploadJob(OperationType.UploadAndArchive);
            // The archive already holds a different a.txt, so moving the uploaded file there would
            // collide.
            File.WriteAllText(Path.Combine(job.UploadArchiveFolder, "a.txt"), "old");

            FtpController.Execute(job);

            Assert.Equal("a", File.ReadAllText(Path.Combine(job.LocalFolder, "a.txt")));
            Assert.Equal("old", File.ReadAllText(Path.Combine(job.UploadArchiveFolder, "a.txt")));
            var mail = Assert.Single(_servers.TakeMails());
            Assert.Contains("Subject: Elderix Auto FTP UploadAndArchive Error", mail);
            Assert.Contains(Path.Combine(job.UploadArchiveFolder, "a.txt"), mail);
        }
    }
}
