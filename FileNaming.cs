using System;
using System.IO;
using System.Windows.Forms;

namespace Tube_Downloader
{
    /// <summary>
    /// Builds the name of a finished video file from the components chosen in the settings
    /// window (timestamp, title, user name, video ID), joined with "_" in pozition order. A
    /// pozition of 0 leaves the component out. The positions are kept in Settings.ini.
    /// </summary>
    public class FileNaming
    {
        public class fileNamingComponent
        {
            public int pozition;
            public string value = "";
        }

        public fileNamingComponent timestamp = new fileNamingComponent();
        public fileNamingComponent title = new fileNamingComponent();
        public fileNamingComponent userName = new fileNamingComponent();
        public fileNamingComponent videoId = new fileNamingComponent();

        // characters a Windows file name cannot hold
        private const string invalidFileNameChars = "\\/:*?\"<>|";

        public void initializeFromSettingsFile()
        {
            // Without a Settings.ini the name is the title alone.
            timestamp.pozition = Settings.ReadInteger(Application.StartupPath + "\\Settings.ini", "File Naming",
                      "Timestamp", 0);
            title.pozition = Settings.ReadInteger(Application.StartupPath + "\\Settings.ini", "File Naming",
                      "Title", 1);
            userName.pozition = Settings.ReadInteger(Application.StartupPath + "\\Settings.ini", "File Naming",
                      "User Name", 0);
            videoId.pozition = Settings.ReadInteger(Application.StartupPath + "\\Settings.ini", "File Naming",
                      "Video ID", 0);
        }

        public void writeToSettingsFile()
        {
            Settings.WriteInteger(Application.StartupPath + "\\Settings.ini", "File Naming",
                      "Timestamp", timestamp.pozition);
            Settings.WriteInteger(Application.StartupPath + "\\Settings.ini", "File Naming",
                      "Title", title.pozition);
            Settings.WriteInteger(Application.StartupPath + "\\Settings.ini", "File Naming",
                      "User Name", userName.pozition);
            Settings.WriteInteger(Application.StartupPath + "\\Settings.ini", "File Naming",
                      "Video ID", videoId.pozition);
        }

        public void setFileNameingComponents(VideoDownload.videoInfoStruct info)
        {
            timestamp.value = info.videoTimestamp;
            title.value = info.videoTitle;
            userName.value = info.videoUserName;
            videoId.value = info.videoID;
        }

        /// <summary>
        /// The name without extension. Unless overwrite is set, a name whose file of that format
        /// is already in the folder gets the first free " (n)" ending.
        /// </summary>
        public string createfileName(string folder, string format, bool overwrite)
        {
            string name = "";
            fileNamingComponent[] components = { timestamp, title, userName, videoId };
            Array.Sort(components, (a, b) => a.pozition.CompareTo(b.pozition));
            foreach (fileNamingComponent component in components)
                if (component.pozition != 0 && !String.IsNullOrEmpty(component.value))
                    name = name.Length == 0 ? component.value : name + "_" + component.value;
            if (name.Length == 0)
                name = title.value;

            string fileName = "";
            foreach (char c in name)
                if (invalidFileNameChars.IndexOf(c) < 0 && !Char.IsControl(c))
                    fileName += c;

            string freeName = fileName;
            for (int n = 1; !overwrite && File.Exists(folder + "\\" + freeName + "." + format.ToLower()); n++)
                freeName = fileName + " (" + n + ")";
            return freeName;
        }
    }
}
