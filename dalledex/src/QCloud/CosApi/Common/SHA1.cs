/*
 * Computes the SHA-1 digest of a file's contents and returns it as an uppercase hexadecimal string
 * with no separators.
 */
using System;
using System.IO;

namespace QCloud.CosApi.Common
{
    internal class SHA1
    {
        public static string GetSHA1(string filePath)
        {
            string result = "";
            string temp = "";
            byte[] hash;
            FileStream fileStream = null;
            using (System.Security.Cryptography.SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider())
            {
                try
                {
                    // Double quotes are removed from the path so that a quoted path still opens.
                    // FileShare.ReadWrite lets the file be hashed while another process has it
                    // open for writing.
                    fileStream = new FileStream(filePath.Replace("\"", ""), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    hash = sha1.ComputeHash(fileStream);
                    fileStream.Close();
                    // BitConverter yields pairs such as "0A-FF", and removing the dashes gives
                    // "0AFF". A 20-byte SHA-1 digest becomes 40 characters.
                    temp = BitConverter.ToString(hash);
                    temp = temp.Replace("-", "");
                    result = temp;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return result;
        }
    }
}
