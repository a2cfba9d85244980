// Stand-in for the video site's servers (video feed, watch page, thumbnails, media) and for any
// other web page or feed the program reads. It is a small HTTP server on 127.0.0.1 that the
// program reaches as its proxy, so the real host names in the program stay; it serves from folders.
//
// Videos folder, one sub-folder per video id:
//   <videos>/<id>/info.txt             lines "title=...", "author=...",
//                                      "published=2010-05-04T12:00:00.000Z", "seconds=125"
//   <videos>/<id>/default.jpg          the thumbnail
//   <videos>/<id>/<quality id>.<ext>   one media file per quality id (38, 37, 22, 35, 34, 5)
// Web-root folder, one sub-folder per host:
//   <web-root>/<host>/<path>           any other url ("/" or ".../" gives index.html)
//
// Answers:
//   http://gdata.youtube.com/feeds/api/videos/<id>           Atom entry made from info.txt
//   http://www.youtube.com/watch?v=<id>                      page holding fmt_url_map (encoded twice)
//   http://www.youtube.com/videoplayback?v=<id>&itag=<q>     the media file of quality q
//   http://i1.ytimg.com/vi/<id>/default.jpg                  the thumbnail
//   anything else                                            the web-root file, else 404
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;

namespace VideoSiteServer
{
    public class VideoSiteServer
    {
        // order of the qualities in the watch page list, best first; other ids follow
        private static readonly string[] qualityOrder = { "38", "37", "22", "35", "34", "5" };

        private readonly int requestedPort;
        private readonly string videosFolder;
        private readonly string webRootFolder;
        private TcpListener listener;

        // the port actually listened on (set by start, useful when 0 was asked for)
        public int Port { get; private set; }

        public VideoSiteServer(int port, string videosFolder, string webRootFolder)
        {
            requestedPort = port;
            this.videosFolder = Path.GetFullPath(videosFolder);
            this.webRootFolder = Path.GetFullPath(webRootFolder);
        }

        // listens on 127.0.0.1 and accepts on a background thread
        public void start()
        {
            listener = new TcpListener(IPAddress.Loopback, requestedPort);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread acceptThread = new Thread(acceptLoop);
            acceptThread.IsBackground = true;
            acceptThread.Start(listener);
        }

        public void stop()
        {
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
        }

        private void acceptLoop(object state)
        {
            TcpListener current = (TcpListener)state;
            while (true)
            {
                TcpClient client;
                try
                {
                    client = current.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;     // stopped
                }
                // one thread per connection, so a long download blocks nothing else
                Thread clientThread = new Thread(serveClient);
                clientThread.IsBackground = true;
                clientThread.Start(client);
            }
        }

        private void serveClient(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                client.ReceiveTimeout = 30000;
                NetworkStream stream = client.GetStream();
                string requestLine = readLine(stream);
                if (string.IsNullOrEmpty(requestLine))
                    return;
                string host = "";
                string line;
                while (!string.IsNullOrEmpty(line = readLine(stream)))
                {
                    if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
                        host = line.Substring(5).Trim();
                }

                // proxy form "GET http://host/path HTTP/1.1" or origin form "GET /path" with Host
                string[] parts = requestLine.Split(' ');
                Uri uri = null;
                if (parts.Length >= 2)
                {
                    string target = parts[1].StartsWith("/") ? "http://" + host + parts[1] : parts[1];
                    Uri.TryCreate(target, UriKind.Absolute, out uri);
                }
                bool head = parts[0] == "HEAD";
                if (uri == null)
                    sendText(stream, head, "400 Bad Request", "text/plain", "bad request");
                else if (!head && parts[0] != "GET")
                    sendText(stream, false, "501 Not Implemented", "text/plain", "only GET and HEAD");
                else
                    answer(stream, head, uri);
            }
            catch (Exception)
            {
                // the client went away or timed out
            }
            finally
            {
                client.Close();
            }
        }

