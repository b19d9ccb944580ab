/*
 * Serializes and parses the datagrams that carry the second and later pieces of a split media
 * payload. The 33-byte header holds type id 1 at byte 0, the source GUID at 1–16, the sequence at
 * 17–24, the total packet count at 25–28 and this piece's number at 29–32; the payload bytes
 * follow. GetBytes and FromBytes are inverses over that layout, using BitConverter's host byte
 * order. MediaPacket numbers these pieces from 1, the header packet being piece 0.
 */
using System;

namespace SimpleUdpMediaClient.Packets
{
    public class MediaContinuationPacket : NetworkPacket
    {
        #region Content
        public const int HeaderLengthInOctets= 33;
        public const byte PacketId          = 1;

        private const int packetIdHeaderIndex= 0;
        private const int sourceGuidHeaderIndex= 1;
        private const int sequenceHeaderIndex= 17;
        private const int totalPacketCountHeaderIndex= 25;
        private const int packetNumberHeaderIndex= 29;

        private byte[] sourceGuid;
        private long sequence;
        private int totalPackets;
        private int packetNumber;
        private byte[] payloadData;
        #endregion

        #region Properties

        /// <summary>
        /// Empty string unless exactly 16 GUID bytes are held; the parameterless constructor leaves
        /// none.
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

        public int PacketNumber
        {
            get => packetNumber;
        }

        public byte[] PayloadData
        {
            get => payloadData;
        }

        #endregion

        #region Constructors

        public MediaContinuationPacket() : base()
        {

        }

        public MediaContinuationPacket(byte[] guid, int packetOrderNumber, int packetCount, byte[] payload, long sequenceNumber) : this (guid, packetOrderNumber, packetCount, payload)
        {
            sequence                        = sequenceNumber;
        }

        /// <summary>
        /// Nothing is validated here: the GUID and payload arrays are kept by reference and the
        /// counts are taken as given. MediaPacket checks the count and number on the receiving
        /// side.
        /// </summary>
        public MediaContinuationPacket(byte[] guid, int packetOrderNumber, int packetCount, byte[] payload) : base()
        {
            this.sourceGuid                 = guid;
            this.totalPackets               = packetCount;
            this.packetNumber               = packetOrderNumber;
            this.payloadData                = payload;
        }

        #endregion

        #region Functions
        /// <summary>
        /// Encodes with a temporary sequence number and restores the stored one before returning.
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
            // Input shorter than 33 bytes, or whose first byte is not 1, is rejected before any
            // field is changed.
            if (packetBytes.Length < HeaderLengthInOctets)                          throw new ArgumentException("Data length insufficient for headers.");
            if(packetBytes[packetIdHeaderIndex] != PacketId)                        throw new ArgumentException("Incompatible packet type.");

            byte[] SourceGuid               = new byte[16];
            Array.Copy(packetBytes, sourceGuidHeaderIndex, SourceGuid, 0, SourceGuid.Length);
            this.sourceGuid                 = SourceGuid;

            sequence                        = BitConverter.ToInt64(packetBytes, sequenceHeaderIndex);

            totalPackets                    = BitConverter.ToInt32(packetBytes, totalPacketCountHeaderIndex);
            packetNumber                    = BitConverter.ToInt32(packetBytes, packetNumberHeaderIndex);

            // The payload is everything after the 33-byte header, copied into a new array. For a
            // 1000-byte datagram that is 967 bytes.
            if (packetBytes.Length > HeaderLengthInOctets)
            {
                payloadData                 = new byte[packetBytes.Length - HeaderLengthInOctets];
                Array.Copy(packetBytes, HeaderLengthInOctets, payloadData, 0, payloadData.Length);
            }
        }

        /// <summary>
        /// Requires sourceGuid to be set. A null or empty payload yields a bare 33-byte header.
        /// </summary>
        public byte[] GetBytes()
        {
            int DataLength                  = payloadData == null ? 0 : payloadData.Length;
            byte[] Result                   = new byte[HeaderLengthInOctets + DataLength];

            Result[packetIdHeaderIndex]     = PacketId;

            Array.Copy(sourceGuid, 0, Result, sourceGuidHeaderIndex, sourceGuid.Length);

            byte[] SequenceBytes                                                = BitConverter.GetBytes(sequence);
            Array.Copy(SequenceBytes, 0, Result, sequenceHeaderIndex, SequenceBytes.Length);

            byte[] PacketCountBytes                                             = BitConverter.GetBytes(totalPackets);
            Array.Copy(PacketCountBytes, 0, Result, totalPacketCountHeaderIndex, PacketCountBytes.Length);

            byte[] PacketNumberBytes                                            = BitConverter.GetBytes(packetNumber);
            Array.Copy(PacketNumberBytes, 0, Result, packetNumberHeaderIndex, PacketNumberBytes.Length);

            if (DataLength > 0)                  Array.Copy(payloadData, 0, Result, HeaderLengthInOctets, payloadData.Length);

            return Result;
        }
        #endregion
    }
}
