/*
 * Represents one media frame in two ways. Built from a whole payload and a GUID string, it splits
 * the payload by MTU into a MediaHeaderPacket followed by MediaContinuationPackets through
 * GetAllTransmissionPackets. Built from a received header or continuation packet, it collects the
 * remaining pieces through AddHeaderPacket and AddContinuationPacket in any order. Once the header
 * and every continuation slot are present, the pieces are joined into CompletePayloadData, and any
 * length disagreement sets PayloadLengthMismatched. Header counts and lengths are checked against
 * the limits before any buffer is sized from them.
 */
using System;

namespace SimpleUdpMediaClient.Packets
{
    public class MediaPacket
    {
        // Upper bounds on a frame rebuilt from received datagrams, so that the lengths a header
        // declares cannot make the receiver allocate without limit. A frame of the largest
        // length still fits in the packet count with 16 payload bytes a datagram.
        public const int MaxTotalPayloadDataLength              = 16 * 1024 * 1024;
        /// <summary>
        /// Caps the size of the continuation slot array that a received header or continuation
        /// packet can make the receiver allocate.
        /// </summary>
        public const int MaxTotalPacketCount                    = 1024 * 1024;

        /// <summary>
        /// True for instances made from received packets. GetAllTransmissionPackets uses it to
        /// choose between splitting the payload and returning the collected pieces.
        /// </summary>
        private bool constructedFromSubpackets                  = false;
        private MediaInformation mediaInformation;
        private DateTime initializationTime;
        private byte[] completePayloadData;
        private Guid userGuid;
        private int originatingDataLength;
        private MediaHeaderPacket headerPacket                  = null;
        /// <summary>
        /// Starts true so that a payload-built instance counts as complete; the receiving
        /// constructors set it to false while continuations are still expected.
        /// </summary>
        private bool hasAllContinuationPackets                  = true;
        private int totalPacketCount;
        private bool payloadLengthMismatched                    = false;
        /// <summary>
        /// One slot per continuation packet, with slot i holding packet number i + 1. The header
        /// packet is kept separately in headerPacket.
        /// </summary>
        private MediaContinuationPacket[] continuationPackets;
        private long sequence;

        public int OriginatingDataLength
        {
            get => originatingDataLength;
        }

        public long Sequence
        {
            get => sequence;
            set => sequence = value;
        }

        public bool HasAllContinuationPackets
        {
            get => hasAllContinuationPackets;
        }

        public bool PayloadLengthMismatched
        {
            get => payloadLengthMismatched;
        }

        public string SenderGuid
        {
            get => userGuid.ToString();
        }

        public DateTime InitializationTime
        {
            get => initializationTime;
        }

        public byte[] CompletePayloadData
        {
            get => completePayloadData;
        }

        public MediaInformation PacketMediaInformation
        {
            get => mediaInformation;
        }

        public MediaPacket(MediaInformation mediaInfo, byte[] mediaPayload, long sequenceNumber, string guid) : this(mediaInfo, mediaPayload, guid)
        {
            sequence                    = sequenceNumber;
        }

        public MediaPacket(MediaInformation mediaInfo, byte[] mediaPayload, string guid, int originatingLength, long sequenceNumber) : this(mediaInfo, mediaPayload, guid, originatingLength)
        {
            sequence                    = sequenceNumber;
        }
        public MediaPacket(MediaInformation mediaInfo, byte[] mediaPayload, string guid, int originatingLength) : this(mediaInfo, mediaPayload, guid)
        {
            this.originatingDataLength  = originatingLength;
        }

        /// <summary>
        /// Sending-side construction. It rejects null arguments and an empty or unparsable GUID
        /// with ArgumentException, and it is the only path that stamps InitializationTime;
        /// instances built from received packets keep DateTime's default.
        /// </summary>
        public MediaPacket(MediaInformation mediaInfo, byte[] mediaPayload, string guid)
        {
            if (mediaInfo == null || mediaPayload == null || guid == null || guid.Length == 0)
                throw new ArgumentException("Null or empty parameters");

            this.initializationTime     = DateTime.Now;
            this.mediaInformation       = mediaInfo;
            this.completePayloadData    = mediaPayload;

            if(!Guid.TryParse(guid, out this.userGuid))                         throw new ArgumentException("Guid format error");
        }

