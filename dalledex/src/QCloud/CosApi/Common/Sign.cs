/*
 * Builds signature strings from an app id, a secret id, an expiry, the current time in seconds, a
 * random nonce, a file id and a bucket name, joined as key=value pairs. The plaintext is signed
 * with HMAC-SHA1 keyed by the secret key. The result is base64 of the 20-byte HMAC followed by the
 * plaintext bytes. The public Signature overload signs with an empty file id. SignatureOnce binds
 * the signature to one file path and passes an expiry of 0.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace QCloud.CosApi.Common
{
    public class Sign
    {
        private static string Signature(int appId, string secretId, string secretKey, long expired, string fileId, string bucketName)
        {
            // Only the empty string is rejected here; a null secret fails this check and goes on.
            if (secretId == "" || secretKey == "")
            {
                return "-1";
            }
            // ToUnixTime returns milliseconds, so dividing by 1000 gives whole seconds.
            long t = DateTime.Now.ToUnixTime() / 1000;
            int r;
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                byte[] randomBytes = new byte[4];
                random.GetBytes(randomBytes);
                // Masking with int.MaxValue clears the sign bit, which keeps the nonce in
                // 0..2147483647. For example, -1 becomes 2147483647.
                r = BitConverter.ToInt32(randomBytes, 0) & int.MaxValue;
            }
            string plainText = "a=" + appId + "&k=" + secretId + "&e=" + expired + "&t=" + t + "&r=" + r + "&f=" + fileId + "&b=" + bucketName;
            var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(secretKey));
            try
            {
                byte[] hmac_bytes = hmac.ComputeHash(Encoding.UTF8.GetBytes(plainText));
                byte[] source_bytes = Encoding.UTF8.GetBytes(plainText);
                byte[] buffer = new byte[hmac_bytes.Length + source_bytes.Length];
                Array.Copy(hmac_bytes, 0, buffer, 0, hmac_bytes.Length);
                Array.Copy(source_bytes, 0, buffer, hmac_bytes.Length, source_bytes.Length);
                return Convert.ToBase64String(buffer);
            }
            finally
            {
                if (hmac != null)
                    hmac.Dispose();
            }
        }

        public static string Signature(int appId, string secretId, string secretKey, long expired, string bucketName)
        {
            return Signature(appId, secretId, secretKey, expired, "", bucketName);
        }

        public static string SignatureOnce(int appId, string secretId, string secretKey, string remotePath, string bucketName)
        {
            // remotePath is appended as is, so it must start with "/". For example, app 125,
            // bucket "b" and "/x.txt" give "/125/b/x.txt".
            string fileId = "/" + appId + "/" + bucketName + remotePath;

            return Signature(appId, secretId, secretKey, 0, fileId, bucketName);
        }
    }

    public static class Extension
    {
        public static long ToUnixTime(this DateTime nowTime)
        {
            // The epoch is moved into local time so that subtracting it from a local time such as
            // DateTime.Now gives the elapsed milliseconds since the epoch.
            DateTime StartTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            long delta = (long)Math.Round((nowTime - StartTime).TotalMilliseconds, MidpointRounding.AwayFromZero);
            return delta;
        }
    }
}
