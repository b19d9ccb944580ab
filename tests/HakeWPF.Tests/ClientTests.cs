using System;
using System.Linq;
using System.Threading;
using Hake_WPF;
using Hake_WPF.CallCenterReference;
using Hake_WPF.Conversion;
using Xunit;

namespace HakeWPF.Tests
{
    public class ClientTests
    {
        [Fact]
        public void SettingsAreSavedForTheNextInstance()
        {
            var value = Guid.NewGuid().ToString();
            var settings = new Settings();
            settings.AddOrUpdate(Settings.ENDPOINTADDRESS, "old");
            settings.AddOrUpdate(Settings.ENDPOINTADDRESS, value);
            Assert.True(settings.Save());

            var next = new Settings();
            Assert.Equal(value, next.Get(Settings.ENDPOINTADDRESS));
            Assert.Null(next.Get("unknown"));

            next.Remove(Settings.ENDPOINTADDRESS);
            Assert.True(next.Save());
            Assert.Null(new Settings().Get(Settings.ENDPOINTADDRESS));
        }

        [Fact]
        public void CompressionHelperGZipsBothWays()
        {
            var data = Enumerable.Range(0, 5000).Select(i => (byte)(i % 10)).ToArray();
            foreach (var optimal in new[] { true, false })
            {
                var compressed = CompressionHelper.CompressGZip(data, optimal);
                Assert.True(compressed.Length < data.Length);
                Assert.Equal(data, CompressionHelper.DecompressGZip(compressed));
            }
        }

        [Fact]
        public void AsyncReceiverHandsServiceCallbacksOn()
        {
            var receiver = new AsyncReceiver();
            var instrument = new MeasurementInstrumentDto { DataSamplesPerSecond = 250, DataSampleSize = 1 };
            int samplesPerSecond = 0;
            byte[] measurement = null;
            receiver.MeasurementDataReceivedEvent += (s, e, i, data, rate) => { Assert.Same(instrument, i); measurement = data; samplesPerSecond = rate; };
            receiver.MeasurementDataReceived("source", instrument, new byte[] { 1, 2, 3 });
            Assert.Equal(250, samplesPerSecond);
            Assert.Equal(new byte[] { 1, 2, 3 }, measurement);

            ConnectionDto[] updated = null;
            receiver.ConnectionsUpdatedEvent += c => updated = c;
            var connections = new[] { new ConnectionDto { ConnectionGuid = "a", ConnectionState = ConnectionStateDto.InProgress } };
            receiver.ActiveConnectionsUpdated(connections);
            Assert.Same(connections, updated);

            byte[] media = null;
            receiver.TcpMediaDataReceivedEvent += (s, info, data) => media = data;
            receiver.AudioVideoReceived("source", new MediaInformationDto { MediaType = MediaTypeDto.Jpeg }, new byte[] { 7 });
            Assert.Equal(new byte[] { 7 }, media);
        }

        [Fact]
        public void TextMessageWithNoServiceConnectionIsDroppedWithoutEndingTheClient()
        {
            // The message goes out on a worker thread, where a failure would end the whole process.
            new Connection("TestUser", "testPassword").SendTextMessage("hello");
            Thread.Sleep(500);
        }
    }
}
