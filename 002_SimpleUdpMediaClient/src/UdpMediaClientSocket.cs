using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SimpleUdpMediaClient.Collections;
using SimpleUdpMediaClient.Packets;

namespace SimpleUdpMediaClient
{
    /// <summary>
    /// UDP Connection session:
    /// Asynchronously outgoing "MediaPacket".
    /// Asynchronously reports incoming "MediaPacket"
    /// </summary>
    public class UdpMediaClientSocket
    {
        #region Synchronized data structures
        /// <summary>
        /// Holds every datagram waiting for the socket: control requests, ping requests and
        /// replies, and the media fragments split out by OutgoingMediaParseLoop. It is bounded at
        /// 40, so Offer can fail when it is full.
        /// </summary>
        private BlockingQueue<NetworkPacket> outgoingPacketQueue;
        private BlockingQueue<MediaPacket> outgoingMediaQueue;

        /// <summary>
        /// Partly rebuilt incoming frames, keyed by media sequence. The receive callback and
        /// IncomingMediaDictionaryCleanup touch it without taking operationLock.
        /// </summary>
        private Dictionary<long, MediaPacket> incomingMediaDictionary;
        private BlockingQueue<MediaPacket> incomingMediaQueue;
        #endregion
        #region Public Events
        public MediaPacketReceived MediaPacketReceivedEvent;
        public ControlPacketReceived ControlPacketReceivedEvent;
        public SuspectedConnectionProblem SuspectedConnectionProblemEvent;
        public ConnectionFailed ConnectionFailedEvent;
        #endregion
        #region Private Variables
        private string guid;
        private Socket socket;
        private long controlSequence;
        private long mediaSequence;
        private long pingSequence;
        /// <summary>
        /// Upper bound on partly rebuilt frames kept at once. Cleanup runs only once the count
        /// reaches this value.
        /// </summary>
        private int incomingMediaListSizeLimit = 15;
        private int mtu = 1024;
        private int receiveBufferLength = 4096;
        private int socketTimeoutMilliseconds = 1000;
        private string address = "127.0.0.1";
        private bool localPortSet = false;
        private int localPort = 8901;
        private int remotePort = 15103;
        private int pingIntervalMilliSeconds = 2000;
        private int pingWarningWindowSize = 30;
        private int consecutivePingSendFailureCount = 0;
        private int consecutivePingWarningCountLimit = 10;
        private int consecutivePingLostCountLimit = 10;
        /// <summary>
        /// Sequences start at 1. Incoming media or ping packets whose sequence is below this are
        /// dropped.
        /// </summary>
        private long minSequence = 1;
        private long lastPingResponseSequence = 0;
        private long lastIncomingMediaSequence = 0;
        /// <summary>
        /// Frames older than the newest completed frame by more than this are dropped during
        /// cleanup. With a newest frame of 20, frames 13 and below go.
        /// </summary>
        private long mediaSequenceExpungeTreshold = 6;
        private bool faulted = false;
        private bool enabled = false;
        /// <summary>
        /// Media sequence is reset only on the first Connect, so a reconnect goes on numbering
        /// frames where the last session stopped.
        /// </summary>
        private bool coldStart = true;
        #endregion
        #region Event Synchronization and Async Operations
        private ManualResetEvent socketSendDone;
        private ManualResetEvent socketReceiveDone;

        private SocketAsyncEventArgs socketSendEventArgs;
        private SocketAsyncEventArgs socketReceiveEventArgs;

        private Thread receiverThread;
        private Thread sendThread;
        private Thread outgoingParserThread;
        private Thread incomingMediaPublishThread;
        private Timer pingTimer;
        private object operationLock;
        #endregion
        #region Public Properties
        /// <summary>
        /// Socket timeout in milliseconds
        /// </summary>
        public int SocketTimeoutMilliseconds
        {
            get
            {
                return socketTimeoutMilliseconds;
            }
            set
            {
                socketTimeoutMilliseconds = value;
            }
        }
        /// <summary>
        /// Regarding the currently used instance of UdpMediaClientSocket
        /// you can check if this instance is already faulted.
        /// The consumer must deal with this fact and create a new
        /// UdpMediaClientSocket object.
        /// </summary>
        public bool IsFaulted
        {
            get
            {
                return faulted;
            }
        }
        /// <summary>
        /// Regarding the currently used instance of UdpMediaClientSocket
        /// you can check if this instance is already enabled.
        /// isFaulted == true => isEnabled == false
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return enabled;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Starts the async send-receive threads provided 
        /// the server ip address and port.
        /// </summary>
        /// <param name="serverIpAddress">The ip address of the remote server</param>
        /// <param name="serverPort">The port of the remote server</param>
        /// <param name="localPort">The port of our local socket</param>
        /// <param name="clientGuid">A ASCII string representing this client</param>
        /// <param name="networkMtu">Max transfer unit in bytes</param>
        /// <param name="timeOutMillis">Max time span for wating for a single send async operation</param>
        public UdpMediaClientSocket(string serverIpAddress, int serverPort, int localPort, string clientGuid, int networkMtu, int timeOutMillis)
            : this(serverIpAddress, serverPort, localPort, clientGuid, networkMtu)
        {
            socketTimeoutMilliseconds = timeOutMillis;
        }