        /// <summary>
        /// Starts a frame from its header, after the counts and lengths are validated. With more
        /// than one packet, it allocates the slots and a zeroed buffer of TotalPayloadDataLength
        /// bytes, and the frame waits for its continuations. A single-packet frame is complete at
        /// once and uses the header's payload array, which may be null, as the whole payload.
        /// </summary>
        public MediaPacket(MediaHeaderPacket newHeaderPacket)
        {
            if (newHeaderPacket == null || newHeaderPacket.SourceGuid == null || newHeaderPacket.SourceGuid.Length == 0)
                throw new ArgumentException("Header is null of faulted");
            if (!HasConsistentLengths(newHeaderPacket))
                throw new ArgumentException("Header packet count or payload length is faulted");

            this.constructedFromSubpackets  = true;
            this.headerPacket               = newHeaderPacket;
            this.totalPacketCount           = newHeaderPacket.TotalPacketCount;
            this.userGuid                   = new Guid(newHeaderPacket.SourceGuid);
            this.sequence                   = newHeaderPacket.Sequence;
            this.originatingDataLength      = newHeaderPacket.OriginatingDataLength;

            if (newHeaderPacket.TotalPacketCount > 1)
            {
                this.hasAllContinuationPackets              = false;
                this.continuationPackets    = new MediaContinuationPacket[totalPacketCount - 1];
                this.completePayloadData    = new byte[newHeaderPacket.TotalPayloadDataLength];
            }
            else
            {
                this.hasAllContinuationPackets              = true;
                this.completePayloadData    = this.headerPacket.PayloadData;
            }

            this.mediaInformation           = new MediaInformation((MediaFormat)newHeaderPacket.MediaFormat, (TransferCompression)newHeaderPacket.MediaTransferCompression);
        }

        /// <summary>
        /// Starts a frame from a continuation packet that arrives before its header. The count must
        /// lie between 2 and MaxTotalPacketCount and the number between 1 and count − 1. Example:
        /// count 4 gives three slots, and packet number 3 lands in slot 2. The frame stays
        /// incomplete and has no buffer until the header comes.
        /// </summary>
        public MediaPacket(MediaContinuationPacket oneContinuationPacket)
        {
            if (oneContinuationPacket == null)                                                  throw new ArgumentException("Packet cannot be null");
            if (oneContinuationPacket.TotalPacketCount < 2 || oneContinuationPacket.TotalPacketCount > MaxTotalPacketCount || oneContinuationPacket.PacketNumber < 1
                || oneContinuationPacket.PacketNumber >= oneContinuationPacket.TotalPacketCount) throw new ArgumentException("Packet is faulted");

            this.constructedFromSubpackets  = true;
            this.hasAllContinuationPackets                          = false;
            this.totalPacketCount           = oneContinuationPacket.TotalPacketCount;
            this.userGuid                   = new Guid(oneContinuationPacket.SourceGuid);
            this.sequence                   = oneContinuationPacket.Sequence;

            this.continuationPackets        = new MediaContinuationPacket[totalPacketCount - 1];

            if ((oneContinuationPacket.PacketNumber - 1) < this.continuationPackets.Length)
                this.continuationPackets[oneContinuationPacket.PacketNumber - 1]        = oneContinuationPacket;
            else
                throw new ArgumentException("Packet is faulted");
        }

        /// <summary>
        /// A second header is ignored and only reports the current state. A first header must match
        /// the sequence, the sender GUID text and the packet count taken from the continuation, and
        /// pass the length checks. Only then is the buffer allocated, and if every continuation has
        /// already arrived the payload is assembled here.
        /// </summary>
        public bool AddHeaderPacket(MediaHeaderPacket newHeaderPacket)
        {
            if (headerPacket != null)                                                           return hasAllContinuationPackets;

            if (newHeaderPacket == null)                                                        throw new ArgumentException("Header cannot be null");
            if (newHeaderPacket.Sequence != sequence)                                           throw new ArgumentException("Header sequence number mismatch");
            if (newHeaderPacket.SourceGuid != this.SenderGuid)                                  throw new ArgumentException("Header GUID mismatch");
            if (newHeaderPacket.TotalPacketCount != totalPacketCount
                || !HasConsistentLengths(newHeaderPacket))                                      throw new ArgumentException("Header packet count or payload length is faulted");
            
            this.headerPacket               = newHeaderPacket;
            this.mediaInformation           = new MediaInformation((MediaFormat)newHeaderPacket.MediaFormat, (TransferCompression)newHeaderPacket.MediaTransferCompression);
            this.originatingDataLength      = newHeaderPacket.OriginatingDataLength;
            this.completePayloadData        = new byte[headerPacket.TotalPayloadDataLength];

            CheckHasAllSubpackets();

            if (hasAllContinuationPackets)
                ConcatenatePayloadFromSubpackets();

            return hasAllContinuationPackets;
        }

