/*
 * Drives the settings window in-process. The constructor writes the job and general config files,
 * then opens a ConfigurationForm over them, and Dispose turns "Only log errors" back off. Tests
 * reach the form's private controls by reflection through Get and press buttons with PerformClick.
 * Message boxes and folder dialogs are answered through Servers.Answer, which also returns the
 * texts of the message boxes shown. The "Servers" collection shares the FTP and mail fixture with
 * the upload tests, and xUnit runs tests in one collection one at a time, so these tests never
 * overlap on Config.xml or the fixture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AutoFtp.Control;
using AutoFtp.Model;
using Xunit;

namespace AutoFtp.Tests
{
    /// <summary>
    /// The settings window, opened over a Config.xml with jobs 2 and 5 and "Only log errors" on.
    /// </summary>
    [Collection("Servers")]
    public class WindowTests : IDisposable
    {
        private readonly Servers _servers;
        private readonly ConfigurationForm _form;
        /// <summary>
        /// This is the job file the Ok/Cancel test compares byte for byte and searches for a
        /// plain-text password.
        /// </summary>
        private readonly string _configFile = Path.Combine(Application.StartupPath, "Config.xml");

        public WindowTests(Servers servers)
        {
            _servers = servers;
            _servers.TakeMails();
            // Job 2 downloads a.txt from a new remote folder, and job 5 uploads to the server
            // root; list index 0 is job 2 and index 1 is job 5.
            var first = _servers.Job(2, OperationType.Download, Servers.NewFolder(), _servers.RemoteFolder("a.txt"));
            var second = _servers.Job(5, OperationType.Upload, Servers.NewFolder(), "/");
            ConfigurationController.SaveConfigurations(new List<FtpConfiguration> { first, second });
            GeneralConfigController.SaveConfig(new GeneralConfig(true));
            // The form is created only after both files are saved, so it loads these jobs and
            // settings.
            _form = new ConfigurationForm();
            _form.Show();
        }

        public void Dispose()
        {
            _form.Dispose();
            // This resets the setting for whatever runs next in the collection.
            GeneralConfigController.SaveConfig(new GeneralConfig(false));
        }

        private T Get<T>(string name, ConfigurationForm form = null)
        {
            // The optional form lets the Ok/Cancel test inspect a second window; otherwise the
            // shared _form is used.
            return (T)typeof(ConfigurationForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form ?? _form);
        }

        private void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        private ListBox Jobs => Get<ListBox>("listBoxSelectConfiguration");

        private FtpConfiguration Selected => (FtpConfiguration)Jobs.SelectedItem;

        [Fact]
        public void Open_lists_the_jobs_and_the_only_log_errors_setting()
        {
            Assert.Equal(new[] { "Job 2", "Job 5" }, Jobs.Items.Cast<object>().Select(Jobs.GetItemText));
            Assert.True(Get<CheckBox>("checkBoxOnlyLogErrors").Checked);
            // The host box starts disabled. The next test shows it turns on once New selects a job
            // and off again after Remove.
            Assert.False(Get<TextBox>("textBoxHost").Enabled);
        }

        [Fact]
        public void New_copy_and_remove_with_confirmation()
        {
            Click("buttonNewConfiguration");
            // The new job gets Id 6, one above the highest existing Id 5. The copy below likewise
            // gets 7.
            Assert.Equal(6, Selected.Id);
            Assert.Equal("New connection", Get<TextBox>("textBoxName").Text);
            Assert.True(Get<TextBox>("textBoxHost").Enabled);

            Jobs.SelectedIndex = 0;
            Click("buttonCopyConfiguration");
            // The copy is appended at index 3, while the selection stays on job 2, as the removal
            // prompt for Job 2 confirms.
            var copy = (FtpConfiguration)Jobs.Items[3];
            Assert.Equal(7, copy.Id);
            Assert.Equal("Job 2(Copy)", copy.Name);
            Assert.Equal(Selected.Server, copy.Server);
            Assert.Equal(Selected.Password, copy.Password);

            // Cancel shows exactly this prompt and keeps all four jobs.
            Assert.Single(Servers.Answer("Cancel", () => Click("buttonRemoveConfiguration")), "Are you sure you want to remove configuration: Job 2?");
            Assert.Equal(4, Jobs.Items.Count);
            Servers.Answer("OK", () => Click("buttonRemoveConfiguration"));
            // Removing job 2 leaves the other three in their original order.
            Assert.Equal(new[] { 5, 6, 7 }, Jobs.Items.Cast<FtpConfiguration>().Select(job => job.Id));
            Assert.False(Get<TextBox>("textBoxHost").Enabled);
        }

        [Fact]
        public void Every_field_edits_the_selected_job_and_the_operation_shows_its_folder_rows()
        {
            Jobs.SelectedIndex = 1;
            // Each key names a text box and each value names the FtpConfiguration property it must
            // write through to as soon as its text changes.
            var fields = new Dictionary<string, string>
            {
                ["textBoxName"] = "Name", ["textBoxHost"] = "Server", ["textBoxUsername"] = "Username", ["textBoxPassword"] = "Password",
                ["textBoxLocalFolder"] = "LocalFolder", ["textBoxRemoteFolder"] = "RemoteFolder", ["textBoxFileFilter"] = "Filter",
                ["textBoxArchiveFolder"] = "UploadArchiveFolder", ["textBoxErrorFolder"] = "UploadErrorFolder", ["textBoxSuccesEmail"] = "SuccessEmail",
                ["textBoxErrorEmail"] = "ErrorMail", ["textBoxEmailFrom"] = "EmailFrom", ["textBoxEmailServer"] = "EmailServer",
                ["textBoxEmailDomain"] = "EmailDomain", ["textBoxEmailUserName"] = "EmailUsername", ["textBoxEmailPassword"] = "EmailPassword",
            };
            foreach (var field in fields)
            {
                Get<TextBox>(field.Key).Text = "edited " + field.Key;
                Assert.Equal("edited " + field.Key, typeof(FtpConfiguration).GetProperty(field.Value).GetValue(Selected));
            }

            // The list entry follows the edited Name.
            Assert.Equal("edited textBoxName", Jobs.GetItemText(Jobs.Items[1]));
            Get<NumericUpDown>("numericUpDownPort").Value = 2121;
            Get<NumericUpDown>("numericUpDownEmailPort").Value = 2525;
            Get<CheckBox>("checkBoxLogEnabled").Checked = false;
            Get<CheckBox>("checkBoxUsePassive").Checked = false;
            Assert.Equal(new object[] { 2121, 2525, false, false }, new object[] { Selected.Port, Selected.EmailPort, Selected.LogEnabled, Selected.UsePassive });

            var operation = Get<ComboBox>("comboBoxOperation");
            // Combo index i selects OperationType value i + 1. For example, index 4 gives value 5
            // and shows both the error and archive folder rows, while indexes 5 and 1 hide both.
            foreach (var (index, errorRow, archiveRow) in new[] { (4, true, true), (2, true, false), (5, false, false), (1, false, false) })
            {
                operation.SelectedIndex = index;
                Assert.Equal((OperationType)(index + 1), Selected.Operation);
                Assert.Equal(new[] { errorRow, archiveRow }, new[] { Get<TextBox>("textBoxErrorFolder").Visible, Get<TextBox>("textBoxArchiveFolder").Visible });
            }

            // Index 4 is chosen again so that both folder boxes are visible for their pickers.
            operation.SelectedIndex = 4;
            foreach (var picker in new[] { "LocalFolder", "ArchiveFolder", "ErrorFolder" })
            {
                // Answering OK to the folder dialog fills the box with the user's Personal folder.
                Servers.Answer("OK", () => Click("buttonSelect" + picker));
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Get<TextBox>("textBox" + picker).Text);
            }

            // Each help button attaches the "Help" tooltip to its matching text box.
            foreach (var (button, box) in new[] { ("buttonConfigurationIdHelp", "textBoxConfigurationId"), ("buttonHelpRemoteFolder", "textBoxRemoteFolder"), ("buttonHelpFileFilter", "textBoxFileFilter") })
            {
                Click(button);
                Assert.Equal("Help", Get<ToolTip>("toolTipHelp").GetToolTip(Get<TextBox>(box)));
            }
        }

        [Fact]
        public void Test_connection_reports_ok_or_the_error()
        {
            Jobs.SelectedIndex = 0;
            // Job 2's fixture credentials are valid, so the only message box says the connection
            // works.
            Assert.Equal(new[] { "Connection OK" }, Servers.Answer("OK", () => Click("buttonTestConnection")));

            Get<TextBox>("textBoxPassword").Text = "wrong";
            // With a wrong password, the message starts with a fixed prefix followed by the error.
            Assert.StartsWith("Could not connect: ", Servers.Answer("OK", () => Click("buttonTestConnection")).Single());
        }

        [Fact]
        public void Run_configuration_runs_the_job_as_edited()
        {
            Jobs.SelectedIndex = 0;
            var local = Servers.NewFolder();
            // The new local folder is only edited in memory, not saved, so the run must use the
            // form's copy of the job.
            Get<TextBox>("textBoxLocalFolder").Text = local;

            // A confirmation prompt comes first and "Done" after the job finishes.
            Assert.Equal(new[] { "This will upload/download files. Continue?", "Done" }, Servers.Answer("OK", () => Click("buttonRunConfiguration")));

            Assert.True(File.Exists(Path.Combine(local, "a.txt")));
            Assert.Contains("Download Success", Assert.Single(_servers.TakeMails()));
        }

        [Fact]
        public void Test_smtp_mails_the_success_address_and_refuses_an_empty_one()
        {
            Jobs.SelectedIndex = 0;
            Get<TextBox>("textBoxSuccesEmail").Text = "test@example.com";
            Click("buttonTestSmtp");
            var mail = Assert.Single(_servers.TakeMails());
            Assert.Contains("To: test@example.com", mail);
            Assert.Contains("Subject: Elderix Auto FTP test mail", mail);

            Get<TextBox>("textBoxSuccesEmail").Text = string.Empty;
            // With no success address, the window refuses with this message and sends nothing.
            Assert.Equal(new[] { "Please provide a successemail to test the  email settings" }, Servers.Answer("OK", () => Click("buttonTestSmtp")));
            Assert.Empty(_servers.TakeMails());
        }

        [Fact]
        public void Ok_saves_both_files_with_the_password_encrypted_and_Cancel_saves_nothing()
        {
            // The job file is captured so Cancel can be shown to leave it untouched.
            var before = File.ReadAllText(_configFile);
            Jobs.SelectedIndex = 0;
            Get<TextBox>("textBoxName").Text = "Cancelled";
            Get<CheckBox>("checkBoxOnlyLogErrors").Checked = false;
            Click("buttonCancel");
            Assert.Equal(before, File.ReadAllText(_configFile));
            Assert.True(GeneralConfigController.GetConfig().OnlyLogErrors);

            // A second window loads the saved state afresh, and its Ok button writes the job file
            // and the general config.
            using (var form = new ConfigurationForm())
            {
                form.Show();
                Get<ListBox>("listBoxSelectConfiguration", form).SelectedIndex = 0;
                Get<TextBox>("textBoxPassword", form).Text = "new secret";
                Get<TextBox>("textBoxName", form).Text = "Saved";
                Get<CheckBox>("checkBoxOnlyLogErrors", form).Checked = false;
                Get<Button>("buttonOk", form).PerformClick();
            }

            // The saved file does not contain the new password as plain text, yet loading it back
            // below returns the exact value.
            Assert.DoesNotContain("new secret", File.ReadAllText(_configFile));
            var saved = (FtpConfiguration)ConfigurationController.GetConfigurations().First();
            Assert.Equal(new[] { "Saved", "new secret" }, new[] { saved.Name, saved.Password });
            Assert.False(GeneralConfigController.GetConfig().OnlyLogErrors);
        }

        [Fact]
        public void The_website_link_opens_the_vendor_page_in_the_browser()
        {
            // Mono looks the link up on PATH first, so a program at that name stands in for the browser.
            var bin = Servers.NewFolder();
            var opened = Path.Combine(bin, "opened");
            // The link's URL, taken as a path under bin, lands inside this "http:" directory, so
            // the script is placed at that path.
            Directory.CreateDirectory(Path.Combine(bin, "http:"));
            File.WriteAllText(Path.Combine(bin, "http:", "www.vendor-site.example"), "#!/bin/sh\necho \"$0\" > " + opened + "\n");
            // The script is made executable so the PATH lookup can run it.
            Process.Start("chmod", "+x " + Path.Combine(bin, "http:", "www.vendor-site.example")).WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            // Putting bin first on PATH makes the lookup find the script before any real program.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                var link = Get<LinkLabel>("linkLabelWebsite");
                // OnLinkClicked is protected, so it is invoked by reflection with the first link
                // to act as a user click.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            }
            finally
            {
                // PATH is restored in finally so a failed click cannot leave later tests with bin
                // on it.
                Environment.SetEnvironmentVariable("PATH", path);
            }

            // The script runs as a separate process, so this waits up to 50 × 100 ms = 5 s for the
            // marker file.
            for (var tries = 0; !File.Exists(opened) && tries < 50; tries++)
            {
                Thread.Sleep(100);
            }

            // $0 holds the path the script was started by, which ends in the link's URL under bin.
            Assert.EndsWith("/http://www.vendor-site.example", File.ReadAllText(opened).Trim());
        }
    }
}