        /// <summary>
        /// Starts the async send-receive threads provided 
        /// the server ip address and port.
        /// </summary>
        /// <param name="serverIpAddress">The ip address of the remote server</param>
        /// <param name="serverPort">The port of the remote server</param>
        /// <param name="localPort">The port of our local socket</param>
        /// <param name="clientGuid">A ASCII string representing this client</param>
        /// <param name="networkMtu">Max transfer unit in bytes</param>
        public UdpMediaClientSocket(string serverIpAddress, int serverPort, int localPort, string clientGuid, int networkMtu) : this(serverIpAddress, serverPort, clientGuid, networkMtu)
        {
            this.localPort = localPort;
            localPortSet = true;
        }

        /// <summary>
        /// Starts the async send-receive threads provided 
        /// the server ip address and port.
        /// </summary>
        /// <param name="serverIpAddress">The ip address of the remote server</param>
        /// <param name="serverPort">The port of the remote server</param>
        /// <param name="clientGuid">A ASCII string representing this client</param>
        /// <param name="networkMtu">Max transfer unit in bytes</param>
        public UdpMediaClientSocket(string serverIpAddress, int serverPort, string clientGuid, int networkMtu) : this(serverIpAddress, serverPort, clientGuid)
        {
            mtu = networkMtu;
        }

        /// <summary>
        /// Starts the async send-receive threads provided 
        /// the server ip address and port.
        /// </summary>
        /// <param name="serverIpAddress">The ip address of the remote server</param>
        /// <param name="serverPort">The port of the remote server</param>
        /// <param name="clientGuid">A ASCII string representing this client</param>
        public UdpMediaClientSocket(string serverIpAddress, int serverPort, string clientGuid)
        {
            address = serverIpAddress;
            remotePort = serverPort;
            guid = clientGuid;

            operationLock = new object();
        }
        #endregion
        #region Public Connnection Lifecycle
        /// <summary>
        /// Gracefully disconnects from endpoint.
        /// All async threads are halted, sockets are disposed.
        /// </summary>
        public void Disconnect()
        {
            Disable();
        }

        /// <summary>
        /// Starts the async send-receive threads provided 
        /// the server ip address and port.
        /// </summary>
        public void Connect()
        {
            // All public entry points and Disable share this lock, so Connect cannot run while
            // another thread is halfway through a disable.
            Monitor.Enter(operationLock);
            try
            {
                if (!enabled)
                {
                    // Queues, events and event args are made before the socket and threads,
                    // because the loops read them as soon as they start.
                    InitializeVariables();
                    InitializeUnderlayingSocket();
                    SetActive();
                }
            }
            finally
            {
                Monitor.Exit(operationLock);
            }
        }
        #endregion
        #region Public Functions
        /// <summary>
        /// Sends an Media (e.g. Jpeg Image, H264 Frame, Speex Frame, Wav PCM buffer) packet
        /// to the remote communication endpoint.
        /// </summary>
        /// <param name="mediaInfo">Indicating bitrate, sample rate, format, lenght, compression type</param>
        /// <param name="mediaData">Raw compression unprocessed media buffer</param>
        /// <param name="mediaOriginalLength">In case it has been compressed, the size of the media after decompression.</param>
        /// <returns>True if the connection is enable && not faulted. True an object of type "Packets.MediaPacket" was enqueued to "outgoingMediaQueue". False otherwise.</returns>
        public bool SendMedia(MediaInformation mediaInfo, byte[] mediaData, int mediaOriginalLength)
        {
            if (mediaInfo == null || mediaData == null || mediaData.Length == 0 || mediaData.Length > MediaPacket.MaxTotalPayloadDataLength)
                return false;
            Monitor.Enter(operationLock);
            try
            {
                if (faulted || !enabled)
                    return false;
                var m = new MediaPacket(mediaInfo, mediaData, guid, mediaOriginalLength);
                // Offer returns false when the 10-slot media queue is full. The frame is then
                // dropped, not blocked.
                return outgoingMediaQueue.Offer(m);
            }
            finally
            {
                Monitor.Exit(operationLock);
            }
        }

