/*
 * Edits a list of FTP transfer configurations in memory and saves them only when OK is pressed.
 * Load fills the list box from ConfigurationController, and choosing an entry copies its fields
 * into the controls and enables them. Each control's change handler then writes its value straight
 * back into the selected FtpConfiguration object through GetSelectedFtpConfiguration, so the list
 * items are the working state. OK hands the FtpConfiguration items to
 * ConfigurationController.SaveConfigurations and stores the "Only log errors" flag, while Cancel
 * just closes the form. Test, run and SMTP buttons work on the selected object with its unsaved
 * edits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoFtp.Control;
using AutoFtp.Model;

namespace AutoFtp
{
    public partial class ConfigurationForm : Form
    {
        /// <summary>
        /// Starts with the editing controls disabled and the error and archive folder rows hidden,
        /// so nothing can be typed until an entry is selected and its values are loaded.
        /// </summary>
        public ConfigurationForm()
        {
            InitializeComponent();
            DisableAllControls();
            SetVisibleStatusForAdditionalFolderSettings(false);
        }

        private void buttonConfigurationIdHelp_Click(object sender, EventArgs e)
        {
            // The id is shown as invariant-culture text in a read-only box, so it can be copied as
            // the argument this tooltip describes.
            ShowToolTip(textBoxConfigurationId, "The configuration id needs to be send as a commandline argument. This will make Auto FTP run the configuration.");
        }

        /// <summary>
        /// Shows help text next to a control for 5000 ms. The control's Location is relative to
        /// groupBox1, so the group's offset is added to place the tip in form coordinates. All
        /// three callers pass text boxes inside groupBox1. A box inside the email group would need
        /// that group's offset instead. SetToolTip also leaves "Help" as the control's hover text.
        /// </summary>
        private void ShowToolTip(TextBox control, string text)
        {
            toolTipHelp.SetToolTip(control, "Help");
            Point point = new Point(control.Location.X + groupBox1.Location.X, control.Location.Y + groupBox1.Location.Y);

            toolTipHelp.Show(text, this, point, 5000);
        }

        private void EnableAllControls()
        {
            SetControlsEnabledStatus(enabled: true);
        }

        private void DisableAllControls()
        {
            SetControlsEnabledStatus(enabled: false);
        }

        /// <summary>
        /// Only the data-entry controls are switched. The help buttons, the archive and error
        /// folder pickers, the SMTP test button, the list buttons and "Only log errors" are not in
        /// this list, so they stay usable while nothing is selected.
        /// </summary>
        private void SetControlsEnabledStatus(bool enabled)
        {
            textBoxName.Enabled = enabled;
            textBoxHost.Enabled = enabled;
            numericUpDownPort.Enabled = enabled;
            textBoxUsername.Enabled = enabled;
            textBoxPassword.Enabled = enabled;
            textBoxLocalFolder.Enabled = enabled;
            textBoxRemoteFolder.Enabled = enabled;
            textBoxFileFilter.Enabled = enabled;
            buttonTestConnection.Enabled = enabled;
            buttonSelectLocalFolder.Enabled = enabled;
            checkBoxLogEnabled.Enabled = enabled;
            comboBoxOperation.Enabled = enabled;
            textBoxArchiveFolder.Enabled = enabled;
            textBoxErrorFolder.Enabled = enabled;
            buttonRunConfiguration.Enabled = enabled;
            checkBoxUsePassive.Enabled = enabled;
            textBoxSuccesEmail.Enabled = enabled;
            textBoxErrorEmail.Enabled = enabled;
            textBoxEmailServer.Enabled = enabled;
            textBoxEmailDomain.Enabled = enabled;
            textBoxEmailFrom.Enabled = enabled;
            textBoxEmailUserName.Enabled = enabled;
            textBoxEmailPassword.Enabled = enabled;
            numericUpDownEmailPort.Enabled = enabled;
        }

        /// <summary>
        /// Builds a client from the text fields and the passive flag, with the remote folder as the
        /// current directory. A false result from TestConnection is turned into an exception
        /// carrying LastError, so a failed test and a thrown error share one path that logs the
        /// full exception and shows only its message.
        /// </summary>
        private void buttonTestConnection_Click(object sender, EventArgs e)
        {
            try
            {
                Elderix.Ftp.FtpClient ftpClient = new Elderix.Ftp.FtpClient(textBoxHost.Text, textBoxUsername.Text, textBoxPassword.Text,
                    false, checkBoxUsePassive.Checked);
                ftpClient.CurrentDirectory = textBoxRemoteFolder.Text;
                if (!ftpClient.TestConnection())
                {
                    throw new Exception(ftpClient.LastError);
                }
                MessageBox.Show("Connection OK");
            }
            catch (Exception ex)
            {
                LogController.WriteDefaultLogEntry("Test connection error: " + ex);
                MessageBox.Show("Could not connect: " + ex.Message);
            }
        }

        /// <summary>
        /// The id comes from GetNextConfigurationId over the FtpConfiguration items now in the
        /// list. Selecting the new item fires SelectedIndexChanged, which loads its default values
        /// into the controls and enables them.
        /// </summary>
        private void buttonNewConfiguration_Click(object sender, EventArgs e)
        {
            FtpConfiguration newConfiguration = new FtpConfiguration(ConfigurationController.GetNextConfigurationId(GetConfigurationsFromListBox()));
            listBoxSelectConfiguration.Items.Add(newConfiguration);
            listBoxSelectConfiguration.SelectedItem = newConfiguration;
        }

        /// <summary>
        /// Does nothing when no FtpConfiguration is selected. The copy gets a fresh id, and
        /// "(Copy)" is appended straight to the name, so "Nightly" becomes "Nightly(Copy)". The
        /// copy is added to the list but not selected, so the controls go on editing the original.
        /// </summary>
        private void buttonCopyConfiguration_Click(object sender, EventArgs e)
        {
            if (listBoxSelectConfiguration.SelectedItem is FtpConfiguration)
            {
                FtpConfiguration configurationToCopy = listBoxSelectConfiguration.SelectedItem as FtpConfiguration;
                FtpConfiguration newConfiguration = new FtpConfiguration(ConfigurationController.GetNextConfigurationId(GetConfigurationsFromListBox()));

                newConfiguration.Type = configurationToCopy.Type;
                newConfiguration.Server = configurationToCopy.Server;
                newConfiguration.Port = configurationToCopy.Port;
                newConfiguration.Username = configurationToCopy.Username;
                newConfiguration.Password = configurationToCopy.Password;
                newConfiguration.RemoteFolder = configurationToCopy.RemoteFolder;
                newConfiguration.LocalFolder = configurationToCopy.LocalFolder;
                newConfiguration.UploadArchiveFolder = configurationToCopy.UploadArchiveFolder;
                newConfiguration.UploadErrorFolder = configurationToCopy.UploadErrorFolder;
                newConfiguration.Filter = configurationToCopy.Filter;
                newConfiguration.LogEnabled = configurationToCopy.LogEnabled;
                newConfiguration.Operation = configurationToCopy.Operation;
                newConfiguration.Name = configurationToCopy.Name + "(Copy)";
                newConfiguration.UsePassive = checkBoxUsePassive.Checked;
                newConfiguration.SuccessEmail = configurationToCopy.SuccessEmail;
                newConfiguration.ErrorMail = configurationToCopy.ErrorMail;
                newConfiguration.EmailFrom = configurationToCopy.EmailFrom;
                newConfiguration.EmailServer = configurationToCopy.EmailServer;
                newConfiguration.EmailDomain = configurationToCopy.EmailDomain;
                newConfiguration.EmailUsername = configurationToCopy.EmailUsername;
                newConfiguration.EmailPassword = configurationToCopy.EmailPassword;
                newConfiguration.EmailPort = configurationToCopy.EmailPort;

                listBoxSelectConfiguration.Items.Add(newConfiguration);
            }
        }

        /// <summary>
        /// Asks for confirmation by name. After removal the controls are disabled and cleared.
        /// Clearing fires every change handler, but with no selection GetSelectedFtpConfiguration
        /// returns a new object that is not in the list, so those writes reach no stored
        /// configuration.
        /// </summary>
        private void buttonRemoveConfiguration_Click(object sender, EventArgs e)
        {
            object selectedItem = listBoxSelectConfiguration.SelectedItem;
            if (selectedItem != null && selectedItem is FtpConfiguration)
            {
                DialogResult dialogResult = MessageBox.Show(String.Format("Are you sure you want to remove configuration: {0}?",
                    GetSelectedFtpConfiguration.Name), "Confirm", MessageBoxButtons.OKCancel);
                if (dialogResult == DialogResult.OK)
                {
                    listBoxSelectConfiguration.Items.Remove(selectedItem);
                    SetControlsEnabledStatus(enabled: false);
                    ClearAllValues();
                }
            }
        }

        /// <summary>
        /// Setting each control fires its change handler, which writes the same value back into
        /// this configuration, because it is already the selected item. A stored Port or EmailPort
        /// outside the NumericUpDown range of 0 to 100000 makes the Value assignment throw before
        /// the rest is loaded.
        /// </summary>
        private void listBoxSelectConfiguration_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ListBox)
            {
                object selectedItem = (sender as ListBox).SelectedItem;
                if (selectedItem != null)
                {
                    if (selectedItem is FtpConfiguration)
                    {
                        FtpConfiguration ftpConfiguration = selectedItem as FtpConfiguration;
                        textBoxConfigurationId.Text = ftpConfiguration.Id.ToString(System.Globalization.CultureInfo.InvariantCulture); //Should always be in english
                        textBoxName.Text = ftpConfiguration.Name;
                        textBoxHost.Text = ftpConfiguration.Server;
                        numericUpDownPort.Value = ftpConfiguration.Port;
                        textBoxUsername.Text = ftpConfiguration.Username;
                        textBoxPassword.Text = ftpConfiguration.Password;
                        textBoxLocalFolder.Text = ftpConfiguration.LocalFolder;
                        textBoxRemoteFolder.Text = ftpConfiguration.RemoteFolder;
                        textBoxArchiveFolder.Text = ftpConfiguration.UploadArchiveFolder;
                        textBoxErrorFolder.Text = ftpConfiguration.UploadErrorFolder;
                        textBoxFileFilter.Text = ftpConfiguration.Filter;
                        checkBoxLogEnabled.Checked = ftpConfiguration.LogEnabled;
                        checkBoxUsePassive.Checked = ftpConfiguration.UsePassive;
                        textBoxSuccesEmail.Text = ftpConfiguration.SuccessEmail;
                        textBoxErrorEmail.Text = ftpConfiguration.ErrorMail;
                        textBoxEmailFrom.Text = ftpConfiguration.EmailFrom;
                        textBoxEmailServer.Text = ftpConfiguration.EmailServer;
                        textBoxEmailDomain.Text = ftpConfiguration.EmailDomain;
                        textBoxEmailUserName.Text = ftpConfiguration.EmailUsername;
                        textBoxEmailPassword.Text = ftpConfiguration.EmailPassword;
                        numericUpDownEmailPort.Value = ftpConfiguration.EmailPort;

                        // The combo list position is treated as the enum value minus one. For
                        // example, value 3 selects index 2 ("Upload"), and
                        // comboBoxOperation_SelectedIndexChanged maps it back the same way.
                        comboBoxOperation.SelectedIndex = Convert.ToInt32(ftpConfiguration.Operation) - 1;
                        // Controls are enabled only after every value is loaded.
                        EnableAllControls();
                    }
                }
            }
        }

        /// <summary>
        /// Resets every field. Setting SelectedIndex to the Download position fires
        /// comboBoxOperation_SelectedIndexChanged, which hides the extra folder rows again.
        /// </summary>
        private void ClearAllValues()
        {
            textBoxConfigurationId.Text = string.Empty;
            textBoxName.Text = string.Empty;
            textBoxHost.Text = string.Empty;
            numericUpDownPort.Value = 0;
            textBoxUsername.Text = string.Empty;
            textBoxPassword.Text = string.Empty;
            textBoxLocalFolder.Text = string.Empty;
            textBoxRemoteFolder.Text = string.Empty;
            textBoxArchiveFolder.Text = string.Empty;
            textBoxErrorFolder.Text = string.Empty;
            textBoxFileFilter.Text = string.Empty;
            checkBoxLogEnabled.Checked = false;
            checkBoxUsePassive.Checked = false;
            comboBoxOperation.SelectedIndex = Convert.ToInt32(OperationType.Download) - 1;
            textBoxSuccesEmail.Text = string.Empty;
            textBoxErrorEmail.Text = string.Empty;
            textBoxEmailFrom.Text = string.Empty;
            textBoxEmailServer.Text = string.Empty;
            textBoxEmailDomain.Text = string.Empty;
            textBoxEmailUserName.Text = string.Empty;
            textBoxEmailPassword.Text = string.Empty;
            numericUpDownEmailPort.Value = 0;
        }

        private void buttonSelectArchiveFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxArchiveFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void buttonSelectErrorFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxErrorFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// The list holds IConfiguration items. Only FtpConfiguration items are loaded into the
        /// controls, counted for new ids, copied or saved by GetConfigurationsFromListBox.
        /// </summary>
        private void ConfigurationForm_Load(object sender, EventArgs e)
        {
            // Set before the configurations load, so a failure there does not leave the box at
            // its unchecked default for OK to save. GetConfig does not throw.
            checkBoxOnlyLogErrors.Checked = GeneralConfigController.GetConfig().OnlyLogErrors;
            try
            {
                IEnumerable<IConfiguration> configurations = ConfigurationController.GetConfigurations();
                foreach (var configuration in configurations)
                {
                    listBoxSelectConfiguration.Items.Add(configuration);
                }
            }
            catch (Exception ex)
            {
                LogController.WriteDefaultLogEntry("Error in FormLoad: " + ex);
                MessageBox.Show("Could not load configurations: " + ex.Message);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// If SaveConfigurations throws, the form stays open, the general config is not written,
        /// and the full exception text is shown. The general config is saved only after a
        /// successful configuration save and the Close call.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigurationController.SaveConfigurations(GetConfigurationsFromListBox());
                Close();
                GeneralConfigController.SaveConfig(new GeneralConfig(checkBoxOnlyLogErrors.Checked));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not save: " + ex);
            }
        }

        /// <summary>
        /// Filters with OfType, so list items of any other type are dropped from the result.
        /// </summary>
        private List<FtpConfiguration> GetConfigurationsFromListBox()
        {
            return listBoxSelectConfiguration.Items.OfType<FtpConfiguration>().ToList();
        }

        /// <summary>
        /// Falls back to a new, unlisted FtpConfiguration when nothing is selected, so change
        /// handlers never get null. Each such call also works out a new id from the list. Values
        /// written into that fallback object are lost.
        /// </summary>
        private FtpConfiguration GetSelectedFtpConfiguration
        {
            get
            {
                FtpConfiguration ftpConfiguration = listBoxSelectConfiguration.SelectedItem as FtpConfiguration;
                if (ftpConfiguration == null)
                {
                    ftpConfiguration = new FtpConfiguration(ConfigurationController.GetNextConfigurationId(GetConfigurationsFromListBox()));
                }
                return ftpConfiguration;
            }
        }

        private void comboBoxOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1, when nothing is chosen, casts to value 0, which matches no case below, so
            // only the Operation is written and visibility is left unchanged.
            OperationType operationType = (OperationType)(comboBoxOperation.SelectedIndex + 1);
            GetSelectedFtpConfiguration.Operation = operationType;
            switch (operationType)
            {
                case OperationType.Download:
                case OperationType.DownloadWithDelete:
                    SetVisibleStatusForAdditionalFolderSettings(false);
                    break;
                case OperationType.Upload:
                case OperationType.UploadWithDelete:
                    SetVisibleStatusForAdditionalFolderSettings(true);
                    break;
                case OperationType.UploadAndArchive:
                    // The helper always hides the archive row, so the archive controls must be
                    // shown after it runs. Reversing these steps would leave the archive row
                    // hidden.
                    SetVisibleStatusForAdditionalFolderSettings(true);
                    labelArchiveFolder.Visible = true;
                    textBoxArchiveFolder.Visible = true;
                    buttonSelectArchiveFolder.Visible = true;
                    break;
                case OperationType.UploadAndArchiveAttribute:
                    SetVisibleStatusForAdditionalFolderSettings(false);
                    break;
            }
        }

        /// <summary>
        /// The error folder row follows the argument, but the archive row is always hidden. Only
        /// the UploadAndArchive case shows the archive row again, after calling this.
        /// </summary>
        private void SetVisibleStatusForAdditionalFolderSettings(bool visible)
        {
            textBoxErrorFolder.Visible = visible;
            labelErrorFolder.Visible = visible;
            buttonSelectErrorFolder.Visible = visible;
            labelArchiveFolder.Visible = false;
            textBoxArchiveFolder.Visible = false;
            buttonSelectArchiveFolder.Visible = false;
        }

        /// <summary>
        /// An empty name is not written, so clearing the box keeps the last non-empty name. The
        /// non-public ListBox.RefreshItems method is called through reflection so the list redraws
        /// its entry texts. Any failure of that call is ignored.
        /// </summary>
        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            string newValue = textBoxName.Text;
            if (!string.IsNullOrEmpty(newValue))
            {
                GetSelectedFtpConfiguration.Name = newValue;
                try
                {
                    // Refresh listbox items
                    typeof(ListBox).InvokeMember("RefreshItems", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.NonPublic, null, listBoxSelectConfiguration, new object[] { });
                }
                catch { }
            }
        }

        private void textBoxHost_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.Server = textBoxHost.Text;
        }

        private void numericUpDownPort_ValueChanged(object sender, EventArgs e)
        {
            // The NumericUpDown allows whole-number steps from 0 to 100000, so the decimal-to-int
            // cast never overflows.
            GetSelectedFtpConfiguration.Port = (int)numericUpDownPort.Value;
        }

        private void textBoxUsername_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.Username = textBoxUsername.Text;
        }

        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.Password = textBoxPassword.Text;
        }

        private void textBoxLocalFolder_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.LocalFolder = textBoxLocalFolder.Text;
        }

        private void textBoxRemoteFolder_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.RemoteFolder = textBoxRemoteFolder.Text;
        }

        private void textBoxFileFilter_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.Filter = textBoxFileFilter.Text;
        }

        private void textBoxArchiveFolder_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.UploadArchiveFolder = textBoxArchiveFolder.Text;
        }

        private void textBoxErrorFolder_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.UploadErrorFolder = textBoxErrorFolder.Text;
        }

        private void checkBoxLogEnabled_CheckedChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.LogEnabled = checkBoxLogEnabled.Checked;
        }

        private void checkBoxUserPassive_CheckedChanged(object sender, EventArgs e)
        {
            // The handler name differs from the control's; the designer wires checkBoxUsePassive
            // to this method.
            GetSelectedFtpConfiguration.UsePassive = checkBoxUsePassive.Checked;
        }

        private void buttonSelectLocalFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxLocalFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void buttonHelpRemoteFolder_Click(object sender, EventArgs e)
        {
            ShowToolTip(textBoxRemoteFolder, "Path on the FTP that Auto FTP should look in. Root folder is: /");
        }

        private void buttonHelpFileFilter_Click(object sender, EventArgs e)
        {
            ShowToolTip(textBoxFileFilter, "Files to handle (*.* = everything). File filter is a C# style filter.");
        }

        /// <summary>
        /// Runs the selected configuration as it is in memory, with unsaved edits, after
        /// confirmation. Errors are logged in full and shown by message.
        /// </summary>
        private void buttonRunConfiguration_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("This will upload/download files. Continue?", "Warning", MessageBoxButtons.OKCancel);
            if (dialogResult == DialogResult.OK)
            {
                try
                {
                    FtpController.Execute(GetSelectedFtpConfiguration);
                    MessageBox.Show("Done");
                }
                catch (Exception ex)
                {
                    LogController.WriteDefaultLogEntry("Error during run configuration: " + ex);
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
        }

        private void linkLabelWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor-site.example");
        }

        /// <summary>
        /// The box's value is not applied when it changes. buttonOk_Click reads it when saving.
        /// </summary>
        private void checkBoxDisableAllLogging_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void textBoxEmailFrom_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.EmailFrom = textBoxEmailFrom.Text;
        }

        private void textBoxErrorEmail_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.ErrorMail = textBoxErrorEmail.Text;
        }

        private void textBoxSuccesEmail_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.SuccessEmail = textBoxSuccesEmail.Text;
        }

        private void textBoxEmailServer_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.EmailServer = textBoxEmailServer.Text;
        }

        private void textBoxEmailDomain_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.EmailDomain = textBoxEmailDomain.Text;
        }

        private void textBoxEmailUserName_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.EmailUsername = textBoxEmailUserName.Text;
        }

        private void textBoxEmailPassword_TextChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.EmailPassword = textBoxEmailPassword.Text;
        }

        /// <summary>
        /// Sends a test mail using the selected configuration's current, unsaved email fields. With
        /// nothing selected, it uses a new default configuration.
        /// </summary>
        private void buttonTestSmtp_Click(object sender, EventArgs e)
        {
            new EmailController().SendTestMail(GetSelectedFtpConfiguration);
        }

        private void numericUpDownEmailPort_ValueChanged(object sender, EventArgs e)
        {
            GetSelectedFtpConfiguration.EmailPort = (int)numericUpDownEmailPort.Value;
        }
    }
}
