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
                    e.GetBytes(charArray, 0, charArray.Length, byteArray, 0, true);

                    fs.Seek(0, SeekOrigin.Begin);
                    fs.Write(byteArray, 0, byteArray.Length);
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
            byte[] byteArray = new byte[100];
            char[] charArray = new char[100];
            int charCount = 0;

            try
            {
                FileStream fs = new FileStream(filePath, FileMode.Open);
                fs.Seek(0, SeekOrigin.Begin);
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