        /// <summary>
        /// Sends a "start routing"/"stop routing" between send/receive
        /// peers to the server
        /// </summary>
        /// <param name="fromGuid">From guid (our guid, for now)</param>
        /// <param name="toGuid">Guid of our peer</param>
        /// <param name="enableRouting">True for "start routing", false for "stop routing"</param>
        public bool SendRoutingRequest(string fromGuid, string toGuid, bool enableRouting)
        {
            if (fromGuid == null || toGuid == null  || fromGuid.Length <= 0 || toGuid.Length <= 0)
                return false;
            Monitor.Enter(operationLock);
            try
            {
                if (faulted || !enabled)
                    return false;
                var type = ControlPacket.CommandType.RequestEnableRouting;
                if(!enableRouting)
                    type = ControlPacket.CommandType.RequestDisableRouting;
                // The control sequence moves on only when the packet was queued, so a rejected
                // request reuses its number on the next call.
                var success = outgoingPacketQueue.Offer(new ControlPacket(fromGuid, toGuid, type, controlSequence));
                if (success)
                    ++controlSequence;
                return success;
            }
            finally
            {
                Monitor.Exit(operationLock);
            }
        }

        /// <summary>
        /// Closes all connections.
        /// Halts send, recieve, parse, final callbacls async threads.
        /// Disposes the socket object.
        /// </summary>
        private void Disable()
        {
            Monitor.Enter(operationLock);
            try
            {
                if (enabled)
                {
                    // The flag is cleared first, so the loops and the ping timer see the session
                    // as off while the threads are still being stopped.
                    enabled = false;

                    // Handlers are detached before the socket is disposed, so the pending async
                    // operations that fail on dispose do not call back into Disable.
                    socketReceiveEventArgs.Completed -= ReceiveFinishedHandler;
                    socketSendEventArgs.Completed -= SendFinishedHandler;

                    pingTimer.Dispose();

                    // Abort is tried on each thread on its own, so one failure does not keep the
                    // others or the socket disposal from running. Disable may be called from one
                    // of these threads, which aborts itself last of all.
                    try { if (outgoingParserThread != null) outgoingParserThread.Abort(); }
                    catch (Exception) { }
                    try { if (incomingMediaPublishThread != null) incomingMediaPublishThread.Abort(); }
                    catch (Exception) { }
                    try { if (receiverThread != null) receiverThread.Abort(); }
                    catch (Exception) { }
                    try { if (sendThread != null) sendThread.Abort(); }
                    catch (Exception) { }

                    if (socket != null) socket.Dispose();
                }
            }
            finally
            {
                Monitor.Exit(operationLock);
            }
        }

        /// <summary>
        /// Initializes the private variables.
        /// Sequences, queues, synchronization events and
        /// socket event args are created anew on every connect.
        /// </summary>
        private void InitializeVariables()
        {
            // Ping and control sequences restart on every connect, and the ping threshold check
            // relies on pingSequence staying in step with lastPingResponseSequence.
            pingSequence = minSequence;
            lastPingResponseSequence = minSequence - 1;
            if (coldStart)
                mediaSequence = minSequence;
            controlSequence = minSequence;
            faulted = false;
            enabled = true;
            coldStart = false;

            outgoingPacketQueue = new BlockingQueue<NetworkPacket>(40);
            outgoingMediaQueue = new BlockingQueue<MediaPacket>(10);
            incomingMediaQueue = new BlockingQueue<MediaPacket>(10);
            incomingMediaDictionary = new Dictionary<long, MediaPacket>();

            socketSendDone = new ManualResetEvent(false);
            socketReceiveDone = new ManualResetEvent(false);

            InitializeNewSocketReceiveEventArgs();
            InitializeNewSocketSendEventArgs();
        }

