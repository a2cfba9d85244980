/*
 * A settings dialog that loads the values of a Settings object into its controls and copies them
 * back into that same object when Save is pressed. The constructor fills each list first and then
 * selects the stored value in it. Four file-naming combo boxes share one set of components, so
 * that each component can be chosen in only one box: cb_Click records a box's old value, and
 * cb_SelectedValueChanged moves items between the boxes and rebuilds the sample name.
 * buttonSave_Click checks or creates the download folder, writes every control into the Settings
 * object, renumbers the file-name positions and writes the configuration file. FormClosed then
 * reloads the controls from the Settings object.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using downloadQualityStruct = Tube_Downloader.VideoDownloadYouTube.downloadQualityStruct;
using Tube_Downloader;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace Tube_Downloader
{
    public partial class FormSettings : Form
    {
        /// <summary>
        /// The Settings object this dialog edits. Its fields are written only in buttonSave_Click,
        /// so until Save is pressed the controls alone hold the user's edits.
        /// </summary>
        private Settings appSettingsChanges;

        public FormSettings(Settings appSettings)
        {
            // Must run first, because every statement below uses the controls it creates.
            InitializeComponent();

            appSettingsChanges = appSettings;

            textBoxFolder.Text = appSettingsChanges.downloadFolder;

            // Lists every download quality by name. The stored id is then mapped to its name so
            // the matching item can be selected.
            foreach (downloadQualityStruct dqs in downloadQualityStruct.getDownloadQualitysList())
                comboBoxDownloadQuality.Items.Add(dqs.qualityName);

            comboBoxDownloadQuality.Text = downloadQualityStruct.getDownloadQualityFromId(appSettings.downloadQuality).qualityName;
            // Called directly because the event fires only when the user closes the drop-down;
            // this fills the description box for the quality selected at startup.
            comboBoxDownloadQuality_DropDownClosed(this, EventArgs.Empty);

            appSettingsChanges.translate.addQualityItemsToComboBox(comboBoxConvertQuality);

            // An empty stored value leaves the combo box with no selection rather than translating
            // an empty id.
            if (appSettingsChanges.convertQuality.Length != 0)
                comboBoxConvertQuality.Text = appSettingsChanges.translate.translateQuality(appSettingsChanges.convertQuality);

            appSettingsChanges.translate.addFormatItemsToComboBox(comboBoxConvertFormat);

            if (appSettingsChanges.convertFormat.Length != 0)
                comboBoxConvertFormat.Text = appSettingsChanges.translate.translateFormat(appSettingsChanges.convertFormat);
            
            // Languages are offered only when a Languages folder exists next to the executable;
            // each lang-*.ini file in it adds one code to the list.
            if (Directory.Exists(Application.StartupPath + "\\Languages"))
            {
                string[] availableLanguages = Directory.GetFiles(
                            Application.StartupPath + "\\Languages",
                            "lang-*.ini",
                            SearchOption.TopDirectoryOnly);

                for (int i = 0; i < availableLanguages.Length; i++)
                {
                    string anAvailableLanguage = availableLanguages[i];
                    // Derives the language code from the file name. For
                    // "...\Languages\lang-eng.ini": Remove(Length - 4) drops ".ini", and the +6
                    // skips the folder separator plus the five characters of "lang-", leaving "eng",
                    // shown as "ENG".
                    comboBoxLanguage.Items.Add(anAvailableLanguage.Remove(anAvailableLanguage.Length - 4).Substring(anAvailableLanguage.LastIndexOf(Path.DirectorySeparatorChar) + 6).ToUpper());

                    // Selects the language stored under the Language key of the Settings section
                    // in Settings.ini, falling back to "ENG" when no value is stored.
                    comboBoxLanguage.Text = Settings.ReadString(
                        Application.StartupPath + "\\Settings.ini",
                        "Settings", "Language", "ENG");
                }
            }

            if (appSettingsChanges.iexploreLinks == true)
                checkBoxInternetExplorer.Checked = true;
            else
                checkBoxInternetExplorer.Checked = false;

            if (appSettingsChanges.firefoxLinks == true)
                checkBoxFirefox.Checked = true;
            else
                checkBoxFirefox.Checked = false;
            
            // Overwrite and Change Name form one radio group, so checking one of them clears the
            // other.
            if (appSettingsChanges.overwrite == true)
                radioButtonOverwrite.Checked = true;
            else
                radioButtonChangeName.Checked = true;

            if (appSettingsChanges.checkUpdatesAtStartup == true)
                checkBoxUpdates.Checked = true;
            else
                checkBoxUpdates.Checked = false;

            if (appSettingsChanges.getMainYouTubeLink == true)
                radioButtonGetMainLink.Checked = true;
            else
                radioButtonGetMainAndSuggested.Checked = true;

            // If the stored option matches none of the three values, no radio button in the
            // browser group is checked.
            if (appSettings.browserOptions == Settings.GetBrowserLinksOptions.getAll)
                radioButtonGetAll.Checked = true;
            else if (appSettings.browserOptions == Settings.GetBrowserLinksOptions.onlyYouTubeLinks)
                radioButtonGetYouTube.Checked = true;
            else if (appSettings.browserOptions == Settings.GetBrowserLinksOptions.onlyFirstYouTubeLink)
                radioButtonGetMain.Checked = true;

            // Must run after InitializeComponent, since it looks up the file-naming boxes by their
            // Name.
            addItemsToFileNameingComboBoxes();

            // The erase option is available only while log files are used. A stored erase age of 0
            // means no erasing, so it unchecks the option and disables the days box.
            if (appSettingsChanges.useLogFiles == true)
            {
                checkBoxUseLogFiles.Checked = true;
                checkBoxEraseLogFilesOlderThen.Enabled = true;
                textBoxDays.Text = appSettingsChanges.eraseLogFilesOlder.ToString();

                if (appSettingsChanges.eraseLogFilesOlder == 0)
                {
                    checkBoxEraseLogFilesOlderThen.Checked = false;
                    textBoxDays.Enabled = false;
                    labelDays.Enabled = false;
                }
                else
                {
                    checkBoxEraseLogFilesOlderThen.Checked = true;
                    textBoxDays.Enabled = true;
                    labelDays.Enabled = true;
                    // Opening the dialog with an erase age above 0 already erases log files older
                    // than that many days, before anything is saved.
                    LogFile.eraseLogFilesOlderThen(appSettingsChanges.eraseLogFilesOlder);
                }
            }
            else
            {
                checkBoxUseLogFiles.Checked = false;
                checkBoxEraseLogFilesOlderThen.Enabled = false;
            }
            
        }

        /// <summary>
        /// Shows the description of the selected download quality, looked up by its displayed name
        /// and rendered through the translator.
        /// </summary>
        private void comboBoxDownloadQuality_DropDownClosed(object sender, EventArgs e)
        {
            downloadQualityStruct dqs = downloadQualityStruct.getDownloadQualityFromName(comboBoxDownloadQuality.Text);
            textBoxDownloadQuality.Clear();
            textBoxDownloadQuality.Text = dqs.getDownloadQualityInformation(appSettingsChanges.translate);

        }

        /// <summary>
        /// Gives each file-naming box the translated component names plus an empty item for "not
        /// used". A box is then selected for every component with a stored position from 1 to 4;
        /// position 0 means the component is unused.
        /// </summary>
        private void addItemsToFileNameingComboBoxes()
        {
            // Cleared first so the SelectedValueChanged events raised by setting Text below only
            // remove components from the other boxes and never hand an old value back.
            tempComboBoxValue = "";
            foreach (Control control in splitContainer1.Panel1.Controls)
            {
                if (control.GetType().Name == "ComboBox")
                {
                    appSettingsChanges.translate.addFileNamingItemsToComboBox((ComboBox)control);
                    ((ComboBox)control).Items.Add("");
                }
            }

            if (appSettingsChanges.fileName.timestamp.pozition != 0)
            {
                // Finds the box by its designer Name, so position 2 selects comboBox2. Setting
                // Text on a drop-down list selects the matching item and raises
                // cb_SelectedValueChanged, which removes the component from the other boxes.
                ComboBox cb = (ComboBox)splitContainer1.Panel1.Controls["comboBox" + appSettingsChanges.fileName.timestamp.pozition];
                cb.Text = appSettingsChanges.translate.translateFileNamingComp("timestamp");
            }
            if (appSettingsChanges.fileName.title.pozition != 0)
            {
                ComboBox cb = (ComboBox)splitContainer1.Panel1.Controls["comboBox" + appSettingsChanges.fileName.title.pozition];
                cb.Text = appSettingsChanges.translate.translateFileNamingComp("title");
            }
            if (appSettingsChanges.fileName.userName.pozition != 0)
            {
                ComboBox cb = (ComboBox)splitContainer1.Panel1.Controls["comboBox" + appSettingsChanges.fileName.userName.pozition];
                cb.Text = appSettingsChanges.translate.translateFileNamingComp("user name");
            }
            if (appSettingsChanges.fileName.videoId.pozition != 0)
            {
                ComboBox cb = (ComboBox)splitContainer1.Panel1.Controls["comboBox" + appSettingsChanges.fileName.videoId.pozition];
                cb.Text = appSettingsChanges.translate.translateFileNamingComp("video ID");
            }
        }

        /// <summary>
        /// Removes the text now selected in cb from the item lists of the other three boxes, so one
        /// component cannot be chosen twice.
        /// </summary>
        private void deleteItemFromOtherComboBoxes(ComboBox cb)
        {
            foreach (Control control in splitContainer1.Panel1.Controls)
            {
                if (control.GetType().Name == "ComboBox" && !control.Equals(cb))
                    ((ComboBox)control).Items.RemoveAt(((ComboBox)control).Items.IndexOf(cb.Text));
            }
        }

        /// <summary>
        /// Returns an item that cb has just given up to the other three boxes.
        /// </summary>
        private void addItemToOtherComboBoxes(string item, ComboBox cb)
        {
            foreach (Control control in splitContainer1.Panel1.Controls)
            {
                if (control.GetType().Name == "ComboBox" && !control.Equals(cb))
                    ((ComboBox)control).Items.Add(item);
            }
        }

        /// <summary>
        /// Text a file-naming box held when it was last clicked; an empty string means it held
        /// nothing to give back.
        /// </summary>
        private string tempComboBoxValue = "";

        /// <summary>
        /// Runs only when the selection really changed. Example: comboBox1 held the title and the
        /// user picks the timestamp; the timestamp is removed from comboBox2 to comboBox4 and the
        /// title is added back to them.
        /// </summary>
        private void cb_SelectedValueChanged(object sender, EventArgs e)
        {
            if (((ComboBox)sender).Text != tempComboBoxValue)
            {
                if (((ComboBox)sender).Text != "")
                    deleteItemFromOtherComboBoxes((ComboBox)sender);

                if (tempComboBoxValue != "")
                    addItemToOtherComboBoxes(tempComboBoxValue, (ComboBox)sender);

                // Rebuilds the sample file name from the four boxes in order, joining non-empty
                // parts with "_" and skipping empty boxes. With boxes 1 and 3 filled it reads
                // sample1_sample3.
                labelSampleEX.Text = "";
                if (comboBox1.Text.Length != 0)
                    labelSampleEX.Text = appSettingsChanges.translate.getFileNamingSampleForComponent(comboBox1.Text);

                if (comboBox2.Text.Length != 0 && labelSampleEX.Text.Length != 0)
                    labelSampleEX.Text = labelSampleEX.Text + "_" + appSettingsChanges.translate.getFileNamingSampleForComponent(comboBox2.Text);
                else if (comboBox2.Text.Length != 0)
                    labelSampleEX.Text = appSettingsChanges.translate.getFileNamingSampleForComponent(comboBox2.Text);

                if (comboBox3.Text.Length != 0 && labelSampleEX.Text.Length != 0)
                    labelSampleEX.Text = labelSampleEX.Text + "_" + appSettingsChanges.translate.getFileNamingSampleForComponent(comboBox3.Text);
                else if (comboBox3.Text.Length != 0)
                    labelSampleEX.Text = appSettingsChanges.translate.getFileNamingSampleForComponent(comboBox3.Text);

                if (comboBox4.Text.Length != 0 && labelSampleEX.Text.Length != 0)
                    labelSampleEX.Text = labelSampleEX.Text + "_" + appSettingsChanges.translate.getFileNamingSampleForComponent(comboBox4.Text);
                else if (comboBox4.Text.Length != 0)
                    labelSampleEX.Text = appSettingsChanges.translate.getFileNamingSampleForComponent(comboBox4.Text);
            }
        }

        /// <summary>
        /// Records the box's value before the user picks a new one, so cb_SelectedValueChanged
        /// knows which item to return to the other boxes.
        /// </summary>
        private void cb_Click(object sender, EventArgs e)
        {
            tempComboBoxValue = ((ComboBox)sender).Text;
        }

        /// <summary>
        /// Maps the box's translated text back to its component and stores n as that component's
        /// position. Text matching no component, such as the empty item, changes nothing.
        /// </summary>
        private void setFileNameingComponentPozition(ComboBox cb, int n)
        {
            if (cb.Text == appSettingsChanges.translate.translateFileNamingComp("timestamp"))
                appSettingsChanges.fileName.timestamp.pozition = n;
            else if (cb.Text == appSettingsChanges.translate.translateFileNamingComp("title"))
                appSettingsChanges.fileName.title.pozition = n;
            else if (cb.Text == appSettingsChanges.translate.translateFileNamingComp("user name"))
                appSettingsChanges.fileName.userName.pozition = n;
            else if (cb.Text == appSettingsChanges.translate.translateFileNamingComp("video ID"))
                appSettingsChanges.fileName.videoId.pozition = n;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // With no component chosen in any box, the title is selected in comboBox1, so the
            // saved name always has at least one part.
            if (comboBox1.Text.Length == 0 &&
                comboBox2.Text.Length == 0 &&
                comboBox3.Text.Length == 0 &&
                comboBox4.Text.Length == 0)
                comboBox1.Text = appSettingsChanges.translate.translateFileNamingComp("title");

            // The folder is created on Save if it does not exist yet. A path that cannot be
            // created is reported and the window stays open with its changes.
            if (!Directory.Exists(textBoxFolder.Text))
            {
                try
                {
                    Directory.CreateDirectory(textBoxFolder.Text);
                }
                catch
                {
                    MessageBox.Show(appSettingsChanges.translate.translateMessage("incorrect download folder"));
                    return;
                }
            }

            appSettingsChanges.downloadFolder = textBoxFolder.Text;
            // Displayed names and translated texts are turned back into ids before storing.
            appSettingsChanges.downloadQuality = downloadQualityStruct.getDownloadQualityFromName(comboBoxDownloadQuality.Text).qualityID;
            appSettingsChanges.convertQuality = appSettingsChanges.translate.getQualityIdFromDictionary(comboBoxConvertQuality.Text);
            appSettingsChanges.convertFormat = appSettingsChanges.translate.getFormatIdFromDictionary(comboBoxConvertFormat.Text);

            appSettingsChanges.iexploreLinks = checkBoxInternetExplorer.Checked;
            appSettingsChanges.firefoxLinks = checkBoxFirefox.Checked;

            if (radioButtonOverwrite.Checked == true)
                appSettingsChanges.overwrite = true;
            else
                appSettingsChanges.overwrite = false;

            if (checkBoxUpdates.Checked == true)
                appSettingsChanges.checkUpdatesAtStartup = true;
            else
                appSettingsChanges.checkUpdatesAtStartup = false;

            if (radioButtonGetMainLink.Checked == true)
                appSettingsChanges.getMainYouTubeLink = true;
            else
                appSettingsChanges.getMainYouTubeLink = false;

            if (radioButtonGetAll.Checked == true)
                appSettingsChanges.browserOptions = Settings.GetBrowserLinksOptions.getAll;
            else if (radioButtonGetYouTube.Checked == true)
                appSettingsChanges.browserOptions = Settings.GetBrowserLinksOptions.onlyYouTubeLinks;
            else if (radioButtonGetMain.Checked == true)
                appSettingsChanges.browserOptions = Settings.GetBrowserLinksOptions.onlyFirstYouTubeLink;

            appSettingsChanges.useLogFiles = checkBoxUseLogFiles.Checked;
            // When erasing is off, 0 is stored, the same value the constructor reads as "no
            // erasing". Text that is not a number also parses to 0.
            if (checkBoxEraseLogFilesOlderThen.Checked == true)
            {
                int days;
                int.TryParse(textBoxDays.Text, out days);
                appSettingsChanges.eraseLogFilesOlder = days;
            }
            else
                appSettingsChanges.eraseLogFilesOlder = 0;

            // All positions are reset first, so a component left in no box ends with position 0.
            appSettingsChanges.fileName.timestamp.pozition = 0;
            appSettingsChanges.fileName.title.pozition = 0;
            appSettingsChanges.fileName.userName.pozition = 0;
            appSettingsChanges.fileName.videoId.pozition = 0;

            // Positions are numbered without gaps over the non-empty boxes. Example: comboBox1
            // empty, comboBox2 holds the title and comboBox4 the video ID gives title 1 and video
            // ID 2.
            int n = 1;
            if (comboBox1.Text.Length != 0)
            {
                setFileNameingComponentPozition(comboBox1, n);
                n++;
            }
            if (comboBox2.Text.Length != 0)
            {
                setFileNameingComponentPozition(comboBox2, n);
                n++;
            }
            if (comboBox3.Text.Length != 0)
            {
                setFileNameingComponentPozition(comboBox3, n);
                n++;
            }
            if (comboBox4.Text.Length != 0)
            {
                setFileNameingComponentPozition(comboBox4, n);
            }

            // The language change happens before the configuration file is written.
            appSettingsChanges.translate.changeLanguage(comboBoxLanguage.Text);

            appSettingsChanges.writeConfigurationFile();

            this.Close();

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Puts the controls back to the values stored in the Settings object, replacing any edit
        /// that was not saved. The lists are filled again through the translator before their
        /// selections are restored.
        /// </summary>
        private void FormSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            textBoxFolder.Text = appSettingsChanges.downloadFolder;
            comboBoxDownloadQuality_DropDownClosed(this, EventArgs.Empty);

            appSettingsChanges.translate.addFormatItemsToComboBox(comboBoxConvertFormat);
            comboBoxConvertFormat.Text = appSettingsChanges.translate.translateFormat(appSettingsChanges.convertFormat);

            comboBoxLanguage.Text = appSettingsChanges.translate.lang;

            appSettingsChanges.translate.addQualityItemsToComboBox(comboBoxConvertQuality);
            comboBoxConvertQuality.Text = appSettingsChanges.translate.translateQuality(appSettingsChanges.convertQuality);

            checkBoxFirefox.Checked = appSettingsChanges.firefoxLinks;
            checkBoxInternetExplorer.Checked = appSettingsChanges.iexploreLinks;

            checkBoxUpdates.Checked = appSettingsChanges.checkUpdatesAtStartup;

            // Both buttons are set explicitly so the group ends with exactly the stored choice
            // checked.
            radioButtonOverwrite.Checked = appSettingsChanges.overwrite;
            radioButtonChangeName.Checked = !appSettingsChanges.overwrite;

            radioButtonGetMainLink.Checked = appSettingsChanges.getMainYouTubeLink;
            radioButtonGetMainAndSuggested.Checked = !appSettingsChanges.getMainYouTubeLink;

            if (appSettingsChanges.browserOptions == Settings.GetBrowserLinksOptions.getAll)
                radioButtonGetAll.Checked = true;
            else if (appSettingsChanges.browserOptions == Settings.GetBrowserLinksOptions.onlyYouTubeLinks)
                radioButtonGetYouTube.Checked = true;
            else if (appSettingsChanges.browserOptions == Settings.GetBrowserLinksOptions.onlyFirstYouTubeLink)
                radioButtonGetMain.Checked = true;

            if (appSettingsChanges.eraseLogFilesOlder == 0)
                checkBoxEraseLogFilesOlderThen.Checked = false;
            else
                checkBoxEraseLogFilesOlderThen.Checked = true;

            checkBoxUseLogFiles.Checked = appSettingsChanges.useLogFiles;
            textBoxDays.Text = appSettingsChanges.eraseLogFilesOlder.ToString();                       
                       
            // Rebuilds the file-naming boxes and selects the stored positions again.
            addItemsToFileNameingComboBoxes();

            textBoxLogFile.Text = "";
        }

        private void button_MouseHover(object sender, EventArgs e)
        {
            // The tooltip text is looked up by the button's Name plus "@" plus the form's Name,
            // for example "buttonChange@FormSettings".
            toolTip1.Show(appSettingsChanges.translate.translateButtonToolTip(((Button)sender).Name + "@" + this.Name), (Button)sender);
        }

        /// <summary>
        /// Only a confirmed folder choice replaces the text box; cancelling keeps the current text.
        /// </summary>
        private void buttonChange_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                textBoxFolder.Text = folderBrowserDialog1.SelectedPath;
        }

        /// <summary>
        /// Accepts a drop only while the box is enabled and the dragged data carries a list of at
        /// least one path in the FileNameW format.
        /// </summary>
        private void textBoxFolder_DragEnter(object sender, DragEventArgs e)
        {
            if (((TextBox)sender).Enabled && e.Data.GetData("FileNameW") != null && ((string[])e.Data.GetData("FileNameW")).Length > 0)
                e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Uses the first dropped path: a file is replaced by the folder that contains it, and any
        /// other path, such as a folder, is used as it is.
        /// </summary>
        private void textBoxFolder_DragDrop(object sender, DragEventArgs e)
        {
            if (File.Exists(((string[])e.Data.GetData("FileNameW"))[0]))
                ((TextBox)sender).Text = Path.GetDirectoryName(((string[])e.Data.GetData("FileNameW"))[0]);
            else
                ((TextBox)sender).Text = ((string[])e.Data.GetData("FileNameW"))[0];
        }

        /// <summary>
        /// Keeps the enabled states consistent: the erase option is usable only with log files on,
        /// and the days box only when erasing is also checked.
        /// </summary>
        private void checkBoxUseLogFiles_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxUseLogFiles.Checked == true)
            {
                checkBoxEraseLogFilesOlderThen.Enabled = true;
                if (checkBoxEraseLogFilesOlderThen.Checked == true)
                {
                    textBoxDays.Enabled = true;
                    labelDays.Enabled = true;
                }
                else
                {
                    textBoxDays.Enabled = false;
                    labelDays.Enabled = false;
                }
            }
            else
            {
                checkBoxEraseLogFilesOlderThen.Enabled = false;
                textBoxDays.Enabled = false;
                labelDays.Enabled = false;
            }
        }

        private void checkBoxEraseLogFilesOlderThen_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEraseLogFilesOlderThen.Checked == true)
            {
                textBoxDays.Enabled = true;
                labelDays.Enabled = true;
            }
            else
            {
                textBoxDays.Enabled = false;
                labelDays.Enabled = false;
            }
        }

        /// <summary>
        /// Allows at most two digits, so the erase age ranges from 0 to 99 days. With "15" already
        /// typed and nothing selected, any key except backspace is rejected; with text selected a
        /// digit may replace it.
        /// </summary>
        private void textBoxDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((textBoxDays.Text.Length == 2 && e.KeyChar != '\b') && textBoxDays.SelectionLength == 0)
                e.Handled = true;
            else if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
                e.Handled = true;
        }

        /// <summary>
        /// Starts a process with the current log file path as its file name. Any failure is
        /// reported with the translated "file not found" message.
        /// </summary>
        private void buttonOpen_Click(object sender, EventArgs e)
        {
            try
            {
                Process process = new Process();
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.FileName = LogFile.currentLogFilePath();
                process.Start();
            }
            catch
            {
                MessageBox.Show(appSettingsChanges.translate.translateMessage("file not found"));
            }
        }

        /// <summary>
        /// Loads the whole current log file into the read-only text box. A missing or unreadable
        /// file shows the translated "file not found" message instead.
        /// </summary>
        private void buttonView_Click(object sender, EventArgs e)
        {
            try
            {
                StreamReader streamReader = new StreamReader(LogFile.currentLogFilePath());
                textBoxLogFile.Text = streamReader.ReadToEnd();
                streamReader.Close();
            }
            catch
            {
                MessageBox.Show(appSettingsChanges.translate.translateMessage("file not found"));
            }
        }
    }
}
