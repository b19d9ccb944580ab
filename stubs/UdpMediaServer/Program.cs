// Starts the UDP media server stand-in (see UdpMediaServer.cs): mono UdpMediaServer.exe [port]
using System;
using System.Threading;

namespace UdpMediaServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 15103;
            var server = new UdpMediaServer(port);
            server.Start();
            Console.WriteLine("UDP media server stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
