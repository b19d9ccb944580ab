/*
 * Serializes and parses the first datagram of a media frame, which carries the frame's description
 * along with the first piece of its payload. The 41-byte header holds type id 0 at byte 0, the
 * source GUID at 1–16, the sequence at 17–24, media format at 25–26, transfer compression at
 * 27–28, total packet count at 29–32, total payload length at 33–36 and originating length at
 * 37–40; payload bytes follow. Numbers use BitConverter's host byte order, and GetBytes and
 * FromBytes mirror each other. MediaPacket builds these when splitting a frame and checks their
 * counts and lengths when reassembling one.
 */
using System;

namespace SimpleUdpMediaClient.Packets
{
    public class MediaHeaderPacket : NetworkPacket
    {
        #region Content
        /// <summary>
        /// Sum of the field widths: 1 id + 16 GUID + 8 sequence + 2 + 2 + 4 + 4 + 4 = 41, so the
        /// payload starts at offset 41.
        /// </summary>
        public const int HeaderLengthInOctets= 41;
        public const byte PacketId          = 0;

        private const int packetIdHeaderIndex= 0;
        private const int sourceGuidHeaderIndex= 1;
        private const int sequenceHeaderIndex= 17;
        private const int mediaTypeHeaderIndex= 25;
        private const int mediaTransferCompressionHeaderIndex= 27;
        private const int totalPacketCountHeaderIndex= 29;
        private const int dataLengthHeaderIndex= 33;
        private const int originatingLengthHeaderIndex= 37;

        private byte[] sourceGuid;
        private long sequence;
        private int totalPackets;
        /// <summary>
        /// Length of the whole frame's payload across all packets, not just the bytes carried in
        /// this one. MediaPacket sizes its reassembly buffer from it.
        /// </summary>
        private int totalPayloadLength;
        /// <summary>
        /// Passed through unchanged from the sender's MediaPacket to the receiver's; none of the
        /// packet classes interprets it.
        /// </summary>
        private int originatingLength;
        private short mediaFormat;
        private short mediaTransferCompression;
        private byte[] payloadData;
        #endregion

        #region Properties

        /// <summary>
        /// Empty string unless exactly 16 GUID bytes are held; otherwise the GUID's standard text.
        /// MediaPacket compares this text when matching a header to continuation packets that
        /// arrived earlier.
        /// </summary>
        public string SourceGuid
        {
            get {
                return sourceGuid == null || sourceGuid.Length != 16 ? "" : new Guid(sourceGuid).ToString();
            }
        }

        public long Sequence
        {
            get => sequence;
            set => sequence = value;
        }

        public int TotalPacketCount
        {
            get => totalPackets;
        }

        public int TotalPayloadDataLength
        {
            get => totalPayloadLength;
        }

        public int OriginatingDataLength
        {
            get => originatingLength;
        }

        public short MediaFormat
        {
            get => mediaFormat;
        }

        public short MediaTransferCompression
        {
            get => mediaTransferCompression;
        }

        public byte[] PayloadData
        {
            get => payloadData;
        }

        #endregion

        #region Constructors

        public MediaHeaderPacket() : base()
        {

        }

        /// <summary>
        /// Same as the constructor below plus the sequence number, which comes last in the
        /// parameter list.
        /// </summary>
        public MediaHeaderPacket(byte[] guid, short mediaTypeIdentifier, short mediaTransferCompressioIdentifier, int packetCount, int totalPayloadDataLength, int originatingDataLength, byte[] payload, long sequenceNumber) : this(guid, mediaTypeIdentifier, mediaTransferCompressioIdentifier,  packetCount,  totalPayloadDataLength, originatingDataLength, payload)
        {
            sequence                        = sequenceNumber;
        }

        /// <summary>
        /// Stores every value as given, the arrays by reference, with no range checks.
        /// </summary>
        public MediaHeaderPacket(byte[] guid, short mediaTypeIdentifier, short mediaTransferCompressioIdentifier, int packetCount, int totalPayloadDataLength, int originatingDataLength, byte[] payload) : base()
        {
            this.sourceGuid                 = guid;
            this.mediaFormat                = mediaTypeIdentifier;
            this.mediaTransferCompression   = mediaTransferCompressioIdentifier;
            this.totalPackets               = packetCount;
            this.totalPayloadLength         = totalPayloadDataLength;
            this.originatingLength          = originatingDataLength;
            this.payloadData                = payload;
        }