        /// <summary>
        /// Starts the worker threads and the ping timer.
        /// </summary>
        private void SetActive()
        {
            receiverThread = new Thread(SocketReceiveLoop);
            incomingMediaPublishThread = new Thread(IncomingMediaPublishLoop);
            sendThread = new Thread(SocketSendLoop);
            outgoingParserThread = new Thread(OutgoingMediaParseLoop);

            receiverThread.Start();
            incomingMediaPublishThread.Start();
            sendThread.Start();
            outgoingParserThread.Start();

            // The first ping goes after 500 ms, then one every pingIntervalMilliSeconds.
            pingTimer = new Timer(SendPingEventHandler, null, 500, pingIntervalMilliSeconds);
        }

        private void InitializeNewSocketSendEventArgs()
        {
            // The old args are detached before being replaced, so a late completion of a timed-out
            // send does not signal the new wait.
            if (socketSendEventArgs != null)
                socketSendEventArgs.Completed -= SendFinishedHandler;
            socketSendEventArgs = new SocketAsyncEventArgs();
            socketSendEventArgs.RemoteEndPoint = new IPEndPoint(IPAddress.Parse(address), remotePort);
            socketSendEventArgs.Completed += SendFinishedHandler;
        }

        private void InitializeNewSocketReceiveEventArgs()
        {
            if (socketReceiveEventArgs != null)
                socketReceiveEventArgs.Completed -= ReceiveFinishedHandler;
            socketReceiveEventArgs = new SocketAsyncEventArgs();
            // On receive this is only a placeholder. ReceiveFromAsync overwrites it with the
            // sender, which the ping reply check reads.
            socketReceiveEventArgs.RemoteEndPoint = new IPEndPoint(IPAddress.Any, remotePort);
            socketReceiveEventArgs.SetBuffer(new byte[receiveBufferLength], 0, receiveBufferLength);
            socketReceiveEventArgs.Completed += ReceiveFinishedHandler;
        }

        private void InitializeUnderlayingSocket()
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            if (localPortSet)
                socket.Bind(new IPEndPoint(IPAddress.Any, localPort));
            else
            {
                // Port 0 lets the OS choose a free port. The chosen port is read back and stored.
                socket.Bind(new IPEndPoint(IPAddress.Any, 0));
                localPort = ((IPEndPoint)socket.LocalEndPoint).Port;
            }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// The final callback of the underlaying higher-level UDP socket.
        /// Called when an asynchronous dispatching of outgoing packets 
        /// was finished regardless of the result. This is the place where it is
        /// known that the contents of a NetworkPacket object is erasable/garbage.
        /// </summary>
        private void SendFinishedHandler(object state, SocketAsyncEventArgs e)
        {
            if (e.SocketError != SocketError.Success)
            {
                // Any failed send ends the session for good. The caller has to build a new
                // instance, because faulted is cleared only in InitializeVariables.
                faulted = true;
                Disable();
                if (ConnectionFailedEvent != null)
                    ConnectionFailedEvent(this);
            }
            else
            {
                socketSendDone.Set();
            }
        }

        /// <summary>
        /// The final callback of the underlaying higher-level UDP socket.
        /// Called immediately when an unknown UDP packet is received
        /// from the remote peer.
        /// </summary>
        private void ReceiveFinishedHandler(object state, SocketAsyncEventArgs e)
        {
            if (e.SocketError == SocketError.Success)
            {
                if (e != null && e.BytesTransferred > 0)
                {
                    // The bytes are copied out because the shared receive buffer is reused by the
                    // next ReceiveFromAsync.
                    var datagram = new byte[e.BytesTransferred];
                    Array.Copy(e.Buffer, e.Offset, datagram, 0, datagram.Length);
                    if (datagram != null && datagram.Length > 0)
                    {
                        // The first byte gives the packet kind. Unknown kinds are ignored, but the
                        // receive is still re-armed.
                        switch (datagram[0])
                        {
                            case (byte)NetworkPacketType.TypeRequestResponseControl: HandleIncomingControlPacket(datagram); break;
                            case (byte)NetworkPacketType.TypePingResponse: HandleIncomingPingResponse(datagram); break;
                            case (byte)NetworkPacketType.TypeMediaHeader: HandleIncomingMediaHeaderPacket(datagram); break;
                            case (byte)NetworkPacketType.TypeMediaContinuation: HandleIncomingMediaContinuationPacket(datagram); break;
                        }
                    }
                }
            }
            else
            {
                faulted = true;
                Disable();
                if (ConnectionFailedEvent != null)
                    ConnectionFailedEvent(this);
                // Returning skips the Set, so a receive loop that has not been aborted stays
                // blocked on its untimed wait.
                return;
            }
            socketReceiveDone.Set();
        }
        #endregion
        #region Incomming Packet Handlers

