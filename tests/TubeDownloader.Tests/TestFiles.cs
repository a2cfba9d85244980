using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The tests share Settings.ini, the log files and the windows of one program folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tube_Downloader.Tests
{
    /// <summary>
    /// The program keeps its files in Application.StartupPath, which under dotnet test is the
    /// test host's folder: the language files are put there for the tests and taken away after.
    /// </summary>
    public class ProgramFolder : IDisposable
    {
        private string languages = Application.StartupPath + "/Languages";
        private bool madeLanguages;

        public ProgramFolder()
        {
            string built = AppDomain.CurrentDomain.BaseDirectory + "/Languages";
            madeLanguages = !Directory.Exists(languages);
            Directory.CreateDirectory(languages);
            foreach (string file in Directory.GetFiles(built))
                File.Copy(file, languages + "/" + Path.GetFileName(file), true);
        }

        public void Dispose()
        {
            TestFiles.removeSettings();
            if (Directory.Exists(Application.StartupPath + "/Log Files"))
                Directory.Delete(Application.StartupPath + "/Log Files", true);
            if (madeLanguages)
                Directory.Delete(languages, true);
        }
    }

    [CollectionDefinition("program folder")]
    public class ProgramFolderCollection : ICollectionFixture<ProgramFolder>, ICollectionFixture<VideoSite>
    {
    }

    // Paths of the program folder the tests run in, and a fresh empty folder for a test.
    static class TestFiles
    {
        public static string settingsFile = Application.StartupPath + "\\Settings.ini";

        public static string newFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tube-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void removeSettings()
        {
            if (File.Exists(settingsFile))
                File.Delete(settingsFile);
        }

        public static object field(object owner, string name)
        {
            return owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }

        public static void call(object owner, string name, params object[] arguments)
        {
            owner.GetType().GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(owner, arguments);
        }
    }
}
