/*
 * Handles YouTube links: it recognizes them, reduces them to a watch link, and collects video
 * details and download links. getVideoInfo reads the publish date, author, title and duration from
 * the gdata XML feed. It then downloads the watch page and rewrites the page's fmt_url_map value
 * into a flat "id|url|id|url|" string in downloadVideoLinkSource, and loads the thumbnail. The
 * quality methods and getDownloadLink only read that string, so they find nothing until it is
 * filled, as getVideoInfo does. setAvailableDownloadQuality moves the requested ID to one the
 * video offers, which getDownloadLink then turns into a URL.
 */
using System;
using System.Net;
using System.IO;
using System.Xml;
using System.Web;
using System.Windows.Forms;
using GlacialComponents.Controls;
using System.Collections.Generic;

namespace Tube_Downloader
{
    public class VideoDownloadYouTube : VideoDownload
    {
        /// <summary>
        /// Aviable download quality's.
        /// </summary>
        public struct downloadQualityStruct
        {
            /// <summary>
            /// Left at its default value, so its qualityID is 0 and its strings are null. The
            /// lookups return it for unknown input, and callers detect it by comparing qualityID
            /// with nullDQ.qualityID.
            /// </summary>
            public static downloadQualityStruct nullDQ;

            /// <summary>
            /// Each preset pairs a numeric format ID with display details; the ID is what the
            /// lookups and getDownloadLink match against the IDs in downloadVideoLinkSource.
            /// </summary>
            public static downloadQualityStruct HD4096 = new downloadQualityStruct(38, "4096p", "High Definition", "MP4", "H.264", "4096x3072", "", "AAC", "Stereo", "44100");
            public static downloadQualityStruct HD1080 = new downloadQualityStruct(37, "1080p","High Definition", "MP4", "H.264", "1920x1080", "3.5-5", "AAC", "Stereo", "44100");
            public static downloadQualityStruct HD720 = new downloadQualityStruct(22, "720p","High Definition", "MP4", "H.264", "1280x720", "2", "AAC", "Stereo", "44100");
            public static downloadQualityStruct HQ480 = new downloadQualityStruct(35, "480p", "High Quality", "FLV", "H.264", "854x480", "0.8-1", "AAC", "Stereo", "44100");
            public static downloadQualityStruct Default360 = new downloadQualityStruct(34, "360p", "Default", "FLV", "H.264", "640x360", "0.5", "AAC", "Stereo", "44100");
            public static downloadQualityStruct L240 = new downloadQualityStruct(5, "240p", "Low Quality", "FLV", "H.263", "320x240", "0.25", "MP3", "Mono-Stereo", "22050");

            public int qualityID;
            public string qualityName;
            public string description;      
            // dowload format specification
            public string defaultFormat;     // default format
            public string videoEncoding;    // video encoding
            public string videoResolution;  // video resolution
            public string videoBitrate;     // video encoding - Mbits / second
            public string audioEncoding;    // audio encoding
            public string audioChannels;    // audio channels - mono, stereo, surround, surround 6.1
            public string audioSamplingRate; // audio sampling rate - Hz

            private downloadQualityStruct(int qualityID, string qualityName, string description, 
                string defaultFormat, 
                string videoEncoding, string videoResolution, string videoBitrate,
                string audioEncoding, string audioChannels, string audioSamplingRate)
            {
                this.qualityID = qualityID;
                this.qualityName = qualityName;
                this.description = description;
                this.audioChannels = audioChannels;
                this.audioEncoding = audioEncoding;
                this.audioSamplingRate = audioSamplingRate;
                this.defaultFormat = defaultFormat;
                this.videoBitrate = videoBitrate;
                this.videoEncoding = videoEncoding;
                this.videoResolution = videoResolution;
            }

            /// <summary>
            /// Lists all six presets, with Default360 first and the rest from highest to lowest
            /// resolution.
            /// </summary>
            public static List<downloadQualityStruct> getDownloadQualitysList()
            {
                List<downloadQualityStruct> list = new List<downloadQualityStruct>();
                list.Add(downloadQualityStruct.Default360);
                list.Add(downloadQualityStruct.HD4096);
                list.Add(downloadQualityStruct.HD1080);
                list.Add(downloadQualityStruct.HD720);
                list.Add(downloadQualityStruct.HQ480);
                list.Add(downloadQualityStruct.L240);
                return list;
            }

