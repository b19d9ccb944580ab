using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SimpleUdpMediaClient.Collections;
using SimpleUdpMediaClient.Packets;
using Xunit;

namespace SimpleUdpMediaClient.Tests
{
    public class PacketTests
    {
        [Fact]
        public void MediaPacketIsRebuiltWhenContinuationsComeBeforeTheHeader()
        {
            var payload = Enumerable.Range(0, 250).Select(i => (byte)i).ToArray();
            var guid = Guid.NewGuid().ToString();
            var sent = new MediaPacket(new MediaInformation(MediaFormat.Wav, TransferCompression.None), payload, guid, 250, 9);
            var datagrams = sent.GetAllTransmissionPackets(100).Select(p => p.GetBytes()).ToArray();
            Assert.Equal(4, datagrams.Length);

            var continuations = datagrams.Skip(1).Reverse().Select(d => { var c = new MediaContinuationPacket(); c.FromBytes(d); return c; }).ToArray();
            var header = new MediaHeaderPacket();
            header.FromBytes(datagrams[0]);

            var rebuilt = new MediaPacket(continuations[0]);
            Assert.False(rebuilt.AddContinuationPacket(continuations[1]));
            Assert.False(rebuilt.AddContinuationPacket(continuations[2]));
            Assert.True(rebuilt.AddHeaderPacket(header));

            Assert.Equal(payload, rebuilt.CompletePayloadData);
            Assert.False(rebuilt.PayloadLengthMismatched);
            Assert.Equal(9, rebuilt.Sequence);
            Assert.Equal(guid, rebuilt.SenderGuid);
            Assert.Equal(MediaFormat.Wav, rebuilt.PacketMediaInformation.Format);

            // A header of another frame or sender is refused.
            var other = new MediaPacket(continuations[0]);
            var stranger = new MediaHeaderPacket(Guid.NewGuid().ToByteArray(), 1, 0, 4, 250, 250, new byte[59], 9);
            Assert.Throws<ArgumentException>(() => other.AddHeaderPacket(stranger));

            // A frame larger than a receiver keeps is refused before anything is allocated for it.
            var huge = new MediaHeaderPacket(Guid.NewGuid().ToByteArray(), 1, 0, 2, MediaPacket.MaxTotalPayloadDataLength + 1, 0, new byte[59], 9);
            Assert.Throws<ArgumentException>(() => new MediaPacket(huge));
            var tooMany = new MediaContinuationPacket(Guid.NewGuid().ToByteArray(), 1, MediaPacket.MaxTotalPacketCount + 1, new byte[67], 9);
            Assert.Throws<ArgumentException>(() => new MediaPacket(tooMany));
        }

        [Fact]
        public void FromBytesRefusesShortDataAndOtherPacketKinds()
        {
            NetworkPacket[] packets = { new MediaHeaderPacket(), new MediaContinuationPacket(), new ControlPacket(), new PingPacket() };
            int[] lengths = { MediaHeaderPacket.HeaderLengthInOctets, MediaContinuationPacket.HeaderLengthInOctets, ControlPacket.HeaderLengthInOctets, PingPacket.HeaderLengthInOctets };
            for (int i = 0; i < packets.Length; i++)
            {
                Assert.Throws<ArgumentException>(() => packets[i].FromBytes(new byte[lengths[i] - 1]));
                var wrongKind = new byte[lengths[i] + 4];
                wrongKind[0] = (byte)((i + 1) % 4);
                Assert.Throws<ArgumentException>(() => packets[i].FromBytes(wrongKind));
            }
        }

        [Fact]
        public async Task BlockingQueueOfferFailsWhenFullAndDequeueWaitsForEnqueue()
        {
            var full = new BlockingQueue<int>(2);
            Assert.True(full.Offer(1));
            Assert.True(full.Offer(2));
            Assert.False(full.Offer(3));
            Assert.Equal(1, full.Dequeue());

            var empty = new BlockingQueue<int>(2);
            var waiting = Task.Run(() => empty.Dequeue());
            Assert.NotSame(waiting, await Task.WhenAny(waiting, Task.Delay(200)));
            empty.Enqueue(42);
            Assert.Same(waiting, await Task.WhenAny(waiting, Task.Delay(5000)));
            Assert.Equal(42, await waiting);

            // A producer and a consumer that both keep waiting on a one-slot queue lose nothing.
            var single = new BlockingQueue<int>(1);
            var producer = Task.Run(() => { for (int i = 0; i < 100000; i++) single.Enqueue(i); });
            var consumer = Task.Run(() => Enumerable.Range(0, 100000).All(i => single.Dequeue() == i));
            var both = Task.WhenAll(producer, consumer);
            Assert.Same(both, await Task.WhenAny(both, Task.Delay(20000)));
            Assert.True(await consumer);
        }
    }
}
