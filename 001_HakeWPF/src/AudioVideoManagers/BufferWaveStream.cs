using NAudio.Wave;
using System.Collections.Generic;

namespace Hake_WPF.AudioVideoManagers
{
    /// <summary>
    /// Buffers full speex segments as PCM segments into a queue to be read by a wave output device reader.
    /// </summary>
    internal class BufferWaveStream : WaveStream
    {
        // Used to queue up full, complete, PCM decompressed segments of audio from Speex packets the client receives over UDP or TCP.
        private Queue<byte[]> completePcmSegments;

        // Used to save the overflow from the previously Read speex packet decompressed to pcm. Consists of leftover bytes that didn't fit into a read.
        private byte[] overflowFromLastSegment;
        
        // Describes the audio stream, such as sampling rate, bytes per sample, and number of audio channels.
        private readonly WaveFormat waveFormat;

        // Reported stream length; fixed as there is no large data stream with a defined end.
        private long lengthInSamples = 1;

        // Should always be 0 as there is no large data stream with a defined beginning and end. 
        private long defaultPosition = 0;

        // Used to synchronize the queue of audio segments in case the decompression calls writes to the queue while playback is reading from the queue.
        private object queueLock;

        public override WaveFormat WaveFormat { get { return waveFormat; } }

        public override long Length { get { return lengthInSamples; } }

        public override long Position
        {
            get
            {
                return defaultPosition;
            }

            set
            {
                // A live buffer cannot seek, so setting Position is rejected.
                throw new System.NotSupportedException();
            }
        }

        public BufferWaveStream(int sampleRate, int bytesPerSample, int channels)
        {
            completePcmSegments = new Queue<byte[]>(); 
            waveFormat = new WaveFormat(sampleRate, bytesPerSample * 8, channels) ;
            queueLock = new object();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            lock(queueLock)
            {
                // The bytes are copied so that the caller can reuse its buffer after Write
                // returns.
                byte[] completeBytes = new byte[count];
                System.Array.Copy(buffer, offset, completeBytes, 0, count);
                completePcmSegments.Enqueue(completeBytes);                
            }
        }

        /// <summary>
        /// Read always fills the whole count: leftover bytes come first, then at most one queued
        /// segment, then silence. Playback therefore never stops when the queue runs dry.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            lock (queueLock)
            {
                int bytesTransffered = 0;

                // If there is audio data left that wasn't read last time, use that first before getting more.

                // If there is audio data left over in the overflow array, copy that audio while writing remaining overflow to new overflow;
                if (overflowFromLastSegment != null && overflowFromLastSegment.Length > 0)
                {
                    // Example: if 3000 bytes are left over and count is 2048, then 2048 are copied
                    // and 952 stay as overflow for the next read.
                    int overflowCopyLength = overflowFromLastSegment.Length > count ? count : overflowFromLastSegment.Length;

                    // First put that complete overflow data into the buffer.
                    System.Array.Copy(overflowFromLastSegment, 0, buffer, offset, overflowCopyLength);

                    // Advance by the append length.
                    bytesTransffered += overflowCopyLength;


                    // If there is overflow left over while filling the remaining gap in the read buffer with more transferrance, decrement the length of remaining bytes left over to transfer. 
                    if (overflowCopyLength < overflowFromLastSegment.Length)
                    {
                        byte[] oldOverflow = overflowFromLastSegment;

                        overflowFromLastSegment = new byte[oldOverflow.Length - overflowCopyLength];

                        System.Array.Copy(oldOverflow, overflowCopyLength, overflowFromLastSegment, 0, overflowFromLastSegment.Length);
                    }
                    else
                        overflowFromLastSegment = null;                                  
                }

                // If there is still some need for audio data to fill the buffer, use the next audio fragment.
                // If read buffer space (count) is larger than the bytes so far transfferred, fill with more data from the next audio fragment and set the overflow if needed.
                if (bytesTransffered < count)
                {
                    // check for data
                    if (completePcmSegments.Count > 0)
                    {
                        byte[] pcmFragment = completePcmSegments.Dequeue();

                        // Copy a safe amount of audio data from the dequeued speex audio packet fragment.
                        int transferLength = pcmFragment.Length < count - bytesTransffered ? pcmFragment.Length : count - bytesTransffered;
    
                        // Copy that amount of data from the fragment into the read buffer.
                        System.Array.Copy(pcmFragment, 0, buffer, offset + bytesTransffered, transferLength);

                        // If the fragment didn't fit into the transfer buffer, save the overflow.
                        if (transferLength < pcmFragment.Length)
                        {
                            overflowFromLastSegment = new byte[pcmFragment.Length - transferLength];
                            System.Array.Copy(pcmFragment, transferLength, overflowFromLastSegment, 0, overflowFromLastSegment.Length);
                        }

                        // Increment transfer amount.
                        bytesTransffered += transferLength;
                    }
                }

                // If there is still read buffer left to fill which isn't covered by audio data from completePcmSegments queue, the audio is lagging behind, fill it with blank filler audio, silence during lag.
                if (bytesTransffered < count)
                {
                    short sample = 0;

                    byte[] bytes = System.BitConverter.GetBytes(sample);
                    int bytesFiled = 0;
                    // The loop steps two bytes at a time for 16-bit samples, so an odd remaining
                    // count would write one byte past offset + count.
                    for (int i = offset + bytesTransffered; i < offset + count; i += 2)
                    {
                        buffer[i] = bytes[0];
                        buffer[i + 1] = bytes[1];
                        bytesFiled += 2;
                    }

                    bytesTransffered += bytesFiled;
                }

                return bytesTransffered;
            }           
        }
    }
}
