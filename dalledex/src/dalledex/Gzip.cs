/*
 * Gzip-compresses and decompresses whole byte arrays in memory.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dalledex
{
    class Gzip
    {
        /// <summary>
        /// Any failure returns null instead of throwing.
        /// </summary>
        public static Byte[] Compress(Byte[] bytes)
        {
            try
            {
                using (var ms = new MemoryStream())
                {
                    GZipStream gs = new GZipStream(ms, CompressionMode.Compress);
                    gs.Write(bytes, 0, bytes.Length);
                    // Closing the gzip stream writes its last block and trailer; ToArray still
                    // works on the closed MemoryStream.
                    gs.Close();
                    return ms.ToArray();
                }
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Exceptions caused by data that is not gzip reach the caller.
        /// </summary>
        public static Byte[] Decompress(Byte[] bytes)
        {
            using (var mso = new MemoryStream())
            using (var msi = new MemoryStream(bytes))
            {
                GZipStream gs = new GZipStream(msi, CompressionMode.Decompress);
                gs.CopyTo(mso);
                gs.Close();
                return mso.ToArray();
            }
        }
    }
}
