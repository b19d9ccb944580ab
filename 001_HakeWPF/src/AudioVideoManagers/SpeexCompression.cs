using NSpeex;
using System;

namespace Hake_WPF.AudioVideoManagers
{
    /// <summary>
    /// Provides Speex compression methods for the UDP media server.
    /// </summary>
    class SpeexCompression
    {
        /// <summary>
        /// Decompress speex data received from a speex encoder to PCM data.
        /// </summary>
        /// <param name="decoder">Shared speex decoder.</param>
        /// <param name="data">Received speex formatted data.</param>
        /// <param name="originatingLength">The PCM sample count of the decompressed data; used by the decoder.</param>
        /// <returns>PCM formatted audio data</returns>
        public static byte[] DecompressSpeex(SpeexDecoder decoder, byte[] data, int originatingLength)
        {
            // Safety check
            if (decoder == null || data == null)
                return new byte[0];

            // The sample count must be one the received data can hold: every encoded frame takes at least one bit.
            if (originatingLength < 0 || originatingLength > (long)data.Length * 8 * decoder.FrameSize)
                return new byte[0];

            // The speex decoder will return short int for each sample.
            short[] outPcmSegment = new short[originatingLength]; // The number of individual samples is the originating length.
            
            // Decompress the full segment (bytes) of audio data using the speex decoder.
            try
            {
                // The output length comes from the sender's sample count; the false argument tells
                // the decoder that no frames were lost.
                decoder.Decode(data, 0, data.Length, outPcmSegment, 0, false);
            }
            catch (System.Exception)
            {
                // Failed to decompress: return empty data.
                return new byte[0];
            }
            
            // Translate the shorts coming out to the bytes that are actually needed for playback.
            byte[] shortsToBytes = new byte[outPcmSegment.Length * 2];
            for (int i = 0, j = 0; j < outPcmSegment.Length; j++, i += 2)
            {
                byte[] shortBytes = BitConverter.GetBytes(outPcmSegment[j]);
                shortsToBytes[i] = shortBytes[0];
                shortsToBytes[i + 1] = shortBytes[1];
            }

            // Buffer decompressed PCM audio;
            return shortsToBytes;
        }

        /// <summary>
        /// Commpress PCM audio data using the speex encoder.
        /// </summary>
        /// <param name="pcmSegment">Uncompressed PCM audio data.</param>
        /// <param name="pcmByteCount">Number of bytes sent to be compressed.</param>
        /// <param name="sampleSizeBytes">How big each sample is; the size of each signal that makes up the audio wave.</param>
        /// <param name="encoder">Shared speex encoder to compress PCM audio data.</param>
        /// <param name="compressed">Compressed speex audio data.</param>
        /// <returns>Number of PCM samples that were compressed.</returns>
        public static int CompressSpeex(byte[] pcmSegment, int pcmByteCount, int sampleSizeBytes, SpeexEncoder encoder, out byte[] compressed)
        {
            compressed = new byte[0];

            // Safety check.
            if (pcmSegment == null || pcmByteCount == 0 || encoder == null)
                return 0;
            
            // Translate the pcm audio bytes to shorts to send to the speex encoder.
            int pcmCount = pcmByteCount / sampleSizeBytes;
            // The short buffer is padded with zeros up to a whole number of frames. For example,
            // 8000 samples with a 320-sample frame divide exactly, while 8100 samples round up to
            // 8320.
            int framesLeftover = pcmCount % encoder.FrameSize;
            short[] pcmSegmentShorts;
            if (framesLeftover == 0)
            {
                pcmSegmentShorts = new short[pcmCount];
            }
            else
            {
                pcmSegmentShorts = new short[pcmCount - framesLeftover + encoder.FrameSize];
            }

            int pcmShortsIndex = 0;
            // The step is fixed at 2 bytes, so sampleSizeBytes is only correct when it is 2.
            for (int i = 0; i < pcmByteCount; i += 2, pcmShortsIndex++)
            {
                pcmSegmentShorts[pcmShortsIndex] = BitConverter.ToInt16(pcmSegment, i);
            }

            // The output buffer is the same size as the PCM input; compressed Speex at this
            // quality fits well within that.
            byte[] speexCompressed = new byte[pcmByteCount];
            int compressedSize = 0;
            // Compress to Specx, store the raw data.
            try
            {
                compressedSize = encoder.Encode(pcmSegmentShorts, 0, pcmSegmentShorts.Length, speexCompressed, 0, pcmSegmentShorts.Length);
            }
            catch (System.Exception)
            {
                // Failed to convert speex data.
                return 0;
            }

            // If compression succeeded, translate to a full non-zero array and return it.
            if (compressedSize > 0)
            {
                compressed = new byte[compressedSize];
                Array.Copy(speexCompressed, 0, compressed, 0, compressed.Length);
            }

            // The padded sample count is returned, and the receiver uses it as originatingLength
            // when decoding.
            return pcmSegmentShorts.Length;
        }
    }
}
