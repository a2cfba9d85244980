namespace Tube_Downloader
{
    partial class FormMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the controls declared in FormMain.cs, lays them out and joins the handlers of
        /// FormMain*.cs to their events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainerApplication = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageSimple = new System.Windows.Forms.TabPage();
            this.splitContainerSimple = new System.Windows.Forms.SplitContainer();
            this.groupBoxLink = new System.Windows.Forms.GroupBox();
            this.comboBoxLink = new System.Windows.Forms.ComboBox();
            this.groupBoxDownloadFolder = new System.Windows.Forms.GroupBox();
            this.textBoxFolder = new System.Windows.Forms.TextBox();
            this.buttonChange = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxDownloadQuality = new System.Windows.Forms.GroupBox();
            this.comboBoxDownloadQuality = new System.Windows.Forms.ComboBox();
            this.groupBoxConvertFormat = new System.Windows.Forms.GroupBox();
            this.comboBoxConvertFormat = new System.Windows.Forms.ComboBox();
            this.groupBoxConvertQuality = new System.Windows.Forms.GroupBox();
            this.comboBoxConvertQuality = new System.Windows.Forms.ComboBox();
            this.progressBarDownload = new ExtendedDotNET.Controls.Progress.ProgressBar();
            this.toolStripSimpleView = new System.Windows.Forms.ToolStrip();
            this.buttonGetVideoInfo = new System.Windows.Forms.ToolStripButton();
            this.buttonGetVideoImage = new System.Windows.Forms.ToolStripButton();
            this.buttonDownload = new System.Windows.Forms.ToolStripButton();
            this.buttonAbort = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelDownloadProgressSimple = new System.Windows.Forms.ToolStripLabel();
            this.toolStripProgressBarDownloadSimple = new System.Windows.Forms.ToolStripProgressBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pictureBoxVideo = new System.Windows.Forms.PictureBox();
            this.textBoxVideoInformation = new System.Windows.Forms.RichTextBox();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.splitContainerAdvancedDownload = new System.Windows.Forms.SplitContainer();
            this.groupBoxLink2 = new System.Windows.Forms.GroupBox();
            this.comboBoxLink2 = new System.Windows.Forms.ComboBox();
            this.panelAddToListViewButtons = new System.Windows.Forms.Panel();
            this.buttonAddToLinks = new System.Windows.Forms.Button();
            this.buttonAddToQueue = new System.Windows.Forms.Button();
            this.buttonStopAddLinks = new System.Windows.Forms.Button();
            this.progressBarAddLinks = new ExtendedDotNET.Controls.Progress.ProgressBar();
            this.splitContainerListView = new System.Windows.Forms.SplitContainer();
            this.groupBoxLinks = new System.Windows.Forms.GroupBox();
            this.splitContainerLinks = new System.Windows.Forms.SplitContainer();
            this.listViewLinks = new GlacialComponents.Controls.GlacialListView.GlacialListView();
            this.toolStripLinks = new System.Windows.Forms.ToolStrip();
            this.buttonFirefox = new System.Windows.Forms.ToolStripButton();
            this.buttonIExplorer = new System.Windows.Forms.ToolStripButton();
            this.buttonAdd = new System.Windows.Forms.ToolStripButton();
            this.buttonAddAll = new System.Windows.Forms.ToolStripButton();
            this.groupBoxDownload = new System.Windows.Forms.GroupBox();
            this.splitContainerDownload = new System.Windows.Forms.SplitContainer();
            this.listViewQueue = new GlacialComponents.Controls.GlacialListView.GlacialListView();
            this.toolStripDownload = new System.Windows.Forms.ToolStrip();
            this.buttonGet = new System.Windows.Forms.ToolStripButton();
            this.buttonGetAll = new System.Windows.Forms.ToolStripButton();
            this.buttonMoveUp = new System.Windows.Forms.ToolStripButton();
            this.buttonMoveDown = new System.Windows.Forms.ToolStripButton();
            this.buttonStart = new System.Windows.Forms.ToolStripButton();
            this.buttonStop = new System.Windows.Forms.ToolStripButton();
            this.tabPageBrowser = new System.Windows.Forms.TabPage();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.toolStripBrowser = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelBrowser = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonYouTube = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGoogle = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBack = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonForward = new System.Windows.Forms.ToolStripButton();
            this.toolStripSimpleViewOp = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelSimpleView = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSimpleView = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDownloadNow = new System.Windows.Forms.ToolStripButton();
            this.toolStripAdvancedView = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelAdvanced = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAdvancedView = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddToLinks = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAddToQueue = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelAddProgressAdvanced = new System.Windows.Forms.ToolStripLabel();
            this.toolStripProgressBarAddAdvanced = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripLabelDownloadProgressAdvanced = new System.Windows.Forms.ToolStripLabel();
            this.toolStripProgressBarDownloadAdvanced = new System.Windows.Forms.ToolStripProgressBar();
            this.textBoxMessages = new System.Windows.Forms.TextBox();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.pictureBoxAdvertisement = new System.Windows.Forms.PictureBox();
            this.contextMenuStripLinks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveSelectedToDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveAllToDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.changeDownloadFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDownloadQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeConvertQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeConvertFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.copyLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.getFirefoxLinksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getInternetExplorerLinksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.clearSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.headersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripQueue = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moveSelectedToYouTubeLinksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveAllToYouTubeLinksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.changeDownloadFolderQueueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeDownloadQualityQueueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeConvertQualityQueueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeConvertFormatQueueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.restartLinkQueueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.copyLinkQueueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.clearSelectedQueueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllQueueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.headersQueueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTipButton = new System.Windows.Forms.ToolTip(this.components);
            this.backgroundWorkerGetLinks = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerGetBrowserlinks = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // splitContainerApplication: the tabs, messages and buttons above, the banner below
            // 
            this.splitContainerApplication.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerApplication.Name = "splitContainerApplication";
            this.splitContainerApplication.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerApplication.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerApplication.Size = new System.Drawing.Size(574, 562);
            this.splitContainerApplication.SplitterDistance = 462;
            this.splitContainerApplication.Panel1.Controls.Add(this.tabControl1);
            this.splitContainerApplication.Panel1.Controls.Add(this.textBoxMessages);
            this.splitContainerApplication.Panel1.Controls.Add(this.buttonSettings);
            this.splitContainerApplication.Panel1.Controls.Add(this.buttonHelp);
            this.splitContainerApplication.Panel1.Controls.Add(this.buttonAbout);
            this.splitContainerApplication.Panel1.Controls.Add(this.buttonUpdate);
            this.splitContainerApplication.Panel2.Controls.Add(this.pictureBoxAdvertisement);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageSimple);
            this.tabControl1.Controls.Add(this.tabPageAdvanced);
            this.tabControl1.Controls.Add(this.tabPageBrowser);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(568, 390);
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // tabPageSimple: the name is the one tabControl1_Selected compares
            // 
            this.tabPageSimple.Controls.Add(this.splitContainerSimple);
            this.tabPageSimple.Location = new System.Drawing.Point(4, 22);
            this.tabPageSimple.Size = new System.Drawing.Size(560, 364);
            this.tabPageSimple.Name = "tabPage1";
            this.tabPageSimple.Text = "Simple";
            // 
            // splitContainerSimple: the download options above, the video and its toolbar below
            // 
            this.splitContainerSimple.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerSimple.Name = "splitContainerSimple";
            this.splitContainerSimple.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerSimple.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerSimple.Size = new System.Drawing.Size(560, 364);
            this.splitContainerSimple.SplitterDistance = 160;
            this.splitContainerSimple.Panel1.Controls.Add(this.progressBarDownload);
            this.splitContainerSimple.Panel1.Controls.Add(this.panel1);
            this.splitContainerSimple.Panel1.Controls.Add(this.groupBoxDownloadFolder);
            this.splitContainerSimple.Panel1.Controls.Add(this.groupBoxLink);
            this.splitContainerSimple.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainerSimple.Panel2.Controls.Add(this.toolStripSimpleView);
            // 
            // groupBoxLink
            // 
            this.groupBoxLink.Controls.Add(this.comboBoxLink);
            this.groupBoxLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxLink.Name = "groupBoxLink";
            this.groupBoxLink.Size = new System.Drawing.Size(560, 46);
            this.groupBoxLink.Text = "Link";
            // 
            // comboBoxLink
            // 
            this.comboBoxLink.AllowDrop = true;
            this.comboBoxLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxLink.Name = "comboBoxLink";
            this.comboBoxLink.DragDrop += new System.Windows.Forms.DragEventHandler(this.comboBox_DragDrop);
            this.comboBoxLink.DragEnter += new System.Windows.Forms.DragEventHandler(this.comboBox_DragEnter);
            // 
            // groupBoxDownloadFolder
            // 
            this.groupBoxDownloadFolder.Controls.Add(this.textBoxFolder);
            this.groupBoxDownloadFolder.Controls.Add(this.buttonChange);
            this.groupBoxDownloadFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxDownloadFolder.Name = "groupBoxDownloadFolder";
            this.groupBoxDownloadFolder.Size = new System.Drawing.Size(560, 46);
            this.groupBoxDownloadFolder.Text = "Download folder";
            // 
            // textBoxFolder
            // 
            this.textBoxFolder.AllowDrop = true;
            this.textBoxFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFolder.Name = "textBoxFolder";
            this.textBoxFolder.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxFolder_DragDrop);
            this.textBoxFolder.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxFolder_DragEnter);
            // 
            // buttonChange
            // 
            this.buttonChange.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(75, 24);
            this.buttonChange.Text = "Change";
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            this.buttonChange.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // panel1: download quality, convert format and convert quality side by side
            // 
            this.panel1.Controls.Add(this.groupBoxDownloadQuality);
            this.panel1.Controls.Add(this.groupBoxConvertFormat);
            this.panel1.Controls.Add(this.groupBoxConvertQuality);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(560, 46);
            // 
            // groupBoxDownloadQuality
            // 
            this.groupBoxDownloadQuality.Controls.Add(this.comboBoxDownloadQuality);
            this.groupBoxDownloadQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDownloadQuality.Name = "groupBoxDownloadQuality";
            this.groupBoxDownloadQuality.Text = "Download quality";
            // 
            // comboBoxDownloadQuality
            // 
            this.comboBoxDownloadQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxDownloadQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDownloadQuality.Name = "comboBoxDownloadQuality";
            // 
            // groupBoxConvertFormat
            // 
            this.groupBoxConvertFormat.Controls.Add(this.comboBoxConvertFormat);
            this.groupBoxConvertFormat.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBoxConvertFormat.Name = "groupBoxConvertFormat";
            this.groupBoxConvertFormat.Size = new System.Drawing.Size(140, 46);
            this.groupBoxConvertFormat.Text = "Convert format";
            // 
            // comboBoxConvertFormat
            // 
            this.comboBoxConvertFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxConvertFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConvertFormat.Name = "comboBoxConvertFormat";
            // 
            // groupBoxConvertQuality
            // 
            this.groupBoxConvertQuality.Controls.Add(this.comboBoxConvertQuality);
            this.groupBoxConvertQuality.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBoxConvertQuality.Name = "groupBoxConvertQuality";
            this.groupBoxConvertQuality.Size = new System.Drawing.Size(140, 46);
            this.groupBoxConvertQuality.Text = "Convert quality";
            // 
            // comboBoxConvertQuality
            // 
            this.comboBoxConvertQuality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxConvertQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConvertQuality.Name = "comboBoxConvertQuality";
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(560, 18);
            // 
            // toolStripSimpleView
            // 
            this.toolStripSimpleView.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSimpleView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonGetVideoInfo,
            this.buttonGetVideoImage,
            this.buttonDownload,
            this.buttonAbort,
            this.toolStripLabelDownloadProgressSimple,
            this.toolStripProgressBarDownloadSimple});
            this.toolStripSimpleView.Name = "toolStripSimpleView";
            // 
            // buttonGetVideoInfo
            // 
            this.buttonGetVideoInfo.Image = global::Tube_Downloader.Properties.Resources.videoinfo2;
            this.buttonGetVideoInfo.Name = "buttonGetVideoInfo";
            this.buttonGetVideoInfo.Text = "Video info";
            this.buttonGetVideoInfo.Click += new System.EventHandler(this.buttonGetVideoInfo_Click);
            // 
            // buttonGetVideoImage
            // 
            this.buttonGetVideoImage.Image = global::Tube_Downloader.Properties.Resources.videoImage;
            this.buttonGetVideoImage.Name = "buttonGetVideoImage";
            this.buttonGetVideoImage.Text = "Video image";
            this.buttonGetVideoImage.Click += new System.EventHandler(this.buttonGetVideoImage_Click);
            // 
            // buttonDownload
            // 
            this.buttonDownload.Image = global::Tube_Downloader.Properties.Resources.downloadGreen;
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Text = "Download";
            this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            this.buttonDownload.VisibleChanged += new System.EventHandler(this.toolStrip_LayoutChanged);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Image = global::Tube_Downloader.Properties.Resources.X;
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Text = "Abort";
            this.buttonAbort.Visible = false;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            this.buttonAbort.VisibleChanged += new System.EventHandler(this.toolStrip_LayoutChanged);
            // 
            // toolStripLabelDownloadProgressSimple
            // 
            this.toolStripLabelDownloadProgressSimple.Name = "toolStripLabelDownloadProgressSimple";
            this.toolStripLabelDownloadProgressSimple.Text = "Progress";
            // 
            // toolStripProgressBarDownloadSimple
            // 
            this.toolStripProgressBarDownloadSimple.Name = "toolStripProgressBarDownloadSimple";
            this.toolStripProgressBarDownloadSimple.Size = new System.Drawing.Size(100, 16);
            // 
            // splitContainer1: the video image and the video information
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(560, 175);
            this.splitContainer1.SplitterDistance = 240;
            this.splitContainer1.Panel1.Controls.Add(this.pictureBoxVideo);
            this.splitContainer1.Panel2.Controls.Add(this.textBoxVideoInformation);
            // 
            // pictureBoxVideo
            // 
            this.pictureBoxVideo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxVideo.Name = "pictureBoxVideo";
            // 
            // textBoxVideoInformation
            // 
            this.textBoxVideoInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxVideoInformation.Name = "textBoxVideoInformation";
            this.textBoxVideoInformation.ReadOnly = true;
            this.textBoxVideoInformation.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.textBoxVideoInformation_LinkClicked);
            // 
            // tabPageAdvanced: the name is the one tabControl1_Selected compares
            // 
            this.tabPageAdvanced.Controls.Add(this.splitContainerAdvancedDownload);
            this.tabPageAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tabPageAdvanced.Size = new System.Drawing.Size(560, 364);
            this.tabPageAdvanced.Name = "tabPage2";
            this.tabPageAdvanced.Text = "Advanced";
            // 
            // splitContainerAdvancedDownload: the link box above, the two lists below
            // 
            this.splitContainerAdvancedDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerAdvancedDownload.Name = "splitContainerAdvancedDownload";
            this.splitContainerAdvancedDownload.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerAdvancedDownload.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerAdvancedDownload.Size = new System.Drawing.Size(560, 364);
            this.splitContainerAdvancedDownload.SplitterDistance = 66;
            this.splitContainerAdvancedDownload.Panel1.Controls.Add(this.progressBarAddLinks);
            this.splitContainerAdvancedDownload.Panel1.Controls.Add(this.groupBoxLink2);
            this.splitContainerAdvancedDownload.Panel2.Controls.Add(this.splitContainerListView);
            // 
            // groupBoxLink2
            // 
            this.groupBoxLink2.Controls.Add(this.comboBoxLink2);
            this.groupBoxLink2.Controls.Add(this.panelAddToListViewButtons);
            this.groupBoxLink2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxLink2.Name = "groupBoxLink2";
            this.groupBoxLink2.Size = new System.Drawing.Size(560, 46);
            this.groupBoxLink2.Text = "Link or web page";
            // 
            // comboBoxLink2
            // 
            this.comboBoxLink2.AllowDrop = true;
            this.comboBoxLink2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxLink2.Items.AddRange(new object[] {
            "Firefox",
            "Internet Explorer"});
            this.comboBoxLink2.Name = "comboBoxLink2";
            this.comboBoxLink2.DragDrop += new System.Windows.Forms.DragEventHandler(this.comboBox_DragDrop);
            this.comboBoxLink2.DragEnter += new System.Windows.Forms.DragEventHandler(this.comboBox_DragEnter);
            // 
            // panelAddToListViewButtons: the stop button takes the place of the two add buttons
            // 
            this.panelAddToListViewButtons.Controls.Add(this.buttonStopAddLinks);
            this.panelAddToListViewButtons.Controls.Add(this.buttonAddToQueue);
            this.panelAddToListViewButtons.Controls.Add(this.buttonAddToLinks);
            this.panelAddToListViewButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelAddToListViewButtons.Name = "panelAddToListViewButtons";
            this.panelAddToListViewButtons.Size = new System.Drawing.Size(180, 24);
            // 
            // buttonAddToLinks
            // 
            this.buttonAddToLinks.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonAddToLinks.Name = "buttonAddToLinks";
            this.buttonAddToLinks.Size = new System.Drawing.Size(90, 24);
            this.buttonAddToLinks.Text = "Add to links";
            this.buttonAddToLinks.Click += new System.EventHandler(this.buttonAddToLinks_Click);
            this.buttonAddToLinks.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // buttonAddToQueue
            // 
            this.buttonAddToQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAddToQueue.Name = "buttonAddToQueue";
            this.buttonAddToQueue.Text = "Add to queue";
            this.buttonAddToQueue.Click += new System.EventHandler(this.buttonAddToQueue_Click);
            this.buttonAddToQueue.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // buttonStopAddLinks
            // 
            this.buttonStopAddLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonStopAddLinks.Name = "buttonStopAddLinks";
            this.buttonStopAddLinks.Text = "Stop";
            this.buttonStopAddLinks.Visible = false;
            this.buttonStopAddLinks.Click += new System.EventHandler(this.buttonStopAddLinks_Click);
            this.buttonStopAddLinks.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // progressBarAddLinks
            // 
            this.progressBarAddLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBarAddLinks.Name = "progressBarAddLinks";
            // 
            // splitContainerListView: double click on the splitter turns the lists side by side
            // 
            this.splitContainerListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerListView.Name = "splitContainerListView";
            this.splitContainerListView.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerListView.Size = new System.Drawing.Size(560, 294);
            this.splitContainerListView.SplitterDistance = 145;
            this.splitContainerListView.Panel1.Controls.Add(this.groupBoxLinks);
            this.splitContainerListView.Panel2.Controls.Add(this.groupBoxDownload);
            this.splitContainerListView.DoubleClick += new System.EventHandler(this.splitContainerListView_DoubleClick);
            // 
            // groupBoxLinks
            // 
            this.groupBoxLinks.Controls.Add(this.splitContainerLinks);
            this.groupBoxLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLinks.Name = "groupBoxLinks";
            this.groupBoxLinks.Size = new System.Drawing.Size(560, 145);
            this.groupBoxLinks.Text = "Links";
            // 
            // splitContainerLinks: the list and the 28 pixels of its toolbar
            // 
            this.splitContainerLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLinks.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerLinks.IsSplitterFixed = true;
            this.splitContainerLinks.Name = "splitContainerLinks";
            this.splitContainerLinks.Panel2MinSize = 20;
            this.splitContainerLinks.Size = new System.Drawing.Size(554, 126);
            this.splitContainerLinks.SplitterDistance = 526;
            this.splitContainerLinks.SplitterWidth = 1;
            this.splitContainerLinks.Panel1.Controls.Add(this.listViewLinks);
            this.splitContainerLinks.Panel2.Controls.Add(this.toolStripLinks);
            // 
            // listViewLinks
            // 
            this.listViewLinks.AllowDrop = true;
            this.listViewLinks.ContextMenuStrip = this.contextMenuStripLinks;
            this.listViewLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewLinks.Name = "listViewLinks";
            this.listViewLinks.Columns.Add(newColumn("ColumnHeaderTitle2", "Title", 200));
            this.listViewLinks.Columns.Add(newColumn("ColumnHeaderTime2", "Time", 50));
            this.listViewLinks.Columns.Add(newColumn("ColumnHeaderDownloadQuality2", "Download quality", 120));
            this.listViewLinks.Columns.Add(newColumn("ColumnHeaderConvertQuality2", "Convert quality", 90));
            this.listViewLinks.Columns.Add(newColumn("ColumnHeaderConvertFormat2", "Convert format", 90));
            this.listViewLinks.Columns.Add(newColumn("ColumnHeaderDownloadFolder2", "Download folder", 150));
            this.listViewLinks.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
            this.listViewLinks.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_DragEnter);
            this.listViewLinks.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            this.listViewLinks.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.listViewLinks_ControlAdded);
            this.listViewLinks.ItemDrag += new System.EventHandler<GlacialComponents.Controls.GlacialListView.GLVDragEventArgs>(this.listView_ItemDrag);
            this.listViewLinks.EmbeddedControlShow += new System.EventHandler<GlacialComponents.Controls.GlacialListView.GLVBeforeEditEventArgs>(this.listViewLinks_EmbeddedControlShow);
            // 
            // toolStripLinks
            // 
            this.toolStripLinks.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStripLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripLinks.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripLinks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonFirefox,
            this.buttonIExplorer,
            this.buttonAdd,
            this.buttonAddAll});
            this.toolStripLinks.Name = "toolStripLinks";
            this.toolStripLinks.LayoutStyleChanged += new System.EventHandler(this.toolStrip_LayoutChanged);
            // 
            // buttonFirefox
            // 
            this.buttonFirefox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonFirefox.Image = global::Tube_Downloader.Properties.Resources.firefox;
            this.buttonFirefox.Name = "buttonFirefox";
            this.buttonFirefox.Text = "Get Firefox links";
            this.buttonFirefox.Click += new System.EventHandler(this.getFirefoxLinksToolStripMenuItem_Click);
            // 
            // buttonIExplorer
            // 
            this.buttonIExplorer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonIExplorer.Image = global::Tube_Downloader.Properties.Resources.iexplorer;
            this.buttonIExplorer.Name = "buttonIExplorer";
            this.buttonIExplorer.Text = "Get Internet Explorer links";
            this.buttonIExplorer.Click += new System.EventHandler(this.getInternetExplorerLinksToolStripMenuItem_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAdd.Image = global::Tube_Downloader.Properties.Resources.down;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Text = "Move selected to queue";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonAddAll
            // 
            this.buttonAddAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAddAll.Image = global::Tube_Downloader.Properties.Resources.down2;
            this.buttonAddAll.Name = "buttonAddAll";
            this.buttonAddAll.Text = "Move all to queue";
            this.buttonAddAll.Click += new System.EventHandler(this.buttonAddAll_Click);
            // 
            // groupBoxDownload
            // 
            this.groupBoxDownload.Controls.Add(this.splitContainerDownload);
            this.groupBoxDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDownload.Name = "groupBoxDownload";
            this.groupBoxDownload.Size = new System.Drawing.Size(560, 145);
            this.groupBoxDownload.Text = "Queue";
            // 
            // splitContainerDownload: the queue and the 28 pixels of its toolbar
            // 
            this.splitContainerDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerDownload.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerDownload.IsSplitterFixed = true;
            this.splitContainerDownload.Name = "splitContainerDownload";
            this.splitContainerDownload.Panel2MinSize = 20;
            this.splitContainerDownload.Size = new System.Drawing.Size(554, 126);
            this.splitContainerDownload.SplitterDistance = 526;
            this.splitContainerDownload.SplitterWidth = 1;
            this.splitContainerDownload.Panel1.Controls.Add(this.listViewQueue);
            this.splitContainerDownload.Panel2.Controls.Add(this.toolStripDownload);
            // 
            // listViewQueue
            // 
            this.listViewQueue.AllowDrop = true;
            this.listViewQueue.ContextMenuStrip = this.contextMenuStripQueue;
            this.listViewQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewQueue.Name = "listViewQueue";
            this.listViewQueue.Columns.Add(newColumn("ColumnHeaderTitle", "Title", 200));
            this.listViewQueue.Columns.Add(newColumn("ColumnHeaderTime", "Time", 50));
            this.listViewQueue.Columns.Add(newColumn("ColumnHeaderDownloadQuality", "Download quality", 120));
            this.listViewQueue.Columns.Add(newColumn("ColumnHeaderConvertQuality", "Convert quality", 90));
            this.listViewQueue.Columns.Add(newColumn("ColumnHeaderConvertFormat", "Convert format", 90));
            this.listViewQueue.Columns.Add(newColumn("ColumnHeaderDownloadFolder", "Download folder", 150));
            this.listViewQueue.Columns.Add(newColumn("ColumnHeaderStatus", "Status", 80));
            this.listViewQueue.Columns.Add(newColumn("ColumnHeaderSpeed", "Speed", 70));
            this.listViewQueue.Columns.Add(newColumn("ColumnHeaderTimeLeft", "Time left", 70));
            this.listViewQueue.Columns.Add(newColumn("ColumnHeaderProgress", "Progress", 100));
            this.listViewQueue.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
            this.listViewQueue.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_DragEnter);
            this.listViewQueue.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            this.listViewQueue.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.listViewQueue_ControlAdded);
            this.listViewQueue.ItemDrag += new System.EventHandler<GlacialComponents.Controls.GlacialListView.GLVDragEventArgs>(this.listView_ItemDrag);
            this.listViewQueue.EmbeddedControlShow += new System.EventHandler<GlacialComponents.Controls.GlacialListView.GLVBeforeEditEventArgs>(this.listViewQueue_EmbeddedControlShow);
            this.listViewQueue.BeforeDrawRow += new System.EventHandler<GlacialComponents.Controls.GlacialListView.GLVDrawArgs>(this.listViewQueue_BeforeDrawRow);
            // 
            // toolStripDownload
            // 
            this.toolStripDownload.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStripDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripDownload.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripDownload.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonGet,
            this.buttonGetAll,
            this.buttonMoveUp,
            this.buttonMoveDown,
            this.buttonStart,
            this.buttonStop});
            this.toolStripDownload.Name = "toolStripDownload";
            this.toolStripDownload.LayoutStyleChanged += new System.EventHandler(this.toolStrip_LayoutChanged);
            // 
            // buttonGet
            // 
            this.buttonGet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonGet.Image = global::Tube_Downloader.Properties.Resources.up;
            this.buttonGet.Name = "buttonGet";
            this.buttonGet.Text = "Move selected to links";
            this.buttonGet.Click += new System.EventHandler(this.buttonGet_Click);
            // 
            // buttonGetAll
            // 
            this.buttonGetAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonGetAll.Image = global::Tube_Downloader.Properties.Resources.up2;
            this.buttonGetAll.Name = "buttonGetAll";
            this.buttonGetAll.Text = "Move all to links";
            this.buttonGetAll.Click += new System.EventHandler(this.buttonGetAll_Click);
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonMoveUp.Image = global::Tube_Downloader.Properties.Resources.up1;
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Text = "Move up";
            this.buttonMoveUp.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonMoveDown.Image = global::Tube_Downloader.Properties.Resources.down1;
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Text = "Move down";
            this.buttonMoveDown.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonStart.Image = global::Tube_Downloader.Properties.Resources.start0;
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            this.buttonStart.VisibleChanged += new System.EventHandler(this.toolStrip_LayoutChanged);
            // 
            // buttonStop
            // 
            this.buttonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonStop.Image = global::Tube_Downloader.Properties.Resources.stop;
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Text = "Stop";
            this.buttonStop.Visible = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            this.buttonStop.VisibleChanged += new System.EventHandler(this.toolStrip_LayoutChanged);
            // 
            // tabPageBrowser
            // 
            this.tabPageBrowser.Controls.Add(this.toolStripContainer1);
            this.tabPageBrowser.Location = new System.Drawing.Point(4, 22);
            this.tabPageBrowser.Size = new System.Drawing.Size(560, 364);
            this.tabPageBrowser.Name = "tabPage3";
            this.tabPageBrowser.Text = "Browser";
            // 
            // toolStripContainer1: the web browser below its three toolbars, docked one per row
            // (Mono's tool strip panels overlap the rows)
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.webBrowser1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.toolStripAdvancedView);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.toolStripSimpleViewOp);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.toolStripBrowser);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            // 
            // toolStripBrowser
            // 
            this.toolStripBrowser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelBrowser,
            this.toolStripSeparator12,
            this.toolStripButtonYouTube,
            this.toolStripButtonGoogle,
            this.toolStripButtonBack,
            this.toolStripButtonForward});
            this.toolStripBrowser.Name = "toolStripBrowser";
            // 
            // toolStripLabelBrowser
            // 
            this.toolStripLabelBrowser.Name = "toolStripLabelBrowser";
            this.toolStripLabelBrowser.Text = "Browser";
            // 
            // toolStripButtonYouTube
            // 
            this.toolStripButtonYouTube.Image = global::Tube_Downloader.Properties.Resources.youtube;
            this.toolStripButtonYouTube.Name = "toolStripButtonYouTube";
            this.toolStripButtonYouTube.Text = "Video site";
            this.toolStripButtonYouTube.Click += new System.EventHandler(this.toolStripButtonYouTube_Click);
            // 
            // toolStripButtonGoogle
            // 
            this.toolStripButtonGoogle.Image = global::Tube_Downloader.Properties.Resources.google;
            this.toolStripButtonGoogle.Name = "toolStripButtonGoogle";
            this.toolStripButtonGoogle.Text = "Search";
            this.toolStripButtonGoogle.Click += new System.EventHandler(this.toolStripButtonGoogle_Click);
            // 
            // toolStripButtonBack
            // 
            this.toolStripButtonBack.Image = global::Tube_Downloader.Properties.Resources.back;
            this.toolStripButtonBack.Name = "toolStripButtonBack";
            this.toolStripButtonBack.Text = "Back";
            this.toolStripButtonBack.Click += new System.EventHandler(this.toolStripButtonBack_Click);
            // 
            // toolStripButtonForward
            // 
            this.toolStripButtonForward.Image = global::Tube_Downloader.Properties.Resources.forward;
            this.toolStripButtonForward.Name = "toolStripButtonForward";
            this.toolStripButtonForward.Text = "Forward";
            this.toolStripButtonForward.Click += new System.EventHandler(this.toolStripButtonForward_Click);
            // 
            // toolStripSimpleViewOp
            // 
            this.toolStripSimpleViewOp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelSimpleView,
            this.toolStripSeparator13,
            this.toolStripButtonSimpleView,
            this.toolStripButtonDownloadNow});
            this.toolStripSimpleViewOp.Name = "toolStripSimpleViewOp";
            // 
            // toolStripLabelSimpleView
            // 
            this.toolStripLabelSimpleView.Name = "toolStripLabelSimpleView";
            this.toolStripLabelSimpleView.Text = "Simple";
            // 
            // toolStripButtonSimpleView
            // 
            this.toolStripButtonSimpleView.Image = global::Tube_Downloader.Properties.Resources.simple;
            this.toolStripButtonSimpleView.Name = "toolStripButtonSimpleView";
            this.toolStripButtonSimpleView.Text = "Simple view";
            this.toolStripButtonSimpleView.Click += new System.EventHandler(this.toolStripButtonSimpleView_Click);
            // 
            // toolStripButtonDownloadNow
            // 
            this.toolStripButtonDownloadNow.Image = global::Tube_Downloader.Properties.Resources.downloadGreen;
            this.toolStripButtonDownloadNow.Name = "toolStripButtonDownloadNow";
            this.toolStripButtonDownloadNow.Text = "Download now";
            this.toolStripButtonDownloadNow.Click += new System.EventHandler(this.toolStripButtonDownloadNow_Click);
            // 
            // toolStripAdvancedView
            // 
            this.toolStripAdvancedView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelAdvanced,
            this.toolStripSeparator14,
            this.toolStripButtonAdvancedView,
            this.toolStripButtonAddToLinks,
            this.toolStripButtonAddToQueue,
            this.toolStripSeparator15,
            this.toolStripLabelAddProgressAdvanced,
            this.toolStripProgressBarAddAdvanced,
            this.toolStripLabelDownloadProgressAdvanced,
            this.toolStripProgressBarDownloadAdvanced});
            this.toolStripAdvancedView.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripAdvancedView.Name = "toolStripAdvancedView";
            // 
            // toolStripLabelAdvanced
            // 
            this.toolStripLabelAdvanced.Name = "toolStripLabelAdvanced";
            this.toolStripLabelAdvanced.Text = "Advanced";
            // 
            // toolStripButtonAdvancedView
            // 
            this.toolStripButtonAdvancedView.Image = global::Tube_Downloader.Properties.Resources.advanced;
            this.toolStripButtonAdvancedView.Name = "toolStripButtonAdvancedView";
            this.toolStripButtonAdvancedView.Text = "Advanced view";
            this.toolStripButtonAdvancedView.Click += new System.EventHandler(this.toolStripButtonAdvancedView_Click);
            // 
            // toolStripButtonAddToLinks
            // 
            this.toolStripButtonAddToLinks.Image = global::Tube_Downloader.Properties.Resources.downloadBlue;
            this.toolStripButtonAddToLinks.Name = "toolStripButtonAddToLinks";
            this.toolStripButtonAddToLinks.Text = "Add to links";
            this.toolStripButtonAddToLinks.Click += new System.EventHandler(this.toolStripButtonAddToLinks_Click);
            // 
            // toolStripButtonAddToQueue
            // 
            this.toolStripButtonAddToQueue.Image = global::Tube_Downloader.Properties.Resources.downloadGreen;
            this.toolStripButtonAddToQueue.Name = "toolStripButtonAddToQueue";
            this.toolStripButtonAddToQueue.Text = "Add to queue";
            this.toolStripButtonAddToQueue.Click += new System.EventHandler(this.toolStripButtonAddToQueue_Click);
            // 
            // toolStripLabelAddProgressAdvanced
            // 
            this.toolStripLabelAddProgressAdvanced.Name = "toolStripLabelAddProgressAdvanced";
            this.toolStripLabelAddProgressAdvanced.Text = "Adding";
            // 
            // toolStripProgressBarAddAdvanced
            // 
            this.toolStripProgressBarAddAdvanced.Name = "toolStripProgressBarAddAdvanced";
            this.toolStripProgressBarAddAdvanced.Size = new System.Drawing.Size(60, 16);
            // 
            // toolStripLabelDownloadProgressAdvanced
            // 
            this.toolStripLabelDownloadProgressAdvanced.Name = "toolStripLabelDownloadProgressAdvanced";
            this.toolStripLabelDownloadProgressAdvanced.Text = "Download";
            // 
            // toolStripProgressBarDownloadAdvanced
            // 
            this.toolStripProgressBarDownloadAdvanced.Name = "toolStripProgressBarDownloadAdvanced";
            this.toolStripProgressBarDownloadAdvanced.Size = new System.Drawing.Size(60, 16);
            // 
            // textBoxMessages
            // 
            this.textBoxMessages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMessages.Location = new System.Drawing.Point(3, 396);
            this.textBoxMessages.Multiline = true;
            this.textBoxMessages.Name = "textBoxMessages";
            this.textBoxMessages.ReadOnly = true;
            this.textBoxMessages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMessages.Size = new System.Drawing.Size(400, 63);
            // 
            // buttonSettings
            // 
            this.buttonSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSettings.Location = new System.Drawing.Point(407, 396);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(80, 30);
            this.buttonSettings.Text = "Settings";
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            this.buttonSettings.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(490, 396);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(80, 30);
            this.buttonHelp.Text = "Help";
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // buttonAbout
            // 
            this.buttonAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbout.Location = new System.Drawing.Point(407, 429);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(80, 30);
            this.buttonAbout.Text = "About";
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            this.buttonAbout.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUpdate.Location = new System.Drawing.Point(490, 429);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(80, 30);
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            this.buttonUpdate.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // pictureBoxAdvertisement: drawn by its Paint handler, opened by its Click handler
            // 
            this.pictureBoxAdvertisement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxAdvertisement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxAdvertisement.Name = "pictureBoxAdvertisement";
            this.pictureBoxAdvertisement.Click += new System.EventHandler(this.pictureBoxAdvertisement_Click);
            this.pictureBoxAdvertisement.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxAdvertisement_Paint);
            // 
            // contextMenuStripLinks
            // 
            this.contextMenuStripLinks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveSelectedToDownloadToolStripMenuItem,
            this.moveAllToDownloadToolStripMenuItem,
            this.toolStripSeparator3,
            this.changeDownloadFolderToolStripMenuItem,
            this.changeDownloadQualityToolStripMenuItem,
            this.changeConvertQualityToolStripMenuItem,
            this.changeConvertFormatToolStripMenuItem,
            this.toolStripSeparator7,
            this.copyLinkToolStripMenuItem,
            this.toolStripSeparator1,
            this.getFirefoxLinksToolStripMenuItem,
            this.getInternetExplorerLinksToolStripMenuItem,
            this.toolStripSeparator2,
            this.clearSelectedToolStripMenuItem,
            this.clearAllToolStripMenuItem,
            this.toolStripSeparator10,
            this.headersToolStripMenuItem});
            this.contextMenuStripLinks.Name = "contextMenuStripLinks";
            this.contextMenuStripLinks.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenuStripLinks_Closed);
            this.contextMenuStripLinks.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripLinks_Opening);
            this.moveSelectedToDownloadToolStripMenuItem.Name = "moveSelectedToDownloadToolStripMenuItem";
            this.moveSelectedToDownloadToolStripMenuItem.Text = "Move selected to queue";
            this.moveSelectedToDownloadToolStripMenuItem.Click += new System.EventHandler(this.buttonAdd_Click);
            this.moveAllToDownloadToolStripMenuItem.Name = "moveAllToDownloadToolStripMenuItem";
            this.moveAllToDownloadToolStripMenuItem.Text = "Move all to queue";
            this.moveAllToDownloadToolStripMenuItem.Click += new System.EventHandler(this.buttonAddAll_Click);
            this.changeDownloadFolderToolStripMenuItem.Name = "changeDownloadFolderToolStripMenuItem";
            this.changeDownloadFolderToolStripMenuItem.Text = "Change download folder";
            this.changeDownloadFolderToolStripMenuItem.Click += new System.EventHandler(this.changeDownloadFolderToolStripMenuItem_Click);
            this.changeDownloadQualityToolStripMenuItem.Name = "changeDownloadQualityToolStripMenuItem";
            this.changeDownloadQualityToolStripMenuItem.Text = "Change download quality";
            this.changeDownloadQualityToolStripMenuItem.DropDownOpening += new System.EventHandler(this.changeDownloadQualityToolStripMenuItem_DropDownOpening);
            this.changeConvertQualityToolStripMenuItem.Name = "changeConvertQualityToolStripMenuItem";
            this.changeConvertQualityToolStripMenuItem.Text = "Change convert quality";
            this.changeConvertQualityToolStripMenuItem.DropDownOpening += new System.EventHandler(this.changeConvertQualityToolStripMenuItem_DropDownOpening);
            this.changeConvertFormatToolStripMenuItem.Name = "changeConvertFormatToolStripMenuItem";
            this.changeConvertFormatToolStripMenuItem.Text = "Change convert format";
            this.changeConvertFormatToolStripMenuItem.DropDownOpening += new System.EventHandler(this.changeConvertFormatToolStripMenuItem_DropDownOpening);
            this.copyLinkToolStripMenuItem.Name = "copyLinkToolStripMenuItem";
            this.copyLinkToolStripMenuItem.Text = "Copy link";
            this.copyLinkToolStripMenuItem.Click += new System.EventHandler(this.copyLinkToolStripMenuItem_Click);
            this.getFirefoxLinksToolStripMenuItem.Image = global::Tube_Downloader.Properties.Resources.firefox;
            this.getFirefoxLinksToolStripMenuItem.Name = "getFirefoxLinksToolStripMenuItem";
            this.getFirefoxLinksToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Shift+F";
            this.getFirefoxLinksToolStripMenuItem.Text = "Get Firefox links";
            this.getFirefoxLinksToolStripMenuItem.Click += new System.EventHandler(this.getFirefoxLinksToolStripMenuItem_Click);
            this.getInternetExplorerLinksToolStripMenuItem.Image = global::Tube_Downloader.Properties.Resources.iexplorer;
            this.getInternetExplorerLinksToolStripMenuItem.Name = "getInternetExplorerLinksToolStripMenuItem";
            this.getInternetExplorerLinksToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Shift+I";
            this.getInternetExplorerLinksToolStripMenuItem.Text = "Get Internet Explorer links";
            this.getInternetExplorerLinksToolStripMenuItem.Click += new System.EventHandler(this.getInternetExplorerLinksToolStripMenuItem_Click);
            this.clearSelectedToolStripMenuItem.Name = "clearSelectedToolStripMenuItem";
            this.clearSelectedToolStripMenuItem.Text = "Clear selected";
            this.clearSelectedToolStripMenuItem.Click += new System.EventHandler(this.clearSelectedToolStripMenuItem_Click);
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            this.clearAllToolStripMenuItem.Text = "Clear all";
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            this.headersToolStripMenuItem.Name = "headersToolStripMenuItem";
            this.headersToolStripMenuItem.Text = "Columns";
            // 
            // contextMenuStripQueue
            // 
            this.contextMenuStripQueue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveSelectedToYouTubeLinksToolStripMenuItem,
            this.moveAllToYouTubeLinksToolStripMenuItem,
            this.toolStripSeparator6,
            this.changeDownloadFolderQueueToolStripMenuItem,
            this.changeDownloadQualityQueueToolStripMenuItem,
            this.changeConvertQualityQueueToolStripMenuItem,
            this.changeConvertFormatQueueToolStripMenuItem,
            this.toolStripSeparator9,
            this.restartLinkQueueToolStripMenuItem,
            this.toolStripSeparator8,
            this.copyLinkQueueToolStripMenuItem,
            this.openDirectoryToolStripMenuItem,
            this.toolStripSeparator4,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.toolStripSeparator5,
            this.clearSelectedQueueToolStripMenuItem,
            this.clearAllQueueToolStripMenuItem,
            this.toolStripSeparator11,
            this.headersQueueToolStripMenuItem});
            this.contextMenuStripQueue.Name = "contextMenuStripQueue";
            this.contextMenuStripQueue.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenuStripQueue_Closed);
            this.contextMenuStripQueue.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripQueue_Opening);
            this.moveSelectedToYouTubeLinksToolStripMenuItem.Name = "moveSelectedToYouTubeLinksToolStripMenuItem";
            this.moveSelectedToYouTubeLinksToolStripMenuItem.Text = "Move selected to links";
            this.moveSelectedToYouTubeLinksToolStripMenuItem.Click += new System.EventHandler(this.buttonGet_Click);
            this.moveAllToYouTubeLinksToolStripMenuItem.Name = "moveAllToYouTubeLinksToolStripMenuItem";
            this.moveAllToYouTubeLinksToolStripMenuItem.Text = "Move all to links";
            this.moveAllToYouTubeLinksToolStripMenuItem.Click += new System.EventHandler(this.buttonGetAll_Click);
            this.changeDownloadFolderQueueToolStripMenuItem.Name = "changeDownloadFolderQueueToolStripMenuItem";
            this.changeDownloadFolderQueueToolStripMenuItem.Text = "Change download folder";
            this.changeDownloadFolderQueueToolStripMenuItem.Click += new System.EventHandler(this.changeDownloadFolderQueueToolStripMenuItem_Click);
            this.changeDownloadQualityQueueToolStripMenuItem.Name = "changeDownloadQualityQueueToolStripMenuItem";
            this.changeDownloadQualityQueueToolStripMenuItem.Text = "Change download quality";
            this.changeDownloadQualityQueueToolStripMenuItem.DropDownOpening += new System.EventHandler(this.changeDownloadQualityQueueToolStripMenuItem_DropDownOpening);
            this.changeConvertQualityQueueToolStripMenuItem.Name = "changeConvertQualityQueueToolStripMenuItem";
            this.changeConvertQualityQueueToolStripMenuItem.Text = "Change convert quality";
            this.changeConvertQualityQueueToolStripMenuItem.DropDownOpening += new System.EventHandler(this.changeConvertQualityQueueToolStripMenuItem_DropDownOpening);
            this.changeConvertFormatQueueToolStripMenuItem.Name = "changeConvertFormatQueueToolStripMenuItem";
            this.changeConvertFormatQueueToolStripMenuItem.Text = "Change convert format";
            this.changeConvertFormatQueueToolStripMenuItem.DropDownOpening += new System.EventHandler(this.changeConvertFormatQueueToolStripMenuItem_DropDownOpening);
            this.restartLinkQueueToolStripMenuItem.Name = "restartLinkQueueToolStripMenuItem";
            this.restartLinkQueueToolStripMenuItem.Text = "Retry";
            this.restartLinkQueueToolStripMenuItem.Click += new System.EventHandler(this.retryLinkToolStripMenuItem_Click);
            this.copyLinkQueueToolStripMenuItem.Name = "copyLinkQueueToolStripMenuItem";
            this.copyLinkQueueToolStripMenuItem.Text = "Copy link";
            this.copyLinkQueueToolStripMenuItem.Click += new System.EventHandler(this.copyLinkQueueToolStripMenuItem_Click);
            this.openDirectoryToolStripMenuItem.Name = "openDirectoryToolStripMenuItem";
            this.openDirectoryToolStripMenuItem.Text = "Open folder";
            this.openDirectoryToolStripMenuItem.Click += new System.EventHandler(this.openDirectoryToolStripMenuItem_Click);
            this.moveUpToolStripMenuItem.Image = global::Tube_Downloader.Properties.Resources.up1;
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Text = "Move up";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            this.moveDownToolStripMenuItem.Image = global::Tube_Downloader.Properties.Resources.down1;
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.Text = "Move down";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            this.clearSelectedQueueToolStripMenuItem.Name = "clearSelectedQueueToolStripMenuItem";
            this.clearSelectedQueueToolStripMenuItem.Text = "Clear selected";
            this.clearSelectedQueueToolStripMenuItem.Click += new System.EventHandler(this.clearSelectedQueueToolStripMenuItem_Click);
            this.clearAllQueueToolStripMenuItem.Name = "clearAllQueueToolStripMenuItem";
            this.clearAllQueueToolStripMenuItem.Text = "Clear all";
            this.clearAllQueueToolStripMenuItem.Click += new System.EventHandler(this.clearAllQueueToolStripMenuItem_Click);
            this.headersQueueToolStripMenuItem.Name = "headersQueueToolStripMenuItem";
            this.headersQueueToolStripMenuItem.Text = "Columns";
            // 
            // backgroundWorkerGetLinks
            // 
            this.backgroundWorkerGetLinks.WorkerReportsProgress = true;
            this.backgroundWorkerGetLinks.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerGetLinks_DoWork);
            this.backgroundWorkerGetLinks.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerGetLinks_ProgressChanged);
            this.backgroundWorkerGetLinks.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerGetLinks_RunWorkerCompleted);
            // 
            // backgroundWorkerGetBrowserlinks
            // 
            this.backgroundWorkerGetBrowserlinks.WorkerReportsProgress = true;
            this.backgroundWorkerGetBrowserlinks.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerGetBrowserlinks_DoWork);
            this.backgroundWorkerGetBrowserlinks.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerGetBrowserlinks_ProgressChanged);
            this.backgroundWorkerGetBrowserlinks.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerGetBrowserlinks_RunWorkerCompleted);
            // 
            // FormMain: initializeFormAndSettings appends the version to the title
            // 
            this.ClientSize = new System.Drawing.Size(574, 562);
            this.Controls.Add(this.splitContainerApplication);
            this.KeyPreview = true;
            this.Name = "FormMain";
            this.Text = System.Windows.Forms.Application.ProductName;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A list column with the Name the code looks it up by, and a plain English text that the
        /// translator replaces.
        /// </summary>
        private GlacialComponents.Controls.GlacialListView.GLVColumn newColumn(string name, string text, int width)
        {
            GlacialComponents.Controls.GlacialListView.GLVColumn column = new GlacialComponents.Controls.GlacialListView.GLVColumn();
            column.Name = name;
            column.Text = text;
            column.Width = width;
            return column;
        }

        /// <summary>
        /// Mono lays a toolbar out again when its size changes but not when only its layout style
        /// (splitContainerListView_DoubleClick) or the visibility of a button (start/stop,
        /// download/abort) does.
        /// </summary>
        private void toolStrip_LayoutChanged(object sender, System.EventArgs e)
        {
            if (sender is System.Windows.Forms.ToolStripItem)
                ((System.Windows.Forms.ToolStripItem)sender).Owner.PerformLayout();
            else
                ((System.Windows.Forms.ToolStrip)sender).PerformLayout();
        }

        #endregion
    }
}
