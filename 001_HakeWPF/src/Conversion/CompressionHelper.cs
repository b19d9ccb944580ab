using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Hake_WPF.Conversion {
  /// <summary>
  /// Stateless gzip helpers that work on whole byte arrays in memory.
  /// </summary>
  class CompressionHelper {

    /// <summary>
    /// 
    /// <para>Takes as input an array of bytes, the source data and performs a gzip-compression,
    /// which is returned as an array of bytes. If the option useOptimalCompression is set to
    /// false, the compression rat is lower but greatly faster than with optimal compression.
    /// The optimal compression, true, can compress with ration 0.46 (original data byte count vs
    /// compressed byte count).</para>
    /// 
    /// </summary>
    /// <param name="sourceData">The array of bytes that will be compressed.</param>
    /// <param name="useOptimalCompression">A boolean value that tells if optimal compression is used as
    /// a compression level.</param>
    /// <returns></returns>
    public static byte[] CompressGZip(byte[] sourceData, bool useOptimalCompression) {
      
      // Fastest is used unless optimal compression is requested.
      CompressionLevel compressionLevel = CompressionLevel.Fastest;
      if (useOptimalCompression) compressionLevel = CompressionLevel.Optimal;

      using (MemoryStream reader = new MemoryStream(sourceData)) {
        using (MemoryStream outStream = new MemoryStream()) {

          // The compressor must be disposed before ToArray, because GZipStream writes its final
          // block and footer on dispose. Reading earlier gives truncated output.
          using (GZipStream compressor = new GZipStream(outStream, compressionLevel)) {
            reader.CopyTo(compressor);
          }
          //return able bytes exist in memory at this position
          return outStream.ToArray();
        }
      }
    }

    /// <summary>
    /// 
    /// <para>This function decompresses a gzip-compressed array of bytes and returns
    /// the decompressed data as an array of bytes.<para>
    /// 
    /// </summary>
    /// <param name="sourceData">The compressed original data that will be decompressed.<param>
    /// <returns></returns>    
    public static byte[] DecompressGZip(byte[] sourceData){
      using (MemoryStream reader = new MemoryStream(sourceData)) {
        using (MemoryStream outStream = new MemoryStream()) {

          // Input that is not valid gzip throws InvalidDataException to the caller.
          using (GZipStream compressor = new GZipStream(reader, CompressionMode.Decompress)) {
            compressor.CopyTo(outStream);
          }

          //return able bytes exist in memory at this position
          return outStream.ToArray();
        }
      }
    }
  }
}
