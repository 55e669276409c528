using System;
using System.IO;
using System.Net;

namespace FarmServer
{
    /// <summary>
    /// The COS stand-in: objects at /cos/&lt;appId&gt;/&lt;bucket&gt;/&lt;path&gt; stored as files under
    /// the data folder's cos/. PUT answers the COS JSON (code 0 with data.access_url, -177 when the
    /// path is taken), GET the bytes, DELETE frees the path.
    /// </summary>
    internal class Cos
    {
        private readonly string folder;
        private readonly string baseUrl;
        private readonly object gate = new object();

        public Cos(string folder, int port)
        {
            this.folder = Path.GetFullPath(folder);
            baseUrl = "http://127.0.0.1:" + port + "/cos/";
        }

        /// <summary>
        /// Serves one request; path is the escaped URL path after "/cos/".
        /// </summary>
        public void Serve(HttpListenerContext context, string path)
        {
            string file = FileOf(path);
            string method = context.Request.HttpMethod;
            if (file == null)
            {
                Reply(context, -1, "ERROR_CMD_COS_PATH_INVALID", 400);
            }
            else if (method == "PUT")
            {
                byte[] body;
                using (MemoryStream stream = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(stream);
                    body = stream.ToArray();
                }
                lock (gate)
                {
                    if (File.Exists(file))
                    {
                        Reply(context, -177, "ERROR_CMD_COS_FILE_EXIST", 200);
                        return;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllBytes(file, body);
                }
                string url = (baseUrl + path).Replace("\"", "%22").Replace("\\", "%5C");
                Server.Send(context, "{\"code\":0,\"message\":\"SUCCESS\",\"data\":{\"access_url\":\"" + url + "\"}}", "application/json", 200);
            }
            else if (method == "DELETE")
            {
                bool deleted;
                lock (gate)
                {
                    deleted = File.Exists(file);
                    if (deleted)
                    {
                        File.Delete(file);
                    }
                }
                Reply(context, deleted ? 0 : -197, deleted ? "SUCCESS" : "ERROR_CMD_COS_FILE_NOT_EXIST", 200);
            }
            else if (File.Exists(file))
            {
                Server.Send(context, File.ReadAllBytes(file), "application/octet-stream", 200);
            }
            else
            {
                Reply(context, -197, "ERROR_CMD_COS_FILE_NOT_EXIST", 404);
            }
        }

        /// <summary>
        /// Stores bytes at a plain path (overwriting) and answers its URL.
        /// </summary>
        public string Store(string path, byte[] bytes)
        {
            string file = FileOf(path);
            lock (gate)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllBytes(file, bytes);
            }
            return baseUrl + path;
        }

        /// <summary>
        /// The bytes behind a COS URL of this stand-in; null when it has none.
        /// </summary>
        public byte[] Read(string url)
        {
            url = url ?? "";
            int start = url.IndexOf("/cos/", url.IndexOf("://") + 3, StringComparison.OrdinalIgnoreCase);
            string file = start < 0 ? null : FileOf(url.Substring(start + 5).Split('?')[0]);
            return file != null && File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        public void Delete(string path)
        {
            string file = FileOf(path);
            lock (gate)
            {
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// The storage file of an escaped path; null when a part is not a plain name.
        /// </summary>
        private string FileOf(string path)
        {
            string file = folder;
            foreach (string part in path.Split('/'))
            {
                string name = Uri.UnescapeDataString(part);
                if (name.Length == 0)
                {
                    continue;
                }
                if (!UserState.PlainName(name))
                {
                    return null;
                }
                file = Path.Combine(file, name);
            }
            return file == folder ? null : file;
        }

        private static void Reply(HttpListenerContext context, int code, string message, int status)
        {
            Server.Send(context, "{\"code\":" + code + ",\"message\":\"" + message + "\"}", "application/json", status);
        }
    }
}
