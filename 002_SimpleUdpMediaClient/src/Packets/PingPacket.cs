/*
 * Serializes and parses a fixed 25-byte ping datagram with no payload: type id 3 at byte 0, the
 * sender's GUID at 1–16 and the sequence number at 17–24, in BitConverter's host byte order.
 */
using System;

namespace SimpleUdpMediaClient.Packets
{
    public class PingPacket : NetworkPacket
    {
        #region Content
        /// <summary>
        /// 1 id byte + 16 GUID bytes + 8 sequence bytes.
        /// </summary>
        public const int HeaderLengthInOctets= 25;
        public const byte PacketId          = 3;

        private const int packetIdHeaderIndex= 0;
        private const int sourceGuidHeaderIndex= 1;
        private const int sequenceHeaderIndex= 17;

        private byte[] sourceGuid;
        private long sequence;
        #endregion

        #region Properties

        public string SourceGuid
        {
            get {
                // Empty string unless exactly 16 GUID bytes are held; the parameterless
                // constructor holds none until FromBytes runs.
                return sourceGuid == null || sourceGuid.Length != 16 ? "" : new Guid(sourceGuid).ToString();
            }
        }

        public long Sequence
        {
            get => sequence;
            set => sequence = value;
        }

        #endregion

        #region Constructors

        public PingPacket() : base()
        {

        }

        public PingPacket(string guid, long sequenceNumber) : this (guid)
        {
            sequence                        = sequenceNumber;
        }

        /// <summary>
        /// Throws ArgumentException if the text does not parse as a GUID. The 16 bytes come from
        /// Guid.ToByteArray, which the Guid(byte[]) in SourceGuid reads back to the same value.
        /// </summary>
        public PingPacket(string guid) : base()
        {
            if(!Guid.TryParse(guid, out Guid Parsed))                           throw new ArgumentException("Guid format error");
            sourceGuid                      = Parsed.ToByteArray();
        }

        #endregion

        #region Functions
        /// <summary>
        /// Encodes with a temporary sequence number, then restores the stored one.
        /// </summary>
        public byte[] GetBytes(long sequenceNumber)
        {
            long OwnSequence                = sequence;
            sequence                        = sequenceNumber;
            byte[] Result                   = GetBytes();
            sequence                        = OwnSequence;
            return Result;
        }

        /// <summary>
        /// Rejects buffers shorter than 25 bytes or not starting with 3. Any bytes after offset 24
        /// are ignored.
        /// </summary>
        public void FromBytes(byte[] packetBytes)
        {
            if (packetBytes.Length < HeaderLengthInOctets)                      throw new ArgumentException("Data length insufficient for headers.");
            if(packetBytes[packetIdHeaderIndex] != PacketId)                    throw new ArgumentException("Incompatible packet type.");

            byte[] SourceGuid               = new byte[16];
            Array.Copy(packetBytes, sourceGuidHeaderIndex, SourceGuid, 0, SourceGuid.Length);
            this.sourceGuid                 = SourceGuid;

            sequence                        = BitConverter.ToInt64(packetBytes, sequenceHeaderIndex);
        }

        /// <summary>
        /// Requires sourceGuid to be set; the result is always 25 bytes.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] Result                   = new byte[HeaderLengthInOctets];
            Result[packetIdHeaderIndex]     = PacketId;

            Array.Copy(sourceGuid, 0, Result, sourceGuidHeaderIndex, sourceGuid.Length);

            byte[] SequenceBytes            = BitConverter.GetBytes(sequence);
            Array.Copy(SequenceBytes, 0, Result, sequenceHeaderIndex, SequenceBytes.Length);

            return Result;
        }
        #endregion        
    }
}
