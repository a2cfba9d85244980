/*
 * Runs the advanced download queue for the main form. The Start button starts a background thread
 * running checkQueue, which repeatedly picks the first queue.list entry that is neither finished
 * nor in error, downloads it through advancedDownload, converts it, and then gives the result its
 * final file name. Progress callbacks (advancedDownloadMessages, advancedConvertProgress) format
 * the speed and time left and pass updates to the UI thread through Invoke with delegates such as
 * changeListViewQueueProgressD. Rows in listViewQueue and entries in queue.list are kept at
 * matching indices, and currentQueuePozition, read by both threads, marks the active entry, so
 * reorder and retry handlers must change both lists together. Stopping clears queueDownloading and
 * tells advancedDownload to halt, after which stopThreadActions picks the follow-up action from a
 * chain of flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Text;
using ExtendedDotNET.Controls.Progress;
using GlacialComponents.Controls.GlacialListView;

namespace Tube_Downloader
{
    public partial class FormMain : Form
    {
        #region retryLinkToolStripMenuItem
        /// <summary>
        /// Puts each selected row that is in error or done back into a pending state, judged by
        /// either its list view status or its queue flags. The next scan in checkQueue then picks
        /// it up again. Other selected rows are left untouched, and a failure on one row is logged
        /// before the loop moves on to the next.
        /// </summary>
        private void retryLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewQueue.SelectedItems.Count > 0)
                foreach (int selectedIndex in listViewQueue.SelectedIndices)
                    if (getItemStatus(selectedIndex) == ItemStatus.Error || queue.list[selectedIndex].error ||
                        getItemStatus(selectedIndex) == ItemStatus.Done || queue.list[selectedIndex].finished)
                    {
                        try
                        {
                            // The status goes back to the translated "no progress" label, which is
                            // the same text changeListViewQueueProgressF writes for an idle row.
                            listViewQueue.Items[selectedIndex].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text = appSettings.translate.translateMessage("no progress");
                            // Re-enables the quality control so the quality can be changed before
                            // the retry; changeListViewQueueProgressF disables it while a row is
                            // active.
                            listViewQueue.Items[selectedIndex].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality")].Control.Enabled = true;
                            listViewQueue.Items[selectedIndex].BackColor = System.Drawing.Color.White;
                            listViewQueue.Items[selectedIndex].ForeColor = System.Drawing.Color.Black;
                            // Clearing both flags is what makes the entry eligible again, because
                            // checkQueue only picks entries whose finished and error flags are
                            // both false.
                            queue.setListItemError(selectedIndex, false);
                            queue.setListItemFinished(selectedIndex, false);
                        }
                        catch (Exception ex)
                        {
                            // A failure is logged and does not stop the other selected rows from
                            // being reset.
                            LogFile.writeLogFile(ex.Message, "retry link error");
                        }
                    }
        }
        #endregion

        #region openDirectoryToolStripMenuItem_Click
        /// <summary>
        /// Acts only when exactly one row is selected and its folder exists; with none or several
        /// rows selected, nothing happens.
        /// </summary>
        private void openDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewQueue.SelectedItems.Count == 1 && Directory.Exists(queue.list[(int)listViewQueue.SelectedIndices[0]].fileFolder))
            {
                Process windowsExplorer = new Process();
                windowsExplorer.StartInfo.CreateNoWindow = true;
                // A directory path is given as the file name, so the shell opens the folder
                // instead of running a program.
                windowsExplorer.StartInfo.FileName = queue.list[(int)listViewQueue.SelectedIndices[0]].fileFolder;
                windowsExplorer.Start();
            }
        }
        #endregion

        #region moveUpToolStripMenuItem_Click
        /// <summary>
        /// Swaps the selected item with the one above in both the list view and queue.list.
        /// currentQueuePozition is adjusted so it keeps pointing at the item being downloaded; the
        /// queue thread is suspended meanwhile.
        /// </summary>
        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewQueue.SelectedItems.Count == 1)
            {
                // The list view and queue.list share indices, so this one index addresses the same
                // entry in both.
                int selectedItem = (int)listViewQueue.SelectedIndices[0];
                if (selectedItem != 0)
                {
                    // The queue thread is paused so it does not read queue.list or
                    // currentQueuePozition while the two lists are briefly out of step.
                    if (queueThread.IsAlive && queueThread.ThreadState != System.Threading.ThreadState.Suspended)
                        queueThread.Suspend();
                    GLVItem itemToMove;
                    // When the selected row is the active one, the row itself moves up and the
                    // pointer moves with it. Example: selected row 3 with currentQueuePozition 3
                    // ends with the row at 2 and the pointer at 2.
                    if (currentQueuePozition == selectedItem)
                    {
                        itemToMove = listViewQueue.SelectedItems[0];
                        listViewQueue.Items.RemoveAt(selectedItem);
                        listViewQueue.Items.Insert(selectedItem - 1, itemToMove);
                        currentQueuePozition--;

                    }
                    else
                    {
                        // Otherwise the row above is taken out and reinserted below the selected
                        // row, which swaps the two rows in the list view.
                        itemToMove = listViewQueue.Items[selectedItem - 1];
                        listViewQueue.Items.RemoveAt(selectedItem - 1);
                        listViewQueue.Items.Insert(selectedItem, itemToMove);
                        // If the row above was the active one, it now sits one lower. Example:
                        // active 2, selected 3, gives active 3 afterwards.
                        if (currentQueuePozition == selectedItem - 1) currentQueuePozition++;
                    }

                    // queue.list gets the same swap, so its indices match the list view again
                    // before the queue thread resumes.
                    VideoDownload.videoInfoStruct swapObject = queue.list[selectedItem];
                    queue.list.RemoveAt(selectedItem);
                    queue.list.Insert(selectedItem - 1, swapObject);
                    if (queueThread.IsAlive && queueThread.ThreadState != System.Threading.ThreadState.Running)
                        queueThread.Resume();
                }
                // Scrolls to the row's new index so the moved row stays on screen.
                listViewQueue.EnsureVisible(selectedItem - 1);
            }
        }
        #endregion

        #region moveDownToolStripMenuItem_Click
        /// <summary>
        /// Mirror of the move-up handler: swaps the selected row with the one below it in both the
        /// list view and queue.list. currentQueuePozition keeps following the active entry, and the
        /// queue thread is suspended while the change is made.
        /// </summary>
        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewQueue.SelectedItems.Count == 1)
            {
                int selectedItem = (int)listViewQueue.SelectedIndices[0];
                // The last row has no row below it to swap with.
                if (selectedItem != listViewQueue.Items.Count - 1)
                {
                    if (queueThread.IsAlive && queueThread.ThreadState != System.Threading.ThreadState.Suspended)
                        queueThread.Suspend();
                    GLVItem itemToMove;
                    // Moving the active row down carries the pointer with it. Example: selected 2
                    // with active 2 gives active 3.
                    if (currentQueuePozition == selectedItem)
                    {
                        itemToMove = listViewQueue.SelectedItems[0];
                        listViewQueue.Items.RemoveAt(selectedItem);
                        listViewQueue.Items.Insert(selectedItem + 1, itemToMove);
                        currentQueuePozition++;
                    }
                    else
                    {
                        // The row below is moved up into the selected row's slot; if that row was
                        // active, the pointer drops by one (active 3, selected 2, gives active 2).
                        itemToMove = listViewQueue.Items[selectedItem + 1];
                        listViewQueue.Items.RemoveAt(selectedItem + 1);
                        listViewQueue.Items.Insert(selectedItem, itemToMove);
                        if (currentQueuePozition == selectedItem + 1) currentQueuePozition--;
                    }

                    // queue.list is swapped the same way, keeping the two lists index-aligned
                    // before the resume.
                    VideoDownload.videoInfoStruct swapObject = queue.list[selectedItem];
                    queue.list.RemoveAt(selectedItem);
                    queue.list.Insert(selectedItem + 1, swapObject);
                    if (queueThread.IsAlive && queueThread.ThreadState != System.Threading.ThreadState.Running)
                        queueThread.Resume();
                }
                // Shows the moved row at its new position.
                listViewQueue.EnsureVisible(selectedItem + 1);
            }
        }
        #endregion

        #region contextMenuStripQueue_Closed
        /// <summary>
        /// Re-enables every item of the queue context menu when it closes, so an item turned off
        /// for one opening does not stay off for the next.
        /// </summary>
        private void contextMenuStripQueue_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            clearAllQueueToolStripMenuItem.Enabled = true;
            changeConvertFormatQueueToolStripMenuItem.Enabled = true;
            changeConvertQualityQueueToolStripMenuItem.Enabled = true;
            clearSelectedQueueToolStripMenuItem.Enabled = true;
            restartLinkQueueToolStripMenuItem.Enabled = true;
            changeDownloadFolderQueueToolStripMenuItem.Enabled = true;
            copyLinkQueueToolStripMenuItem.Enabled = true;

            openDirectoryToolStripMenuItem.Enabled = true;
            moveDownToolStripMenuItem.Enabled = true;
            moveUpToolStripMenuItem.Enabled = true;
        }
        #endregion

        #region check queue
        /// <summary>
        /// Runs on the queue thread when a download, convert or rename step ends without success,
        /// including after a stop request. It picks a single follow-up from a priority chain:
        /// clear, replace links, replace queue, move to links, then an error mark if downloading is
        /// still on, and otherwise a plain reset of the current row unless the form is closing.
        /// Every UI change goes through Invoke because this code runs off the UI thread.
        /// </summary>
        private void stopThreadActions()
        {
            // The progress display is reset on the UI thread first, before any of the branches
            // below run.
            initialize = initializeAdvanceDownloadProgress;
            Invoke(initialize);

            // The stop flags are tested before queueDownloading, so a requested clear or replace
            // takes precedence over marking the entry as failed.
            if (stopAndClearAll || stopAndClearSelected)//clear
            {
                listViewQueue.Invoke(clearQueueListViewItemsD);
                textBoxMessages.Invoke(addMessageToTextBoxMessagesD, appSettings.translate.translateMessage("download stop"));
            }
            else
                if (stopAndReplaceLinks)//replace links
                {
                    listViewQueue.Invoke(replaceLinksListViewItemsD);
                    textBoxMessages.Invoke(addMessageToTextBoxMessagesD, appSettings.translate.translateMessage("download stop"));
                }
                else
                    if (stopAndReplaceQueue)//replace queue
                    {
                        listViewQueue.Invoke(replaceQueueListViewItemsD);
                        textBoxMessages.Invoke(addMessageToTextBoxMessagesD, appSettings.translate.translateMessage("download stop"));
                    }
                    else
                        if (stopAndMoveToLinks)//move queue to links
                        {
                            listViewQueue.Invoke(moveQueueListViewItemsD);
                            textBoxMessages.Invoke(addMessageToTextBoxMessagesD, appSettings.translate.translateMessage("download stop"));
                        }
                        else
                            if (queueDownloading) //error
                            {
                                // Reached only when no stop flag is set and queueDownloading is
                                // still true, which means the step failed on its own. Setting the
                                // error flag keeps checkQueue from picking this entry again.
                                queue.setListItemError(currentQueuePozition, true);
                                listViewQueue.Invoke(changeListViewQueueProgressD, currentQueuePozition, "error", "", "");
                                textBoxMessages.Invoke(addMessageToTextBoxMessagesD, appSettings.translate.translateMessage("downloading/converting link error"));
                            }
                            else
                                if (!closeThread)
                                {
                                    // Downloading was stopped by the user and the form is not
                                    // closing, so the row goes back to its idle look with empty
                                    // speed and time columns.
                                    listViewQueue.Invoke(changeListViewQueueProgressD, currentQueuePozition, "", "", "");
                                    textBoxMessages.Invoke(addMessageToTextBoxMessagesD, appSettings.translate.translateMessage("download stop"));
                                }
        }

        /// <summary>
        /// Body of the queue thread; it keeps looping while queueDownloading is true. Each pass
        /// rescans queue.list from the top, so reordering and retries take effect on the next pass.
        /// The chosen entry gets a convert quality and a temporary file name, is downloaded, and,
        /// if a positive size was recorded, is converted. A convert status of 0 marks it finished
        /// and triggers the rename; every failure path goes to stopThreadActions. When nothing is
        /// pending, the thread sleeps 1 ms and scans again.
        /// </summary>
        private void checkQueue()
        {
            while (queueDownloading)
            {
                // -1 means nothing is pending; the scan also stops early once queueDownloading
                // turns false.
                currentQueuePozition = -1;
                for (int i = 0; i < queue.list.Count && queueDownloading; i++)
                    if (!queue.list[i].finished && !queue.list[i].error)
                    {
                        currentQueuePozition = i;
                        break;
                    }

                // The count check guards against the list having shrunk between the scan and this
                // point.
                if (currentQueuePozition != -1 && queueDownloading && queue.list.Count > currentQueuePozition)
                {
                    try
                    {
                        textBoxMessages.Invoke(addMessageToTextBoxMessagesD, appSettings.translate.translateMessage("downloading link") + " " + queue.list[currentQueuePozition].videoTitle);
                        listViewQueue.Invoke(scrollToQueueListViewItemD, currentQueuePozition);
                        LogFile.writeLogFile(appSettings.translate.translateMessageForLogFile("downloading link") + " " + queue.list[currentQueuePozition].videoLink);
                        // The convert quality is replaced with the value
                        // getAvailableQualityForConvert returns for the entry's download quality
                        // and its current convert quality; the next line shows the result.
                        queue.setListItemConvertQuality(currentQueuePozition, getAvailableQualityForConvert(VideoDownloadYouTube.downloadQualityStruct.getDownloadQualityFromId(queue.list[currentQueuePozition].downloadQuality), queue.list[currentQueuePozition].convertQuality));
                        listViewQueue.Invoke(changeConvertQualityInListViewD, currentQueuePozition);
                        // The temporary name is built as download quality, underscore, video ID
                        // (quality Q and ID V give Q_V); the final name is assigned only after a
                        // successful convert.
                        queue.setListItemFileName(currentQueuePozition, queue.list[currentQueuePozition].downloadQuality + "_" + queue.list[currentQueuePozition].videoID);//download filename
                        // An exception here is logged, and videoSize is left as it was, which
                        // decides the branch below.
                        long fileSize = advancedDownload.Download(queue.list[currentQueuePozition]);
                        queue.setListItemVideoSize(currentQueuePozition, fileSize);
                    }
                    catch (Exception e2)
                    {
                        LogFile.writeLogFile(e2.Message, "Downloading error");
                    }
                    // A size of zero or less sends the entry straight to stopThreadActions without
                    // converting.
                    if (queue.list[currentQueuePozition].videoSize > 0)
                    {
                        try
                        {
                            // The downloaded path is recorded in extraVideoFiles; it is removed
                            // below only once that file no longer exists.
                            extraVideoFiles.Add(VideoDownload.getDownloadConvertFilePathWithExtension(queue.list[currentQueuePozition]));
                            // If no progress ever reached this row, it is set to 100 so the status
                            // moves to downloading before the conversion starts.
                            if (getItemStatus(currentQueuePozition) == ItemStatus.NoProgress) listViewQueue.Invoke(changeListViewQueueProgressD, currentQueuePozition, "100", "", "");

                            textBoxMessages.Invoke(addMessageToTextBoxMessagesD, appSettings.translate.translateMessage("converting link") + " " + queue.list[currentQueuePozition].videoTitle);
                            int convertStatus = advancedDownload.Convert(queue.list[currentQueuePozition], appSettings.translate);
                            // Only a status of 0 counts as a successful conversion; any other
                            // value goes to stopThreadActions.
                            if (convertStatus == 0)
                            {
                                queue.setListItemFinished(currentQueuePozition, true);
                                listViewQueue.Invoke(changeListViewQueueProgressD, currentQueuePozition, "done", "", "");
                                textBoxMessages.Invoke(addMessageToTextBoxMessagesD, appSettings.translate.translateMessage("downloading link") + " " +
                                    queue.list[currentQueuePozition].videoTitle + " " + appSettings.translate.translateMessage("downloading link finish"));

                                // The naming components are taken from the finished entry before
                                // createfileName builds the final name.
                                appSettings.fileName.setFileNameingComponents(queue.list[currentQueuePozition]);
                                try
                                {
                                    // tempStruct holds the entry as read before the rename and is
                                    // used to build the source path of the move.
                                    VideoDownload.videoInfoStruct tempStruct = queue.list[currentQueuePozition];
                                    queue.setListItemFileName(currentQueuePozition, appSettings.fileName.createfileName(queue.list[currentQueuePozition].fileFolder, appSettings.translate.translateFormat(queue.list[currentQueuePozition].convertFormat), appSettings.overwrite));

                                    // Copying with overwrite and then deleting the source acts as
                                    // a move that replaces any existing file at the target.
                                    File.Copy(VideoDownload.getVideoFilePathWithExtension(tempStruct, appSettings.translate), VideoDownload.getVideoFilePathWithExtension(queue.list[currentQueuePozition], appSettings.translate), true);
                                    File.Delete(VideoDownload.getVideoFilePathWithExtension(tempStruct, appSettings.translate));
                                    if (!File.Exists(VideoDownload.getDownloadConvertFilePathWithExtension(tempStruct)))
                                        extraVideoFiles.Remove(VideoDownload.getDownloadConvertFilePathWithExtension(tempStruct));

                                }
                                catch (Exception e2)
                                {
                                    LogFile.writeLogFile(e2.Message, "File Naming error");
                                    // A rename or file error after a successful conversion is
                                    // logged and then routed to stopThreadActions like any other
                                    // failure.
                                    stopThreadActions();
                                }

                            }
                            else
                                stopThreadActions();
                        }
                        catch (Exception e2)
                        {
                            LogFile.writeLogFile(e2.Message, "Converting error");
                            stopThreadActions();
                        }
                    }
                    else
                        stopThreadActions();
                }
                else
                    Thread.Sleep(1);
            }
            // Once the loop ends, the download toolbar button is re-enabled on the UI thread, and
            // the thread then aborts itself.
            toolStripDownload.Invoke(enableToolStripDownloadButton);
            queueThread.Abort();
        }

        /// <summary>
        /// Turns a speed shown with a unit label back into bytes per second, using decimal
        /// multiples; an unrecognised label gives 0. Because of ToUpper, "kB/s" matches "KB/S".
        /// Example: 2.5 with "MB/s" gives 2,500,000.
        /// </summary>
        private double convertToBps(double value, string fromText)
        {
            switch (fromText.ToUpper())
            {
                case "MB/S":
                    return value * 1000000;
                case "KB/S":
                    return value * 1000;
                case "B/S":
                    return value;
            }
            return 0;
        }

        /// <summary>
        /// Download progress callback. Any non-empty message is logged. When position, size and
        /// speed are usable, it formats the speed and the remaining time and sends the percentage
        /// to the row at currentQueuePozition.
        /// </summary>
        public void advancedDownloadMessages(double speed, long poz, long size, string mess)
        {
            try
            {
                string unitMeasurement;

                if (mess.Length != 0)
                {
                    LogFile.writeLogFile(appSettings.translate.translateMessageForLogFile(mess));
                }

                // Requiring size > 0 and speed > 0 avoids division by zero in the percentage and
                // the time estimate; calls with a zero speed update nothing.
                if (poz <= size && size > 0 && speed > 0)
                {
                    if (listViewQueue.Items.Count > 0)
                    {
                        Thread.Sleep(1);
                        if (!closeThread)
                        {
                            #region converting speed in correct units (use this)
                            // Megabytes are shown to one decimal place. Example: 2,345,678 B/s
                            // gives 2.3 MB/s.
                            if (speed >= 1000000)
                            {
                                speed = Math.Round(speed / 1000000, 1);
                                unitMeasurement = "MB/s";
                            }
                            else if (speed >= 1000)
                            {
                                speed = Math.Round(speed / 1000);
                                // The rounded kB/s value is bucketed so the column does not
                                // flicker: under 5 shows 10, under 25 shows 50, under 50 shows
                                // 100, otherwise it is rounded to the nearest 10. Example: 23456
                                // B/s gives 23, then 50 kB/s.
                                speed = Math.Round(speed / 10) == 0 ? 10 : Math.Round(speed / 50) == 0 ? 50 : Math.Round(speed / 100) == 0 ? 100 : (Math.Round(speed / 10) * 10);
                                unitMeasurement = "kB/s";
                            }
                            else
                            {
                                // Any speed below 1000 B/s is shown as a fixed 500 B/s.
                                speed = 500;
                                unitMeasurement = "B/s";
                            }
                            #endregion

                            #region converting time left for done download
                            // The estimate uses the displayed, rounded speed converted back to
                            // bytes per second. Example: size 10,000,000, poz 4,000,000 at 2.3
                            // MB/s gives 6,000,000 / 2,300,000 ≈ 2.6, rounded to 3 s.
                            double seconds = Math.Round((size - poz) / convertToBps(speed, unitMeasurement));
                            string timerString;
                            if (seconds < 60)
                            {
                                timerString = seconds + "s";
                            }
                            else if (seconds < 60 * 60)
                            {
                                double min = Math.Floor(seconds / 60);
                                timerString = min + "m " + (seconds - min * 60) + "s";
                            }
                            else if (seconds < 24 * 60 * 60)
                            {
                                // Example: 3725 s gives hour 1, then min = floor(125 / 60) = 2,
                                // leaving 5, so "1h 2m 5s".
                                double hour = Math.Floor(seconds / 3600);
                                double min = Math.Floor((seconds - hour * 3600) / 60);
                                timerString = hour + "h " + min + "m " + (seconds - hour * 3600 - min * 60) + "s";
                            }
                            else
                                timerString = ">1d";
                            #endregion

                            // The percentage uses integer division of longs. Example: poz
                            // 4,000,000 of 10,000,000 gives 40.
                            listViewQueue.Invoke(changeListViewQueueProgressD, currentQueuePozition, Convert.ToString(poz * 100 / size), speed + " " + unitMeasurement, timerString);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure while formatting or invoking is only logged, so a bad update is
                // dropped without affecting the download.
                LogFile.writeLogFile(ex.Message);
            }
        }
        /// <summary>
        /// The two known convert status texts are translated for the log; any other non-empty text
        /// is logged as given, and empty text is ignored.
        /// </summary>
        public void advancedConvertMessages(string mess)
        {
            if (mess == "converting" || mess == "converting finish") LogFile.writeLogFile(appSettings.translate.translateMessageForLogFile(mess));
            else
                if (mess.Length != 0)
                {
                    LogFile.writeLogFile(mess);
                }
        }
        /// <summary>
        /// Convert progress callback, laid out like the download one with a few differences. The
        /// time left comes from the converter instead of being computed, megabytes are rounded to
        /// whole numbers, and poz must be strictly below size, so a final call with poz equal to
        /// size updates nothing.
        /// </summary>
        public void advancedConvertProgress(double speed, int poz, int size, double timeLeft)
        {
            try
            {
                string unitMeasurement;
                if (listViewQueue.Items.Count > 0)
                {
                    Thread.Sleep(1);
                    if (!closeThread)
                    {
                        if (poz < size && speed > 0)
                        {
                            #region converting speed in correct units (use this)
                            if (speed >= 1000000)
                            {
                                speed = Math.Round(speed / 1000000);
                                unitMeasurement = "MB/s";
                            }
                            else if (speed >= 1000)
                            {
                                speed = Math.Round(speed / 1000);
                                speed = Math.Round(speed / 10) == 0 ? 10 : Math.Round(speed / 50) == 0 ? 50 : Math.Round(speed / 100) == 0 ? 100 : (Math.Round(speed / 10) * 10);
                                unitMeasurement = "kB/s";
                            }
                            else
                            {
                                speed = 500;
                                unitMeasurement = "B/s";
                            }
                            #endregion

                            #region converting time left for done download
                            string timerString;
                            // timeLeft is formatted as passed in, without rounding, so fractional
                            // seconds appear in the text.
                            if (timeLeft < 60)
                            {
                                timerString = timeLeft + "s";
                            }
                            else if (timeLeft < 60 * 60)
                            {
                                double min = Math.Floor(timeLeft / 60);
                                timerString = min + "m " + (timeLeft - min * 60) + "s";
                            }
                            else if (timeLeft < 24 * 60 * 60)
                            {
                                double hour = Math.Floor(timeLeft / 3600);
                                double min = Math.Floor((timeLeft - hour * 3600) / 60);
                                timerString = hour + "h " + min + "m " + (timeLeft - hour * 3600 - min * 60) + "s";
                            }
                            else
                                timerString = ">1d";
                            #endregion

                            // Integer division of ints. Example: poz 37, size 120 gives 3700 / 120
                            // = 30.
                            listViewQueue.Invoke(changeListViewQueueProgressD, currentQueuePozition, Convert.ToString((poz * 100) / size), speed + " " + unitMeasurement, timerString);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.writeLogFile(ex.Message);
            }
        }
        #endregion

        #region events
        /// <summary>
        /// Refuses to start while the simple download thread is alive and switches to that tab
        /// instead.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            if (simpleDownloadThread.IsAlive)
            {
                LogFile.writeTextBox(appSettings.translate.translateMessage("download simple so no download advanced"), textBoxMessages);
                tabControl1.SelectTab(tabPageSimple);
            }
            else
            {
                // queueDownloading must be true before the thread starts, because checkQueue only
                // loops while it is set.
                queueDownloading = true;
                buttonStop.Visible = true;
                buttonStart.Visible = false;
                if (queueThread.IsAlive)
                {
                    // A queue thread that is still alive is aborted before a fresh one replaces
                    // it.
                    queueThread.Abort();
                }
                queueThread = new System.Threading.Thread(this.checkQueue);
                queueThread.Start();
            }
        }

        /// <summary>
        /// Start is shown again but stays disabled; enableStartButton is what turns it back on.
        /// </summary>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            buttonStop.Visible = false;
            buttonStart.Visible = true;
            buttonStart.Enabled = false;
            // Clearing the flag ends checkQueue's loop after its current step and makes
            // stopThreadActions take the non-error branch.
            queueDownloading = false;
            // The active row's quality control is re-enabled so it can be changed after stopping.
            if (currentQueuePozition >= 0 && listViewQueue.Items.Count > 0)
            {
                if (listViewQueue.Items[currentQueuePozition].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality")].Control != null)
                    listViewQueue.Items[currentQueuePozition].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality")].Control.Enabled = true;
            }
            // The stop flag and stopConvert together halt whichever stage, download or conversion,
            // is running.
            advancedDownload.stopDownload = true;
            advancedDownload.stopConvert();
            // Lets pending UI messages, including Invoke calls queued by the queue thread, be
            // processed now.
            Application.DoEvents();
        }
        #endregion

        private void enableStartButton()
        {
            buttonStart.Enabled = true;
        }
        private void addMessageToTextBoxMessagesF(string message)
        {
            LogFile.writeTextBox(message, textBoxMessages);
        }
        /// <summary>
        /// UI-thread handler for row updates. It only acts when poz equals currentQueuePozition, so
        /// calls for any other row are ignored. value selects the mode: "error", "done", "" for
        /// idle, or otherwise a percentage number.
        /// </summary>
        private void changeListViewQueueProgressF(int poz, string value, string speed, string timeLeft)
        {
            if (poz == currentQueuePozition)
            {
                // The quality control is disabled while the row is active; only the idle branch
                // turns it back on.
                if (listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality")].Control != null)
                    listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality")].Control.Enabled = false;
                if (value == "error")
                {
                    listViewQueue.Items[poz].ForeColor = System.Drawing.SystemColors.WindowText;
                    // Failed rows get a pink background, and the error text is stored in the
                    // progress Tag rather than shown as a bar.
                    listViewQueue.Items[poz].BackColor = System.Drawing.Color.Pink;
                    listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text = appSettings.translate.translateMessage("error");
                    listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].Tag = appSettings.translate.translateMessage("error");
                    listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderSpeed")].Text = speed;
                    listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTimeLeft")].Text = timeLeft;
                    toolStripProgressBarDownloadAdvanced.Value = 0;
                }
                else
                    if (value == "done")
                    {
                        listViewQueue.Items[poz].ForeColor = System.Drawing.SystemColors.WindowText;
                        // Finished rows get a light green background and an empty progress text,
                        // with the done label kept in the Tag.
                        listViewQueue.Items[poz].BackColor = System.Drawing.Color.Honeydew;
                        listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text = appSettings.translate.translateMessage("done");
                        listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].Text = "";
                        listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].Tag = appSettings.translate.translateMessage("done");
                        listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderSpeed")].Text = speed;
                        listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTimeLeft")].Text = timeLeft;
                        toolStripProgressBarDownloadAdvanced.Value = 0;
                    }
                    else
                        if (value == "")
                        {
                            // Idle mode restores the default colours, re-enables quality selection
                            // and shows the "no progress" label.
                            if (listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality")].Control != null)
                                listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality")].Control.Enabled = true;
                            listViewQueue.Items[poz].ForeColor = System.Drawing.SystemColors.WindowText;
                            listViewQueue.Items[poz].BackColor = System.Drawing.SystemColors.Window;
                            listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text = appSettings.translate.translateMessage("no progress");
                            listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].Text = value;
                            listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].Tag = appSettings.translate.translateMessage("no progress");
                            listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderSpeed")].Text = speed;
                            listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTimeLeft")].Text = timeLeft;
                            toolStripProgressBarDownloadAdvanced.Value = 0;
                        }
                        else
                        {
                            listViewQueue.Items[poz].ForeColor = System.Drawing.Color.Navy;
                            // A percentage lower than the one already shown marks the switch from
                            // downloading to converting. Example: shown 100, new 3, so the status
                            // becomes converting.
                            if (getItemStatus(poz) == ItemStatus.NoProgress) listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text = appSettings.translate.translateMessage("downloading");
                            else if (getItemStatus(poz) == ItemStatus.Downloading && Convert.ToInt32(value) < Convert.ToInt32(listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].Text))
                                listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text = appSettings.translate.translateMessage("converting");
                            listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].Text = value;
                            // The "progressBar" Tag marks the progress cell as showing a bar
                            // instead of a text label.
                            listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].Tag = "progressBar";
                            listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderSpeed")].Text = speed;
                            listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTimeLeft")].Text = timeLeft;
                            // Only cells that have an attached control get the embedded bar
                            // updated.
                            if (listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].Control != null)
                            {
                                ExtendedDotNET.Controls.Progress.ProgressBar temp = (ExtendedDotNET.Controls.Progress.ProgressBar)listViewQueue.Items[poz].SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].Control;
                                temp.Maximum = 100;
                                temp.ProgressBarStyle = ExtendedDotNET.Controls.Progress.ProgressStyle.Continuous;
                                temp.Value = Convert.ToInt32(value);
                                // Lime marks the download stage and orange any other stage,
                                // matching the toolbar bar below.
                                if (getItemStatus(poz) == ItemStatus.Downloading)
                                    temp.MainColor = System.Drawing.Color.Lime;
                                else temp.MainColor = System.Drawing.Color.Orange;
                            }
                            // The toolbar bar mirrors the row's percentage.
                            toolStripProgressBarDownloadAdvanced.Value = Convert.ToInt32(value);
                            if (getItemStatus(poz) == ItemStatus.Downloading)
                                toolStripProgressBarDownloadAdvanced.ForeColor = System.Drawing.Color.Lime;
                            else toolStripProgressBarDownloadAdvanced.ForeColor = System.Drawing.Color.Orange;
                        }
            }
        }
        private void scrollToQueueListViewItemF(int index)
        {
            listViewQueue.EnsureVisible(index);
        }
        /// <summary>
        /// Shows the translated convert quality of the queue entry in its list view column;
        /// checkQueue calls this through Invoke after choosing the quality.
        /// </summary>
        private void changeConvertQualityInListViewQueueF(int index)
        {
            getListViewSubItem(listViewQueue, index, "ColumnHeaderConvertQuality").Text =
                appSettings.translate.translateQuality(queue.list[index].convertQuality);
        }
    }
}
