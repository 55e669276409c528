// Plain stand-in for the render-farm server and its COS storage. The real farm commands render
// nodes and can't be had; this program answers every path of the client's connect_address with
// the replies its callers check, does the data work behind them on real folders, and renders
// nothing. Sign-in and billing are plain stand-ins too: users.txt says who may log in, and a
// recharge always answers "unpaid".
//
// Start: mono FarmServer.exe [port] [dataFolder]   (defaults 14059 and ./farmdata)
// In-process: FarmServer.Server.Start(port, dataFolder) ... server.Stop()
// Session cookie: farm_session (set by Account/Login2).
//
// Data folder:
//   users.txt            one user per line: "name password balance" (lines starting with # are
//                        skipped); read at each login, so users can be added while it runs. A
//                        missing file is created with the example users demo/demo123 (100.00)
//                        and test/test123 (50.00).
//   files/<user>/        the user's farm file root "\" (file manager, pickers, drive maps);
//                        manual uploads land in files/<user>/uploader/, a submitted job's files
//                        in files/<user>/op<jobid>/<serverPath>/.
//   output/<jobid>/      the job's rendered output: whatever files lie there (sub-folders kept)
//                        are offered to the client's download loop.
//   cos/                 the COS stand-in's storage (uploaded and offered gzip blocks).
//   mail/<user>.txt      the user's message thread; each entry is a line "<name> <time>" and its
//                        text. An operator answers by appending a "渲染管理员 <time>" line and text.
// Jobs, reserved job ids, upload block records, download marks, drive maps and unzip requests
// live in memory per user and are gone after a restart.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Web;

