/*
 * Writes timestamped messages to a per-day text file in a "Log Files" folder beside the
 * executable, and to WinForms text boxes. The static useLogFiles flag gates every file write and
 * the cleanup; the text box writes ignore it. The two file writers and currentLogFilePath build
 * the same day-based file name. eraseLogFilesOlderThen later parses that name back into a date to
 * decide which files to delete.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Tube_Downloader
{
    public class LogFile
    {
        public static bool useLogFiles;
        public static int eraseLogFilesOlder;

        /// <summary>
        /// Pads values below 10 with a leading zero, so 7 becomes "07" and 12 stays "12".
        /// </summary>
        private static string formatTimeComponent(int comp)
        {
            if (comp < 10)
                return "0" + comp.ToString();
            else
                return comp.ToString();
        }

        private static string getTime()
        {
            // Now is read once, so all parts come from the same moment.
            DateTime now = DateTime.Now;
            return formatTimeComponent(now.Hour) + ":" + formatTimeComponent(now.Minute) + ":" + formatTimeComponent(now.Second);
        }

        /// <summary>
        /// Writes a header line of time and messageType, then the message on the next line indented
        /// by nine spaces. Nothing is written when logging is off or the message is empty, and a
        /// null message throws on the Length check.
        /// </summary>
        public static void writeLogFile(string message, string messageType)
        {
            if (useLogFiles && message.Length != 0)
            {
                if (!Directory.Exists(Application.StartupPath + @"\" + "Log Files"))
                    Directory.CreateDirectory(Application.StartupPath + @"\" + "Log Files");
                StreamWriter SWriter;
                // The name joins day, month and year with dots and no zero padding;
                // eraseLogFilesOlderThen splits it back on those dots.
                if (File.Exists(Application.StartupPath + @"\" + "Log Files" + @"\" + "Log " + DateTime.Today.Day + "." + DateTime.Today.Month + "." + DateTime.Today.Year + ".txt"))
                    SWriter = File.AppendText(Application.StartupPath + @"\" + "Log Files" + @"\" + "Log " + DateTime.Today.Day + "." + DateTime.Today.Month + "." + DateTime.Today.Year + ".txt");
                else
                    SWriter = File.CreateText(Application.StartupPath + @"\" + "Log Files" + @"\" + "Log " + DateTime.Today.Day + "." + DateTime.Today.Month + "." + DateTime.Today.Year + ".txt");
                SWriter.WriteLine("{0} {1}", getTime(), messageType);
                SWriter.Write("         {0}", message);
                SWriter.WriteLine();
                SWriter.Close();
            }
        }

        /// <summary>
        /// Uses the same guard and the same file as the overload above, but puts the message on the
        /// time line itself.
        /// </summary>
        public static void writeLogFile(string message)
        {
            if (useLogFiles && message.Length != 0)
            {
                if (!Directory.Exists(Application.StartupPath + @"\" + "Log Files"))
                    Directory.CreateDirectory(Application.StartupPath + @"\" + "Log Files");
                StreamWriter SWriter;
                if (File.Exists(Application.StartupPath + @"\" + "Log Files" + @"\" + "Log " + DateTime.Today.Day + "." + DateTime.Today.Month + "." + DateTime.Today.Year + ".txt"))
                    SWriter = File.AppendText(Application.StartupPath + @"\" + "Log Files" + @"\" + "Log " + DateTime.Today.Day + "." + DateTime.Today.Month + "." + DateTime.Today.Year + ".txt");
                else
                    SWriter = File.CreateText(Application.StartupPath + @"\" + "Log Files" + @"\" + "Log " + DateTime.Today.Day + "." + DateTime.Today.Month + "." + DateTime.Today.Year + ".txt");
                SWriter.WriteLine("{0} {1}", getTime(), message);
                SWriter.Close();
            }
        }

        /// <summary>
        /// The text box and the log can get different texts here, and the log line has no type
        /// header.
        /// </summary>
        public static void writeToTextBoxAndLogFile(string messageLog, string message, TextBox tb)
        {
            writeTextBox(message, tb);
            writeLogFile(messageLog);
        }

        /// <summary>
        /// The type goes only into the log header; the text box gets the plain timestamped message.
        /// </summary>
        public static void writeToTextBoxAndLogFile(string messageLog, string messageTypeLog, string message, TextBox tb)
        {
            writeTextBox(message, tb);
            writeLogFile(messageLog, messageTypeLog);
        }

        /// <summary>
        /// Adds two lines, time with type and then the message, and moves the caret to the end so
        /// that ScrollToCaret shows the newest text. An empty message is ignored.
        /// </summary>
        public static void writeTextBox(string message, string messageType, TextBox tb)
        {
            if (message.Length != 0)
            {
                tb.Text = tb.Text + Environment.NewLine + getTime() + " " + messageType;
                tb.Text = tb.Text + Environment.NewLine + message + " ";
                if (tb.SelectionStart != tb.Text.Length)
                {
                    tb.SelectionStart = tb.Text.Length;
                    tb.ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// One-line variant that puts time and message on a single new line.
        /// </summary>
        public static void writeTextBox(string message, TextBox tb)
        {
            if (message.Length != 0)
            {
                tb.Text = tb.Text + Environment.NewLine + getTime() + " " + message + " ";
                if (tb.SelectionStart != tb.Text.Length)
                {
                    tb.SelectionStart = tb.Text.Length;
                    tb.ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// Deletes each "Log *.txt" file whose date, plus days, is today or earlier, and returns
        /// how many it deleted. With days = 7, a file named for the 1st of a month is deleted from
        /// the 8th on and kept on the 7th. The field only switches this on; the day count comes
        /// from the parameter.
        /// </summary>
        public static int eraseLogFilesOlderThen(int days)
        {
            int operations = 0;
            if (useLogFiles && eraseLogFilesOlder > 0)
            {
                if (Directory.Exists(Application.StartupPath + @"\" + "Log Files"))
                {
                    string[] logPathFiles = Directory.GetFiles(Application.StartupPath + @"\" + "Log Files", "Log *.txt");
                    string filename;
                    DateTime fileDate;

                    foreach (string s in logPathFiles)
                    {
                        filename = s;
                        filename = Path.GetFileNameWithoutExtension(filename);  // Log DAY.MONTH.YEAR
                        // Drops the four-character "Log " prefix, leaving day.month.year.
                        filename = filename.Substring(4);
                        // A name not in that form makes the conversion or the DateTime constructor
                        // throw; nothing here catches it, so the loop ends there.
                        fileDate = new DateTime(Convert.ToInt32(filename.Split('.')[2]), Convert.ToInt32(filename.Split('.')[1]), Convert.ToInt32(filename.Split('.')[0]));
                        fileDate = fileDate.AddDays(days);
                        if (fileDate.CompareTo(DateTime.Today) <= 0)
                        {
                            File.Delete(s);
                            operations++;
                        }
                    }
                }
            }
            return operations;
        }

        /// <summary>
        /// Builds today's log path the same way the writers do.
        /// </summary>
        public static string currentLogFilePath()
        {
            return Application.StartupPath + @"\" + "Log Files" + @"\" + "Log " + DateTime.Today.Day + "." + DateTime.Today.Month + "." + DateTime.Today.Year + ".txt";  
        }
        
    }
}
