using Hake_WPF.CallCenterReference;
using System;
using System.Diagnostics;

namespace Hake_WPF
{
    /// <summary>
    /// Listens for callback messages from the call center server to handle updates call center session changes.
    /// </summary>
    internal class AsyncReceiver : IWcfCallCenterServiceCallback
    {
        /// <summary>
        /// Enables sharing of media and measurement data messages received directly from the server connections.
        /// </summary>
        public TcpMediaDataReceived TcpMediaDataReceivedEvent;
        public MeasurementDataReceivedDelegate MeasurementDataReceivedEvent;

        /// <summary>
        /// Aggregated event listener container to enable sharing of active and inactive connection mesages.
        /// </summary>
        public event ConnectionsUpdated ConnectionsUpdatedEvent;

        /// <summary>
        /// Server callback to notify client of connection change messages by sharing the new and currently updated connection states.
        /// </summary>
        /// <param name="updatedConnections">Array containing all currently updated connections. The state within each connection determines if the connection is still active or inactive.</param>
        public void ActiveConnectionsUpdated(ConnectionDto[] updatedConnections)
        {
            // Enable any sected updated connection messages.
            if (ConnectionsUpdatedEvent != null)
                ConnectionsUpdatedEvent(updatedConnections);
            
            // Console log.
            foreach (ConnectionDto c in updatedConnections)
            {
                Debug.WriteLine("Connection updated:" + c.ArrivalTime.ToShortTimeString() + " " + c.ConnectionGuid + " " + c.ConnectionState.ToString());
            }
        }

        /// <summary>
        /// Server callback to notify client of audio or video message by sharing the new image or audio data.
        /// </summary>
        public void AudioVideoReceived(string sourceGuid, MediaInformationDto mediaInfo, byte[] mediaData)
        {
            // Enable audio and image messages.
            if (TcpMediaDataReceivedEvent != null)
                TcpMediaDataReceivedEvent(this, mediaInfo, mediaData);

        }

        /// <summary>
        /// Server callback to notify client of any other data sent from the patient or affilicates of the patient.
        /// </summary>
        /// <param name="sourceGuid">Source of the message. Usually patients.</param>
        /// <param name="instrument">Info of measurement instrument sending the message.</param>
        /// <param name="measurementData">Byte formatted measurement data.</param>
        public void MeasurementDataReceived(string sourceGuid, MeasurementInstrumentDto instrument, byte[] measurementData)
        {
            if (MeasurementDataReceivedEvent != null)
                MeasurementDataReceivedEvent(this, EventArgs.Empty, instrument, measurementData, instrument.DataSamplesPerSecond);

            // Concatenating a byte array logs only its type name, not its contents.
            Debug.WriteLine("MeasurementData received: " + instrument.DeviceType + " " + measurementData);
        }
    }
}
