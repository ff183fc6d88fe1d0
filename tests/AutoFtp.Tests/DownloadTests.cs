/*
 * Runs download jobs directly through FtpController.Execute against the read-write FTP server. It
 * then checks the local files, the remote folder afterwards and the single mail each run sends.
 * Remote folders are made on disk under the server root, so a test can also plant entries that FTP
 * would not create, such as a subfolder or a name containing a backslash.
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
    public class DownloadTests
    {
        private readonly Servers _servers;

        public DownloadTests(Servers servers)
        {
            _servers = servers;
            // xUnit builds a new instance for each test, so this drains mail left by earlier tests
            // before every test, and Assert.Single counts only this test's mail.
            _servers.TakeMails();
        }

        [Fact]
        public void Download_fetches_only_the_files_matching_the_filter_into_a_new_local_folder()
        {
            var remote = _servers.RemoteFolder("a.txt", "b.csv");
            // A folder whose name matches the filter must not be fetched as a file.
            Directory.CreateDirectory(Path.Combine(_servers.Local(remote), "folder.txt"));
            // The local folder does not exist yet; the assertions show that Execute creates it.
            var local = Path.Combine(Servers.NewFolder(), "new");
            var job = _servers.Job(1, OperationType.Download, local, remote);
            job.Filter = "*.txt";

            FtpController.Execute(job);

            Assert.Equal(new[] { "a.txt" }, Directory.GetFileSystemEntries(local).Select(Path.GetFileName));
            // RemoteFolder writes each file's name as its content, so this checks that the bytes
            // came across.
            Assert.Equal("a.txt", File.ReadAllText(Path.Combine(local, "a.txt")));
            // A plain download leaves the remote file in place.
            Assert.True(File.Exists(Path.Combine(_servers.Local(remote), "a.txt")));
            var mail = Assert.Single(_servers.TakeMails());
            Assert.Contains("To: ok@example.com", mail);
            Assert.Contains("Subject: Elderix Auto FTP Download Success", mail);
            Assert.Contains("a.txt", mail);
        }

        [Fact]
        public void Download_with_delete_fetches_every_file_for_an_all_filter_and_removes_it_remotely()
        {
            var remote = _servers.RemoteFolder("a.txt", "b.csv");
            var local = Servers.NewFolder();
            var job = _servers.Job(1, OperationType.DownloadWithDelete, local, remote);
            // The test asserts that ".*" is taken as match-all: both a.txt and b.csv arrive, and
            // the delete empties the remote folder.
            job.Filter = ".*";

            FtpController.Execute(job);

            Assert.Equal(new[] { "a.txt", "b.csv" }, Directory.GetFiles(local).Select(Path.GetFileName).OrderBy(name => name));
            Assert.Empty(Directory.GetFiles(_servers.Local(remote)));
        }

        [Fact]
        public void A_name_that_would_land_outside_the_local_folder_is_refused_and_mailed_before_the_successes()
        {
            var remote = _servers.RemoteFolder("a.txt");
            // A name with a backslash, made outside .NET, whose path mapping would turn it into a folder.
            System.Diagnostics.Process.Start("/usr/bin/touch", $"'{_servers.Local(remote)}/..\\evil.txt'").WaitForExit();
            // The local folder is a subfolder, so a name that climbs one level would land in its
            // parent, which the first assert checks.
            var local = Path.Combine(Servers.NewFolder(), "in");

            FtpController.Execute(_servers.Job(1, OperationType.Download, local, remote));

            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(local), "evil.txt")));
            Assert.True(File.Exists(Path.Combine(local, "a.txt")));
            // The refusal counts as an error, so the one mail goes to the error address. The
            // IndexOf checks place the Skipped line inside the error section, ahead of the success
            // section that lists Downloaded.
            var mail = Assert.Single(_servers.TakeMails());
            Assert.Contains("To: err@example.com", mail);
            Assert.True(mail.IndexOf("Skipped") > mail.IndexOf("encountered the following errors"));
            Assert.True(mail.IndexOf("Skipped") < mail.IndexOf("The following files was successfully handled"));
            Assert.True(mail.IndexOf("Downloaded") > mail.IndexOf("The following files was successfully handled"));
        }

        [Theory]
        [InlineData("Server", "Please provide a server address")]
        [InlineData("Username", "Please provide a username")]
        [InlineData("Password", "Please provide a password")]
        [InlineData("LocalFolder", "Please provide a local folder")]
        public void A_missing_setting_throws_before_connecting(string setting, string message)
        {
            var job = _servers.Job(1, OperationType.Download, Servers.NewFolder(), _servers.RemoteFolder("a.txt"));
            // Blanks one string setting by reflection, chosen by the theory's row.
            typeof(FtpConfiguration).GetProperty(setting).SetValue(job, string.Empty);

            // Assert.Throws requires exactly System.Exception, not a subclass, carrying this
            // message.
            Assert.Equal(message, Assert.Throws<Exception>(() => FtpController.Execute(job)).Message);
        }

        [Fact]
        public void A_failed_file_gives_an_error_mail_when_an_error_address_is_set_and_a_success_mail_otherwise()
        {
            var local = Servers.NewFolder();
            // A folder named a.txt in the local folder stops the download from writing that file,
            // so the job ends with a failed file.
            Directory.CreateDirectory(Path.Combine(local, "a.txt"));
            var job = _servers.Job(1, OperationType.Download, local, _servers.RemoteFolder("a.txt"));

            FtpController.Execute(job);
            var mail = Assert.Single(_servers.TakeMails());
            Assert.Contains("Subject: Elderix Auto FTP Download Error", mail);
            Assert.Contains("Downloading /", mail);

            // The folder is still there, so the second run fails the same way. With no error
            // address, that failure gives a mail with the success subject instead.
            job.ErrorMail = string.Empty;
            FtpController.Execute(job);
            Assert.Contains("Subject: Elderix Auto FTP Download Success", Assert.Single(_servers.TakeMails()));
        }
    }
}
