/*
 * Sets up, restores, saves and tears down the main window of a video downloader. The constructor
 * loads the settings and restores the window and list view layout, wires the simple and queue
 * downloaders to the form's progress and message methods, builds the quality menus and translates
 * every control. The closing handler writes the same layout back to the settings, sets the stop
 * flags, deletes the extra files and ends the process. The remaining handlers place and open the
 * banner, accept dragged folders and links, and convert between quality names and their combo box
 * texts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ExtendedDotNET.Controls.Progress;
using GlacialComponents.Controls.GlacialListView;
using GlacialComponents.Controls.GLVCommon;

namespace Tube_Downloader
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// In this file it is set to true only in FormMain_FormClosing, and only when the queue
        /// thread is alive; the advanced downloader's stop flag and queueDownloading = false are
        /// set at the same time.
        /// </summary>
        private bool closeThread = false;                   //daca ruleaza metoda checkQueue atunci este true

        /// <summary>
        /// setariile pentru listview in timpul pornirii aplicatiei
        /// </summary>
        /// <param name="list"></param>
        private void setListViewColumnsForLoadApplication(GlacialListView list)
        {
            // With no saved column data the designer layout stays as it is; saving writes the
            // visible columns of both list views into this one list, so entries whose name matches
            // no column here are skipped.
            if (appSettings.listsStartColumns != null && appSettings.listsStartColumns.Count > 0)
            {
                try
                {
                    // Every column is hidden first, so only columns named in the saved data end up
                    // visible.
                    foreach (GLVColumn c in list.Columns)
                        list.Columns[c.Name].Visible = false;

                    // Saved entries are applied in stored order, and each reorder moves the
                    // matched column from its current visible index to the saved position, so
                    // later moves can shift columns placed earlier.
                    foreach (Settings.columnData cd in appSettings.listsStartColumns)
                    {
                        foreach (GLVColumn c in list.Columns)
                        {
                            if (cd.name == c.Name)
                            {
                                list.Columns[c.Name].Visible = true;
                                list.Columns[c.Name].Width = cd.length;
                                list.Columns.ReorderColumns(list.Columns.VisibleIndexOf(c), cd.position);
                                break;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // A failure part way through is only logged, which can leave some columns
                    // hidden or in their designer order.
                    LogFile.writeLogFile(exc.Message);
                }
            }
        }

        /// <summary>
        /// initializeaza formularul si setarile aplicatiei
        /// </summary>
        private void initializeFormAndSettings()
        {
            Text = Text + " " + Application.ProductVersion;

            //setam configuratia aplicatiei
            appSettings = new Settings();

            //------------------------------
            //setam marimea, formularea pozitia formularului
            WindowState = appSettings.formStartState;
            // The saved location is used only when both coordinates are positive; a window saved
            // at x = 0 or at a negative position, as on a left monitor, opens centered instead.
            if (appSettings.formStartXLocation > 0 && appSettings.formStartYLocation > 0)
                Location = new Point(appSettings.formStartXLocation, appSettings.formStartYLocation);
            else
                StartPosition = FormStartPosition.CenterScreen;

            // The size is applied even when the window state is maximized, so it becomes the size
            // used once the window is restored.
            Size = new Size(appSettings.formStartWidth, appSettings.formStartHeight);

            //------------------------------
            //setam marimea, formatul si pozitia coloanelor in listview
            setListViewColumnsForLoadApplication(listViewLinks);
            setListViewColumnsForLoadApplication(listViewQueue);

            //------------------------------
            //setam orientarea spliter-ului in listview
            if (appSettings.listsStartSplitterOrientation == Orientation.Horizontal)
                splitContainerListView.Orientation = Orientation.Vertical;
            else
                splitContainerListView.Orientation = Orientation.Horizontal;

            // The orientation set just above is the opposite of the saved one, and then the
            // double-click handler runs; the distance code below reads the orientation as it is
            // after that handler returns.
            splitContainerListView_DoubleClick(this, EventArgs.Empty);

            //------------------------------
            //setam pozitia spliter-ului in listview
            // The distance was saved scaled to a 291 high or 566 wide list area.
            if (appSettings.listsStartSplitterDistance > 0)
            {
                // Example: a distance saved as 145 on a list area now 600 high gives 145 * 600 /
                // 291 = 298 after integer division, close to the 300 it was saved from.
                if (splitContainerListView.Orientation == Orientation.Horizontal)
                    splitContainerListView.SplitterDistance = appSettings.listsStartSplitterDistance * splitContainerListView.Height / 291;
                else
                    splitContainerListView.SplitterDistance = appSettings.listsStartSplitterDistance * splitContainerListView.Width / 566;
            }
            else
            {
                // A saved distance of zero or less means nothing usable was stored, so the
                // splitter starts at half the list area.
                if (splitContainerListView.Orientation == Orientation.Horizontal)
                    splitContainerListView.SplitterDistance = splitContainerListView.Height / 2;
                else
                    splitContainerListView.SplitterDistance = splitContainerListView.Width / 2;
            }
            //------------------------------

            LogFile.writeLogFile(appSettings.translate.translateMessageForLogFile("start"));
            // The messages box starts with the translated greeting text.
            textBoxMessages.Text = appSettings.translate.translateMessage("textBoxMessages beginning");
        }

        /// <summary>
        /// metoda care initializeaza thread-urile si setarile generale
        /// </summary>
        public FormMain()
        {
            // InitializeComponent must run first, because everything below reads or changes
            // designer controls.
            InitializeComponent();

            // Settings are loaded here, before the banner, downloaders and translations below use
            // appSettings.
            initializeFormAndSettings();

            //----------------------------------------------
            //pentru definirea imaginilor temelor de culoare
            extraVideoFiles = new List<string>();
            // The tab images are added under keys, and each page then takes its image by that key.
            tabControl1.ImageList = new ImageList();
            tabControl1.ImageList.Images.Add("simple", Tube_Downloader.Properties.Resources.simple);
            tabControl1.ImageList.Images.Add("advanced", Tube_Downloader.Properties.Resources.advanced);
            tabControl1.ImageList.Images.Add("browser", Tube_Downloader.Properties.Resources.browser);
            tabPageSimple.ImageKey = "simple";
            tabPageAdvanced.ImageKey = "advanced";
            tabPageBrowser.ImageKey = "browser";

            // The banner is fetched over the network while the form is still being built, so a
            // slow answer holds up the window; on any failure the embedded banner is used.
            setAdvertisement();

            //----------------------------------------------
            //-----------Initializam variabilele pentru simple download--------
            simpleDVInfo = new List<VideoDownload.videoInfoStruct>();
            // The simple view keeps a list holding a single empty entry for the one video it
            // handles.
            simpleDVInfo.Add(new VideoDownload.videoInfoStruct());
            simpleDownload = new VideoDownloadYouTube();
            // The simple downloader reports download and convert progress through the form's
            // message and progress methods.
            simpleDownload.downloadProgress = new VideoDownload.messageDownloadProgress(downloadMessages);
            simpleDownload.convertMessage = new VideoDownload.messageConvertProgress(convertMessages);
            simpleDownload.convertProgress = new VideoDownload.infoConvertProgress(convertProgress);
            changeControlsForDownloadFinish = new changeControls(setControlsForSimpleDownloadFinish);
            changeProgressBarD = new changeProgress(changeProgressBarF);
            // The thread is only created here, not started, so its IsAlive check on closing is
            // false until a simple download runs.
            simpleDownloadThread = new Thread(downloadInSimpleView);

            //----------------------------------------------
            //-----------Initializam variabilele pentru advanced download--------
            VideoDownload.InitLib(Path.GetDirectoryName(Application.ExecutablePath) + "\\Library", new VideoDownload.messageConvertProgress(convertMessages));
            advancedDownload = new VideoDownloadYouTube();
            advancedDownload.downloadProgress = new VideoDownload.messageDownloadProgress(advancedDownloadMessages);
            advancedDownload.convertMessage = new VideoDownload.messageConvertProgress(advancedConvertMessages);
            advancedDownload.convertProgress = new VideoDownload.infoConvertProgress(advancedConvertProgress);
            // Only the queue downloader has its read size set, to 4096 bytes per read.
            advancedDownload.bytesPerRead = 4096;
            linksInfo.list = new List<VideoDownload.videoInfoStruct>();
            // The links list and the queue each start with an empty video list.
            queue.list = new List<VideoDownload.videoInfoStruct>();

            //setam imaginile pentru cele 2 listview-uri
            listViewLinks.ImageList = new ImageList();
            listViewQueue.ImageList = new ImageList();

            //---------------------------------
            //cum sa arate in listview-uri cand sunt editate, EmbeddedControlTemplateType 
            //reprezinta modul in care va aparea in momentul editarii celulei
            listViewLinks.Columns[listViewLinks.Columns.GetColumnIndex("ColumnHeaderDownloadQuality2")].EmbeddedControlTemplateType = typeof(ComboBox);
            // Quality cells show a combo box while edited, and the queue's progress column shows a
            // progress bar in each visible subitem.
            listViewQueue.Columns[listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality")].EmbeddedControlTemplateType = typeof(ComboBox);
            listViewQueue.Columns[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].EmbeddedControlTemplateType = typeof(ExtendedDotNET.Controls.Progress.ProgressBar);
            listViewQueue.Columns[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].EmbeddedControlType = GEmbeddedControlTypes.Progress;
            listViewQueue.Columns[listViewQueue.Columns.GetColumnIndex("ColumnHeaderProgress")].EmbeddedDisplayConditions = GEmbeddedDisplayConditions.VisibleSubItem;

            // As with the simple thread, the queue thread is created here but not started.
            queueThread = new Thread(checkQueue);
            // The update methods are bound to delegate fields once, so other methods and threads
            // can reuse the same delegates.
            changeListViewQueueProgressD = new changeListViewSubItemProgress(changeListViewQueueProgressF);
            addMessageToTextBoxMessagesD = new addTextBoxText(addMessageToTextBoxMessagesF);
            scrollToQueueListViewItemD = new scrollToListViewItem(scrollToQueueListViewItemF);
            changeConvertQualityInListViewD = new scrollToListViewItem(changeConvertQualityInListViewQueueF);
            clearQueueListViewItemsD = new changeListViewItems(clearQueueListViewItemsF);
            replaceLinksListViewItemsD = new changeListViewItems(replaceLinksListViewItemsF);
            replaceQueueListViewItemsD = new changeListViewItems(replaceQueueListViewItemsF);
            moveQueueListViewItemsD = new changeListViewItems(moveQueueListViewItemsF);
            enableToolStripDownloadButton = new changeValue(enableStartButton);

            // Each download quality becomes one entry in the links menu and one in the queue menu.
            foreach (VideoDownloadYouTube.downloadQualityStruct dq in VideoDownloadYouTube.downloadQualityStruct.getDownloadQualitysList())
            {
                changeDownloadQualityToolStripMenuItem.DropDownItems.Add(dq.qualityName);
                // The entry just added is the last one, so Count - 1 indexes it, and its Click
                // handler is attached.
                changeDownloadQualityToolStripMenuItem.DropDownItems[changeDownloadQualityToolStripMenuItem.DropDownItems.Count - 1].Click += new EventHandler(changeDownloadQuality_Click);

                changeDownloadQualityQueueToolStripMenuItem.DropDownItems.Add(dq.qualityName);
                changeDownloadQualityQueueToolStripMenuItem.DropDownItems[changeDownloadQualityQueueToolStripMenuItem.DropDownItems.Count - 1].Click += new EventHandler(changeDownloadQualityQueue_Click);
            }

            // The settings window must exist before paintApplicationForms, which translates its
            // controls first; otherwise that call throws, and the rest of the translation is
            // skipped and only logged.
            settingsWindow = new FormSettings(appSettings);
            settingsWindow.Owner = this;

            paintApplicationForms();

            // If either browser option is on, the second tab page opens first.
            if (appSettings.iexploreLinks || appSettings.firefoxLinks)
                tabControl1.SelectedTab = tabControl1.TabPages[1];

            // Pending window messages are handled before the constructor returns.
            Application.DoEvents();
        }

        /// <summary>
        /// va cauta linkuri cu youtube in IExplore si Firefox
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            // Browser links are read only once the window is on screen, and the update check runs
            // afterwards if it is enabled.
            addBrowserLinks();
            if (appSettings.checkUpdatesAtStartup == true)
                buttonUpdate_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// opereaza inchidera formularului si a tuturor setarilor
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The position is range checked before isItemDownloadingOrConverting is called, so a
            // position of -1 or one past the end is never passed to it.
            if (simpleDownloadThread.IsAlive || (currentQueuePozition >= 0 && currentQueuePozition < queue.list.Count && isItemDownloadingOrConverting(currentQueuePozition) == true))
                if (MessageBox.Show(appSettings.translate.translateMessage("close while downloading"), appSettings.translate.translateMessage("closing"), MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    // Choosing No cancels the close, and nothing is saved or stopped.
                    e.Cancel = true;
                    return;
                }

            // From here on, closing goes through to the end of the process.
            LogFile.writeLogFile(appSettings.translate.translateMessageForLogFile("closing"));

            //------------------------------
            //scriem pentru marimea, formularea pozitia formularului
            appSettings.formStartState = this.WindowState;
            //daca fereastra formularului nu e maximizata, scriem pozitia si marimea formularului
            //(daca formularea ar fi maximizata nu ar scrie un format bun)
            if (WindowState == FormWindowState.Normal)
            {
                // Size and location are written only for a normal window; for a maximized or
                // minimized one the values loaded at startup are kept, since the current ones
                // would not restore well.
                appSettings.formStartWidth = this.Width;
                appSettings.formStartHeight = this.Height;
                appSettings.formStartXLocation = Location.X;
                appSettings.formStartYLocation = Location.Y;
            }

            //------------------------------
            //scriem marimea, pozitia si formatul coloanelor in listview
            appSettings.listsStartColumns = new List<Settings.columnData>();
            // The column list is rebuilt from the visible columns of both list views, and each
            // column's current index is stored as its position.
            foreach (GLVColumn c in listViewLinks.Columns)
            {
                if (c.Visible)
                    appSettings.listsStartColumns.Add(new Settings.columnData(c.Name, c.Width, listViewLinks.Columns.GetColumnIndex(c.Name)));
            }
            // Queue columns are appended after the links columns; on load each list view takes
            // only the entries whose names match its own columns.
            foreach (GLVColumn c in listViewQueue.Columns)
            {
                if (c.Visible)
                    appSettings.listsStartColumns.Add(new Settings.columnData(c.Name, c.Width, listViewQueue.Columns.GetColumnIndex(c.Name)));
            }

            //------------------------------
            //scriem marimea si pozitia spliter-ului in listview
            appSettings.listsStartSplitterOrientation = splitContainerListView.Orientation;
            // The distance is scaled to a 291 high or 566 wide area. Example: 300 of 600 high
            // gives 291 * 300 / 600 = 145 after integer division.
            if (splitContainerListView.Orientation == Orientation.Horizontal)
                appSettings.listsStartSplitterDistance = 291 * splitContainerListView.SplitterDistance / splitContainerListView.Height;
            else
                appSettings.listsStartSplitterDistance = 566 * splitContainerListView.SplitterDistance / splitContainerListView.Width;
            //------------------------------

            appSettings.writeConfigurationFile();

            // The stop flags go to the simple download and to link adding, and to the queue only
            // when its thread is alive.
            simpleDownload.stopDownload = true;
            stopAddLink = true;
            if (queueThread.IsAlive)
            {
                closeThread = true;
                advancedDownload.stopDownload = true;
                queueDownloading = false;
            }

            // Each extra video file that still exists is deleted, and a failed delete is ignored
            // so closing continues.
            if (extraVideoFiles.Count > 0)
            {
                foreach (string file in extraVideoFiles)
                {
                    if (File.Exists(file) == true)
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch { }
                    }
                }
            }

            // The native library is released, then Environment.Exit ends the process with code 0,
            // so download threads that are still running do not keep it alive.
            VideoDownload.CloseLib(new VideoDownload.messageConvertProgress(convertMessages));
            Environment.Exit(0);
        }

        /// <summary>
        /// codurile de taste pentru 2 comenzi
        /// </summary>
        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.I && e.Shift && e.Control)
                getInternetExplorerLinksToolStripMenuItem_Click(this, EventArgs.Empty);
            else if (e.KeyCode == Keys.F && e.Shift && e.Control)
                getFirefoxLinksToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// schimba limba
        /// </summary>
        private void paintApplicationForms()
        {
            // Called during construction and whenever the language changes; any exception is
            // written to the messages box and the log, and the steps after the failing one are
            // skipped.
            try
            {
                // The settings window is translated first, then the main form.
                appSettings.translate.translateControls(settingsWindow.Name, settingsWindow.Controls);
                appSettings.translate.translateControls(this.Name, this.Controls);

                //-------------Schimba folderul de descarcare----------------
                //in timpul initializarii aplicatiei nu e nevoie sa schimbe folderul
                if (groupBoxDownloadFolder.Enabled == true)
                    setDownloadFolder(textBoxFolder, appSettings.downloadFolder);

                //-------------Adauga limba selectata in incarca calitatea de descarcare----------------
                string optiune = comboBoxDownloadQuality.Text;
                // An empty text means the combo box has not been filled yet, as during startup, so
                // it is built from the quality list and set to the saved quality.
                if (optiune == "")
                {
                    comboBoxDownloadQuality.Items.Clear();
                    foreach (VideoDownloadYouTube.downloadQualityStruct dq in VideoDownloadYouTube.downloadQualityStruct.getDownloadQualitysList())
                    {
                        comboBoxDownloadQuality.Items.Add(createDQComboBoxText(dq));
                    }
                    comboBoxDownloadQuality.Text = createDQComboBoxText(appSettings.downloadQuality);
                }
                else
                {
                    //daca exista combobox-uri cu date cretor in cea veche comboBoxDownloadQuality este necesar sa schimbam
                    //doar limba pentru fiecare item din comboBoxDownloadQuality
                    for (int i = 0; i < comboBoxDownloadQuality.Items.Count; i++)
                    {
                        // Each pass takes item 0, adds its text in the new language at the end and
                        // removes the original. The count stays the same, so after Count passes
                        // every item has been replaced once and the order is kept: [A, B, C]
                        // becomes [B, C, A'], then [C, A', B'], then [A', B', C'].
                        comboBoxDownloadQuality.Items.Add(createDQComboBoxText(getDQNameFromComboBoxItem(comboBoxDownloadQuality.Items[0].ToString())));
                        comboBoxDownloadQuality.Items.RemoveAt(0);
                    }
                    // The current selection is rebuilt from its first word in the same way.
                    comboBoxDownloadQuality.Text = createDQComboBoxText(getDQNameFromComboBoxItem(optiune));
                }

                //-------------Adauga limba selectata in incarca calitatea de convertare----------------
                optiune = comboBoxConvertQuality.Text;
                // On first fill the saved convert quality is selected only if one is stored; on a
                // language change the shown text is carried from the old language to the new one.
                if (optiune == "")
                {
                    appSettings.translate.addQualityItemsToComboBox(comboBoxConvertQuality);
                    if (appSettings.convertQuality.Length > 0)
                        comboBoxConvertQuality.Text = appSettings.translate.translateQuality(appSettings.convertQuality);
                }
                else
                {
                    appSettings.translate.addQualityItemsToComboBox(comboBoxConvertQuality);
                    comboBoxConvertQuality.Text = appSettings.translate.translateQualityFromOldLangToNewLang(optiune);
                }

                //-------------Adauga limba selectata in incarca formatul----------------
                string optiune1 = comboBoxConvertFormat.Text;
                // Format follows the same first-fill or change-language pattern as quality.
                if (optiune1 == "")
                {
                    appSettings.translate.addFormatItemsToComboBox(comboBoxConvertFormat);
                    if (appSettings.convertFormat.Length > 0)
                        comboBoxConvertFormat.Text = appSettings.translate.translateFormat(appSettings.convertFormat);
                }
                else
                {
                    appSettings.translate.addFormatItemsToComboBox(comboBoxConvertFormat);
                    comboBoxConvertFormat.Text = appSettings.translate.translateFormatFromOldLangToNewLang(optiune1);
                }

                //-------------Schimba mod de calitate se descarcare si calitate de convertit in meniul contextual din cele 2 listview-uri----------------------
                foreach (GLVItem lvi in listViewLinks.Items)
                    listViewLinks_EmbeddedControlShow(this, new GLVBeforeEditEventArgs(listViewLinks.Columns.GetColumnIndex("ColumnHeaderDownloadQuality2"), lvi,
                        lvi.SubItems[listViewLinks.Columns.GetColumnIndex("ColumnHeaderDownloadQuality2")].Control, ""));
                // The embedded-control handler is run for every item's quality cell in both list
                // views, so those cells refresh with the new language.
                foreach (GLVItem lvi in listViewQueue.Items)
                    listViewQueue_EmbeddedControlShow(this, new GLVBeforeEditEventArgs(listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality"), lvi,
                        lvi.SubItems[listViewQueue.Columns.GetColumnIndex("ColumnHeaderDownloadQuality")].Control, ""));

                // The convert format and quality submenus of both context menus are refilled in
                // the new language, each with its own Click handler.
                appSettings.translate.addFormatToContextMenueItem(changeConvertFormatToolStripMenuItem, new EventHandler(changeFormat_Click));
                appSettings.translate.addQualityToContextMenueItem(changeConvertQualityToolStripMenuItem, new EventHandler(changeQuality_Click));
                appSettings.translate.addFormatToContextMenueItem(changeConvertFormatQueueToolStripMenuItem, new EventHandler(changeQueueFormat_Click));
                appSettings.translate.addQualityToContextMenueItem(changeConvertQualityQueueToolStripMenuItem, new EventHandler(changeQueueQuality_Click));

                // Finally the text of the items already in the queue and links lists is
                // translated.
                changeQueueListViewItemsLanguage();
                changeLinksListViewItemsLanguage();
            }
            catch (Exception exc)
            {
                LogFile.writeToTextBoxAndLogFile(exc.Message, exc.GetType().ToString(), textBoxMessages);
            }
        }

        /// <summary>
        /// schimba tab-ul selectat in tabControl1, copiaza link-ul de descarcare in linkul de descarcarea din celalalt tabControl
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // The link is copied to the newly selected page's box only when the other box has text
            // and this one is empty, so text typed in the target box is never overwritten; only
            // pages named tabPage1 and tabPage2 are handled.
            if (e.TabPage.Name == "tabPage1" && comboBoxLink2.Text.Length != 0 && comboBoxLink.Text.Length == 0)
                comboBoxLink.Text = comboBoxLink2.Text;
            else if (e.TabPage.Name == "tabPage2" && comboBoxLink.Text.Length != 0 && comboBoxLink2.Text.Length == 0)
                comboBoxLink2.Text = comboBoxLink.Text;
        }

        /// <summary>
        /// Reserves a strip below the main split container for the banner, then shrinks it to the
        /// scaled image height when the image is narrower than the strip.
        /// </summary>
        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            // Nothing is done without a banner image or when the container is under 100 pixels
            // high.
            if (pictureBoxAdvertisement.Image != null)
                if (splitContainerApplication.Height >= 100)
                {
                    int width, height;
                    pictureBoxAdvertisement.Width = splitContainerApplication.Width;
                    pictureBoxAdvertisement.Height = 99;
                    // By default the bottom panel gets 100 pixels and the banner box is 99 high.
                    splitContainerApplication.SplitterDistance = splitContainerApplication.Height - 100;

                    // For a wide box the image is first scaled to the 99 pixel height. Example: a
                    // 728 x 90 image gives a width of 99 * 728 / 90 = 800; if the box is 500 wide
                    // that is too wide, so the image is scaled to width 500, height 500 * 90 / 728
                    // = 61, and the panel shrinks to 62.
                    if (pictureBoxAdvertisement.Width > pictureBoxAdvertisement.Height)
                    {
                        height = pictureBoxAdvertisement.Height;
                        width = height * pictureBoxAdvertisement.Image.Width / pictureBoxAdvertisement.Image.Height;
                        if (width >= pictureBoxAdvertisement.Width)
                        {
                            width = pictureBoxAdvertisement.Width;
                            height = width * pictureBoxAdvertisement.Image.Height / pictureBoxAdvertisement.Image.Width;
                            splitContainerApplication.SplitterDistance = splitContainerApplication.Height - height - 1;
                        }
                    }
                    else
                    {
                        // For a box that is not wider than it is high, the height comes from the
                        // width and the panel shrinks only if the image fits within 99 pixels.
                        height = pictureBoxAdvertisement.Width * pictureBoxAdvertisement.Image.Height / pictureBoxAdvertisement.Image.Width;
                        if (height <= pictureBoxAdvertisement.Height)
                        {
                            splitContainerApplication.SplitterDistance = splitContainerApplication.Height - height - 1;
                        }
                    }
                }
        }

        /// <summary>
        /// Reads a text reply, takes the image address between the image tags and the target
        /// between the link tags, loads the image from that address and stores the target in Tag
        /// for the click handler.
        /// </summary>
        private void setAdvertisement()
        {
            try
            {
                var httpWebRequest = System.Net.WebRequest.Create("http://ads.example/advert.php");
                StreamReader r = new StreamReader(httpWebRequest.GetResponse().GetResponseStream());
                string text = r.ReadToEnd();
                r.Close();

                pictureBoxAdvertisement.Image = Image.FromStream(System.Net.WebRequest.Create(VideoDownload.getStringBetween(text, "<image>", "</image>")).GetResponse().GetResponseStream());
                pictureBoxAdvertisement.Tag = VideoDownload.getStringBetween(text, "<link>", "</link>");
                // The layout is recomputed now, since the banner's size depends on the image just
                // loaded.
                FormMain_SizeChanged(this, EventArgs.Empty);
            }
            catch 
            {
                // Any failure, whether in the request, the tag parsing or the image loading, falls
                // back to the embedded banner and a fixed link.
                pictureBoxAdvertisement.Image = Tube_Downloader.Properties.Resources.advertisement;
                pictureBoxAdvertisement.Tag = "http://www.shop.example/products/sample-product.html";
            }
        }

        /// <summary>
        /// repoziționează banner-ul în momentul mărimii formularului și a împărțirii splitterului
        /// </summary>
        private void pictureBoxAdvertisement_Paint(object sender, PaintEventArgs e)
        {
            // Draws the image at the largest size that fits the box while keeping its aspect
            // ratio, centered along the axis with spare room.
            int width, height;

            e.Graphics.Clear(SystemColors.Control);

            PictureBox pictureBox1 = (PictureBox)sender;
            if (pictureBox1.Width > pictureBox1.Height)
            {
                height = pictureBox1.Height;
                width = height * pictureBox1.Image.Width / pictureBox1.Image.Height;
                // When the height-scaled width fits, the image fills the height and is offset by
                // half the spare width.
                if (width <= pictureBox1.Width)
                    e.Graphics.DrawImage(pictureBox1.Image, new Rectangle(pictureBox1.Location.X + (pictureBox1.Width - width) / 2, pictureBox1.Location.Y,
                        width, height));
                else
                {
                    // Otherwise it fills the width. Example: a 400 x 99 box and a 728 x 90 image
                    // give height 400 * 90 / 728 = 49 and a vertical offset of (99 - 49) / 2 = 25
                    // from the box location.
                    width = pictureBox1.Width;
                    height = width * pictureBox1.Image.Height / pictureBox1.Image.Width;
                    e.Graphics.DrawImage(pictureBox1.Image, new Rectangle(pictureBox1.Location.X, pictureBox1.Location.Y + (pictureBox1.Height - height) / 2,
                        width, height));
                }
            }
            else
            {
                // For a box that is not wider than it is high, width is tried first and height is
                // the fallback, the reverse of the branch above.
                width = pictureBox1.Width;
                height = width * pictureBox1.Image.Height / pictureBox1.Image.Width;
                if (height <= pictureBox1.Height)
                    e.Graphics.DrawImage(pictureBox1.Image, new Rectangle(pictureBox1.Location.X, pictureBox1.Location.Y + (pictureBox1.Height - height) / 2,
                        width, height));
                else
                {
                    height = pictureBox1.Height;
                    width = height * pictureBox1.Image.Width / pictureBox1.Image.Height;
                    e.Graphics.DrawImage(pictureBox1.Image, new Rectangle(pictureBox1.Location.X + (pictureBox1.Width - width) / 2, pictureBox1.Location.Y,
                        width, height));
                }
            }
        }

        /// <summary>
        /// deschide link-ul reclamei
        /// </summary>
        private void pictureBoxAdvertisement_Click(object sender, EventArgs e)
        {
            // Any exception, including a null Tag, is ignored, so a click never shows an error.
            try
            {
                Uri link;
                // Only an absolute http or https address is opened; any other Tag value is
                // ignored.
                if (!Uri.TryCreate(pictureBoxAdvertisement.Tag.ToString(), UriKind.Absolute, out link) ||
                    (link.Scheme != Uri.UriSchemeHttp && link.Scheme != Uri.UriSchemeHttps))
                    return;

                Process process = new Process();
                process.StartInfo.CreateNoWindow = true;
                // The address is passed as the process file name, so the shell opens it with the
                // default handler.
                process.StartInfo.FileName = link.AbsoluteUri;
                process.Start();
            }
            catch { }
        }

        /// <summary>
        /// setează un folder în textbox și afișează partea din dreapta a textului
        /// </summary>
        /// <param name="tb">Textbox-ul în care vom schimbă textul</param>
        /// <param name="folder">Folderul pe care vom să îl scriem</param>
        public void setDownloadFolder(TextBox tb, string folder)
        {
            // Moving the caret to the end and scrolling to it keeps the end of a long path in
            // view.
            tb.Text = folder;
            tb.SelectionStart = tb.Text.Length;
            tb.ScrollToCaret();
        }

        /// <summary>
        /// Permite adăugarea unui folder pentru descarce
        /// </summary>
        private void textBoxFolder_DragEnter(object sender, DragEventArgs e)
        {
            // Only dropped file system names are accepted, and only while the box is enabled and
            // at least one name is present.
            string[] files = e.Data.GetData("FileNameW") as string[];
            if (((TextBox)sender).Enabled && files != null && files.Length > 0)
                e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Schimbă path-ul folderului acolo unde finalul este trimis
        /// </summary>
        private void textBoxFolder_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped name is used; for an existing file the box takes its folder,
            // and any other name, such as a folder, is taken as it is.
            if (File.Exists(((string[])e.Data.GetData("FileNameW"))[0]))
                ((TextBox)sender).Text = Path.GetDirectoryName(((string[])e.Data.GetData("FileNameW"))[0]);
            else
                ((TextBox)sender).Text = ((string[])e.Data.GetData("FileNameW"))[0];
        }

        /// <summary>
        /// Permite adăugarea unei căi pentru download
        /// </summary>
        private void comboBox_DragEnter(object sender, DragEventArgs e)
        {
            // The drag is accepted only for an enabled combo box and data carrying a URL.
            if (((ComboBox)sender).Enabled && e.Data.GetData("UniformResourceLocator") != null)
                e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Copie path-ul linkurilor de căutare YouTube acolo unde e sfârșit iar prima dată linkul e salvat
        /// </summary>
        private void comboBox_DragDrop(object sender, DragEventArgs e)
        {
            // The URL data comes as a memory stream, which is read whole and decoded as ASCII into
            // the box text.
            MemoryStream memStream = (MemoryStream)e.Data.GetData("UniformResourceLocator");
            byte[] b = new byte[Convert.ToInt32(memStream.Length)];
            memStream.Read(b, 0, Convert.ToInt32(memStream.Length));
            ((ComboBox)sender).Text = Encoding.ASCII.GetString(b);
        }

        /// <summary>
        /// Afișează tooltip-ul aplicației atunci când plasăm cursorul mouse-ului pe buton
        /// </summary>
        private void button_MouseHover(object sender, EventArgs e)
        {
            // Tooltips appear only for buttons, and the text is looked up by the button name
            // joined to the form name with "@".
            if (sender.GetType() == typeof(Button))
                toolTipButton.Show(appSettings.translate.translateButtonToolTip(((Button)sender).Name + "@" + this.Name), (Button)sender);
        }

        /// <summary>
        /// scrie ce calitate de descarcare avem selectata
        /// </summary>
        private string createDQComboBoxText(VideoDownloadYouTube.downloadQualityStruct dq)
        {
            // The combo box text is the quality name, a space, then the translated description;
            // getDQNameFromComboBoxItem takes the name back out.
            return dq.qualityName + " " + appSettings.translate.translateDownloadQualityInformation(dq.description);
        }

        /// <summary>
        /// scrie ce calitate de descarcare avem selectata
        /// </summary>
        private string createDQComboBoxText(string DQname)
        {
            // Takes the description from the quality with the given name before it is translated.
            return DQname + " " + appSettings.translate.translateDownloadQualityInformation(
                VideoDownloadYouTube.downloadQualityStruct.getDownloadQualityFromName(DQname).description);
        }

        /// <summary>
        /// scrie ce calitate de descarcare avem selectata
        /// </summary>
        private string createDQComboBoxText(int DQid)
        {
            // Takes the quality by its id and builds the same name-and-description text.
            VideoDownloadYouTube.downloadQualityStruct DQ = VideoDownloadYouTube.downloadQualityStruct.getDownloadQualityFromId(DQid);
            return DQ.qualityName + " " + appSettings.translate.translateDownloadQualityInformation(DQ.description);
        }

        /// <summary>
        /// obtine doar numele in primul cuvant din text
        /// </summary>
        private string getDQNameFromComboBoxItem(string text)
        {
            // The name is everything before the first space, so "Name translated text" gives
            // "Name"; a quality name with a space in it would be cut short.
            return text.Split(' ')[0];
        }
    }
}
