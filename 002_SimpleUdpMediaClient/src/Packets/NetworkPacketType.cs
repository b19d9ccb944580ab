namespace SimpleUdpMediaClient.Packets
{
    /// <summary>
    /// Kind of a datagram, read from its first byte: the PacketId of each packet class.
    /// </summary>
    public enum NetworkPacketType : byte
    {
        TypeMediaHeader                     = MediaHeaderPacket.PacketId,
        TypeMediaContinuation               = MediaContinuationPacket.PacketId,
        TypeRequestResponseControl          = ControlPacket.PacketId,
        TypePingResponse                    = PingPacket.PacketId
    }
}
