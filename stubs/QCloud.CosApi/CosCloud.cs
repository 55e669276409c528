// Small working replacement of the COS storage SDK (QCloud.CosApi.Api.CosCloud), which can't be
// had here. It keeps only the members the client calls. The bytes go to the COS stand-in that the
// farm stand-in serves; its address is the "cos" setting of the client's App.config.
using System;
using System.Configuration;
using System.IO;
using System.Net;

namespace QCloud.CosApi.Api
{
    public class CosCloud
    {
        private readonly int appId;
        private readonly int timeOut;

        public CosCloud(int appId, string secretId, string secretKey, int timeOut)
        {
            this.appId = appId;
            this.timeOut = timeOut;
        }

        /// <summary>
        /// Stores the local file at remotePath of the bucket. Answers the storage's JSON: code 0
        /// with data.access_url where the bytes can be fetched, or -177 when the path is taken.
        /// </summary>
        public string UploadFile(string bucketName, string remotePath, string localPath)
        {
            return Send("PUT", bucketName, remotePath, File.ReadAllBytes(localPath));
        }

        /// <summary>
        /// Frees remotePath of the bucket; answers code 0 when it was deleted.
        /// </summary>
        public string DeleteFile(string bucketName, string remotePath)
        {
            return Send("DELETE", bucketName, remotePath, null);
        }

        private string Send(string method, string bucketName, string remotePath, byte[] body)
        {
            // Read from the config file itself: under Mono, System.Web (HttpUtility) replaces the
            // configuration system when it runs in a non-default AppDomain, such as the test
            // runner's, and ConfigurationManager.AppSettings is empty from then on.
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            string cos = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings["cos"].Value;
            string url = cos + appId + "/" + bucketName + "/" + Uri.EscapeDataString(remotePath.TrimStart('/')).Replace("%2F", "/");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = timeOut * 1000;
            if (body != null)
            {
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            try
            {
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException e)
            {
                if (e.Response == null)
                {
                    return "{\"code\":-1,\"message\":\"" + e.Status + "\"}";
                }
                using (StreamReader reader = new StreamReader(e.Response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
