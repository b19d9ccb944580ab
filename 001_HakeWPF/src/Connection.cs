using Microsoft.Maps.MapControl.WPF;
using SimpleUdpMediaClient;
using SimpleUdpMediaClient.Packets;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Hake_WPF {
  /// <summary>
  /// Wraps the duplex WCF service client and the UDP media socket for one user. Connect must
  /// succeed before any other service call, because the client and userConnection are only set
  /// there.
  /// </summary>
  class Connection {
    public delegate void AssigmentUpdated(ObservableCollection<Assignment> newConnections);
    public AsyncReceiver receiver { get; set; }
    /// <summary>
    /// The UDP media server address is fixed here, while the WCF endpoint is passed to Connect.
    /// </summary>
    private const int udpServerPort = 15103;
    private const string udpServerIp = "203.0.113.10";
    private CallCenterReference.WcfCallCenterServiceClient client;
    private string guid;
    private InstanceContext context;
    private CallCenterReference.CallCenterConnectionDto userConnection;
    private CallCenterReference.ConnectionDto currentConnection;
    private CallCenterReference.UserCredentialsDto userCredentialsDto;
    private UdpMediaClientSocket udpSocket;
    public delegate void AssignmentTakenForHandling();
    public event AssigmentUpdated AssigmentUpdatedEvent;     //Event for new connections
    public event AssignmentTakenForHandling AssignmentTakenForHandlingEvent;
    /// <summary>
    /// Packets from the UDP socket are forwarded to this delegate. With no subscriber they are
    /// dropped.
    /// </summary>
    public UdpMediaDataReceived UdpMediaDataReceivedEvent;

    private ObservableCollection<CallCenterReference.ConnectionDto> connectionDtos = new ObservableCollection<CallCenterReference.ConnectionDto>();
    private bool isConnected = false;
    // Guards connectionDtos, which the priority worker and the service callbacks both change.
    private readonly object connectionDtosLock = new object();

    /// <summary>
    /// Helper function to create connection object. See function Connect for starting connection.
    /// </summary>
    /// <param name="username">username</param>
    /// <param name="password">password</param>
    public Connection(string username, string password) {
      userCredentialsDto = new CallCenterReference.UserCredentialsDto();
      userCredentialsDto.UserName = username;
      userCredentialsDto.Password = password;

      //Initializes async receiver
      receiver = new AsyncReceiver();

      //Initializes UDP client to the server
      InitializeUdpClient();
    }

    /// <summary>
    /// Initializes the UDP client
    /// </summary>
    private void InitializeUdpClient() {
      //A hopefully unique GUID scheme is employed for identifying clients
      guid = System.Guid.NewGuid().ToString();

      //The UDP socket must be initialized with the server IP and, port and a client GUID at minimum
      udpSocket = new UdpMediaClientSocket(udpServerIp, udpServerPort, guid);

      //Set up some event listeners
      udpSocket.MediaPacketReceivedEvent += new MediaPacketReceived(UdpMediaPacketReceivedHandler);
      // A UDP failure is only logged. It does not clear isConnected.
      udpSocket.ConnectionFailedEvent += new ConnectionFailed(UdpSocketFailedEventHandler);
    }

    /// <summary>
    /// Forwards media packets received from the UDP socket
    /// </summary>
    private void UdpMediaPacketReceivedHandler(object sender, MediaPacket mediaPacket) {
      if (UdpMediaDataReceivedEvent != null)
        UdpMediaDataReceivedEvent(sender, mediaPacket);
    }

    /// <summary>
    /// This function sets up new WCF service client, sets the callbacks and auth data and connect to the service.
    /// </summary>
    /// <param name="endpointAddress">Servers endpoint address for TCP-connection</param>
    /// <returns>Returns all connections that are currently in the database(loaded after conenction).</returns>
    public ObservableCollection<Assignment> Connect(string endpointAddress) {
      // Remove before add, so that calling Connect again leaves exactly one handler and each
      // update is not delivered twice.
      receiver.ConnectionsUpdatedEvent -= receiver_ConnectionsUpdatedEvent;
      receiver.ConnectionsUpdatedEvent += receiver_ConnectionsUpdatedEvent;
      // The receiver is the callback object for the duplex contract. Service pushes arrive on it
      // and are forwarded through ConnectionsUpdatedEvent.
      this.context = new InstanceContext(receiver);

      // A new client is built on every call. The binding settings must match the service's
      // endpoint configuration, or the channel cannot open.
      client = new CallCenterReference.WcfCallCenterServiceClient(
          context,
          new NetTcpBinding() {
            Security = new NetTcpSecurity() {
              Mode = SecurityMode.None
            }
          },
          new EndpointAddress(new Uri(endpointAddress), new AddressHeader[0]));
      // On any failure the channel is aborted rather than closed, since Close on a faulted channel
      // throws. The method returns an empty list, leaves isConnected false and does not start UDP.
      try {
        userConnection = client.Connect(userCredentialsDto);
      } catch (EndpointNotFoundException enfe) {
        Debug.WriteLine("Not connected: " + enfe.Message);
        client.Abort();
        return new ObservableCollection<Assignment>();
      } catch (Exception ex) {
        Debug.WriteLine("Error in connecting: " + ex.Message);
        client.Abort();
        return new ObservableCollection<Assignment>();
      }

      // userConnection identifies this session and is passed to every later service call.
      Debug.WriteLine("Connected, using guid " + userConnection.ConnectionGuid);

      //Establish the UDP connection for transferring media to the server
      udpSocket.Connect();
      // Set only after the service accepted the credentials and UDP Connect returned.
      isConnected = true;

      // Loads the initial list, which also replaces the local connectionDtos.
      return GetAllConnections();
    }

    /// <summary>
    /// Sends UDP packet to the server
    /// </summary>
    /// <param name="mediaInfo">Information about the packet that the receiver needs to process it, which in this case is the guid of us (the sender)</param>
    /// <param name="data">The media that is carried to the receiver, please see MediaProcessing namespace for conversion and compression of the media</param>
    /// <returns>If the delivery was dn successful or not, i.e if the packer was actually sent or not</returns>
    public bool UdpSendMedia(MediaInformation mediaInfo, byte[] data, int originalLength) {
      // A false return means the packet was not sent.
      if (udpSocket != null)
        return udpSocket.SendMedia(mediaInfo, data, originalLength);
      return false;
    }

    /// <summary>
    /// Called in case the UDP connection fails
    /// </summary>
    /// <param name="sender"></param>
    private void UdpSocketFailedEventHandler(object sender) {
      Debug.WriteLine("Udp socket has failed");
    }

    /// <summary>
    /// Changes users personal priority
    /// </summary>
    /// <param name="assignment">Assigment that priority is to be changed</param>
    /// <param name="priority">Priority level where user wants to set it</param>
    public void ChangePriority(Assignment assignment, Assignment.priorities priority) {
      // The service call runs on its own thread so it does not block the caller. The priority is
      // applied to currentConnection, not to the assignment argument.
      Thread changePrioThread = new Thread(new ParameterizedThreadStart(ChangePriorityThread));
      changePrioThread.Start(priority);
    }

    //BackgroundWorker for changing priority
    private void ChangePriorityThread(object priority) {
      // Does nothing until an assignment has been taken for processing.
      if (currentConnection == null)
        return;
      // Converts through int, so Assignment.priorities and ConnectionPriorityDto must keep the
      // same numeric values.
      currentConnection.ConnectionPriority = (CallCenterReference.ConnectionPriorityDto)(int)priority;
      // The local list is updated before the service call, so it shows the new priority even if
      // the call then fails.
      UpdateConnectionsList(new CallCenterReference.ConnectionDto[] { currentConnection });
      try {
        client.SetConnectionPriority(userConnection, currentConnection);
      } catch (Exception ex) {
        Debug.WriteLine("Error in changing priority: " + ex.Message);
      }
    }

    //Received updated connects from Service via the async receiver handler
    private void receiver_ConnectionsUpdatedEvent(CallCenterReference.ConnectionDto[] newConnections) {
      // Merges into the local list first. Subscribers receive only the changed connections, not
      // the full list.
      UpdateConnectionsList(newConnections);
      Debug.WriteLine("ReceivedUpdate");
      if (AssigmentUpdatedEvent != null)
        AssigmentUpdatedEvent(ConvertConnectionsToAssigments(newConnections));
    }

    /// <summary>
    /// Updates connections list
    /// </summary>
    /// <param name="newConnections">List of connections to replace the current list</param>
    private void UpdateConnectionsList(CallCenterReference.ConnectionDto[] newConnections) {
      // The lock body is the whole foreach, so each batch is merged atomically.
      lock (connectionDtosLock)
      foreach (CallCenterReference.ConnectionDto connect in newConnections) {
        // Only the first DTO whose GUID contains the incoming GUID is replaced.
        CallCenterReference.ConnectionDto oldConnectDto = connectionDtos.FirstOrDefault(con => con.ConnectionGuid.Contains(connect.ConnectionGuid));
        if (oldConnectDto != null) {
          int index = connectionDtos.IndexOf(oldConnectDto);
          // The old item shifts to index + 1 after the insert and is removed there, so the
          // replacement keeps its position. For example, an old item at 2 is replaced with the new
          // one at 2, and the old one, now at 3, is removed.
          connectionDtos.Insert(index, connect);
          connectionDtos.RemoveAt(index + 1);
        } else {
          // GUIDs not seen before are appended.
          connectionDtos.Add(connect);
        }
      }
    }

    /// <summary>
    /// Converts connections (connectionDtos from serivice) to assignments that are shown to the user(and how they arrays can be dynamically binded to).
    /// </summary>
    /// <param name="Connections"></param>
    /// <returns></returns>
    public ObservableCollection<Assignment> ConvertConnectionsToAssigments(CallCenterReference.ConnectionDto[] Connections) {
      // Builds a new collection on each call. Nothing is cached between calls.
      ObservableCollection<Assignment> assignments = new ObservableCollection<Assignment>();
      foreach (CallCenterReference.ConnectionDto con in Connections) {
        //Take one most recent location from device and point based locations if they exist.
        CallCenterReference.LocationInformationDto deviceLocationInformation = null;
        CallCenterReference.LocationInformationDto pointBasedLocationInformation = null;
        try {
          // Newest location that is not user-specified. When there is none, First throws, the
          // exception is caught and the value stays null.
          deviceLocationInformation = con.LocationInformation
            .OrderByDescending(x => x.AcquisitionTime)
            .First(x => x.LocationType != CallCenterReference.LocationTypeDto.UserSpecified);
        } catch (InvalidOperationException ioe) {
          Debug.WriteLine("There was no location on connectiondto: " + ioe.Message);
        } catch (Exception e) {
          Debug.WriteLine("Error: " + e.Message);
        }
        try {
          // Newest user-specified location. Any failure leaves it null without logging.
          pointBasedLocationInformation = con.LocationInformation
            .OrderByDescending(x => x.AcquisitionTime)
            .First(x => x.LocationType == CallCenterReference.LocationTypeDto.UserSpecified);
        } catch (Exception) {
        }

        CallCenterReference.MobileDeviceInformationDto deviceInfo;
        try {
          // An empty device array yields a default DTO instead of failing.
          deviceInfo = con.MobileDeviceInformation[0];
        } catch (IndexOutOfRangeException) {
          deviceInfo = new CallCenterReference.MobileDeviceInformationDto();
        }

        // The displayed location prefers the device location and falls back to the user-specified
        // one. Accuracy and acquisition time come only from the device location: they are 0 and
        // MinValue when there is none, even if a user-specified point exists. Pushpins can hold
        // null entries for missing locations. The state and priority casts rely on matching enum
        // values.
        assignments.Add(new Assignment(con.ConnectionGuid, con.ArrivalTime, (Assignment.priorities)con.ConnectionPriority, (Assignment.States)con.ConnectionState, deviceLocationInformation == null ? pointBasedLocationInformation : deviceLocationInformation) {
          DeviceInfo = deviceInfo,
          NoSound = con.RequestedNoSound,
          TextMessages = new ObservableCollection<CallCenterReference.TextMessageDto>(con.TextMessages.OrderBy(message => message.TimeStamp)),
          PersonalInfo = con.PersonalInformation,
          LocationAccuracyMeters = deviceLocationInformation?.AccuracyMeters ?? 0,
          LocationAcquisitionTime = deviceLocationInformation?.AcquisitionTime ?? DateTimeOffset.MinValue,
          ClientConnected = !con.clientDisconnected,
          Pushpins = new ObservableCollection<Pushpin>()
          {
            deviceLocationInformation == null ? null: new Pushpin()
            {
              Location = new Location(deviceLocationInformation.Latitude, deviceLocationInformation.Longitude),
              ToolTip = deviceLocationInformation.AcquisitionTime + "\nTarkkuus: " + deviceLocationInformation.AccuracyMeters + " m"
            },
            pointBasedLocationInformation == null ? null: new Pushpin()
            {
              Location = new Location(pointBasedLocationInformation.Latitude, pointBasedLocationInformation.Longitude),
              Background = Brushes.LightGreen,
              ToolTip = pointBasedLocationInformation.AcquisitionTime + "\nTarkkuus: " + pointBasedLocationInformation.AccuracyMeters + " m"
            }
        },
          EmergencyType = con.EmergencyType != null ? con.EmergencyType.TypeName : ""
        });
      }
      return assignments;

    }

    /// <summary>
    /// Runs on the caller's thread. It is ignored while no assignment is being handled.
    /// </summary>
    public void RequestAction(CallCenterReference.RemoteActionDto action) {
      if (currentConnection == null) return;
      try {
        client.RequestRemoteAction(userConnection, currentConnection, action);
      } catch (Exception ex) {
        Debug.WriteLine("Error in requesting action: " + ex.Message);
      }
    }

    public void RequestMeasurementData(CallCenterReference.MeasurementInstrumentDto instrument) {
      if (currentConnection == null) return;
      try {
        // The task is not awaited, so this catch sees only exceptions thrown before the task is
        // returned.
        client.RequestStartMeasurementAsync(userConnection, currentConnection, instrument);
      } catch (Exception ex) {
        Debug.WriteLine("Error in requesting measurement start: " + ex.Message);
      }
    }


    public void CancelMeasurementData(CallCenterReference.MeasurementInstrumentDto instrument) {
      if (currentConnection == null) return;
      try {
        client.RequestStopMeasurementAsync(userConnection, currentConnection, instrument);
      } catch (Exception ex) {
        Debug.WriteLine("Error in requesting action: " + ex.Message);
      }
    }


    /// <summary>
    /// Reflects the last Connect, Reconnect or Disconnect result, not the live channel state.
    /// </summary>
    public bool IsConnected() {
      return this.isConnected;
    }

    /// <summary>
    /// Gets all connection from service.
    /// </summary>
    /// <returns>All connections from service or empty observablecollection if nothing is there</returns>
    public ObservableCollection<Assignment> GetAllConnections() {
      try {
        // Replaces the whole local list with a fresh collection, discarding updates that were
        // merged before.
        CallCenterReference.ConnectionDto[] connections = client.GetActiveConnections(userConnection);
        lock (connectionDtosLock)
          connectionDtos = new ObservableCollection<CallCenterReference.ConnectionDto>(connections);

        return ConvertConnectionsToAssigments(connections);
      } catch (Exception ex) {
        Debug.WriteLine("Error in geting alla connections: " + ex.Message);
      }
      // On failure the local list is left unchanged and an empty collection is returned.
      return new ObservableCollection<Assignment>();
    }
    /// <summary>
    /// Reconnects handler after connection has been lost.
    /// </summary>
    /// <returns>True if reconnect is succesful</returns>
    public bool Reconnect() {
      try {
        // Reuses the session from the last Connect on the same client. isConnected is set only on
        // success, and a failure does not clear it.
        client.Reconnect(userConnection);
        isConnected = true;
      } catch (Exception ex) {
        Debug.WriteLine("Error in reconnect: " + ex.Message);
        return false;
      }
      return true;
    }

    /// <summary>
    ///     Disconnects handler from service and closes connection.
    /// </summary>
    /// <returns>True if disconnection succesful</returns>
    public bool Disconnect() {
      // The service is told first, then the channel is closed, then UDP stops.
      try {
        client.Disconnect(userConnection);
        client.Close();
        udpSocket.Disconnect();
        isConnected = false;
      } catch (Exception ex) {
        Debug.WriteLine("Error in disconnect: " + ex.Message);
        udpSocket.Disconnect();
        // The channel may be faulted at this point, so it is aborted instead of closed. The
        // handler is marked disconnected even on failure.
        client?.Abort();
        isConnected = false;
        return false;
      }
      return true;
    }

    /// <summary>
    /// Takes an units connection listing for processing, i.e moves an assignment to the "Väliaikaisesti
    /// hallinnassa"-bin. Notifies the server to remove this connection from the active ones and sends a
    /// request for close notifications.
    /// </summary>
    /// <param name="assignment">The assignment (=connection) that will be taken out for processing</param>
    public void ProcessAssignment(object assignment) {
      // The argument must be an Assignment whose Guid is present in the local list. Otherwise
      // nothing happens.
      CallCenterReference.ConnectionDto connect = connectionDtos.FirstOrDefault(con => con.ConnectionGuid.Contains((assignment as Assignment).Guid));
      if (connect == null) return;
      try {
        // The server must accept the handover before media routing is set up. currentConnection
        // changes only if all three calls succeed.
        client.OpenConnectionForProcessing(userConnection, connect);
        // Routing is requested in both directions, us to the unit and the unit to us. True enables
        // it, and UnProcessAssignment sends false.
        udpSocket.SendRoutingRequest(guid, connect.ConnectionGuid, true);
        udpSocket.SendRoutingRequest(connect.ConnectionGuid, guid, true);
        currentConnection = connect;
        // Raised only after currentConnection points to the taken assignment.
        if (AssignmentTakenForHandlingEvent != null)
          AssignmentTakenForHandlingEvent();
      } catch (TimeoutException te) {
        Debug.WriteLine("Timed out in processasiggment: " + te.Message);
      } catch (Exception ex) {
        Debug.WriteLine("Error in processing assignment: " + ex.Message);
      }
    }

    /// <summary>
    /// Sends text message via synchronization background thread to the current connection.
    /// </summary>
    /// <param name="message">A string that is sent to the current connection</param>
    public void SendTextMessage(string message) {
      // Each message gets its own thread, so messages sent in quick succession are not guaranteed
      // to arrive in order.
      Thread sendMessageThread = new Thread(new ParameterizedThreadStart(SendMessage));
      sendMessageThread.Start(message);
    }

    //BackgroundWorker for sending textmessage from sennder specified parameter
    private void SendMessage(object message) {
      try {
        client.SendTextMessage(userConnection, currentConnection, new CallCenterReference.TextMessageDto() {
          Content = (string)message
        });
      } catch (Exception ex) {
        Debug.WriteLine("Error in sending text message: " + ex.Message);
      }
    }

    /// <summary>
    /// Takes an units connection listing from processing, i.e moves an assignment to the "Käynnissä"-bin.
    /// </summary>
    /// <param name="assignment">The assignment (=connection) that will be taken from processing</param>
    internal void UnProcessAssignment(object assignment) {
      // This mirrors ProcessAssignment: the server is notified, both routes are removed and
      // currentConnection is cleared.
      CallCenterReference.ConnectionDto connect = connectionDtos.FirstOrDefault(con => con.ConnectionGuid.Contains((assignment as Assignment).Guid));
      if (connect == null) return;
      try {
        client.MarkProcessedCloseConnection(userConnection, connect);
        udpSocket.SendRoutingRequest(guid, connect.ConnectionGuid, false);
        udpSocket.SendRoutingRequest(connect.ConnectionGuid, guid, false);
        currentConnection = null;

      } catch (TimeoutException te) {
        Debug.WriteLine("Timed out in unprocess assigment: " + te.Message);
      } catch (FaultException fe) {
        Debug.WriteLine(fe.Message);
      } catch (Exception ex) {
        Debug.WriteLine("Error in unprocessing assignment: " + ex.Message);
      }
    }
    /// <summary>
    /// Request audio and video via background thread to the current connection.
    /// </summary>
    public void RequestAudioVideoMedia() {
      Thread requestAudioVideoThread = new Thread(new ParameterizedThreadStart(RequestAudioVideoMediaThread));
      // Passes audioOnly = false, which enables audio and picture.
      requestAudioVideoThread.Start(false);
    }

    /// <summary>
    /// Request audio only via background thread to the current connection.
    /// </summary>
    public void RequestAudioMedia() {
      Thread requestAudioThread = new Thread(new ParameterizedThreadStart(RequestAudioVideoMediaThread));
      // Passes audioOnly = true, which enables audio only.
      requestAudioThread.Start(true);
    }

    //BackgroundWorker for sending request for audio and video or optional video only
    private void RequestAudioVideoMediaThread(object audioOnly) {
      CallCenterReference.MediaConfigurationDto mediaDto = new CallCenterReference.MediaConfigurationDto();
      mediaDto.AudioCompressionQuality = 4;
      mediaDto.EnableAudio = true;
      // The assignment inside the condition sets EnablePicture to !audioOnly. Picture settings are
      // filled only when the picture is enabled and otherwise keep the DTO defaults.
      if (mediaDto.EnablePicture = !(bool)audioOnly) {
        mediaDto.PictureCompressionQuality = 30;
        mediaDto.PictureFps = 2;
        mediaDto.PictureResolution = 3;
      }

      try {
        client.RequestMediaUpstreaming(userConnection, currentConnection, mediaDto);
      } catch (Exception ex) {
        Debug.WriteLine("Error in requesting mediaupstream: " + ex.Message);
      }
    }

    /// <summary>
    /// Cancels all media via background thread to the current connection.
    /// </summary>
    public void CancelAudioVideoMedia() {
      Thread cancelAudioVideoThread = new Thread(new ParameterizedThreadStart(CancelAudioVideoMediaThread));
      // Passes onlyPicture = false, which turns off both audio and picture.
      cancelAudioVideoThread.Start(false);
    }

    /// <summary>
    /// Cancels only picture via background thread to the current connection.
    /// </summary>
    public void CancelOnlyPicture() {
      Thread cancelAudioVideoThread = new Thread(new ParameterizedThreadStart(CancelAudioVideoMediaThread));
      // Passes onlyPicture = true, which keeps audio and stops the picture.
      cancelAudioVideoThread.Start(true);
    }

    //BackgroundWorker for sending request for cancelling audio and video or optional picture only
    private void CancelAudioVideoMediaThread(object onlyPicture) {
      CallCenterReference.MediaConfigurationDto mediaDto = new CallCenterReference.MediaConfigurationDto();
      // Audio stays enabled only when cancelling just the picture. Failures are ignored.
      mediaDto.EnableAudio = (bool)onlyPicture;
      mediaDto.EnablePicture = false;
      try {
        client.RequestMediaUpstreaming(userConnection, currentConnection, mediaDto);
      } catch (Exception) {
      }
    }

    /// <summary>
    /// Awaited, so unlike the other calls any fault reaches the caller.
    /// </summary>
    public async Task PingAsync(int pingSequence) {
      await client.PingAsync(pingSequence);
    }
  }
}