            /// <summary>
            /// Matches the name case-insensitively, so "720P" gives HD720. Any other name gives
            /// nullDQ, and a null name throws on ToLower.
            /// </summary>
            public static downloadQualityStruct getDownloadQualityFromName(string downloadQuality)
            {
                downloadQuality = downloadQuality.ToLower();
                switch (downloadQuality)
                {
                    case "4096p":
                        return HD4096;
                    case "1080p":
                        return HD1080;
                    case "720p":
                        return HD720;
                    case "480p":
                        return HQ480;
                    case "360p":
                        return Default360;
                    case "240p":
                        return L240;
                    default:
                        return nullDQ;
                }
            }

            public static downloadQualityStruct getDownloadQualityFromId(int downloadQuality)
            {
                switch (downloadQuality)
                {
                    case 38:
                        return HD4096;
                    case 37:
                        return HD1080;
                    case 22:
                        return HD720;
                    case 35:
                        return HQ480;
                    case 34:
                        return Default360;
                    case 5:
                        return L240;
                    // ID 36 shares the default branch, so it maps to nullDQ and is filtered out as
                    // unavailable.
                    case 36:
                    default:
                        return nullDQ;

                }
            }

            /// <summary>
            /// Builds nine lines, each ending with a newline. The labels and the description go
            /// through the translator as keys, while the other values appear as stored. For nullDQ
            /// the null values print as empty text.
            /// </summary>
            public string getDownloadQualityInformation(TranslatorFull translate)
            {
                string result = "";
                result = result + translate.translateDownloadQualityInformation("quality") + ": " + qualityName + Environment.NewLine;
                result = result + translate.translateDownloadQualityInformation(description) + Environment.NewLine;
                result = result + translate.translateDownloadQualityInformation("default format") + ": " + defaultFormat + Environment.NewLine;
                result = result + translate.translateDownloadQualityInformation("video encoding") + ": " + videoEncoding + Environment.NewLine;
                result = result + translate.translateDownloadQualityInformation("video resolution") + ": " + videoResolution + Environment.NewLine;
                result = result + translate.translateDownloadQualityInformation("video bitrate") + ": " + videoBitrate + Environment.NewLine;
                result = result + translate.translateDownloadQualityInformation("audio encoding") + ": " + audioEncoding + Environment.NewLine;
                result = result + translate.translateDownloadQualityInformation("audio channels") + ": " + audioChannels + Environment.NewLine;
                result = result + translate.translateDownloadQualityInformation("audio sampling rate") + ": " + audioSamplingRate + Environment.NewLine;                
                return result;
            }

            /// <summary>
            /// Walks the split source two entries at a time, reading the even entry as an ID and
            /// the next one as its URL, and returns the first URL whose ID equals this preset's.
            /// For "22|urlA|34|urlB|", HD720 returns urlA and HD1080 returns "". A non-numeric ID,
            /// or a matching ID with no URL after it, is logged and the walk goes on. A null source
            /// is not checked here, so Split throws.
            /// </summary>
            public string getDownloadLink(VideoDownload.videoInfoStruct info)
            {
                if (info.downloadVideoLinkSource != "")
                {
                    string[] downloadLinksArray = info.downloadVideoLinkSource.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < downloadLinksArray.Length; i = i + 2)
                    {
                        try
                        {
                            if (System.Convert.ToInt32(downloadLinksArray[i]) == this.qualityID)
                                return downloadLinksArray[i + 1];
                        }
                        catch (Exception e)
                        {
                            LogFile.writeLogFile(e.Message, "get available download qualitys link for: " + downloadLinksArray[i]);
                        }
                    }
                }
                return "";
            }



        }







        /// <summary>
        /// Tests case-insensitively whether the text contains the watch, /v/, /?v= or embed form,
        /// so any scheme or surrounding text is accepted.
        /// </summary>
        public override bool isRequestedSiteLink(string link)
        {
            if (link.ToLower().Contains("www.youtube.com/watch?v="))
                return true;
            else if (link.ToLower().Contains("www.youtube.com/v/"))
                return true;
            else if (link.ToLower().Contains("www.youtube.com/?v="))
                return true;
            else if (link.ToLower().Contains("www.youtube.com/embed/"))
                return true;
            else    
                return false;
        }

