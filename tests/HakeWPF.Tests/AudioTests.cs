using System;
using System.Linq;
using Hake_WPF.AudioVideoManagers;
using NSpeex;
using Xunit;

namespace HakeWPF.Tests
{
    public class AudioTests
    {
        [Fact]
        public void SpeexCompressionPadsToWholeFramesAndRoundTrips()
        {
            var encoder = new SpeexEncoder(BandMode.Wide);
            var decoder = new SpeexDecoder(BandMode.Wide, true);
            // 8100 samples, each a multiple of 256 so the coarse stand-in codec keeps it exactly.
            var samples = Enumerable.Range(0, 8100).Select(i => (short)((i % 100 - 50) * 256)).ToArray();
            var pcm = samples.SelectMany(BitConverter.GetBytes).ToArray();

            int sampleCount = SpeexCompression.CompressSpeex(pcm, pcm.Length, 2, encoder, out byte[] speex);
            Assert.Equal(8320, sampleCount);
            Assert.NotEmpty(speex);

            var decoded = SpeexCompression.DecompressSpeex(decoder, speex, sampleCount);
            Assert.Equal(2 * 8320, decoded.Length);
            Assert.Equal(pcm, decoded.Take(pcm.Length));
            Assert.All(decoded.Skip(pcm.Length), b => Assert.Equal(0, b));
        }

        [Fact]
        public void SpeexCompressionRefusesLengthsItCannotUse()
        {
            var encoder = new SpeexEncoder(BandMode.Wide);
            var decoder = new SpeexDecoder(BandMode.Wide, true);
            Assert.Equal(0, SpeexCompression.CompressSpeex(new byte[640], 0, 2, encoder, out byte[] none));
            Assert.Empty(none);
            // A short segment padded to a frame no longer fits the output buffer.
            Assert.Equal(0, SpeexCompression.CompressSpeex(new byte[20], 20, 2, encoder, out none));
            Assert.Empty(none);

            var speex = new byte[4];
            Assert.Empty(SpeexCompression.DecompressSpeex(decoder, speex, -1));
            Assert.Empty(SpeexCompression.DecompressSpeex(decoder, speex, 4 * 8 * 320 + 1));
            Assert.Empty(SpeexCompression.DecompressSpeex(decoder, speex, 2));
            Assert.Equal(8, SpeexCompression.DecompressSpeex(decoder, speex, 4).Length);
        }

        [Fact]
        public void BufferWaveStreamCarriesOverLongSegmentsAndFillsSilence()
        {
            var stream = new BufferWaveStream(16000, 2, 1);
            stream.Write(Enumerable.Repeat((byte)1, 3000).ToArray(), 0, 3000);
            stream.Write(Enumerable.Repeat((byte)2, 100).ToArray(), 0, 100);
            var buffer = new byte[2048];

            Assert.Equal(2048, stream.Read(buffer, 0, 2048));
            Assert.All(buffer, b => Assert.Equal(1, b));

            // The 952 bytes left over, then the next segment, then silence.
            Assert.Equal(2048, stream.Read(buffer, 0, 2048));
            Assert.All(buffer.Take(952), b => Assert.Equal(1, b));
            Assert.All(buffer.Skip(952).Take(100), b => Assert.Equal(2, b));
            Assert.All(buffer.Skip(1052), b => Assert.Equal(0, b));

            buffer[0] = 9;
            Assert.Equal(2048, stream.Read(buffer, 0, 2048));
            Assert.All(buffer, b => Assert.Equal(0, b));
        }
    }
}
