/*
 * Checks how ConfigurationController saves jobs to Config.xml in the startup folder and reads them
 * back. The tests cover a full round trip, defaults for missing elements, a bad value failing the
 * load, and the first id of an empty list. Some tests write the XML by hand to control exactly
 * what the reader sees.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoFtp.Control;
using AutoFtp.Model;
using Xunit;

namespace AutoFtp.Tests
{
    [Collection("Servers")]
    public class ConfigTests
    {
        private readonly Servers _servers;
        /// <summary>
        /// This is the file the controller reads and writes; Servers.Dispose deletes it after the
        /// run.
        /// </summary>
        private readonly string _configFile = Path.Combine(Application.StartupPath, "Config.xml");

        public ConfigTests(Servers servers)
        {
            _servers = servers;
        }

        [Fact]
        public void A_saved_job_loads_back_whole_with_its_passwords_encrypted()
        {
            var saved = _servers.Job(3, OperationType.UploadAndArchive, "/tmp/local", "/remote");
            saved.Port = 2100;
            saved.LogEnabled = false;
            saved.EmailUsername = "mailer";
            saved.EmailPassword = "mailpass";

            ConfigurationController.SaveConfigurations(new List<FtpConfiguration> { saved });
            var loaded = (FtpConfiguration)ConfigurationController.GetConfigurations().Single();

            // The first string is the FTP password that every fixture job carries, so neither
            // password may appear in plain text in the file.
            Assert.DoesNotContain("secret", File.ReadAllText(_configFile));
            Assert.DoesNotContain("mailpass", File.ReadAllText(_configFile));
            // Compares every public property by reflection, so a property added to
            // FtpConfiguration is covered without changing this test.
            foreach (var property in typeof(FtpConfiguration).GetProperties())
            {
                Assert.Equal(property.GetValue(saved), property.GetValue(loaded));
            }
        }

        [Fact]
        public void Missing_elements_take_their_defaults_and_only_an_exact_Y_turns_passive_on()
        {
            // Job 4 has only its id, its type and a lowercase y. Job 5 adds Logging="false", an
            // uppercase Y, an empty password and an email password stored as plain text.
            File.WriteAllText(_configFile, "<Configurations><Configuration Id=\"4\" Type=\"1\"><UserPassive>y</UserPassive></Configuration>" +
                                           "<Configuration Id=\"5\" Type=\"1\" Logging=\"false\"><UserPassive>Y</UserPassive><Password></Password>" +
                                           "<EmailPassword>plain</EmailPassword></Configuration></Configurations>");

            var loaded = ConfigurationController.GetConfigurations().Cast<FtpConfiguration>().ToList();

            Assert.Equal(new[] { 4, 5 }, loaded.Select(job => job.Id));
            Assert.Equal(new[] { false, true }, loaded.Select(job => job.UsePassive));
            Assert.Equal(new[] { true, false }, loaded.Select(job => job.LogEnabled));
            Assert.Equal("New configuration", loaded[0].Name);
            Assert.Equal(21, loaded[0].Port);
            Assert.Equal(0, loaded[0].EmailPort);
            Assert.Equal(OperationType.Download, loaded[0].Operation);
            // An empty Password loads as an empty string and the plain EmailPassword loads
            // unchanged. The next test asserts that a Password that can't be decrypted fails the
            // load.
            Assert.Equal(string.Empty, loaded[1].Password);
            Assert.Equal("plain", loaded[1].EmailPassword);
        }

        [Theory]
        [InlineData("<Port>abc</Port>")]
        [InlineData("<Password>c2VjcmV0</Password>")]
        public void A_bad_port_or_an_undecryptable_password_fails_the_whole_load(string value)
        {
            // Entry 1 is valid, so the throw shows that one bad entry fails the whole load rather
            // than being skipped.
            File.WriteAllText(_configFile, "<Configurations><Configuration Id=\"1\" Type=\"1\" />" +
                                           "<Configuration Id=\"2\" Type=\"1\">" + value + "</Configuration></Configurations>");

            Assert.ThrowsAny<Exception>(() => ConfigurationController.GetConfigurations());
        }

        [Fact]
        public void The_next_id_of_an_empty_list_is_1()
        {
            Assert.Equal(1, ConfigurationController.GetNextConfigurationId(new List<FtpConfiguration>()));
        }
    }
}
