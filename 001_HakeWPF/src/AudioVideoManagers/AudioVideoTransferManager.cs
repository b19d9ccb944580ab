using NAudio.Wave;
using NSpeex;
using SimpleUdpMediaClient.Packets;
using System;
using System.Diagnostics;
using System.IO;
using System.Media;

namespace Hake_WPF.AudioVideoManagers
{
    /// <summary>
    /// Manages sending and receiving of AVI patient and client audio and video over different channels.
    /// </summary>
    internal class AudioVideoTransferManager
    {
        // Constants.
        private const int speexFramesInSecond = 50;
        private const int defaultSpeexQuality = 2;

        // Enables sharing of jpg image data streams on newly receiving images from c.receiver.
        public JpgImageReceived JpgImageReceivedEvent;

        // Audio settings used by the microphone and speaker.
        private WaveFormat AudioCaptureFormat;

        // Speex encoders and decoders for all audio streams.
        private SpeexDecoder decoder = null;
        private SpeexEncoder encoder = null;

        // Audio capture and playback devices.
        private IWaveIn recorder = null;
        private WaveOut player = null;

        // Audio playback streams.
        private BufferWaveStream bufferedWaveStream = null;

        // udp media packet header information for outgoing speex audio.
        private MediaInformation outgoingSpeexInformation = new MediaInformation(MediaFormat.Speex, TransferCompression.None);

        // Enables audio playback.
        private bool audioPlaybackActive = false;

        // Syncronizes changes to the audio playback configuration.
        private object playbackConfigurationLock = new object();

        // Keeps track of the call communication connection in order to make API requests.
        private Connection connection;

        // Use udp protocol to send audio.
        private bool useOutgoingUdp = true;

        /// <summary>
        /// True to send outgoing patient and client audio using udp protocol, false to use tcp protocol.
        /// </summary>
        public bool UseOutgoingUdp
        {
            get
            {
                return useOutgoingUdp;
            }

            set
            {
                useOutgoingUdp = value;
            }
        }

        /// <summary>
        /// Creates an instance of the AudioVideoTransferManager class.
        /// </summary>
        /// <param name="c">Connection used with the call session.</param>
        public AudioVideoTransferManager(Connection c)
        {
            this.connection = c;

            InitializeSpeex();
            InitializeAudioIODevices();

            // Subscribe to receiving callbacks from the wcf service client.
            connection.receiver.TcpMediaDataReceivedEvent += new TcpMediaDataReceived(TcpMediaReceivedHandler);

            // Subscribe to receiving callbakcs from the udp media receiver.
            connection.UdpMediaDataReceivedEvent += new UdpMediaDataReceived(UdpMediaReceivedHandler);
        }

        /// <summary>
        /// Configure the encoder and decoder for Speex packets.
        /// </summary>
        private void InitializeSpeex()
        {
            // Mode matches sample rate for optimal quality.
            encoder = new SpeexEncoder(BandMode.Wide);
            // Lower quality gives smaller Speex packets per frame; the decoder needs no matching
            // setting because the quality is carried in the encoded stream.
            encoder.Quality = defaultSpeexQuality;

            // Enhanced to increase code similarity between server and client code.
            decoder = new SpeexDecoder(BandMode.Wide, true);

            // Capture rate is 50 frames a second times the encoder frame size, so a wideband frame
            // of 320 samples gives 16000 Hz, 16-bit mono; each encoder frame is then 20 ms of
            // audio.
            AudioCaptureFormat = new WaveFormat(speexFramesInSecond * encoder.FrameSize, 16, 1);
        }

        /// <summary>
        /// Initialize audio input and ouput devices.
        /// </summary>
        private void InitializeAudioIODevices()
        {
            // Two buffers of 500 ms each mean DataAvailable delivers about half a second of
            // samples at a time, which is 8000 samples or 16000 bytes at 16 kHz mono.
            recorder = new WaveIn
            {
                WaveFormat = AudioCaptureFormat,
                BufferMilliseconds = 500,
                NumberOfBuffers = 2
            };

            player = new WaveOut();
        }

        /// <summary>
        /// Start the microphone.
        /// </summary>
        public void EnableOutgoingAudio()
        {
            // The handler is attached before recording starts so that the first buffer is not
            // missed; it is detached again on failure so a later enable does not attach it twice.
            recorder.DataAvailable += new EventHandler<WaveInEventArgs>(MicrophoneDataAvailable);

            try
            {
                recorder.StartRecording();
            }
            catch (NAudio.MmException)
            {
                // No microphone.
                Debug.WriteLine("no microphone");
                // Removing a new delegate instance works because delegate equality compares target
                // and method, not the instance.
                recorder.DataAvailable -= new EventHandler<WaveInEventArgs>(MicrophoneDataAvailable);
            }
        }

        /// <summary>
        /// Stop the microphone.
        /// </summary>
        public void DisableOutgoingAudio()
        {
            // Stopping first and then unsubscribing means a buffer that is still being delivered
            // can still reach MicrophoneDataAvailable.
            recorder.StopRecording();
            recorder.DataAvailable -= new EventHandler<WaveInEventArgs>(MicrophoneDataAvailable);
        }

