namespace AutoFtp
{
    partial class ConfigurationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this.listBoxSelectConfiguration = new System.Windows.Forms.ListBox();
            this.labelSelectConfiguration = new System.Windows.Forms.Label();
            this.buttonNewConfiguration = new System.Windows.Forms.Button();
            this.buttonRemoveConfiguration = new System.Windows.Forms.Button();
            this.buttonCopyConfiguration = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxUsePassive = new System.Windows.Forms.CheckBox();
            this.buttonRunConfiguration = new System.Windows.Forms.Button();
            this.buttonSelectErrorFolder = new System.Windows.Forms.Button();
            this.textBoxErrorFolder = new System.Windows.Forms.TextBox();
            this.labelErrorFolder = new System.Windows.Forms.Label();
            this.buttonSelectArchiveFolder = new System.Windows.Forms.Button();
            this.textBoxArchiveFolder = new System.Windows.Forms.TextBox();
            this.labelArchiveFolder = new System.Windows.Forms.Label();
            this.checkBoxLogEnabled = new System.Windows.Forms.CheckBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonTestConnection = new System.Windows.Forms.Button();
            this.comboBoxOperation = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonHelpFileFilter = new System.Windows.Forms.Button();
            this.textBoxFileFilter = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonHelpRemoteFolder = new System.Windows.Forms.Button();
            this.buttonSelectLocalFolder = new System.Windows.Forms.Button();
            this.textBoxRemoteFolder = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxLocalFolder = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonConfigurationIdHelp = new System.Windows.Forms.Button();
            this.textBoxConfigurationId = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTipHelp = new System.Windows.Forms.ToolTip(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.linkLabelWebsite = new System.Windows.Forms.LinkLabel();
            this.checkBoxOnlyLogErrors = new System.Windows.Forms.CheckBox();
            this.groupBoxEmailSettings = new System.Windows.Forms.GroupBox();
            this.buttonTestSmtp = new System.Windows.Forms.Button();
            this.textBoxEmailFrom = new System.Windows.Forms.TextBox();
            this.labelEmailFrom = new System.Windows.Forms.Label();
            this.textBoxEmailPassword = new System.Windows.Forms.TextBox();
            this.textBoxEmailUserName = new System.Windows.Forms.TextBox();
            this.textBoxErrorEmail = new System.Windows.Forms.TextBox();
            this.textBoxEmailDomain = new System.Windows.Forms.TextBox();
            this.textBoxEmailServer = new System.Windows.Forms.TextBox();
            this.textBoxSuccesEmail = new System.Windows.Forms.TextBox();
            this.labelEmailPort = new System.Windows.Forms.Label();
            this.labelEmailPassword = new System.Windows.Forms.Label();
            this.labelEmailServer = new System.Windows.Forms.Label();
            this.labelEmailDomain = new System.Windows.Forms.Label();
            this.labelEmailUserName = new System.Windows.Forms.Label();
            this.labelErrorEmail = new System.Windows.Forms.Label();
            this.labelSuccesEmail = new System.Windows.Forms.Label();
            this.numericUpDownEmailPort = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            this.groupBoxEmailSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEmailPort)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxSelectConfiguration
            // 
            this.listBoxSelectConfiguration.FormattingEnabled = true;
            this.listBoxSelectConfiguration.Location = new System.Drawing.Point(12, 25);
            this.listBoxSelectConfiguration.Name = "listBoxSelectConfiguration";
            this.listBoxSelectConfiguration.Size = new System.Drawing.Size(185, 407);
            this.listBoxSelectConfiguration.TabIndex = 0;
            this.listBoxSelectConfiguration.SelectedIndexChanged += new System.EventHandler(this.listBoxSelectConfiguration_SelectedIndexChanged);
            // 
            // labelSelectConfiguration
            // 
            this.labelSelectConfiguration.AutoSize = true;
            this.labelSelectConfiguration.Location = new System.Drawing.Point(9, 9);
            this.labelSelectConfiguration.Name = "labelSelectConfiguration";
            this.labelSelectConfiguration.Size = new System.Drawing.Size(101, 13);
            this.labelSelectConfiguration.TabIndex = 2;
            this.labelSelectConfiguration.Text = "Select configuration";
            // 
            // buttonNewConfiguration
            // 
            this.buttonNewConfiguration.Location = new System.Drawing.Point(12, 438);
            this.buttonNewConfiguration.Name = "buttonNewConfiguration";
            this.buttonNewConfiguration.Size = new System.Drawing.Size(185, 23);
            this.buttonNewConfiguration.TabIndex = 3;
            this.buttonNewConfiguration.Text = "New configuration";
            this.buttonNewConfiguration.UseVisualStyleBackColor = true;
            this.buttonNewConfiguration.Click += new System.EventHandler(this.buttonNewConfiguration_Click);
            // 
            // buttonRemoveConfiguration
            // 
            this.buttonRemoveConfiguration.Location = new System.Drawing.Point(12, 497);
            this.buttonRemoveConfiguration.Name = "buttonRemoveConfiguration";
            this.buttonRemoveConfiguration.Size = new System.Drawing.Size(185, 23);
            this.buttonRemoveConfiguration.TabIndex = 4;
            this.buttonRemoveConfiguration.Text = "Remove configuration";
            this.buttonRemoveConfiguration.UseVisualStyleBackColor = true;
            this.buttonRemoveConfiguration.Click += new System.EventHandler(this.buttonRemoveConfiguration_Click);
            // 
            // buttonCopyConfiguration
            // 
            this.buttonCopyConfiguration.Location = new System.Drawing.Point(12, 468);
            this.buttonCopyConfiguration.Name = "buttonCopyConfiguration";
            this.buttonCopyConfiguration.Size = new System.Drawing.Size(185, 23);
            this.buttonCopyConfiguration.TabIndex = 5;
            this.buttonCopyConfiguration.Text = "Copy configuration";
            this.buttonCopyConfiguration.UseVisualStyleBackColor = true;
            this.buttonCopyConfiguration.Click += new System.EventHandler(this.buttonCopyConfiguration_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxUsePassive);
            this.groupBox1.Controls.Add(this.buttonRunConfiguration);
            this.groupBox1.Controls.Add(this.buttonSelectErrorFolder);
            this.groupBox1.Controls.Add(this.textBoxErrorFolder);
            this.groupBox1.Controls.Add(this.labelErrorFolder);
            this.groupBox1.Controls.Add(this.buttonSelectArchiveFolder);
            this.groupBox1.Controls.Add(this.textBoxArchiveFolder);
            this.groupBox1.Controls.Add(this.labelArchiveFolder);
            this.groupBox1.Controls.Add(this.checkBoxLogEnabled);
            this.groupBox1.Controls.Add(this.textBoxName);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.buttonTestConnection);
            this.groupBox1.Controls.Add(this.comboBoxOperation);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.buttonHelpFileFilter);
            this.groupBox1.Controls.Add(this.textBoxFileFilter);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.buttonHelpRemoteFolder);
            this.groupBox1.Controls.Add(this.buttonSelectLocalFolder);
            this.groupBox1.Controls.Add(this.textBoxRemoteFolder);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.textBoxLocalFolder);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.textBoxPassword);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBoxUsername);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numericUpDownPort);
            this.groupBox1.Controls.Add(this.textBoxHost);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.buttonConfigurationIdHelp);
            this.groupBox1.Controls.Add(this.textBoxConfigurationId);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(203, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(426, 300);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connection data";
            // 
            // checkBoxUsePassive
            // 
            this.checkBoxUsePassive.AutoSize = true;
            this.checkBoxUsePassive.Location = new System.Drawing.Point(358, 66);
            this.checkBoxUsePassive.Name = "checkBoxUsePassive";
            this.checkBoxUsePassive.Size = new System.Drawing.Size(63, 17);
            this.checkBoxUsePassive.TabIndex = 4;
            this.checkBoxUsePassive.Text = "Passive";
            this.checkBoxUsePassive.UseVisualStyleBackColor = true;
            this.checkBoxUsePassive.CheckedChanged += new System.EventHandler(this.checkBoxUserPassive_CheckedChanged);
            // 
            // buttonRunConfiguration
            // 
            this.buttonRunConfiguration.Location = new System.Drawing.Point(310, 271);
            this.buttonRunConfiguration.Name = "buttonRunConfiguration";
            this.buttonRunConfiguration.Size = new System.Drawing.Size(114, 23);
            this.buttonRunConfiguration.TabIndex = 20;
            this.buttonRunConfiguration.Text = "Run configuration";
            this.buttonRunConfiguration.UseVisualStyleBackColor = true;
            this.buttonRunConfiguration.Click += new System.EventHandler(this.buttonRunConfiguration_Click);
            // 
            // buttonSelectErrorFolder
            // 
            this.buttonSelectErrorFolder.Location = new System.Drawing.Point(396, 218);
            this.buttonSelectErrorFolder.Name = "buttonSelectErrorFolder";
            this.buttonSelectErrorFolder.Size = new System.Drawing.Size(24, 23);
            this.buttonSelectErrorFolder.TabIndex = 15;
            this.buttonSelectErrorFolder.Text = "...";
            this.buttonSelectErrorFolder.UseVisualStyleBackColor = true;
            this.buttonSelectErrorFolder.Click += new System.EventHandler(this.buttonSelectErrorFolder_Click);
            // 
            // textBoxErrorFolder
            // 
            this.textBoxErrorFolder.Enabled = false;
            this.textBoxErrorFolder.Location = new System.Drawing.Point(88, 219);
            this.textBoxErrorFolder.Name = "textBoxErrorFolder";
            this.textBoxErrorFolder.Size = new System.Drawing.Size(302, 20);
            this.textBoxErrorFolder.TabIndex = 14;
            this.textBoxErrorFolder.TextChanged += new System.EventHandler(this.textBoxErrorFolder_TextChanged);
            // 
            // labelErrorFolder
            // 
            this.labelErrorFolder.AutoSize = true;
            this.labelErrorFolder.Location = new System.Drawing.Point(6, 222);
            this.labelErrorFolder.Name = "labelErrorFolder";
            this.labelErrorFolder.Size = new System.Drawing.Size(61, 13);
            this.labelErrorFolder.TabIndex = 17;
            this.labelErrorFolder.Text = "Error folder:";
            // 
            // buttonSelectArchiveFolder
            // 
            this.buttonSelectArchiveFolder.Location = new System.Drawing.Point(396, 244);
            this.buttonSelectArchiveFolder.Name = "buttonSelectArchiveFolder";
            this.buttonSelectArchiveFolder.Size = new System.Drawing.Size(24, 23);
            this.buttonSelectArchiveFolder.TabIndex = 17;
            this.buttonSelectArchiveFolder.Text = "...";
            this.buttonSelectArchiveFolder.UseVisualStyleBackColor = true;
            this.buttonSelectArchiveFolder.Click += new System.EventHandler(this.buttonSelectArchiveFolder_Click);
            // 
            // textBoxArchiveFolder
            // 
            this.textBoxArchiveFolder.Enabled = false;
            this.textBoxArchiveFolder.Location = new System.Drawing.Point(88, 245);
            this.textBoxArchiveFolder.Name = "textBoxArchiveFolder";
            this.textBoxArchiveFolder.Size = new System.Drawing.Size(302, 20);
            this.textBoxArchiveFolder.TabIndex = 16;
            this.textBoxArchiveFolder.TextChanged += new System.EventHandler(this.textBoxArchiveFolder_TextChanged);
            // 
            // labelArchiveFolder
            // 
            this.labelArchiveFolder.AutoSize = true;
            this.labelArchiveFolder.Location = new System.Drawing.Point(6, 248);
            this.labelArchiveFolder.Name = "labelArchiveFolder";
            this.labelArchiveFolder.Size = new System.Drawing.Size(75, 13);
            this.labelArchiveFolder.TabIndex = 19;
            this.labelArchiveFolder.Text = "Archive folder:";
            // 
            // checkBoxLogEnabled
            // 
            this.checkBoxLogEnabled.AutoSize = true;
            this.checkBoxLogEnabled.Enabled = false;
            this.checkBoxLogEnabled.Location = new System.Drawing.Point(9, 275);
            this.checkBoxLogEnabled.Name = "checkBoxLogEnabled";
            this.checkBoxLogEnabled.Size = new System.Drawing.Size(85, 17);
            this.checkBoxLogEnabled.TabIndex = 18;
            this.checkBoxLogEnabled.Text = "Log enabled";
            this.checkBoxLogEnabled.UseVisualStyleBackColor = true;
            this.checkBoxLogEnabled.CheckedChanged += new System.EventHandler(this.checkBoxLogEnabled_CheckedChanged);
            // 
            // textBoxName
            // 
            this.textBoxName.Enabled = false;
            this.textBoxName.Location = new System.Drawing.Point(88, 39);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(332, 20);
            this.textBoxName.TabIndex = 1;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 43);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Name";
            // 
            // buttonTestConnection
            // 
            this.buttonTestConnection.Enabled = false;
            this.buttonTestConnection.Location = new System.Drawing.Point(195, 271);
            this.buttonTestConnection.Name = "buttonTestConnection";
            this.buttonTestConnection.Size = new System.Drawing.Size(109, 23);
            this.buttonTestConnection.TabIndex = 19;
            this.buttonTestConnection.Text = "Test connection";
            this.buttonTestConnection.UseVisualStyleBackColor = true;
            this.buttonTestConnection.Click += new System.EventHandler(this.buttonTestConnection_Click);
            // 
            // comboBoxOperation
            // 
            this.comboBoxOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOperation.Enabled = false;
            this.comboBoxOperation.FormattingEnabled = true;
            this.comboBoxOperation.ItemHeight = 13;
            this.comboBoxOperation.Items.AddRange(new object[] {
            "Download",
            "Download with delete",
            "Upload",
            "Upload with delete",
            "Upload and archive",
            "Upload and archive (Attribute)"});
            this.comboBoxOperation.Location = new System.Drawing.Point(88, 191);
            this.comboBoxOperation.Name = "comboBoxOperation";
            this.comboBoxOperation.Size = new System.Drawing.Size(171, 21);
            this.comboBoxOperation.TabIndex = 18;
            this.comboBoxOperation.SelectedIndexChanged += new System.EventHandler(this.comboBoxOperation_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 195);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "Operation:";
            // 
            // buttonHelpFileFilter
            // 
            this.buttonHelpFileFilter.Location = new System.Drawing.Point(396, 189);
            this.buttonHelpFileFilter.Name = "buttonHelpFileFilter";
            this.buttonHelpFileFilter.Size = new System.Drawing.Size(24, 23);
            this.buttonHelpFileFilter.TabIndex = 13;
            this.buttonHelpFileFilter.Text = "?";
            this.buttonHelpFileFilter.UseVisualStyleBackColor = true;
            this.buttonHelpFileFilter.Click += new System.EventHandler(this.buttonHelpFileFilter_Click);
            // 
            // textBoxFileFilter
            // 
            this.textBoxFileFilter.Enabled = false;
            this.textBoxFileFilter.Location = new System.Drawing.Point(319, 192);
            this.textBoxFileFilter.Name = "textBoxFileFilter";
            this.textBoxFileFilter.Size = new System.Drawing.Size(71, 20);
            this.textBoxFileFilter.TabIndex = 12;
            this.textBoxFileFilter.TextChanged += new System.EventHandler(this.textBoxFileFilter_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(265, 195);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "File filter:";
            // 
            // buttonHelpRemoteFolder
            // 
            this.buttonHelpRemoteFolder.Location = new System.Drawing.Point(396, 164);
            this.buttonHelpRemoteFolder.Name = "buttonHelpRemoteFolder";
            this.buttonHelpRemoteFolder.Size = new System.Drawing.Size(24, 23);
            this.buttonHelpRemoteFolder.TabIndex = 10;
            this.buttonHelpRemoteFolder.Text = "?";
            this.buttonHelpRemoteFolder.UseVisualStyleBackColor = true;
            this.buttonHelpRemoteFolder.Click += new System.EventHandler(this.buttonHelpRemoteFolder_Click);
            // 
            // buttonSelectLocalFolder
            // 
            this.buttonSelectLocalFolder.Location = new System.Drawing.Point(396, 139);
            this.buttonSelectLocalFolder.Name = "buttonSelectLocalFolder";
            this.buttonSelectLocalFolder.Size = new System.Drawing.Size(24, 23);
            this.buttonSelectLocalFolder.TabIndex = 8;
            this.buttonSelectLocalFolder.Text = "...";
            this.buttonSelectLocalFolder.UseVisualStyleBackColor = true;
            this.buttonSelectLocalFolder.Click += new System.EventHandler(this.buttonSelectLocalFolder_Click);
            // 
            // textBoxRemoteFolder
            // 
            this.textBoxRemoteFolder.Enabled = false;
            this.textBoxRemoteFolder.Location = new System.Drawing.Point(88, 166);
            this.textBoxRemoteFolder.Name = "textBoxRemoteFolder";
            this.textBoxRemoteFolder.Size = new System.Drawing.Size(302, 20);
            this.textBoxRemoteFolder.TabIndex = 9;
            this.textBoxRemoteFolder.TextChanged += new System.EventHandler(this.textBoxRemoteFolder_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 169);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "Remote folder:";
            // 
            // textBoxLocalFolder
            // 
            this.textBoxLocalFolder.Enabled = false;
            this.textBoxLocalFolder.Location = new System.Drawing.Point(88, 141);
            this.textBoxLocalFolder.Name = "textBoxLocalFolder";
            this.textBoxLocalFolder.Size = new System.Drawing.Size(302, 20);
            this.textBoxLocalFolder.TabIndex = 7;
            this.textBoxLocalFolder.TextChanged += new System.EventHandler(this.textBoxLocalFolder_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 144);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "Local folder:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Enabled = false;
            this.textBoxPassword.Location = new System.Drawing.Point(88, 115);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(332, 20);
            this.textBoxPassword.TabIndex = 6;
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Password:";
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Enabled = false;
            this.textBoxUsername.Location = new System.Drawing.Point(88, 90);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(332, 20);
            this.textBoxUsername.TabIndex = 5;
            this.textBoxUsername.TextChanged += new System.EventHandler(this.textBoxUsername_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Username:";
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Enabled = false;
            this.numericUpDownPort.Location = new System.Drawing.Point(292, 65);
            this.numericUpDownPort.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(61, 20);
            this.numericUpDownPort.TabIndex = 3;
            this.numericUpDownPort.ValueChanged += new System.EventHandler(this.numericUpDownPort_ValueChanged);
            // 
            // textBoxHost
            // 
            this.textBoxHost.Enabled = false;
            this.textBoxHost.Location = new System.Drawing.Point(88, 64);
            this.textBoxHost.Name = "textBoxHost";
            this.textBoxHost.Size = new System.Drawing.Size(171, 20);
            this.textBoxHost.TabIndex = 2;
            this.textBoxHost.TextChanged += new System.EventHandler(this.textBoxHost_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(258, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Port:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Host:";
            // 
            // buttonConfigurationIdHelp
            // 
            this.buttonConfigurationIdHelp.Location = new System.Drawing.Point(396, 13);
            this.buttonConfigurationIdHelp.Name = "buttonConfigurationIdHelp";
            this.buttonConfigurationIdHelp.Size = new System.Drawing.Size(24, 23);
            this.buttonConfigurationIdHelp.TabIndex = 10;
            this.buttonConfigurationIdHelp.Text = "?";
            this.buttonConfigurationIdHelp.UseVisualStyleBackColor = true;
            this.buttonConfigurationIdHelp.Click += new System.EventHandler(this.buttonConfigurationIdHelp_Click);
            // 
            // textBoxConfigurationId
            // 
            this.textBoxConfigurationId.Location = new System.Drawing.Point(88, 13);
            this.textBoxConfigurationId.Name = "textBoxConfigurationId";
            this.textBoxConfigurationId.ReadOnly = true;
            this.textBoxConfigurationId.Size = new System.Drawing.Size(302, 20);
            this.textBoxConfigurationId.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Id: ";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(554, 526);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 31;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(464, 526);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 30;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // linkLabelWebsite
            // 
            this.linkLabelWebsite.AutoSize = true;
            this.linkLabelWebsite.Location = new System.Drawing.Point(502, 9);
            this.linkLabelWebsite.Name = "linkLabelWebsite";
            this.linkLabelWebsite.Size = new System.Drawing.Size(127, 13);
            this.linkLabelWebsite.TabIndex = 9;
            this.linkLabelWebsite.TabStop = true;
            this.linkLabelWebsite.Text = "http://www.vendor-site.example";
            this.linkLabelWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWebsite_LinkClicked);
            // 
            // checkBoxOnlyLogErrors
            // 
            this.checkBoxOnlyLogErrors.AutoSize = true;
            this.checkBoxOnlyLogErrors.Location = new System.Drawing.Point(12, 532);
            this.checkBoxOnlyLogErrors.Name = "checkBoxOnlyLogErrors";
            this.checkBoxOnlyLogErrors.Size = new System.Drawing.Size(93, 17);
            this.checkBoxOnlyLogErrors.TabIndex = 10;
            this.checkBoxOnlyLogErrors.Text = "Only log errors";
            this.checkBoxOnlyLogErrors.UseVisualStyleBackColor = true;
            this.checkBoxOnlyLogErrors.CheckedChanged += new System.EventHandler(this.checkBoxDisableAllLogging_CheckedChanged);
            // 
            // groupBoxEmailSettings
            // 
            this.groupBoxEmailSettings.Controls.Add(this.numericUpDownEmailPort);
            this.groupBoxEmailSettings.Controls.Add(this.buttonTestSmtp);
            this.groupBoxEmailSettings.Controls.Add(this.textBoxEmailFrom);
            this.groupBoxEmailSettings.Controls.Add(this.labelEmailFrom);
            this.groupBoxEmailSettings.Controls.Add(this.textBoxEmailPassword);
            this.groupBoxEmailSettings.Controls.Add(this.textBoxEmailUserName);
            this.groupBoxEmailSettings.Controls.Add(this.textBoxErrorEmail);
            this.groupBoxEmailSettings.Controls.Add(this.textBoxEmailDomain);
            this.groupBoxEmailSettings.Controls.Add(this.textBoxEmailServer);
            this.groupBoxEmailSettings.Controls.Add(this.textBoxSuccesEmail);
            this.groupBoxEmailSettings.Controls.Add(this.labelEmailPort);
            this.groupBoxEmailSettings.Controls.Add(this.labelEmailPassword);
            this.groupBoxEmailSettings.Controls.Add(this.labelEmailServer);
            this.groupBoxEmailSettings.Controls.Add(this.labelEmailDomain);
            this.groupBoxEmailSettings.Controls.Add(this.labelEmailUserName);
            this.groupBoxEmailSettings.Controls.Add(this.labelErrorEmail);
            this.groupBoxEmailSettings.Controls.Add(this.labelSuccesEmail);
            this.groupBoxEmailSettings.Location = new System.Drawing.Point(203, 330);
            this.groupBoxEmailSettings.Name = "groupBoxEmailSettings";
            this.groupBoxEmailSettings.Size = new System.Drawing.Size(426, 190);
            this.groupBoxEmailSettings.TabIndex = 11;
            this.groupBoxEmailSettings.TabStop = false;
            this.groupBoxEmailSettings.Text = "Email Settings";
            // 
            // buttonTestSmtp
            // 
            this.buttonTestSmtp.Location = new System.Drawing.Point(209, 151);
            this.buttonTestSmtp.Name = "buttonTestSmtp";
            this.buttonTestSmtp.Size = new System.Drawing.Size(75, 23);
            this.buttonTestSmtp.TabIndex = 29;
            this.buttonTestSmtp.Text = "Test Smtp";
            this.buttonTestSmtp.UseVisualStyleBackColor = true;
            this.buttonTestSmtp.Click += new System.EventHandler(this.buttonTestSmtp_Click);
            // 
            // textBoxEmailFrom
            // 
            this.textBoxEmailFrom.Enabled = false;
            this.textBoxEmailFrom.Location = new System.Drawing.Point(96, 68);
            this.textBoxEmailFrom.Name = "textBoxEmailFrom";
            this.textBoxEmailFrom.Size = new System.Drawing.Size(313, 20);
            this.textBoxEmailFrom.TabIndex = 23;
            this.textBoxEmailFrom.TextChanged += new System.EventHandler(this.textBoxEmailFrom_TextChanged);
            // 
            // labelEmailFrom
            // 
            this.labelEmailFrom.AutoSize = true;
            this.labelEmailFrom.Location = new System.Drawing.Point(6, 71);
            this.labelEmailFrom.Name = "labelEmailFrom";
            this.labelEmailFrom.Size = new System.Drawing.Size(58, 13);
            this.labelEmailFrom.TabIndex = 14;
            this.labelEmailFrom.Text = "Email from:";
            // 
            // textBoxEmailPassword
            // 
            this.textBoxEmailPassword.Enabled = false;
            this.textBoxEmailPassword.Location = new System.Drawing.Point(293, 122);
            this.textBoxEmailPassword.Name = "textBoxEmailPassword";
            this.textBoxEmailPassword.Size = new System.Drawing.Size(116, 20);
            this.textBoxEmailPassword.TabIndex = 27;
            this.textBoxEmailPassword.TextChanged += new System.EventHandler(this.textBoxEmailPassword_TextChanged);
            // 
            // textBoxEmailUserName
            // 
            this.textBoxEmailUserName.Enabled = false;
            this.textBoxEmailUserName.Location = new System.Drawing.Point(96, 122);
            this.textBoxEmailUserName.Name = "textBoxEmailUserName";
            this.textBoxEmailUserName.Size = new System.Drawing.Size(106, 20);
            this.textBoxEmailUserName.TabIndex = 26;
            this.textBoxEmailUserName.TextChanged += new System.EventHandler(this.textBoxEmailUserName_TextChanged);
            // 
            // textBoxErrorEmail
            // 
            this.textBoxErrorEmail.Enabled = false;
            this.textBoxErrorEmail.Location = new System.Drawing.Point(96, 42);
            this.textBoxErrorEmail.Name = "textBoxErrorEmail";
            this.textBoxErrorEmail.Size = new System.Drawing.Size(313, 20);
            this.textBoxErrorEmail.TabIndex = 22;
            this.textBoxErrorEmail.TextChanged += new System.EventHandler(this.textBoxErrorEmail_TextChanged);
            // 
            // textBoxEmailDomain
            // 
            this.textBoxEmailDomain.Enabled = false;
            this.textBoxEmailDomain.Location = new System.Drawing.Point(293, 95);
            this.textBoxEmailDomain.Name = "textBoxEmailDomain";
            this.textBoxEmailDomain.Size = new System.Drawing.Size(116, 20);
            this.textBoxEmailDomain.TabIndex = 25;
            this.textBoxEmailDomain.TextChanged += new System.EventHandler(this.textBoxEmailDomain_TextChanged);
            // 
            // textBoxEmailServer
            // 
            this.textBoxEmailServer.Enabled = false;
            this.textBoxEmailServer.Location = new System.Drawing.Point(96, 95);
            this.textBoxEmailServer.Name = "textBoxEmailServer";
            this.textBoxEmailServer.Size = new System.Drawing.Size(106, 20);
            this.textBoxEmailServer.TabIndex = 24;
            this.textBoxEmailServer.TextChanged += new System.EventHandler(this.textBoxEmailServer_TextChanged);
            // 
            // textBoxSuccesEmail
            // 
            this.textBoxSuccesEmail.Enabled = false;
            this.textBoxSuccesEmail.Location = new System.Drawing.Point(96, 19);
            this.textBoxSuccesEmail.Name = "textBoxSuccesEmail";
            this.textBoxSuccesEmail.Size = new System.Drawing.Size(313, 20);
            this.textBoxSuccesEmail.TabIndex = 21;
            this.textBoxSuccesEmail.TextChanged += new System.EventHandler(this.textBoxSuccesEmail_TextChanged);
            // 
            // labelEmailPort
            // 
            this.labelEmailPort.AutoSize = true;
            this.labelEmailPort.Location = new System.Drawing.Point(6, 153);
            this.labelEmailPort.Name = "labelEmailPort";
            this.labelEmailPort.Size = new System.Drawing.Size(56, 13);
            this.labelEmailPort.TabIndex = 6;
            this.labelEmailPort.Text = "Email port:";
            // 
            // labelEmailPassword
            // 
            this.labelEmailPassword.AutoSize = true;
            this.labelEmailPassword.Location = new System.Drawing.Point(206, 125);
            this.labelEmailPassword.Name = "labelEmailPassword";
            this.labelEmailPassword.Size = new System.Drawing.Size(83, 13);
            this.labelEmailPassword.TabIndex = 5;
            this.labelEmailPassword.Text = "Email password:";
            // 
            // labelEmailServer
            // 
            this.labelEmailServer.AutoSize = true;
            this.labelEmailServer.Location = new System.Drawing.Point(6, 98);
            this.labelEmailServer.Name = "labelEmailServer";
            this.labelEmailServer.Size = new System.Drawing.Size(67, 13);
            this.labelEmailServer.TabIndex = 4;
            this.labelEmailServer.Text = "Email server:";
            // 
            // labelEmailDomain
            // 
            this.labelEmailDomain.AutoSize = true;
            this.labelEmailDomain.Location = new System.Drawing.Point(206, 98);
            this.labelEmailDomain.Name = "labelEmailDomain";
            this.labelEmailDomain.Size = new System.Drawing.Size(72, 13);
            this.labelEmailDomain.TabIndex = 3;
            this.labelEmailDomain.Text = "Email domain:";
            // 
            // labelEmailUserName
            // 
            this.labelEmailUserName.AutoSize = true;
            this.labelEmailUserName.Location = new System.Drawing.Point(6, 125);
            this.labelEmailUserName.Name = "labelEmailUserName";
            this.labelEmailUserName.Size = new System.Drawing.Size(81, 13);
            this.labelEmailUserName.TabIndex = 2;
            this.labelEmailUserName.Text = "Email username";
            // 
            // labelErrorEmail
            // 
            this.labelErrorEmail.AutoSize = true;
            this.labelErrorEmail.Location = new System.Drawing.Point(6, 45);
            this.labelErrorEmail.Name = "labelErrorEmail";
            this.labelErrorEmail.Size = new System.Drawing.Size(59, 13);
            this.labelErrorEmail.TabIndex = 1;
            this.labelErrorEmail.Text = "Error email:";
            // 
            // labelSuccesEmail
            // 
            this.labelSuccesEmail.AutoSize = true;
            this.labelSuccesEmail.Location = new System.Drawing.Point(6, 22);
            this.labelSuccesEmail.Name = "labelSuccesEmail";
            this.labelSuccesEmail.Size = new System.Drawing.Size(73, 13);
            this.labelSuccesEmail.TabIndex = 0;
            this.labelSuccesEmail.Text = "Succes email:";
            // 
            // numericUpDownEmailPort
            // 
            this.numericUpDownEmailPort.Enabled = false;
            this.numericUpDownEmailPort.Location = new System.Drawing.Point(96, 151);
            this.numericUpDownEmailPort.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownEmailPort.Name = "numericUpDownEmailPort";
            this.numericUpDownEmailPort.Size = new System.Drawing.Size(106, 20);
            this.numericUpDownEmailPort.TabIndex = 28;
            this.numericUpDownEmailPort.ValueChanged += new System.EventHandler(this.numericUpDownEmailPort_ValueChanged);
            // 
            // ConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 561);
            this.Controls.Add(this.groupBoxEmailSettings);
            this.Controls.Add(this.checkBoxOnlyLogErrors);
            this.Controls.Add(this.linkLabelWebsite);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCopyConfiguration);
            this.Controls.Add(this.buttonRemoveConfiguration);
            this.Controls.Add(this.buttonNewConfiguration);
            this.Controls.Add(this.labelSelectConfiguration);
            this.Controls.Add(this.listBoxSelectConfiguration);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(655, 600);
            this.MinimumSize = new System.Drawing.Size(655, 600);
            this.Name = "ConfigurationForm";
            this.Text = "Elderix IT - Auto FTP configuration (Copyright 2016)";
            this.Load += new System.EventHandler(this.ConfigurationForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            this.groupBoxEmailSettings.ResumeLayout(false);
            this.groupBoxEmailSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEmailPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox listBoxSelectConfiguration;
        private System.Windows.Forms.Label labelSelectConfiguration;
        private System.Windows.Forms.Button buttonNewConfiguration;
        private System.Windows.Forms.Button buttonRemoveConfiguration;
        private System.Windows.Forms.Button buttonCopyConfiguration;
        private System.Windows.Forms.GroupBox groupBox1;

        private System.Windows.Forms.TextBox textBoxConfigurationId;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonConfigurationIdHelp;
        private System.Windows.Forms.ToolTip toolTipHelp;
        private System.Windows.Forms.TextBox textBoxHost;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownPort;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonHelpRemoteFolder;
        private System.Windows.Forms.Button buttonSelectLocalFolder;
        private System.Windows.Forms.TextBox textBoxRemoteFolder;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxLocalFolder;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonHelpFileFilter;
        private System.Windows.Forms.TextBox textBoxFileFilter;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxOperation;
        private System.Windows.Forms.Button buttonTestConnection;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox checkBoxLogEnabled;
        private System.Windows.Forms.Button buttonSelectErrorFolder;
        private System.Windows.Forms.TextBox textBoxErrorFolder;
        private System.Windows.Forms.Label labelErrorFolder;
        private System.Windows.Forms.Button buttonSelectArchiveFolder;
        private System.Windows.Forms.TextBox textBoxArchiveFolder;
        private System.Windows.Forms.Label labelArchiveFolder;
        private System.Windows.Forms.Button buttonRunConfiguration;
        private System.Windows.Forms.LinkLabel linkLabelWebsite;
        private System.Windows.Forms.CheckBox checkBoxUsePassive;
        private System.Windows.Forms.CheckBox checkBoxOnlyLogErrors;
        private System.Windows.Forms.GroupBox groupBoxEmailSettings;
        private System.Windows.Forms.TextBox textBoxEmailPassword;
        private System.Windows.Forms.TextBox textBoxEmailUserName;
        private System.Windows.Forms.TextBox textBoxErrorEmail;
        private System.Windows.Forms.TextBox textBoxEmailDomain;
        private System.Windows.Forms.TextBox textBoxEmailServer;
        private System.Windows.Forms.TextBox textBoxSuccesEmail;
        private System.Windows.Forms.Label labelEmailPort;
        private System.Windows.Forms.Label labelEmailPassword;
        private System.Windows.Forms.Label labelEmailServer;
        private System.Windows.Forms.Label labelEmailDomain;
        private System.Windows.Forms.Label labelEmailUserName;
        private System.Windows.Forms.Label labelErrorEmail;
        private System.Windows.Forms.Label labelSuccesEmail;
        private System.Windows.Forms.TextBox textBoxEmailFrom;
        private System.Windows.Forms.Label labelEmailFrom;
        private System.Windows.Forms.Button buttonTestSmtp;
        private System.Windows.Forms.NumericUpDown numericUpDownEmailPort;
    }
}
