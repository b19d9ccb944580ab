using SimpleUdpMediaClient.Packets;

namespace SimpleUdpMediaClient
{
    /// <summary>
    /// Raised when the connection has failed and the session is faulted.
    /// </summary>
    public delegate void ConnectionFailed(object sender);

    /// <summary>
    /// Raised when a control packet was received from the server.
    /// </summary>
    public delegate void ControlPacketReceived(object sender, ControlPacket c);

    /// <summary>
    /// Raised when a complete media packet was received.
    /// </summary>
    public delegate void MediaPacketReceived(object sender, MediaPacket p);

    /// <summary>
    /// Raised when ping responses lag behind or pings cannot be queued.
    /// </summary>
    public delegate void SuspectedConnectionProblem(object sender);
}
