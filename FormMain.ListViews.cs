/*
 * Collects video links from the tabs of a running Firefox or Internet Explorer and keeps the two
 * GlacialListView grids (the links list and the download queue) in step with their data. A browser
 * request builds a list whose first element is the process name, and
 * backgroundWorkerGetBrowserlinks carries it as a header through the work, progress and completion
 * steps. When links are found, they go on to backgroundWorkerGetLinks with "listViewLinks" as the
 * new header. The grid helpers find rows by the string form of their Tag and find cells by column
 * name. They map the shown, translated status text back to an ItemStatus. Embedded combo boxes
 * store the chosen download quality in linksInfo or queue at the same row index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using ExtendedDotNET.Controls.Progress;
using GlacialComponents.Controls.GLVCommon;
using GlacialComponents.Controls.GlacialListView;
using System.Media;
using ProgressBar = ExtendedDotNET.Controls.Progress.ProgressBar;

namespace Tube_Downloader
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Starts the same link collection as the browser menu items, once for each browser turned
        /// on in the settings.
        /// </summary>
        private void addBrowserLinks()
        {         
            // Firefox is started before Internet Explorer. Both use the same worker, so when both
            // are enabled the second request finds it busy and says so.
            if (appSettings.firefoxLinks)
                getFirefoxLinksToolStripMenuItem_Click(this, EventArgs.Empty);
            
            if (appSettings.iexploreLinks)
                getInternetExplorerLinksToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Keeps the first copy of each string in its original order; for example ["a","b","a"]
        /// gives ["a","b"]. Contains scans the new list each time, so the work grows with the
        /// square of the count.
        /// </summary>
        private List<string> getListWithNoDuplicates(List<string> list)
        {
            List<string> listNoDup = new List<string>();

            foreach(string text in list)
            {
                if(!listNoDup.Contains(text))
                    listNoDup.Add(text);
            }

            return listNoDup;
        }

        /// <summary>
        /// The argument's first element is the browser process name, placed there by getTabLinks.
        /// It is taken off before the loop and put back at the front of the result, so the
        /// completion handler can tell which browser finished.
        /// </summary>
        private void backgroundWorkerGetBrowserlinks_DoWork(object sender, DoWorkEventArgs e)
        {
            List<string> urlList = (List<string>)e.Argument;
            
            string processName = urlList[0];
            urlList.RemoveAt(0);
            List<string> result = new List<string>();

            for (int i = 0; i < urlList.Count; i++)
            {
                // The percent is an integer division, so it is whole; with 3 URLs the steps are
                // 0, 33 and 66, and 100 is never reported from here.
                backgroundWorkerGetBrowserlinks.ReportProgress(i * 100 / urlList.Count, urlList[i]);

                // A direct site link is kept as it is when getMainYouTubeLink is set. If that flag
                // is off, the link is expanded through getVideosLinks. Any other link is expanded
                // too, unless browserOptions is onlyYouTubeLinks, in which case it is dropped.
                if (advancedDownload.isRequestedSiteLink(urlList[i]) && (appSettings.getMainYouTubeLink))
                    result.Add(urlList[i]);
                else if((advancedDownload.isRequestedSiteLink(urlList[i]) && !appSettings.getMainYouTubeLink) || (!advancedDownload.isRequestedSiteLink(urlList[i]) && appSettings.browserOptions != Settings.GetBrowserLinksOptions.onlyYouTubeLinks))
                {
                    // If expanding one URL throws, only that URL's links are lost and the loop
                    // goes on with the next tab.
                    try
                    {
                        foreach (string text in advancedDownload.getVideosLinks(urlList[i]))
                            result.Add(text);
                    }
                    catch { }
                }
                
                // The stop flag is checked once per URL, after that URL is handled. A stop
                // discards everything collected and returns only the process name, which the
                // completion handler reads as "nothing found".
                if(stopAddLink)
                {
                    backgroundWorkerGetBrowserlinks.ReportProgress(-1, appSettings.translate.translateMessage("get "+processName+" links stopped"));
                    // The flag is cleared here so the next run does not stop at once.
                    stopAddLink = false;
                    result.Clear();
                    result.Add(processName);
                    e.Result = result;
                    return;
                }

                // With onlyFirstYouTubeLink the loop ends after the first URL, whatever that URL
                // produced.
                if (appSettings.browserOptions == Settings.GetBrowserLinksOptions.onlyFirstYouTubeLink)
                    break;
            }
            
            result.Insert(0, processName);
            // Duplicates are removed after the process name is back at index 0, so the header
            // stays first.
            e.Result = getListWithNoDuplicates(result);
        }

        /// <summary>
        /// A percentage of -1 is a signal from DoWork that carries a message in UserState instead
        /// of a progress value.
        /// </summary>
        private void backgroundWorkerGetBrowserlinks_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == -1)
                LogFile.writeTextBox((string)e.UserState, textBoxMessages);
            else
            {
                // Any other value is a whole percent from 0 to 99 and sets both progress bars to
                // the same value.
                progressBarAddLinks.MainColor = Color.SteelBlue;
                progressBarAddLinks.Value = e.ProgressPercentage;
                toolStripProgressBarAddAdvanced.ForeColor = Color.SteelBlue;
                toolStripProgressBarAddAdvanced.Value = e.ProgressPercentage;
            }
        }

        private void backgroundWorkerGetBrowserlinks_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Element 0 of the result is still the process name here, so it names the browser in
            // the "finished" log line.
            LogFile.writeToTextBoxAndLogFile(appSettings.translate.translateMessageForLogFile("get "+((List<string>)e.Result)[0]+" links finished"),
                appSettings.translate.translateMessage("get " + ((List<string>)e.Result)[0] + " links finished"), textBoxMessages);

            List<string> result = (List<string>)e.Result;
            // Only URLs remain after this. After a stop, or when nothing matched, the list is
            // empty.
            result.RemoveAt(0); // remove processName
            // With no links, the add-links controls are put back at once. Otherwise they stay in
            // their busy state while the second worker runs.
            if (result == null || result.Count <= 0)
                setControlsForAddLinksFinish();
            else
            {
                LogFile.writeTextBox(appSettings.translate.translateMessage("add links to list"), textBoxMessages);
                // Like the browser worker, backgroundWorkerGetLinks takes its target as the first
                // element; here it is the name of the links grid.
                result.Insert(0, "listViewLinks");
                backgroundWorkerGetLinks.RunWorkerAsync(result);
            }
        }

        /// <summary>
        /// Works only when at least one process with this name is running. The name is put in front
        /// of the URL list and travels with it through the worker.
        /// </summary>
        private void getTabLinks(string processName, List<string> urlList)
        {
            if (Process.GetProcessesByName(processName).Length > 0)
            {
                // This runs before the start attempt, so a request that is then dropped as
                // "already adding" has still reset stopAddLink and both progress bars.
                setControlsForAddLinks();
                urlList.Insert(0, processName);
                // RunWorkerAsync throws while the worker is still busy; the new request is then
                // dropped with a message, and the current run continues.
                try
                {
                    backgroundWorkerGetBrowserlinks.RunWorkerAsync(urlList);
                }
                catch
                {
                    LogFile.writeTextBox(appSettings.translate.translateMessage("already adding"), textBoxMessages);
                }
            }
            else
                LogFile.writeTextBox(appSettings.translate.translateMessage(processName + " not running"), textBoxMessages);
        }


        /// <summary>
        /// Shows the browser name in comboBoxLink2 and asks for the tab URLs of the "iexplore"
        /// process.
        /// </summary>
        private void getInternetExplorerLinksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LogFile.writeToTextBoxAndLogFile(appSettings.translate.translateMessageForLogFile("get iexplore links"), appSettings.translate.translateMessage("get iexplore links"), textBoxMessages);
            comboBoxLink2.Text = "Internet Explorer";
            getTabLinks("iexplore", VideoDownload.getIExplorerUrlList());
            
        }

        /// <summary>
        /// Same as the Internet Explorer handler, but for the "firefox" process.
        /// </summary>
        private void getFirefoxLinksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LogFile.writeToTextBoxAndLogFile(appSettings.translate.translateMessageForLogFile("get firefox links"), appSettings.translate.translateMessage("get firefox links"), textBoxMessages);
            comboBoxLink2.Text = "Firefox";
            getTabLinks("firefox", VideoDownload.getFirefoxUrlList());
        }

        /// <summary>
        /// Linear search by Tag text. Each item needs a non-null Tag, because ToString on a null
        /// Tag throws.
        /// </summary>
        private bool listViewItemExists(string tag, GlacialListView gl)
        {
            foreach (GLVItem i in gl.Items)
            {
                if (i.Tag.ToString() == tag)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True only for the Downloading and Converting states. The status is read from the item's
        /// cell in listViewQueue.
        /// </summary>
        private bool isItemDownloadingOrConverting(GLVItem item)
        {
            if (getItemStatus(item) == ItemStatus.Downloading || getItemStatus(item) == ItemStatus.Converting)
                return true;
            return false;
        }

        /// <summary>
        /// Same test by row index in listViewQueue.
        /// </summary>
        private bool isItemDownloadingOrConverting(int index)
        {
            if (getItemStatus(index) == ItemStatus.Downloading || getItemStatus(index) == ItemStatus.Converting)
                return true;
            return false;
        }

        /// <summary>
        /// The first queue row whose Tag matches decides the answer. When no row matches, the
        /// result is false.
        /// </summary>
        private bool isItemDownloadingOrConverting(string tag)
        {
            foreach (GLVItem i in listViewQueue.Items)
            {
                if (i.Tag.ToString() == tag)
                {
                    if (getItemStatus(i) == ItemStatus.Downloading || getItemStatus(i) == ItemStatus.Converting)
                        return true;
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// The status cell holds translated text, so it is first turned back into a message id. For
        /// example, if the current language shows "downloading" as some other word, the dictionary
        /// returns "downloading" and the result is ItemStatus.Downloading. An empty cell counts as
        /// NoProgress. Any id not handled here becomes Error.
        /// </summary>
        private ItemStatus getItemStatus(GLVItem item)
        {
            string status = appSettings.translate.getMessageIdFromDictionary(item.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text);

            if (status == "downloading")
                return ItemStatus.Downloading;
            else if (status == "converting")
                return ItemStatus.Converting;
            else if (status == "done")
                return ItemStatus.Done;
            else if (status == "no progress" || status == "")
                return ItemStatus.NoProgress;
            else
                return ItemStatus.Error;
        }


        /// <summary>
        /// Same mapping as the GLVItem overload, for a row index in listViewQueue.
        /// </summary>
        private ItemStatus getItemStatus(int index)
        {
            string status = appSettings.translate.getMessageIdFromDictionary(listViewQueue.Items[index].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text);

            if (status == "downloading")
                return ItemStatus.Downloading;
            else if (status == "converting")
                return ItemStatus.Converting;
            else if (status == "done")
                return ItemStatus.Done;
            else if (status == "no progress" || status == "")
                return ItemStatus.NoProgress;
            else
                return ItemStatus.Error;
        }

        /// <summary>
        /// Returns the row's position in the grid, or -1 when no Tag matches.
        /// </summary>
        private int getListViewItemIndex(string tag, GlacialListView gl)
        {
            foreach (GLVItem i in gl.Items)
            {
                if (i.Tag.ToString() == tag)
                    return gl.Items.IndexOf(i);
            }

            return -1;
        }

        /// <summary>
        /// The column is found by name, so this works while columns are hidden.
        /// </summary>
        private GLVSubItem getListViewSubItem(GlacialListView list, int index, string column)
        {
            return list.Items[index].SubItems[list.Columns.GetColumnIndex(column)];
        }

        /// <summary>
        /// The row position comes from listViewQueue.Items, while the column index comes from list.
        /// </summary>
        private GLVSubItem getListViewSubItem(GlacialListView list, GLVItem item, string column)
        {
            return list.Items[listViewQueue.Items.IndexOf(item)].SubItems[list.Columns.GetColumnIndex(column)];
        }

        /// <summary>
        /// Returns "" for a bad row, an unknown column or a cell with no embedded control, because
        /// any exception here gives the empty string.
        /// </summary>
        private string getListViewControlText(GlacialListView glv, int item ,string column)
        {
            try
            {
                return glv.Items[item].SubItems[glv.Columns.GetColumnIndex(column)].Control.Text;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Puts the add-links area into its busy state: stopAddLink is cleared, the add buttons are
        /// swapped for the stop button, and the bars are reset to a 0 to 100 range. DoEvents lets
        /// the form repaint before the worker starts.
        /// </summary>
        private void setControlsForAddLinks()
        {
            stopAddLink = false;
            comboBoxLink2.Enabled = false;
            buttonAddToLinks.Visible = false;
            buttonAddToQueue.Visible = false;
            buttonStopAddLinks.Visible = true;
            progressBarAddLinks.Value = 0;
            progressBarAddLinks.Maximum = 100;
            toolStripProgressBarAddAdvanced.Value = 0;
            Application.DoEvents();
        }

        /// <summary>
        /// Reverses setControlsForAddLinks and returns the bars to zero.
        /// </summary>
        private void setControlsForAddLinksFinish()
        {
            comboBoxLink2.Enabled = true;
            buttonAddToLinks.Visible = true;
            buttonAddToQueue.Visible = true;
            buttonStopAddLinks.Visible = false;
            progressBarAddLinks.Value = 0;
            toolStripProgressBarAddAdvanced.Value = 0;
            Application.DoEvents();
        }

        /// <summary>
        /// Must run while the translator still knows the old language. Status text is translated
        /// too, so getItemStatus can still map it back to an id afterwards.
        /// </summary>
        private void changeQueueListViewItemsLanguage()
        {
            for (int i = 0; i < listViewQueue.Items.Count; i++)
            {
                listViewQueue.Items[i].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderConvertFormat")].Text = 
                    appSettings.translate.translateFormatFromOldLangToNewLang(listViewQueue.Items[i].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderConvertFormat")].Text);
                listViewQueue.Items[i].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderConvertQuality")].Text =
                    appSettings.translate.translateQualityFromOldLangToNewLang(listViewQueue.Items[i].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderConvertQuality")].Text);
                listViewQueue.Items[i].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text =
                    appSettings.translate.translateMessageFromOldLangToNewLang(listViewQueue.Items[i].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text);
            }
        }

        /// <summary>
        /// The links grid has no status column, so only the format and quality cells are
        /// translated.
        /// </summary>
        private void changeLinksListViewItemsLanguage()
        {
            for (int i = 0; i < listViewLinks.Items.Count; i++)
            {
                listViewLinks.Items[i].SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderConvertFormat2")].Text =
                    appSettings.translate.translateFormatFromOldLangToNewLang(listViewLinks.Items[i].SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderConvertFormat2")].Text);
                listViewLinks.Items[i].SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderConvertQuality2")].Text =
                    appSettings.translate.translateQualityFromOldLangToNewLang(listViewLinks.Items[i].SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderConvertQuality2")].Text);
            }
        }

        /// <summary>
        /// Switches between a side-by-side and a stacked layout of the two grids. The splitter goes
        /// to the middle of the new axis; for example, a width of 800 puts it at 400. The arrow
        /// images point from one grid toward the other.
        /// </summary>
        private void splitContainerListView_DoubleClick(object sender, EventArgs e)
        {
            if (splitContainerListView.Orientation == Orientation.Horizontal)
            {
                splitContainerListView.Orientation = Orientation.Vertical;
                splitContainerListView.SplitterDistance = splitContainerListView.Size.Width / 2;

                buttonAdd.Image = Properties.Resources.right;
                buttonAddAll.Image = Properties.Resources.right2;
                buttonGet.Image = Properties.Resources.left;
                buttonGetAll.Image = Properties.Resources.left2;

                // Each grid's toolbar moves to a 28-pixel strip at the bottom in this layout, and
                // to the right side in the other one, so the toolbars run across the long edge.
                splitContainerLinks.Orientation = Orientation.Horizontal;
                splitContainerLinks.SplitterDistance = splitContainerLinks.Height - 28;
                toolStripLinks.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;

                splitContainerDownload.Orientation = Orientation.Horizontal;
                splitContainerDownload.SplitterDistance = splitContainerDownload.Height - 28;
                toolStripDownload.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            }
            else
            {
                splitContainerListView.Orientation = Orientation.Horizontal;
                splitContainerListView.SplitterDistance = splitContainerListView.Size.Height / 2;

                buttonAdd.Image = Properties.Resources.down;
                buttonAddAll.Image = Properties.Resources.down2;
                buttonGet.Image = Properties.Resources.up;
                buttonGetAll.Image = Properties.Resources.up2;

                splitContainerLinks.Orientation = Orientation.Vertical;
                splitContainerLinks.SplitterDistance = splitContainerLinks.Width - 28;
                toolStripLinks.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;

                splitContainerDownload.Orientation = Orientation.Vertical;
                splitContainerDownload.SplitterDistance = splitContainerDownload.Width - 28;
                toolStripDownload.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            }
        }

        /// <summary>
        /// Shows the text of the row under the mouse as a tooltip on whichever grid raised the
        /// event.
        /// </summary>
        private void listView_MouseMove(object sender, MouseEventArgs e)
        {
            if (sender.GetType() == typeof(GlacialListView) && ((GlacialListView)sender).Items.Count > 0)
            {
                if ((GlacialListView)sender == listViewLinks)
                {
                    GLVItem item = listViewLinks.GetItemAt(e.X, e.Y);

                    if (item == null)
                        toolTipButton.SetToolTip(listViewLinks, "");
                    else if (toolTipButton.GetToolTip(listViewLinks) != item.Text)
                    {
                        toolTipButton.SetToolTip(listViewLinks, item.Text);
                    }
                }
                else if ((GlacialListView)sender == listViewQueue)
                {
                    GLVItem item = listViewQueue.GetItemAt(e.X, e.Y);

                    if (item == null)
                        toolTipButton.SetToolTip(listViewQueue, "");
                    else if (toolTipButton.GetToolTip(listViewQueue) != item.Text)
                    {
                        toolTipButton.SetToolTip(listViewQueue, item.Text);
                    }
                }
            }
            else
                toolTipButton.SetToolTip(listViewLinks, "");
        }

        /// <summary>
        /// Turns on the embedded progress bar of rows that are downloading or converting. It turns
        /// the bar off when the row is in another state, or when the progress cell has no Tag. The
        /// flag is written only when it has to change.
        /// </summary>
        private void listViewQueue_BeforeDrawRow(object source, GLVDrawArgs args)
        {
            if (isItemDownloadingOrConverting(args.Item) && args.Item.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].DisableEmbeddedControl)
            {
                args.Item.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].DisableEmbeddedControl = false;
            }
            else if ((!isItemDownloadingOrConverting(args.Item) || args.Item.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].Tag == null) && !args.Item.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].DisableEmbeddedControl)
                args.Item.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].DisableEmbeddedControl = true;            
        }


        /// <summary>
        /// Only controls of exactly type GComboBox are hooked, so each quality combo box added to
        /// the grid saves its choice when its list closes.
        /// </summary>
        private void listViewLinks_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control.GetType() == typeof(GComboBox))
                ((GComboBox)e.Control).DropDownClosed += new EventHandler(downloadQualityListViewLinksComboBox_DropDownClosed);
        }

        private void listViewQueue_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control.GetType() == typeof(GComboBox))
                ((GComboBox)e.Control).DropDownClosed += new EventHandler(downloadQualityListViewQueueComboBox_DropDownClosed);
        }

        /// <summary>
        /// Closing any one combo box saves every row. Row i of listViewLinks is matched to
        /// linksInfo.list[i] by position. The shown text is turned into a quality name and then
        /// into a quality id.
        /// </summary>
        void downloadQualityListViewLinksComboBox_DropDownClosed(object sender, EventArgs e)
        {
            for (int i = 0; i < linksInfo.list.Count; i++)
            {
                try
                {
                    // If any step throws for a row, that row is skipped and its stored quality
                    // stays as it was.
                    linksInfo.setListItemDownloadQuality(i, VideoDownloadYouTube.downloadQualityStruct.getDownloadQualityFromName(getDQNameFromComboBoxItem(getListViewControlText(listViewLinks, i, "ColumnHeaderDownloadQuality2"))).qualityID);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Same as the links version, for the queue grid and queue.list.
        /// </summary>
        void downloadQualityListViewQueueComboBox_DropDownClosed(object sender, EventArgs e)
        {
            for (int i = 0; i < queue.list.Count; i++)
            {
                try
                {
                    queue.setListItemDownloadQuality(i, VideoDownloadYouTube.downloadQualityStruct.getDownloadQualityFromName(getDQNameFromComboBoxItem(getListViewControlText(listViewQueue, i, "ColumnHeaderDownloadQuality"))).qualityID);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Fills the combo box with the qualities available for the row's video and selects the one
        /// already stored. The row found by Tag in listViewLinks is used as an index into
        /// linksInfo.list, so both must be in the same order.
        /// </summary>
        private void listViewLinks_EmbeddedControlShow(object source, GLVBeforeEditEventArgs args)
        {
            GComboBox c = (GComboBox)args.Control;

            if (c != null)
            {
                c.DropDownStyle = ComboBoxStyle.DropDownList;
                c.Items.Clear();

                foreach (VideoDownloadYouTube.downloadQualityStruct dq in VideoDownloadYouTube.getAvailableDownloadQualitys(linksInfo.list[getListViewItemIndex(args.Item.Tag.ToString(), listViewLinks)]))
                {
                    c.Items.Add(createDQComboBoxText(dq));
                    
                    if (dq.qualityID == linksInfo.list[getListViewItemIndex(args.Item.Tag.ToString(), listViewLinks)].downloadQuality)
                        c.Text = createDQComboBoxText(dq);
                }

                if (c.Items.Count > 0)
                {
                    // When nothing was selected, the quality from the settings is used, if the
                    // combo box offers it. The result is shown and stored. When
                    // getAvailableQualityFromComboBox returns nullDQ, the combo box stays empty.
                    if (c.Text == "")
                    {
                        VideoDownloadYouTube.downloadQualityStruct preferentialDQ = getAvailableQualityFromComboBox(VideoDownloadYouTube.downloadQualityStruct.getDownloadQualityFromId(appSettings.downloadQuality), c);

                        if (preferentialDQ.qualityID != VideoDownloadYouTube.downloadQualityStruct.nullDQ.qualityID)
                        {
                            c.Text = createDQComboBoxText(preferentialDQ);
                            linksInfo.setListItemDownloadQuality(getListViewItemIndex(args.Item.Tag.ToString(), listViewLinks), preferentialDQ.qualityID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This grid has two embedded controls: the quality combo box and the progress bar. The
        /// column index decides which one is being shown.
        /// </summary>
        private void listViewQueue_EmbeddedControlShow(object source, GLVBeforeEditEventArgs args)
        {
            if (args.Column == listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality"))
            {
                GComboBox c = (GComboBox)args.Control;

                if (c != null)
                {                    
                    c.DropDownStyle = ComboBoxStyle.DropDownList;
                    c.Items.Clear();

                    foreach (VideoDownloadYouTube.downloadQualityStruct dq in VideoDownloadYouTube.getAvailableDownloadQualitys(queue.list[getListViewItemIndex(args.Item.Tag.ToString(), listViewQueue)]))
                    {
                        c.Items.Add(createDQComboBoxText(dq));

                        if (dq.qualityID == queue.list[getListViewItemIndex(args.Item.Tag.ToString(), listViewQueue)].downloadQuality)
                            c.Text = createDQComboBoxText(dq);
                    }
                    
                    if (c.Items.Count > 0)
                    {
                        if (c.Text == "")
                        {
                            VideoDownloadYouTube.downloadQualityStruct preferentialDQ = getAvailableQualityFromComboBox(VideoDownloadYouTube.downloadQualityStruct.getDownloadQualityFromId(appSettings.downloadQuality), c);

                            if (preferentialDQ.qualityID != VideoDownloadYouTube.downloadQualityStruct.nullDQ.qualityID)
                            {
                                c.Text = createDQComboBoxText(preferentialDQ);
                                queue.setListItemDownloadQuality(getListViewItemIndex(args.Item.Tag.ToString(), listViewQueue), preferentialDQ.qualityID);
                            }
                        }
                    }


                    // Quality can only be changed before the item has started. Once it is
                    // downloading, converting, done or in error, the combo box is disabled.
                    if (getItemStatus(args.Item) == ItemStatus.NoProgress)
                        c.Enabled = true;
                    else
                        c.Enabled = false;
                }
            }
            else
            {
                // Any other column is treated as the progress bar. The bar is lime while
                // downloading and orange while converting, and its value is the progress cell text
                // read as a whole number.
                try
                {
                    if (getItemStatus(args.Item) == ItemStatus.Downloading)
                        ((ProgressBar)args.Control).MainColor = Color.Lime;
                    else if (getItemStatus(args.Item) == ItemStatus.Converting)
                        ((ProgressBar)args.Control).MainColor = Color.Orange;

                    ((ProgressBar)args.Control).Maximum = 100;
                    ((ProgressBar)args.Control).ProgressBarStyle = ProgressStyle.ProgressBar;
                    ((ProgressBar)args.Control).Value = Convert.ToInt32(args.Item.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].Text);
                }
                catch (Exception e)
                { LogFile.writeLogFile(e.Message ,e.GetType().ToString()); }
            }
        }

        /// <summary>
        /// Maps a shown header text to the column's name. When no header has this text, the result
        /// is "".
        /// </summary>
        private string getColumnNameByText(string text, GlacialListView glv)
        {
            foreach (GLVColumn gr in glv.Columns)
            {
                if (gr.Text == text)
                    return gr.Name;
            }
            return "";
        }

        /// <summary>
        /// A column is found by comparing its header text with the menu item's text, so the two
        /// must stay equal, also after a language change. Which grid is meant comes from the name
        /// of the context menu that owns the item's parent.
        /// </summary>
        private void columnHeader_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem toolStripItem = (ToolStripMenuItem)sender;

                if (toolStripItem.OwnerItem.Owner.Name == "contextMenuStripLinks")
                {
                    if (toolStripItem.Checked)
                        listViewLinks.Columns[getColumnNameByText(toolStripItem.Text, listViewLinks)].Visible = true;
                    else
                        listViewLinks.Columns[getColumnNameByText(toolStripItem.Text, listViewLinks)].Visible = false;

                    listViewLinks.Update();
                }
                else if (((ToolStripMenuItem)sender).OwnerItem.Owner.Name == "contextMenuStripQueue")
                {
                    if (toolStripItem.Checked)
                        listViewQueue.Columns[getColumnNameByText(toolStripItem.Text, listViewQueue)].Visible = true;
                    else
                        listViewQueue.Columns[getColumnNameByText(toolStripItem.Text, listViewQueue)].Visible = false;

                    listViewQueue.Update();
                }
            }
            catch (Exception ex) { LogFile.writeLogFile(ex.Message); }
        }

        /// <summary>
        /// Adds six empty cells so that every links column has a subitem before cells are filled by
        /// column name.
        /// </summary>
        private GLVItem addListViewLinksSubItemsToItem(GLVItem gli, VideoDownload.videoInfoStruct videoInfo)
        {
            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());
            // The thumbnail is stored under the video id, but its index is looked up by the item's
            // Tag, so it shows only when the Tag equals videoID. Otherwise IndexOfKey gives -1.
            listViewLinks.ImageList.Images.Add(videoInfo.videoID, videoInfo.videoImage);
            gli.SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderTitle2")].Text = videoInfo.videoTitle;
            gli.SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderTitle2")].ImageIndex = listViewLinks.ImageList.Images.IndexOfKey(gli.Tag.ToString());
            gli.SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderTime2")].Text = videoInfo.videoTime;
            // Format and quality are stored in translated form; changeLinksListViewItemsLanguage
            // rewrites them when the language changes.
            gli.SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderConvertQuality2")].Text = appSettings.translate.translateQuality(videoInfo.convertQuality);
            gli.SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderConvertFormat2")].Text = appSettings.translate.translateFormat(videoInfo.convertFormat);
            gli.SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderDownloadFolder2")].Text = videoInfo.fileFolder;
            // Returns the same item it was given, now filled in.
            return gli;
        }
    }
}
