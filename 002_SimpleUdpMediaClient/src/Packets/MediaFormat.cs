namespace SimpleUdpMediaClient.Packets
{
	/// <summary>
	/// Media format
	/// </summary>
	public enum MediaFormat : short
	{
		/// <summary>
		/// H264 Media Format
		/// </summary>
		H264 = 0x00,
		/// <summary>
		/// Wav Media Format
		/// </summary>
		Wav = 0x01,
		/// <summary>
		/// Wma Media Format
		/// </summary>
		Wma = 0x02,
		/// <summary>
		/// Wmv Media Format
		/// </summary>
		Wmv = 0x03,
		/// <summary>
		/// Speex Media Format
		/// </summary>
		Speex = 0x04,
        /// <summary>
        /// Opus Media Format
        /// </summary>
        Opus = 0x05,
        /// <summary>
        /// Jpg Media Format
        /// </summary>
        Jpg = 0x06
	}

    /// <summary>
    /// Transfer compression
    /// </summary>
    public enum TransferCompression : short
    {
        /// <summary>
        /// No compression
        /// </summary>
        None = 0x00,
        /// <summary>
        /// https://en.wikipedia.org/wiki/Gzip
        /// </summary>
        GZip = 0x01,
    }
}
