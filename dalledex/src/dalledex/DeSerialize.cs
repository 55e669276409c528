/*
 * Decodes a base64 string and deserializes it with BinaryFormatter into the caller's variable of
 * type T.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace dalledex
{
    internal class DeSerialize
    {
        public static void Binary2string<T>(string inputString, ref T obj)
        {
            // On null or empty input, or on any exception such as bad base64 or a failed cast to
            // T, obj keeps the value it had before.
            try
            {
                if (!string.IsNullOrEmpty(inputString))
                {
                    byte[] asStr = Convert.FromBase64String(inputString);
                    MemoryStream stream = new MemoryStream(asStr);
                    BinaryFormatter bFormatter = new BinaryFormatter();
                    obj = ((T)(bFormatter.Deserialize(stream)));
                    stream.Close();
                }
            }
            catch { }
        }
    }
}
