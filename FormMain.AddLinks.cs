/*
 * Moves videos between the links list and the download queue of the main form. Each row in these
 * GlacialListView views is backed by the entry at the same index in linksInfo.list or queue.list.
 * Links come from the link box, a dropped browser link or a web page. A single site link is
 * resolved at once on the UI thread. Page links go through backgroundWorkerGetLinks: its DoWork
 * builds the rows and its ProgressChanged adds them. Buttons and drags between the two views move
 * the selected rows across, asking first when an entry would overwrite one already there, and
 * queueThread is suspended around most changes to the queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;

namespace Tube_Downloader
{
    public partial class FormMain : Form
    {
        #region Links Functions

        /// <summary>
        /// Resolves a link to video info. Unless a row with the same video ID is already in
        /// listViewLinks, it stamps the info with the current download and convert settings and the
        /// download folder, appends it to linksInfo.list and returns the built row. The caller must
        /// add the row as the last item so the list and view indexes match. A null result means no
        /// video was found or it is already listed, and nothing was appended.
        /// </summary>
        private GLVItem getItemToAddToListViewLinks(string link)
        {
            VideoDownload.videoInfoStruct videoInfo = advancedDownload.getVideoInfo(link);

            if (!videoInfo.empty)
            {
                GLVItem gli = new GLVItem();
                gli.Tag = videoInfo.videoID;

                if (!listViewItemExists(gli.Tag.ToString(), listViewLinks))
                {
                    videoInfo.downloadQuality = appSettings.downloadQuality;
                    videoInfo.convertQuality = appSettings.convertQuality;
                    videoInfo.convertFormat = appSettings.convertFormat;
                    videoInfo.fileFolder = appSettings.downloadFolder;

                    // The info is appended here, before its row exists. On the worker path the row
                    // is only added later in ProgressChanged, so for that moment the list is one
                    // entry ahead of the view.
                    linksInfo.list.Add(videoInfo);

                    return addListViewLinksSubItemsToItem(gli, videoInfo);
                }
            }
            return null;
        }

        /// <summary>
        /// Adds an existing video info, as moved from the queue, to the end of linksInfo.list and
        /// listViewLinks and selects the new row. Unlike getItemToAddToListViewLinks it keeps the
        /// info's own settings and only clears error and finished. It returns false and changes
        /// nothing when the video ID is already listed.
        /// </summary>
        private bool addItemToListViewLinks(VideoDownload.videoInfoStruct videoInfo)
        {
            GLVItem gli = new GLVItem();
            gli.Tag = videoInfo.videoID;

            if (!listViewItemExists(gli.Tag.ToString(), listViewLinks))
            {
                videoInfo.error = false;
                videoInfo.finished = false;

                linksInfo.list.Add(videoInfo);

                listViewLinks.Items.Add(addListViewLinksSubItemsToItem(gli, videoInfo));
                listViewLinks.Items[listViewLinks.Items.Count - 1].Selected = true;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Overwrites the links entry that has the same video ID with the given info, at the same
        /// index in linksInfo.list and in the view. It returns false if no such row exists.
        /// </summary>
        private bool replaceListViewLinksItem(VideoDownload.videoInfoStruct videoInfo)
        {
            GLVItem gli = new GLVItem();
            gli.Tag = videoInfo.videoID;

            if (listViewItemExists(gli.Tag.ToString(), listViewLinks))
            {
                // The row index is also used as the index into linksInfo.list, which relies on the
                // two being kept in the same order.
                int index = getListViewItemIndex(gli.Tag.ToString(), listViewLinks);

                videoInfo.error = false;
                videoInfo.finished = false;

                linksInfo.list.RemoveAt(index);
                linksInfo.list.Insert(index, videoInfo);

                listViewLinks.ImageList.Images.RemoveByKey(videoInfo.videoID);
                // The new row is inserted after the old one, and then the old one is removed, so
                // the new row ends up at the old index. For example, replacing index 2 inserts at
                // 3, removes 2, and the new row is back at 2.
                listViewLinks.Items.Insert(index + 1, addListViewLinksSubItemsToItem(gli, videoInfo));
                listViewLinks.Items.RemoveAt(index);

                listViewLinks.Items[index].Selected = true;

                return true;
            }

            return false;
        }

        #endregion

        #region Queue Functions

        /// <summary>
        /// Registers the thumbnail under the video ID key in the queue image list and fills a queue
        /// row for the info. Ten empty subitems are created first, then each cell is found by its
        /// column name. That lets the column order change, but the subitem count must exceed every
        /// column index used, including ColumnHeaderDownloadQuality, which the callers use.
        /// </summary>
        private GLVItem addListViewQueueSubItemsToItem(GLVItem gli, VideoDownload.videoInfoStruct videoInfo)
        {
            listViewQueue.ImageList.Images.Add(videoInfo.videoID, videoInfo.videoImage);

            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());
            gli.SubItems.Add(new GLVSubItem());

            gli.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTitle")].Text = videoInfo.videoTitle;
            // The title cell finds its thumbnail index through the video ID key. This index shifts
            // when earlier images are removed, which is why the move buttons recompute it
            // afterwards.
            gli.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTitle")].ImageIndex = listViewQueue.ImageList.Images.IndexOfKey(gli.Tag.ToString());
            gli.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderConvertQuality")].Text = appSettings.translate.translateQuality(videoInfo.convertQuality);
            gli.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderConvertFormat")].Text = appSettings.translate.translateFormat(videoInfo.convertFormat);
            gli.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadFolder")].Text = videoInfo.fileFolder;
            gli.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTime")].Text = videoInfo.videoTime;
            // New rows start with a translated no-progress status and blank speed, time-left and
            // progress cells.
            gli.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text = appSettings.translate.translateMessage("no progress");
            gli.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderSpeed")].Text = "";
            gli.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTimeLeft")].Text = "";
            gli.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].Text = "";
            return gli;
        }

        /// <summary>
        /// Queue counterpart of getItemToAddToListViewLinks. It resolves the link, skips duplicates
        /// by video ID, applies the current settings and appends to queue.list, then returns the
        /// row for the caller to add, or null.
        /// </summary>
        private GLVItem getItemToAddToListViewQueue(string link)
        {
            VideoDownload.videoInfoStruct videoInfo = advancedDownload.getVideoInfo(link);

            if (!videoInfo.empty)
            {
                GLVItem gli = new GLVItem();
                gli.Tag = videoInfo.videoID;

                if (!listViewItemExists(gli.Tag.ToString(), listViewQueue))
                {
                    videoInfo.downloadQuality = appSettings.downloadQuality;
                    videoInfo.convertQuality = appSettings.convertQuality;
                    videoInfo.convertFormat = appSettings.convertFormat;
                    videoInfo.fileFolder = appSettings.downloadFolder;

                    // The queue thread is suspended until the caller adds the row and resumes it,
                    // also when this runs on the links worker.
                    if (queueThread.IsAlive && queueThread.ThreadState != ThreadState.Suspended)
                        queueThread.Suspend();

                    queue.list.Add(videoInfo);

                    return addListViewQueueSubItemsToItem(gli, videoInfo);
                }
            }

            return null;
        }

        /// <summary>
        /// Appends a given info to queue.list and listViewQueue with its own settings untouched and
        /// selects the new row. The queue thread is held suspended across both appends. Returns
        /// false for a video ID that is already queued.
        /// </summary>
        private bool addItemToListViewQueue(VideoDownload.videoInfoStruct videoInfo)
        {
            GLVItem gli = new GLVItem();
            gli.Tag = videoInfo.videoID;

            if (!listViewItemExists(gli.Tag.ToString(), listViewQueue))
            {
                if (queueThread.IsAlive && queueThread.ThreadState != ThreadState.Suspended)
                    queueThread.Suspend();

                queue.list.Add(videoInfo);

                listViewQueue.Items.Add(addListViewQueueSubItemsToItem(gli, videoInfo));
                listViewQueue.Items[listViewQueue.Items.Count - 1].Selected = true;

                // Resumes whenever the thread is alive and not running, which also resumes it if
                // it was already suspended before this call.
                if (queueThread.IsAlive && queueThread.ThreadState != ThreadState.Running)
                    queueThread.Resume();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces the queued entry that has the same video ID in place, in queue.list and in the
        /// view, with the queue thread suspended throughout. Returns false if the video is not
        /// queued.
        /// </summary>
        private bool replaceListViewQueueItem(VideoDownload.videoInfoStruct videoInfo)
        {
            GLVItem gli = new GLVItem();
            gli.Tag = videoInfo.videoID;

            if (listViewItemExists(gli.Tag.ToString(), listViewQueue))
            {
                if (queueThread.IsAlive && queueThread.ThreadState != ThreadState.Suspended)
                    queueThread.Suspend();

                int index = getListViewItemIndex(gli.Tag.ToString(), listViewQueue);

                queue.list.RemoveAt(index);
                queue.list.Insert(index, videoInfo);

                // The old image is removed by key before the row builder adds the new one under
                // the same key. ImageList key lookups return the first match, so otherwise the old
                // thumbnail would still be found.
                listViewQueue.ImageList.Images.RemoveByKey(videoInfo.videoID);
                // Inserting at index + 1 and then removing index leaves the rebuilt row at the
                // original index.
                listViewQueue.Items.Insert(index + 1, addListViewQueueSubItemsToItem(gli, videoInfo));
                listViewQueue.Items.RemoveAt(index);

                listViewQueue.Items[index].Selected = true;

                if (queueThread.IsAlive && queueThread.ThreadState != ThreadState.Running)
                    queueThread.Resume();

                return true;
            }

            return false;
        }

        #endregion

        #region Add Links

        /// <summary>
        /// Adds a link to listViewLinks. The link comes from the sender when it is a string, as on
        /// a dropped browser link, and otherwise from comboBoxLink2. When
        /// appSettings.getMainYouTubeLink is set, a single site link is resolved directly here. Any
        /// other link is treated as a page, and its video links are resolved by
        /// backgroundWorkerGetLinks.
        /// </summary>
        private void buttonAddToLinks_Click(object sender, EventArgs e)
        {
            listViewLinks.SelectedItems.Clear();

            string link;

            if (sender.GetType() == typeof(string))
                link = (string)sender;
            else
                link = comboBoxLink2.Text;

            // These two combo entries are commands, not links. They run the matching browser-links
            // menu handler and return before the controls are switched to adding mode.
            if (link == "Firefox") // for firefox
            {
                getFirefoxLinksToolStripMenuItem_Click(this, EventArgs.Empty);
                return;
            }
            else if (link == "Internet Explorer") // for internet explorer
            {
                getInternetExplorerLinksToolStripMenuItem_Click(this, EventArgs.Empty);
                return;
            }

            // Puts the controls into adding mode. Every path below restores them with
            // setControlsForAddLinksFinish, either directly or in RunWorkerCompleted.
            setControlsForAddLinks();

            if (advancedDownload.isRequestedSiteLink(link) && appSettings.getMainYouTubeLink) // if site is YouTube
            {
                LogFile.writeTextBox(appSettings.translate.translateMessage("add link to list"), textBoxMessages);

                GLVItem gliLink = getItemToAddToListViewLinks(link);

                if (gliLink != null)
                    listViewLinks.Items.Add(gliLink);
                else
                    LogFile.writeTextBox(appSettings.translate.translateMessage("no video") + " " + link, textBoxMessages);

                LogFile.writeTextBox(appSettings.translate.translateMessage("add to finish"), textBoxMessages);

                setControlsForAddLinksFinish();
            }

            else
            {
                LogFile.writeTextBox(appSettings.translate.translateMessage("add links to list"), textBoxMessages);

                // The page's links are fetched on the UI thread; only resolving each one into
                // video info runs on the worker.
                List<string> links = advancedDownload.getVideosLinks(link);

                if (links.Count == 0)
                {
                    LogFile.writeTextBox(appSettings.translate.translateMessage("no links in web page"), textBoxMessages);
                    setControlsForAddLinksFinish();
                    return;
                }

                // The worker gets a single list: the target view's name at index 0 and the links
                // after it, e.g. [listViewLinks, link1, link2]. DoWork uses the name to pick the
                // target.
                links.Insert(0, listViewLinks.Name);
                backgroundWorkerGetLinks.RunWorkerAsync(links);
            }
        }

        /// <summary>
        /// Queue counterpart of buttonAddToLinks_Click, without the browser entries. Any exception
        /// is logged, the finish message is written and the controls are restored.
        /// </summary>
        private void buttonAddToQueue_Click(object sender, EventArgs e)
        {
            try
            {
                setControlsForAddLinks();

                listViewQueue.SelectedItems.Clear();

                string link;

                if (sender.GetType() == typeof(string))
                    link = (string)sender;
                else
                    link = comboBoxLink2.Text;

                if (advancedDownload.isRequestedSiteLink(link) && appSettings.getMainYouTubeLink)
                {
                    LogFile.writeTextBox(appSettings.translate.translateMessage("add link to queue"), textBoxMessages);

                    // For a new video, getItemToAddToListViewQueue has already appended the info
                    // to queue.list and suspended the queue thread if it was alive. The Resume
                    // below releases that hold.
                    GLVItem gliQueue = getItemToAddToListViewQueue(link);

                    if (gliQueue != null)
                    {
                        if (queueThread.IsAlive && queueThread.ThreadState != ThreadState.Suspended)
                            queueThread.Suspend();

                        listViewQueue.Items.Add(gliQueue);

                        listViewQueue.Update();
                        // Update draws the new row first. Then the embedded control of the
                        // download-quality cell in the last row is shown through
                        // listViewQueue_EmbeddedControlShow, as if an edit had begun on that cell.
                        listViewQueue_EmbeddedControlShow(listViewQueue, new GLVBeforeEditEventArgs(
                            listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality"),
                            listViewQueue.Items[listViewQueue.Items.Count - 1],
                            listViewQueue.Items[listViewQueue.Items.Count - 1].SubItems[
                            listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality")].Control,
                            ""));

                        listViewQueue.Update();

                        if (queueThread.IsAlive && queueThread.ThreadState != ThreadState.Running)
                            queueThread.Resume();
                    }
                    else
                        LogFile.writeTextBox(appSettings.translate.translateMessage("no video") + " " + link, textBoxMessages);

                    LogFile.writeTextBox(appSettings.translate.translateMessage("add to finish"), textBoxMessages);

                    setControlsForAddLinksFinish();

                    return;
                }
                else
                    LogFile.writeTextBox(appSettings.translate.translateMessage("add links to queue"), textBoxMessages);

                List<string> links = advancedDownload.getVideosLinks(link);

                if (links.Count == 0)
                {
                    LogFile.writeTextBox(appSettings.translate.translateMessage("no links in web page"), textBoxMessages);
                    setControlsForAddLinksFinish();
                    return;
                }

                // Same list layout as for the links view, with listViewQueue's name at index 0.
                links.Insert(0, listViewQueue.Name);
                backgroundWorkerGetLinks.RunWorkerAsync(links);
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex.Message);
                LogFile.writeTextBox(appSettings.translate.translateMessage("add to finish"), textBoxMessages);
                setControlsForAddLinksFinish();
            }
        }

        /// <summary>
        /// Only raises a flag. The worker checks it after each reported link, so the link being
        /// resolved at that moment is still reported before the stop message.
        /// </summary>
        private void buttonStopAddLinks_Click(object sender, EventArgs e)
        {
            stopAddLink = true;
        }

        /// <summary>
        /// Runs on the worker thread. It drops the target name from the front, resolves each link
        /// and reports each result, a row or null, together with the target name so ProgressChanged
        /// can add it on the UI thread. A list holding only the name, or an argument that is not
        /// such a list, does nothing and the worker completes.
        /// </summary>
        private void backgroundWorkerGetLinks_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument.GetType() == typeof(List<string>) && ((List<string>)e.Argument).Count > 1)
            {
                List<string> links = (List<string>)e.Argument;

                // The names compared here are the views' Name values that the click handlers put
                // at index 0.
                if (links[0] == "listViewLinks")
                {
                    links.RemoveAt(0);

                    foreach (string link in links)
                    {
                        // Percent is the zero-based position times 100, divided by the count in
                        // integer arithmetic. For 3 links it reports 0, 33 and 66,
                        // never 100. IndexOf returns the first match, so a repeated link reports
                        // the position of its first copy.
                        backgroundWorkerGetLinks.ReportProgress(links.IndexOf(link) * 100 / links.Count,
                            new object[] { getItemToAddToListViewLinks(link), "listViewLinks" });

                        // Progress -1 marks a message report rather than a row; ProgressChanged
                        // writes its string to the message box.
                        if (stopAddLink)
                        {
                            backgroundWorkerGetLinks.ReportProgress(-1, appSettings.translate.translateMessage("add to stop"));
                            return;
                        }
                    }
                }
                else if (links[0] == "listViewQueue")
                {
                    links.RemoveAt(0);

                    foreach (string link in links)
                    {
                        backgroundWorkerGetLinks.ReportProgress(links.IndexOf(link) * 100 / links.Count,
                            new object[] { getItemToAddToListViewQueue(link), "listViewQueue" });

                        if (stopAddLink)
                        {
                            backgroundWorkerGetLinks.ReportProgress(-1, appSettings.translate.translateMessage("add to stop"));
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread for each report. A value of -1 carries a message string. Any other
        /// value carries an object array: the built row, or null, and the target view name. On each
        /// row report both progress bars are set to the percentage, and any exception in the
        /// handler is caught and ignored.
        /// </summary>
        private void backgroundWorkerGetLinks_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if (e.ProgressPercentage == -1)
                {
                    LogFile.writeTextBox(e.UserState.ToString(), textBoxMessages);
                }
                else
                {
                    if ((string)((object[])e.UserState)[1] == "listViewLinks")
                    {
                        // A null row means the link gave no new video; only the progress bars
                        // move.
                        if (((object[])e.UserState)[0] != null && ((object[])e.UserState)[0].GetType() == typeof(GLVItem))
                            listViewLinks.Items.Add((GLVItem)((object[])e.UserState)[0]);

                        progressBarAddLinks.MainColor = Color.Lime;
                        progressBarAddLinks.Value = e.ProgressPercentage;

                        toolStripProgressBarAddAdvanced.ForeColor = Color.Lime;
                        toolStripProgressBarAddAdvanced.Value = e.ProgressPercentage;
                    }
                    else if ((string)((object[])e.UserState)[1] == "listViewQueue")
                    {
                        // Items are added on the UI thread here, while the worker has already
                        // added their info to queue.list and suspended the queue thread. It is
                        // resumed after the add so that it never sees the list and the view out
                        // of step.
                        if (((object[])e.UserState)[0] != null && ((object[])e.UserState)[0].GetType() == typeof(GLVItem))
                        {
                            if (queueThread.IsAlive && queueThread.ThreadState != ThreadState.Suspended)
                                queueThread.Suspend();

                            listViewQueue.Items.Add((GLVItem)((object[])e.UserState)[0]);
                            listViewQueue.Update();
                            listViewQueue_EmbeddedControlShow(listViewQueue, new GLVBeforeEditEventArgs(
                                listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality"),
                                listViewQueue.Items[listViewQueue.Items.Count - 1],
                                listViewQueue.Items[listViewQueue.Items.Count - 1].SubItems[
                                listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality")].Control,
                                ""));

                            listViewQueue.Update();

                            if (queueThread.IsAlive && queueThread.ThreadState != ThreadState.Running)
                                queueThread.Resume();
                        }


                        progressBarAddLinks.MainColor = Color.Lime;
                        progressBarAddLinks.Value = e.ProgressPercentage;

                        toolStripProgressBarAddAdvanced.ForeColor = Color.Lime;
                        toolStripProgressBarAddAdvanced.Value = e.ProgressPercentage;
                    }
                }
            }
            catch { }

            // DoEvents lets the form process pending messages before the handler returns.
            Application.DoEvents();
        }

        /// <summary>
        /// Runs however DoWork ended: all links done, the stop flag seen or the argument rejected.
        /// It logs the finish and restores the controls.
        /// </summary>
        private void backgroundWorkerGetLinks_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            LogFile.writeTextBox(appSettings.translate.translateMessage("add to finish"), textBoxMessages);
            setControlsForAddLinksFinish();
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Moves the selected link rows into the queue. Rows whose video is already queued are
        /// counted first, and the user chooses: Cancel does nothing, Yes replaces the queued
        /// entries with the link entries, and No leaves them. After either Yes or No every selected
        /// row is removed from the links. One that is already in the queue is not added again,
        /// because addItemToListViewQueue refuses duplicates.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewLinks.SelectedItems.Count > 0)
                {
                    DialogResult result = DialogResult.OK;
                    ArrayList arIndex = new ArrayList();

                    listViewQueue.SelectedItems.Clear();

                    // arIndex holds the link-view indexes of the selected rows whose video ID is
                    // already in the queue.
                    foreach (GLVItem gli in listViewLinks.SelectedItems)
                        if (listViewItemExists(gli.Tag.ToString(), listViewQueue))
                            arIndex.Add(listViewLinks.Items.IndexOf(gli));

                    if (arIndex.Count > 0)
                    {
                        result = MessageBox.Show(this, appSettings.translate.translateMessage("overwrite text"),
                          arIndex.Count + " " + appSettings.translate.translateMessage("overwrite caption"),
                          MessageBoxButtons.YesNoCancel);

                        if (result == DialogResult.Cancel)
                            return;

                        // If any such video is downloading or converting, the replace is deferred.
                        // stopAndReplaceQueue is set, download and convert are stopped, and the
                        // method returns with nothing moved; entries earlier in arIndex have
                        // already been replaced by then.
                        if (result == DialogResult.Yes)
                            foreach (int index in arIndex)
                                if (isItemDownloadingOrConverting(listViewLinks.Items[index].Tag.ToString()))
                                {
                                    stopAndReplaceQueue = true;
                                    advancedDownload.stopDownload = true;
                                    advancedDownload.stopConvert();
                                    return;
                                }
                                else
                                    replaceListViewQueueItem(linksInfo.list[index]);
                    }

                    // linksInfo.list is shrunk before the row is removed, because both removals
                    // look up the index from the view, and removing the row first would shift it.
                    // For example, moving row 1 of 3 removes list entry 1, then its image, then
                    // row 1.
                    foreach (GLVItem gli in listViewLinks.SelectedItems)
                    {
                        addItemToListViewQueue(linksInfo.list[listViewLinks.Items.IndexOf(gli)]);
                        linksInfo.list.RemoveAt(listViewLinks.Items.IndexOf(gli));
                        listViewLinks.ImageList.Images.RemoveByKey(gli.Tag.ToString());
                        listViewLinks.Items.RemoveAt(listViewLinks.Items.IndexOf(gli));
                    }

                    // Removing images by key shifts the indexes of later images, so every title
                    // cell's image index is looked up again in both views.
                    foreach (GLVItem gli in listViewLinks.Items)
                        gli.SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderTitle2")].ImageIndex = listViewLinks.ImageList.Images.IndexOfKey(gli.Tag.ToString());

                    foreach (GLVItem gli in listViewQueue.Items)
                        gli.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTitle")].ImageIndex = listViewQueue.ImageList.Images.IndexOfKey(gli.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex.Message);
            }
        }

        /// <summary>
        /// Selects every link row and reuses buttonAdd_Click, so the same overwrite prompt applies.
        /// </summary>
        private void buttonAddAll_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < listViewLinks.Items.Count; i++)
                    listViewLinks.Items[i].Selected = true;

                buttonAdd_Click(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex.Message);
            }
        }

        /// <summary>
        /// Moves selected queue rows back to the links list, the reverse of buttonAdd_Click, with
        /// the same Yes, No or Cancel choice for videos already in the links. Nothing moves while
        /// any selected row is downloading or converting; instead stop flags are set and the
        /// download and conversion are stopped.
        /// </summary>
        private void buttonGet_Click(object sender, EventArgs e)
        {
            if (listViewQueue.SelectedItems.Count > 0)
            {
                DialogResult result = DialogResult.OK;
                ArrayList arIndex = new ArrayList();

                listViewLinks.SelectedItems.Clear();

                foreach (GLVItem gli in listViewQueue.SelectedItems)
                    if (listViewItemExists(gli.Tag.ToString(), listViewLinks))
                        arIndex.Add(listViewQueue.Items.IndexOf(gli));

                if (arIndex.Count > 0)
                {
                    result = MessageBox.Show(this, appSettings.translate.translateMessage("overwrite text"),
                      arIndex.Count + " " + appSettings.translate.translateMessage("overwrite caption"),
                      MessageBoxButtons.YesNoCancel);

                    if (result == DialogResult.Cancel)
                        return;

                    if (result == DialogResult.Yes)
                        foreach (int index in arIndex)
                            if (isItemDownloadingOrConverting(index))
                            {
                                stopAndReplaceLinks = true;
                                advancedDownload.stopDownload = true;
                                advancedDownload.stopConvert();
                                return;
                            }
                            else
                                replaceListViewLinksItem(queue.list[index]);
                }

                // Every selected row is checked before any row is moved. If one is busy,
                // stopAndMoveToLinks is set and the active work is stopped.
                foreach (GLVItem gli in listViewQueue.SelectedItems)
                {
                    if (isItemDownloadingOrConverting(gli))
                    {
                        stopAndMoveToLinks = true;
                        advancedDownload.stopDownload = true;
                        advancedDownload.stopConvert();
                        return;
                    }
                }

                foreach (GLVItem gli in listViewQueue.SelectedItems)
                {
                    if (queueThread.IsAlive && queueThread.ThreadState != ThreadState.Suspended)
                        queueThread.Suspend();

                    addItemToListViewLinks(queue.list[listViewQueue.Items.IndexOf(gli)]);
                    listViewQueue.ImageList.Images.RemoveByKey(gli.Tag.ToString());

                    // Keeps currentQueuePozition on the same entry when a row before it goes. With
                    // position 3, removing row 1 makes it 2; removing a row at or after it leaves
                    // it unchanged.
                    if (listViewQueue.Items.IndexOf(gli) < currentQueuePozition)
                        currentQueuePozition--;

                    // As in buttonAdd_Click, the list entry is removed while the row can still
                    // give its index.
                    queue.list.RemoveAt(listViewQueue.Items.IndexOf(gli));
                    listViewQueue.Items.RemoveAt(listViewQueue.Items.IndexOf(gli));

                    if (queueThread.IsAlive && queueThread.ThreadState != ThreadState.Running)
                        queueThread.Resume();
                }

                // Image indexes are recomputed after the removals, as in buttonAdd_Click.
                foreach (GLVItem gli in listViewLinks.Items)
                    gli.SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderTitle2")].ImageIndex = listViewLinks.ImageList.Images.IndexOfKey(gli.Tag.ToString());

                foreach (GLVItem gli in listViewQueue.Items)
                    gli.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTitle")].ImageIndex = listViewQueue.ImageList.Images.IndexOfKey(gli.Tag.ToString());
            }
        }

        /// <summary>
        /// Selects every queue row and reuses buttonGet_Click, so one active download or conversion
        /// among them stops the whole move.
        /// </summary>
        private void buttonGetAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listViewQueue.Items.Count; i++)
                listViewQueue.Items[i].Selected = true;

            buttonGet_Click(this, EventArgs.Empty);
        }

        #endregion

        #region Drag N Drop

        /// <summary>
        /// Handles drops on either view, and does nothing while backgroundWorkerGetLinks is busy. A
        /// drag started in the other view carries that view's name as string data from
        /// listView_ItemDrag and runs the move button. A browser link carries
        /// UniformResourceLocator data, whose bytes are read as ASCII text and passed as the sender
        /// to the add handler of the target view.
        /// </summary>
        private void listView_DragDrop(object sender, DragEventArgs e)
        {
            GlacialListView glv = (GlacialListView)sender;

            if (glv.Name == "listViewQueue" && e.Data.GetData(typeof(string)).ToString() == "listViewLinks"
                && !backgroundWorkerGetLinks.IsBusy)
            {
                buttonAdd_Click(this, EventArgs.Empty);
            }
            else if (glv.Name == "listViewLinks" && e.Data.GetData(typeof(string)).ToString() == "listViewQueue"
                && !backgroundWorkerGetLinks.IsBusy)
            {
                buttonGet_Click(this, EventArgs.Empty);
            }
            else if (e.Data.GetData("UniformResourceLocator") != null && !backgroundWorkerGetLinks.IsBusy)
            {
                MemoryStream stream = (MemoryStream)e.Data.GetData("UniformResourceLocator");
                // The buffer is one byte shorter than the stream, so the last byte is left out of
                // the link text.
                byte[] data = new byte[Convert.ToInt32(stream.Length) - 1];
                stream.Read(data, 0, Convert.ToInt32(stream.Length) - 1);

                if (glv.Name == "listViewQueue")
                {
                    buttonAddToQueue_Click(System.Text.Encoding.ASCII.GetString(data), EventArgs.Empty);
                }
                else if (glv.Name == "listViewLinks")
                {
                    buttonAddToLinks_Click(System.Text.Encoding.ASCII.GetString(data), EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Starts a copy drag whose data is the source view's Name, which listView_DragDrop
        /// compares to tell a move between views from a browser link. Nothing is dragged without a
        /// selection.
        /// </summary>
        private void listView_ItemDrag(object source, GLVDragEventArgs args)
        {
            if (args.GlacialListView.SelectedItems.Count > 0)
            {
                args.GlacialListView.DoDragDrop(args.GlacialListView.Name, DragDropEffects.Copy);
            }
        }

        #endregion
    }
}
