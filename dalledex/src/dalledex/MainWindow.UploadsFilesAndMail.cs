/*
 * Drives the main window's transfer and messaging screens: it stops the download threads, runs a
 * background loop that uploads the files queued in gv_File one at a time, adds and removes queued
 * files, lists remote folders in dataGridView3, and exchanges support messages over HTTP posts
 * through client. Files enter gv_File through the open dialog or a drop. button27_Click then
 * starts a task that keeps taking the first queued path and hands it, with a fresh
 * CancellationTokenSource, to UpLoadFileToCos.UpLoad until the queue is empty or
 * Upload_is_continue is cleared. Worker-thread updates reach the grid through Invoke in
 * modifiUpdataPros, stopUpdataPros and deleteFileFromUploadList, and reach the buttons through
 * _syncContext, which the constructor captures on the UI thread. Pausing and removing the
 * in-progress row both cancel tokenSourceUP, the state shared with the loop.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Concurrent;
using DataTransfer;
using Newtonsoft.Json;
namespace dalledex
{
    public partial class MainWindow : Form
    {
        #region 中断下载按钮
        /// <summary>
        /// Stops every download worker that has been created, then resets the shared download state
        /// so a later start begins from nothing; each field is null-checked because a thread that
        /// was never started is never assigned.
        /// </summary>
        void button34_Click(object sender, EventArgs e)
        {
            if (ALLDownloadThread != null)
            {
                ALLDownloadThread.Abort();
            }
            if (downloadThread1 != null)
            {
                downloadThread1.Abort();
            }
            if (downloadThread2 != null)
            {
                downloadThread2.Abort();
            }
            if(downloadThread3!=null)
            {
                downloadThread3.Abort();
            }if(downloadThread4!=null)
            {
                downloadThread4.Abort();
            }if (downloadThread5 != null)
            {
                downloadThread5.Abort();
            }
            // Later reads of LoopList see a fresh empty queue; the old collection and anything
            // left in it are simply dropped rather than drained.
            LoopList = new BlockingCollection<DownloadList>();
            Download_is_continue = false;
            startDownLoadButton();
            ClearDownLoadList();
        }
        /// <summary>
        /// Puts the download buttons in the running state: start (button21) off, stop (button34)
        /// on. startDownLoadButton is the exact opposite, so the two are never enabled together by
        /// these methods.
        /// </summary>
        public void stopDownLoadButton()
        {
            button21.Enabled = false;
            button34.Enabled = true;
        }
        public void startDownLoadButton()
        {
            button21.Enabled = true;
            button34.Enabled = false;
        }
        #endregion
        #region 上传按钮控制
        /// <summary>
        /// Starts the upload loop on a thread-pool task so the UI stays responsive; buttons are
        /// touched only through _syncContext.Post because the loop body never runs on the UI
        /// thread.
        /// </summary>
        void button27_Click(object sender, EventArgs e)
        {
            // One loop at a time: a loop that is running takes files queued meanwhile itself.
            if (upload_is_on)
            {
                return;
            }
            upload_is_on = true;
            //上传代码主逻辑
            Task.Factory.StartNew(() =>
            {
                Upload_is_continue = true;
                // The queue is rebuilt from the grid on every pass, so files added while an upload
                // runs are picked up, and the loop ends once no row holds a path in column 0.
                while (Upload_is_continue && GetHashSet(gv_File).Count > 0)
                {
                    // A new token source is made for each file because a cancelled source stays
                    // cancelled; reusing it would make every later upload cancel at once.
                    tokenSourceUP = new CancellationTokenSource();
                    _syncContext.Post(Setbutton27, false);
                    // Takes the first path the rebuilt set yields, so the same file is chosen
                    // again on the next pass unless its row has left the grid by then.
                    string path = GetHashSet(gv_File).First();
                    _syncContext.Post(Setbutton35, true);
                    // The window itself is handed over along with the client, the token source and
                    // the account values, so the upload call has access to this form's public
                    // methods such as modifiUpdataPros and deleteFileFromUploadList.
                    AddParams3 addParams = new AddParams3(path, client, tokenSourceUP, this, APP_ID, SECRET_ID, SECRET_KEY, 0);
                    UpLoadFileToCos.UpLoad(addParams);
                    // Collects garbage and waits one second after each file before the queue is
                    // checked again.
                    GC.Collect();
                    Thread.Sleep(1000);
                }
                // Runs whether the loop ended by an empty queue or by a pause; re-enabling start
                // and clearing upload_is_on lets a later click begin a new loop.
                _syncContext.Post(Setbutton27, true);
                upload_is_on = false;
            });
        }
        /// <summary>
        /// Post callbacks receive their argument as object, so the boxed bool passed by the loop is
        /// unboxed here; passing anything but a bool would throw on the UI thread.
        /// </summary>
        void Setbutton27(object result)
        {
            button27.Enabled = (bool)result;
        }
        void Setbutton35(object result)
        {
            button35.Enabled = (bool)result;
        }
        #endregion
        #region 队列控制
        /// <summary>
        /// 从datagirdview中返回队列
        /// </summary>
        /// <param name="gv"></param>
        /// <returns></returns>
        HashSet<string> GetHashSet(DataGridView gv)
        {
            // Builds the upload queue from column 0 of the grid. Rows with a null path, such as
            // the new-row placeholder, are skipped, and duplicate paths collapse: rows "a", "b",
            // "a" and the placeholder give the set {"a", "b"}.
            HashSet<string> bc = new HashSet<string>();
            DataGridViewRowCollection dgvc = gv.Rows;
            foreach (DataGridViewRow row in dgvc)
            {
                if (row.Cells[0].Value != null)
                {
                    bc.Add(row.Cells[0].Value.ToString());
                }
            }
            return bc;
        }
        /// <summary>
        /// Returns the grid's own row objects, not copies: the freshly created row is immediately
        /// replaced by the reference to the existing row.
        /// </summary>
        BlockingCollection<DataGridViewRow> GetBlockingCollection(DataGridView gv)
        {
            BlockingCollection<DataGridViewRow> bc = new BlockingCollection<DataGridViewRow>();
            DataGridViewRowCollection dgvc = gv.Rows;
            foreach (DataGridViewRow row in dgvc)
            {
                if (row.Cells[0].Value != null)
                {
                    DataGridViewRow dgvr = new DataGridViewRow();
                    dgvr = row;
                    bc.Add(dgvr);
                }
            }
            // Marking adding as complete lets a consumer enumerating with GetConsumingEnumerable
            // finish once the rows are drained instead of blocking.
            bc.CompleteAdding();
            return bc;
        }
        /// <summary>
        /// Unlike GetBlockingCollection, adding is left open here, so a consumer that drains this
        /// collection waits for more items until someone adds or completes it; null entries are
        /// dropped.
        /// </summary>
        BlockingCollection<DownloadList> GetBlockingCollection2(List<DownloadList> dls)
        {
            BlockingCollection<DownloadList> bc = new BlockingCollection<DownloadList>();
            foreach (DownloadList dl in dls)
            {
                if (dl != null)
                {
                    bc.Add(dl);
                }
            }
            return bc;
        }
        /// <summary>
        /// 执行委托，控制上传进度更新
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="prog"></param>
        public void modifiUpdataPros(string filename, string prog)
        {
            // A call from a worker thread is re-sent to the UI thread through Invoke, which blocks
            // the caller until the grid has been updated.
            if (gv_File.InvokeRequired)
            {
                MyDel2 sd = new MyDel2(modifiUpdataPros);
                this.Invoke(sd, new object[] { filename, prog });
            }
            else
            {
                DataGridViewRowCollection dgvc = gv_File.Rows;
                foreach (DataGridViewRow row in dgvc)
                {
                    // The new-row placeholder holds no value in column 0.
                    if (row.Cells[0].Value != null && row.Cells[0].Value.ToString() == filename)
                    {
                        // The progress text goes into column 2, the status column that
                        // button30_Click fills with the waiting text; only the first row with a
                        // matching path is changed.
                        row.Cells[2].Value = prog;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 上传队列中的文件正在执行删除操作
        /// </summary>
        public void stopUpdataPros()
        {
            // Called when an upload is paused; it runs on the UI thread through Invoke like
            // modifiUpdataPros.
            if (gv_File.InvokeRequired)
            {
                MyDel6 sd = new MyDel6(stopUpdataPros);
                this.Invoke(sd);
            }
            else
            {
                DataGridViewRowCollection dgvc = gv_File.Rows;
                foreach (DataGridViewRow row in dgvc)
                {
                    // Only the first row showing upload-in-progress text is switched back to
                    // waiting; the new-row placeholder shows none.
                    if (row.Cells[2].Value != null && row.Cells[2].Value.ToString().Contains("正在上传"))
                    {
                        // Only the status words are swapped and the rest of the text is kept, so
                        // "正在上传50%" becomes "等待上传50%", which also stops gv_File_RowsRemoved from
                        // treating this row as the one in progress.
                        row.Cells[2].Value = row.Cells[2].Value.ToString().Replace("正在上传", "等待上传");
                        break;
                    }

                }
            }
        }
        /// <summary>
        /// 暂停上传操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void button35_Click(object sender, EventArgs e)
        {
            // Pausing does nothing until the loop has created its first token source. The steps
            // run in order: the pause button is disabled, the running upload is cancelled, its row
            // is marked as waiting again, and the loop is told not to take another file, so it
            // exits after UpLoad returns.
            if (tokenSourceUP != null)
            {
                _syncContext.Post(Setbutton35, false);
                tokenSourceUP.Cancel();
                stopUpdataPros();
                Upload_is_continue = false;
            }
        }
        #endregion
        #region 添加删除上传文件
        /// <summary>
        /// 添加上传任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void button30_Click(object sender, EventArgs e)
        {
            // Opens the file dialog and queues each chosen file that is not already in the grid;
            // the match is on the exact path string, so the same file reached by a differently
            // written path is queued twice.
            richTextBox1.Text = "文件将被上传到\\uploader路径下面,不要上传同名的文件。大文件将被自动分块上传。";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (openFileDialog1.FileNames != null && openFileDialog1.FileNames.Length > 0)
                {
                    foreach (String filename in openFileDialog1.FileNames)
                    {
                        bool isExist = false;
                        foreach (DataGridViewRow row in gv_File.Rows)
                        {
                            if (row.Cells[0].Value != null)
                            {
                                if (row.Cells[0].Value.ToString() == filename)
                                {
                                    isExist = true;
                                }
                            }
                        }
                        if (!isExist)
                        {
                            // A new row gets the full path in column 0, the size in bytes with a
                            // leading space in column 1, and the waiting status in column 2;
                            // FileInfo.Length throws if the file has gone missing since it was
                            // chosen.
                            int index1 = gv_File.Rows.Add();
                            gv_File.Rows[index1].Cells[0].Value = filename;
                            FileInfo fileInfo = new FileInfo(filename);
                            gv_File.Rows[index1].Cells[1].Value = " " + fileInfo.Length;
                            gv_File.Rows[index1].Cells[2].Value = " 等待上传";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 委托删除文件
        /// </summary>
        /// <param name="filename"></param>
        public void deleteFileFromUploadList(string filename)
        {
            // Removes the row for a finished or dropped file, hopping to the UI thread through
            // Invoke when needed; removing the row raises gv_File_RowsRemoved and takes the file
            // out of the next GetHashSet result.
            if (gv_File.InvokeRequired)
            {
                MyDel sd = new MyDel(deleteFileFromUploadList);
                this.Invoke(sd, new object[] { filename });
            }
            else
            {
                DataGridViewRowCollection dgvc = gv_File.Rows;
                foreach (DataGridViewRow row in dgvc)
                {
                    // The loop breaks right after the removal because changing the collection
                    // while enumerating it would fail on the next step; paths are unique in the
                    // grid, so one match is enough.
                    if (row.Cells[0].Value != null && row.Cells[0].Value.ToString() == filename)
                    {
                        dgvc.Remove(row);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 控制删除队列中的文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gv_File_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Only removing the row of the file in progress, the one showing "正在上传", cancels its
            // upload. Once a finished upload's row is removed, there is nothing left to cancel.
            if (tokenSourceUP != null && !gv_File.Rows.Cast<DataGridViewRow>().Any(r => r.Cells[2].Value != null && r.Cells[2].Value.ToString().Contains("正在上传")))
            {
                if (!tokenSourceUP.IsCancellationRequested)
                {
                    tokenSourceUP.Cancel();
                }
            }
        }

        #endregion
        #region 文件列表
        /// <summary>
        /// 加载文件图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView3_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Draws an icon in place of the text of column 0 for real rows; header cells have a
            // negative row index and keep default painting.
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                String type = dataGridView3.Rows[e.RowIndex].Cells["file_type"].Value.ToString();
                Image img;
                // "$$$$$" is the marker getfile and getfile2 put in the first cell of folder rows;
                // otherwise the name decides, and only a name ending in ".rar" or ".zip" in lower
                // case gets the archive icon.
                if (type.Contains("$$$$$"))
                {
                    img = Properties.Resources.directory;
                }
                else if (dataGridView3.Rows[e.RowIndex].Cells["file_name"].Value.ToString().EndsWith(".rar") || dataGridView3.Rows[e.RowIndex].Cells["file_name"].Value.ToString().EndsWith(".zip"))
                {

                    img = Properties.Resources.i_zip;

                }
                else
                {
                    img = Properties.Resources.file;
                }
                // The icon is a square whose side is the cell height minus 8, offset 3 px right
                // and 5 px down: a 30 px tall cell gets a 22x22 icon at (X+3, Y+5).
                Rectangle rec = new Rectangle(e.CellBounds.X + 3, e.CellBounds.Y + 5, e.CellBounds.Height - 8, e.CellBounds.Height - 8);
                using (Brush border = new SolidBrush(dataGridView3.GridColor))
                {
                    using (Brush backColorBrush = new SolidBrush(e.CellStyle.BackColor))
                    {
                        using (Pen gridLinePen = new Pen(border, 2))
                        {
                            // Background first, then the right and bottom grid lines with a 2 px
                            // pen, then the icon; setting Handled stops the grid from painting its
                            // own content over it.
                            e.Graphics.FillRectangle(backColorBrush, e.CellBounds);
                            Point p1 = new Point(e.CellBounds.Left + e.CellBounds.Width, e.CellBounds.Top);
                            Point p2 = new Point(e.CellBounds.Left + e.CellBounds.Width, e.CellBounds.Top + e.CellBounds.Height);
                            Point p3 = new Point(e.CellBounds.Left, e.CellBounds.Top + e.CellBounds.Height);
                            Point[] pts = { p1, p2, p3 };
                            e.Graphics.DrawLines(gridLinePen, pts);
                            e.Graphics.DrawImage(img, rec);
                            e.Handled = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Asks the server for the listing of user_query_path for the user shown in label2 and
        /// rebuilds dataGridView3 from the answer. The map info is kept in fsmap, and the grid is
        /// cleared before the new rows are added.
        /// </summary>
        public void getfile(string user_query_path, string needparent)
        {
            try
            {
                startWait2();
                var list = new List<KeyValuePair<string, string>>();
                list.Add(new KeyValuePair<string, string>("user_query_path", user_query_path));
                list.Add(new KeyValuePair<string, string>("needparent", needparent));
                list.Add(new KeyValuePair<string, string>("query_user", label2.Text));
                string res = HttpNetWork.post(client, connect_address.GetFilelist, list);
                fileData fd = new fileData();
                // The response text is deserialized into fd; any failure here or later in the
                // method is swallowed by the empty catch, leaving the grid as far as it was built,
                // and stopWait2 still runs afterwards.
                DeSerialize.Binary2string<fileData>(res, ref fd);
                List<myFileinfo> mfs = new List<myFileinfo>();
                mfs = fd.fi;
                fsmap = fd.mapinfo;
                DataGridViewRow newRow = null;
                DataGridViewTextBoxCell tb = null;
                dataGridView3.Rows.Clear();
                if (mfs != null)
                {
                    // Cells are added by position in the order type marker, name, size, last write
                    // time, so this order must match dataGridView3's columns, which CellPainting
                    // reads by name.
                    foreach (myFileinfo mf in mfs)
                    {
                        newRow = new DataGridViewRow();
                        tb = new DataGridViewTextBoxCell();
                        if (mf.isFile)
                        {
                            //为文件类型
                            tb.Value = "";
                            newRow.Cells.Add(tb);
                            tb = new DataGridViewTextBoxCell();
                            tb.Value = mf.name;
                            // Names found in need_move_file_list are shown in red, for files and
                            // folders alike.
                            if (need_move_file_list.Contains(mf.name))
                            {
                                tb.Style.ForeColor = Color.Red;
                            }
                            newRow.Cells.Add(tb);
                            tb = new DataGridViewTextBoxCell();
                            tb.Value = mf.Length.ToString();
                            tb.Style.Padding = new Padding(5, 0, 0, 0);
                            newRow.Cells.Add(tb);
                        }
                        else
                        {
                            //为文件夹类型
                            tb.Value = "$$$$$";
                            newRow.Cells.Add(tb);
                            tb = new DataGridViewTextBoxCell();
                            tb.Value = mf.name;
                            if (need_move_file_list.Contains(mf.name))
                            {
                                tb.Style.ForeColor = Color.Red;
                            }
                            newRow.Cells.Add(tb);
                            tb = new DataGridViewTextBoxCell();
                            tb.Value = "";
                            newRow.Cells.Add(tb);
                        }
                        tb = new DataGridViewTextBoxCell();
                        tb.Value = mf.lastWriteTime.ToString();
                        tb.Style.Padding = new Padding(5, 0, 0, 0);
                        newRow.Cells.Add(tb);
                        string path;
                        // The root path "\\" already ends with a separator, so only other roots
                        // get one added: root "\\a" with name "b" gives "\\a\\b", while root "\\"
                        // gives "\\b".
                        if (fd.root == "\\")
                        {
                            path = fd.root + mf.name;
                        }
                        else
                        {
                            path = fd.root + "\\" + mf.name;
                        }
                        dataGridView3.Rows.Add(newRow);
                    }
                    // The root label only changes when the server returned a file list; a null
                    // list leaves the grid cleared and the old root text in place.
                    user_root.Text = fd.root;
                }
            }
            catch { }
            stopWait2();
        }
        /// <summary>
        /// Fetches and lists a folder like getfile, but does not colour names from
        /// need_move_file_list. For files it colours the size cell red, and each row whose path is
        /// mapped in mapinfo gets a fifth cell with that mapping's Driver value.
        /// </summary>
        public void getfile2(string user_query_path, string needparent)
        {
            try
            {
                startWait2();
                var list = new List<KeyValuePair<string, string>>();
                list.Add(new KeyValuePair<string, string>("user_query_path", user_query_path));
                list.Add(new KeyValuePair<string, string>("needparent", needparent));
                list.Add(new KeyValuePair<string, string>("query_user", label2.Text));
                string res = HttpNetWork.post(client, connect_address.GetFilelist, list);
                fileData fd = new fileData();
                DeSerialize.Binary2string<fileData>(res, ref fd);
                List<myFileinfo> mfs = new List<myFileinfo>();
                mfs = fd.fi;
                fsmap = fd.mapinfo;
                DataGridViewRow newRow = null;
                DataGridViewTextBoxCell tb = null;
                dataGridView3.Rows.Clear();
                if (mfs != null)
                {
                    foreach (myFileinfo mf in mfs)
                    {
                        newRow = new DataGridViewRow();
                        tb = new DataGridViewTextBoxCell();
                        if (mf.isFile)
                        {
                            //为文件类型
                            tb.Value = "";
                            newRow.Cells.Add(tb);
                            tb = new DataGridViewTextBoxCell();
                            tb.Value = mf.name;
                            newRow.Cells.Add(tb);
                            tb = new DataGridViewTextBoxCell();
                            tb.Value = mf.Length.ToString();
                            tb.Style.Padding = new Padding(5, 0, 0, 0);
                            newRow.Cells.Add(tb);
                            // The style is set after the cell was added, which still takes effect
                            // because the row holds this same cell object.
                            tb.Style.ForeColor = Color.Red;
                        }
                        else
                        {
                            //为文件夹类型
                            tb.Value = "$$$$$";
                            newRow.Cells.Add(tb);
                            tb = new DataGridViewTextBoxCell();
                            tb.Value = mf.name;
                            newRow.Cells.Add(tb);
                            tb = new DataGridViewTextBoxCell();
                            tb.Value = "";
                            newRow.Cells.Add(tb);
                        }
                        tb = new DataGridViewTextBoxCell();
                        tb.Value = mf.lastWriteTime.ToString();
                        tb.Style.Padding = new Padding(5, 0, 0, 0);
                        newRow.Cells.Add(tb);
                        string path = "";
                        if (fd.root == "\\")
                        {
                            path = fd.root + mf.name;
                        }
                        else
                        {
                            path = fd.root + "\\" + mf.name;
                        }
                        // The path built above is matched exactly against user_root; with several
                        // matches, Find takes the first one's Driver. Rows without a match keep
                        // only four cells.
                        if (fd.mapinfo.FindAll(u => u.user_root == path).Count > 0)
                        {
                            tb = new DataGridViewTextBoxCell();
                            tb.Value = fd.mapinfo.Find(u => u.user_root == path).Driver;
                            tb.Style.Padding = new Padding(5, 0, 0, 0);
                            newRow.Cells.Add(tb);
                        }
                        dataGridView3.Rows.Add(newRow);
                    }
                    user_root.Text = fd.root;
                }
            }
            catch { }
            stopWait2();
        }
        #endregion
        #region 变量
        /// <summary>
        /// Path under the working directory's bin folder, fixed when the window is created.
        /// </summary>
        private string result_path = Environment.CurrentDirectory + "\\bin\\thisResult.txt";
        public JobInfo current_upLoadJob = new JobInfo();//当前工作的JOB
        /// <summary>
        /// Names listed here are drawn in red by getfile.
        /// </summary>
        public List<string> need_move_file_list = new List<string>();
        public string need_move_file_root ="";
        /// <summary>
        /// Cleared by the stop-download button.
        /// </summary>
        private bool Download_is_continue = true;

        #endregion
        #region  复制GridView赋值给其他GRIDVIEW
        /// <summary>
        /// Replaced with the server's map info on every getfile or getfile2 call.
        /// </summary>
        private List<user_mapData> fsmap = new List<user_mapData>();
        #endregion
        public MainWindow()
        {
            InitializeComponent();
            // The title is set once with the default contact numbers; for the sample owner the
            // numbers are replaced and the title is built again, so the first title never shows
            // the replaced values.
            this.Text = "dralalor.com 云渲染 24小时客服电话： " + ServerPhoneNum1 + "  24小时客服QQ： " + ServerQQNum;
            if (Owener == "示例工作室")
            {
                ServerPhoneNum1 = "10000000000";
                ServerQQNum = "10000000";
                this.Text = Owener + "-渲染农场客户端" +" 24小时客服电话： " + ServerPhoneNum1 + "  24小时客服QQ： " + ServerQQNum;
            }
            dataGridView3.CellPainting += dataGridView3_CellPainting;
            // Setting Parent to null hides a tab page without destroying it; assigning tabControl2
            // shows it again, which is how these lines choose the visible tabs.
            tabPage_submit.Parent = null;
            tabPage_forder.Parent = null;//提交渲染
            tabPage_jobinfo.Parent = null;//任务信息
            tabPage_welcome.Parent = null;//欢迎界面
            tabPage6.Parent = tabControl2;//文件上传
            tabPage9.Parent = tabControl2;//报价信息
            tabPage10.Parent = tabControl2;//充值界面
            button31.Visible = false;
            // The client version is the text of label19 with the word "version" removed.
            ClientVersion = label19.Text.ToString().Replace("version", "");
            // Captured here because the constructor runs on the UI thread; the upload loop posts
            // its button changes to this context.
            _syncContext = SynchronizationContext.Current;
            CheckForIllegalCrossThreadCalls = false;//一定要注意
            client.Timeout = TimeSpan.FromSeconds(60);//超时时间60秒
            // The skin file is looked up in the working directory; when it is missing only a
            // message is shown and the window opens with the default look.
            if (System.IO.File.Exists(Environment.CurrentDirectory + "\\Longhorn.ssk"))
            {
                skinEngine1.SkinFile = Environment.CurrentDirectory + "\\Longhorn.ssk";
            }
            else
            {
                MessageBox.Show("界面UI调用不正确");
            }
                // The same value goes into skinEngine1.DisableTag and into the Tag of each control
                // listed below.
                skinEngine1.DisableTag = 9999;
            dataGridView3.Tag = 9999;
            gv_File.Tag = 9999;
            dataGridView1.Tag = 9999;
            dataGridView5.Tag = 9999;
            label98_copy.Tag = 9999;
            button46.Tag = 9999;
            tabControl_top.Tag = 9999;
            //嵌入按钮中
            label20.Parent = button10;
            label20.Location = new System.Drawing.Point(27, 115);
            label21.Parent = button10;
            label21.Location = new System.Drawing.Point(44, 18);
            //联系我们
            label8.Text = ServerPhoneNum1;//在线客服电话
        }
        /// <summary>
        /// 切换到文件上传界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void button43_Click(object sender, EventArgs e)
        {
            // Switches the top tab control and the inner tab control together; the inner page only
            // shows when its outer page is selected.
            tabControl_top.SelectedTab = tabPage_forder;
            tabControl2.SelectedTab = tabPage3;
        }

        private void button49_Click(object sender, EventArgs e)
        {
            SubmitLocal.Setting sl = new SubmitLocal.Setting();
            sl.StartPosition = FormStartPosition.Manual;
            Point point;
            point = new Point();
            // Centres the dialog over the main window: a window at (100, 100) sized 800x600 and a
            // 400x300 dialog give (300, 250).
            point.X = Location.X + Width / 2 - sl.Width / 2;
            point.Y = Location.Y + Height / 2 - sl.Height / 2;
            sl.Location = point;
            sl.ShowDialog();
        }
        /// <summary>
        /// 最小化主窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is routed through button31's handler and then cancelled, so the window
            // itself stays open.
            button31_Click(null, null);
            e.Cancel = true;
        }
        /// <summary>
        /// 倒计时方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Counts down once per tick, showing the remaining seconds. When the value is 1 or
            // less, messages are reloaded, the new-mail check runs, and the count restarts from
            // Ana_TimeOutSec2: with 30 the label shows 30 down to 2, then 1 triggers the refresh
            // and the next tick shows 30 again.
            label87.Text = Ana_TimeOut2.TotalSeconds.ToString();
            if (Ana_TimeOut2.TotalSeconds > 1)
            {
                Ana_TimeOut2 = Ana_TimeOut2.Subtract(new TimeSpan(0, 0, 1));
            }
            else
            {
                button47_Click(null, null);
                check_if_has_new_mail();//检查工单
                Ana_TimeOut2 = new TimeSpan(0, 0, Ana_TimeOutSec2);
            }
        }

        private void button54_Click(object sender, EventArgs e)//获取文件下图文件按钮
        {
            // Lists the .vrmap files directly inside this fixed folder, without subfolders, to the
            // console; a missing folder makes Directory.GetFiles throw, and nothing here catches
            // it.
            string path = @"L:\op5017\0111\";
            string[] file = Directory.GetFiles(path,"*.vrmap");
            foreach (string f in file)
            {
                Console.WriteLine(f);
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // Builds the support chat link from ServerQQNum and opens it with OpenLink; button36
            // does exactly the same.
            string url = "http://wpa.qq.com/msgrd?v=3&uin="+ServerQQNum+"&site=qq&menu=yes";
            OpenLink(url);
        }

        private void button36_Click(object sender, EventArgs e)
        {
            string url = "http://wpa.qq.com/msgrd?v=3&uin=" + ServerQQNum + "&site=qq&menu=yes";
            OpenLink(url);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The payment window opens modeless, so the main window stays usable while it is
            // shown.
            PAY p = new PAY();
            p.Show();
        }
        #region 留言
        private void button37_Click(object sender, EventArgs e)
        {
            // Loads the user's message thread when a user name is shown and highlights the latest
            // reply from staff if it is newer than the user's last message.
            if (!String.IsNullOrWhiteSpace(label2.Text))
            {
                var list = new List<KeyValuePair<string, string>>();
                list.Add(new KeyValuePair<string, string>("UserName", label2.Text));
                string mail_text = HttpNetWork.post(client, connect_address.clinet_get_mail_text, list);
                richTextBox3.Text = mail_text;
                try
                {
                    richTextBox3.Text = mail_text;
                    richTextBox3.Focus();
                    richTextBox3.SelectAll();
                    // LastIndexOf gives -1 when a word is absent. The staff marker at 120 and the
                    // user name at 40 select 1580 characters from the last marker and colour them
                    // red; if neither appears, -1 is not greater than -1 and the caret moves to
                    // the end instead. Errors, such as a null reply, are swallowed by the catch.
                    if (mail_text.LastIndexOf("渲染管理员") > mail_text.LastIndexOf(label2.Text))
                    {
                        richTextBox3.Select(richTextBox3.Find("渲染管理员", RichTextBoxFinds.Reverse), 1580);
                        richTextBox3.SelectionColor = Color.Red;
                        richTextBox3.ScrollToCaret();
                    }
                    else
                    {
                        richTextBox3.Select(richTextBox3.Text.Length, 0);
                        richTextBox3.ScrollToCaret();
                    }
                }
                catch
                {

                }
            }
        }

        private void button28_Click(object sender, EventArgs e)
        {
            // Sends the typed message only when both the text and the user name are non-blank;
            // only the exact reply "ok" counts as success, after which the thread is reloaded
            // through button37_Click.
            if (!String.IsNullOrWhiteSpace(add_mail_text.Text) && !String.IsNullOrWhiteSpace(label2.Text))
            {
                var list = new List<KeyValuePair<string, string>>();
                list.Add(new KeyValuePair<string, string>("mail_text", add_mail_text.Text));
                list.Add(new KeyValuePair<string, string>("UserName", label2.Text));
                string ret = HttpNetWork.post(client, connect_address.add_mail_text2, list);
                if (ret == "ok")
                {
                    MessageBox.Show("留言添加成功");
                    button37_Click(null, null);
                }
                else
                {
                    MessageBox.Show("留言添加失败");
                }
            }
        }

        #endregion
        public void check_if_has_new_mail()
        {
            var list = new List<KeyValuePair<string, string>>();
            list.Add(new KeyValuePair<string, string>("UserName", label2.Text));
            string res = HttpNetWork.post(client, connect_address.client_has_new_mail, list);
            // Only the reply "yes" changes the look; any other answer leaves the button colour,
            // tab image and tab text as they were, so a highlight stays until something else
            // resets it.
            if (res == "yes")
            {
                button37.BackColor = Color.Gold;
                tabPage_welcome.ImageKey = "工单.jpg";
                tabPage_welcome.Text = "有新信息";
            }
        }

        /// <summary>
        /// 分析文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label85_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, shown with the link cursor; anything else is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void label85_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used. A 3ds Max version must be selected in listBox1
            // before the extension is checked, and the extension test ignores case, so "scene.MAX"
            // passes.
            string f = ((System.Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString();
            if (!String.IsNullOrWhiteSpace(f) && !String.IsNullOrWhiteSpace(listBox1.Text))
            {
                if (Path.GetExtension(f).ToLower() == ".max")
                {
                    JobInfo ji = new JobInfo();
                    ji.JobProgress = "0%";
                    ji.JobStatus_text = "等待分析";
                    ji.JobType = "自动渲染";
                    ji.LastActiveTime = DateTime.Now;
                    ji.SoftWare = "3DMAX";
                    ji.jobinfo_details.SoftwareVersion = listBox1.Text;
                    ji.jobinfo_details.RenderFile = f;
                    int index1 = dataGridView5.Rows.Add();
                    dataGridView5.Rows[index1].Cells["analysis_SoftwareVersion"].Value = listBox1.Text;
                    dataGridView5.Rows[index1].Cells["analysis_File"].Value = f;
                    dataGridView5.Rows[index1].Cells["analysis_Status"].Value = "等待分析";
                    dataGridView5.Rows[index1].Cells["analysis_Countdown"].Value = TimeSpan.FromMinutes(Ana_TimeOutMin);
                    // The JobInfo object itself is stored in the hidden data cell, so later code
                    // can read the full job from the row; the countdown starts at Ana_TimeOutMin
                    // minutes.
                    dataGridView5.Rows[index1].Cells["analysis_Data"].Value = ji;
                    dataGridView5.Rows[index1].Cells["analysis_NotMiss_Sorce"].Value = "尚无结果";//这一列默认计入默认
                    dataGridView5.Rows[index1].Cells["analysis_Property"].Value = "提交任务";
                    dataGridView5.CurrentCell = dataGridView5.Rows[index1].Cells["analysis_File"];
                    //打开提交任务界面
                    tabControl_top.SelectedTab = tabPage_submit;
                }
                else
                {
                    MessageBox.Show("请将max文件拖动到框中");
                }
            }
            else
            {
                MessageBox.Show("请选择max版本号，并将场景拖动到框中");
            }
        }

        private void groupBox1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void label3_DragDrop(object sender, DragEventArgs e)
        {
            string f = ((System.Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString();
            // File.Exists is false for folders, so dropping a folder shows the pick-a-file
            // message.
            if (!String.IsNullOrWhiteSpace(f) && File.Exists(f))
            {
                this.richTextBox1.Text = "文件将被上传到\\uploader路径下面,不要上传同名的文件。大文件将被自动分块上传。";
                bool isExist = false;
                foreach (DataGridViewRow row in gv_File.Rows)
                {
                    if (row.Cells[0].Value != null)
                    {
                        if (row.Cells[0].Value.ToString() == f)
                        {
                            isExist = true;
                        }
                    }
                }
                // A file already queued is silently ignored: no row is added, no upload starts and
                // the tab stays as it is.
                if (!isExist)
                {
                    int index1 = gv_File.Rows.Add();
                    gv_File.Rows[index1].Cells[0].Value = f;
                    FileInfo fileInfo = new FileInfo(f);
                    gv_File.Rows[index1].Cells[1].Value = " " + fileInfo.Length;
                    gv_File.Rows[index1].Cells[2].Value = " 等待上传";
                    // The upload starts right away, or waits its turn in the loop that is running.
                    button27_Click(null, null);
                    tabControl_top.SelectedTab = tabPage_forder;
                    tabControl2.SelectedTab = tabPage3;
                }
            }
            else
            {
                MessageBox.Show("请选择一个文件");
            }
        }

        private void label3_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
            
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // Shows tabPage4 inside the folder tab.
            tabControl_top.SelectedTab = tabPage_forder;
            tabControl2.SelectedTab = tabPage4;
        }

        private void button7_Click(object sender, EventArgs e)
        {
            // Shows tabPage10 inside the folder tab.
            tabControl_top.SelectedTab = tabPage_forder;
            tabControl2.SelectedTab = tabPage10;
        }
    }
}
