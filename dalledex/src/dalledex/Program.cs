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
        public string file;
        public HttpClient client;
        public CancellationTokenSource tokenSource;
        public MainWindow mw;
        public AddParams(string file, HttpClient client, CancellationTokenSource tokenSource, MainWindow mw) {
            this.file = file;
            this.client = client;
            this.tokenSource = tokenSource;
            this.mw = mw;
        }
    }
    class AddParams2
    {
        public DownloadList file;
        public HttpClient client;
        public CancellationTokenSource tokenSource;
        public MainWindow mw;
        public AddParams2(DownloadList file, HttpClient client, CancellationTokenSource tokenSource, MainWindow mw)
        {
            this.file = file;
            this.client = client;
            this.tokenSource = tokenSource;
            this.mw = mw;
        }
    }

    class AddParams3
    {
        public string file;
        public HttpClient client;
        public CancellationTokenSource tokenSource;
        public MainWindow mw;
        public int appId;
        public string secretId;
        public string secretKey;
        public int jobid;


        /// <summary>
        /// The last four arguments land in appId, secretId, secretKey and jobid in this order, so a
        /// caller swapping two string or int arguments compiles but puts values in the wrong fields.
        /// </summary>
        public AddParams3(string file, HttpClient client, CancellationTokenSource tokenSource, MainWindow mw, int APP_ID, string SECRET_ID, string SECRET_KEY, int jobid)
        {
            this.file = file;
            this.client = client;
            this.tokenSource = tokenSource;
            this.mw = mw;
            appId = APP_ID;
            secretId = SECRET_ID;
            secretKey = SECRET_KEY;
            this.jobid = jobid;
        }
    }
    /// <summary>
    /// Like AddParams3, but carries the upload list instead of a job number. Its constructor
    /// copies the list reference, so later edits to the caller's list are visible here.
    /// </summary>
    class AddParams4
    {
        public OneFileUploaded file;
        public HttpClient client;
        public CancellationTokenSource tokenSource;
        public MainWindow mw;
        public int appId;
        public string secretId;
        public string secretKey;
        public List<UploadList> uploadList;

        public AddParams4(OneFileUploaded file, HttpClient client, CancellationTokenSource tokenSource, MainWindow mw, int APP_ID, string SECRET_ID, string SECRET_KEY, List<UploadList> ul_list)
        {
            this.file = file;
            this.client = client;
            this.tokenSource = tokenSource;
            this.mw = mw;
            appId = APP_ID;
            secretId = SECRET_ID;
            secretKey = SECRET_KEY;
            uploadList = ul_list;
        }
    }
}