        #endregion

        #region Functions
        /// <summary>
        /// Encodes with a temporary sequence number and puts the stored one back before returning.
        /// </summary>
        public byte[] GetBytes(long sequenceNumber)
        {
            long OwnSequence                = sequence;
            sequence                        = sequenceNumber;
            byte[] Result                   = GetBytes();
            sequence                        = OwnSequence;
            return Result;
        }

        public void FromBytes(byte[] packetBytes)
        {
            // Input shorter than 41 bytes, or whose first byte is not 0, is rejected before any
            // field changes.
            if(packetBytes.Length < HeaderLengthInOctets)                           throw new ArgumentException("Data length insufficient for headers.");
            if(packetBytes[packetIdHeaderIndex] != PacketId)                        throw new ArgumentException("Incompatible packet type.");

            byte[] SourceGuid               = new byte[16];
            Array.Copy(packetBytes, sourceGuidHeaderIndex, SourceGuid, 0, SourceGuid.Length);
            this.sourceGuid                 = SourceGuid;

            sequence                        = BitConverter.ToInt64(packetBytes, sequenceHeaderIndex);

            // The two 16-bit fields are read as signed shorts; MediaPacket casts them to its
            // format and compression types.
            mediaFormat                     = BitConverter.ToInt16(packetBytes, mediaTypeHeaderIndex);
            mediaTransferCompression        = BitConverter.ToInt16(packetBytes, mediaTransferCompressionHeaderIndex);
            totalPackets                    = BitConverter.ToInt32(packetBytes, totalPacketCountHeaderIndex);
            totalPayloadLength              = BitConverter.ToInt32(packetBytes, dataLengthHeaderIndex);
            originatingLength               = BitConverter.ToInt32(packetBytes, originatingLengthHeaderIndex);

            // Example: a 1000-byte datagram yields a 959-byte payload, the most a header packet
            // can carry at an MTU of 1000.
            if (packetBytes.Length > HeaderLengthInOctets)
            {
                payloadData                 = new byte[packetBytes.Length - HeaderLengthInOctets];
                Array.Copy(packetBytes, HeaderLengthInOctets, payloadData, 0, payloadData.Length);
            }
        }

        /// <summary>
        /// Requires sourceGuid to be set. Each field is converted with BitConverter and copied to
        /// its fixed offset, then any payload is copied from offset 41.
        /// </summary>
        public byte[] GetBytes()
        {
            int DataLength                          = payloadData == null ? 0 : payloadData.Length;
            byte[] Result                           = new byte[HeaderLengthInOctets + DataLength];

            Result[packetIdHeaderIndex]             = PacketId;

            Array.Copy(sourceGuid, 0, Result, sourceGuidHeaderIndex, sourceGuid.Length);

            byte[] SequenceBytes                                                = BitConverter.GetBytes(sequence);
            Array.Copy(SequenceBytes, 0, Result, sequenceHeaderIndex, SequenceBytes.Length);

            byte[] MediaFormatBytes                                             = BitConverter.GetBytes(mediaFormat);
            Array.Copy(MediaFormatBytes, 0, Result, mediaTypeHeaderIndex, MediaFormatBytes.Length);

            byte[] MediaTransferCompressionBytes                                = BitConverter.GetBytes(mediaTransferCompression);
            Array.Copy(MediaTransferCompressionBytes, 0, Result, mediaTransferCompressionHeaderIndex, MediaTransferCompressionBytes.Length);

            byte[] PacketCountBytes                                             = BitConverter.GetBytes(totalPackets);
            Array.Copy(PacketCountBytes, 0, Result, totalPacketCountHeaderIndex, PacketCountBytes.Length);

            byte[] TotalPayloadLengthBytes                                      = BitConverter.GetBytes(totalPayloadLength);
            Array.Copy(TotalPayloadLengthBytes, 0, Result, dataLengthHeaderIndex, TotalPayloadLengthBytes.Length);

            byte[] OriginalDataLengthBytes                                      = BitConverter.GetBytes(originatingLength);
            Array.Copy(OriginalDataLengthBytes, 0, Result, originatingLengthHeaderIndex, OriginalDataLengthBytes.Length);

            if (DataLength > 0)                  Array.Copy(payloadData, 0, Result, HeaderLengthInOctets, payloadData.Length);

            return Result;
        }
        #endregion

    }
}
