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
    [Collection("program folder")]
    public class WindowTests
    {
        private const string link = "http://www.youtube.com/watch?v=vid00000001";

        public WindowTests(VideoSite site)
        {
            TestFiles.removeSettings();
            // Background work reports to this thread, as it does to the program's window thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        private static T control<T>(object form, string name)
        {
            return (T)TestFiles.field(form, name);
        }

        private static FormMain openMainWindow()
        {
            FormMain form = new FormMain();
            form.Show();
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
            Assert.Equal("a1B2c3D4e5F_Video title", control<Label>(form, "labelSampleEX").Text);
            TestFiles.call(form, "buttonSave_Click", form, EventArgs.Empty);

            Assert.Equal(folder, Settings.ReadString(TestFiles.settingsFile, "Settings", "Download Folder", ""));
            Assert.Equal(22, Settings.ReadInteger(TestFiles.settingsFile, "Settings", "Download Quality", 0));
            Assert.Equal("F3", Settings.ReadString(TestFiles.settingsFile, "Settings", "Convert Format", ""));
            Assert.Equal("Q4", Settings.ReadString(TestFiles.settingsFile, "Settings", "Convert Quality", ""));
            Assert.Equal("eng", Settings.ReadString(TestFiles.settingsFile, "Settings", "Language", ""));
            Assert.Equal(1, Settings.ReadInteger(TestFiles.settingsFile, "Settings", "Overwrite", 0));
            Assert.Equal(7, Settings.ReadInteger(TestFiles.settingsFile, "Settings", "Erase Log Files Older", 0));
            Assert.Equal(Settings.GetBrowserLinksOptions.onlyYouTubeLinks, new Settings().browserOptions);
            Assert.Equal(1, Settings.ReadInteger(TestFiles.settingsFile, "File Naming", "Video ID", 0));
            Assert.Equal(2, Settings.ReadInteger(TestFiles.settingsFile, "File Naming", "Title", 0));
            Assert.Equal(0, Settings.ReadInteger(TestFiles.settingsFile, "File Naming", "Timestamp", -1));
            LogFile.useLogFiles = false;
        }

        [Fact]
        public void theMainWindowOpensWithItsTabsListsAndColumns()
        {
            FormMain form = openMainWindow();
            TabControl tabs = control<TabControl>(form, "tabControl1");
            Assert.Equal(3, tabs.TabPages.Count);
            Assert.Equal(new[] { "tabPage1", "tabPage2" }, new[] { tabs.TabPages[0].Name, tabs.TabPages[1].Name });
            Assert.Equal(6, control<GlacialListView>(form, "listViewLinks").Columns.Count());
            GlacialListView queue = control<GlacialListView>(form, "listViewQueue");
            Assert.Equal(10, queue.Columns.Count());
            Assert.Equal(9, queue.Columns.GetColumnIndex("ColumnHeaderProgress"));
            Assert.Same(control<ContextMenuStrip>(form, "contextMenuStripQueue"), queue.ContextMenuStrip);
            Assert.StartsWith("Welcome", control<TextBox>(form, "textBoxMessages").Text);
            Assert.NotNull(control<PictureBox>(form, "pictureBoxAdvertisement").Image);
            Assert.Equal("FLV", control<ComboBox>(form, "comboBoxConvertFormat").Text);
            form.Hide();
        }

        [Fact]
        public void theSimpleTabShowsVideoInfoAndHighlightsAnEmptyLink()
        {
            FormMain form = openMainWindow();
            ComboBox linkBox = control<ComboBox>(form, "comboBoxLink");
            TestFiles.call(form, "buttonDownload_Click", form, EventArgs.Empty);
            Assert.Equal(Color.LightCoral, linkBox.BackColor);
            Assert.EndsWith("Type a YouTube video link. ", control<TextBox>(form, "textBoxMessages").Text);

            linkBox.Text = link;
            TestFiles.call(form, "buttonGetVideoInfo_Click", form, EventArgs.Empty);
            string info = control<RichTextBox>(form, "textBoxVideoInformation").Text;
            Assert.Contains("Title: Test video", info);
            Assert.Contains("Time: 2:5", info);
            Assert.Contains("Uploaded by tester on", info);
            Assert.Contains("360p Default", info);
            Assert.Contains("240p Low Quality", info);
            Assert.Equal(SystemColors.Window, linkBox.BackColor);
            form.Hide();
        }

        [Fact]
        public void aLinkAddedToTheQueueAppearsAsARowWithItsTitle()
        {
            FormMain form = openMainWindow();
            control<ComboBox>(form, "comboBoxLink2").Text = link;
            TestFiles.call(form, "buttonAddToQueue_Click", control<Button>(form, "buttonAddToQueue"), EventArgs.Empty);
            GlacialListView queue = control<GlacialListView>(form, "listViewQueue");
            for (int i = 0; i < 1000 && !control<Button>(form, "buttonAddToQueue").Visible; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            GLVItem row = Assert.Single(queue.Items);
            Assert.Equal("Test video", row.SubItems[queue.Columns.GetColumnIndex("ColumnHeaderTitle")].Text);
            Assert.Equal("no progress", row.SubItems[queue.Columns.GetColumnIndex("ColumnHeaderStatus")].Text);
            form.Hide();
        }
    }
}