        /// <summary>
        /// Returns true at once when the frame is already complete. Otherwise the packet must carry
        /// this frame's sequence and a number whose slot exists; a repeated number overwrites the
        /// earlier packet. Before the header arrives it returns false without checking
        /// completeness, since the buffer to copy into is allocated only with the header.
        /// </summary>
        public bool AddContinuationPacket(MediaContinuationPacket continuationPacket)
        {
            if(hasAllContinuationPackets)                                                       return hasAllContinuationPackets;

            if (!constructedFromSubpackets)                                                     throw new NotSupportedException("Instance not constructed from subpackets");
            if(!(continuationPacket != null && continuationPacket.Sequence == Sequence
                && continuationPacket.PacketNumber >= 1
                && continuationPacket.PacketNumber - 1 < continuationPackets.Length))           throw new ArgumentException("Segment null, sequence number misnatched or packet number incorrect");

            continuationPackets[continuationPacket.PacketNumber - 1]                            = continuationPacket;

            if(headerPacket == null)                                                            return false;

            CheckHasAllSubpackets();

            if (hasAllContinuationPackets)                   ConcatenatePayloadFromSubpackets();

            return hasAllContinuationPackets;
        }

        /// <summary>
        /// Accepts a header only if the count is from 1 to MaxTotalPacketCount and the total length
        /// is at most MaxTotalPayloadDataLength and no less than the header's own payload. The
        /// remainder must also leave at least one byte per continuation. Example: count 3 and total
        /// 100 with 99 bytes in the header fails, since 2 &gt; 1; with 50 bytes in the header it
        /// passes.
        /// </summary>
        private static bool HasConsistentLengths(MediaHeaderPacket header)
        {
            int HeaderPayloadLength             = header.PayloadData == null ? 0 : header.PayloadData.Length;

            if (header.TotalPacketCount < 1 || header.TotalPayloadDataLength < HeaderPayloadLength
                || header.TotalPacketCount > MaxTotalPacketCount || header.TotalPayloadDataLength > MaxTotalPayloadDataLength)
                return false;

            return header.TotalPacketCount - 1 <= header.TotalPayloadDataLength - HeaderPayloadLength;
        }

        /// <summary>
        /// The frame is complete only when no slot is null.
        /// </summary>
        private void CheckHasAllSubpackets()
        {
            bool HasAll                         = true;

            foreach (MediaContinuationPacket NextContinuation in continuationPackets)
                if (NextContinuation == null)
                {
                    HasAll                      = false;
                    break;
                }

            hasAllContinuationPackets           = HasAll;
        }

        /// <summary>
        /// Copies the header payload to offset 0, which fits because HasConsistentLengths keeps the
        /// total at least that long, then each continuation in slot order. A piece that would
        /// overrun the buffer is not copied but is still counted, so comparing the sum with the
        /// buffer length exposes it. Example: total 100, header 60, continuation 50 leaves room for
        /// only 40, so the sum reaches 110 and the frame is flagged; a 30-byte continuation gives
        /// 90 and is also flagged.
        /// </summary>
        private void ConcatenatePayloadFromSubpackets()
        {
            int CheckPayloadLength              = 0;
            int PayloadOffset                   = 0;

            if (headerPacket.PayloadData != null)
            {
                CheckPayloadLength              += headerPacket.PayloadData.Length;
                Array.Copy(headerPacket.PayloadData, 0, completePayloadData, PayloadOffset, headerPacket.PayloadData.Length);
                PayloadOffset                   += headerPacket.PayloadData.Length;
            }

            for (int i = 0; i < continuationPackets.Length; i++)
                if (continuationPackets[i].PayloadData != null && completePayloadData.Length - PayloadOffset >= continuationPackets[i].PayloadData.Length)
                {
                    Array.Copy(continuationPackets[i].PayloadData, 0, completePayloadData, PayloadOffset, continuationPackets[i].PayloadData.Length);
                    PayloadOffset               += continuationPackets[i].PayloadData.Length;
                    CheckPayloadLength          += continuationPackets[i].PayloadData.Length;
                }
                else if (continuationPackets[i].PayloadData != null)
                    CheckPayloadLength          += continuationPackets[i].PayloadData.Length;

            if (CheckPayloadLength != completePayloadData.Length)                               payloadLengthMismatched     = true;
        }

