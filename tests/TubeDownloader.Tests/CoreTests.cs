/*
 * Checks the program's core classes through the files they keep under the application's startup
 * folder. It covers settings written and read back, fallbacks for unusable values, stored list
 * columns, language files and switching language, file naming with and without overwrite, and log
 * files. Each Settings test relies on a new Settings reading what writeConfigurationFile or the
 * static Write helpers left in the file. All tests touch the same files, so the class sits in a
 * named xUnit collection, which keeps it from running in parallel with other classes of that
 * collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Tube_Downloader.Tests
{
    [Collection("program folder")]
    public class CoreTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so TestFiles.removeSettings runs before every
        /// test here.
        /// </summary>
        public CoreTests()
        {
            TestFiles.removeSettings();
        }

        /// <summary>
        /// Sets one value of each kind Settings keeps: a folder, a quality id, convert codes, a
        /// flag, enums, a form coordinate, a list column and a file-name position. It writes them,
        /// then expects a second Settings object to read the same values back.
        /// </summary>
        [Fact]
        public void settingsAreSavedAndReadBack()
        {
            // The folder has to exist, because unusableSettingsFallBackToDefaults shows that a
            // missing folder reads back as Application.StartupPath.
            string folder = TestFiles.newFolder();
            Settings settings = new Settings();
            settings.downloadFolder = folder;
            settings.downloadQuality = VideoDownloadYouTube.downloadQualityStruct.HD720.qualityID;
            settings.convertQuality = "Q3";
            settings.convertFormat = "F3";
            settings.overwrite = true;
            settings.browserOptions = Settings.GetBrowserLinksOptions.onlyFirstYouTubeLink;
            settings.formStartState = FormWindowState.Maximized;
            settings.formStartXLocation = 40;
            settings.listsStartColumns.Add(new Settings.columnData("ColumnHeaderTitle", 150, 2));
            settings.listsStartSplitterOrientation = Orientation.Vertical;
            settings.fileName.videoId.pozition = 2;
            settings.writeConfigurationFile();

            Settings read = new Settings();
            Assert.Equal(folder, read.downloadFolder);
            // The quality is expected to come back as the number 22, which ties HD720's qualityID
            // to that value.
            Assert.Equal(22, read.downloadQuality);
            Assert.Equal("Q3", read.convertQuality);
            Assert.Equal("F3", read.convertFormat);
            Assert.True(read.overwrite);
            Assert.Equal(Settings.GetBrowserLinksOptions.onlyFirstYouTubeLink, read.browserOptions);
            Assert.Equal(FormWindowState.Maximized, read.formStartState);
            Assert.Equal(40, read.formStartXLocation);
            Assert.Equal(Orientation.Vertical, read.listsStartSplitterOrientation);
            // Assert.Single fails if more than one column was read back. Assert.Equal compares
            // with the type's equality, so this passes only if columnData values are equal by
            // their name, width and third value.
            Assert.Equal(new Settings.columnData("ColumnHeaderTitle", 150, 2), Assert.Single(read.listsStartColumns));
            Assert.Equal(2, read.fileName.videoId.pozition);
        }

        [Fact]
        public void unusableSettingsFallBackToDefaults()
        {
            // Writes raw entries straight into the "Settings" section with the static helpers,
            // each holding a value the test expects Settings to reject: a missing folder, quality
            // 36, and the codes Q9 and F99.
            Settings.WriteString(TestFiles.settingsFile, "Settings", "Download Folder", "/no/such/folder");
            Settings.WriteInteger(TestFiles.settingsFile, "Settings", "Download Quality", 36);
            Settings.WriteString(TestFiles.settingsFile, "Settings", "Convert Quality", "Q9");
            Settings.WriteString(TestFiles.settingsFile, "Settings", "Convert Format", "F99");
            Settings settings = new Settings();
            // Each rejected value is replaced on load: the startup folder, quality 34, Q1 and F1.
            Assert.Equal(Application.StartupPath, settings.downloadFolder);
            Assert.Equal(34, settings.downloadQuality);
            Assert.Equal("Q1", settings.convertQuality);
            Assert.Equal("F1", settings.convertFormat);
            // without a Settings.ini entry the file name is the title
            Assert.Equal(1, settings.fileName.title.pozition);
        }

        /// <summary>
        /// Only the title column is expected back after the second write. So writing a shorter
        /// column list must keep the left-out column from loading, even though the first write had
        /// stored it.
        /// </summary>
        [Fact]
        public void aColumnLeftOutOfTheListIsStoredHidden()
        {
            Settings settings = new Settings();
            settings.listsStartColumns.Add(new Settings.columnData("ColumnHeaderTitle", 150, 0));
            settings.listsStartColumns.Add(new Settings.columnData("ColumnHeaderTime", 60, 1));
            settings.writeConfigurationFile();
            settings.listsStartColumns.RemoveAt(1);
            settings.writeConfigurationFile();
            Assert.Equal("ColumnHeaderTitle", Assert.Single(new Settings().listsStartColumns).name);
        }

        /// <summary>
        /// The language code is stored in lower case, as "ENG" gives "eng". A small test language
        /// file is then written in INI form with three sections, and changeLanguage("TST") is
        /// expected to load it by that lowered code.
        /// </summary>
        [Fact]
        public void textsAreTranslatedAndSwitchedToASecondLanguage()
        {
            TranslatorFull translate = new TranslatorFull("ENG");
            Assert.Equal("eng", translate.lang);
            Assert.Equal("Download stopped.", translate.translateMessage("download stop"));
            Assert.Equal("Original quality", translate.translateQuality("Q1"));
            Assert.Equal("3GP", translate.translateFormat("F7"));
            string message = translate.translateMessage("done");
            string quality = translate.translateQuality("Q2");
            string format = translate.translateFormat("F2");

            File.WriteAllText(Application.StartupPath + "/Languages/lang-tst.ini",
                "[Messages]\r\ndone=gata\r\n[Convert Quality]\r\nQ1=originala\r\nQ2=joasa\r\n[Convert Format]\r\nF1=FLV\r\nF2=AVI-tst\r\n");
            translate.changeLanguage("TST");
            Assert.Equal("tst", translate.lang);
            Assert.Equal("gata", translate.translateMessage("done"));
            // The FromOldLangToNewLang methods take a text in the previous language and return the
            // new language's text for the same key. For example, the English text of Q2 becomes
            // "joasa".
            Assert.Equal("gata", translate.translateMessageFromOldLangToNewLang(message));
            Assert.Equal("joasa", translate.translateQualityFromOldLangToNewLang(quality));
            Assert.Equal("AVI-tst", translate.translateFormatFromOldLangToNewLang(format));
            // The getXIdFromDictionary methods run the other way, from a text in the current
            // language back to its key.
            Assert.Equal("Q2", translate.getQualityIdFromDictionary("joasa"));
            Assert.Equal("done", translate.getMessageIdFromDictionary("gata"));
            File.Delete(Application.StartupPath + "/Languages/lang-tst.ini");
        }

        [Fact]
        public void unknownCodesAndTextsTranslateAsTheCodeSays()
        {
            TranslatorFull translate = new TranslatorFull("eng");
            // qualities and formats the file can't name give "", messages stay as they are
            Assert.Equal("", translate.translateQuality("Q9"));
            Assert.Equal("", translate.getFormatIdFromDictionary("No such format"));
            Assert.Equal("Connection refused", translate.translateMessage("Connection refused"));
            Assert.Equal("", translate.getMessageIdFromDictionary(""));
            // translateMessageForLogFile is expected to give the same English text as
            // translateMessage for "download stop".
            Assert.Equal("Application started.", translate.translateMessageForLogFile("start"));
            Assert.Equal("Download stopped.", translate.translateMessageForLogFile("download stop"));
        }

        [Fact]
        public void itemsAndControlTextsComeFromTheLanguageFile()
        {
            TranslatorFull translate = new TranslatorFull("eng");
            ComboBox formats = new ComboBox();
            // The format list is expected to start with "FLV", the first entry from the language
            // file.
            translate.addFormatItemsToComboBox(formats);
            Assert.Equal("FLV", formats.Items[0]);
            ToolStripMenuItem menu = new ToolStripMenuItem();
            // With null as the second argument, four drop-down entries are still expected, and the
            // fourth must be a menu item rather than a separator.
            translate.addQualityToContextMenueItem(menu, null);
            Assert.Equal(4, menu.DropDownItems.Count);
            Assert.IsType<ToolStripMenuItem>(menu.DropDownItems[3]);

            Form form = new Form();
            Button button = new Button();
            button.Name = "buttonSave";
            TextBox box = new TextBox();
            box.Name = "textBoxFolder";
            box.Text = "/folder";
            form.Controls.Add(new Panel());
            form.Controls[0].Controls.Add(button);
            form.Controls.Add(box);
            // translateControls is expected to reach the button nested inside the Panel and give
            // it its translated text. The text box must keep the text it already holds.
            translate.translateControls("FormSettings", form.Controls);
            Assert.Equal("Save", button.Text);
            Assert.Equal("/folder", box.Text);
            // Tooltips are looked up by control name and form name joined with '@'.
            Assert.Equal("Save the settings", translate.translateButtonToolTip("buttonSave@FormSettings"));
        }

        [Fact]
        public void fileNamesAreMadeWithAndWithoutOverwrite()
        {
            string folder = TestFiles.newFolder();
            FileNaming naming = new FileNaming();
            // With no settings file, the default naming uses only the title. ':' and '?' are
            // expected to be dropped, so "My: video?" becomes "My video".
            naming.initializeFromSettingsFile();
            VideoDownload.videoInfoStruct info = new VideoDownload.videoInfoStruct();
            info.videoTitle = "My: video?";
            info.videoID = "abc";
            info.videoUserName = "someone";
            naming.setFileNameingComponents(info);
            Assert.Equal("My video", naming.createfileName(folder, "AVI", false));

            naming.videoId.pozition = 1;
            naming.title.pozition = 3;
            naming.userName.pozition = 2;
            // With positions videoId 1, userName 2 and title 3, the parts are expected to be
            // joined with '_' in position order.
            Assert.Equal("abc_someone_My video", naming.createfileName(folder, "AVI", false));
            File.WriteAllText(folder + "/abc_someone_My video.avi", "");
            // With overwrite true, an existing file keeps its name. With overwrite false, " (1)"
            // is appended.
            Assert.Equal("abc_someone_My video", naming.createfileName(folder, "AVI", true));
            Assert.Equal("abc_someone_My video (1)", naming.createfileName(folder, "AVI", false));
            // The clash check uses the format's extension, so an MP4 name does not collide with
            // the .avi file.
            Assert.Equal("abc_someone_My video", naming.createfileName(folder, "MP4", false));
        }

        /// <summary>
        /// Logging is turned on and told to keep three days of logs. Two messages are written, one
        /// with a type, and then a log file with an old name is planted next to them.
        /// </summary>
        [Fact]
        public void logFilesAreWrittenAndOldOnesErased()
        {
            LogFile.useLogFiles = true;
            LogFile.eraseLogFilesOlder = 3;
            string oldLog = Application.StartupPath + "/Log Files/Log 1.1.2000.txt";
            LogFile.writeLogFile("first message");
            LogFile.writeLogFile("second message", "type");
            File.WriteAllText(oldLog, "old");
            // The returned count is the number of files erased. Exactly 1 means only the planted
            // file went, and the current log, read next, survived.
            Assert.Equal(1, LogFile.eraseLogFilesOlderThen(3));
            Assert.False(File.Exists(oldLog));
            string text = File.ReadAllText(LogFile.currentLogFilePath());
            Assert.Contains("first message", text);
            Assert.Contains("second message", text);
            // LogFile's switches are static, so logging is turned back off for the tests that
            // follow.
            LogFile.useLogFiles = false;
        }
    }
}
