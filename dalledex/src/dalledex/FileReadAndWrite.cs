/*
 * Writes a string to a file and reads a file back as a string, both as UTF-8 through FileStream,
 * passing failures on to the caller.
 */
using System;
using System.Text;
using System.IO;

namespace dalledex
{
    public class FileReadAndWrite
    {
        #region  用流实现写文本文件(字符串)
        //往文件写入文本信息
        public static void FileStreamWriteFile(string inputStr, string filePath, FileMode fm)
        {
            try
            {
                byte[] byteArray;
                using (FileStream fs = new FileStream(filePath, fm))
                {
                    char[] charArray = inputStr.ToCharArray();
                    byteArray = new byte[Encoding.UTF8.GetByteCount(charArray)];

                    Encoder e = Encoding.UTF8.GetEncoder();
                    // The Encoder is used directly, so no byte-order mark is written.
                    e.GetBytes(charArray, 0, charArray.Length, byteArray, 0, true);

                    // Append mode cannot seek back; any other mode writes from the start and drops
                    // what an older, longer text left after it.
                    if (fm != FileMode.Append)
                    {
                        fs.Seek(0, SeekOrigin.Begin);
                    }
                    fs.Write(byteArray, 0, byteArray.Length);
                    // Cutting the length at the current position drops any bytes left from longer
                    // earlier content; in Append mode the position is already the end of the file.
                    fs.SetLength(fs.Position);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion



        //从文件中读文本信息
        public static String FileStreamReadFile(string filePath)
        {
            byte[] byteArray;
            char[] charArray;
            int charCount = 0;

            try
            {
                // A missing file throws FileNotFoundException, which reaches the caller.
                FileStream fs = new FileStream(filePath, FileMode.Open);
                // The whole file is read; UTF-8 never gives more characters than bytes.
                byteArray = new byte[fs.Length];
                charArray = new char[byteArray.Length];
                fs.Seek(0, SeekOrigin.Begin);
                // A single Read call is made, and only the bytesRead bytes it returns are decoded.
                int bytesRead = fs.Read(byteArray, 0, byteArray.Length);
                fs.Close();

                Decoder d = Encoding.UTF8.GetDecoder();
                charCount = d.GetChars(byteArray, 0, bytesRead, charArray, 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return new String(charArray, 0, charCount);
        }
    }
}
