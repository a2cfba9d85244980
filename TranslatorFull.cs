using System;
using System.Windows.Forms;
using GlacialComponents.Controls.GlacialListView;

namespace Tube_Downloader
{
    /// <summary>
    /// Translates messages, qualities, formats, file naming components and control texts from the
    /// language file Languages\lang-CODE.ini in the program folder, read through INILib.
    /// </summary>
    public class TranslatorFull
    {
        /// <summary>
        /// Language code, kept in lower case as the language files are named.
        /// </summary>
        public string lang;
        // the language file before the last changeLanguage, for the *FromOldLangToNewLang members
        private string oldLangFile;

        public TranslatorFull(string lang)
        {
            this.lang = lang.ToLower();
            oldLangFile = langFile();
        }

        private string langFile()
        {
            return Application.StartupPath + "\\Languages\\lang-" + lang + ".ini";
        }

        // the id whose text in the section of the file is the given text, else notFound
        private string getId(string file, string section, string text, string notFound)
        {
            foreach (string line in Settings.ReadSectionValuesArray(file, section))
                if (line.Substring(line.IndexOf('=') + 1) == text)
                    return line.Remove(line.IndexOf('='));
            return notFound;
        }

        private void addSectionItemsToComboBox(string section, ComboBox cb)
        {
            cb.Items.Clear();
            foreach (string line in Settings.ReadSectionValuesArray(langFile(), section))
                cb.Items.Add(line.Substring(line.IndexOf('=') + 1));
        }

        private void addSectionToContextMenueItem(string section, ToolStripMenuItem item, EventHandler handler)
        {
            item.DropDownItems.Clear();
            foreach (string line in Settings.ReadSectionValuesArray(langFile(), section))
                item.DropDownItems.Add(line.Substring(line.IndexOf('=') + 1), null, handler);
        }

        public void changeLanguage(string newLang)
        {
            oldLangFile = langFile();
            lang = newLang.ToLower();
        }

        // Messages: a message the file does not name stays as it is.
        public string translateMessage(string id)
        {
            return Settings.ReadString(langFile(), "Messages", id, id);
        }

        public string translateMessageForLogFile(string id)
        {
            return Settings.ReadString(langFile(), "Log File Messages", id, translateMessage(id));
        }

        public string getMessageIdFromDictionary(string text)
        {
            return getId(langFile(), "Messages", text, text);
        }

        public string translateMessageFromOldLangToNewLang(string text)
        {
            return translateMessage(getId(oldLangFile, "Messages", text, text));
        }

        // Convert qualities: a code the file does not name translates to "".
        public string translateQuality(string id)
        {
            return Settings.ReadString(langFile(), "Convert Quality", id, "");
        }

        public string getQualityIdFromDictionary(string text)
        {
            return getId(langFile(), "Convert Quality", text, "");
        }

        public string translateQualityFromOldLangToNewLang(string text)
        {
            return translateQuality(getId(oldLangFile, "Convert Quality", text, ""));
        }

        public void addQualityItemsToComboBox(ComboBox cb)
        {
            addSectionItemsToComboBox("Convert Quality", cb);
        }

        public void addQualityToContextMenueItem(ToolStripMenuItem item, EventHandler handler)
        {
            addSectionToContextMenueItem("Convert Quality", item, handler);
        }

        // Convert formats: a code the file does not name translates to "".
        public string translateFormat(string id)
        {
            return Settings.ReadString(langFile(), "Convert Format", id, "");
        }

        public string getFormatIdFromDictionary(string text)
        {
            return getId(langFile(), "Convert Format", text, "");
        }

        public string translateFormatFromOldLangToNewLang(string text)
        {
            return translateFormat(getId(oldLangFile, "Convert Format", text, ""));
        }

        public void addFormatItemsToComboBox(ComboBox cb)
        {
            addSectionItemsToComboBox("Convert Format", cb);
        }

        public void addFormatToContextMenueItem(ToolStripMenuItem item, EventHandler handler)
        {
            addSectionToContextMenueItem("Convert Format", item, handler);
        }

        public string translateDownloadQualityInformation(string id)
        {
            return Settings.ReadString(langFile(), "Download Quality Information", id, id);
        }

        // File naming components, with a sample of each for the settings window.
        public string translateFileNamingComp(string id)
        {
            return Settings.ReadString(langFile(), "File Naming", id, id);
        }

        public void addFileNamingItemsToComboBox(ComboBox cb)
        {
            addSectionItemsToComboBox("File Naming", cb);
        }

        public string getFileNamingSampleForComponent(string text)
        {
            return Settings.ReadString(langFile(), "File Naming Samples", getId(langFile(), "File Naming", text, text), "");
        }

        public string translateButtonToolTip(string id)
        {
            return Settings.ReadString(langFile(), "Tool Tips", id, "");
        }

        /// <summary>
        /// Sets the texts that the file names ("name@FormName") of the controls, their tool strip
        /// and context menu items and the list columns; the others keep their text.
        /// </summary>
        public void translateControls(string formName, Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                string text = controlText(control.Name, formName);
                if (text.Length != 0)
                    control.Text = text;
                if (control is ToolStrip)
                    translateItems(formName, ((ToolStrip)control).Items);
                if (control.ContextMenuStrip != null)
                    translateItems(formName, control.ContextMenuStrip.Items);
                if (control is GlacialListView)
                    foreach (GLVColumn column in ((GlacialListView)control).Columns)
                    {
                        string columnText = controlText(column.Name, formName);
                        if (columnText.Length != 0)
                            column.Text = columnText;
                    }
                translateControls(formName, control.Controls);
            }
        }

        private void translateItems(string formName, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                string text = controlText(item.Name, formName);
                if (text.Length != 0)
                    item.Text = text;
                if (item is ToolStripDropDownItem)
                    translateItems(formName, ((ToolStripDropDownItem)item).DropDownItems);
            }
        }

        private string controlText(string name, string formName)
        {
            return Settings.ReadString(langFile(), "Controls", name + "@" + formName, "");
        }
    }
}
