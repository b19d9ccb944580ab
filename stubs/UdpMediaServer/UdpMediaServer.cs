// Stand-in for the UDP media server, which these machines don't have: a small relay on
// 127.0.0.1 that answers pings, keeps the routes that control packets ask for and forwards
// media datagrams unchanged along them. It is not the real server.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SimpleUdpMediaClient.Packets;

namespace UdpMediaServerStandIn
{
    public class UdpMediaServer
    {
        private readonly UdpClient socket;
        private readonly Dictionary<string, IPEndPoint> endpoints = new Dictionary<string, IPEndPoint>();
        private readonly Dictionary<string, HashSet<string>> routes = new Dictionary<string, HashSet<string>>();

        public Action<string> Log = Console.WriteLine;

        public UdpMediaServer(int port)
        {
            socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
        }

        public int Port
        {
            get => ((IPEndPoint)socket.Client.LocalEndPoint).Port;
        }

        public void Start()
        {
            new Thread(ReceiveLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            socket.Close();
        }

        private void ReceiveLoop()
        {
            while (true)
            {
                IPEndPoint remote = null;
                byte[] data;
                try
                {
                    data = socket.Receive(ref remote);
                }
                catch (ObjectDisposedException) { return; }
                catch (SocketException)
                {
                    // An ICMP "port unreachable" from a client that went away surfaces here.
                    if (socket.Client == null) return;
                    continue;
                }
                try
                {
                    Handle(data, remote);
                }
                catch (ArgumentException) { }
            }
        }

        private void Handle(byte[] data, IPEndPoint remote)
        {
            if (data.Length == 0) return;
            switch (data[0])
            {
                case PingPacket.PacketId:
                    var ping = new PingPacket();
                    ping.FromBytes(data);
                    endpoints[ping.SourceGuid] = remote;
                    socket.Send(data, data.Length, remote);
                    break;
                case ControlPacket.PacketId:
                    var control = new ControlPacket();
                    control.FromBytes(data);
                    ChangeRoute(control);
                    break;
                case MediaHeaderPacket.PacketId:
                    var header = new MediaHeaderPacket();
                    header.FromBytes(data);
                    Log("media " + header.SourceGuid + " #" + header.Sequence + ": " + header.TotalPayloadDataLength
                        + " bytes in " + header.TotalPacketCount + " datagrams to " + Forward(header.SourceGuid, data, remote) + " peer(s)");
                    break;
                case MediaContinuationPacket.PacketId:
                    var continuation = new MediaContinuationPacket();
                    continuation.FromBytes(data);
                    Forward(continuation.SourceGuid, data, remote);
                    break;
            }
        }

        private void ChangeRoute(ControlPacket control)
        {
            if (!routes.TryGetValue(control.SourceGuid, out HashSet<string> targets))
                routes[control.SourceGuid] = targets = new HashSet<string>();
            if (control.Command == ControlPacket.CommandType.RequestEnableRouting)
                targets.Add(control.TargetGuid);
            else if (control.Command == ControlPacket.CommandType.RequestDisableRouting)
                targets.Remove(control.TargetGuid);
            else
                return;
            Log("route " + control.SourceGuid + " -> " + control.TargetGuid + ": " + control.Command);
        }

        private int Forward(string sourceGuid, byte[] data, IPEndPoint remote)
        {
            endpoints[sourceGuid] = remote;
            int count = 0;
            if (routes.TryGetValue(sourceGuid, out HashSet<string> targets))
                foreach (var target in targets)
                    if (endpoints.TryGetValue(target, out IPEndPoint endpoint))
                    {
                        socket.Send(data, data.Length, endpoint);
                        ++count;
                    }
            return count;
        }
    }
}