        /// <summary>
        /// Returns null for a received frame that is still incomplete. For a received complete
        /// frame it returns the stored header and continuations in packet order.
        /// </summary>
        public NetworkPacket[] GetAllTransmissionPackets(int Mtu)
        {
            NetworkPacket[] Result              = null;

            // Splits the payload: the header carries Mtu − 41 bytes and each continuation Mtu −
            // 33. Example: with Mtu 1000 and a 2500-byte payload, the header takes 959 bytes,
            // leaving 1541, which needs ceil(1541 / 967) = 2 continuations of 967 and 574 bytes,
            // so three packets in all.
            if(!constructedFromSubpackets)
            {
                int MaxHeaderPayloadLength      = Mtu - MediaHeaderPacket.HeaderLengthInOctets;
                int MaxContinuationPayloadLength= Mtu - MediaContinuationPacket.HeaderLengthInOctets;

                int RemainingPayloadLength      = completePayloadData.Length - MaxHeaderPayloadLength;
                int ContinuationPacketCount     = (int)Math.Ceiling(RemainingPayloadLength / (MaxContinuationPayloadLength * 1.0));

                byte[] PayloadForHeader;

                // A payload that fits in the header alone gives a single packet, whose payload is
                // the same array as the whole frame, and no continuation slots.
                if (RemainingPayloadLength <= 0)
                {
                    totalPacketCount                        = 1;
                    PayloadForHeader                        = completePayloadData;
                }
                else
                {
                    totalPacketCount                        = 1 + ContinuationPacketCount;
                    PayloadForHeader                        = new byte[MaxHeaderPayloadLength];

                    Array.Copy(completePayloadData, 0, PayloadForHeader, 0, PayloadForHeader.Length);
                }

                Result                                      = new NetworkPacket[totalPacketCount];
                continuationPackets                         = new MediaContinuationPacket[totalPacketCount - 1];

                // totalPacketCount, the header and the slots are rebuilt on every call, because
                // this branch runs again each time for a payload-built instance.
                headerPacket                                = new MediaHeaderPacket(userGuid.ToByteArray(), (short)mediaInformation.Format, (short)mediaInformation.Compression, totalPacketCount, completePayloadData.Length, originatingDataLength, PayloadForHeader, sequence);
                Result[0]                                   = headerPacket;

                for(int i = 1; i < totalPacketCount; i++)
                {
                    // Piece i starts after the header's share plus i − 1 full continuation shares;
                    // the last piece takes whatever remains.
                    int ContinuationByteOffset              = MaxHeaderPayloadLength + (i - 1) * MaxContinuationPayloadLength;

                    int DataLength                          = completePayloadData.Length - ContinuationByteOffset;

                    byte[] ContinuationPayload;

                    if (DataLength < MaxContinuationPayloadLength)
                        ContinuationPayload                 = new byte[DataLength];
                    else
                        ContinuationPayload                 = new byte[MaxContinuationPayloadLength];

                    Array.Copy(completePayloadData, ContinuationByteOffset, ContinuationPayload, 0, ContinuationPayload.Length);

                    MediaContinuationPacket NewPacket       = new MediaContinuationPacket(userGuid.ToByteArray(), i, totalPacketCount, ContinuationPayload, sequence);
                    Result[i]                               = NewPacket;
                    continuationPackets[i-1]                = NewPacket;
                }
            }

            if (constructedFromSubpackets && hasAllContinuationPackets)
            {
                Result                                      = new NetworkPacket[totalPacketCount];
                Result[0]                                   = headerPacket;
                Array.Copy(continuationPackets, 0, Result, 1, continuationPackets.Length);
                }

            return Result;
        }
    }
}
