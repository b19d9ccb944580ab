namespace SimpleUdpMediaClient.Packets
{
    /// <summary>
    /// basic network packet interface
    /// implemented by MediaPacket,Control-, Request-, Response Packets
    /// </summary>
    public interface NetworkPacket
    {
        /// <summary>
        /// Serializes using the given sequence in place of the packet's own.
        /// </summary>
        byte[] GetBytes(long sequence);
        byte[] GetBytes();
        void FromBytes(byte[] packetBytes);
    }
}
