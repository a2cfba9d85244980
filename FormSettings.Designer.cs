namespace Tube_Downloader
{
    partial class FormSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.buttonSave = new System.Windows.Forms.Button();
            this.tabPageFileNaming = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.labelUse = new System.Windows.Forms.Label();
            this.labelSampleEX = new System.Windows.Forms.Label();
            this.labelSample = new System.Windows.Forms.Label();
            this.tabPageDefault = new System.Windows.Forms.TabPage();
            this.groupBoxUpdates = new System.Windows.Forms.GroupBox();
            this.checkBoxUpdates = new System.Windows.Forms.CheckBox();
            this.groupBoxOverwriteSettings = new System.Windows.Forms.GroupBox();
            this.radioButtonOverwrite = new System.Windows.Forms.RadioButton();
            this.radioButtonChangeName = new System.Windows.Forms.RadioButton();
            this.groupBoxDownloadQuality = new System.Windows.Forms.GroupBox();
            this.textBoxDownloadQuality = new System.Windows.Forms.TextBox();
            this.comboBoxDownloadQuality = new System.Windows.Forms.ComboBox();
            this.groupBoxDownloadFolder = new System.Windows.Forms.GroupBox();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
            this.buttonChange = new System.Windows.Forms.Button();
            this.groupBoxLanguage = new System.Windows.Forms.GroupBox();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.groupBoxConvertQuality = new System.Windows.Forms.GroupBox();
            this.comboBoxConvertQuality = new System.Windows.Forms.ComboBox();
            this.groupBoxConvertFormat = new System.Windows.Forms.GroupBox();
            this.comboBoxConvertFormat = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageLogFile = new System.Windows.Forms.TabPage();
            this.textBoxLogFile = new System.Windows.Forms.TextBox();
            this.buttonView = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.labelDays = new System.Windows.Forms.Label();
            this.textBoxDays = new System.Windows.Forms.TextBox();
            this.checkBoxEraseLogFilesOlderThen = new System.Windows.Forms.CheckBox();
            this.checkBoxUseLogFiles = new System.Windows.Forms.CheckBox();
            this.tabPageGettinglinks = new System.Windows.Forms.TabPage();
            this.groupBoxGetLinksForYouTubeLink = new System.Windows.Forms.GroupBox();
            this.radioButtonGetMainAndSuggested = new System.Windows.Forms.RadioButton();
            this.radioButtonGetMainLink = new System.Windows.Forms.RadioButton();
            this.groupBoxGetLinksFromBrowser = new System.Windows.Forms.GroupBox();
            this.radioButtonGetMain = new System.Windows.Forms.RadioButton();
            this.radioButtonGetYouTube = new System.Windows.Forms.RadioButton();
            this.radioButtonGetAll = new System.Windows.Forms.RadioButton();
            this.groupBoxStartUp = new System.Windows.Forms.GroupBox();
            this.checkBoxFirefox = new System.Windows.Forms.CheckBox();
            this.checkBoxInternetExplorer = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabPageFileNaming.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabPageDefault.SuspendLayout();
            this.groupBoxUpdates.SuspendLayout();
            this.groupBoxOverwriteSettings.SuspendLayout();
            this.groupBoxDownloadQuality.SuspendLayout();
            this.groupBoxDownloadFolder.SuspendLayout();
            this.groupBoxLanguage.SuspendLayout();
            this.groupBoxConvertQuality.SuspendLayout();
            this.groupBoxConvertFormat.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageLogFile.SuspendLayout();
            this.tabPageGettinglinks.SuspendLayout();
            this.groupBoxGetLinksForYouTubeLink.SuspendLayout();
            this.groupBoxGetLinksFromBrowser.SuspendLayout();
            this.groupBoxStartUp.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.Color.Teal;
            this.buttonSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSave.ForeColor = System.Drawing.Color.AliceBlue;
            this.buttonSave.Location = new System.Drawing.Point(0, 291);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(383, 21);
            this.buttonSave.TabIndex = 19;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // tabPageFileNaming
            // 
            this.tabPageFileNaming.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageFileNaming.Controls.Add(this.splitContainer1);
            this.tabPageFileNaming.Location = new System.Drawing.Point(4, 22);
            this.tabPageFileNaming.Name = "tabPageFileNaming";
            this.tabPageFileNaming.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFileNaming.Size = new System.Drawing.Size(375, 265);
            this.tabPageFileNaming.TabIndex = 2;
            this.tabPageFileNaming.Text = "File Nameing";
            this.tabPageFileNaming.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.Controls.Add(this.comboBox3);
            this.splitContainer1.Panel1.Controls.Add(this.comboBox4);
            this.splitContainer1.Panel1.Controls.Add(this.comboBox2);
            this.splitContainer1.Panel1.Controls.Add(this.comboBox1);
            this.splitContainer1.Panel1.Controls.Add(this.labelUse);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Teal;
            this.splitContainer1.Panel2.Controls.Add(this.labelSampleEX);
            this.splitContainer1.Panel2.Controls.Add(this.labelSample);
            this.splitContainer1.Panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainer1.Panel2.ForeColor = System.Drawing.Color.AliceBlue;
            this.splitContainer1.Size = new System.Drawing.Size(369, 259);
            this.splitContainer1.SplitterDistance = 171;
            this.splitContainer1.TabIndex = 0;
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(100, 83);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(164, 21);
            this.comboBox3.Sorted = true;
            this.comboBox3.TabIndex = 9;
            this.comboBox3.SelectedValueChanged += new System.EventHandler(this.cb_SelectedValueChanged);
            this.comboBox3.Click += new System.EventHandler(this.cb_Click);
            // 
            // comboBox4
            // 
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(100, 110);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(164, 21);
            this.comboBox4.Sorted = true;
            this.comboBox4.TabIndex = 8;
            this.comboBox4.SelectedValueChanged += new System.EventHandler(this.cb_SelectedValueChanged);
            this.comboBox4.Click += new System.EventHandler(this.cb_Click);
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(100, 56);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(164, 21);
            this.comboBox2.Sorted = true;
            this.comboBox2.TabIndex = 7;
            this.comboBox2.SelectedValueChanged += new System.EventHandler(this.cb_SelectedValueChanged);
            this.comboBox2.Click += new System.EventHandler(this.cb_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(100, 29);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(164, 21);
            this.comboBox1.Sorted = true;
            this.comboBox1.TabIndex = 6;
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.cb_SelectedValueChanged);
            this.comboBox1.Click += new System.EventHandler(this.cb_Click);
            // 
            // labelUse
            // 
            this.labelUse.AutoSize = true;
            this.labelUse.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelUse.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelUse.Location = new System.Drawing.Point(0, 0);
            this.labelUse.Name = "labelUse";
            this.labelUse.Size = new System.Drawing.Size(156, 15);
            this.labelUse.TabIndex = 5;
            this.labelUse.Text = "Use for createing the file name:";
            // 
            // labelSampleEX
            // 
            this.labelSampleEX.AutoSize = true;
            this.labelSampleEX.Location = new System.Drawing.Point(17, 25);
            this.labelSampleEX.MaximumSize = new System.Drawing.Size(235, 0);
            this.labelSampleEX.Name = "labelSampleEX";
            this.labelSampleEX.Size = new System.Drawing.Size(64, 13);
            this.labelSampleEX.TabIndex = 7;
            this.labelSampleEX.Text = "SampleEX";
            // 
            // labelSample
            // 
            this.labelSample.AutoSize = true;
            this.labelSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSample.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSample.Location = new System.Drawing.Point(0, 0);
            this.labelSample.Name = "labelSample";
            this.labelSample.Size = new System.Drawing.Size(110, 15);
            this.labelSample.TabIndex = 6;
            this.labelSample.Text = "File name sample:";
            // 
            // tabPageDefault
            // 
            this.tabPageDefault.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageDefault.Controls.Add(this.groupBoxUpdates);
            this.tabPageDefault.Controls.Add(this.groupBoxOverwriteSettings);
            this.tabPageDefault.Controls.Add(this.groupBoxDownloadQuality);
            this.tabPageDefault.Controls.Add(this.groupBoxDownloadFolder);
            this.tabPageDefault.Controls.Add(this.groupBoxLanguage);
            this.tabPageDefault.Controls.Add(this.groupBoxConvertQuality);
            this.tabPageDefault.Controls.Add(this.groupBoxConvertFormat);
            this.tabPageDefault.Location = new System.Drawing.Point(4, 22);
            this.tabPageDefault.Name = "tabPageDefault";
            this.tabPageDefault.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDefault.Size = new System.Drawing.Size(375, 265);
            this.tabPageDefault.TabIndex = 0;
            this.tabPageDefault.Text = "Default";
            this.tabPageDefault.UseVisualStyleBackColor = true;
            // 
            // groupBoxUpdates
            // 
            this.groupBoxUpdates.Controls.Add(this.checkBoxUpdates);
            this.groupBoxUpdates.Location = new System.Drawing.Point(8, 215);
            this.groupBoxUpdates.Name = "groupBoxUpdates";
            this.groupBoxUpdates.Size = new System.Drawing.Size(361, 44);
            this.groupBoxUpdates.TabIndex = 23;
            this.groupBoxUpdates.TabStop = false;
            this.groupBoxUpdates.Text = "Updates";
            // 
            // checkBoxUpdates
            // 
            this.checkBoxUpdates.AutoSize = true;
            this.checkBoxUpdates.Location = new System.Drawing.Point(5, 17);
            this.checkBoxUpdates.Name = "checkBoxUpdates";
            this.checkBoxUpdates.Size = new System.Drawing.Size(167, 17);
            this.checkBoxUpdates.TabIndex = 0;
            this.checkBoxUpdates.Text = "Check for Updates on Startup";
            this.checkBoxUpdates.UseVisualStyleBackColor = true;
            // 
            // groupBoxOverwriteSettings
            // 
            this.groupBoxOverwriteSettings.Controls.Add(this.radioButtonOverwrite);
            this.groupBoxOverwriteSettings.Controls.Add(this.radioButtonChangeName);
            this.groupBoxOverwriteSettings.Location = new System.Drawing.Point(8, 159);
            this.groupBoxOverwriteSettings.Name = "groupBoxOverwriteSettings";
            this.groupBoxOverwriteSettings.Size = new System.Drawing.Size(202, 53);
            this.groupBoxOverwriteSettings.TabIndex = 2;
            this.groupBoxOverwriteSettings.TabStop = false;
            this.groupBoxOverwriteSettings.Text = "Overwrite Settings";
            // 
            // radioButtonOverwrite
            // 
            this.radioButtonOverwrite.AutoSize = true;
            this.radioButtonOverwrite.Location = new System.Drawing.Point(5, 15);
            this.radioButtonOverwrite.Name = "radioButtonOverwrite";
            this.radioButtonOverwrite.Size = new System.Drawing.Size(100, 17);
            this.radioButtonOverwrite.TabIndex = 0;
            this.radioButtonOverwrite.TabStop = true;
            this.radioButtonOverwrite.Text = "Overwrite Video";
            this.radioButtonOverwrite.UseVisualStyleBackColor = true;
            // 
            // radioButtonChangeName
            // 
            this.radioButtonChangeName.AutoSize = true;
            this.radioButtonChangeName.Location = new System.Drawing.Point(5, 33);
            this.radioButtonChangeName.Name = "radioButtonChangeName";
            this.radioButtonChangeName.Size = new System.Drawing.Size(123, 17);
            this.radioButtonChangeName.TabIndex = 0;
            this.radioButtonChangeName.TabStop = true;
            this.radioButtonChangeName.Text = "Change Video Name";
            this.radioButtonChangeName.UseVisualStyleBackColor = true;
            // 
            // groupBoxDownloadQuality
            // 
            this.groupBoxDownloadQuality.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.groupBoxDownloadQuality.Controls.Add(this.textBoxDownloadQuality);
            this.groupBoxDownloadQuality.Controls.Add(this.comboBoxDownloadQuality);
            this.groupBoxDownloadQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxDownloadQuality.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.groupBoxDownloadQuality.Location = new System.Drawing.Point(8, 63);
            this.groupBoxDownloadQuality.Name = "groupBoxDownloadQuality";
            this.groupBoxDownloadQuality.Size = new System.Drawing.Size(202, 90);
            this.groupBoxDownloadQuality.TabIndex = 22;
            this.groupBoxDownloadQuality.TabStop = false;
            this.groupBoxDownloadQuality.Text = "Download Quality";
            // 
            // textBoxDownloadQuality
            // 
            this.textBoxDownloadQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDownloadQuality.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.textBoxDownloadQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDownloadQuality.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.textBoxDownloadQuality.Location = new System.Drawing.Point(15, 42);
            this.textBoxDownloadQuality.Multiline = true;
            this.textBoxDownloadQuality.Name = "textBoxDownloadQuality";
            this.textBoxDownloadQuality.ReadOnly = true;
            this.textBoxDownloadQuality.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxDownloadQuality.Size = new System.Drawing.Size(172, 42);
            this.textBoxDownloadQuality.TabIndex = 9;
            // 
            // comboBoxDownloadQuality
            // 
            this.comboBoxDownloadQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDownloadQuality.BackColor = System.Drawing.Color.White;
            this.comboBoxDownloadQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDownloadQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxDownloadQuality.FormattingEnabled = true;
            this.comboBoxDownloadQuality.Location = new System.Drawing.Point(15, 15);
            this.comboBoxDownloadQuality.Name = "comboBoxDownloadQuality";
            this.comboBoxDownloadQuality.Size = new System.Drawing.Size(172, 21);
            this.comboBoxDownloadQuality.TabIndex = 8;
            this.comboBoxDownloadQuality.DropDownClosed += new System.EventHandler(this.comboBoxDownloadQuality_DropDownClosed);
            // 
            // groupBoxDownloadFolder
            // 
            this.groupBoxDownloadFolder.Controls.Add(this.textBoxFolder);
            this.groupBoxDownloadFolder.Controls.Add(this.buttonChange);
            this.groupBoxDownloadFolder.Location = new System.Drawing.Point(6, 12);
            this.groupBoxDownloadFolder.Name = "groupBoxDownloadFolder";
            this.groupBoxDownloadFolder.Size = new System.Drawing.Size(363, 42);
            this.groupBoxDownloadFolder.TabIndex = 19;
            this.groupBoxDownloadFolder.TabStop = false;
            this.groupBoxDownloadFolder.Text = "Download Folder";
            // 
            // textBoxFolder
            // 
            this.textBoxFolder.AllowDrop = true;
            this.textBoxFolder.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxFolder.Location = new System.Drawing.Point(15, 16);
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.textBoxFolder.Size = new System.Drawing.Size(310, 20);
            this.textBoxFolder.TabIndex = 5;
            this.textBoxFolder.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxFolder_DragDrop);
            this.textBoxFolder.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxFolder_DragEnter);
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new System.Drawing.Point(331, 15);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(26, 21);
            this.buttonChange.TabIndex = 4;
            this.buttonChange.Text = "...";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            this.buttonChange.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // groupBoxLanguage
            // 
            this.groupBoxLanguage.Controls.Add(this.comboBoxLanguage);
            this.groupBoxLanguage.Location = new System.Drawing.Point(216, 159);
            this.groupBoxLanguage.Name = "groupBoxLanguage";
            this.groupBoxLanguage.Size = new System.Drawing.Size(153, 53);
            this.groupBoxLanguage.TabIndex = 20;
            this.groupBoxLanguage.TabStop = false;
            this.groupBoxLanguage.Text = "Language";
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Location = new System.Drawing.Point(15, 19);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(123, 21);
            this.comboBoxLanguage.Sorted = true;
            this.comboBoxLanguage.TabIndex = 7;
            // 
            // groupBoxConvertQuality
            // 
            this.groupBoxConvertQuality.BackColor = System.Drawing.Color.Bisque;
            this.groupBoxConvertQuality.Controls.Add(this.comboBoxConvertQuality);
            this.groupBoxConvertQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxConvertQuality.ForeColor = System.Drawing.Color.OrangeRed;
            this.groupBoxConvertQuality.Location = new System.Drawing.Point(216, 63);
            this.groupBoxConvertQuality.Name = "groupBoxConvertQuality";
            this.groupBoxConvertQuality.Size = new System.Drawing.Size(153, 42);
            this.groupBoxConvertQuality.TabIndex = 18;
            this.groupBoxConvertQuality.TabStop = false;
            this.groupBoxConvertQuality.Text = "Convert Quality";
            // 
            // comboBoxConvertQuality
            // 
            this.comboBoxConvertQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxConvertQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConvertQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxConvertQuality.FormattingEnabled = true;
            this.comboBoxConvertQuality.Location = new System.Drawing.Point(15, 15);
            this.comboBoxConvertQuality.Name = "comboBoxConvertQuality";
            this.comboBoxConvertQuality.Size = new System.Drawing.Size(123, 21);
            this.comboBoxConvertQuality.TabIndex = 8;
            // 
            // groupBoxConvertFormat
            // 
            this.groupBoxConvertFormat.BackColor = System.Drawing.Color.Bisque;
            this.groupBoxConvertFormat.Controls.Add(this.comboBoxConvertFormat);
            this.groupBoxConvertFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxConvertFormat.ForeColor = System.Drawing.Color.OrangeRed;
            this.groupBoxConvertFormat.Location = new System.Drawing.Point(216, 111);
            this.groupBoxConvertFormat.Name = "groupBoxConvertFormat";
            this.groupBoxConvertFormat.Size = new System.Drawing.Size(153, 42);
            this.groupBoxConvertFormat.TabIndex = 17;
            this.groupBoxConvertFormat.TabStop = false;
            this.groupBoxConvertFormat.Text = "Convert Format";
            // 
            // comboBoxConvertFormat
            // 
            this.comboBoxConvertFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxConvertFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConvertFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxConvertFormat.FormattingEnabled = true;
            this.comboBoxConvertFormat.Location = new System.Drawing.Point(15, 15);
            this.comboBoxConvertFormat.Name = "comboBoxConvertFormat";
            this.comboBoxConvertFormat.Size = new System.Drawing.Size(123, 21);
            this.comboBoxConvertFormat.Sorted = true;
            this.comboBoxConvertFormat.TabIndex = 7;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageDefault);
            this.tabControl1.Controls.Add(this.tabPageFileNaming);
            this.tabControl1.Controls.Add(this.tabPageLogFile);
            this.tabControl1.Controls.Add(this.tabPageGettinglinks);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(383, 291);
            this.tabControl1.TabIndex = 22;
            // 
            // tabPageLogFile
            // 
            this.tabPageLogFile.Controls.Add(this.textBoxLogFile);
            this.tabPageLogFile.Controls.Add(this.buttonView);
            this.tabPageLogFile.Controls.Add(this.buttonOpen);
            this.tabPageLogFile.Controls.Add(this.labelDays);
            this.tabPageLogFile.Controls.Add(this.textBoxDays);
            this.tabPageLogFile.Controls.Add(this.checkBoxEraseLogFilesOlderThen);
            this.tabPageLogFile.Controls.Add(this.checkBoxUseLogFiles);
            this.tabPageLogFile.Location = new System.Drawing.Point(4, 22);
            this.tabPageLogFile.Name = "tabPageLogFile";
            this.tabPageLogFile.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLogFile.Size = new System.Drawing.Size(375, 265);
            this.tabPageLogFile.TabIndex = 3;
            this.tabPageLogFile.Text = "Log File";
            this.tabPageLogFile.UseVisualStyleBackColor = true;
            // 
            // textBoxLogFile
            // 
            this.textBoxLogFile.BackColor = System.Drawing.Color.Ivory;
            this.textBoxLogFile.Location = new System.Drawing.Point(8, 96);
            this.textBoxLogFile.Multiline = true;
            this.textBoxLogFile.Name = "textBoxLogFile";
            this.textBoxLogFile.ReadOnly = true;
            this.textBoxLogFile.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLogFile.Size = new System.Drawing.Size(359, 163);
            this.textBoxLogFile.TabIndex = 6;
            // 
            // buttonView
            // 
            this.buttonView.BackColor = System.Drawing.Color.Ivory;
            this.buttonView.Location = new System.Drawing.Point(8, 67);
            this.buttonView.Name = "buttonView";
            this.buttonView.Size = new System.Drawing.Size(168, 23);
            this.buttonView.TabIndex = 5;
            this.buttonView.Text = "View Current Log File";
            this.buttonView.UseVisualStyleBackColor = false;
            this.buttonView.Click += new System.EventHandler(this.buttonView_Click);
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(199, 67);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(168, 23);
            this.buttonOpen.TabIndex = 4;
            this.buttonOpen.Text = "Open Current Log File";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // labelDays
            // 
            this.labelDays.AutoSize = true;
            this.labelDays.Enabled = false;
            this.labelDays.Location = new System.Drawing.Point(233, 44);
            this.labelDays.Name = "labelDays";
            this.labelDays.Size = new System.Drawing.Size(29, 13);
            this.labelDays.TabIndex = 3;
            this.labelDays.Text = "days";
            // 
            // textBoxDays
            // 
            this.textBoxDays.Enabled = false;
            this.textBoxDays.Location = new System.Drawing.Point(199, 41);
            this.textBoxDays.Name = "textBoxDays";
            this.textBoxDays.Size = new System.Drawing.Size(28, 20);
            this.textBoxDays.TabIndex = 2;
            this.textBoxDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxDays_KeyPress);
            // 
            // checkBoxEraseLogFilesOlderThen
            // 
            this.checkBoxEraseLogFilesOlderThen.AutoSize = true;
            this.checkBoxEraseLogFilesOlderThen.Enabled = false;
            this.checkBoxEraseLogFilesOlderThen.Location = new System.Drawing.Point(16, 43);
            this.checkBoxEraseLogFilesOlderThen.Name = "checkBoxEraseLogFilesOlderThen";
            this.checkBoxEraseLogFilesOlderThen.Size = new System.Drawing.Size(154, 17);
            this.checkBoxEraseLogFilesOlderThen.TabIndex = 1;
            this.checkBoxEraseLogFilesOlderThen.Text = "Erase Log Files Older Then";
            this.checkBoxEraseLogFilesOlderThen.UseVisualStyleBackColor = true;
            this.checkBoxEraseLogFilesOlderThen.CheckedChanged += new System.EventHandler(this.checkBoxEraseLogFilesOlderThen_CheckedChanged);
            // 
            // checkBoxUseLogFiles
            // 
            this.checkBoxUseLogFiles.AutoSize = true;
            this.checkBoxUseLogFiles.Location = new System.Drawing.Point(16, 20);
            this.checkBoxUseLogFiles.Name = "checkBoxUseLogFiles";
            this.checkBoxUseLogFiles.Size = new System.Drawing.Size(90, 17);
            this.checkBoxUseLogFiles.TabIndex = 0;
            this.checkBoxUseLogFiles.Text = "Use Log Files";
            this.checkBoxUseLogFiles.UseVisualStyleBackColor = true;
            this.checkBoxUseLogFiles.CheckedChanged += new System.EventHandler(this.checkBoxUseLogFiles_CheckedChanged);
            // 
            // tabPageGettinglinks
            // 
            this.tabPageGettinglinks.Controls.Add(this.groupBoxGetLinksForYouTubeLink);
            this.tabPageGettinglinks.Controls.Add(this.groupBoxGetLinksFromBrowser);
            this.tabPageGettinglinks.Controls.Add(this.groupBoxStartUp);
            this.tabPageGettinglinks.Location = new System.Drawing.Point(4, 22);
            this.tabPageGettinglinks.Name = "tabPageGettinglinks";
            this.tabPageGettinglinks.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGettinglinks.Size = new System.Drawing.Size(375, 265);
            this.tabPageGettinglinks.TabIndex = 4;
            this.tabPageGettinglinks.Text = "Getting Links";
            this.tabPageGettinglinks.UseVisualStyleBackColor = true;
            // 
            // groupBoxGetLinksForYouTubeLink
            // 
            this.groupBoxGetLinksForYouTubeLink.Controls.Add(this.radioButtonGetMainAndSuggested);
            this.groupBoxGetLinksForYouTubeLink.Controls.Add(this.radioButtonGetMainLink);
            this.groupBoxGetLinksForYouTubeLink.Location = new System.Drawing.Point(7, 157);
            this.groupBoxGetLinksForYouTubeLink.Name = "groupBoxGetLinksForYouTubeLink";
            this.groupBoxGetLinksForYouTubeLink.Size = new System.Drawing.Size(361, 61);
            this.groupBoxGetLinksForYouTubeLink.TabIndex = 24;
            this.groupBoxGetLinksForYouTubeLink.TabStop = false;
            this.groupBoxGetLinksForYouTubeLink.Text = "Getting Links for YouTube Link";
            // 
            // radioButtonGetMainAndSuggested
            // 
            this.radioButtonGetMainAndSuggested.AutoSize = true;
            this.radioButtonGetMainAndSuggested.Location = new System.Drawing.Point(20, 38);
            this.radioButtonGetMainAndSuggested.Name = "radioButtonGetMainAndSuggested";
            this.radioButtonGetMainAndSuggested.Size = new System.Drawing.Size(183, 17);
            this.radioButtonGetMainAndSuggested.TabIndex = 0;
            this.radioButtonGetMainAndSuggested.TabStop = true;
            this.radioButtonGetMainAndSuggested.Text = "Get main link and suggested links";
            this.radioButtonGetMainAndSuggested.UseVisualStyleBackColor = true;
            // 
            // radioButtonGetMainLink
            // 
            this.radioButtonGetMainLink.AutoSize = true;
            this.radioButtonGetMainLink.Location = new System.Drawing.Point(20, 19);
            this.radioButtonGetMainLink.Name = "radioButtonGetMainLink";
            this.radioButtonGetMainLink.Size = new System.Drawing.Size(86, 17);
            this.radioButtonGetMainLink.TabIndex = 0;
            this.radioButtonGetMainLink.TabStop = true;
            this.radioButtonGetMainLink.Text = "Get main link";
            this.radioButtonGetMainLink.UseVisualStyleBackColor = true;
            // 
            // groupBoxGetLinksFromBrowser
            // 
            this.groupBoxGetLinksFromBrowser.Controls.Add(this.radioButtonGetMain);
            this.groupBoxGetLinksFromBrowser.Controls.Add(this.radioButtonGetYouTube);
            this.groupBoxGetLinksFromBrowser.Controls.Add(this.radioButtonGetAll);
            this.groupBoxGetLinksFromBrowser.Location = new System.Drawing.Point(7, 71);
            this.groupBoxGetLinksFromBrowser.Name = "groupBoxGetLinksFromBrowser";
            this.groupBoxGetLinksFromBrowser.Size = new System.Drawing.Size(361, 80);
            this.groupBoxGetLinksFromBrowser.TabIndex = 23;
            this.groupBoxGetLinksFromBrowser.TabStop = false;
            this.groupBoxGetLinksFromBrowser.Text = "Getting Links from Browser";
            // 
            // radioButtonGetMain
            // 
            this.radioButtonGetMain.AutoSize = true;
            this.radioButtonGetMain.Location = new System.Drawing.Point(22, 55);
            this.radioButtonGetMain.Name = "radioButtonGetMain";
            this.radioButtonGetMain.Size = new System.Drawing.Size(150, 17);
            this.radioButtonGetMain.TabIndex = 0;
            this.radioButtonGetMain.TabStop = true;
            this.radioButtonGetMain.Text = "Get main link from Browser";
            this.radioButtonGetMain.UseVisualStyleBackColor = true;
            // 
            // radioButtonGetYouTube
            // 
            this.radioButtonGetYouTube.AutoSize = true;
            this.radioButtonGetYouTube.Location = new System.Drawing.Point(22, 35);
            this.radioButtonGetYouTube.Name = "radioButtonGetYouTube";
            this.radioButtonGetYouTube.Size = new System.Drawing.Size(177, 17);
            this.radioButtonGetYouTube.TabIndex = 0;
            this.radioButtonGetYouTube.TabStop = true;
            this.radioButtonGetYouTube.Text = "Get YouTube links from Browser";
            this.radioButtonGetYouTube.UseVisualStyleBackColor = true;
            // 
            // radioButtonGetAll
            // 
            this.radioButtonGetAll.AutoSize = true;
            this.radioButtonGetAll.Location = new System.Drawing.Point(22, 15);
            this.radioButtonGetAll.Name = "radioButtonGetAll";
            this.radioButtonGetAll.Size = new System.Drawing.Size(143, 17);
            this.radioButtonGetAll.TabIndex = 0;
            this.radioButtonGetAll.TabStop = true;
            this.radioButtonGetAll.Text = "Get all links from Browser";
            this.radioButtonGetAll.UseVisualStyleBackColor = true;
            // 
            // groupBoxStartUp
            // 
            this.groupBoxStartUp.Controls.Add(this.checkBoxFirefox);
            this.groupBoxStartUp.Controls.Add(this.checkBoxInternetExplorer);
            this.groupBoxStartUp.Location = new System.Drawing.Point(7, 6);
            this.groupBoxStartUp.Name = "groupBoxStartUp";
            this.groupBoxStartUp.Size = new System.Drawing.Size(361, 59);
            this.groupBoxStartUp.TabIndex = 22;
            this.groupBoxStartUp.TabStop = false;
            this.groupBoxStartUp.Text = "Startup";
            // 
            // checkBoxFirefox
            // 
            this.checkBoxFirefox.AutoSize = true;
            this.checkBoxFirefox.Checked = true;
            this.checkBoxFirefox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFirefox.Location = new System.Drawing.Point(22, 36);
            this.checkBoxFirefox.Name = "checkBoxFirefox";
            this.checkBoxFirefox.Size = new System.Drawing.Size(101, 17);
            this.checkBoxFirefox.TabIndex = 1;
            this.checkBoxFirefox.Text = "Get Firefox links";
            this.checkBoxFirefox.UseVisualStyleBackColor = true;
            // 
            // checkBoxInternetExplorer
            // 
            this.checkBoxInternetExplorer.AutoSize = true;
            this.checkBoxInternetExplorer.Checked = true;
            this.checkBoxInternetExplorer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxInternetExplorer.Location = new System.Drawing.Point(22, 13);
            this.checkBoxInternetExplorer.Name = "checkBoxInternetExplorer";
            this.checkBoxInternetExplorer.Size = new System.Drawing.Size(147, 17);
            this.checkBoxInternetExplorer.TabIndex = 0;
            this.checkBoxInternetExplorer.Text = "Get Internet Explorer links";
            this.checkBoxInternetExplorer.UseVisualStyleBackColor = true;
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(383, 312);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSettings_FormClosed);
            this.tabPageFileNaming.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.tabPageDefault.ResumeLayout(false);
            this.groupBoxUpdates.ResumeLayout(false);
            this.groupBoxUpdates.PerformLayout();
            this.groupBoxOverwriteSettings.ResumeLayout(false);
            this.groupBoxOverwriteSettings.PerformLayout();
            this.groupBoxDownloadQuality.ResumeLayout(false);
            this.groupBoxDownloadQuality.PerformLayout();
            this.groupBoxDownloadFolder.ResumeLayout(false);
            this.groupBoxDownloadFolder.PerformLayout();
            this.groupBoxLanguage.ResumeLayout(false);
            this.groupBoxConvertQuality.ResumeLayout(false);
            this.groupBoxConvertFormat.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageLogFile.ResumeLayout(false);
            this.tabPageLogFile.PerformLayout();
            this.tabPageGettinglinks.ResumeLayout(false);
            this.groupBoxGetLinksForYouTubeLink.ResumeLayout(false);
            this.groupBoxGetLinksForYouTubeLink.PerformLayout();
            this.groupBoxGetLinksFromBrowser.ResumeLayout(false);
            this.groupBoxGetLinksFromBrowser.PerformLayout();
            this.groupBoxStartUp.ResumeLayout(false);
            this.groupBoxStartUp.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.TabPage tabPageFileNaming;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label labelUse;
        private System.Windows.Forms.Label labelSampleEX;
        private System.Windows.Forms.Label labelSample;
        private System.Windows.Forms.TabPage tabPageDefault;
        private System.Windows.Forms.GroupBox groupBoxLanguage;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.GroupBox groupBoxDownloadFolder;
        private System.Windows.Forms.TextBox textBoxFolder;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.GroupBox groupBoxConvertQuality;
        private System.Windows.Forms.ComboBox comboBoxConvertQuality;
        private System.Windows.Forms.GroupBox groupBoxConvertFormat;
        private System.Windows.Forms.ComboBox comboBoxConvertFormat;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.TabPage tabPageLogFile;
        private System.Windows.Forms.CheckBox checkBoxEraseLogFilesOlderThen;
        private System.Windows.Forms.CheckBox checkBoxUseLogFiles;
        private System.Windows.Forms.Label labelDays;
        private System.Windows.Forms.TextBox textBoxDays;
        private System.Windows.Forms.TextBox textBoxLogFile;
        private System.Windows.Forms.Button buttonView;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBoxDownloadQuality;
        private System.Windows.Forms.ComboBox comboBoxDownloadQuality;
        private System.Windows.Forms.TextBox textBoxDownloadQuality;
        private System.Windows.Forms.GroupBox groupBoxOverwriteSettings;
        private System.Windows.Forms.RadioButton radioButtonOverwrite;
        private System.Windows.Forms.RadioButton radioButtonChangeName;
        private System.Windows.Forms.TabPage tabPageGettinglinks;
        private System.Windows.Forms.GroupBox groupBoxStartUp;
        private System.Windows.Forms.CheckBox checkBoxFirefox;
        private System.Windows.Forms.CheckBox checkBoxInternetExplorer;
        private System.Windows.Forms.GroupBox groupBoxGetLinksFromBrowser;
        private System.Windows.Forms.RadioButton radioButtonGetAll;
        private System.Windows.Forms.RadioButton radioButtonGetMain;
        private System.Windows.Forms.RadioButton radioButtonGetYouTube;
        private System.Windows.Forms.GroupBox groupBoxGetLinksForYouTubeLink;
        private System.Windows.Forms.RadioButton radioButtonGetMainAndSuggested;
        private System.Windows.Forms.RadioButton radioButtonGetMainLink;
        private System.Windows.Forms.GroupBox groupBoxUpdates;
        private System.Windows.Forms.CheckBox checkBoxUpdates;
    }
}
