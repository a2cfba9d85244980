using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using ExtendedDotNET.Controls.Progress;
using GlacialComponents.Controls.GlacialListView;

namespace Tube_Downloader
{
    public partial class FormMain : Form
    {
        #region Controls

        private TabControl tabControl1;
        private TabPage tabPageSimple;
        private TabPage tabPageAdvanced;
        private FolderBrowserDialog folderBrowserDialog1;
        private GroupBox groupBoxLink2;
        private ComboBox comboBoxLink2;
        private GroupBox groupBoxConvertQuality;
        private GroupBox groupBoxConvertFormat;
        private ComboBox comboBoxConvertFormat;
        private GroupBox groupBoxDownloadFolder;
        private TextBox textBoxFolder;
        private Button buttonChange;
        private GroupBox groupBoxLink;
        private ComboBox comboBoxLink;
        private ComboBox comboBoxConvertQuality;
        private TextBox textBoxMessages;
        private Button buttonAddToLinks;
        private Button buttonStopAddLinks;
        private ContextMenuStrip contextMenuStripQueue;
        private ToolStripMenuItem clearSelectedQueueToolStripMenuItem;
        private ToolStripMenuItem clearAllQueueToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem moveUpToolStripMenuItem;
        private ToolStripMenuItem moveDownToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private GlacialComponents.Controls.GlacialListView.GlacialListView listViewQueue;
        private ToolStripMenuItem openDirectoryToolStripMenuItem;
        private ToolStripMenuItem restartLinkQueueToolStripMenuItem;
        private SplitContainer splitContainerListView;
        /// <summary>
        /// Both the ExtendedDotNET progress namespace and System.Windows.Forms are imported, and
        /// each has a ProgressBar type, so the unqualified name would be ambiguous. The full name
        /// picks the ExtendedDotNET control.
        /// </summary>
        private ExtendedDotNET.Controls.Progress.ProgressBar progressBarDownload;
        private ExtendedDotNET.Controls.Progress.ProgressBar progressBarAddLinks;
        private ToolStripMenuItem changeConvertFormatQueueToolStripMenuItem;
        private ToolStripMenuItem changeConvertQualityQueueToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem copyLinkQueueToolStripMenuItem;
        private ContextMenuStrip contextMenuStripLinks;
        private ToolStripMenuItem changeConvertQualityToolStripMenuItem;
        private ToolStripMenuItem changeConvertFormatToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem copyLinkToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem getFirefoxLinksToolStripMenuItem;
        private ToolStripMenuItem getInternetExplorerLinksToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem clearAllToolStripMenuItem;
        private ToolStripMenuItem clearSelectedToolStripMenuItem;
        private GlacialComponents.Controls.GlacialListView.GlacialListView listViewLinks;
        private SplitContainer splitContainerAdvancedDownload;
        private SplitContainer splitContainerSimple;
        private ToolStripMenuItem changeDownloadFolderQueueToolStripMenuItem;
        private ToolStripMenuItem moveSelectedToYouTubeLinksToolStripMenuItem;
        private ToolStripMenuItem moveAllToYouTubeLinksToolStripMenuItem;
        private ToolStripMenuItem moveSelectedToDownloadToolStripMenuItem;
        private ToolStripMenuItem moveAllToDownloadToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator6;
        private ToolTip toolTipButton;
        private Button buttonAddToQueue;
        private Panel panelAddToListViewButtons;
        private PictureBox pictureBoxAdvertisement;
        private SplitContainer splitContainerApplication;
        private GroupBox groupBoxDownload;
        private GroupBox groupBoxLinks;
        private Button buttonAbout;
        private Button buttonHelp;
        private Button buttonSettings;
        private ToolStripMenuItem changeDownloadFolderToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem headersToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem headersQueueToolStripMenuItem;
        private ToolStrip toolStripLinks;
        private ToolStripButton buttonFirefox;
        private ToolStripButton buttonIExplorer;
        private ToolStripButton buttonAdd;
        private ToolStripButton buttonAddAll;
        private ToolStripButton buttonGet;
        private ToolStripButton buttonGetAll;
        private SplitContainer splitContainerLinks;
        private ToolStrip toolStripDownload;
        private ToolStripButton buttonMoveUp;
        private ToolStripButton buttonMoveDown;
        private ToolStripButton buttonStart;
        private ToolStripButton buttonStop;
        private SplitContainer splitContainerDownload;
        private GroupBox groupBoxDownloadQuality;
        private ComboBox comboBoxDownloadQuality;
        private PictureBox pictureBoxVideo;
        private SplitContainer splitContainer1;
        private ToolStrip toolStripSimpleView;
        private ToolStripButton buttonDownload;
        private ToolStripButton buttonAbort;
        private RichTextBox textBoxVideoInformation;
        private ToolStripButton buttonGetVideoInfo;
        private Panel panel1;
        private ToolStripButton buttonGetVideoImage;
        private ToolStripMenuItem changeDownloadQualityToolStripMenuItem;
        private ToolStripMenuItem changeDownloadQualityQueueToolStripMenuItem;
        /// <summary>
        /// When RunWorkerAsync is called from the UI thread, the ProgressChanged and
        /// RunWorkerCompleted handlers run on the UI thread, while DoWork runs on a pool thread and
        /// must not touch controls.
        /// </summary>
        private BackgroundWorker backgroundWorkerGetLinks;
        private BackgroundWorker backgroundWorkerGetBrowserlinks;
        private TabPage tabPageBrowser;
        private WebBrowser webBrowser1;
        private ToolStrip toolStripSimpleViewOp;
        private ToolStripButton toolStripButtonSimpleView;
        private ToolStripButton toolStripButtonDownloadNow;
        private ToolStripContainer toolStripContainer1;
        private ToolStrip toolStripAdvancedView;
        private ToolStripButton toolStripButtonAdvancedView;
        private ToolStripButton toolStripButtonAddToLinks;
        private ToolStripButton toolStripButtonAddToQueue;
        private ToolStripProgressBar toolStripProgressBarDownloadSimple;
        private ToolStripLabel toolStripLabelDownloadProgressSimple;
        private ToolStripLabel toolStripLabelAddProgressAdvanced;
        private ToolStripProgressBar toolStripProgressBarAddAdvanced;
        private ToolStrip toolStripBrowser;
        private ToolStripButton toolStripButtonYouTube;
        private ToolStripButton toolStripButtonGoogle;
        private ToolStripButton toolStripButtonBack;
        private ToolStripButton toolStripButtonForward;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripLabel toolStripLabelBrowser;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripLabel toolStripLabelSimpleView;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripLabel toolStripLabelAdvanced;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripLabel toolStripLabelDownloadProgressAdvanced;
        private ToolStripProgressBar toolStripProgressBarDownloadAdvanced;
        private Button buttonUpdate;

