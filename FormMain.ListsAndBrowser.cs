/*
 * Keeps two GlacialList views in step with two parallel lists: listViewLinks with linksInfo.list,
 * and listViewQueue with queue.list. Row N of each view always stands for element N of its list.
 * The move, replace and clear methods move or drop the selected rows in both the view and the
 * list. They remove the row's image by its Tag key and then reassign every row's title-column
 * ImageIndex. Each of these methods ends by resetting its own stop flag. The browser toolbar
 * handlers copy webBrowser1's current URL into a link combo box and then call the matching button
 * handler directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Collections;
using GlacialComponents.Controls.GlacialListView;
using Tube_Downloader.Properties;

namespace Tube_Downloader
{
    public partial class FormMain : Form
    {
        #region Variables

        // advanced download
        public struct VideoInfoList                                             // object for video info (title, quality, status ...)
        {
            /// <summary>
            /// Each element holds one video's settings and state. A copy of this struct shares the
            /// same list object.
            /// </summary>
            public List<VideoDownload.videoInfoStruct> list;

            /// <summary>
            /// Every setter reads the element into a local, changes one field and writes it back,
            /// because an indexer result of a value type cannot be changed in place. Any exception
            /// is swallowed and the list is left as it was. That includes an out-of-range index or
            /// a null list.
            /// </summary>
            public void setListItemConvertQuality(int index, String newValue)
            {
                try
                {
                    VideoDownload.videoInfoStruct temp = list[index];
                    temp.convertQuality = newValue;
                    list[index] = temp;
                }
                catch { }
            }

            public void setListItemConvertFormat(int index, String newValue)
            {
                try
                {
                    VideoDownload.videoInfoStruct temp = list[index];
                    temp.convertFormat = newValue;
                    list[index] = temp;
                }
                catch { }
            }

            /// <summary>
            /// Takes an int, unlike the two string convert settings.
            /// </summary>
            public void setListItemDownloadQuality(int index, int newValue)
            {
                try
                {
                    VideoDownload.videoInfoStruct temp = list[index];
                    temp.downloadQuality = newValue;
                    list[index] = temp;
                }
                catch { }
            }

            public void setListItemFileName(int index, String newValue)
            {
                try
                {
                    VideoDownload.videoInfoStruct temp = list[index];
                    temp.fileName = newValue;
                    list[index] = temp;
                }
                catch { }
            }

            public void setListItemError(int index, Boolean newValue)
            {
                try
                {
                    VideoDownload.videoInfoStruct temp = list[index];
                    temp.error = newValue;
                    list[index] = temp;
                }
                catch { }
            }

            public void setListItemFinished(int index, Boolean newValue)
            {
                try
                {
                    VideoDownload.videoInfoStruct temp = list[index];
                    temp.finished = newValue;
                    list[index] = temp;
                }
                catch { }
            }

            /// <summary>
            /// Takes the size as Int64, so sizes above 2 GB still fit.
            /// </summary>
            public void setListItemVideoSize(int index, Int64 newValue)
            {
                try
                {
                    VideoDownload.videoInfoStruct temp = list[index];
                    temp.videoSize = newValue;
                    list[index] = temp;
                }
                catch { }

            }
        }

        // status of video download (on whitch list is)
        private enum ItemStatus { NoProgress = 0, Downloading = 1, Converting = 2, Done = 3, Error = 4 }
        #endregion

        #region gui
        /// <summary>
        /// Delegate signatures for GUI updates, such as a progress bar's value and colour, or a
        /// queue row's progress, speed and time-left text.
        /// </summary>
        private delegate void changeControls();
        private delegate void changeValue();
        private delegate void addTextBoxText(String message);
        private delegate void changeListViewItems();
        private delegate void changeListViewSubItemProgress(Int32 poz, String value, String speed, String timeLeft);
        private delegate void changeProgress(ToolStripProgressBar pb, Int32 value, Color color);
        private delegate void scrollToListViewItem(Int32 index);
        #endregion

        /// <summary>
        /// Moves the selected queue rows to the links view. A selected row whose Tag already exists
        /// in the links view first overwrites that links entry with the queue data.
        /// currentQueuePozition is shifted so it keeps pointing at the same queue item. For
        /// example, with the position at 3, removing row 1 makes it 2. Removing row 3 itself leaves
        /// it at 3, so the next item takes that place.
        /// </summary>
        private void replaceLinksListViewItemsF()
        {
            ArrayList indexesForReplace = new ArrayList();

            foreach (GLVItem i in listViewQueue.SelectedItems)
            {
                // Existence is tested by Tag, the key shared by the row and its image.
                if (listViewItemExists(i.Tag.ToString(), listViewLinks))
                    indexesForReplace.Add(listViewQueue.Items.IndexOf(i));
            }
            if (indexesForReplace.Count > 0)
            {
                // The indexes were all collected before anything is removed, so they still match
                // queue.list here.
                foreach (int i in indexesForReplace)
                    replaceListViewLinksItem(queue.list[i]);
            }

            foreach (GLVItem i in listViewQueue.SelectedItems)
            {
                // The index is looked up while the row is still in the view, so it points at the
                // matching queue.list element.
                addItemToListViewLinks(queue.list[listViewQueue.Items.IndexOf(i)]);

                listViewQueue.ImageList.Images.RemoveByKey(i.Tag.ToString());

                // change currentQueuePozition if it is necessary
                if (listViewQueue.Items.IndexOf(i) < currentQueuePozition)
                    currentQueuePozition--;

                // remove item from queue lists
                queue.list.RemoveAt(listViewQueue.Items.IndexOf(i));
                // queue.list must be trimmed before the view row goes: once the row is removed,
                // IndexOf can no longer find it.
                listViewQueue.Items.RemoveAt(listViewQueue.Items.IndexOf(i));
            }

            foreach (GLVItem i in listViewLinks.Items)
            {
                // Removing an image shifts every later image down one slot, so each row's
                // ImageIndex is looked up again by key. A missing key gives -1.
                i.SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderTitle2")].ImageIndex = listViewLinks.ImageList.Images.IndexOfKey(i.Tag.ToString());
            }

            foreach (GLVItem i in listViewQueue.Items)
            {
                i.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTitle")].ImageIndex = listViewQueue.ImageList.Images.IndexOfKey(i.Tag.ToString());
            }

            stopAndReplaceLinks = false;
        }

        /// <summary>
        /// The reverse of replaceLinksListViewItemsF. It moves the selected links rows into the
        /// queue, and a queue entry with the same Tag is first overwritten with the links data.
        /// currentQueuePozition is not touched, because no queue row is removed.
        /// </summary>
        private void replaceQueueListViewItemsF()
        {
            ArrayList indexesForReplace = new ArrayList();

            foreach (GLVItem i in listViewLinks.SelectedItems)
            {
                if (listViewItemExists(i.Tag.ToString(), listViewQueue))
                    indexesForReplace.Add(listViewLinks.Items.IndexOf(i));
            }
            if (indexesForReplace.Count > 0)
            {
                foreach (int i in indexesForReplace)
                    replaceListViewQueueItem(linksInfo.list[i]);
            }

            // move selected items from linksInfo to queue - then remove from linksInfo
            foreach (GLVItem i in listViewLinks.SelectedItems)
            {
                // The linksInfo element is read and passed on before RemoveAt drops it.
                addItemToListViewQueue(linksInfo.list[listViewLinks.Items.IndexOf(i)]);
                // The list element is removed while the row is still in the view. The view removal
                // below then recomputes the same index.
                linksInfo.list.RemoveAt(listViewLinks.Items.IndexOf(i));

                // remove Item From listview links
                listViewLinks.ImageList.Images.RemoveByKey(i.Tag.ToString());
                listViewLinks.Items.RemoveAt(listViewLinks.Items.IndexOf(i));
            }

            foreach (GLVItem i in listViewLinks.Items)
            {
                // Both views are refreshed, since images were removed from the links ImageList and
                // added to the queue's.
                i.SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderTitle2")].ImageIndex = listViewLinks.ImageList.Images.IndexOfKey(i.Tag.ToString());
            }

            foreach (GLVItem i in listViewQueue.Items)
            {
                i.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTitle")].ImageIndex = listViewQueue.ImageList.Images.IndexOfKey(i.Tag.ToString());
            }

            stopAndReplaceQueue = false;
        }

        /// <summary>
        /// Same as replaceLinksListViewItemsF without the step that overwrites duplicate Tags. A
        /// row whose Tag is already in the links view is simply added again.
        /// </summary>
        private void moveQueueListViewItemsF()
        {
            foreach (GLVItem i in listViewQueue.SelectedItems)
            {
                addItemToListViewLinks(queue.list[listViewQueue.Items.IndexOf(i)]);

                listViewQueue.ImageList.Images.RemoveByKey(i.Tag.ToString());

                // change currentQueuePozition if it is necessary
                if (listViewQueue.Items.IndexOf(i) < currentQueuePozition)
                    currentQueuePozition--;

                // remove item from queue lists
                queue.list.RemoveAt(listViewQueue.Items.IndexOf(i));
                listViewQueue.Items.RemoveAt(listViewQueue.Items.IndexOf(i));
            }

            foreach (GLVItem i in listViewLinks.Items)
            {
                i.SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderTitle2")].ImageIndex = listViewLinks.ImageList.Images.IndexOfKey(i.Tag.ToString());
            }

            foreach (GLVItem i in listViewQueue.Items)
            {
                i.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTitle")].ImageIndex = listViewQueue.ImageList.Images.IndexOfKey(i.Tag.ToString());
            }

            // Cleared last, after both views are consistent again.
            stopAndMoveToLinks = false;
        }

        /// <summary>
        /// stopAndClearAll takes priority. If both flags are set, only the full clear runs, and
        /// stopAndClearSelected stays set.
        /// </summary>
        private void clearQueueListViewItemsF()
        {
            if (stopAndClearAll)                // clears all queue listView items
            {
                listViewQueue.Items.Clear();
                listViewQueue.ImageList.Images.Clear();
                // The view, its images and the list are all emptied together, so row N and element
                // N stay matched.
                queue.list.Clear();
                stopAndClearAll = false;
            }
            else if (stopAndClearSelected)      // clears selected queue listView items
            {
                foreach (GLVItem i in listViewQueue.SelectedItems)
                {
                    listViewQueue.ImageList.Images.RemoveByKey(i.Tag.ToString());
                    // Same position shift as in the move methods: only rows before the current
                    // position move it back.
                    if (listViewQueue.Items.IndexOf(i) < currentQueuePozition)
                        currentQueuePozition--;
                    queue.list.RemoveAt(listViewQueue.Items.IndexOf(i));
                    listViewQueue.Items.RemoveAt(listViewQueue.Items.IndexOf(i));
                }

                // After the removal the first remaining row is selected, so a selection still
                // exists.
                if (listViewQueue.Items.Count > 0)
                    listViewQueue.Items[0].Selected = true;

                foreach (GLVItem i in listViewQueue.Items)
                {
                    i.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTitle")].ImageIndex = listViewQueue.ImageList.Images.IndexOfKey(i.Tag.ToString());
                }
                stopAndClearSelected = false;
            }
        }


        #region WebBrowser1
        private void toolStripButtonDownloadNow_Click(object sender, EventArgs e)
        {
            // Only links that simpleDownload accepts are handed on. Anything else gets an error
            // message.
            if (simpleDownload.isRequestedSiteLink(webBrowser1.Url.AbsoluteUri))
            {
                // A simple download is refused while the simple download thread runs or the queue
                // is downloading.
                if (simpleDownloadThread.IsAlive)
                    MessageBox.Show(appSettings.translate.translateMessage("already downloading"), appSettings.translate.translateMessage("downloading error"));
                else if (queueDownloading)
                    MessageBox.Show(appSettings.translate.translateMessage("download advanced so no download simple"), appSettings.translate.translateMessage("downloading error"));
                else
                {
                    comboBoxLink.Text = webBrowser1.Url.AbsoluteUri;

                    // Calls the button handler directly, so the download takes the same path as a
                    // click on Download.
                    buttonDownload_Click(this, EventArgs.Empty);
                }
            }
            else
                MessageBox.Show(appSettings.translate.translateMessage("not requested link"), appSettings.translate.translateMessage("downloading error"));
        }

        private void toolStripButtonSimpleView_Click(object sender, EventArgs e)
        {
            if (simpleDownload.isRequestedSiteLink(webBrowser1.Url.AbsoluteUri))
            {
                // Unlike Download Now, this does not check queueDownloading, because it only
                // fetches the video's image.
                if (simpleDownloadThread.IsAlive)
                    MessageBox.Show(appSettings.translate.translateMessage("already downloading"), appSettings.translate.translateMessage("downloading error"));
                else
                {
                    comboBoxLink.Text = webBrowser1.Url.AbsoluteUri;

                    buttonGetVideoImage_Click(this, EventArgs.Empty);
                    // The Simple tab is selected after the image request has started.
                    tabControl1.SelectTab(tabPageSimple);
                }
            }
            else
                MessageBox.Show(appSettings.translate.translateMessage("not requested link"), appSettings.translate.translateMessage("downloading error"));
        }

        private void toolStripButtonAdvancedView_Click(object sender, EventArgs e)
        {
            // Copying into comboBoxLink2 while backgroundWorkerGetLinks is busy is refused. No
            // link check is made here.
            if (backgroundWorkerGetLinks.IsBusy)
                MessageBox.Show(appSettings.translate.translateMessage("already adding"), appSettings.translate.translateMessage("add to error"));
            else
            {
                comboBoxLink2.Text = webBrowser1.Url.AbsoluteUri;

                tabControl1.SelectTab(tabPageAdvanced);
            }
        }

        private void toolStripButtonAddToLinks_Click(object sender, EventArgs e)
        {
            if (backgroundWorkerGetLinks.IsBusy)
                MessageBox.Show(appSettings.translate.translateMessage("already adding"), appSettings.translate.translateMessage("add to error"));
            else
            {
                comboBoxLink2.Text = webBrowser1.Url.AbsoluteUri;

                // The real button is passed as sender, so the handler sees the same sender as a
                // user click.
                buttonAddToLinks_Click(buttonAddToLinks, EventArgs.Empty);
            }
        }

        private void toolStripButtonAddToQueue_Click(object sender, EventArgs e)
        {
            if (backgroundWorkerGetLinks.IsBusy)
                MessageBox.Show(appSettings.translate.translateMessage("already adding"), appSettings.translate.translateMessage("add to error"));
            else
            {
                comboBoxLink2.Text = webBrowser1.Url.AbsoluteUri;

                buttonAddToQueue_Click(buttonAddToQueue, EventArgs.Empty);
            }
        }

        private void toolStripButtonYouTube_Click(object sender, EventArgs e)
        {
            webBrowser1.Url = new Uri(@"http://www.youtube.com");
        }

        private void toolStripButtonGoogle_Click(object sender, EventArgs e)
        {
            webBrowser1.Url = new Uri(@"http://www.google.com");
        }

        private void toolStripButtonBack_Click(object sender, EventArgs e)
        {
            // WebBrowser.GoBack returns false and does nothing when there is no earlier page.
            webBrowser1.GoBack();
        }

        private void toolStripButtonForward_Click(object sender, EventArgs e)
        {
            webBrowser1.GoForward();
        }
        #endregion

        /// <summary>
        /// Sets the advanced progress bar back to empty.
        /// </summary>
        private void initializeAdvanceDownloadProgress()
        {
            toolStripProgressBarDownloadAdvanced.Value = 0;
        }
    }
}