        private void HandleIncomingMediaHeaderPacket(byte[] data)
        {
            try
            {
                // A datagram shorter than a header is dropped before parsing.
                if (data.Length < MediaHeaderPacket.HeaderLengthInOctets)
                    return;
                var mediaHeader = new MediaHeaderPacket();
                mediaHeader.FromBytes(data);
                if (mediaHeader.Sequence < minSequence)
                    return;
                MediaPacket packet = null;
                if (incomingMediaDictionary.TryGetValue(mediaHeader.Sequence, out packet))
                {
                    if (packet != null)
                    {
                        if (packet.AddHeaderPacket(mediaHeader))
                        {
                            // The newest completed sequence only ever grows. Cleanup uses it to
                            // decide which partial frames are stale.
                            if (packet.Sequence > lastIncomingMediaSequence)
                                lastIncomingMediaSequence = packet.Sequence;
                            incomingMediaQueue.Offer(packet);
                            incomingMediaDictionary.Remove(packet.Sequence);
                        }
                    }
                }
                else
                {
                    packet = new MediaPacket(mediaHeader);
                    // A frame that fits in its header datagram is complete on arrival and is never
                    // put in the dictionary.
                    if (packet.HasAllContinuationPackets)
                    {
                        if (packet.Sequence > lastIncomingMediaSequence)
                            lastIncomingMediaSequence = packet.Sequence;
                        incomingMediaQueue.Offer(packet);
                    }
                    else
                        incomingMediaDictionary.Add(packet.Sequence, packet);
                }
                // Cleanup runs after every header, completed or not, to keep the dictionary
                // bounded when fragments are lost.
                IncomingMediaDictionaryCleanup();
            }
            catch (ArgumentException) { }
        }

        /// <summary>
        /// Trvises all the elements of "incomingMediaDictionary" and removes all items
        /// with Sequence sufficiently lower then "lastIncomingMediaSequence".
        /// If the dictionary still holds more than "incomingMediaListSizeLimit" items,
        /// the items with the lowest Sequence are removed.
        /// </summary>
        private void IncomingMediaDictionaryCleanup()
        {
            // Check if the size of the dictionary is below the threshold.
            if (incomingMediaDictionary.Count < incomingMediaListSizeLimit)
                return;
            List<long> iteratedKeys = new List<long>(incomingMediaDictionary.Keys.Count);
            iteratedKeys.AddRange(incomingMediaDictionary.Keys);
            foreach (var key in iteratedKeys)
            {
                // Stale keys are removed first. Keys are copied beforehand because a Dictionary
                // cannot be changed while it is being enumerated.
                if (key < lastIncomingMediaSequence - mediaSequenceExpungeTreshold)
                    incomingMediaDictionary.Remove(key);
            }
            if (incomingMediaDictionary.Count <= incomingMediaListSizeLimit)
                return;
            // Once stale keys are gone, the lowest remaining sequences are evicted, oldest first,
            // until the count is no more than the limit.
            iteratedKeys.RemoveAll(k => !incomingMediaDictionary.ContainsKey(k));
            iteratedKeys.Sort();
            for (int i = 0; i < iteratedKeys.Count && incomingMediaDictionary.Count > incomingMediaListSizeLimit; i++)
                incomingMediaDictionary.Remove(iteratedKeys[i]);
        }

        private void HandleIncomingMediaContinuationPacket(byte[] data)
        {
            try
            {
                if (data.Length < MediaContinuationPacket.HeaderLengthInOctets)
                    return;
                var intermediateFrame = new MediaContinuationPacket();
                intermediateFrame.FromBytes(data);
                if (intermediateFrame.Sequence < minSequence)
                    return;
                MediaPacket packet = null;
                if (incomingMediaDictionary.TryGetValue(intermediateFrame.Sequence, out packet))
                {
                    if (packet != null)
                    {
                        if (packet.AddContinuationPacket(intermediateFrame))
                        {
                            if (packet.Sequence > lastIncomingMediaSequence)
                                lastIncomingMediaSequence = packet.Sequence;
                            incomingMediaQueue.Offer(packet);
                            incomingMediaDictionary.Remove(packet.Sequence);
                        }
                    }
                }
                else
                {
                    // A continuation can come before its header. The frame is started from it and
                    // completed when the rest arrive.
                    packet = new MediaPacket(intermediateFrame);
                    incomingMediaDictionary.Add(packet.Sequence, packet);
                }
                IncomingMediaDictionaryCleanup();
            }
            catch (ArgumentException) { }
        }

