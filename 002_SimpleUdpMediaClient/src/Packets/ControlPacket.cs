/*
 * Serializes and parses control datagrams made of a fixed 42-byte header plus an optional payload.
 * Byte 0 is the type id 2, bytes 1–16 the source GUID, 17–24 the sequence number, 25–40 the target
 * GUID and byte 41 the command. GetBytes writes that layout and FromBytes reads it back, with
 * multi-byte numbers in the host byte order BitConverter uses. For sending, instances are built
 * from GUID strings or raw GUID bytes; on receipt, an empty instance is filled by FromBytes.
 */
using System;

namespace SimpleUdpMediaClient.Packets
{
    public class ControlPacket : NetworkPacket
    {
        #region Content
        public const byte PacketId          = 2;
        /// <summary>
        /// The command byte at offset 41 is the last header byte, so a payload starts at offset 42.
        /// </summary>
        public const int HeaderLengthInOctets= 42;

        private const int packetIdHeaderIndex= 0;
        private const int sourceGuidHeaderIndex= 1;
        private const int sequenceHeaderIndex= 17;
        private const int targetGuidHeaderIndex= 25;
        private const int commandHeaderIndex= 41;

        private byte[] sourceGuid;
        private byte[] targetGuid;
        private long sequence;
        private byte command;
        private byte[] payloadData;
        #endregion

        #region Enumerations
        public enum CommandType : byte
        {
            RequestEnableRouting            = 0,
            RequestDisableRouting           = 1,
            Statistics                      = 2
        }

        #endregion

        #region Properties
        /// <summary>
        /// Returns an empty string unless exactly 16 GUID bytes are stored, as on an instance from
        /// the parameterless constructor before FromBytes. Otherwise it returns the Guid's standard
        /// hyphenated text.
        /// </summary>
        public string SourceGuid
        {
            get {
                return sourceGuid == null || sourceGuid.Length != 16 ? "" : new Guid(sourceGuid).ToString();
            }
        }

        public string TargetGuid
        {
            get {
                return targetGuid == null || targetGuid.Length != 16 ? "" : new Guid(targetGuid).ToString();
            }
        }

        public long Sequence
        {
            get => sequence;
            set => sequence = value;
        }

        public CommandType Command
        {
            // The raw byte is cast without a range check, so a received command outside 0–2 comes
            // back as an unnamed CommandType value.
            get => (CommandType)command;
        }

        public byte[] PayloadData
        {
            get => payloadData;
        }

        #endregion

        #region Constructors
        public ControlPacket() : base()
        {

        }

        public ControlPacket(string sourceGuid, string targetGuid, CommandType command, byte[] payload, long sequenceNumber) : this(sourceGuid, targetGuid, command, payload)
        {
            sequence                        = sequenceNumber;
        }

        public ControlPacket(string sourceGuid, string targetGuid, CommandType command, long sequenceNumber) : this(sourceGuid, targetGuid, command)
        {
            sequence                        = sequenceNumber;
        }

        public ControlPacket(string sourceGuid, string targetGuid, CommandType command, byte[] payload) : this(sourceGuid, targetGuid, command)
        {
            payloadData                     = payload;
        }

        /// <summary>
        /// Both strings must parse as GUIDs or ArgumentException is thrown. Guid.ToByteArray gives
        /// the 16 bytes that GetBytes copies and that the Guid(byte[]) in SourceGuid reads back to
        /// the same value.
        /// </summary>
        public ControlPacket(string sourceGuid, string targetGuid, CommandType command) : base()
        {
            if(!Guid.TryParse(sourceGuid, out Guid ParsedSource))                   throw new ArgumentException("Guid format error on source");
            this.sourceGuid                 = ParsedSource.ToByteArray();

            if(!Guid.TryParse(targetGuid, out Guid ParsedTarget))                   throw new ArgumentException("Guid format error on target");
            this.targetGuid                 = ParsedTarget.ToByteArray();

            this.command                    = (byte)command;
        }

        public ControlPacket(byte[] sourceGuid, byte[] targetGuid, CommandType command, byte[] payload) : base()
        {
            // Only nulls are rejected here. The arrays are stored by reference, and GetBytes
            // copies each one in at its full length.
            if (!(sourceGuid != null && targetGuid != null && payload != null))     throw new ArgumentException("Guid or payload cannot be null");
            this.sourceGuid                 = sourceGuid;
            this.targetGuid                 = targetGuid;
            this.command                    = (byte)command;
            payloadData                     = payload;
        }
        #endregion

        #region Functions
        /// <summary>
        /// Encodes with a given sequence number: the field is swapped for the call and then put
        /// back, so the stored sequence is unchanged afterwards.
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
            // Input shorter than 42 bytes, or whose first byte is not 2, is rejected before any
            // field changes, so a failed parse leaves the instance as it was.
            if (packetBytes.Length < HeaderLengthInOctets)                          throw new ArgumentException("Data length insufficient for headers.");
            if (packetBytes[packetIdHeaderIndex] != PacketId)                       throw new ArgumentException("Incompatible packet type.");

            byte[] SourceGuid               = new byte[16];
            Array.Copy(packetBytes, sourceGuidHeaderIndex, SourceGuid, 0, SourceGuid.Length);
            this.sourceGuid                 = SourceGuid;

            sequence                        = BitConverter.ToInt64(packetBytes, sequenceHeaderIndex);

            byte[] TargetGuid               = new byte[16];
            Array.Copy(packetBytes, targetGuidHeaderIndex, TargetGuid, 0, TargetGuid.Length);
            this.targetGuid                 = TargetGuid;

            command                         = packetBytes[commandHeaderIndex];

            // A payload exists only when bytes follow the header. It is copied into a new array,
            // as are both GUIDs.
            if (packetBytes.Length > HeaderLengthInOctets)
            {
                payloadData                 = new byte[packetBytes.Length - HeaderLengthInOctets];
                Array.Copy(packetBytes, HeaderLengthInOctets, payloadData, 0, payloadData.Length);
            }
        }

        /// <summary>
        /// Needs both GUID arrays set, by a constructor or by FromBytes. Example: a 10-byte payload
        /// gives a 52-byte array, with the payload at offsets 42–51.
        /// </summary>
        public byte[] GetBytes()
        {
            int DataLength                  = payloadData == null ? 0 : payloadData.Length; 
            byte[] Result                   = new byte[HeaderLengthInOctets + DataLength];
            Result[packetIdHeaderIndex]     = PacketId;

            Array.Copy(sourceGuid, 0, Result, sourceGuidHeaderIndex, sourceGuid.Length);

            byte[] SequenceBytes            = BitConverter.GetBytes(sequence);
            Array.Copy(SequenceBytes, 0, Result, sequenceHeaderIndex, SequenceBytes.Length);

            Array.Copy(targetGuid, 0, Result, targetGuidHeaderIndex, targetGuid.Length);

            Result[commandHeaderIndex]      = command;

            if(DataLength > 0)                  Array.Copy(payloadData, 0, Result, HeaderLengthInOctets, payloadData.Length);

            return Result;
        }
        #endregion

    }
}
