// Sends a file from one UdpMediaClientSocket to another through a UDP media server:
// mono SimpleUdpMediaClient.Example.exe [address port] file
using System;
using System.IO;
using System.Linq;
using System.Threading;
using SimpleUdpMediaClient;
using SimpleUdpMediaClient.Packets;

namespace SimpleUdpMediaClient.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = args.Length >= 3 ? args[0] : "127.0.0.1";
            int port = args.Length >= 3 ? int.Parse(args[1]) : 15103;
            string path = args.Length > 0 ? args[args.Length - 1] : null;
            byte[] file = path != null && File.Exists(path) ? File.ReadAllBytes(path) : null;
            if (file == null || file.Length == 0)
            {
                Console.WriteLine(path == null ? "No file given." : file == null ? "No such file: " + path : "The file is empty: " + path);
                return 1;
            }

            string senderGuid = Guid.NewGuid().ToString(), receiverGuid = Guid.NewGuid().ToString();
            var sender = new UdpMediaClientSocket(address, port, senderGuid);
            var receiver = new UdpMediaClientSocket(address, port, receiverGuid);
            var received = new ManualResetEvent(false);
            receiver.MediaPacketReceivedEvent += (s, media) =>
            {
                Console.WriteLine("Received " + media.CompletePayloadData.Length + " bytes, format " + media.PacketMediaInformation.Format
                    + ", compression " + media.PacketMediaInformation.Compression + ", originating length " + media.OriginatingDataLength
                    + ", from " + media.SenderGuid + ", equal to the file: " + media.CompletePayloadData.SequenceEqual(file));
                received.Set();
            };
            sender.Connect();
            receiver.Connect();
            // The first pings go out after 500 ms and tell the server where each socket is.
            Thread.Sleep(1000);

            sender.SendRoutingRequest(senderGuid, receiverGuid, true);
            sender.SendRoutingRequest(receiverGuid, senderGuid, true);
            sender.SendMedia(new MediaInformation(MediaFormat.Jpg, TransferCompression.None), file, file.Length);
            Console.WriteLine("Sent " + file.Length + " bytes from " + senderGuid + " to " + receiverGuid);
            if (!received.WaitOne(5000))
                Console.WriteLine("Nothing received.");

            sender.SendRoutingRequest(senderGuid, receiverGuid, false);
            sender.SendRoutingRequest(receiverGuid, senderGuid, false);
            Thread.Sleep(200);
            sender.Disconnect();
            receiver.Disconnect();
            return 0;
        }
    }
}
