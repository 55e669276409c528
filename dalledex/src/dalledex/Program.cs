using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Http;
using System.Threading;
using Newtonsoft.Json;
using DataTransfer;
using System.Net.Http.Headers;
using System.Windows;



namespace dalledex {
    static class Program {
        /// <summary>
        /// Starts the Windows Forms application with the main window.
        /// </summary>
        [System.STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }
    }
    /// <summary>
    /// Bundles what a background transfer job needs into one object, so it can be passed through a
    /// single-argument start call. Holds references only; the HttpClient, token source and window
    /// stay shared with the caller.
    /// </summary>
    class AddParams {
        public string a;
        public HttpClient b;
        public CancellationTokenSource c;
        public MainWindow d;
        public AddParams(string numb1, HttpClient numb2, CancellationTokenSource tokenSource, MainWindow mw) {
            a = numb1;
            b = numb2;
            c = tokenSource;
            d = mw;
        }
    }
    class AddParams2
    {
        public DownloadList a;
        public HttpClient b;
        public CancellationTokenSource c;
        public MainWindow d;
        public AddParams2(DownloadList numb1, HttpClient numb2, CancellationTokenSource tokenSource, MainWindow mw)
        {
            a = numb1;
            b = numb2;
            c = tokenSource;
            d = mw;
        }
    }

    class AddParams3
    {
        public string a;
        public HttpClient b;
        public CancellationTokenSource c;
        public MainWindow d;
        public int e;
        public string f;
        public string g;
        public int h;


        /// <summary>
        /// The last four arguments land in e, f, g and h in this order, so a caller swapping two
        /// string or int arguments compiles but puts values in the wrong fields.
        /// </summary>
        public AddParams3(string numb1, HttpClient numb2, CancellationTokenSource tokenSource, MainWindow mw, int APP_ID, string SECRET_ID, string SECRET_KEY, int jobid)
        {
            a = numb1;
            b = numb2;
            c = tokenSource;
            d = mw;
            e = APP_ID;
            f = SECRET_ID;
            g = SECRET_KEY;
            h = jobid;
        }
    }
    /// <summary>
    /// Like AddParams3, but h carries the upload list instead of a job number. Its constructor
    /// copies the list reference, so later edits to the caller's list are visible here.
    /// </summary>
    class AddParams4
    {
        public OneFileUploaded a;
        public HttpClient b;
        public CancellationTokenSource c;
        public MainWindow d;
        public int e;
        public string f;
        public string g;
        public List<UploadList> h;

        public AddParams4(OneFileUploaded numb1, HttpClient numb2, CancellationTokenSource tokenSource, MainWindow mw, int APP_ID, string SECRET_ID, string SECRET_KEY, List<UploadList> ul_list)
        {
            a = numb1;
            b = numb2;
            c = tokenSource;
            d = mw;
            e = APP_ID;
            f = SECRET_ID;
            g = SECRET_KEY;
            h = ul_list;
        }
    }
}
