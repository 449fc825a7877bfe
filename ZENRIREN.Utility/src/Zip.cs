/*
 * Compresses strings into Base64 text and back. StringZip gzips the UTF-16 bytes and prepends
 * their byte count as four BitConverter bytes; StringUnZip reads that count, sizes its buffer by
 * it and inflates the rest. DeZip and UnZip are extension wrappers that reject null.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ZENRIREN.Utility
{
    public static class Zip
    {
        /// <summary>
        /// Compresses the string by forwarding to StringZip.
        /// </summary>
        public static string DeZip(this string str)
        {
            if (str == null)
            {
                throw new ArgumentException("字符串为Null");
            }
            return StringZip(str);
        }


        public static string UnZip(this string str)
        {
            if (str == null)
            {
                throw new ArgumentException("字符串为Null");
            }
            return StringUnZip(str);
        }

        public static string StringUnZip(string compressedText)
        {
            if (compressedText == null)
            {
                throw new ArgumentException("字符串为Null");
            }
            byte[] gzBuffer = Convert.FromBase64String(compressedText);
            using (var ms = new MemoryStream())
            {
                // The first four bytes hold the uncompressed length; the gzip data after them is
                // copied into the stream, which is then rewound.
                int msgLength = BitConverter.ToInt32(gzBuffer, 0);
                ms.Write(gzBuffer, 4, gzBuffer.Length - 4);

                var buffer = new byte[msgLength];

                ms.Position = 0;
                using (var zip = new GZipStream(ms, CompressionMode.Decompress))
                {
                    int offset = 0;
                    int read;
                    // Loops because one Read may return fewer bytes; it stops when the buffer is
                    // full or the stream ends, leaving any unfilled bytes zero.
                    while (offset < buffer.Length && (read = zip.Read(buffer, offset, buffer.Length - offset)) > 0)
                    {
                        offset += read;
                    }
                }

                return Encoding.Unicode.GetString(buffer, 0, buffer.Length);
            }
        }

        public static string StringZip(string text)
        {
            if (text == null)
            {
                throw new ArgumentException("字符串为Null");
            }
            byte[] buffer = Encoding.Unicode.GetBytes(text);
            var ms = new MemoryStream();
            // leaveOpen keeps ms usable after the gzip stream is disposed, and disposing it
            // flushes the final compressed block before ms is read.
            using (var zip = new GZipStream(ms, CompressionMode.Compress, true))
            {
                zip.Write(buffer, 0, buffer.Length);
            }

            ms.Position = 0;
            var compressed = new byte[ms.Length];
            ms.Read(compressed, 0, compressed.Length);

            var gzBuffer = new byte[compressed.Length + 4];
            Buffer.BlockCopy(compressed, 0, gzBuffer, 4, compressed.Length);
            // Example: "ab" is 4 UTF-16 bytes, so the prefix holds 4, followed by the gzip bytes.
            Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gzBuffer, 0, 4);
            return Convert.ToBase64String(gzBuffer);
        }
    }
}