        private void answer(Stream stream, bool head, Uri uri)
        {
            string host = uri.Host.ToLowerInvariant();
            string path = uri.AbsolutePath;
            const string feedPrefix = "/feeds/api/videos/";
            const string thumbPrefix = "/vi/";
            const string thumbSuffix = "/default.jpg";

            if (host == "gdata.youtube.com" && path.StartsWith(feedPrefix))
            {
                string id = Uri.UnescapeDataString(path.Substring(feedPrefix.Length));
                string folder = videoFolder(id);
                if (folder != null)
                {
                    sendText(stream, head, "200 OK", "application/atom+xml; charset=UTF-8", feedEntry(id, folder));
                    return;
                }
            }
            else if (host == "www.youtube.com" && path == "/watch")
            {
                string id = queryValue(uri.Query, "v");
                string folder = videoFolder(id);
                if (folder != null)
                {
                    sendText(stream, head, "200 OK", "text/html; charset=UTF-8", watchPage(id, folder));
                    return;
                }
            }
            else if (host == "www.youtube.com" && path == "/videoplayback")
            {
                string folder = videoFolder(queryValue(uri.Query, "v"));
                string file = folder == null ? null : mediaFile(folder, queryValue(uri.Query, "itag"));
                if (file != null)
                {
                    sendFile(stream, head, file);
                    return;
                }
            }
            else if (host == "i1.ytimg.com" && path.StartsWith(thumbPrefix) && path.EndsWith(thumbSuffix)
                && path.Length > thumbPrefix.Length + thumbSuffix.Length)
            {
                string id = Uri.UnescapeDataString(path.Substring(thumbPrefix.Length, path.Length - thumbPrefix.Length - thumbSuffix.Length));
                string folder = videoFolder(id);
                if (folder != null && File.Exists(Path.Combine(folder, "default.jpg")))
                {
                    sendFile(stream, head, Path.Combine(folder, "default.jpg"));
                    return;
                }
            }
            else
            {
                string file = webRootFile(host, path);
                if (file != null)
                {
                    sendFile(stream, head, file);
                    return;
                }
            }
            sendText(stream, head, "404 Not Found", "text/plain", "not found");
        }

        // the folder of a video id, or null when there is none
        private string videoFolder(string id)
        {
            if (string.IsNullOrEmpty(id) || id == "." || id == ".." || id.IndexOfAny(new char[] { '/', '\\', '\0' }) >= 0)
                return null;
            string folder = Path.Combine(videosFolder, id);
            return Directory.Exists(folder) ? folder : null;
        }

