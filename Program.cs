/*
 * Runs FormMain only if this process creates the named mutex. A second instance finds it already
 * taken and exits without showing anything.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;

namespace Tube_Downloader
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool result;
            // result is true only when this call created the mutex.
            System.Threading.Mutex iMutex = new System.Threading.Mutex(true, "tube1", out result);
            if (result)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Adds the Library subfolder to the folders searched when loading assemblies.
                AppDomain.CurrentDomain.AppendPrivatePath("Library");
                Application.Run(new FormMain());
                // Keeps the mutex reachable until Run returns, so it is not collected while the
                // form is open.
                GC.KeepAlive(iMutex);
            }
        }
    }
}