        /// <summary>
        /// The result keeps empty set to true when the link is not recognized or any outer step
        /// fails. empty turns false only after the feed, the watch page and the thumbnail have all
        /// been read.
        /// </summary>
        public override videoInfoStruct getVideoInfo(string link)
        {
            videoInfoStruct result = new videoInfoStruct();
            result.empty = true;
            // Closed after the read, or by the catch when the read fails.
            XmlTextReader textReader = null;
            if (isRequestedSiteLink(link))
            {
                try
                {
                    link = fixWebLink(link);
                    // Each cut length equals the length of its prefix: 31 for the watch form, 25
                    // for /v/, 26 for /?v=, and 29, the embed prefix length, for anything else.
                    if (link.ToLower().IndexOf("http://www.youtube.com/watch?v=") == 0)
                        result.videoID = link.Substring(31);
                    else if (link.ToLower().IndexOf("http://www.youtube.com/v/") == 0)
                        result.videoID = link.Substring(25);
                    else if (link.ToLower().IndexOf("http://www.youtube.com/?v=") == 0)
                        result.videoID = link.Substring(26);
                    else
                        result.videoID = link.Substring(29);

                    result.videoID = removeBeginningWith_First(result.videoID, "&");                    
                    result.videoID = removeBeginningWith_First(result.videoID, "?");
                    
                    // The watch link rebuilt from the bare ID is stored, and it is also the page
                    // fetched below.
                    result.videoLink = "http://www.youtube.com/watch?v=" + result.videoID;

                    // xml
                    textReader = new XmlTextReader("http://gdata.youtube.com/feeds/api/videos/" + result.videoID);
                    // Any DTD in the feed is skipped instead of processed.
                    textReader.DtdProcessing = DtdProcessing.Ignore;
                    textReader.MoveToContent();

                    // Each matching element overwrites its field, so when the feed has several
                    // elements of the same name, the last one read wins.
                    while (!textReader.EOF)
                    {
                        if ((textReader.Name == "published") && (textReader.NodeType == XmlNodeType.Element))
                        {
                            result.videoTimestamp = textReader.ReadElementString();
                            // Parsing and formatting use the current culture, so the stored date
                            // text depends on the machine's settings.
                            result.videoTimestamp = DateTime.Parse(result.videoTimestamp).ToLongDateString();
                        }
                        if ((textReader.Name == "author") && (textReader.NodeType == XmlNodeType.Element))
                        {
                            // The author's name is its "name" child.
                            textReader.ReadToDescendant("name");
                            result.videoUserName = textReader.ReadElementString();
                        }
                        if ((textReader.Name == "title") && (textReader.NodeType == XmlNodeType.Element))
                            result.videoTitle = textReader.ReadElementString();
                        if ((textReader.Name == "yt:duration") && (textReader.NodeType == XmlNodeType.Element) && (textReader.HasAttributes))
                        {
                            result.videoTime = textReader.GetAttribute("seconds");
                            // Shows m:s with no zero padding. For 125 seconds it shows "2:5",
                            // for 3700 seconds "61:40".
                            if (result.videoTime != "")
                                result.videoTime = ((int)TimeSpan.FromSeconds(System.Convert.ToDouble(result.videoTime)).TotalMinutes).ToString() + ":" + TimeSpan.FromSeconds(System.Convert.ToDouble(result.videoTime)).Seconds.ToString();
                        }
                        textReader.MoveToElement();
                        textReader.Read();
                    }
                    textReader.Close();
                    HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(result.videoLink);
                    // Asks for the English page.
                    webReq.Headers.Set(HttpRequestHeader.AcceptLanguage, "en");
                    HttpWebResponse webResponse = (HttpWebResponse)webReq.GetResponse();
                    StreamReader stream = new StreamReader(webResponse.GetResponseStream());
                    result.sourceInfo = stream.ReadToEnd();
                    stream.Close();
                    webResponse.Close();
                    // The text after fmt_url_map= is taken with getStringBetween and decoded
                    // twice, so an escape such as %257C first becomes %7C and then "|".
                    result.downloadVideoLinkSource = getStringBetween(result.sourceInfo, "fmt_url_map=", "&");
                    result.downloadVideoLinkSource = HttpUtility.UrlDecode(HttpUtility.UrlDecode(result.downloadVideoLinkSource));
                                        
                    List<string> inputList = new List<string>();
                    List<string> resultList = new List<string>();
                    try
                    {
                        // Rearranges the decoded "id|url,id|url" form into a flat list. For
                        // "34|u1,22|u2" the pieces are "34", "u1,22" and "u2". Each middle piece
                        // splits at its last comma into a URL and the next ID, giving
                        // "34|u1|22|u2|".
                        foreach (string s in result.downloadVideoLinkSource.Split('|'))
                            inputList.Add(s);
                        // Fewer than two pieces means there is no ID-URL pair, so the source is
                        // cleared.
                        if (inputList.Count < 2)
                        {
                            result.downloadVideoLinkSource = "";
                        }
                        else
                        {
                            resultList.Add(inputList[0]);   // first from the first
                            for (int i = 1; i < inputList.Count - 1; i++)
                            {
                                // A middle piece with no comma makes Remove throw. The empty catch
                                // then leaves the decoded text in the source unchanged, because
                                // the clearing after the loop is never reached.
                                resultList.Add(inputList[i].Remove(inputList[i].LastIndexOf(',')));
                                resultList.Add(inputList[i].Split(',')[inputList[i].Split(',').Length - 1]);
                            }
                            resultList.Add(inputList[inputList.Count - 1]);
                            result.downloadVideoLinkSource = "";
                            for (int i = 0; i < resultList.Count; i++)
                                result.downloadVideoLinkSource = result.downloadVideoLinkSource + resultList[i] + "|";
                        }
                    }
                    catch { }   // nothing done
                    
                    // The thumbnail is looked up by video ID; a failure here also lands in the
                    // outer catch and clears the whole result.
                    WebRequest webReqPicture = WebRequest.Create("http://i1.ytimg.com/vi/" + result.videoID + "/default.jpg");
                    WebResponse webResponsePicture = webReqPicture.GetResponse();
                    result.videoImage = System.Drawing.Image.FromStream(webResponsePicture.GetResponseStream());

                    result.empty = false;
                }
                catch (Exception e)
                {
                    if (textReader != null)
                        textReader.Close();
                    // Logs the message with the exception's type name as the header.
                    LogFile.writeLogFile(e.Message, e.GetType().ToString());
                    result.clear();
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns four slots: full link prefixes for the /v/, watch and embed forms, plus the bare
        /// "watch?v=" part. The fourth slot is set only when weblink contains the site's host name;
        /// otherwise it stays null.
        /// </summary>
        public override string[] getRequestedSiteLinkFormats(string weblink)
        {
            string[] result = new string[4];
            result[0] = "http://www.youtube.com/v/";
            result[1] = "http://www.youtube.com/watch?v=";
            result[2] = "http://www.youtube.com/embed/";
            if (weblink.Contains("www.youtube.com"))
                result[3] = "watch?v=";            
            return result;
        }

        /// <summary>
        /// Reduces any recognized form to a watch link. The offsets 24, 18, 19 and 22 are the
        /// lengths of the matched markers, so the text after each starts with the video ID. If no
        /// marker is found, the whole input is kept and prefixed.
        /// </summary>
        public override string createRequestedSiteLink(string preprocessedLink)
        {
            string result = preprocessedLink;

            // The position is found in the lower-case text too, so a link in any case is cut
            // after its marker.
            if (result.ToLower().Contains("www.youtube.com/watch?v="))
                result = result.Substring(result.ToLower().IndexOf("www.youtube.com/watch?v=") + 24);
            else if (result.ToLower().Contains("www.youtube.com/v/"))
                result = result.Substring(result.ToLower().IndexOf("www.youtube.com/v/") + 18);
            else if (result.ToLower().Contains("www.youtube.com/?v="))
                result = result.Substring(result.ToLower().IndexOf("www.youtube.com/?v=") + 19);
            else if (result.ToLower().Contains("www.youtube.com/embed/"))
                result = result.Substring(result.ToLower().IndexOf("www.youtube.com/embed/") + 22);

            // Each call gets one of &, ?, double quote, apostrophe, backslash and <, characters
            // that can follow the ID in a query string or in pasted HTML.
            result = removeBeginningWith_First(result, "&");
            result = removeBeginningWith_First(result, "?");
            result = removeBeginningWith_First(result, "\"");
            result = removeBeginningWith_First(result, "'");
            result = removeBeginningWith_First(result, "\\");
            result = removeBeginningWith_First(result, "<");
            result = "http://www.youtube.com/watch?v=" + result;

            return result;
        }

        /// <summary>
        /// Returns the URL for info.downloadQuality only when that ID is one of the six presets and
        /// appears in the source; otherwise it returns "", with no fallback to another quality. For
        /// ID 37 with a source offering only 22 and 34, the result is "". Calling
        /// setAvailableDownloadQuality first moves the ID to one that is present.
        /// </summary>
        public override string getDownloadLink(videoInfoStruct info)
        {
            List<int> downloadQualitys = getAvailableDownloadQualitysIds(info);
            if (downloadQualitys.Count > 0)
            {
                if (info.downloadQuality == downloadQualityStruct.HD4096.qualityID && downloadQualitys.Contains(downloadQualityStruct.HD4096.qualityID))
                    return downloadQualityStruct.HD4096.getDownloadLink(info);
                else if (info.downloadQuality == downloadQualityStruct.HD1080.qualityID && downloadQualitys.Contains(downloadQualityStruct.HD1080.qualityID))
                    return downloadQualityStruct.HD1080.getDownloadLink(info);
                else if (info.downloadQuality == downloadQualityStruct.HD720.qualityID && downloadQualitys.Contains(downloadQualityStruct.HD720.qualityID))
                    return downloadQualityStruct.HD720.getDownloadLink(info);
                else if (info.downloadQuality == downloadQualityStruct.HQ480.qualityID && downloadQualitys.Contains(downloadQualityStruct.HQ480.qualityID))
                    return downloadQualityStruct.HQ480.getDownloadLink(info);
                else if (info.downloadQuality == downloadQualityStruct.L240.qualityID && downloadQualitys.Contains(downloadQualityStruct.L240.qualityID))
                    return downloadQualityStruct.L240.getDownloadLink(info);
                else if (info.downloadQuality == downloadQualityStruct.Default360.qualityID && downloadQualitys.Contains(downloadQualityStruct.Default360.qualityID))
                    return downloadQualityStruct.Default360.getDownloadLink(info);
                else
                    return "";
            }
            return "";
        }

        /// <summary>
        /// Collects the even-position IDs that map to a preset, in source order. Unknown IDs such
        /// as 36 are dropped. A non-numeric ID throws, the whole source is logged, and the IDs
        /// found before it are returned.
        /// </summary>
        public static List<int> getAvailableDownloadQualitysIds(videoInfoStruct info)
        {                      
            List<int> result = new List<int>();
            if ((info.downloadVideoLinkSource != null) && (info.downloadVideoLinkSource != ""))
            {
                string[] downloadLinksArray = info.downloadVideoLinkSource.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    for (int i = 0; i < downloadLinksArray.Length; i = i + 2)
                        if (downloadQualityStruct.getDownloadQualityFromId(System.Convert.ToInt32(downloadLinksArray[i])).qualityID != downloadQualityStruct.nullDQ.qualityID)
                            result.Add(System.Convert.ToInt32(downloadLinksArray[i]));
                }
                catch (Exception e)
                {
                    LogFile.writeLogFile("download link source: " + info.downloadVideoLinkSource + Environment.NewLine +  e.Message, "get available download qualitys");
                }
            }
            return result;
        }

        /// <summary>
        /// Same walk as getAvailableDownloadQualitysIds, but it returns presets instead of IDs.
        /// </summary>
        public static List<downloadQualityStruct> getAvailableDownloadQualitys(videoInfoStruct info)
        {
            List<downloadQualityStruct> result = new List<downloadQualityStruct>();
            if ((info.downloadVideoLinkSource != null) && (info.downloadVideoLinkSource != ""))
            {
                string[] downloadLinksArray = info.downloadVideoLinkSource.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);                
                try
                {
                    for (int i = 0; i < downloadLinksArray.Length; i = i + 2)
                        if (downloadQualityStruct.getDownloadQualityFromId(System.Convert.ToInt32(downloadLinksArray[i])).qualityID != downloadQualityStruct.nullDQ.qualityID)
                            result.Add(downloadQualityStruct.getDownloadQualityFromId(System.Convert.ToInt32(downloadLinksArray[i])));                    
                }
                catch (Exception e)
                {
                    LogFile.writeLogFile("download link source: " + info.downloadVideoLinkSource + Environment.NewLine + e.Message, "get available download qualitys");
                }                
            }
            return result;
        }

        /// <summary>
        /// Keeps info.downloadQuality if the video offers it. Otherwise it picks 34 (360p) when
        /// offered, or else the first offered ID. A request for 37 with [22, 5] offered gives 22,
        /// and with [22, 34] offered gives 34. When nothing is offered, the ID stays as it was, and
        /// info is returned either way.
        /// </summary>
        public static videoInfoStruct setAvailableDownloadQuality(videoInfoStruct info)
        {
            List<int> aviableDownloadQualityesList;
            aviableDownloadQualityesList = getAvailableDownloadQualitysIds(info);
            if (aviableDownloadQualityesList.Count > 0)
            {                
                if (!aviableDownloadQualityesList.Contains(info.downloadQuality))
                    if (aviableDownloadQualityesList.Contains(downloadQualityStruct.Default360.qualityID))
                        info.downloadQuality = downloadQualityStruct.Default360.qualityID;
                    else
                        info.downloadQuality = aviableDownloadQualityesList[0];
            }
            return info;
        }

    }
}
