/*
 * Runs the program's entry through Servers.RunProgram with comma-separated job ids, then checks
 * the event log text and the files fetched. The tests cover the order in which ids are taken,
 * passing over unknown and failing ids, stopping on a non-numeric one, a failed mail, and the two
 * logging switches. Each test saves its jobs with ConfigurationController before the run, and the
 * ids it passes refer to those jobs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AutoFtp.Control;
using AutoFtp.Model;
using Xunit;

namespace AutoFtp.Tests
{
    [Collection("Servers")]
    public class CommandLineTests
    {
        private readonly Servers _servers;

        public CommandLineTests(Servers servers)
        {
            _servers = servers;
        }

        [Fact]
        public void Ids_run_in_order_and_unknown_or_failing_ids_are_logged_and_skipped()
        {
            var local = Servers.NewFolder();
            var good = _servers.Job(1, OperationType.Download, local, _servers.RemoteFolder("a.txt"));
            var failing = _servers.Job(2, OperationType.Download, local, good.RemoteFolder);
            // Job 2 shares job 1's local and remote folders but has an empty password, so job 2
            // fails while job 1 still fetches a.txt.
            failing.Password = string.Empty;
            ConfigurationController.SaveConfigurations(new List<FtpConfiguration> { good, failing });

            // The empty entry between the commas does not end the run, unlike a non-numeric one,
            // because job 1 after it still runs. The IndexOf checks then show that the ids are
            // taken from left to right.
            Servers.RunProgram("2,,9,1");

            var log = Servers.LogText();
            Assert.True(File.Exists(Path.Combine(local, "a.txt")));
            Assert.Contains("Error executing config with id: 2", log);
            Assert.Contains("No configuration for ID: 9 found", log);
            Assert.True(log.IndexOf("Got a configuration ID: 2") < log.IndexOf("Got a configuration ID: 9"));
            Assert.True(log.IndexOf("Got a configuration ID: 9") < log.IndexOf("Got a configuration ID: 1"));
            // Drains the mails the two jobs sent, so that later tests which count mails see none
            // of them.
            _servers.TakeMails();
        }

        [Fact]
        public void A_non_numeric_id_ends_the_run()
        {
            var local = Servers.NewFolder();
            var job = _servers.Job(1, OperationType.Download, local, _servers.RemoteFolder("a.txt"));
            ConfigurationController.SaveConfigurations(new List<FtpConfiguration> { job });

            // RunProgram rethrows the entry's inner exception, so the FormatException for "x"
            // reaches this assert. Because a.txt is missing, id 1 after it never ran.
            Assert.Throws<FormatException>(() => Servers.RunProgram("x,1"));

            Assert.False(File.Exists(Path.Combine(local, "a.txt")));
        }

        [Fact]
        public void A_failed_mail_is_logged_and_the_run_goes_on_without_a_message_box()
        {
            var job = _servers.Job(1, OperationType.Download, Servers.NewFolder(), _servers.RemoteFolder("a.txt"));
            // Port 1 takes the place of the fixture's SMTP port, so the send fails.
            job.EmailPort = 1;
            ConfigurationController.SaveConfigurations(new List<FtpConfiguration> { job });

            // Answer would click OK on any modal dialog and return its text. The empty list shows
            // that no message box opened for the failed mail.
            Assert.Empty(Servers.Answer("OK", () => Servers.RunProgram("1")));

            Assert.Contains("Could not send email from Elderix auto FTP", Servers.LogText());
        }

        [Fact]
        public void A_jobs_Logging_switch_and_Only_log_errors_silence_its_information_entries()
        {
            var job = _servers.Job(1, OperationType.Download, Servers.NewFolder(), _servers.RemoteFolder());
            job.LogEnabled = false;
            ConfigurationController.SaveConfigurations(new List<FtpConfiguration> { job });

            // With the job's LogEnabled off, the program's own entry for the id is still written,
            // but the job's start entry is not.
            Servers.RunProgram("1");
            Assert.Contains("Got a configuration ID: 1", Servers.LogText());
            Assert.DoesNotContain("Starting FTP operation", Servers.LogText());

            job.Password = string.Empty;
            ConfigurationController.SaveConfigurations(new List<FtpConfiguration> { job });
            // GeneralConfig(true) applies to the second run only. The finally saves
            // GeneralConfig(false) again and calls LogController.Initialize(true) before later
            // tests run, whether or not this run throws.
            GeneralConfigController.SaveConfig(new GeneralConfig(true));
            try
            {
                Servers.RunProgram("1");
            }
            finally
            {
                GeneralConfigController.SaveConfig(new GeneralConfig(false));
                LogController.Initialize(true);
            }

            // The first run wrote this same entry, so its absence depends on RunProgram starting a
            // fresh event log. The error entry for the empty password is still written.
            Assert.DoesNotContain("Got a configuration ID: 1", Servers.LogText());
            Assert.Contains("Error executing config with id: 1", Servers.LogText());
            _servers.TakeMails();
        }
    }
}
