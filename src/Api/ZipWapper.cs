/*
 * Implements GZip compression twice, once with System.IO.Compression and once with SharpZipLib,
 * behind IZip. ZlibWapper uses the SharpZipLib version and frames each result with a 4-byte prefix
 * holding the uncompressed length. Uncompress reads that prefix back to cap how many bytes
 * decompression may return.
 */
using System;
using System.IO;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Api
{
    public class GZip_Ms : IZip
    {
        public GZip_Ms()
        {
        }
        public byte[] Compress(byte[] pCompress, int pOffset, int pCount)
        {
            using (var compressStream = new MemoryStream())
            {
                // leaveOpen is true, so closing gz writes the GZip trailer while the MemoryStream
                // stays readable for the copy below.
                GZipStream gz = new GZipStream(compressStream, CompressionMode.Compress, true);

                gz.Write(pCompress, pOffset, pCount);
                gz.Close();

                byte[] resultBuffer = new byte[compressStream.Length];

                compressStream.Position = 0;
                compressStream.Read(resultBuffer, 0, (int)compressStream.Length);

                compressStream.Dispose();

                return resultBuffer;
            }
        }
        public byte[] Uncompress(byte[] pCompress, int pOffset, int pCount, int pOriginalSize)
        {
            using (var compressStream = new MemoryStream())
            {
                compressStream.Write(pCompress, pOffset, pCount);
                compressStream.Position = 0;

                GZipStream unzipStream = new GZipStream(compressStream, CompressionMode.Decompress);

                // The original size caps the output; a shorter stream yields a shorter array.
                byte[] resultBuffer = __ReadUpTo(unzipStream, pOriginalSize);

                compressStream.Dispose();
                unzipStream.Dispose();

                return resultBuffer;
            }
        }

        /// <summary>
        /// Reads in chunks of at most 4096 bytes, each request limited to what is still allowed,
        /// until the limit or the end of the stream. With pMaxSize 10000 the requests are 4096,
        /// 4096 and 1808. With pMaxSize 0 the result is an empty array.
        /// </summary>
        private static byte[] __ReadUpTo(Stream pStream, int pMaxSize)
        {
            using (var output = new MemoryStream())
            {
                var chunk = new byte[4096];
                while (output.Length < pMaxSize)
                {
                    int want = (int)Math.Min(chunk.Length, pMaxSize - output.Length);
                    int read = pStream.Read(chunk, 0, want);
                    if (read <= 0)
                        break;
                    output.Write(chunk, 0, read);
                }
                return output.ToArray();
            }
        }
    }

    public class GZip_Sharp : IZip
    {
        public GZip_Sharp()
        {
        }

        public byte[] Compress(byte[] pCompress, int pOffset, int pCount)
        {
            using (var compressStream = new MemoryStream())
            {
                GZipOutputStream gz = new GZipOutputStream(compressStream);
                gz.Write(pCompress, pOffset, pCount);
                gz.Flush();
                // Finish writes the GZip trailer without closing compressStream, so its full
                // length can be read below.
                gz.Finish();

                byte[] resultBuffer = new byte[compressStream.Length];

                compressStream.Position = 0;
                compressStream.Read(resultBuffer, 0, (int)compressStream.Length);

                compressStream.Dispose();

                return resultBuffer;
            }
        }

        public byte[] Uncompress(byte[] pCompress, int pOffset, int pCount, int pOriginalSize)
        {
            using (var compressStream = new MemoryStream())
            {
                compressStream.Write(pCompress, pOffset, pCount);
                compressStream.Position = 0;

                GZipInputStream unzipStream = new GZipInputStream(compressStream);

                byte[] resultBuffer = __ReadUpTo(unzipStream, pOriginalSize);

                compressStream.Dispose();
                unzipStream.Dispose();

                return resultBuffer;
            }
        }

        private static byte[] __ReadUpTo(Stream pStream, int pMaxSize)
        {
            using (var output = new MemoryStream())
            {
                var chunk = new byte[4096];
                while (output.Length < pMaxSize)
                {
                    int want = (int)Math.Min(chunk.Length, pMaxSize - output.Length);
                    int read = pStream.Read(chunk, 0, want);
                    if (read <= 0)
                        break;
                    output.Write(chunk, 0, read);
                }
                return output.ToArray();
            }
        }
    }

    public class ZlibWapper
    {
        public ZlibWapper()
        {
        }
        
        /// <summary>
        /// One shared SharpZipLib instance serves every static call.
        /// </summary>
        private static IZip __mZip = new GZip_Sharp();

        public static byte[] Compress(byte[] pCompress, int offset, int pCount)
        {
            byte[] gzipBuffer = __mZip.Compress(pCompress, offset, pCount);
            byte[] buffer = new byte[gzipBuffer.Length + 4];
            
            // The prefix is pCount in BitConverter's machine byte order, and the GZip data follows
            // it. Compressing 1000 bytes gives the 4 bytes of 1000 followed by the compressed
            // data.
            Array.Copy(BitConverter.GetBytes(pCount), 0, buffer, 0, 4);
            Array.Copy(gzipBuffer, 0, buffer, 4, gzipBuffer.Length);

            return buffer;
        }
        public static byte[] Uncompress(byte[] pCompress, int pOffset, int pCount)
        {
            if (pCompress.Length < 4)
            {
                return null;
            }

            // Null is returned unless the range lies inside the array and holds at least the
            // 4-byte prefix.
            if (pOffset < 0 || pCount < 4 || pCompress.Length - pOffset < pCount)
            {
                return null;
            }

            // A negative prefix cannot be a length, so the method returns null.
            int originalSize            = BitConverter.ToInt32(pCompress, pOffset);            
            if (originalSize < 0)
            {
                return null;
            }
            // Skips the prefix. With pOffset 2 and pCount 50, the size comes from bytes 2..5 and
            // the GZip data is the 46 bytes from index 6.
            byte[] resultBuffer         = __mZip.Uncompress(pCompress, pOffset + 4, pCount - 4, originalSize);            
            return resultBuffer;
        }
    }
}