namespace FarmServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 14059;
            string data = args.Length > 1 ? args[1] : "farmdata";
            Server.Start(port, data);
            Console.WriteLine("farm stand-in on http://127.0.0.1:" + port + "/, data in " + Path.GetFullPath(data));
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// One request: its form fields and, once the session cookie is checked, its user.
    /// </summary>
    internal class Call
    {
        public NameValueCollection Form;
        public string User;
        public UserState State;
        public string NewSession;

        public string this[string key] { get { return Form[key] ?? ""; } }

        public int Int(string key)
        {
            int value;
            return int.TryParse(Form[key], out value) ? value : -1;
        }
    }

    public partial class Server
    {
        private const string Fail = "fail";
        private const string Cookie = "farm_session";
        private readonly HttpListener listener = new HttpListener();
        private readonly string data;
        private readonly Cos cos;
        private readonly Dictionary<string, Func<Call, string>> routes;
        private readonly ConcurrentDictionary<string, string> sessions = new ConcurrentDictionary<string, string>();
        private readonly ConcurrentDictionary<string, UserState> states = new ConcurrentDictionary<string, UserState>();
        private Thread listening;
        private int lastJobId = 1;
        private int lastOtherId;

        /// <summary>
        /// Starts listening on http://127.0.0.1:port/ with its state under dataFolder.
        /// </summary>
        public static Server Start(int port, string dataFolder)
        {
            Server server = new Server(port, dataFolder);
            server.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.listener.Start();
            server.listening = new Thread(server.Listen) { IsBackground = true, Name = "farm listener" };
            server.listening.Start();
            return server;
        }

        /// <summary>
        /// Stops listening and ends the listening thread, which Mono's GetContext keeps waiting
        /// after Close, so an in-process host (the tests) unloads with no thread of it to abort.
        /// </summary>
        public void Stop()
        {
            listener.Close();
            listening.Abort();
            listening.Join();
        }

        private Server(int port, string dataFolder)
        {
            data = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(data);
            string users = Path.Combine(data, "users.txt");
            if (!File.Exists(users))
            {
                File.WriteAllText(users, "# name password balance\ndemo demo123 100.00\ntest test123 50.00\n");
            }
            foreach (string folder in new[] { "files", "output", "cos", "mail" })
            {
                Directory.CreateDirectory(Path.Combine(data, folder));
            }
            cos = new Cos(Path.Combine(data, "cos"), port);
            routes = new Dictionary<string, Func<Call, string>>(StringComparer.OrdinalIgnoreCase);
            AccountRoutes();
            JobRoutes();
            TransferRoutes();
            FileRoutes();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch
                {
                    Thread.Sleep(10);
                    continue;
                }
                // A thread per request: the client runs several upload and download threads at
                // once, and in-process tests share the thread pool with it.
                new Thread(() => Serve(context)) { IsBackground = true }.Start();
            }
        }

        private void Serve(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.Trim('/');
            try
            {
                if (path.StartsWith("cos/", StringComparison.OrdinalIgnoreCase))
                {
                    string raw = context.Request.RawUrl.Split('?')[0];
                    cos.Serve(context, raw.Substring(raw.IndexOf("cos/", StringComparison.OrdinalIgnoreCase) + 4));
                    return;
                }
                if (path.Equals("Account/Register", StringComparison.OrdinalIgnoreCase))
                {
                    Send(context, RegisterPage, "text/html; charset=utf-8", 200);
                    return;
                }
                Func<Call, string> handler;
                if (!routes.TryGetValue(path, out handler))
                {
                    Send(context, Fail, "text/plain; charset=utf-8", 404);
                    return;
                }
                Call call = new Call { Form = ReadForm(context.Request) };
                string reply;
                if (path.Equals("Account/Login2", StringComparison.OrdinalIgnoreCase))
                {
                    reply = handler(call);
                }
                else if (!sessions.TryGetValue(SessionOf(context.Request), out call.User))
                {
                    reply = Fail;
                }
                else
                {
                    call.State = states.GetOrAdd(call.User, u => new UserState(Path.Combine(data, "files", u)));
                    lock (call.State)
                    {
                        reply = handler(call);
                    }
                }
                if (call.NewSession != null)
                {
                    context.Response.AppendHeader("Set-Cookie", Cookie + "=" + call.NewSession + "; Path=/");
                }
                Send(context, reply, "text/plain; charset=utf-8", 200);
            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now + " " + path + ": " + e.Message);
                try
                {
                    Send(context, Fail, "text/plain; charset=utf-8", 500);
                }
                catch
                {
                }
            }
        }

        private static string SessionOf(HttpListenerRequest request)
        {
            Cookie cookie = request.Cookies[Cookie];
            return cookie == null ? "" : cookie.Value;
        }

        private static NameValueCollection ReadForm(HttpListenerRequest request)
        {
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            return HttpUtility.ParseQueryString(body, Encoding.UTF8);
        }

        internal static void Send(HttpListenerContext context, string text, string type, int status)
        {
            Send(context, Encoding.UTF8.GetBytes(text), type, status);
        }

        internal static void Send(HttpListenerContext context, byte[] bytes, string type, int status)
        {
            HttpListenerResponse response = context.Response;
            response.StatusCode = status;
            response.ContentType = type;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }

        /// <summary>
        /// Base64 of BinaryFormatter bytes, as the client's DeSerialize.Binary2string reads.
        /// </summary>
        private static string Obj(object value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        private static T Read<T>(string base64)
        {
            using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(base64)))
            {
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }

        private int NextId()
        {
            return Interlocked.Increment(ref lastOtherId);
        }

        private static string Money(double value)
        {
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        private static TValue Get<TKey, TValue>(Dictionary<TKey, TValue> map, TKey key) where TValue : new()
        {
            TValue value;
            if (!map.TryGetValue(key, out value))
            {
                map[key] = value = new TValue();
            }
            return value;
        }

        /// <summary>
        /// The file name of a client path, Windows or Unix.
        /// </summary>
        private static string LastName(string clientPath)
        {
            return (clientPath ?? "").Substring((clientPath ?? "").LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }
    }
}
