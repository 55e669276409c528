using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace dalledex
{
    /// <summary>
    /// The inverse of DeSerialize.Binary2string: BinaryFormatter bytes as Base64 text.
    /// </summary>
    internal class serializer
    {
        public static string obj2Binary<T>(T obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, obj);
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
