/*
 * Mutable pair of a media format and a transfer compression value, which MediaPacket writes into a
 * header packet's two 16-bit fields and reads back from them.
 */
namespace SimpleUdpMediaClient.Packets
{
    public class MediaInformation
    {
        private MediaFormat format;
        private TransferCompression compression;

        public MediaFormat Format {
            get => format;
            set => format            = value;
        }
        
        public TransferCompression Compression
        {
            get => compression;
            set => compression       = value;
        }

        public MediaInformation(MediaFormat format, TransferCompression compression)
        {
            Format                              = format;
            Compression                         = compression;
        }
    }
}
