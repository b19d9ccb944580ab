// Stand-in for the NSpeex codec, which NuGet does not serve. It is not Speex: the encoder keeps
// the high byte of each 16-bit sample and the decoder shifts it back, so audio passes through,
// coarser, with the frame sizes of the Speex band modes.
using System;

namespace NSpeex
{
    public enum BandMode
    {
        Narrow,
        Wide,
        UltraWide
    }

    public class SpeexEncoder
    {
        public SpeexEncoder(BandMode mode)
        {
            FrameSize = 160 << (int)mode;
        }

        public int Quality { get; set; }

        public int FrameSize { get; }

        /// <summary>Encodes inCount samples into one byte each and returns the bytes written.</summary>
        public int Encode(short[] inData, int inOffset, int inCount, byte[] outData, int outOffset, int outCount)
        {
            if (inCount > outCount || outOffset + inCount > outData.Length)
                throw new ArgumentException("Output buffer too small");
            for (int i = 0; i < inCount; i++)
                outData[outOffset + i] = (byte)(inData[inOffset + i] >> 8);
            return inCount;
        }
    }

    public class SpeexDecoder
    {
        public SpeexDecoder(BandMode mode, bool enhanced)
        {
            FrameSize = 160 << (int)mode;
        }

        public int FrameSize { get; }

        /// <summary>Decodes inCount bytes into one sample each and returns the samples written.</summary>
        public int Decode(byte[] inData, int inOffset, int inCount, short[] outData, int outOffset, bool lostFrame)
        {
            if (outOffset + inCount > outData.Length)
                throw new ArgumentException("Output buffer too small");
            for (int i = 0; i < inCount; i++)
                outData[outOffset + i] = (short)(inData[inOffset + i] << 8);
            return inCount;
        }
    }
}