        private void HandleIncomingControlPacket(byte[] data)
        {
            try
            {
                if (data.Length < ControlPacket.HeaderLengthInOctets)
                    return;
                var control = new ControlPacket();
                control.FromBytes(data);
                if (control.TargetGuid != null && control.TargetGuid.Length > 0 && control.SourceGuid != null && control.SourceGuid.Length > 0)
                {
                    // Sequences start at minSequence, as this client numbers its own, so a control
                    // packet numbered 1 is reported.
                    if (control.Sequence >= minSequence && ControlPacketReceivedEvent != null)
                        ControlPacketReceivedEvent(this, control);
                }
            }
            catch (ArgumentException) { }
        }

        private void HandleIncomingPingResponse(byte[] data)
        {
            try
            {
                if (data.Length < PingPacket.HeaderLengthInOctets)
                    return;
                var ping = new PingPacket();
                ping.FromBytes(data);
                // Only replies to our own pings already sent are accepted: from 1 up to
                // pingSequence - 1, since pingSequence is the next one to send. A peer's request
                // keeps its own numbering.
                if (ping.Sequence < minSequence || (ping.SourceGuid == guid && ping.Sequence > pingSequence - 1) || ping.SourceGuid == null || ping.SourceGuid.Length == 0)
                    return;
                if (ping.SourceGuid == guid)
                {
                    if (ping.Sequence > lastPingResponseSequence)
                        lastPingResponseSequence = ping.Sequence;
                    // Warns when the newest answered ping is more than 30 behind the next one.
                    // With pingSequence 40 and last reply 9, the gap is 31.
                    if (pingSequence - lastPingResponseSequence > pingWarningWindowSize)
                        if (SuspectedConnectionProblemEvent != null)
                            SuspectedConnectionProblemEvent(this);
                }
                else //Ping request from remote peer
                {
                    //We respond only if the double check is Ok...
                    if (((IPEndPoint)socketReceiveEventArgs.RemoteEndPoint).Port == remotePort
                        && ((IPEndPoint)socketReceiveEventArgs.RemoteEndPoint).Address.ToString() == address)
                    {
                        //Respond with a ping packet
                        var response = new PingPacket(ping.SourceGuid, ping.Sequence);
                        outgoingPacketQueue.Offer(response);
                    }
                }
            }
            catch (ArgumentException) { }
        }

        private void SendPingEventHandler(object state)
        {
            if (!faulted && enabled && socket != null)
            {
                // Fails when more than 10 pings have gone unanswered. With a ping every 2 s, that
                // is roughly 20 s without a reply.
                if (pingSequence - lastPingResponseSequence > consecutivePingLostCountLimit)
                {
                    faulted = true;
                    Disable();
                    if (ConnectionFailedEvent != null)
                        ConnectionFailedEvent(this);
                }
                else
                {
                    var ping = new PingPacket(guid, pingSequence);
                    // The sequence moves on even if queuing fails, so dropped pings count as lost
                    // in the check above.
                    ++pingSequence;
                    if (outgoingPacketQueue.Offer(ping))
                        consecutivePingSendFailureCount = 0;
                    else
                    {
                        ++consecutivePingSendFailureCount;
                        // After 10 queue failures in a row, a warning is raised and the count
                        // starts again, so the warning repeats every 10 failures.
                        if (consecutivePingSendFailureCount >= consecutivePingWarningCountLimit)
                        {
                            consecutivePingSendFailureCount = 0;
                            if (SuspectedConnectionProblemEvent != null)
                                SuspectedConnectionProblemEvent(this);
                        }
                    }
                }
            }
        }
        #endregion
        #region Threaded Functions
        /// <summary>
        /// "outgoingMediaQueue" ==> "outgoingPacketQueue"
        /// Parses MediaPackets to Network packets.
        /// </summary>
        private void OutgoingMediaParseLoop()
        {
            try
            {
                while (enabled && !faulted && outgoingMediaQueue != null)
                {
                    MediaPacket mediaPacket = outgoingMediaQueue.Dequeue();
                    if (mediaPacket != null)
                    {
                        // The number is assigned here, not in SendMedia, so frames get numbers in
                        // the order they leave the queue, and every fragment of one frame shares
                        // it.
                        mediaPacket.Sequence = mediaSequence;
                        var packets = mediaPacket.GetAllTransmissionPackets(mtu);
                        foreach (var packet in packets)
                            outgoingPacketQueue.Enqueue(packet);
                        ++mediaSequence;
                    }
                }
            }
            catch (ThreadAbortException) { }
        }

