/*
 * Drives the program's windows directly on the test thread. Private controls are read with
 * TestFiles.field, and private event handlers are called with TestFiles.call. Messages are pumped
 * with Application.DoEvents, so work posted back through the WindowsFormsSynchronizationContext
 * runs between checks. Modal windows such as message boxes, the settings window and help are
 * handled by a WinForms timer: the modal loop itself dispatches its ticks, and the tick acts on
 * the window once it appears. Each test starts without a settings file, so the program begins from
 * its defaults. Network requests reach the local video site through its proxy.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;
using Xunit;

namespace Tube_Downloader.Tests
{
    /// <summary>
    /// Shares the program folder and settings file with DownloadTests, so the two classes never run
    /// at the same time.
    /// </summary>
    [Collection("program folder")]
    public class WindowTests
    {
        private const string link = "http://www.youtube.com/watch?v=vid00000001";

        private VideoSite site;

        public WindowTests(VideoSite site)
        {
            this.site = site;
            TestFiles.removeSettings();
            // Background work reports to this thread, as it does to the program's window thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        /// <summary>
        /// Reads a private field of the form and casts it. A wrong type throws
        /// InvalidCastException.
        /// </summary>
        private static T control<T>(object form, string name)
        {
            return (T)TestFiles.field(form, name);
        }

        // Pumps the window's messages until done, as the program's message loop would.
        private static void pumpUntil(Func<bool> done)
        {
            // Gives up after 3000 rounds of 10 ms, about 30 seconds plus the time spent in
            // DoEvents. It returns quietly, so the assertions that follow report the failure.
            for (int i = 0; i < 3000 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // Does what the user does in the modal window, found by its type name, that show opens.
        private static void inModalWindow(string typeName, Action<Form> user, Action show)
        {
            bool done = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                Form window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
                if (window != null)
                {
                    // The timer is stopped before user runs, so a window that stays open while
                    // user works on it is not handled twice.
                    timer.Stop();
                    done = true;
                    user(window);
                }
            };
            timer.Start();
            show();
            // Covers a show that returns before the window appears, for example when background
            // work opens it later.
            pumpUntil(() => done);
            // Stops the timer even when no window ever appeared.
            timer.Stop();
        }

        // Answers the next message box with the given button and gives back its caption.
        private static string answerMessageBox(DialogResult answer, Action show)
        {
            string caption = null;
            // Setting DialogResult on a modal form closes it, which returns control from show. The
            // caption stays null if no box was found.
            inModalWindow("MessageBoxForm", box => { caption = box.Text; box.DialogResult = answer; }, show);
            return caption;
        }

        private static void addLinkWith(FormMain form, string button)
        {
            control<ComboBox>(form, "comboBoxLink2").Text = link;
            // The handler is named after the button, and the button is passed as the sender. The
            // wait then lasts until the link lookup posts its last message, which ends with a
            // space.
            TestFiles.call(form, button + "_Click", control<Button>(form, button), EventArgs.Empty);
            pumpUntil(() => control<TextBox>(form, "textBoxMessages").Text.EndsWith("Adding the links finished. "));
        }

        private static FormMain openMainWindow()
        {
            FormMain form = new FormMain();
            form.Show();
            // Lets Load and other pending messages run before the test reads the controls.
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void theSettingsWindowSavesTheChosenValues()
        {
            string folder = TestFiles.newFolder();
            Settings settings = new Settings();
            FormSettings form = new FormSettings(settings);
            control<TextBox>(form, "textBoxFolder").Text = folder;
            control<ComboBox>(form, "comboBoxDownloadQuality").Text = "720p";
            control<ComboBox>(form, "comboBoxConvertFormat").Text = "MP4";
            control<ComboBox>(form, "comboBoxConvertQuality").Text = "High quality (1280x720)";
            control<RadioButton>(form, "radioButtonOverwrite").Checked = true;
            control<RadioButton>(form, "radioButtonGetYouTube").Checked = true;
            control<CheckBox>(form, "checkBoxUseLogFiles").Checked = true;
            control<CheckBox>(form, "checkBoxEraseLogFilesOlderThen").Checked = true;
            control<TextBox>(form, "textBoxDays").Text = "7";
            // a click on a naming box comes before its new choice
            TestFiles.call(form, "cb_Click", control<ComboBox>(form, "comboBox1"), EventArgs.Empty);
            control<ComboBox>(form, "comboBox1").Text = "Video ID";
            TestFiles.call(form, "cb_Click", control<ComboBox>(form, "comboBox2"), EventArgs.Empty);
            control<ComboBox>(form, "comboBox2").Text = "Title";
            // The sample shows the video ID first and then the title, joined by an underscore,
            // matching the order picked in the two naming boxes.
            Assert.Equal("a1B2c3D4e5F_Video title", control<Label>(form, "labelSampleEX").Text);
            TestFiles.call(form, "buttonSave_Click", form, EventArgs.Empty);

            Assert.Equal(folder, Settings.ReadString(TestFiles.settingsFile, "Settings", "Download Folder", ""));
            // The "720p" label is stored as 22, "MP4" as F3 and "High quality (1280x720)" as Q4.
            Assert.Equal(22, Settings.ReadInteger(TestFiles.settingsFile, "Settings", "Download Quality", 0));
            Assert.Equal("F3", Settings.ReadString(TestFiles.settingsFile, "Settings", "Convert Format", ""));
            Assert.Equal("Q4", Settings.ReadString(TestFiles.settingsFile, "Settings", "Convert Quality", ""));
            Assert.Equal("eng", Settings.ReadString(TestFiles.settingsFile, "Settings", "Language", ""));
            Assert.Equal(1, Settings.ReadInteger(TestFiles.settingsFile, "Settings", "Overwrite", 0));
            Assert.Equal(7, Settings.ReadInteger(TestFiles.settingsFile, "Settings", "Erase Log Files Older", 0));
            // The browser option is checked by loading a new Settings from the file.
            Assert.Equal(Settings.GetBrowserLinksOptions.onlyYouTubeLinks, new Settings().browserOptions);
            Assert.Equal(1, Settings.ReadInteger(TestFiles.settingsFile, "File Naming", "Video ID", 0));
            Assert.Equal(2, Settings.ReadInteger(TestFiles.settingsFile, "File Naming", "Title", 0));
            // The default of -1 proves that 0 was actually written for the unused Timestamp entry.
            Assert.Equal(0, Settings.ReadInteger(TestFiles.settingsFile, "File Naming", "Timestamp", -1));
            // This static flag is set back to false so later tests in the same process do not
            // write log files.
            LogFile.useLogFiles = false;
        }

        [Fact]
        public void theSettingsWindowRefusesAFolderItCannotCreate()
        {
            FormSettings form = new FormSettings(new Settings());
            control<TextBox>(form, "textBoxFolder").Text = "";
            control<ComboBox>(form, "comboBoxDownloadQuality").Text = "720p";
            // An empty folder makes Save show a message box, which is answered with OK, and
            // nothing is written.
            answerMessageBox(DialogResult.OK, () => TestFiles.call(form, "buttonSave_Click", form, EventArgs.Empty));
            Assert.False(File.Exists(TestFiles.settingsFile));
            // the window keeps the changes, and saves them with a good folder
            control<TextBox>(form, "textBoxFolder").Text = TestFiles.newFolder();
            TestFiles.call(form, "buttonSave_Click", form, EventArgs.Empty);
            // The second Save writes the 720p choice that the window still holds.
            Assert.Equal(22, Settings.ReadInteger(TestFiles.settingsFile, "Settings", "Download Quality", 0));
        }

        [Fact]
        public void theMainWindowOpensWithItsTabsListsAndColumns()
        {
            // The window size and queue column layout are written to the settings file before the
            // window opens, so the constructor reads them.
            Settings.WriteInteger(TestFiles.settingsFile, "Form Start", "formW", 700);
            Settings.WriteString(TestFiles.settingsFile, "Columns", "ColumnHeaderTitle2", "150 0");
            Settings.WriteString(TestFiles.settingsFile, "Columns", "ColumnHeaderTitle", "210 0");
            Settings.WriteString(TestFiles.settingsFile, "Columns", "ColumnHeaderStatus", "90 1");
            FormMain form = openMainWindow();
            Assert.Equal(700, form.Width);
            TabControl tabs = control<TabControl>(form, "tabControl1");
            Assert.Equal(3, tabs.TabPages.Count);
            Assert.Equal(new[] { "tabPage1", "tabPage2" }, new[] { tabs.TabPages[0].Name, tabs.TabPages[1].Name });
            Assert.Equal(6, control<GlacialListView>(form, "listViewLinks").Columns.Count());
            GlacialListView queue = control<GlacialListView>(form, "listViewQueue");
            Assert.Equal(10, queue.Columns.Count());
            // Progress is the last of the queue's ten columns.
            Assert.Equal(9, queue.Columns.GetColumnIndex("ColumnHeaderProgress"));
            // only the columns stored in Settings.ini are shown, with their widths
            Assert.Equal(new[] { "ColumnHeaderTitle", "ColumnHeaderStatus" }, queue.Columns.Where(column => column.Visible).Select(column => column.Name));
            // Index 0 is the title column, so the stored width of 210 was applied.
            Assert.Equal(210, queue.Columns[0].Width);
            Assert.Same(control<ContextMenuStrip>(form, "contextMenuStripQueue"), queue.ContextMenuStrip);
            Assert.StartsWith("Welcome", control<TextBox>(form, "textBoxMessages").Text);
            Assert.NotNull(control<PictureBox>(form, "pictureBoxAdvertisement").Image);
            // With no settings file, the main window's convert format starts as FLV.
            Assert.Equal("FLV", control<ComboBox>(form, "comboBoxConvertFormat").Text);
            form.Hide();
        }

        [Fact]
        public void theSimpleTabShowsVideoInfoAndHighlightsAnEmptyLink()
        {
            FormMain form = openMainWindow();
            ComboBox linkBox = control<ComboBox>(form, "comboBoxLink");
            // Downloading with an empty link marks the link box in LightCoral and asks for a link.
            TestFiles.call(form, "buttonDownload_Click", form, EventArgs.Empty);
            Assert.Equal(Color.LightCoral, linkBox.BackColor);
            Assert.EndsWith("Type a YouTube video link. ", control<TextBox>(form, "textBoxMessages").Text);

            linkBox.Text = link;
            TestFiles.call(form, "buttonGetVideoInfo_Click", form, EventArgs.Empty);
            string info = control<RichTextBox>(form, "textBoxVideoInformation").Text;
            Assert.Contains("Title: Test video", info);
            Assert.Contains("Time: 2:5", info);
            Assert.Contains("Uploaded by tester on", info);
            // Both qualities the site offers are listed with their labels.
            Assert.Contains("360p Default", info);
            Assert.Contains("240p Low Quality", info);
            // A successful lookup resets the link box to its normal window color.
            Assert.Equal(SystemColors.Window, linkBox.BackColor);
            form.Hide();
        }

        [Fact]
        public void aLinkThatGaveNoInfoIsNotKeptForTheNextLink()
        {
            FormMain form = openMainWindow();
            ComboBox linkBox = control<ComboBox>(form, "comboBoxLink");
            linkBox.Text = "http://www.youtube.com/watch?v=nosuchvideo";
            TestFiles.call(form, "buttonGetVideoInfo_Click", form, EventArgs.Empty);
            // After the failed lookup, a new link must be looked up again, not answered from the
            // failed result.
            Assert.Equal("The video information could not be read.", control<RichTextBox>(form, "textBoxVideoInformation").Text);
            linkBox.Text = link;
            TestFiles.call(form, "buttonGetVideoInfo_Click", form, EventArgs.Empty);
            Assert.Contains("Title: Test video", control<RichTextBox>(form, "textBoxVideoInformation").Text);
            form.Hide();
        }

        [Fact]
        public void aLinkAddedToTheQueueAppearsAsARowWithItsTitle()
        {
            FormMain form = openMainWindow();
            addLinkWith(form, "buttonAddToQueue");
            GlacialListView queue = control<GlacialListView>(form, "listViewQueue");
            GLVItem row = Assert.Single(queue.Items);
            // Cells are found by column name because the column order and visibility come from the
            // settings.
            Assert.Equal("Test video", row.SubItems[queue.Columns.GetColumnIndex("ColumnHeaderTitle")].Text);
            Assert.Equal("no progress", row.SubItems[queue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text);
            form.Hide();
        }

        [Fact]
        public void theSimpleTabDownloadsConvertsAndNamesTheVideo()
        {
            string folder = TestFiles.newFolder();
            // The download folder is set in the settings file before the window opens, so the
            // files land in a folder of the test's own.
            Settings.WriteString(TestFiles.settingsFile, "Settings", "Download Folder", folder);
            FormMain form = openMainWindow();
            control<ComboBox>(form, "comboBoxLink").Text = link;
            control<ComboBox>(form, "comboBoxConvertFormat").Text = "AVI";
            // The finished download shows a message box captioned "Download finished", which is
            // answered with No.
            Assert.Equal("Download finished", answerMessageBox(DialogResult.No, () => TestFiles.call(form, "buttonDownload_Click", form, EventArgs.Empty)));
            // buttonDownload is hidden while the work runs and shown again once it ends.
            pumpUntil(() => control<ToolStripButton>(form, "buttonDownload").Visible);
            // the downloaded file stays until the program closes
            Assert.Equal(new[] { "34_vid00000001.flv", "Test video.avi" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name));
            Assert.Contains("Converting finished.", control<TextBox>(form, "textBoxMessages").Text);
            form.Hide();
        }

        [Fact]
        public void theSimpleDownloadThreadSetsTheProgressBarsThroughTheWindow()
        {
            string folder = TestFiles.newFolder();
            Settings.WriteString(TestFiles.settingsFile, "Settings", "Download Folder", folder);
            FormMain form = openMainWindow();
            control<ComboBox>(form, "comboBoxLink").Text = link;
            // Controls touched off their thread now throw; under Mono so does the worker's closing
            // message box, which comes after the file is named.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                TestFiles.call(form, "buttonDownload_Click", form, EventArgs.Empty);
                pumpUntil(() => control<ToolStripButton>(form, "buttonDownload").Visible);
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
            }
            // The title-named file proves that the worker reached the naming step without touching
            // a control from its own thread.
            Assert.True(File.Exists(folder + "/Test video.flv"));
            form.Hide();
        }

        [Fact]
        public void rowsMoveBetweenTheLinksListAndTheQueue()
        {
            FormMain form = openMainWindow();
            addLinkWith(form, "buttonAddToLinks");
            GlacialListView links = control<GlacialListView>(form, "listViewLinks");
            GlacialListView queue = control<GlacialListView>(form, "listViewQueue");
            Assert.Equal("Test video", Assert.Single(links.Items).SubItems[0].Text);
            // Add All moves every row from the links list to the queue, and Get All moves them
            // back.
            control<ToolStripButton>(form, "buttonAddAll").PerformClick();
            Assert.Empty(links.Items);
            Assert.Equal("Test video", Assert.Single(queue.Items).SubItems[0].Text);
            control<ToolStripButton>(form, "buttonGetAll").PerformClick();
            Assert.Empty(queue.Items);
            Assert.Single(links.Items);
            form.Hide();
        }

        [Fact]
        public void theQueueDownloadsAndConvertsEachRow()
        {
            string folder = TestFiles.newFolder();
            Settings.WriteString(TestFiles.settingsFile, "Settings", "Download Folder", folder);
            FormMain form = openMainWindow();
            addLinkWith(form, "buttonAddToQueue");
            GlacialListView queue = control<GlacialListView>(form, "listViewQueue");
            GLVItem row = queue.Items[0];
            // Start runs the queue. The wait ends when the row's status cell reads "done", and
            // Stop then ends the queue run.
            control<ToolStripButton>(form, "buttonStart").PerformClick();
            pumpUntil(() => row.SubItems[queue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text == "done");
            control<ToolStripButton>(form, "buttonStop").PerformClick();
            // A finished row is colored Honeydew.
            Assert.Equal(Color.Honeydew, row.BackColor);
            // a 360p download is converted at the low quality
            Assert.Equal("Low quality (640x350)", row.SubItems[queue.Columns.GetColumnIndex("ColumnHeaderConvertQuality")].Text);
            // ffprobe confirms that the title-named output really was scaled to 640x350.
            Assert.Contains("640,350", VideoSite.run("ffprobe", "-v error -show_entries stream=width,height -of csv=p=0 \"" + folder + "/Test video.flv\""));
            form.Hide();
        }

        [Fact]
        public void theQueueMenuChangesTheFormatOfTheSelectedRows()
        {
            FormMain form = openMainWindow();
            addLinkWith(form, "buttonAddToQueue");
            GlacialListView queue = control<GlacialListView>(form, "listViewQueue");
            queue.Items[0].Selected = true;
            ToolStripMenuItem formats = control<ToolStripMenuItem>(form, "changeConvertFormatQueueToolStripMenuItem");
            // The menu item with the text MP4 is clicked, which changes the selected row's format
            // cell.
            formats.DropDownItems.Cast<ToolStripItem>().First(item => item.Text == "MP4").PerformClick();
            Assert.Equal("MP4", queue.Items[0].SubItems[queue.Columns.GetColumnIndex("ColumnHeaderConvertFormat")].Text);
            form.Hide();
        }

        [Fact]
        public void theQueueMenuKeepsTheDownloadQualityOfADownloadingRow()
        {
            FormMain form = openMainWindow();
            control<ComboBox>(form, "comboBoxLink2").Text = "http://www.example.com/videos.html";
            // The example page holds two video links, so the queue gets two rows, and the first
            // one is vid00000001.
            TestFiles.call(form, "buttonAddToQueue_Click", control<Button>(form, "buttonAddToQueue"), EventArgs.Empty);
            pumpUntil(() => control<TextBox>(form, "textBoxMessages").Text.EndsWith("Adding the links finished. "));
            GlacialListView queue = control<GlacialListView>(form, "listViewQueue");
            // the first row reports download progress, as the queue thread does
            TestFiles.call(form, "changeListViewQueueProgressF", 0, "10", "", "");
            queue.Items[0].Selected = true;
            queue.Items[1].Selected = true;
            ToolStripMenuItem qualities = control<ToolStripMenuItem>(form, "changeDownloadQualityQueueToolStripMenuItem");
            qualities.DropDownItems.Cast<ToolStripItem>().First(item => item.Text == "240p").PerformClick();
            FormMain.VideoInfoList list = (FormMain.VideoInfoList)TestFiles.field(form, "queue");
            // The queue's own list still holds quality 34 for the downloading row, and a message
            // names what could not be changed.
            Assert.Equal(34, list.list[0].downloadQuality);
            Assert.Contains("The quality cannot be changed for", control<TextBox>(form, "textBoxMessages").Text);
            form.Hide();
        }

        [Fact]
        public void dropsOfOtherDataAreRefusedQuietly()
        {
            FormMain form = openMainWindow();
            GlacialListView queue = control<GlacialListView>(form, "listViewQueue");
            // A file list dragged from outside must not be accepted by the queue.
            DragEventArgs files = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "/tmp/a.flv" }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            TestFiles.call(form, "listView_DragEnter", queue, files);
            Assert.Equal(DragDropEffects.None, files.Effect);
            // rows dragged within the queue and dropped back onto it
            TestFiles.call(form, "listView_DragDrop", queue, new DragEventArgs(new DataObject("listViewQueue"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            // A drop that holds only the queue's own name as text adds no rows.
            Assert.Empty(queue.Items);
            form.Hide();

            FormSettings settings = new FormSettings(new Settings());
            DragEventArgs text = new DragEventArgs(new DataObject("some text"), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            // The folder box in the settings window accepts no plain text.
            TestFiles.call(settings, "textBoxFolder_DragEnter", control<TextBox>(settings, "textBoxFolder"), text);
            Assert.Equal(DragDropEffects.None, text.Effect);
        }

        [Fact]
        public void browserLinksSayTheBrowserIsNotRunning()
        {
            FormMain form = openMainWindow();
            // With that browser not running, the menu only adds a message.
            control<ToolStripMenuItem>(form, "getFirefoxLinksToolStripMenuItem").PerformClick();
            Assert.EndsWith("Firefox is not running. ", control<TextBox>(form, "textBoxMessages").Text);
            form.Hide();
        }

        [Fact]
        public void theUpdateCheckComparesTheFeedVersion()
        {
            // The feed file sits under the web root in a folder named for its host, and the update
            // check fetches it through the proxy. It is written after the window opens, so each
            // click reads its current contents.
            string feed = Directory.CreateDirectory(site.webRoot + "/updates.example/updates").FullName + "/youtubedownloader.xml";
            FormMain form = openMainWindow();
            Button update = control<Button>(form, "buttonUpdate");
            File.WriteAllText(feed, "<update><latest_version>1.0.1.0</latest_version><downloadlink>http://www.example.com/</downloadlink><info>New</info></update>");
            // A newer feed version puts that version in the caption; the box is answered with No.
            Assert.Equal("Latest version 1.0.1.0", answerMessageBox(DialogResult.No, update.PerformClick));
            File.WriteAllText(feed, "<update><latest_version>0.9.9.9</latest_version><downloadlink>http://www.example.com/</downloadlink><info>Old</info></update>");
            Assert.Equal("Latest version 1.0.0.0", answerMessageBox(DialogResult.OK, update.PerformClick));
            form.Hide();
        }

        [Fact]
        public void theHelpWindowShowsTheHelpFileAndTheAboutBoxTheVersion()
        {
            FormMain form = openMainWindow();
            string[] sections = null;
            string text = null;
            inModalWindow("Help", help =>
            {
                TreeView tree = control<TreeView>(help, "treeView1");
                sections = tree.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
                // Clicks the second topic of the first section, which puts that topic's text in
                // textBox1.
                TestFiles.call(help, "treeView1_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(tree.Nodes[0].Nodes[1], MouseButtons.Left, 1, 0, 0));
                text = control<TextBox>(help, "textBox1").Text;
                help.Close();
            }, control<Button>(form, "buttonHelp").PerformClick);
            Assert.Equal(new[] { "Simple Download", "Advanced Download", "Settings" }, sections);
            Assert.Contains("as the settings say." + Environment.NewLine + "Abort", text);
            // The About box is a message box captioned "About".
            Assert.Equal("About", answerMessageBox(DialogResult.OK, control<Button>(form, "buttonAbout").PerformClick));
            form.Hide();
        }

        [Fact]
        public void aHelpSectionWithoutTopicsShowsNoText()
        {
            string file = TestFiles.newFolder() + "/help.ini";
            // The file has one section with no entries and one section with a single topic.
            File.WriteAllText(file, "[Empty]\r\n[Settings]\r\nLog files=Written each day.\r\n");
            Help help = new Help(file, "not found");
            help.Show();
            TreeView tree = control<TreeView>(help, "treeView1");
            // Clicking a section node shows no text; only a topic node fills the box.
            TestFiles.call(help, "treeView1_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 0, 0));
            Assert.Equal("", control<TextBox>(help, "textBox1").Text);
            TestFiles.call(help, "treeView1_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(tree.Nodes[1].Nodes[0], MouseButtons.Left, 1, 0, 0));
            Assert.Equal("Written each day.", control<TextBox>(help, "textBox1").Text);
            help.Close();
        }

        [Fact]
        public void everyWindowSwitchesToTheChosenLanguage()
        {
            // Writes a test language file with keys in the form control@Form, covering messages,
            // the convert quality and format labels, and controls of both windows.
            File.WriteAllText(Application.StartupPath + "/Languages/lang-tst.ini",
                "[Messages]\r\nno progress=fara progres\r\n[Convert Quality]\r\nQ1=originala\r\n[Convert Format]\r\nF1=FLV-tst\r\n"
                + "[Controls]\r\nbuttonSettings@FormMain=Setari\r\nColumnHeaderTitle@FormMain=Titlu\r\nbuttonSave@FormSettings=Salveaza\r\n");
            FormMain form = openMainWindow();
            addLinkWith(form, "buttonAddToQueue");
            // The settings window is read from the main window's field before the change, so the
            // asserts can check that this same instance was translated.
            FormSettings settingsWindow = (FormSettings)TestFiles.field(form, "settingsWindow");
            inModalWindow("FormSettings", window =>
            {
                control<ComboBox>(window, "comboBoxLanguage").Text = "TST";
                control<Button>(window, "buttonSave").PerformClick();
            }, control<Button>(form, "buttonSettings").PerformClick);
            // The file is deleted as soon as the settings window closes; the translated texts must
            // already be in place.
            File.Delete(Application.StartupPath + "/Languages/lang-tst.ini");

            GlacialListView queue = control<GlacialListView>(form, "listViewQueue");
            Assert.Equal("Setari", control<Button>(form, "buttonSettings").Text);
            Assert.Equal("Salveaza", control<Button>(settingsWindow, "buttonSave").Text);
            Assert.Equal("Titlu", queue.Columns[0].Text);
            Assert.Equal("originala", control<ComboBox>(form, "comboBoxConvertQuality").Text);
            Assert.Equal("FLV-tst", control<ComboBox>(form, "comboBoxConvertFormat").Text);
            // The status of a row that already existed is translated as well.
            Assert.Equal("fara progres", queue.Items[0].SubItems[queue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text);
            // The language is stored in lower case.
            Assert.Equal("tst", Settings.ReadString(TestFiles.settingsFile, "Settings", "Language", ""));
            foreach (TabPage page in control<TabControl>(form, "tabControl1").TabPages)
                Assert.NotEqual("", Settings.ReadString(Application.StartupPath + "/Languages/lang-eng.ini", "Controls", page.Name + "@FormMain", ""));
            form.Hide();
        }
    }
}
