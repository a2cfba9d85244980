/*
 * Loads and saves the application's settings in Settings.ini in the startup folder, using ANSI
 * functions imported from Library\INILib, and keeps them in public fields that other code reads
 * and changes. The constructor runs readConfigurationFile, which reads each key with a default,
 * falls back to defaults for a missing folder or an unrecognised quality or format code, and
 * copies the log options into LogFile's static fields. writeConfigurationFile writes the same
 * fields back under the same section and key names. The form, list-view and splitter helpers skip
 * the fields and read or write the file directly against live controls, storing each column as
 * "width position", or an empty value when hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace Tube_Downloader
{
    /// <summary>
    /// The fields are filled by readConfigurationFile and saved only by writeConfigurationFile, so
    /// a changed field reaches the file only after that call; every helper reopens the file by full
    /// path on each call.
    /// </summary>
    public class Settings
    {
        //Global settings
        public int downloadQuality;
        /// <summary>
        /// On load this falls back to the startup folder, which is also the default when the key is
        /// absent and the value used when the stored folder no longer exists.
        /// </summary>
        public string downloadFolder;
        /// <summary>
        /// Code such as "Q1", kept on load only if translate returns a non-empty translation for
        /// it; otherwise it becomes "Q1".
        /// </summary>
        public string convertQuality;
        /// <summary>
        /// Code such as "F1", validated the same way through translateFormat; an unknown code
        /// becomes "F1".
        /// </summary>
        public string convertFormat;
        /// <summary>
        /// Stored as 1 or 0; on load any nonzero integer counts as true.
        /// </summary>
        public bool iexploreLinks;
        public bool firefoxLinks;
        /// <summary>
        /// Built from the Language key (default "eng"); its lang value is what
        /// writeConfigurationFile saves back.
        /// </summary>
        public TranslatorFull translate;
        public FileNaming fileName;
        //Log files
        public bool useLogFiles;
        /// <summary>
        /// Default 0; copied into LogFile.eraseLogFilesOlder at the end of both reading and
        /// writing.
        /// </summary>
        public int eraseLogFilesOlder;
        public bool overwrite;
        public bool checkUpdatesAtStartup;
        public bool getMainYouTubeLink;
        /// <summary>
        /// Stored as its integer value under "Browser Links Options": getAll is 0, onlyYouTubeLinks
        /// 1, onlyFirstYouTubeLink 2.
        /// </summary>
        public enum GetBrowserLinksOptions
        {
            getAll,
            onlyYouTubeLinks,
            onlyFirstYouTubeLink
        }
        public GetBrowserLinksOptions browserOptions;
        //Form start
        public FormWindowState formStartState;
        public int formStartXLocation;
        public int formStartYLocation;
        /// <summary>
        /// Defaults are 590 wide by 600 high when the keys are absent.
        /// </summary>
        public int formStartWidth;
        public int formStartHeight;
        /// <summary>
        /// One visible list column as saved in the Columns section: name is the ini key, length the
        /// width in pixels, position the index among visible columns, written as "length position".
        /// </summary>
        public struct columnData
        {
            public string name;
            public int length;
            public int position;

            public columnData(string name, int length, int position)
            {
                this.name = name;
                this.length = length;
                this.position = position;
            }
        }
        /// <summary>
        /// Holds only columns that had a non-empty value on load; hidden columns are left out, and
        /// writeConfigurationFile blanks any saved column missing from this list.
        /// </summary>
        public List<columnData> listsStartColumns;
        /// <summary>
        /// Stored as 0 for Horizontal and 1 for anything else; on load 0 gives Horizontal and any
        /// other value Vertical.
        /// </summary>
        public Orientation listsStartSplitterOrientation;
        public int listsStartSplitterDistance;
        //Delegates
        public delegate void setSplitContainer(object sender, EventArgs e);
        //.ini procedures using Library\INILib.dll
        [DllImport("Library\\INILib", EntryPoint = "ReadString", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern string ReadString(string ini, string Section, string Ident, string DefaultValue);

        /// <summary>
        /// The string parameters are marshalled as ANSI, so text outside the system code page does
        /// not survive a round trip through the file.
        /// </summary>
        [DllImport("Library\\INILib", EntryPoint = "WriteString", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern void WriteString(string ini, string Section, string Ident, string ConstantValue);

        [DllImport("Library\\INILib", EntryPoint = "ReadInteger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern int ReadInteger(string ini, string Section, string Ident, int DefaultValue);

        [DllImport("Library\\INILib", EntryPoint = "WriteInteger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern void WriteInteger(string ini, string Section, string Ident, int ConstantValue);

        /// <summary>
        /// Returns a whole section's entries as one CRLF-separated string, which
        /// ReadSectionValuesArray splits.
        /// </summary>
        [DllImport("Library\\INILib", EntryPoint = "ReadSectionValues", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern string ReadSectionValues(string ini, string Section);

        [DllImport("Library\\INILib", EntryPoint = "ReadSections", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern string ReadSections(string ini);

        [DllImport("Library\\INILib", EntryPoint = "ReadSection", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern string ReadSection(string ini, string Section);

        /// <summary>
        /// Empty entries are dropped, so an empty result gives an empty array instead of one blank
        /// string; callers split each element on '=' as key and value.
        /// </summary>
        public static string[] ReadSectionValuesArray(string ini, string Section)
        {
            return ReadSectionValues(ini, Section).Split(new string[] { "\r\n" },
                    StringSplitOptions.RemoveEmptyEntries);
        }

        public static string[] ReadSectionsArray(string ini)
        {
            return ReadSections(ini).Split(new string[] { "\r\n" },
                    StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Callers use each element as a key name, as writeConfigurationFile does when blanking the
        /// Columns section.
        /// </summary>
        public static string[] ReadSectionArray(string ini, string Section)
        {
            return ReadSection(ini, Section).Split(new string[] { "\r\n" },
                    StringSplitOptions.RemoveEmptyEntries);
        }
        // Constructor
        public Settings()
        {
            // Construction reads the file at once, so a new instance already holds validated
            // values and has pushed the log options into LogFile.
            readConfigurationFile();
        }
        // Functions
        public void readConfigurationFile()
        {
            // Load all settings from configuration file.
            //language
            translate = new TranslatorFull(ReadString(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Language", "eng"));
            //download folder
            downloadFolder = ReadString(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Download Folder", Application.StartupPath);
            // A folder that was deleted or renamed since the last save falls back to the startup
            // folder rather than being kept.
            if (!Directory.Exists(downloadFolder))
                downloadFolder = Application.StartupPath;
            //Video quality
            downloadQuality = ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Download Quality", VideoDownloadYouTube.downloadQualityStruct.Default360.qualityID);
            // The stored id is mapped to a quality and looked up in the supported list; if it is
            // not found, Default360's id is used. For example, a hand-edited id that matches no
            // listed quality falls back to Default360.
            if (!VideoDownloadYouTube.downloadQualityStruct.getDownloadQualitysList().Contains(
                    VideoDownloadYouTube.downloadQualityStruct.getDownloadQualityFromId(downloadQuality)))
                downloadQuality = VideoDownloadYouTube.downloadQualityStruct.Default360.qualityID;
            //Convert
            convertQuality = ReadString(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Convert Quality", "Q1");
            // The translator built above is the validator here, so Language must be read before
            // the convert codes.
            if (translate.translateQuality(convertQuality).Length == 0)
                convertQuality = "Q1";
            convertFormat = ReadString(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Convert Format", "F1");
            if (translate.translateFormat(convertFormat).Length == 0)
                convertFormat = "F1";
            //Other settings
            if (ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Internet Explorer Links", 0) == 0)
                iexploreLinks = false;
            else
                iexploreLinks = true;
            if (ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Firefox Links", 0) == 0)
                firefoxLinks = false;
            else
                firefoxLinks = true;
            //fileNaming
            fileName = new FileNaming();
            // FileNaming reads its own keys; writeConfigurationFile saves them through
            // writeToSettingsFile.
            fileName.initializeFromSettingsFile();
            //Log files
            if (ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Use Log Files", 0) == 0)
                useLogFiles = false;
            else
                useLogFiles = true;
            eraseLogFilesOlder = ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Erase Log Files Older", 0);
            // LogFile's static switches are set from here, so logging follows these settings from
            // the moment the instance is built.
            LogFile.useLogFiles = useLogFiles;
            LogFile.eraseLogFilesOlder = eraseLogFilesOlder;
            overwrite = ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Overwrite", 0) != 0;
            checkUpdatesAtStartup = ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Check Updates At Startup", 0) != 0;
            getMainYouTubeLink = ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Get Main YouTube Link", 0) != 0;
            // The integer is cast straight to the enum with no range check, so 0, 1 and 2 map to
            // the three options in their declared order.
            browserOptions = (GetBrowserLinksOptions)ReadInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Browser Links Options", 0);
            //Form start
            if (ReadString(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formState", FormWindowState.Normal.ToString()) == FormWindowState.Maximized.ToString())
                formStartState = FormWindowState.Maximized;
            else
                formStartState = FormWindowState.Normal;
            formStartXLocation = ReadInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formX", 0);
            formStartYLocation = ReadInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formY", 0);
            formStartHeight = ReadInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formH", 600);
            formStartWidth = ReadInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formW", 590);
            // The reverse of the mapping used when saving: 0 is written for Horizontal.
            if (ReadInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "Lists Splitter Orientation", 0) == 0)
                listsStartSplitterOrientation = Orientation.Horizontal;
            else
                listsStartSplitterOrientation = Orientation.Vertical;
            listsStartSplitterDistance = ReadInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "Lists Splitter Distance", 0);
            // Visible columns are stored as "width position", hidden ones as an empty value.
            listsStartColumns = new List<columnData>();
            // A malformed Columns entry throws while parsing; the exception is logged and the
            // remaining entries are skipped, while columns already added stay in the list.
            try
            {
                // An entry "Size=80 2" becomes name "Size", length 80, position 2; "Size=" is
                // hidden and skipped. An entry without '=' or with only one number throws and ends
                // the loop.
                foreach (string str in ReadSectionValuesArray(Application.StartupPath + "\\Settings.ini", "Columns"))
                    if (str.Split('=')[1] != "")
                        listsStartColumns.Add(new columnData(str.Split('=')[0],
                            Convert.ToInt32(str.Split('=')[1].Split(' ')[0]), Convert.ToInt32(str.Split('=')[1].Split(' ')[1])));
            }
            catch (Exception exception)
            {
                LogFile.writeLogFile(exception.Message);
            }
        }
        public void writeConfigurationFile()
        {
            // Write all settings to configuration file.
            //Global settings
            WriteString(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Download Folder", downloadFolder);
            // Each key is written individually, so the file is updated one key at a time as the
            // calls run.
            WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Download Quality", downloadQuality);
            WriteString(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Convert Quality", convertQuality);
            WriteString(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Convert Format", convertFormat);
            WriteString(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Language", translate.lang);
            // Booleans go to the file as 1 or 0, which readConfigurationFile reads back as false
            // only for 0.
            if (iexploreLinks)
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Internet Explorer Links", 1);
            else
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Internet Explorer Links", 0);
            if (firefoxLinks)
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Firefox Links", 1);
            else
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Firefox Links", 0);
            //fileName
            fileName.writeToSettingsFile();
            //Log files
            if (useLogFiles)
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Use Log Files", 1);
            else
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Use Log Files", 0);
            WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Erase Log Files Older", eraseLogFilesOlder);
            // Booleans written as 1 or 0 so the != 0 test on load restores them.
            WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Overwrite", overwrite ? 1 : 0);
            WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Check Updates At Startup", checkUpdatesAtStartup ? 1 : 0);
            WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Get Main YouTube Link", getMainYouTubeLink ? 1 : 0);
            // Saved as the enum's integer value, which readConfigurationFile casts back directly.
            WriteInteger(Application.StartupPath + "\\Settings.ini", "Settings",
                      "Browser Links Options", (int)browserOptions);
            //Form start
            WriteString(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formState", formStartState.ToString());
            WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formX", formStartXLocation);
            WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formY", formStartYLocation);
            WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formH", formStartHeight);
            WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formW", formStartWidth);
            // 0 for Horizontal and 1 otherwise, matching the mapping in readConfigurationFile.
            if (listsStartSplitterOrientation == Orientation.Horizontal)
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "Lists Splitter Orientation", 0);
            else
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "Lists Splitter Orientation", 1);
            WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "Lists Splitter Distance", listsStartSplitterDistance);
            // Columns stored before and no longer in the list are hidden now.
            foreach (string name in ReadSectionArray(Application.StartupPath + "\\Settings.ini", "Columns"))
                WriteString(Application.StartupPath + "\\Settings.ini", "Columns", name, "");
            // Runs after the blanking loop above, so a column in the list gets its "length
            // position" value, while saved columns not in the list stay empty and therefore load
            // as hidden.
            foreach (columnData cd in listsStartColumns)
                WriteString(Application.StartupPath + "\\Settings.ini", "Columns",
                      cd.name, cd.length + " " + cd.position);
            // Keeps LogFile's statics in step with values that may have been changed since
            // loading.
            LogFile.useLogFiles = useLogFiles;
            LogFile.eraseLogFilesOlder = eraseLogFilesOlder;
        }
        /// <summary>
        /// Reads the file directly, not the formStart fields, so it reflects the last write even if
        /// the fields were changed afterwards.
        /// </summary>
        public void setFormSize(Form form)
        {
            // Load last forms state and size from configuration file, put maximized or normal.
            String formState = ReadString(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formState", FormWindowState.Normal.ToString());
            // Only the exact strings "Normal" and "Maximized" act; any other stored state leaves
            // the form's state and size untouched.
            if (formState == FormWindowState.Normal.ToString())
            {
                form.WindowState = FormWindowState.Normal;
                form.Height = ReadInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formH", 600);
                form.Width = ReadInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formW", 590);
            }
            else if (formState == FormWindowState.Maximized.ToString())
                form.WindowState = FormWindowState.Maximized;
        }
        /// <summary>
        /// Stored widths and positions come from writeListViewColumnsToConfigFile; column names
        /// must match the ini keys exactly.
        /// </summary>
        public void setListViewColumns(GlacialComponents.Controls.GlacialListView.GlacialListView list)
        {
            // Load columns from configurarion file, show or hide the columns.
            try
            {
                string[] values = ReadSectionValuesArray(Application.StartupPath + "\\Settings.ini",
                                "Columns");
                // With no saved entries the columns keep their current layout; otherwise each
                // column is hidden unless a matching non-empty entry turns it back on.
                if (values.Length > 0)
                {
                    foreach (GlacialComponents.Controls.GlacialListView.GLVColumn col in list.Columns)
                    {
                        // Hiding first means any column with no entry, or with an empty one, ends
                        // up hidden.
                        list.Columns[col.Name].Visible = false;
                        foreach (string str in values)
                        {
                            if (str.Split('=')[0] == col.Name)
                            {
                                // A value containing a second '=' splits into more than two parts
                                // and leaves the column hidden.
                                if (str.Split('=').Length == 2 && str.Split('=')[1] != "")
                                {
                                    list.Columns[col.Name].Visible = true;
                                    list.Columns[col.Name].Width = Convert.ToInt32(
                                        str.Split('=')[1].Split(' ')[0]);
                                    // The column must be visible before VisibleIndexOf is called;
                                    // it is then moved from its current visible index to the saved
                                    // one, for example "Size=80 2" puts Size third among visible
                                    // columns.
                                    list.Columns.ReorderColumns(list.Columns.VisibleIndexOf(col),
                                        Convert.ToInt32(str.Split('=')[1].Split(' ')[1]));
                                }
                                // Only the first entry matching a column's name is used.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // A non-numeric width or position aborts the remaining columns; those already
                // processed keep their new state.
                LogFile.writeLogFile(exception.Message);
            }
        }
        /// <summary>
        /// The caller's setSplitContainerLists handler runs between setting the orientation and the
        /// distance, so it sees the new orientation before the stored distance is applied.
        /// </summary>
        public void setSplitContainerForLists(SplitContainer container, setSplitContainer setSplitContainerLists)
        {
            // Load the splitter size from Configuration file, if orientation is horizontal the splitter works 
            // with the width, otherwise with the height.
            if (ReadInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "Lists Splitter Orientation", 0) == 0)
            {
                // A stored 0 selects Vertical here; the default distance, used when the key is
                // absent, is half the container's height.
                container.Orientation = System.Windows.Forms.Orientation.Vertical;
                setSplitContainerLists(this, EventArgs.Empty);
                container.SplitterDistance = ReadInteger(Application.StartupPath + "\\Settings.ini",
                        "Form Start", "Lists Splitter Distance", container.Height / 2);
            }
            else
            {
                // Any other stored value selects Horizontal, with half the container's width as
                // the default distance.
                container.Orientation = System.Windows.Forms.Orientation.Horizontal;
                setSplitContainerLists(this, EventArgs.Empty);
                container.SplitterDistance = ReadInteger(Application.StartupPath + "\\Settings.ini",
                        "Form Start", "Lists Splitter Distance", container.Width / 2);
            }
        }
        /// <summary>
        /// The state is saved as its enum name, which setFormSize compares against "Normal" and
        /// "Maximized".
        /// </summary>
        public void writeFormSizeToConfigFile(Form form)
        {
            // Write to configuration file last form state and size.
            WriteString(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formState", form.WindowState.ToString());
            // Size is only recorded for a normal window; otherwise the 600 by 590 defaults are
            // saved, so restoring from maximized starts at that size.
            if (form.WindowState == FormWindowState.Normal)
            {
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formH", form.Height);
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formW", form.Width);
            }
            else
            {
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formH", 600);
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "formW", 590);
            }
        }
        /// <summary>
        /// Writes the format setListViewColumns expects: "width visibleIndex" for a visible column,
        /// for example "120 0", and an empty value for a hidden one.
        /// </summary>
        public void writeListViewColumnsToConfigFile(GlacialComponents.Controls.GlacialListView.GlacialListView list)
        {
            // Write columns to Configuration file, width and order.
            foreach (GlacialComponents.Controls.GlacialListView.GLVColumn col in list.Columns)
            {
                // The position saved is the column's index among visible columns only, so hidden
                // columns do not shift the saved order.
                if (col.Visible)
                    WriteString(Application.StartupPath + "\\Settings.ini", "Columns",
                      col.Name, col.Width.ToString() + " " +
                        list.Columns.VisibleColumns.GetVisibleIndex(col));
                else
                    WriteString(Application.StartupPath + "\\Settings.ini", "Columns",
                      col.Name, "");
            }
        }
        /// <summary>
        /// Saves 0 for Horizontal and 1 otherwise, plus the current distance, under the keys
        /// setSplitContainerForLists reads.
        /// </summary>
        public void writeSplitContainerForListsToConfigFile(SplitContainer container)
        {
            // Write to Configuration file the splitter size and orientation.
            if (container.Orientation == System.Windows.Forms.Orientation.Horizontal)
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "Lists Splitter Orientation", 0);
            else
                WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "Lists Splitter Orientation", 1);
            WriteInteger(Application.StartupPath + "\\Settings.ini", "Form Start",
                      "Lists Splitter Distance", container.SplitterDistance);
        }
    }
}
