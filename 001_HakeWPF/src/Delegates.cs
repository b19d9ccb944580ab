/*
 * Handler signatures for the call-center client: a replaced list of connections, measurement bytes
 * with their instrument, and media given either as info plus bytes or as one packet.
 */
namespace Hake_WPF {
    public delegate void ConnectionsUpdated(Hake_WPF.CallCenterReference.ConnectionDto[] newConnections);

    /// <summary>
    /// Also carries a samples-per-second rate beside the raw measurement bytes.
    /// </summary>
    public delegate void MeasurementDataReceivedDelegate(object sender, System.EventArgs e, Hake_WPF.CallCenterReference.MeasurementInstrumentDto instrument, byte[] measurementData, int dataSamplesPerSecond);

    public delegate void TcpMediaDataReceived(object sender, Hake_WPF.CallCenterReference.MediaInformationDto info, byte[] data);

    public delegate void UdpMediaDataReceived(object sender, SimpleUdpMediaClient.Packets.MediaPacket media);
}