        // the quality ids of a video: media files named "<number>.<ext>", best first
        private static List<string> qualityIds(string folder)
        {
            List<string> ids = new List<string>();
            foreach (string file in Directory.GetFiles(folder))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                int number;
                if (int.TryParse(name, out number) && number.ToString() == name && !ids.Contains(name))
                    ids.Add(name);
            }
            ids.Sort((a, b) => qualityRank(a).CompareTo(qualityRank(b)));
            return ids;
        }

        private static int qualityRank(string id)
        {
            int index = Array.IndexOf(qualityOrder, id);
            return index >= 0 ? index : qualityOrder.Length + int.Parse(id);
        }

        private static string mediaFile(string folder, string qualityId)
        {
            if (string.IsNullOrEmpty(qualityId))
                return null;
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                if (Path.GetFileNameWithoutExtension(file) == qualityId)
                    return file;
            }
            return null;
        }

        // the "key=value" lines of <id>/info.txt
        private static Dictionary<string, string> readInfo(string folder)
        {
            Dictionary<string, string> info = new Dictionary<string, string>();
            string file = Path.Combine(folder, "info.txt");
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0)
                        info[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            return info;
        }

        // Atom entry; each element on its own line, since the reader skips one node after each
        // element it reads. author holds the name and uri elements, as in the site's feed.
        private static string feedEntry(string id, string folder)
        {
            Dictionary<string, string> info = readInfo(folder);
            StringBuilder xml = new StringBuilder();
            xml.Append("<?xml version='1.0' encoding='UTF-8'?>\n");
            xml.Append("<entry xmlns='http://www.w3.org/2005/Atom' xmlns:yt='http://gdata.youtube.com/schemas/2007'>\n");
            xml.Append("  <id>http://gdata.youtube.com/feeds/api/videos/" + SecurityElement.Escape(id) + "</id>\n");
            if (info.ContainsKey("published"))
                xml.Append("  <published>" + SecurityElement.Escape(info["published"]) + "</published>\n");
            if (info.ContainsKey("title"))
                xml.Append("  <title type='text'>" + SecurityElement.Escape(info["title"]) + "</title>\n");
            if (info.ContainsKey("author"))
                xml.Append("  <author>\n    <name>" + SecurityElement.Escape(info["author"]) + "</name>\n    <uri>http://gdata.youtube.com/feeds/api/users/"
                    + SecurityElement.Escape(info["author"]) + "</uri>\n  </author>\n");
            if (info.ContainsKey("seconds"))
                xml.Append("  <yt:duration seconds='" + SecurityElement.Escape(info["seconds"]) + "'/>\n");
            xml.Append("</entry>\n");
            return xml.ToString();
        }

        // The page holds "fmt_url_map=" + the list "id|url,id|url" encoded twice, ended by '&'.
        // The id inside each url is escaped, so a url never holds ',' or '|'.
        private static string watchPage(string id, string folder)
        {
            StringBuilder list = new StringBuilder();
            foreach (string quality in qualityIds(folder))
            {
                if (list.Length > 0)
                    list.Append(',');
                list.Append(quality + "|http://www.youtube.com/videoplayback?v=" + Uri.EscapeDataString(id) + "&itag=" + quality);
            }
            string map = Uri.EscapeDataString(Uri.EscapeDataString(list.ToString()));
            return "<html>\n<head><title>video " + SecurityElement.Escape(id) + "</title></head>\n<body>\n"
                + "<embed type=\"application/x-shockwave-flash\" flashvars=\"video_id=" + Uri.EscapeDataString(id)
                + "&amp;fmt_url_map=" + map + "&amp;t=1\"></embed>\n</body>\n</html>\n";
        }

        // <web-root>/<host>/<path>, or null when missing or outside the web root
        private string webRootFile(string host, string path)
        {
            string relative = Uri.UnescapeDataString(path);
            if (relative.EndsWith("/"))
                relative += "index.html";
            try
            {
                string file = Path.GetFullPath(Path.Combine(webRootFolder, host, relative.TrimStart('/')));
                if (file.StartsWith(webRootFolder + Path.DirectorySeparatorChar) && File.Exists(file))
                    return file;
            }
            catch (Exception)
            {
                // a path that is not a valid file name
            }
            return null;
        }

        private static string queryValue(string query, string name)
        {
            foreach (string pair in query.TrimStart('?').Split('&'))
            {
                int equals = pair.IndexOf('=');
                if (equals > 0 && pair.Substring(0, equals) == name)
                    return Uri.UnescapeDataString(pair.Substring(equals + 1));
            }
            return null;
        }

        private static string contentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".html":
                case ".htm":
                    return "text/html";
                case ".xml":
                    return "text/xml";
                case ".jpg":
                case ".jpeg":
                    return "image/jpeg";
                case ".png":
                    return "image/png";
                case ".flv":
                    return "video/x-flv";
                case ".mp4":
                    return "video/mp4";
                default:
                    return "application/octet-stream";
            }
        }

        private static void sendHeaders(Stream stream, string status, string type, long length)
        {
            string headers = "HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + length
                + "\r\nConnection: close\r\n\r\n";
            byte[] bytes = Encoding.ASCII.GetBytes(headers);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static void sendText(Stream stream, bool head, string status, string type, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            sendHeaders(stream, status, type, body.Length);
            if (!head)
                stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        // streams the file in chunks
        private static void sendFile(Stream stream, bool head, string file)
        {
            using (FileStream input = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                sendHeaders(stream, "200 OK", contentType(file), input.Length);
                if (!head)
                {
                    byte[] buffer = new byte[65536];
                    int read;
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                        stream.Write(buffer, 0, read);
                }
            }
            stream.Flush();
        }

        // one header line without its CR LF; null at the end of the stream
        private static string readLine(Stream stream)
        {
            List<byte> bytes = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (bytes.Count > 16384)
                    throw new IOException("header line too long");
                bytes.Add((byte)b);
            }
            if (b < 0 && bytes.Count == 0)
                return null;
            return Encoding.UTF8.GetString(bytes.ToArray()).TrimEnd('\r');
        }
    }
}
