/*
 * Sends form posts through the shared HttpClient and returns each reply body as text, with
 * MyFormUrlEncodedContent building the url-encoded body.
 */
using System;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dalledex
{
    class HttpNetWork
    {
        /// <summary>
        /// Blocks on the async calls through .Result. Any exception, including a network failure,
        /// yields "connect_fail", which callers receive as an ordinary reply string.
        /// </summary>
        public static string post(HttpClient clients, string address, List<KeyValuePair<string, string>> paramList)
        {
            try
            {
                HttpResponseMessage response;
                // A null paramList sends a post with no body.
                if (paramList == null)
                {
                    response = clients.PostAsync(address, null).Result;
                }
                else
                {
                    response = clients.PostAsync(address, new MyFormUrlEncodedContent(paramList)).Result;
                }
                // The reply "repeat_user_is_login" clears MainWindow.client, shows a message and
                // calls MainWindow.LoginFail; that same text is still returned.
                if (response.Content.ReadAsStringAsync().Result == "repeat_user_is_login")
                {
                    MainWindow.client = null;
                    System.Windows.Forms.MessageBox.Show("此用户已在另一个地方登陆，为了您的资料安全，本客户端退出。如不是您登陆的，请修改密码或联系客服");
                    MainWindow.LoginFail();
                }
                return response.Content.ReadAsStringAsync().Result;
            }
            catch
            {
                return "connect_fail";
            }
        }
    }


    public class MyFormUrlEncodedContent : ByteArrayContent
    {
        public MyFormUrlEncodedContent(IEnumerable<KeyValuePair<string, string>> nameValueCollection) : base(GetContentByteArray(nameValueCollection))
        {
            Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
        }

        private static byte[] GetContentByteArray(IEnumerable<KeyValuePair<string, string>> nameValueCollection)
        {
            if (nameValueCollection == null)
            {
                throw new ArgumentNullException("nameValueCollection");
            }
            // Pairs are joined as key=value with '&'; e.g. ("jobid","12") and ("x","a b") give
            // "jobid=12&x=a+b".
            StringBuilder sb = new StringBuilder();
            foreach (var t in nameValueCollection)
            {
                if (sb.Length > 0)
                {
                    sb.Append('&');
                }
                sb.Append(Encode(t.Key));
                sb.Append('=');
                sb.Append(Encode(t.Value));
            }
            // UrlEncode output is plain ASCII, so Encoding.Default gives the same bytes as ASCII
            // would.
            return Encoding.Default.GetBytes(sb.ToString());
        }

        private static string Encode(string data)
        {
            // A null or empty key or value becomes an empty string, so "key=" is still sent.
            if (string.IsNullOrEmpty(data))
            {
                return string.Empty;
            }
            return HttpUtility.UrlEncode(data).Replace("%20", "+"); 
        }
    }
}
