/*
 * Builds the video site's content in two new folders and serves it through VideoSiteServer. The
 * videos folder holds vid00000001: an info file, a 3-second ffmpeg test clip stored as quality 34
 * and copied as quality 5, and a 120x90 thumbnail. It also holds big00000001, a 40 MiB file of
 * zeros in quality 34 only. The web root holds pages under a folder named for their host. Once the
 * server runs, every WebRequest goes through it as the proxy. Dispose stops the server and deletes
 * both folders.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace Tube_Downloader.Tests
{
    /// <summary>
    /// The video site's stand-in server, reached as the proxy, with one video made by ffmpeg in
    /// the qualities 34 and 5, a big media file, and web pages with and without video links.
    /// </summary>
    public class VideoSite : IDisposable
    {
        public string videos = TestFiles.newFolder();
        public string webRoot = TestFiles.newFolder();
        private VideoSiteServer.VideoSiteServer server;

        public VideoSite()
        {
            string video = Directory.CreateDirectory(videos + "/vid00000001").FullName;
            File.WriteAllText(video + "/info.txt", "title=Test video\nauthor=tester\npublished=2010-05-04T12:00:00.000Z\nseconds=125\n");
            // Makes a 320x240, 25 fps clip with a sine tone, encoded as FLV1 video with MP3 audio.
            run("ffmpeg", "-v error -f lavfi -i testsrc=duration=3:size=320x240:rate=25 -f lavfi -i sine=duration=3 -c:v flv1 -c:a libmp3lame \"" + video + "/34.flv\"");
            run("ffmpeg", "-v error -f lavfi -i color=red:s=120x90 -frames:v 1 \"" + video + "/default.jpg\"");
            File.Copy(video + "/34.flv", video + "/5.flv");
            string big = Directory.CreateDirectory(videos + "/big00000001").FullName;
            File.WriteAllText(big + "/info.txt", "title=Big video\nauthor=tester\npublished=2010-05-04T12:00:00.000Z\nseconds=600\n");
            File.Copy(video + "/default.jpg", big + "/default.jpg");
            // 40 * 1024 * 1024 = 41,943,040 bytes, so there is still a transfer in progress when a
            // test stops it.
            File.WriteAllBytes(big + "/34.flv", new byte[40 * 1024 * 1024]);

            string pages = Directory.CreateDirectory(webRoot + "/www.example.com").FullName;
            // The second link is an embed link, and the third repeats the first without its extra
            // parameter.
            File.WriteAllText(pages + "/videos.html", "<html><body><a href=\"http://www.youtube.com/watch?v=vid00000001&feature=related\">one</a>"
                + "<embed src=\"http://www.youtube.com/v/big00000001\"/><a href=\"http://www.youtube.com/watch?v=vid00000001\">again</a></body></html>");
            File.WriteAllText(pages + "/empty.html", "<html><body>no videos here</body></html>");

            // Port 0 lets a free port be picked; the chosen port is read back from server.Port.
            server = new VideoSiteServer.VideoSiteServer(0, videos, webRoot);
            server.start();
            // The program reaches the site through its proxy; its App.config allows the open
            // responses that many connections.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port);
            ServicePointManager.DefaultConnectionLimit = 100;
        }

        /// <summary>
        /// Runs a program, such as ffmpeg or ffprobe, and returns its standard output. A non-zero
        /// exit code becomes an exception that carries the command line.
        /// </summary>
        public static string run(string program, string arguments)
        {
            Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is read to the end before WaitForExit, so a full output pipe cannot block the
            // child process.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            if (process.ExitCode != 0)
                throw new Exception(program + " " + arguments + " failed");
            return output;
        }

        public void Dispose()
        {
            // The server is stopped before its folders are deleted.
            server.stop();
            Directory.Delete(videos, true);
            Directory.Delete(webRoot, true);
        }
    }
}
