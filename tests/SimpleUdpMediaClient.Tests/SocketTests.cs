using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SimpleUdpMediaClient;
using SimpleUdpMediaClient.Packets;
using UdpMediaServerStandIn;
using Xunit;

namespace SimpleUdpMediaClient.Tests
{
    public class SocketTests
    {
        private static readonly MediaInformation Jpg = new MediaInformation(MediaFormat.Jpg, TransferCompression.None);

        // A bare socket in the server's place, to see and send single datagrams.
        private static UdpClient FakeServer()
        {
            var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            server.Client.ReceiveTimeout = 5000;
            return server;
        }

        private static int PortOf(UdpClient server) => ((IPEndPoint)server.Client.LocalEndPoint).Port;

        // Next datagram of the given kind, skipping the client's own pings and whatever else comes.
        private static byte[] Receive(UdpClient server, byte packetId, out IPEndPoint client)
        {
            while (true)
            {
                client = null;
                var data = server.Receive(ref client);
                if (data[0] == packetId) return data;
            }
        }

        [Fact]
        public void MediaLargerThanTheMtuReachesTheRoutedPeerWhole()
        {
            var server = new UdpMediaServer(0) { Log = s => { } };
            server.Start();
            string a = Guid.NewGuid().ToString(), b = Guid.NewGuid().ToString();
            var sender = new UdpMediaClientSocket("127.0.0.1", server.Port, a, 512);
            var receiver = new UdpMediaClientSocket("127.0.0.1", server.Port, b, 512);
            MediaPacket received = null;
            var done = new ManualResetEvent(false);
            receiver.MediaPacketReceivedEvent += (s, p) => { received = p; done.Set(); };
            try
            {
                sender.Connect();
                receiver.Connect();
                Thread.Sleep(1000);
                Assert.True(sender.SendRoutingRequest(a, b, true));
                Assert.True(sender.SendRoutingRequest(b, a, true));
                var payload = Enumerable.Range(0, 3000).Select(i => (byte)(i * 7)).ToArray();
                // Media that reaches the server before the receiver's first ping is dropped, so it is sent again.
                bool arrived = false;
                for (int i = 0; i < 5 && !arrived; i++)
                {
                    Assert.True(sender.SendMedia(new MediaInformation(MediaFormat.Speex, TransferCompression.GZip), payload, 4321));
                    arrived = done.WaitOne(1500);
                }
                Assert.True(arrived);
                Assert.Equal(payload, received.CompletePayloadData);
                Assert.Equal(MediaFormat.Speex, received.PacketMediaInformation.Format);
                Assert.Equal(TransferCompression.GZip, received.PacketMediaInformation.Compression);
                Assert.Equal(4321, received.OriginatingDataLength);
                Assert.Equal(a, received.SenderGuid);
            }
            finally
            {
                sender.Disconnect();
                receiver.Disconnect();
                server.Stop();
            }
        }

        [Fact]
        public void RoutingRequestsReachTheServerAsControlPacketsWithRisingSequence()
        {
            using (var server = FakeServer())
            {
                string a = Guid.NewGuid().ToString(), b = Guid.NewGuid().ToString();
                var client = new UdpMediaClientSocket("127.0.0.1", PortOf(server), a);
                client.Connect();
                try
                {
                    Assert.True(client.SendRoutingRequest(a, b, true));
                    Assert.True(client.SendRoutingRequest(b, a, false));
                    var first = new ControlPacket();
                    first.FromBytes(Receive(server, ControlPacket.PacketId, out _));
                    var second = new ControlPacket();
                    second.FromBytes(Receive(server, ControlPacket.PacketId, out _));

                    Assert.Equal(ControlPacket.CommandType.RequestEnableRouting, first.Command);
                    Assert.Equal(a, first.SourceGuid);
                    Assert.Equal(b, first.TargetGuid);
                    Assert.Equal(ControlPacket.CommandType.RequestDisableRouting, second.Command);
                    Assert.Equal(b, second.SourceGuid);
                    Assert.Equal(a, second.TargetGuid);
                    Assert.Equal(first.Sequence + 1, second.Sequence);
                }
                finally
                {
                    client.Disconnect();
                }
            }
        }

