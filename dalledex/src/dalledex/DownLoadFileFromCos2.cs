/*
 * Downloads one URL completely into memory, gunzips the body and writes the result to the given
 * file, returning whether reading and writing succeeded.
 */
using System;
using System.IO;
using System.Net;
using System.IO.Compression;

namespace dalledex
{
    class DownLoadFileFromCos2
    {
        public bool DownloadFile(string URL, string filename,long FileLength)
        {

            // The request and GetResponse sit outside the try, so a timeout after 60 seconds or an
            // HTTP error status throws to the caller instead of returning false.
            HttpWebRequest Myrq = (HttpWebRequest)HttpWebRequest.Create(URL);
            Myrq.Timeout = 60000;
            HttpWebResponse myrp = (HttpWebResponse)Myrq.GetResponse();
            long totalBytes = myrp.ContentLength;
            Stream st = myrp.GetResponseStream();
            MemoryStream fss = new MemoryStream();
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(filename)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filename));
                }

                long totalDownloadedByte = 0;
                byte[] by = new byte[1048576];
                // The whole body is buffered in a MemoryStream in 1 MB reads before any
                // decompression starts.
                int osize = st.Read(by, 0, by.Length);
                while (osize > 0)
                {
                    totalDownloadedByte = osize + totalDownloadedByte;
                    fss.Write(by, 0, osize);
                    osize = st.Read(by, 0, by.Length);
                }
                // FileMode.Create replaces an existing file. A body that is not valid gzip throws
                // here, and the catch turns that into false.
                using (Stream destination = new FileStream(filename, FileMode.Create))
                {
                    using (MemoryStream dcs = new MemoryStream(fss.ToArray()))
                    {
                        GZipStream decompressedStream = new GZipStream(dcs, CompressionMode.Decompress);
                        decompressedStream.CopyTo(destination);
                        decompressedStream.Close();
                        fss.Close();
                        st.Close();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                st.Close();
                fss.Close();
            }
            return false;
        }


    }
}
