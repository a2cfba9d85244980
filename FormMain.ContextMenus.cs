/*
 * Handles drag entry into the two list views and the context menus of the links list and the
 * download queue. Each menu's Opening handler rebuilds a column-visibility submenu and enables
 * items from the item count, the selection size and, for the queue, the selected row's status.
 * DropDownOpening handlers mark which quality or format entry matches the selected row. Click
 * handlers pass a list view, a column name and the matching info list to the shared helpers in the
 * Common region. Those helpers take row i of the list view and element i of the info list to be
 * the same video, and the clear handlers remove from both at the same index to keep that pairing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;
using GlacialComponents.Controls.GLVCommon;

namespace Tube_Downloader
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Sets the drop effect from the dragged data, which is either a string naming one of the
        /// list views or a dropped URL. When no branch matches, e.Effect keeps the value it came in
        /// with.
        /// </summary>
        private void listView_DragEnter(object sender, DragEventArgs e)
        {
            // A drag from listViewLinks is accepted as Copy at any time. A drag from
            // listViewQueue, and a dropped URL below, are accepted only while
            // backgroundWorkerGetLinks is idle.
            if (Convert.ToString(e.Data.GetData(typeof(string))) == "listViewLinks" || (Convert.ToString(e.Data.GetData(typeof(string))) == "listViewQueue" && !backgroundWorkerGetLinks.IsBusy))
                e.Effect = DragDropEffects.Copy;
            else if (e.Data.GetData("UniformResourceLocator") != null && !backgroundWorkerGetLinks.IsBusy)
                e.Effect = DragDropEffects.All;
        }

        #region Common

        /// <summary>
        /// Enable/Disable openingDropDownMenuItemList for TextBoxListViewItem (QualityList,...), check actual Quality/Format of listViewItem
        /// </summary>
        /// <param name="glv">GlacialListView where listViewItems are</param>
        /// <param name="columnName">Name of column, where drowpdownMenuItems for listViewItem are</param>
        /// <param name="tsmi">ToolStripMenuItem with dropDownMenuItemList</param>
        private void openingDropDownMenuItemList_forTextBoxListViewItem(GlacialListView glv, string columnName, ToolStripMenuItem tsmi)
        {
            // All work is skipped when glv or tsmi is null or columnName is the empty string.
            if (glv != null && columnName != "" && tsmi != null)
            {
                // With exactly one selected row, the entry whose text equals that row's cell text
                // in columnName is checked and all others are unchecked. Enabled is not touched in
                // this branch, so each entry keeps its last state.
                if (glv.SelectedIndices.Count == 1)
                {
                    for (int j = 0; j < tsmi.DropDownItems.Count; j++)
                    {
                        if (tsmi.DropDownItems[j].Text == getListViewSubItem(glv, (int)glv.SelectedIndices[0], columnName).Text)
                            ((ToolStripMenuItem)tsmi.DropDownItems[j]).Checked = true;
                        else ((ToolStripMenuItem)tsmi.DropDownItems[j]).Checked = false;
                    }
                }
                else
                {
                    // With zero or several rows selected there is no single current value to show,
                    // so every entry is enabled and unchecked, and the click helpers judge each
                    // row on its own.
                    for (int j = 0; j < tsmi.DropDownItems.Count; j++)
                    {
                        tsmi.DropDownItems[j].Enabled = true;
                        ((ToolStripMenuItem)tsmi.DropDownItems[j]).Checked = false;
                    }
                }
            }
        }
        /// <summary>
        /// Enable/Disable openingDropDownMenuItemList for ComboBoxListViewItem (DownloadQuality), check actual Quality of listViewItem
        /// </summary>
        /// <param name="glv">GlacialListView where listViewItems are</param>
        /// <param name="columnName">Name of column, where comboBoxListViewItems are</param>
        /// <param name="tsmi">ToolStripMenuItem with dropDownMenuItemList</param>
        private void openingDropDownMenuItemList_forComboBoxListViewItem(GlacialListView glv, string columnName, ToolStripMenuItem tsmi)
        {
            if (glv != null && columnName != "" && tsmi != null)
            {
                if (glv.SelectedIndices.Count == 1)
                {
                    // The cell's embedded control is cast to GComboBox. A cell without an embedded
                    // control gives null here.
                    GComboBox item = (GComboBox)getListViewSubItem(glv, (int)glv.SelectedIndices[0], columnName).Control;

                    // Without a combo box there is no list of offered qualities, so every entry is
                    // disabled.
                    if (item == null)
                    {
                        for (int j = 0; j < tsmi.DropDownItems.Count; j++)
                        {
                            tsmi.DropDownItems[j].Enabled = false;
                        }
                    }
                    else
                    {
                        for (int j = 0; j < tsmi.DropDownItems.Count; j++)
                        {
                            // Menu texts are quality names while the combo box holds its own entry
                            // text, so the combo text is turned into a name with
                            // getDQNameFromComboBoxItem before comparing.
                            if (tsmi.DropDownItems[j].Text == getDQNameFromComboBoxItem(item.Text))
                                ((ToolStripMenuItem)tsmi.DropDownItems[j]).Checked = true;
                            else ((ToolStripMenuItem)tsmi.DropDownItems[j]).Checked = false;

                            // createDQComboBoxText maps the other way, from a menu name to combo
                            // text. An entry is enabled only when this row's combo box offers it,
                            // so a quality the video lacks shows greyed out.
                            if (item.Items.Contains(createDQComboBoxText(tsmi.DropDownItems[j].Text)))
                                tsmi.DropDownItems[j].Enabled = true;
                            else tsmi.DropDownItems[j].Enabled = false;
                        }
                    }
                }
                else
                {
                    // Several or no rows selected: every entry is enabled and unchecked, and
                    // clickChangeDownloadQuality checks availability per row.
                    for (int j = 0; j < tsmi.DropDownItems.Count; j++)
                    {
                        tsmi.DropDownItems[j].Enabled = true;
                        ((ToolStripMenuItem)tsmi.DropDownItems[j]).Checked = false;
                    }
                }
            }
        }
        /// <summary>
        /// Lets the user pick one folder and applies it to every selected row that may still
        /// change. Both the info list entry and the cell text in columnName are written.
        /// </summary>
        private void clickChangeFolderMenuItem(GlacialListView glv, string columnName, List<VideoDownload.videoInfoStruct> list)
        {
            if (glv != null && columnName != "" && list != null)
            {
                if (glv.SelectedIndices.Count > 0)
                {
                    // The dialog opens at the configured download folder. Any result other than OK
                    // leaves all rows unchanged.
                    folderBrowserDialog1.SelectedPath = appSettings.downloadFolder;
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    {
                        foreach (int i in glv.SelectedIndices)
                        {
                            // Status checks apply only to the queue, so on the links list every
                            // selected row is changed. Queue rows that are downloading or
                            // converting are refused with a translated message built from two
                            // parts around the row's text.
                            if (glv == listViewQueue && isItemDownloadingOrConverting(i))
                            {
                                LogFile.writeTextBox(appSettings.translate.translateMessage("change directory downloading video error part1") +
                                    " " + glv.Items[i].Text + " " + appSettings.translate.translateMessage("change downloading video error part2"), textBoxMessages);
                            }
                            else if (glv == listViewQueue && (getItemStatus(i) == ItemStatus.Done || getItemStatus(i) == ItemStatus.Error))
                            {
                                // Done and Error queue rows are refused as finished items, with
                                // their own message.
                                LogFile.writeTextBox(appSettings.translate.translateMessage("change finished video error part1") +
                                    " " + listViewQueue.Items[i].Text + " " + appSettings.translate.translateMessage("change finished video error part2"), textBoxMessages);
                            }
                            else
                            {
                                // The entry is read, changed and stored back. If videoInfoStruct
                                // is a value type, list[i] hands out a copy, and only the store
                                // into list[i] keeps the new folder.
                                VideoDownload.videoInfoStruct element;
                                element = list[i];
                                element.fileFolder = folderBrowserDialog1.SelectedPath;
                                list[i] = element;

                                // The cell shows the same path that was stored in fileFolder.
                                getListViewSubItem(glv, i, columnName).Text = folderBrowserDialog1.SelectedPath;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Applies the clicked download quality to each selected row that may change, but only
        /// where that video offers the quality.
        /// </summary>
        private void clickChangeDownloadQuality(GlacialListView glv, string columnName, List<VideoDownload.videoInfoStruct> list, ToolStripMenuItem tsmi)
        {
            if (glv != null && columnName != "" && list != null)
            {
                if (glv.SelectedIndices.Count > 0)
                {
                    foreach (int i in glv.SelectedIndices)
                    {
                        // For download quality, Downloading and Converting items are refused with
                        // a message. Items in any other status are changed.
                        if (glv == listViewQueue && isItemDownloadingOrConverting(i))
                        {
                            LogFile.writeTextBox(appSettings.translate.translateMessage("change quality downloading video error part1") +
                                " " + glv.Items[i].Text + " " + appSettings.translate.translateMessage("change downloading video error part2"), textBoxMessages);
                        }
                        else if (glv == listViewQueue && (getItemStatus(i) == ItemStatus.Done || getItemStatus(i) == ItemStatus.Error))
                        {
                            LogFile.writeTextBox(appSettings.translate.translateMessage("change finished video error part1") +
                                " " + glv.Items[i].Text + " " + appSettings.translate.translateMessage("change finished video error part2"), textBoxMessages);
                        }
                        else
                        {
                            // The clicked menu text goes through getDQNameFromComboBoxItem and
                            // getDownloadQualityFromName. When the result is not among
                            // getAvailableDownloadQualitys for this video, the entry keeps its old
                            // downloadQuality.
                            if (VideoDownloadYouTube.getAvailableDownloadQualitys(list[i]).Contains(
                                VideoDownloadYouTube.downloadQualityStruct.getDownloadQualityFromName(getDQNameFromComboBoxItem(tsmi.Text))))
                            {
                                VideoDownload.videoInfoStruct element;
                                element = list[i];
                                // Only the qualityID of the matched quality is stored in the
                                // entry.
                                element.downloadQuality = VideoDownloadYouTube.downloadQualityStruct.getDownloadQualityFromName(getDQNameFromComboBoxItem(tsmi.Text)).qualityID;
                                list[i] = element;
                            }

                            // The list's EmbeddedControlShow handler then runs for this cell, with
                            // its column index, row and embedded control. This happens whether or
                            // not the quality was stored above.
                            if (glv == listViewLinks)
                                listViewLinks_EmbeddedControlShow(this, new GLVBeforeEditEventArgs(glv.Columns.GetColumnIndex(columnName), glv.Items[i], getListViewSubItem(glv, i, columnName).Control, ""));
                            else if (glv == listViewQueue)
                                listViewQueue_EmbeddedControlShow(this, new GLVBeforeEditEventArgs(glv.Columns.GetColumnIndex(columnName), glv.Items[i], getListViewSubItem(glv, i, columnName).Control, ""));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets convertQuality on each selected row that may change and shows the clicked text in
        /// columnName. An empty selection runs no iterations.
        /// </summary>
        private void clickChangeConvertQuality(GlacialListView glv, string columnName, List<VideoDownload.videoInfoStruct> list, ToolStripMenuItem tsmi)
        {
            foreach (int i in glv.SelectedIndices)
            {
                // Converting items are refused and logged; unlike download quality, a
                // Downloading item may still change, as its conversion has not begun.
                if (glv == listViewQueue && getItemStatus(i) == ItemStatus.Converting)
                {
                    LogFile.writeTextBox(appSettings.translate.translateMessage("change quality downloading video error part1") +
                        " " + glv.Items[i].Text + " " + appSettings.translate.translateMessage("change downloading video error part2"), textBoxMessages);
                }
                else if (glv == listViewQueue && (getItemStatus(i) == ItemStatus.Done || getItemStatus(i) == ItemStatus.Error))
                {
                    LogFile.writeTextBox(appSettings.translate.translateMessage("change finished video error part1") +
                        " " + glv.Items[i].Text + " " + appSettings.translate.translateMessage("change finished video error part2"), textBoxMessages);
                }
                else
                {
                    VideoDownload.videoInfoStruct element;
                    element = list[i];
                    // The menu text is mapped to a quality id with getQualityIdFromDictionary,
                    // while the cell shows the text itself.
                    element.convertQuality = appSettings.translate.getQualityIdFromDictionary(tsmi.Text);
                    list[i] = element;

                    getListViewSubItem(glv, i, columnName).Text = tsmi.Text;
                }
            }

        }
        /// <summary>
        /// Follows the same rules as clickChangeConvertQuality but for convertFormat. Queue rows
        /// that are Converting, Done or Error are refused with a message, and Downloading or other
        /// rows are changed.
        /// </summary>
        private void clickChangeConvertFormat(GlacialListView glv, string columnName, List<VideoDownload.videoInfoStruct> list, ToolStripMenuItem tsmi)
        {
            foreach (int i in glv.SelectedIndices)
            {
                if (glv == listViewQueue && getItemStatus(i) == ItemStatus.Converting)
                {
                    LogFile.writeTextBox(appSettings.translate.translateMessage("change format downloading video error part1") +
                        " " + glv.Items[i].Text + " " + appSettings.translate.translateMessage("change downloading video error part2"), textBoxMessages);
                }
                else if (glv == listViewQueue && (getItemStatus(i) == ItemStatus.Done || getItemStatus(i) == ItemStatus.Error))
                {
                    LogFile.writeTextBox(appSettings.translate.translateMessage("change finished video error part1") +
                        " " + glv.Items[i].Text + " " + appSettings.translate.translateMessage("change finished video error part2"), textBoxMessages);
                }
                else
                {
                    VideoDownload.videoInfoStruct element;
                    element = list[i];
                    // The menu text is mapped to a format id with getFormatIdFromDictionary, and
                    // the cell below shows the text itself.
                    element.convertFormat = appSettings.translate.getFormatIdFromDictionary(tsmi.Text);
                    list[i] = element;

                    getListViewSubItem(glv, i, columnName).Text = tsmi.Text;
                }
            }
        }
        #endregion

        #region Links

        /// <summary>
        /// Show columns in headerMenu
        /// </summary>
        private void contextMenuStripLinks_Opening(object sender, CancelEventArgs e)
        {
            // The header submenu is rebuilt on every opening so its checks match the current
            // column visibility. Clearing first keeps entries from earlier openings from piling
            // up.
            headersToolStripMenuItem.DropDownItems.Clear();

            foreach (GLVColumn glvc in listViewLinks.Columns)
            {
                // The title column is left out, so it cannot be hidden from this menu.
                if (glvc.Name != "ColumnHeaderTitle2")
                {
                    headersToolStripMenuItem.DropDownItems.Add(glvc.Text);
                    // Checked is set before CheckedChanged is attached, so the initial state does
                    // not run columnHeader_CheckedChanged. After that, CheckOnClick lets a click
                    // toggle the entry and fire the handler.
                    if (glvc.Visible)
                        ((ToolStripMenuItem)headersToolStripMenuItem.DropDownItems[headersToolStripMenuItem.DropDownItems.Count - 1]).Checked = true;
                    ((ToolStripMenuItem)headersToolStripMenuItem.DropDownItems[headersToolStripMenuItem.DropDownItems.Count - 1]).CheckOnClick = true;
                    ((ToolStripMenuItem)headersToolStripMenuItem.DropDownItems[headersToolStripMenuItem.DropDownItems.Count - 1]).CheckedChanged +=
                        new EventHandler(columnHeader_CheckedChanged);
                }
            }
            // Whole-list actions need at least one row in the list.
            if (listViewLinks.Items.Count > 0)
            {
                clearAllToolStripMenuItem.Enabled = true;
                moveAllToDownloadToolStripMenuItem.Enabled = true;
            }
            else
            {
                clearAllToolStripMenuItem.Enabled = false;
                moveAllToDownloadToolStripMenuItem.Enabled = false;
            }

            // Copy link needs exactly one selected row, since it copies a single videoLink.
            if (listViewLinks.SelectedItems.Count == 1)
                copyLinkToolStripMenuItem.Enabled = true;
            else
                copyLinkToolStripMenuItem.Enabled = false;

            // Per-selection actions need at least one selected row. There is no status test here
            // because the helpers apply status checks only to the queue.
            if (listViewLinks.SelectedItems.Count > 0)
            {
                changeDownloadQualityToolStripMenuItem.Enabled = true;
                changeConvertFormatToolStripMenuItem.Enabled = true;
                changeConvertQualityToolStripMenuItem.Enabled = true;
                changeDownloadFolderToolStripMenuItem.Enabled = true;
                clearSelectedToolStripMenuItem.Enabled = true;
                moveSelectedToDownloadToolStripMenuItem.Enabled = true;
            }
            else
            {
                changeDownloadQualityToolStripMenuItem.Enabled = false;
                changeConvertFormatToolStripMenuItem.Enabled = false;
                changeConvertQualityToolStripMenuItem.Enabled = false;
                changeDownloadFolderToolStripMenuItem.Enabled = false;
                clearSelectedToolStripMenuItem.Enabled = false;
                moveSelectedToDownloadToolStripMenuItem.Enabled = false;
            }

        }

        private void changeDownloadFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The links list keeps its entries in linksInfo.list and uses the column names ending
            // in 2, while the queue handlers use queue.list and the plain names.
            clickChangeFolderMenuItem(listViewLinks, "ColumnHeaderDownloadFolder2", linksInfo.list);
        }

        private void changeDownloadQualityToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            openingDropDownMenuItemList_forComboBoxListViewItem(listViewLinks, "ColumnHeaderDownloadQuality2", changeDownloadQualityToolStripMenuItem);
        }

        private void changeDownloadQuality_Click(object sender, EventArgs e)
        {
            // sender is the clicked entry inside the submenu, and its text names the quality.
            clickChangeDownloadQuality(listViewLinks, "ColumnHeaderDownloadQuality2", linksInfo.list, (ToolStripMenuItem)sender);
        }

        private void changeConvertQualityToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            openingDropDownMenuItemList_forTextBoxListViewItem(listViewLinks, "ColumnHeaderConvertQuality2", changeConvertQualityToolStripMenuItem);
        }

        private void changeQuality_Click(object sender, EventArgs e)
        {
            clickChangeConvertQuality(listViewLinks, "ColumnHeaderConvertQuality2", linksInfo.list, (ToolStripMenuItem)sender);
        }

        private void changeConvertFormatToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            openingDropDownMenuItemList_forTextBoxListViewItem(listViewLinks, "ColumnHeaderConvertFormat2", changeConvertFormatToolStripMenuItem);
        }

        private void changeFormat_Click(object sender, EventArgs e)
        {
            clickChangeConvertFormat(listViewLinks, "ColumnHeaderConvertFormat2", linksInfo.list, (ToolStripMenuItem)sender);
        }

        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rows, their images and linksInfo.list are cleared together, so no index pairing is
            // left behind.
            if (listViewLinks.Items.Count > 0)
            {
                listViewLinks.Items.Clear();
                listViewLinks.ImageList.Images.Clear();
                linksInfo.list.Clear();
            }
        }

        private void clearSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewLinks.SelectedItems.Count > 0)
            {
                foreach (GLVItem glvi in listViewLinks.SelectedItems)
                {
                    // The info entry is removed at the row's current index before the row itself,
                    // so both collections lose the same position.
                    linksInfo.list.RemoveAt(listViewLinks.Items.IndexOf(glvi));

                    // The row's thumbnail is found in the image list by using the row's Tag as the
                    // key.
                    listViewLinks.ImageList.Images.RemoveByKey(glvi.Tag.ToString());
                    listViewLinks.Items.RemoveAt(listViewLinks.Items.IndexOf(glvi));
                }
                // After removal, the first remaining row is selected if any rows are left.
                if (listViewLinks.Items.Count > 0)
                    listViewLinks.Items[0].Selected = true;

                // Removing images shifts later image indexes down, so each remaining title cell
                // looks its image up again by Tag. For example, with images a, b, c and b removed,
                // c moves from index 2 to 1.
                foreach (GLVItem glvi in listViewLinks.Items)
                    glvi.SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderTitle2")].ImageIndex = listViewLinks.ImageList.Images.IndexOfKey(glvi.Tag.ToString());
            }
        }

        private void copyLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewLinks.SelectedItems.Count == 1)
            {
                Clipboard.Clear();
                // The link comes from linksInfo.list at the selected row's index, which relies on
                // row and entry indexes being paired.
                Clipboard.SetText(linksInfo.list[(int)listViewLinks.SelectedIndices[0]].videoLink);
            }
        }

        /// <summary>
        /// After the menu closes, these items are set back to enabled, and the next Opening
        /// recomputes them. The list includes two items that contextMenuStripQueue_Opening also
        /// manages.
        /// </summary>
        private void contextMenuStripLinks_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            clearAllToolStripMenuItem.Enabled = true;
            changeConvertFormatToolStripMenuItem.Enabled = true;
            changeConvertQualityToolStripMenuItem.Enabled = true;
            clearSelectedToolStripMenuItem.Enabled = true;
            copyLinkToolStripMenuItem.Enabled = true;
            moveAllToYouTubeLinksToolStripMenuItem.Enabled = true;
            moveSelectedToYouTubeLinksToolStripMenuItem.Enabled = true;
        }

        #endregion

        #region Queue

        /// <summary>
        /// Show columns in headerMenu
        /// </summary>
        private void contextMenuStripQueue_Opening(object sender, CancelEventArgs e)
        {
            // The queue menu uses the same rebuild as the links menu, but both the title and the
            // status column are kept out of the header submenu.
            headersQueueToolStripMenuItem.DropDownItems.Clear();

            foreach (GLVColumn glvc in listViewQueue.Columns)
            {
                if (glvc.Name != "ColumnHeaderTitle" && glvc.Name != "ColumnHeaderStatus")
                {
                    headersQueueToolStripMenuItem.DropDownItems.Add(glvc.Text);
                    if (glvc.Visible)
                        ((ToolStripMenuItem)headersQueueToolStripMenuItem.DropDownItems[headersQueueToolStripMenuItem.DropDownItems.Count - 1]).Checked = true;
                    ((ToolStripMenuItem)headersQueueToolStripMenuItem.DropDownItems[headersQueueToolStripMenuItem.DropDownItems.Count - 1]).CheckOnClick = true;
                    ((ToolStripMenuItem)headersQueueToolStripMenuItem.DropDownItems[headersQueueToolStripMenuItem.DropDownItems.Count - 1]).CheckedChanged +=
                        new EventHandler(columnHeader_CheckedChanged);
                }
            }
            // Clear all and move all need at least one row in the queue.
            if (listViewQueue.Items.Count > 0)
            {
                clearAllQueueToolStripMenuItem.Enabled = true;
                moveAllToYouTubeLinksToolStripMenuItem.Enabled = true;
            }
            else
            {
                clearAllQueueToolStripMenuItem.Enabled = false;
                moveAllToYouTubeLinksToolStripMenuItem.Enabled = false;
            }

            // Copy link, open folder and move up or down act on one row, so they need exactly one
            // selection.
            if (listViewQueue.SelectedItems.Count == 1)
            {
                copyLinkQueueToolStripMenuItem.Enabled = true;
                openDirectoryToolStripMenuItem.Enabled = true;
                moveDownToolStripMenuItem.Enabled = true;
                moveUpToolStripMenuItem.Enabled = true;
            }
            else
            {
                copyLinkQueueToolStripMenuItem.Enabled = false;
                openDirectoryToolStripMenuItem.Enabled = false;
                moveDownToolStripMenuItem.Enabled = false;
                moveUpToolStripMenuItem.Enabled = false;
            }

            if (listViewQueue.SelectedItems.Count > 0)
            {
                // With one row selected, download quality can change only while that row is
                // NoProgress. With several rows the item stays enabled, and
                // clickChangeDownloadQuality refuses rows one by one.
                if (listViewQueue.SelectedItems.Count == 1 && getItemStatus((int)listViewQueue.SelectedIndices[0]) != ItemStatus.NoProgress)
                    changeDownloadQualityQueueToolStripMenuItem.Enabled = false;
                else changeDownloadQualityQueueToolStripMenuItem.Enabled = true;

                // Convert format and quality stay enabled for a single row that is NoProgress or
                // Downloading, and are disabled for any other status. This matches the helpers,
                // which refuse only Converting, Done and Error rows.
                if (listViewQueue.SelectedItems.Count == 1 && getItemStatus((int)listViewQueue.SelectedIndices[0]) != ItemStatus.NoProgress
                    && getItemStatus((int)listViewQueue.SelectedIndices[0]) != ItemStatus.Downloading)
                {
                    changeConvertFormatQueueToolStripMenuItem.Enabled = false;
                    changeConvertQualityQueueToolStripMenuItem.Enabled = false;
                }
                else
                {
                    changeConvertFormatQueueToolStripMenuItem.Enabled = true;
                    changeConvertQualityQueueToolStripMenuItem.Enabled = true;
                }

                // These items are enabled for any non-empty selection, with no status test at this
                // point.
                clearSelectedQueueToolStripMenuItem.Enabled = true;
                restartLinkQueueToolStripMenuItem.Enabled = true;
                changeDownloadFolderQueueToolStripMenuItem.Enabled = true;
                moveSelectedToYouTubeLinksToolStripMenuItem.Enabled = true;
            }
            else
            {
                changeDownloadQualityQueueToolStripMenuItem.Enabled = false;
                changeConvertFormatQueueToolStripMenuItem.Enabled = false;
                changeConvertQualityQueueToolStripMenuItem.Enabled = false;
                clearSelectedQueueToolStripMenuItem.Enabled = false;
                restartLinkQueueToolStripMenuItem.Enabled = false;
                changeDownloadFolderQueueToolStripMenuItem.Enabled = false;
                moveSelectedToYouTubeLinksToolStripMenuItem.Enabled = false;
            }
        }

        private void changeDownloadFolderQueueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The queue folder change uses queue.list, so the helper's status checks for
            // listViewQueue apply.
            clickChangeFolderMenuItem(listViewQueue, "ColumnHeaderDownloadFolder", queue.list);
        }

        private void changeDownloadQualityQueueToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            openingDropDownMenuItemList_forComboBoxListViewItem(listViewQueue, "ColumnHeaderDownloadQuality", changeDownloadQualityQueueToolStripMenuItem);
        }

        private void changeDownloadQualityQueue_Click(object sender, EventArgs e)
        {
            clickChangeDownloadQuality(listViewQueue, "ColumnHeaderDownloadQuality", queue.list, (ToolStripMenuItem)sender);
        }

        private void changeConvertQualityQueueToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            openingDropDownMenuItemList_forTextBoxListViewItem(listViewQueue, "ColumnHeaderConvertQuality", changeConvertQualityQueueToolStripMenuItem);
        }

        private void changeQueueQuality_Click(object sender, EventArgs e)
        {
            clickChangeConvertQuality(listViewQueue, "ColumnHeaderConvertQuality", queue.list, (ToolStripMenuItem)sender);
        }

        private void changeConvertFormatQueueToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            openingDropDownMenuItemList_forTextBoxListViewItem(listViewQueue, "ColumnHeaderConvertFormat", changeConvertFormatQueueToolStripMenuItem);
        }

        private void changeQueueFormat_Click(object sender, EventArgs e)
        {
            clickChangeConvertFormat(listViewQueue, "ColumnHeaderConvertFormat", queue.list, (ToolStripMenuItem)sender);
        }

        private void clearAllQueueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewQueue.Items.Count > 0)
            {
                // While queueThread is alive the rows are not cleared here. Instead
                // stopAndClearAll is set and both the download and the conversion are told to
                // stop.
                if (queueThread.IsAlive)
                {
                    stopAndClearAll = true;
                    advancedDownload.stopDownload = true;
                    advancedDownload.stopConvert();
                }
                else
                {
                    // With no running thread, the rows, images and queue.list are cleared
                    // together.
                    listViewQueue.Items.Clear();
                    listViewQueue.ImageList.Images.Clear();
                    queue.list.Clear();
                }
            }
        }

        private void clearSelectedQueueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewQueue.SelectedItems.Count > 0)
            {
                foreach (GLVItem glvi in listViewQueue.SelectedItems)
                {
                    // A row that is downloading or converting sets stopAndClearSelected, asks
                    // download and conversion to stop, and returns at once. Rows removed in
                    // earlier iterations stay removed, and the rest of the loop is skipped, along
                    // with the selection and image fixes below.
                    if (isItemDownloadingOrConverting(glvi))
                    {
                        stopAndClearSelected = true;
                        advancedDownload.stopDownload = true;
                        advancedDownload.stopConvert();
                        return;
                    }

                    listViewQueue.ImageList.Images.RemoveByKey(glvi.Tag.ToString());

                    // currentQueuePozition is a row index, so removing a row above it moves it up
                    // by one. For example, position 5 with the row at index 2 removed gives 4. A
                    // row at or after the position leaves it unchanged.
                    if (listViewQueue.Items.IndexOf(glvi) < currentQueuePozition)
                        currentQueuePozition--;

                    // The info entry is removed before the row, both at the row's current index,
                    // keeping queue.list paired with the rows.
                    queue.list.RemoveAt(listViewQueue.Items.IndexOf(glvi));
                    listViewQueue.Items.RemoveAt(listViewQueue.Items.IndexOf(glvi));
                }
                if (listViewQueue.Items.Count > 0)
                    listViewQueue.Items[0].Selected = true;

                // Remaining title cells look their images up again by Tag, since removals shift
                // image indexes.
                foreach (GLVItem glvi in listViewQueue.Items)
                    glvi.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderTitle")].ImageIndex = listViewQueue.ImageList.Images.IndexOfKey(glvi.Tag.ToString());
            }
        }

        private void copyLinkQueueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewQueue.SelectedItems.Count == 1)
            {
                Clipboard.Clear();
                // The link comes from queue.list at the selected row's index.
                Clipboard.SetText(queue.list[(int)listViewQueue.SelectedIndices[0]].videoLink);
            }
        }

        #endregion

    }
}
