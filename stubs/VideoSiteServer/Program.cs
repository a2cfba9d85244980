// Stand-in for the video site's servers: the console entry point that runs VideoSiteServer.
// Usage: mono VideoSiteServer.exe <port> <videos folder> <web-root folder>   (port 0 picks a free one)
using System;
using System.Threading;

namespace VideoSiteServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 3 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: VideoSiteServer.exe <port> <videos folder> <web-root folder>");
                return 2;
            }
            VideoSiteServer server = new VideoSiteServer(port, args[1], args[2]);
            server.start();
            // the actual port, for callers that asked for port 0
            Console.WriteLine("listening on 127.0.0.1:" + server.Port);
            // runs until killed (no stdin is needed)
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
