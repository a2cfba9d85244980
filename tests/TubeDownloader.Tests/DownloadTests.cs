/*
 * Checks VideoDownloadYouTube against the local video site that xUnit hands to the constructor.
 * The checks cover reading a video's details, giving back connections, empty results, finding
 * video links in pages, downloading with progress messages, stopping a download part-way and
 * converting. xUnit builds a new instance for every test, so each test starts with a fresh
 * downloader and an empty messages list. The constructor also deletes the stored settings first.
 * The downloader's callbacks feed that list, so tests can check the exact order of download and
 * convert messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace Tube_Downloader.Tests
{
    /// <summary>
    /// Classes in the "program folder" collection never run in parallel with each other, because
    /// they share the program's settings file.
    /// </summary>
    [Collection("program folder")]
    public class DownloadTests
    {
        private VideoSite site;
        private VideoDownloadYouTube download = new VideoDownloadYouTube();
        /// <summary>
        /// Download and convert messages land here in the order they are reported, so later
        /// assertions can index into them.
        /// </summary>
        private List<string> messages = new List<string>();

        public DownloadTests(VideoSite site)
        {
            this.site = site;
            TestFiles.removeSettings();
            // Only the message text is kept; speed, position and size are dropped.
            download.downloadProgress = (speed, position, size, message) => messages.Add(message);
            download.convertMessage = message => messages.Add(message);
            // Starts as a no-op; the temporary-file test swaps in its own handler.
            download.convertProgress = (speed, position, size, timeLeft) => { };
        }

        /// <summary>
        /// Fetches vid00000001, asks for quality 34 in a fresh folder and sets the given convert
        /// format and quality. It then downloads and requires a positive result. The file name
        /// "34_vid00000001" is also the base of the "_tmp.flv" name checked later. The filled info
        /// is returned so tests can rebuild the file path from it.
        /// </summary>
        private VideoDownload.videoInfoStruct downloaded(string convertFormat, string convertQuality)
        {
            VideoDownload.videoInfoStruct info = download.getVideoInfo("www.youtube.com/watch?v=vid00000001");
            info.downloadQuality = 34;
            info.fileFolder = TestFiles.newFolder();
            info.fileName = "34_vid00000001";
            info.convertFormat = convertFormat;
            info.convertQuality = convertQuality;
            Assert.True(download.Download(info) > 0);
            return info;
        }

        [Fact]
        public void videoInfoComesFromTheSite()
        {
            // The extra "&feature=related" parameter must not end up in the video ID.
            VideoDownload.videoInfoStruct info = download.getVideoInfo("http://www.youtube.com/watch?v=vid00000001&feature=related");
            Assert.False(info.empty);
            Assert.Equal("vid00000001", info.videoID);
            Assert.Equal("Test video", info.videoTitle);
            // The site's info.txt gives seconds=125, which is 2 minutes 5 seconds, shown without a
            // leading zero as "2:5".
            Assert.Equal("2:5", info.videoTime);
            Assert.Equal("tester", info.videoUserName);
            // The timestamp is compared as a long date string, so the expected value follows the
            // current culture exactly as the code under test does.
            Assert.Equal(DateTime.Parse("2010-05-04T12:00:00.000Z").ToLongDateString(), info.videoTimestamp);
            // The fixture's default.jpg is 120x90, so the width proves the thumbnail was fetched
            // and decoded.
            Assert.Equal(120, info.videoImage.Width);
            // The list matches the site's 34.flv and 5.flv files, in that order.
            Assert.Equal(new List<int> { 34, 5 }, VideoDownloadYouTube.getAvailableDownloadQualitysIds(info));
            info.downloadQuality = 5;
            Assert.Equal("http://www.youtube.com/videoplayback?v=vid00000001&itag=5", download.getDownloadLink(info));
        }

        [Fact]
        public void aVideoLookupReleasesItsConnections()
        {
            // with one connection to the site, a lookup that keeps one open stops the next
            ServicePoint point = ServicePointManager.FindServicePoint(new Uri("http://www.youtube.com/"), WebRequest.DefaultWebProxy);
            // The old limit is saved here and put back before the assert, so a failing run does
            // not leave other tests with a single connection.
            int limit = point.ConnectionLimit;
            point.ConnectionLimit = 1;
            bool found = true;
            // Two lookups run in a row. If the first one left its response open, the second would
            // wait for the only connection, and Join would time out after 20 seconds.
            Thread thread = new Thread(() => { for (int i = 0; i < 2; i++) found &= !download.getVideoInfo("www.youtube.com/watch?v=vid00000001").empty; });
            // A background thread cannot keep the test process alive if it hangs.
            thread.IsBackground = true;
            thread.Start();
            bool finished = thread.Join(20000);
            point.ConnectionLimit = limit;
            Assert.True(finished && found);
        }

        [Fact]
        public void anUnknownVideoOrAnotherSiteGivesAnEmptyResult()
        {
            // The site has no folder for "nosuchvideo", and example.com is not a video page, so
            // both lookups must come back empty and not throw.
            Assert.True(download.getVideoInfo("http://www.youtube.com/watch?v=nosuchvideo").empty);
            Assert.True(download.getVideoInfo("http://www.example.com/videos.html").empty);
        }

        [Fact]
        public void videoLinksAreFoundInAWebPage()
        {
            // The page holds a watch link with an extra parameter, an embed link and a repeat of
            // the first link. So the result shows the extra parameter dropped, embed links turned
            // into watch links and duplicates removed. The address given has no scheme.
            Assert.Equal(new List<string> { "http://www.youtube.com/watch?v=vid00000001", "http://www.youtube.com/watch?v=big00000001" },
                download.getVideosLinks("www.example.com/videos.html"));
            Assert.Empty(download.getVideosLinks("http://www.example.com/empty.html"));
            // missing.html does not exist under the web root, so a failed page fetch must also
            // give an empty list.
            Assert.Empty(download.getVideosLinks("http://www.example.com/missing.html"));
        }

        [Fact]
        public void theMediaFileIsDownloadedWithItsProgress()
        {
            VideoDownload.videoInfoStruct info = downloaded("F1", "Q1");
            // With F1/Q1 the saved file must equal the site's 34.flv byte for byte.
            Assert.Equal(File.ReadAllBytes(site.videos + "/vid00000001/34.flv"), File.ReadAllBytes(VideoDownload.getDownloadConvertFilePathWithExtension(info)));
            // The third message is an empty string, reported after "downloading finish".
            Assert.Equal(new[] { "downloading", "downloading finish", "" }, messages);
            // a quality the video doesn't have gives no link
            info.downloadQuality = 22;
            Assert.Equal(0, download.Download(info));
            // The messages list was not cleared, so the new message is the fourth one.
            Assert.Equal("no download link found", messages[3]);
        }

        [Fact]
        public void aStoppedDownloadRemovesItsPart()
        {
            // big00000001 is 40 MiB of zeros, so it is still downloading when the stop flag is
            // set.
            VideoDownload.videoInfoStruct info = download.getVideoInfo("http://www.youtube.com/watch?v=big00000001");
            info.downloadQuality = 34;
            info.fileFolder = TestFiles.newFolder();
            info.fileName = "34_big00000001";
            string part = VideoDownload.getDownloadConvertFilePathWithExtension(info);
            // Starts at -1, so the assert can tell "returned 0" apart from "never returned".
            long result = -1;
            Thread thread = new Thread(() => result = download.Download(info));
            thread.Start();
            // Waits until the part file exists and holds data, so the stop arrives in the middle
            // of the transfer.
            while (!File.Exists(part) || new FileInfo(part).Length == 0)
                Thread.Sleep(1);
            download.stopDownload = true;
            thread.Join();
            Assert.Equal(0, result);
            Assert.False(File.Exists(part));
        }

        [Fact]
        public void theVideoIsConvertedToTheChosenFormat()
        {
            VideoDownload.videoInfoStruct info = downloaded("F2", "Q2");
            // Convert returns 0 on success. The translator decides the file name that
            // getVideoFilePathWithExtension builds.
            Assert.Equal(0, download.Convert(info, new TranslatorFull("eng")));
            string avi = VideoDownload.getVideoFilePathWithExtension(info, new TranslatorFull("eng"));
            Assert.EndsWith(".avi", avi);
            string probe = VideoSite.run("ffprobe", "-v error -show_entries format=format_name:stream=width,height -of csv=p=0 \"" + avi.Replace('\\', '/') + "\"");
            // The F2/Q2 output must be an AVI container scaled to 640x350, as ffprobe reports it.
            Assert.Contains("640,350", probe);
            Assert.Contains("avi", probe);
            Assert.Equal("converting finish", messages[messages.Count - 1]);
        }

        [Fact]
        public void flvIsLeftAsItIsAtTheFirstQualityAndGoesThroughATemporaryFileAtAnother()
        {
            VideoDownload.videoInfoStruct info = downloaded("F1", "Q1");
            string flv = VideoDownload.getDownloadConvertFilePathWithExtension(info);
            byte[] source = File.ReadAllBytes(flv);
            Assert.Equal(0, download.Convert(info, new TranslatorFull("eng")));
            // At F1/Q1 conversion must leave the downloaded file exactly as it was.
            Assert.Equal(source, File.ReadAllBytes(flv));

            bool temporaryFileSeen = false;
            // The progress callback fires while ffmpeg runs, so it can see the temporary file that
            // exists only during conversion.
            download.convertProgress = (speed, position, size, timeLeft) => temporaryFileSeen |= File.Exists(info.fileFolder + "/34_vid00000001_tmp.flv");
            info.convertQuality = "Q2";
            Assert.Equal(0, download.Convert(info, new TranslatorFull("eng")));
            Assert.True(temporaryFileSeen);
            // After conversion the temporary file is gone and the .flv holds the 640x350 result.
            Assert.False(File.Exists(info.fileFolder + "/34_vid00000001_tmp.flv"));
            Assert.Contains("640,350", VideoSite.run("ffprobe", "-v error -show_entries stream=width,height -of csv=p=0 \"" + flv.Replace('\\', '/') + "\""));
        }
    }
}