        [Fact]
        public void ServerPingsAreAnsweredAndServerControlPacketsAreReported()
        {
            using (var server = FakeServer())
            using (var stranger = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                string guid = Guid.NewGuid().ToString(), peer = Guid.NewGuid().ToString(), other = Guid.NewGuid().ToString();
                var client = new UdpMediaClientSocket("127.0.0.1", PortOf(server), guid);
                var reported = new System.Collections.Concurrent.BlockingCollection<ControlPacket>();
                client.ControlPacketReceivedEvent += (s, c) => reported.Add(c);
                client.Connect();
                try
                {
                    // The client's first ping tells where it is.
                    Receive(server, PingPacket.PacketId, out IPEndPoint endpoint);

                    // A peer's ping is answered whatever its number, if it comes from the server.
                    var strangerPing = new PingPacket(other, 1000).GetBytes();
                    stranger.Send(strangerPing, strangerPing.Length, endpoint);
                    var serverPing = new PingPacket(peer, 1000).GetBytes();
                    server.Send(serverPing, serverPing.Length, endpoint);
                    PingPacket answer;
                    do
                    {
                        answer = new PingPacket();
                        answer.FromBytes(Receive(server, PingPacket.PacketId, out _));
                    } while (answer.SourceGuid == guid);
                    Assert.Equal(peer, answer.SourceGuid);
                    Assert.Equal(1000, answer.Sequence);

                    // Control packets are reported from the first sequence, 1, on; 0 is not.
                    foreach (var sequence in new long[] { 0, 1, 2 })
                    {
                        var control = new ControlPacket(peer, guid, ControlPacket.CommandType.Statistics, sequence).GetBytes();
                        server.Send(control, control.Length, endpoint);
                    }
                    foreach (var sequence in new long[] { 1, 2 })
                    {
                        Assert.True(reported.TryTake(out ControlPacket c, 5000));
                        Assert.Equal(sequence, c.Sequence);
                        Assert.Equal(peer, c.SourceGuid);
                        Assert.Equal(ControlPacket.CommandType.Statistics, c.Command);
                    }
                    Assert.False(reported.TryTake(out _, 300));
                }
                finally
                {
                    client.Disconnect();
                }
            }
        }

        [Fact]
        public void UnansweredPingsFaultTheSocket()
        {
            using (var server = FakeServer())
            {
                var client = new UdpMediaClientSocket("127.0.0.1", PortOf(server), Guid.NewGuid().ToString());
                var failed = new ManualResetEvent(false);
                client.ConnectionFailedEvent += s => failed.Set();
                client.Connect();
                try
                {
                    // Five pings are answered, then a new session on the same socket starts counting anew.
                    for (int i = 0; i < 5; i++)
                    {
                        var ping = Receive(server, PingPacket.PacketId, out IPEndPoint from);
                        server.Send(ping, ping.Length, from);
                    }
                    client.Disconnect();
                    client.Connect();
                    // Eleven ping periods of 2 s without one answer.
                    Assert.True(failed.WaitOne(25000));
                    Assert.True(client.IsFaulted);
                    Assert.False(client.IsEnabled);
                    Assert.False(client.SendMedia(Jpg, new byte[] { 1 }, 1));
                }
                finally
                {
                    client.Disconnect();
                }
            }
        }

        [Fact]
        public void SendMediaIsRefusedBeforeConnectOrWithoutData()
        {
            using (var server = FakeServer())
            {
                var client = new UdpMediaClientSocket("127.0.0.1", PortOf(server), Guid.NewGuid().ToString());
                Assert.False(client.SendMedia(Jpg, new byte[] { 1 }, 1));
                client.Connect();
                try
                {
                    Assert.False(client.SendMedia(Jpg, new byte[0], 0));
                    Assert.False(client.SendMedia(Jpg, null, 0));
                    Assert.False(client.SendMedia(null, new byte[] { 1 }, 1));
                    Assert.True(client.SendMedia(Jpg, new byte[] { 1 }, 1));
                }
                finally
                {
                    client.Disconnect();
                }
            }
        }
    }
}