        #endregion

        #region Fields and Properties

        /// <summary>
        /// Saves path to media files, which we want to delete after application ends. Close().
        /// Only the simple download function does this.
        /// </summary>
        private List<string> extraVideoFiles;

        public Settings appSettings;

        /// <summary>
        /// Settings window.
        /// </summary>
        private FormSettings settingsWindow;

        /// <summary>
        /// Object for the simple download function.
        /// </summary>
        private VideoDownloadYouTube simpleDownload;

        /// <summary>
        /// Here we save the media file informations, when we use the simple download function.
        /// </summary>
        private List<VideoDownload.videoInfoStruct> simpleDVInfo;

        /// <summary>
        /// Thread that gets opened, when the user uses the simple download function.
        /// </summary>
        private Thread simpleDownloadThread;

        /// <summary>
        /// Delegate to change the form controls when the download is finished, or catches an exception.
        /// Only for the simple download.
        /// </summary>
        private changeControls changeControlsForDownloadFinish;

        /// <summary>
        /// Delegate to change the ProgressBar for the simple download function.
        /// </summary>
        private changeProgress changeProgressBarD;

        /// <summary>
        /// Object with download information, so we can start the QueueDownload function.
        /// </summary>
        private VideoInfoList queue;

        /// <summary>
        /// Object with information for the listview with links from browser or textbox.
        /// </summary>
        private VideoInfoList linksInfo;

        /// <summary>
        /// Kept apart from simpleDownload, so the simple download and the queue each hold their own
        /// download object.
        /// </summary>
        private VideoDownloadYouTube advancedDownload;

        /// <summary>
        /// Thread that gets opened, when the user uses the Queue function.
        /// </summary>
        private Thread queueThread;

        /// <summary>
        /// Value of where we are with the downloads, in the Queue function.
        /// </summary>
        private int currentQueuePozition;

        private bool stopAndClearAll;
        private bool stopAndClearSelected;
        private bool stopAndReplaceLinks;
        private bool stopAndReplaceQueue;
        private bool stopAndMoveToLinks;
        private bool stopAddLink;
        private bool queueDownloading;

        /// <summary>
        /// Delegate to change enable the download toolStrip item in the download split container.
        /// </summary>
        private changeValue enableToolStripDownloadButton;

        /// <summary>
        /// Delegate to change text in the message textBox.
        /// </summary>
        private addTextBoxText addMessageToTextBoxMessagesD;

        /// <summary>
        /// Delegate to change subItem text in the listView ListViewQueue.
        /// </summary>
        private changeListViewSubItemProgress changeListViewQueueProgressD;

        /// <summary>
        /// Delegate to scroll to a selected item in the listView ListViewQueue.
        /// </summary>
        private scrollToListViewItem scrollToQueueListViewItemD;

        /// <summary>
        /// Delegate to change item subitem when we use the Queue function and we catch an exception, connection timeout or the video has no aduio stream...
        /// </summary>
        private scrollToListViewItem changeConvertQualityInListViewD;

        /// <summary>
        /// Windows Forms controls may only be changed on the thread that created them. Code running
        /// on simpleDownloadThread or queueThread therefore has to reach the list views through
        /// delegates like these, passed to Invoke or BeginInvoke, rather than touching the controls
        /// directly.
        /// </summary>
        private changeListViewItems replaceLinksListViewItemsD;
        private changeListViewItems replaceQueueListViewItemsD;
        private changeListViewItems moveQueueListViewItemsD;
        private changeListViewItems clearQueueListViewItemsD;

        /// <summary>
        /// Delegate to change link and initialize in the simple download function.
        /// </summary>
        private changeValue initialize;

        #endregion

        /// <summary>
        /// Holds the non-visual components registered with the form's container, so Dispose can
        /// release them together.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This is the standard Windows Forms dispose pattern. It is called with disposing true
        /// from Dispose() and with false from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false this runs from the finalizer, where other managed objects
            // may already be finalized, so the container is only released when disposing is true.
            // The null check covers a form whose components container was never assigned.
            if (disposing && (components != null))
            {
                // Releases every component registered in the container, not only child controls.
                components.Dispose();
            }
            // Always called, even when components is null, so the window handle and the controls
            // in the Controls collection are still released by the base Form.
            base.Dispose(disposing);
        }
    }
}