        /// <summary>
        /// Start the playback for incoming audio data.
        /// </summary>
        public void EnableIncomingAudio()
        {
            // The lock and the active flag make repeated enables create only one stream and call
            // Init and Play only once.
            lock (playbackConfigurationLock)
            {
                if (!audioPlaybackActive)
                {
                    // 16000 Hz, 2 bytes per sample and 1 channel match the decoder output:
                    // SpeexCompression returns 16-bit mono samples from a wideband decoder.
                    bufferedWaveStream = new BufferWaveStream(16000, 2, 1);

                    player.Init(bufferedWaveStream);
                    player.Volume = 1;
                    player.Play();

                    this.audioPlaybackActive = true;
                }
            }

            // This app (client or doctor or admin) can only call the other on the line, not a caller, so it has to request audio playback.
            connection.RequestAudioMedia();
        }

        /// <summary>
        /// Stop the playback for incoming audio data.
        /// </summary>
        public void DisableIncomingAudio()
        {
            // The flag is cleared under the same lock that EnableIncomingAudio uses, so an enable
            // cannot interleave with the teardown.
            lock (playbackConfigurationLock)
            {
                this.audioPlaybackActive = false;

                if (player.PlaybackState == PlaybackState.Playing)
                    player.Stop();

                // The stream is null if playback was never enabled or is already disabled.
                if (bufferedWaveStream != null)
                    bufferedWaveStream.Dispose();
                bufferedWaveStream = null;
            }
        }

        /// <summary>
        /// Play back a speex audio packet.
        /// </summary>
        /// <param name="speexData">compressed Speex packet data of audio.</param>
        /// <param name="originatingLength">The original number of PCM samples before compression.</param>
        private void SpeexAudioReceived(byte[] speexData, int originatingLength)
        {
            byte[] pcmSegmentData = SpeexCompression.DecompressSpeex(decoder, speexData, originatingLength);

            // The null check, under the playback lock, covers packets that arrive after
            // DisableIncomingAudio has cleared the stream; an empty result from a failed decode is
            // dropped.
            lock (playbackConfigurationLock)
                if (bufferedWaveStream != null && pcmSegmentData.Length > 0)
                    bufferedWaveStream.Write(pcmSegmentData, 0, pcmSegmentData.Length);
        }

        /// <summary>
        /// Transmit PCM bytes from sound input.
        /// </summary>
        private void MicrophoneDataAvailable(object sender, WaveInEventArgs e)
        {
            // get the bytes from the wavein object, convert to PCM shorts, then compress and return speex data to be transitted.
            if (e.BytesRecorded > 0)
            {
                byte[] speexData;
                // The sample size of 2 bytes matches the 16-bit capture format; the return value
                // counts samples, including any padding up to a whole frame.
                int speexLength = SpeexCompression.CompressSpeex(e.Buffer, e.BytesRecorded, 2, encoder, out speexData);

                // A zero count means nothing was captured or encoding failed, so nothing is sent.
                if (speexLength > 0)
                    connection.UdpSendMedia(outgoingSpeexInformation, speexData, speexLength);
            }
        }

        /// <summary>
        /// Play back media sent by a udp media server.
        /// </summary>
        private void UdpMediaReceivedHandler(object sender, MediaPacket mediaPacket)
        {
            // Safeguard that the incoming packet actually has some media and some info about it to go off of.
            if (mediaPacket.PacketMediaInformation != null && mediaPacket.CompletePayloadData != null &&
                mediaPacket.CompletePayloadData.Length > 0)
            {
                byte[] mediaData = mediaPacket.CompletePayloadData;

                // Check for compression.
                if (mediaPacket.PacketMediaInformation.Compression == TransferCompression.GZip)
                    mediaData = Conversion.CompressionHelper.DecompressGZip(mediaPacket.CompletePayloadData);

                // Handle the media based on its format.
                switch (mediaPacket.PacketMediaInformation.Format)
                {
                    case MediaFormat.Jpg:
                        if (JpgImageReceivedEvent != null)
                            JpgImageReceivedEvent(this, mediaData);
                        break;

                    case MediaFormat.Speex:
                        // The originating length is the sample count the sender reported, and it
                        // sizes the decoder output buffer.
                        SpeexAudioReceived(mediaData, mediaPacket.OriginatingDataLength);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Play back media sent by the server.
        /// </summary>
        private void TcpMediaReceivedHandler(object sender, CallCenterReference.MediaInformationDto info, byte[] data)
        {
            // Safeguard that the incoming packet is media must have some data and some info about it in order to decompress and play back.
            if (data != null && data.Length > 0 && info != null)
            {
                byte[] mediaData = data;

                // Check for compression.
                if (info.CompressedGZip)
                    mediaData = Conversion.CompressionHelper.DecompressGZip(data);

                // Handle it.
                switch (info.MediaType)
                {
                    case CallCenterReference.MediaTypeDto.Jpeg:
                        if (JpgImageReceivedEvent != null)
                            JpgImageReceivedEvent(this, mediaData);
                        break;

                    case CallCenterReference.MediaTypeDto.Wave:
                        // Wave data from the TCP path goes to SoundPlayer, not to the buffered
                        // Speex stream, so it is not mixed with or queued behind UDP audio.
                        PlayWaveFragment(mediaData);
                        break;

                    default:
                        break;
                }
            }  
        }


        /// <summary>
        /// Play back a wave audio packet using PCM audio as opposed to Speex audio.
        /// </summary>
        /// <param name="audio">PCM audio data fragment.</param>
        private void PlayWaveFragment(byte[] audio)
        {
            // SoundPlayer needs a complete wave file in the stream, headers included, not bare PCM
            // samples.
            using (MemoryStream stream = new MemoryStream(audio))
            {
                // Play is asynchronous while the using block disposes the stream right after this
                // call returns.
                SoundPlayer player = new SoundPlayer(stream);
                player.Play();
            }
        }
    }
}
