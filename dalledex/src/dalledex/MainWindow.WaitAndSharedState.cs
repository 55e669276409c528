/*
 * Shows a waiting dialog centred over the main window on its own thread and message loop, closes
 * it from the caller's thread, and holds static state shared across the window's partial parts.
 * The start methods block until the dialog has loaded, so wa is set before a stop call reads it.
 * The rest is settings, timeouts, download threads, a download queue and one HttpClient.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using System.IO.Compression;
using System.Windows.Forms;
using DataTransfer;
using System.Drawing;
using System.Net.Http;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace dalledex
{
    public partial class MainWindow : Form
    {
        //设置设个等待动画



        public static int Ana_TimeOutMin = 15;
        /// <summary>
        /// Built once from Ana_TimeOutMin during type initialization, which works because that
        /// field's initializer comes first; changing Ana_TimeOutMin later does not change this
        /// 15-minute span.
        /// </summary>
        public static TimeSpan Ana_TimeOut = new TimeSpan(0, Ana_TimeOutMin, 0);

        /// <summary>
        /// Disables this form, then shows the waiting dialog on a task thread, where the dialog
        /// runs its own message loop; this thread returns once the dialog is loaded, so wa is the
        /// dialog a stop call closes.
        /// </summary>
        public void startWait()
        {
            this.Enabled = false;
            ManualResetEventSlim loaded = new ManualResetEventSlim();
            Task.Factory.StartNew(() =>
            {
                wa = new Waiting.wait();
                wa.StartPosition = FormStartPosition.Manual;
                Point point = new Point();
                // Centres the dialog over this form: with the form at X=100 and Width=800 and a
                // dialog 200 wide, X = 100 + 400 - 100 = 400.
                point.X = this.Location.X + this.Width / 2 - wa.Width / 2;
                point.Y = this.Location.Y + this.Height / 2 - wa.Height / 2;
                wa.Location = point;
                wa.Load += (s, e) => loaded.Set();
                Application.Run(wa);
            }, TaskCreationOptions.LongRunning);
            loaded.Wait();
        }
        public void stopWait()
        {
            // Holds the calling thread for one second before the form is re-enabled and the dialog
            // is closed.
            Thread.Sleep(1000);
            this.Enabled = true;
            // wa stays null until a start call has run, so a stop with no start only re-enables
            // the form. The dialog is closed on its own thread.
            if (wa != null)
            {
                wa.Invoke(new Action(wa.Close));
            }
        }

        /// <summary>
        /// Works like startWait but leaves this form enabled, so the window stays usable while the
        /// dialog shows; stopWait2 likewise leaves Enabled untouched.
        /// </summary>
        public void startWait2()
        {
            ManualResetEventSlim loaded = new ManualResetEventSlim();
            Task.Factory.StartNew(() =>
            {
                wa = new Waiting.wait();
                wa.StartPosition = FormStartPosition.Manual;
                Point point = new Point();
                point.X = this.Location.X + this.Width / 2 - wa.Width / 2;
                point.Y = this.Location.Y + this.Height / 2 - wa.Height / 2;
                wa.Location = point;
                wa.Load += (s, e) => loaded.Set();
                Application.Run(wa);
            }, TaskCreationOptions.LongRunning);
            loaded.Wait();
        }
        public void stopWait2()
        {
            Thread.Sleep(1000);
            if (wa != null)
            {
                // Close runs on the dialog's thread, which ends its Application.Run loop and lets
                // the task finish.
                wa.Invoke(new Action(wa.Close));
            }
        }
        delegate void MyDel(string name);
        delegate void MyDel2(string name,string prog);
        delegate void MyDel6();
        public static string Current_jobid = "";
        public static bool IsLogin = false;

        public static bool download_is_on = false;
        public static bool upload_is_on = false;
        /// <summary>
        /// Each thread gets ThreadTest as its entry point but is not started here; a Thread object
        /// can be started only once.
        /// </summary>
        static Thread downloadThread1 = new Thread(new ThreadStart(ThreadTest));
        static Thread downloadThread2 = new Thread(new ThreadStart(ThreadTest));
        static Thread downloadThread3 = new Thread(new ThreadStart(ThreadTest));
        static Thread downloadThread4 = new Thread(new ThreadStart(ThreadTest));
        static Thread downloadThread5 = new Thread(new ThreadStart(ThreadTest));
        /// <summary>
        /// Static and thread-safe, so all MainWindow instances and threads share this one queue.
        /// </summary>
        private static BlockingCollection<DownloadList> LoopList = new BlockingCollection<DownloadList>();



        public static string ServerPhoneNum1 = "10000000000";
        public static string ServerQQNum = "100000000";
        public static string Owener = "dralalor";
        /// <summary>
        /// Both loop intervals are in milliseconds: 60 * 1000 = 60000, one minute.
        /// </summary>
        public static int downloadloop_looptime = 60 * 1000;   
        public static int uploadloop_looptime = 60 * 1000;

        public static int Ana_TimeOutSec2 = 60;
        /// <summary>
        /// Like Ana_TimeOut, this 60-second span is fixed at type initialization.
        /// </summary>
        public static TimeSpan Ana_TimeOut2 = new TimeSpan(0, 0, Ana_TimeOutSec2);

        public static Form map_current_root_form = null;//windowid
        public static Form UnZip_form = null;//windowid

        //当前客户端版本
        public static string ClientVersion = "";

        //提交jobid申请ID信息
        public static int APP_ID = 0;
        public static string SECRET_ID = "";
        public static string SECRET_KEY = "";
        //判断是否有用object_key复合成的文件目录
        public static bool IsSpecial = false;

        /// <summary>
        /// A single static HttpClient that every caller in the process uses.
        /// </summary>
        public static HttpClient client = new HttpClient();
    }
}