        /// <summary>
        /// "outgoingPacketQueue" ==> socket.SendToAsync
        /// Sends outgoing packets async.
        /// </summary>
        private void SocketSendLoop()
        {
            try
            {
                while (enabled && !faulted
                    && socket != null
                    && outgoingPacketQueue != null
                    && socketSendEventArgs != null)
                {
                    var packet = outgoingPacketQueue.Dequeue();
                    if (packet != null)
                    {
                        var buffer = packet.GetBytes();
                        socketSendEventArgs.SetBuffer(buffer, 0, buffer.Length);
                        // Reset comes before the send starts, so a completion that arrives quickly
                        // is not lost.
                        socketSendDone.Reset();
                        if (socket != null)
                        {
                            try
                            {
                                // False means the send finished synchronously and no Completed
                                // event will fire, so the handler is run on the thread pool
                                // instead.
                                if (!socket.SendToAsync(socketSendEventArgs))
                                    ThreadPool.QueueUserWorkItem(s => SendFinishedHandler(socket, (SocketAsyncEventArgs)s), socketSendEventArgs);
                            }
                            catch (ObjectDisposedException)
                            {
                                faulted = true;
                                Disable();
                                if (ConnectionFailedEvent != null)
                                    ConnectionFailedEvent(this);
                                return;
                            }
                        }
                        // After a timeout the event args are replaced, because the old ones may
                        // still be tied to a pending operation and cannot be reused.
                        if (!socketSendDone.WaitOne(socketTimeoutMilliseconds))
                            InitializeNewSocketSendEventArgs();
                    }
                }
            }
            catch (ThreadAbortException) { }
        }

        /// <summary>
        /// socket.ReceiveFromAsync ==> ReceiveFinishedHandler
        /// Receives incomming packets async.
        /// </summary>
        private void SocketReceiveLoop()
        {
            try
            {
                while (enabled && !faulted 
                    && socket != null 
                    && socketReceiveEventArgs != null)
                {
                    socketReceiveDone.Reset();
                    if (socket != null)
                    {
                        try
                        {
                            // Same synchronous-completion case as in the send loop. The handler
                            // has to run, or the wait below never returns.
                            if (!socket.ReceiveFromAsync(socketReceiveEventArgs))
                                ThreadPool.QueueUserWorkItem(s => ReceiveFinishedHandler(socket, (SocketAsyncEventArgs)s), socketReceiveEventArgs);
                        }
                        catch (ObjectDisposedException)
                        {
                            faulted = true;
                            Disable();
                            if (ConnectionFailedEvent != null)
                                ConnectionFailedEvent(this);
                            return;
                        }
                    }
                    // This wait has no timeout, so the loop only goes on when
                    // ReceiveFinishedHandler signals it.
                    if (!socketReceiveDone.WaitOne())
                        InitializeNewSocketReceiveEventArgs();
                }
            }
            catch (ThreadAbortException) { }
        }

        /// <summary>
        /// incomingMediaQueue ==> MediaPacketReceivedEvent
        /// Publish incoming packet to the final consumer
        /// </summary>
        private void IncomingMediaPublishLoop()
        {
            try
            {
                // Handlers run on this single thread, one at a time, so a slow handler fills the
                // 10-slot incoming queue.
                while (enabled && !faulted && incomingMediaQueue != null)
                {
                    MediaPacket mediaPacket = incomingMediaQueue.Dequeue();
                    if (mediaPacket != null)
                    {
                        if (MediaPacketReceivedEvent != null)
                            MediaPacketReceivedEvent(this, mediaPacket);
                    }
                }
            }
            catch (ThreadAbortException) { }
        }
        #endregion
    }
}
