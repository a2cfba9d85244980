using System;
using System.Runtime.InteropServices;

using System.IO;
using System.Net;

using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Web;
namespace Tube_Downloader
{
    //web to video download class
    public abstract class VideoDownload
    {
        /// <summary>
        /// Size of each read chunk; also the granularity at which a cancel is noticed.
        /// </summary>
        public int bytesPerRead = 1024;                                         //read tthis amount of bytes while downloading video

        /// <summary>
        /// Accumulated by iConvertProgress between callbacks and reset at the start of each
        /// Convert.
        /// </summary>
        private double totalTime = 0;                                           // total conversion time
        private DateTime convertStart;                                          // conversion start

        //options structure
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        //Options type defination
        public struct SOptions
        {
            /// <summary>
            /// The field order and sizes must match the native options layout exactly, since the
            /// struct is passed by reference as raw memory.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = StructStringSize)]
            public string oFormat;                          // output format

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = StructStringSize)]
            public string oNorm;                            // output norm (NTSC, PAL or Auto)

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = StructStringSize)]
            public string oAudioChannel;                    // out put audio channel (Mono, Stereo)

            [MarshalAs(UnmanagedType.I4)]
            public int oAudioSampleRate;                    // output Audio Sample rate

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = StructStringSize)]
            public string oVideoFrameSize;                  // output Video size

            [MarshalAs(UnmanagedType.I4)]
            public int oVideoFrameRate;                     // Output Frame rate

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = StructStringSize)]
            public string oAspectRatio;

            [MarshalAs(UnmanagedType.I4)]
            public int oVideoBitRate;                       // Output video bit rate

            [MarshalAs(UnmanagedType.I4)]
            public int oAudioBitRate;                       // Output audio bit rate

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = StructStringSize)]
            public string oAudioEncoder;                    // Audio Encoder name

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = StructStringSize)]
            public string oVideoEncoder;                    // Video Encoder name

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = StructStringSize)]
            public string oOutputFile;                      // Output File
        }

        public delegate void messageConvertProgress(string message);                                //this method is executed on every new message received
        public delegate void infoConvertProgress(double speed, int poz, int size, double timeLeft);  //this method is exeucted on every convert procent change
        public delegate void messageDownloadProgress(double speed, long Position, long totalSize, string Message);  //this method is exeucted on every message received
        
        //calculate the information needed at conversion
        public delegate void informationConvertProgress(int Aindex, int AFrameNumber, int AFPS, int ACurrentDuration, double AQuality, double ABitRate, long ACurrentSize, int ATotalOutputDuration);

        public messageConvertProgress convertMessage;                                               //convert message delegate
        public infoConvertProgress convertProgress;                                                 //convert percent delegate
        public messageDownloadProgress downloadProgress;                                            //download progress delegate
         
         
      
        
        /// <summary>
        /// Polled after every chunk; set from another handler during DoEvents to cancel.
        /// </summary>
        public bool stopDownload;                                                                   //bool to cancel download


        //structure of a video
        public struct videoInfoStruct
        {
            //video information
            public string sourceInfo;                                       //video info site
            public string downloadVideoLinkSource;                          //video link of download source

            public int downloadQuality;                                     //quality selected for download
            public string videoLink;                                        //usefull for requested sites
            public string videoTitle;                                       // video title
            public string videoTime;                                        // duration
            public string videoID;                                          //video ID - can be regular ID or URL
            public string videoTimestamp;                                   //timestamp for download link
            public string videoUserName;                                    //user link
            public long videoSize;                                          //video size
            public Image videoImage;                                        //image loaded

            //conversion informations
            public string convertQuality;                                   //conversion quality
            public string convertFormat;                                    //conversion format

            //flags
            public bool empty;                                              //empty struct, unordered
            public bool finished;                                           //good struct, finished
            public bool error;                                              //error struct, incomplete
            
            //file informations
            public string fileName;                                         //file name
            public string fileFolder;                                       //file folder

            //clear struct method - used when browser closed or new file downloaded - the resource empty
            public void clear()
            {
                sourceInfo = "";
                downloadVideoLinkSource = "";
                downloadQuality = 0;

                videoLink = "";
                videoTime = "";
                videoTitle = "";
                videoTimestamp = "";
                videoID = "";
                videoUserName = "";
                videoSize = 0;
                videoImage = null;

                //conversion informations
                convertFormat = "";
                convertQuality = "";


                //flags
                empty = true;
                finished = false;
                error = false;

                fileName = "";
                fileFolder = "";
            }


        }
        /// <summary>
        /// The size of every string field of SOptions.
        /// </summary>
        private const int StructStringSize = 500;                                                   //used to setup  the option struct - string field type size before and after packing
        //Methods to import from dffmpeg.dll - mostly from FFMPEG
        [DllImport("DffmpegLib", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "StopConvert")]
        private static extern void StopConvert(messageConvertProgress convertMessage);                              // stop conversion

        [DllImport("DffmpegLib", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "PauseConvert")]
        private static extern void PauseConvert(messageConvertProgress convertMessage);                             // pause conversion

        [DllImport("DffmpegLib", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "ResumeConvert")]
        private static extern void ResumeConvert(messageConvertProgress convertMessage);                            //resume conversion

        [DllImport("DffmpegLib", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "InitLib")]
        public static extern void InitLib(string ffmpegLibPath, messageConvertProgress convertMessage);             //Initialize FFMPEG dll, needed for conversion, can be empty

        [DllImport("DffmpegLib", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "CloseLib")]
        public static extern void CloseLib(messageConvertProgress convertMessage);                                 //close conversion - forced

        [DllImport("DffmpegLib", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "ConvertMovie")]
        private static extern int ConvertMovie(
                                                int thisDarkness,
                                                string sourceMovie,
                                                messageConvertProgress convertMessage,
                                                informationConvertProgress convertProgress,
                                                int ThreadCount,
                                                ref SOptions opt);                                                     //convert method, requires source file threadcount and handlers

        public abstract string[] getRequestedSiteLinkFormats(string weblink);           //get the patterns to find the right links from requested link
        public abstract string createRequestedSiteLink(string preprocessedLink);        //need requested link, we shape it right
        public abstract bool isRequestedSiteLink(string link);                          //compare the link with the format, return true if what we need

        public abstract Tube_Downloader.VideoDownload.videoInfoStruct getVideoInfo(string link);                        //need link/id, we get the info structure
        public abstract string getDownloadLink(Tube_Downloader.VideoDownload.videoInfoStruct info);                     //need info structure, get the final link to video source file to be downloaded

        #region native window and accessibility helpers
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, IntPtr windowTitle);     //needed

        [DllImport("user32.dll")]
        static extern IntPtr FindWindow(string className, string appName);                                                     //needed

        /// <summary>
        /// Get the text for the window pointed to by hWnd
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="lpString"></param>
        /// <param name="nMaxCount"></param>
        /// <returns></returns>
        [DllImport("user32", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern Int32 GetWindowText(IntPtr hWnd, [Out, MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpString, int nMaxCount);

        [DllImport("user32", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern Int32 GetWindowTextLength(IntPtr hWnd);

        [DllImport("oleacc.dll")]
        static extern int AccessibleObjectFromWindow(IntPtr hwnd, uint id, ref Guid iid,
            [In, Out, MarshalAs(UnmanagedType.IUnknown)] ref object ppvObject);

        [DllImport("oleacc.dll")]
        static extern int AccessibleChildren(
          Accessibility.IAccessible paccContainer, int iChildStart,
          int cChildren,
          //Out array of ptr to IDispatch/IUnknown, all need release!
          [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2), In, Out]
      object[] rgvarChildren, out int pcObtained);
        

        //get the text for the window with hwnd
        private static string GetWindowText(IntPtr hWnd)
        {
            StringBuilder title = new StringBuilder(128);

            try
            {
                // The buffer takes the whole title, since the tab walkers compare it with
                // accessible names.
                title.EnsureCapacity(GetWindowTextLength(hWnd) + 1);
                GetWindowText(hWnd, title, title.Capacity);

            }
            catch (Exception)
            {
                //do nothing
            }

            return title.ToString();
        }


        //get the iaccessible from hwnd handle
        private static int AccessibleObjectFromWindow(IntPtr hwnd, ref Accessibility.IAccessible acc)
        {
            // The interface ID of IAccessible, required by AccessibleObjectFromWindow; object id 0
            // asks for the window object itself.
            Guid guid = new Guid("{618736e0-3c3d-11cf-810c-00aa00389b71}"); //IAccessible
            object obj = null;
            int result = AccessibleObjectFromWindow(hwnd, 0, ref guid, ref obj);
            acc = (Accessibility.IAccessible)obj;
            return result;
        }

        //get all the accessibles from parent iaccessible
        private static List<Accessibility.IAccessible> GetAccessibleChildren(Accessibility.IAccessible acc)
        {
            int count;
            object[] children = null;
            List<Accessibility.IAccessible> accessibles = new List<Accessibility.IAccessible>();

            // Children are only requested when the count is positive; entries that come back as
            // plain child IDs instead of IAccessible objects are skipped.
            int child = acc.accChildCount;
            if (child > 0)
            {
                children = new object[child];
                AccessibleChildren(acc, 0, child, children, out count);
                for (int i = 0; i < count; i++)
                {
                    Accessibility.IAccessible chd = children[i] as Accessibility.IAccessible;
                    if (chd != null)
                    {
                        accessibles.Add(chd);
                    }
                }
            }
            return accessibles;
        }

        #endregion
        //get the string between begin and end
        public static string getStringBetween(string source, string begin, string end)
        {
            string result = "";

            // Both the presence test and the position search are case sensitive. A missing begin
            // returns an empty string; a missing end returns everything after begin.
            if (source.IndexOf(begin) >= 0)
            {
                result = source.Substring(source.IndexOf(begin) + begin.Length);
                if (result.IndexOf(end) >= 0)
                    result = result.Remove(result.IndexOf(end));
            }
            return result;
        }

        //remove begin to first carachter
        protected string removeBeginningWith_First(string source, string begin)
        {
            if (source.IndexOf(begin) >= 0)
            {
                // Keeps the text before the first occurrence of begin; without begin the source is
                // returned unchanged.
                return source.Remove(source.IndexOf(begin));
            }
            else
            {
                return source;
            }
        }

        //remove begin to last carachter
        protected string removeBeginningWith_Last(string source, string begin)
        {
            if (source.LastIndexOf(begin) >= 0)
            {
                // Keeps the text before the last occurrence of begin.
                return source.Remove(source.LastIndexOf(begin));
            }
            else
            {
                return source;
            }
        }

        //add http:// to web site link
        protected string fixWebLink(string webLink)
        {
            if (webLink.Contains("http"))
            {
                return webLink;
            }
            else
            {
                return "http://" + webLink;
            }
        }

        //get the handles of all opened browser main windows
        private static List<IntPtr> getOpenedBrowsersHandles(string processName, string mainWindowClass)
        {
            List<IntPtr> handles = new List<IntPtr>();
            try
            {
                // Windows are listed only when a process of that name runs; FindWindow gets the
                // first top-level window of the class and FindWindowEx walks the rest in z-order.
                if (Process.GetProcessesByName(processName).Length > 0)
                {
                    for (IntPtr child = FindWindow(mainWindowClass, null); child != IntPtr.Zero; child = FindWindowEx(IntPtr.Zero, child, mainWindowClass, IntPtr.Zero))
                    {
                        handles.Add(child);
                    }

                }
                return handles;
            }
            catch (Exception)
            {
                // Failures yield whatever handles were already collected.
                return handles;
            }
        }


        //get firefox tabs list - actually the ones similar with youtube ones - version older than firefox 4

        private static List<string> getTabUrlListForFirefoxBrowser36(IntPtr hwnd)
        {
            Accessibility.IAccessible acc = null;
            List<string> urls = new List<string>();
            try
            {
                AccessibleObjectFromWindow(hwnd, ref acc);
                if (acc != null)
                    foreach (var child in GetAccessibleChildren(acc))
                    {
                        // Only the child whose name equals the window title is walked, then the
                        // tree is descended by fixed role numbers; any change in the browser's
                        // layout yields no URLs rather than an error.
                        if (GetWindowText(hwnd) == child.get_accName(0))
                            foreach (var child2 in GetAccessibleChildren(child))
                            {
                                if (child2.get_accRole(0).ToString() == "20")
                                    foreach (var child3 in GetAccessibleChildren(child2))
                                    {
                                        if (child3.get_accRole(0).ToString() == "38")
                                            foreach (var child4 in GetAccessibleChildren(child3))
                                                urls.Add(GetAccessibleChildren(child4)[0].get_accValue(0));
                                    }
                            }
                    }
                return urls;
            }
            catch (Exception)
            {
                return urls;
            }
        }

        //get firefox tabs list - actually the ones similar with youtube ones - version newer or equal to firefox 4
        private static List<string> getTabUrlListForFirefoxBrowser4(IntPtr hwnd)
        {
            Accessibility.IAccessible acc = null;
            List<string> urls = new List<string>();
            try
            {
                AccessibleObjectFromWindow(hwnd, ref acc);
                if (acc != null)
                    foreach (var child in GetAccessibleChildren(acc))
                    {
                        if (GetWindowText(hwnd) == child.get_accName(0))
                            foreach (var child2 in GetAccessibleChildren(child))
                            {
                                if (child2.get_accRole(0).ToString() == "38")
                                    foreach (var child3 in GetAccessibleChildren(child2))
                                    {
                                        if (child3.get_accRole(0).ToString() == "20")
                                            foreach (var child4 in GetAccessibleChildren(child3))
                                            {
                                                if (child4.get_accRole(0).ToString() == "38")
                                                    urls.Add(GetAccessibleChildren(GetAccessibleChildren(child4)[0])[0].get_accValue(0));
                                            }
                                    }
                            }
                    }
                return urls;
            }
            catch (Exception)
            {
                return urls;
            }
        }

        //get list of opened firefox tabs urls
        public static List<string> getFirefoxUrlList()
        {
            List<string> urls = new List<string>();
            try
            {
                foreach (var a in getOpenedBrowsersHandles("firefox", "MozillaUIWindowClass"))
                {
                    // Both window classes are queried, so windows of either layout contribute to
                    // one list.
                    urls.AddRange(getTabUrlListForFirefoxBrowser36(a));
                }

                foreach (var a in getOpenedBrowsersHandles("firefox", "MozillaWindowClass"))
                {
                    urls.AddRange(getTabUrlListForFirefoxBrowser4(a));
                }
                return urls;
            }
            catch (Exception)
            {
                return urls;
            }
        }

        //get all current opened tabs in Internet Explorer - for browser 8
        private static List<string> getTabUrlListForIExplorerBrowser8(IntPtr hwnd)
        {
            Accessibility.IAccessible acc = null;
            List<string> urls = new List<string>();
            try
            {
                AccessibleObjectFromWindow(hwnd, ref acc);
                if (acc != null)
                    foreach (var child in GetAccessibleChildren(acc))
                    {
                        // Names are compared against the window title as in the Firefox walkers,
                        // and the URL is taken from the name of the deepest node with a matching
                        // role.
                        if (child.get_accName(0) == GetWindowText(hwnd))
                            foreach (var child2 in GetAccessibleChildren(child))
                            {
                                foreach (var child3 in GetAccessibleChildren(child2))
                                {
                                    if (child3.get_accRole(0).ToString() == "10")
                                        foreach (var child4 in GetAccessibleChildren(child3))
                                        {
                                            foreach (var child5 in GetAccessibleChildren(child4))
                                            {
                                                if (child5.get_accRole(0).ToString() == "10")
                                                    foreach (var child6 in GetAccessibleChildren(child5))
                                                    {
                                                        if (child6.get_accRole(0).ToString() == "9")
                                                            foreach (var child7 in GetAccessibleChildren(child6))
                                                            {
                                                                if (child7.get_accRole(0).ToString() == "10")
                                                                    foreach (var child8 in GetAccessibleChildren(child7))
                                                                    {
                                                                        if (child8.get_accRole(0).ToString() == "10")
                                                                            foreach (var child9 in GetAccessibleChildren(child8))
                                                                            {
                                                                                if (child9.get_accRole(0).ToString() == "10")
                                                                                    urls.Add(child9.get_accName(0));
                                                                            }
                                                                    }
                                                            }
                                                    }
                                            }
                                        }
                                }
                            }
                    }
                return urls;
            }
            catch (Exception)
            {
                return urls;
            }
        }

        //get list of opened IE tabs urls
        private static List<string> getTabUrlListForIExplorerBrowser6(IntPtr hwnd)
        {
            Accessibility.IAccessible acc = null;
            List<string> urls = new List<string>();
            try
            {
                AccessibleObjectFromWindow(hwnd, ref acc);
                if (acc != null)
                    foreach (var child in GetAccessibleChildren(acc))
                    {
                        if (child.get_accName(0) == GetWindowText(hwnd))
                            foreach (var child2 in GetAccessibleChildren(child))
                            {
                                foreach (var child3 in GetAccessibleChildren(child2))
                                {
                                    if (child3.get_accRole(0).ToString() == "10")
                                        foreach (var child4 in GetAccessibleChildren(child3))
                                        {
                                            if (child4.get_accRole(0).ToString() == "10")
                                                urls.Add(child4.get_accName(0));
                                        }
                                }
                            }
                    }
                return urls;
            }

            catch (Exception)
            {
                return urls;
            }
        }


        //get urls from opened tabs in Internet Explorer
        public static List<string> getIExplorerUrlList()
        {
            List<string> urls = new List<string>();
            try
            {
                // Both walkers get the same IEFrame windows; a window matching both layouts adds
                // its URLs twice.
                foreach (var a in getOpenedBrowsersHandles("iexplore", "IEFrame"))
                {
                    urls.AddRange(getTabUrlListForIExplorerBrowser6(a));
                }

                foreach (var a in getOpenedBrowsersHandles("iexplore", "IEFrame"))
                {
                    urls.AddRange(getTabUrlListForIExplorerBrowser8(a));
                }
                return urls;
            }
            catch (Exception)
            {
                return urls;
            }
        }

        //full find of links inside a webpage - can be long if many videos searched on one start page
        public List<string> getVideosLinks(string weblink)
        {
            List<string> result = new List<string>();

            if (isRequestedSiteLink(weblink))
                result.Add(createRequestedSiteLink(weblink));

            try
            {
                WebRequest siteRequest = WebRequest.Create(fixWebLink(weblink));
                StreamReader video_list = new StreamReader(((HttpWebResponse)siteRequest.GetResponse()).GetResponseStream());
                string videoList = video_list.ReadToEnd();
                video_list.Close();
                // The whole page is URL-decoded before splitting so encoded links match the
                // patterns too.
                videoList = HttpUtility.UrlDecode(videoList);
                // Splitting on the site's link patterns leaves each link's tail at the start of a
                // piece; piece 0 is the text before the first match and is skipped.
                string[] videoIds = videoList.Split(this.getRequestedSiteLinkFormats(weblink), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 1; i < videoIds.Length; i++)
			    {
                    string resultUrl=createRequestedSiteLink(videoIds[i]);
                    // Duplicates are dropped and built links of 31 characters or fewer are
                    // discarded as incomplete.
                    if (!result.Contains(resultUrl) && resultUrl.Length>31)
                        result.Add(resultUrl);
			    }
            }
            catch (Exception)
            {
                // A failure keeps the links found so far, the page's own link among them.
                return result;
            }
            return result;
        }


        //path of the downloaded file, as Download writes it
        public static string getDownloadConvertFilePathWithExtension(videoInfoStruct info)
        {
            return info.fileFolder + "\\" + info.fileName + ".flv";
        }

        //path of the converted file, with the extension of the format it is converted to
        public static string getVideoFilePathWithExtension(videoInfoStruct info, TranslatorFull translate)
        {
            return info.fileFolder + "\\" + info.fileName + "." + translate.translateFormat(info.convertFormat).ToLower();
        }

        //Download the file from location 
        //requires webpage url, folder to create, file to save and current video link if page is file.php
        //returns the file size
        public long Download(Tube_Downloader.VideoDownload.videoInfoStruct info)
        {
            //convertion flags
            long fileSize = 0;
            // Starts at 1 so progress messages sent before the response arrives never carry a zero
            // total.
            long totalSize = 1;
            // A local that hides the conversion field of the same name; only the download speed
            // uses this one.
            double totalTime = 0;

            //get the flag to false - not to stop download
            stopDownload = false;
            // Opened inside the try and closed by the catch too.
            Stream streamOpen = null;
            FileStream newFile = null;

            try
            {
                //if the link is not valid, download not possible, message
                if (getDownloadLink(info) == "")
                {
                    downloadProgress(0, fileSize, totalSize, "no download link found");
                    return 0;
                }
                else
                {
                    //first message download start
                    downloadProgress(0, fileSize, totalSize, "downloading");


                    // Lets the UI paint the first message and handle a cancel click, since the
                    // whole download runs on the calling thread.
                    Application.DoEvents();
                }


                //request file from HTTP - size, response
                WebRequest fileRequest = WebRequest.Create(getDownloadLink(info));
                WebResponse videoStream = fileRequest.GetResponse();
                streamOpen = videoStream.GetResponseStream();
                // ContentLength is -1 when the server sends no length; then the size check below
                // never passes, so speed stops being reported, and a finished download still
                // returns -1.
                totalSize = videoStream.ContentLength;

                //verify if file exist in FLV location - if exist, thereis no need to download it
                if (File.Exists(info.fileFolder + "\\" + info.fileName + ".flv"))
                {
                    if (File.ReadAllBytes(info.fileFolder + "\\" + info.fileName + ".flv").Length == totalSize)
                    {
                        downloadProgress(0, totalSize, totalSize, "downloading finish");

                        // The early return closes the stream but not the response object.
                        streamOpen.Close();
                        //no conversion done 
                        return totalSize;
                    }
                }
                //open file semaphore
                newFile = new FileStream(info.fileFolder + "\\" + info.fileName + ".flv", FileMode.Create);

                //set buffer size
                byte[] buffer = new byte[bytesPerRead];
                int progressDisplay = 0;

                //stop the process while not all bytes downloaded or stop variable received
                while (!stopDownload)
                {
                    //timestamp to calculate download speed
                    DateTime dw1 = DateTime.Now;
                    int bytesSize = streamOpen.Read(buffer, 0, buffer.Length);
                    DateTime dw2 = DateTime.Now;

                    //check if finish actually
                    if (bytesSize == 0)
                    {
                        // At end of stream the reported size is taken as the final size, even when
                        // fewer bytes actually arrived.
                        fileSize = totalSize;
                        downloadProgress(0, fileSize, totalSize, "downloading finish");
                        Application.DoEvents();
                        break;
                    }

                    //writting it to file
                    newFile.Write(buffer, 0, bytesSize);

                    //check if not bigger than the page size
                    if (fileSize + bytesSize <= totalSize)
                    {
                        fileSize += bytesSize;
                        double updateTime = (dw2 - dw1).TotalSeconds;

                        //avoid division by zero
                        if (updateTime == 0)
                            updateTime = 0.001;

                        totalTime += updateTime;

                        //this is set because the function is to slow to advance every second
                        if (progressDisplay + 1 <= totalTime)
                        {
                            // fileSize / totalTime is long divided by double, so the speed is
                            // bytes per second of read time only, not of wall time.
                            downloadProgress(Math.Round(fileSize / totalTime, 2), fileSize, totalSize, "");
                            Application.DoEvents();
                            progressDisplay++;
                        }
                    }

                    //stop option - stop download, close semaphore and file, delete file, message - no requirement to return anything
                    if (stopDownload)
                    {
                        streamOpen.Close();
                        newFile.Close();

                        if (File.Exists(info.fileFolder + "\\" + info.fileName + ".flv"))
                            File.Delete(info.fileFolder + "\\" + info.fileName + ".flv");

                        downloadProgress(0, fileSize, totalSize, "");
                        return 0;
                    }
                }

                //close semaphore and file
                streamOpen.Close();
                newFile.Close();
                // done, message - return file size
                downloadProgress(0, fileSize, totalSize, "");
                return totalSize;
            }
            catch (Exception e)
            {
                if (newFile != null)
                    newFile.Close();
                if (streamOpen != null)
                    streamOpen.Close();
                //no file, exception, message - no file info to return
                downloadProgress(0, fileSize, totalSize, e.Message);
                return 0;
            }
        }

        //setup the options needed for converting file - depending upon source and format
        private SOptions getDefaultOptions(videoInfoStruct info, TranslatorFull translate)
        {
            // Starts from default(SOptions), so oOutputFile stays null and is never set here; each
            // string field is marshalled into a fixed 500-character ANSI buffer, which truncates
            // longer values.
            SOptions opt = default(SOptions);
            // Input options
            opt.oFormat = translate.translateFormat(info.convertFormat);
            opt.oNorm = "Auto";
            opt.oAudioChannel = "Auto";
            opt.oAudioSampleRate = 0;
            opt.oVideoFrameSize = "Auto";
            opt.oVideoFrameRate = 0;
            opt.oAspectRatio = "Auto";
            opt.oVideoBitRate = 0;
            opt.oAudioBitRate = 0;
            opt.oAudioEncoder = "Auto";
            opt.oVideoEncoder = "Auto";


            // Q4, Q3 and Q2 override the automatic defaults only when the translated format is not
            // 3GP; Q1, any other quality and every 3GP target keep all values on Auto or 0.
            if (info.convertQuality == "Q4" && translate.translateFormat(info.convertFormat).ToUpper() != "3GP")
            {
                opt.oNorm = "PAL";
                opt.oAudioChannel = "Stereo";
                opt.oAudioSampleRate = 44100;
                opt.oVideoFrameSize = "1280x720";
                opt.oVideoFrameRate = 30;
                // RM10 and RM20 are capped at a video bitrate of 2000 while the other formats get
                // 8000 at Q4 and 4000 at Q3.
                if (translate.translateFormat(info.convertFormat).ToUpper() == "RM10" || translate.translateFormat(info.convertFormat).ToUpper() == "RM20")
                    opt.oVideoBitRate = 2000;
                else
                    opt.oVideoBitRate = 8000;

                if (translate.translateFormat(info.convertFormat).ToUpper() == "PSP")
                    opt.oAudioBitRate = 128;
                else
                    opt.oAudioBitRate = 320;
            }
            else if (info.convertQuality == "Q3" && translate.translateFormat(info.convertFormat).ToUpper() != "3GP")
            {
                opt.oNorm = "PAL";
                opt.oAudioChannel = "Stereo";
                opt.oAudioSampleRate = 44100;
                opt.oVideoFrameSize = "852x480";
                opt.oVideoFrameRate = 25;
                if (translate.translateFormat(info.convertFormat).ToUpper() == "RM10" || translate.translateFormat(info.convertFormat).ToUpper() == "RM20")
                    opt.oVideoBitRate = 2000;
                else
                    opt.oVideoBitRate = 4000;
                opt.oAudioBitRate = 128;
            }
            else if (info.convertQuality == "Q2" && translate.translateFormat(info.convertFormat).ToUpper() != "3GP")
            {
                opt.oNorm = "PAL";
                opt.oAudioChannel = "Mono";
                opt.oAudioSampleRate = 22050;
                opt.oVideoFrameSize = "640x350";
                opt.oVideoFrameRate = 15;
                opt.oVideoBitRate = 200;
                opt.oAudioBitRate = 128;
            }
            return opt;
        }

        //convert the file just downloaded to the format required - if the file is downloaded in flv high quality needed, there is no convertion needed
        public int Convert(
            Tube_Downloader.VideoDownload.videoInfoStruct info,
            TranslatorFull translate)
        {
            //vars setup
            int result = 0;
            SOptions opt = getDefaultOptions(info, translate);

            //Inform program that the convert start
            convertMessage("converting");

            try
            {


                //this is the option needed - if no convertion required
                if (translate.translateFormat(info.convertFormat).ToUpper() == "FLV" && info.convertQuality == "Q1")
                {
                    convertMessage("converting finish");
                    return result;
                }


                //take time to calculate the remaining time for the convert to end
                convertStart = DateTime.Now;

                //set the time to zero for new convert
                totalTime = 0;

                //start the convert
                //get the result of convertion
                result = ConvertMovie(0xDE,
                            info.fileFolder + "\\" + info.fileName + ".flv",
                            convertMessage,
                            iConvertProgress,
                            0,
                            ref opt);


                // Only a zero result is reported as finished; any other code is passed back to the
                // caller without a message.
                if (result == 0)
                    convertMessage("converting finish");

                //retun result - already checked depending upon requirement
                return result;
            }
            catch (Exception e)
            {
                //message exception, return probably null
                convertMessage(e.Message);
                return result;
            }
        }

        //stop the convert for FFMPEG - it can be in download state
        public void stopConvert()
        {
            StopConvert(convertMessage);
        }

        //get te information from DLL depending upon time intervals - Real-Time Information
        void iConvertProgress(int Aindex, int AFrameNumber, int AFPS, int ACurrentDuration, double AQuality, double ABitRate, long ACurrentSize, int ATotalOutputDuration)
        {
           
            DateTime dt2 = DateTime.Now;
            
            
            // Adds only the time since the previous callback, because convertStart is reset at the
            // end of every call, so totalTime stays the total elapsed since Convert began.
            totalTime += (dt2 - convertStart).TotalSeconds; //calculate the time

            // Speed is output bytes over cumulative elapsed seconds; remaining time scales elapsed
            // time by the ratio of duration left to duration done, e.g. 30 of 120 done after 10 s
            // gives (120-30)*10/30 = 30 s left. A callback before any duration is done
            // reports 0 as the time left.
            convertProgress(ACurrentSize / totalTime,
                ACurrentDuration,
                ATotalOutputDuration,
                ACurrentDuration > 0 ? Math.Round(((ATotalOutputDuration - ACurrentDuration) * totalTime / ACurrentDuration)) : 0);

            // Must run after the update above; moving it earlier makes every later interval near
            // zero.
            convertStart = DateTime.Now;    //reset initial put
        }

    }
}
