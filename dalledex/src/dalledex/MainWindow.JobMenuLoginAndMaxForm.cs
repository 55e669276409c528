/*
 * Handles the main window's job-grid context menu, the login state and the copied controls of the
 * submit page. Most grid actions read the current row's id and post it through the shared client
 * to a connect_address endpoint with HttpNetWork.post. They change the row's cells and its JobInfo
 * only when the reply is exactly "ok"; otherwise they show a failure box. LoginSuccess reveals the
 * tabs and runs the refresh handlers and upload_Loop, while LoginFail ends the process. The
 * submit-page handlers check frame ranges on each key and each edit, and show, enable or clear
 * controls from the chosen combo box values; check_photon_size2 runs last whenever either mode
 * combo changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using dalledex.Properties;
using Newtonsoft.Json;
using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using System.IO;
using System.Drawing;
using DataTransfer;
using System.IO.Compression;


namespace dalledex
{
    public partial class MainWindow : Form
    {
        //右键菜单内容

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            //查询有哪些文件没有上传

            DataGridViewRow item = this.dataGridView1.CurrentRow;
            // The hidden rowData cell holds the row's JobInfo. This handler sends its id under the
            // key "jobid", while the other menu actions send the id cell's text under "id".
            JobInfo row = (JobInfo)item.Cells["rowData"].Value;
            List<KeyValuePair<string, string>> paramList = new List<KeyValuePair<string, string>>();

            paramList.Add(new KeyValuePair<string, string>("jobid", row.id.ToString()));

            //在弹窗之前获取暂时的ExitMap、LostMap和FileUploadedList
            string RESP = HttpNetWork.post(client, connect_address.Get_upload_temp_lost_exist, paramList);
            // The reply is not checked for "ok" and goes straight to the deserializer. The three
            // lists are copied onto the row's JobInfo before the JobWindow is built, so the dialog
            // opens with the lists just fetched.
            MapList_Temp data = new MapList_Temp();
            DeSerialize.Binary2string<MapList_Temp>(RESP, ref data);
            row.ExitMapList = data.ExitMapList;
            row.LostMapList = data.LostMapList;
            row.FileUploadedList = data.FileUploadedList;



            Job.JobWindow job = new Job.JobWindow(row, false);
            //实现窗口跟随
            job.StartPosition = FormStartPosition.Manual;
            // The dialog is centred on the main window: for a main window at X 100 and 800 wide
            // and a dialog 400 wide, X = 100 + 400 - 200 = 300. Y is worked out the same way from
            // the heights.
            Point my_location = new Point();
            my_location.X = this.Location.X + (this.Width) / 2 - job.Width / 2;
            my_location.Y = this.Location.Y + (this.Height) / 2 - job.Height / 2;
            job.Location = my_location;
            job.ShowDialog();
        }

        /// <summary>
        /// Asks the server to resume uploading the selected job. The local state changes only after
        /// the server accepts.
        /// </summary>
        private void startUpload_Click(object sender, EventArgs e)
        {
            DataGridViewRow item = this.dataGridView1.CurrentRow;
            string jobid = item.Cells["id"].Value.ToString();
            List<KeyValuePair<string, string>> paramList = new List<KeyValuePair<string, string>>();
            paramList.Add(new KeyValuePair<string, string>("id", jobid));

            string RESP = HttpNetWork.post(client, connect_address.startUpLoad, paramList);
            // The comparison is exact and case-sensitive. Any other reply, including an empty one,
            // leaves the flag and status cell as they were and only shows the failure box.
            if (RESP == "ok")
            {
                JobInfo row = (JobInfo)item.Cells["rowData"].Value;

                row.IsUploadPause = false;
                // The pause flag and the status text change together, so the grid shows what the
                // JobInfo now holds.
                item.Cells["jobStatus_txt"].Value = "等待上传";
            }
            else
            {
                MessageBox.Show("修改失败，请检查网络");
            }

        }
        /// <summary>
        /// Pauses uploading for the selected row. The row's own JobInfo is flagged, and so is the
        /// shared current_upLoadJob when it is the same job, so the upload loop sees the pause
        /// whichever reference it reads.
        /// </summary>
        private void pauseUpload_Click(object sender, EventArgs e)
        {
            DataGridViewRow item = this.dataGridView1.CurrentRow;
            string jobid = item.Cells["id"].Value.ToString();
            List<KeyValuePair<string, string>> paramList = new List<KeyValuePair<string, string>>();
            paramList.Add(new KeyValuePair<string, string>("id", jobid));

            string RESP = HttpNetWork.post(client, connect_address.pauseUpLoad, paramList);
            if (RESP == "ok")
            {
                JobInfo row = (JobInfo)item.Cells["rowData"].Value;


                // Another job that is uploading now keeps going.
                if (current_upLoadJob.id == row.id)
                {
                    current_upLoadJob.IsUploadPause = true;
                }
                row.IsUploadPause = true;
                // This status text is the one startUpload_Click replaces when uploading resumes.
                item.Cells["jobStatus_txt"].Value = "上传暂停";
            }
            else
            {
                MessageBox.Show("修改失败，请检查网络");
            }
        }




        #region 右键菜单相关


        /// <summary>
        /// Resumes the selected job's download on the server, then clears the local pause flag and
        /// takes the pause marker off the path cell.
        /// </summary>
        private void ToolStripMenuItem50_Click(object sender, EventArgs e)
        {
            DataGridViewRow item = this.dataGridView1.CurrentRow;
            string jobid = item.Cells["id"].Value.ToString();
            List<KeyValuePair<string, string>> paramList = new List<KeyValuePair<string, string>>();
            paramList.Add(new KeyValuePair<string, string>("id", jobid));

            string RESP = HttpNetWork.post(client, connect_address.startDownLoad, paramList);
            if (RESP == "ok")
            {
                if (item.Cells["UserOutputPath"].Value != null)
                {
                    // Replace removes every copy of the marker. A cell paused twice, such as
                    // "[下载暂停][下载暂停]D:\out", comes back as "D:\out".
                    item.Cells["UserOutputPath"].Value = item.Cells["UserOutputPath"].Value.ToString().Replace("[下载暂停]", "");
                }
                JobInfo row = (JobInfo)item.Cells["rowData"].Value;
                row.isDownloadPause = false;
            }
            else
            {
                MessageBox.Show("修改失败，请检查网络");
            }
        }

        /// <summary>
        /// Pauses the selected job's download on the server. On "ok" it marks the path cell and
        /// sets the JobInfo pause flag.
        /// </summary>
        private void ToolStripMenuItem51_Click(object sender, EventArgs e)
        {
            DataGridViewRow item = this.dataGridView1.CurrentRow;
            string jobid = item.Cells["id"].Value.ToString();
            List<KeyValuePair<string, string>> paramList = new List<KeyValuePair<string, string>>();
            paramList.Add(new KeyValuePair<string, string>("id", jobid));

            string RESP = HttpNetWork.post(client, connect_address.pauseDownLoad, paramList);
            if (RESP == "ok")
            {
                if (item.Cells["UserOutputPath"].Value != null)
                {
                    // The marker is prepended to whatever the cell shows, and the resume handler
                    // strips it again. When the cell is null the marker is skipped but the flag is
                    // still set.
                    item.Cells["UserOutputPath"].Value = "[下载暂停]" + item.Cells["UserOutputPath"].Value.ToString();
                }
                JobInfo row = (JobInfo)item.Cells["rowData"].Value;
                row.isDownloadPause = true;
            }
            else
            {
                MessageBox.Show("修改失败，请检查网络");
            }
            // These two handlers run after the request whether or not the server accepted the
            // pause.
            button34_Click(null, null);
            button21_Click(null, null);
        }


        /// <summary>
        /// Lets the user pick a new download folder for the selected job. The choice is sent to the
        /// server first and shown locally only after it replies "ok".
        /// </summary>
        private void ToolStripMenuItem52_Click(object sender, EventArgs e)
        {
            ///浏览按钮选择路径

            string path = "";
            // A folder is taken only when the dialog returns OK, the path is not blank and it is
            // under 190 characters. Otherwise path stays empty.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK && !String.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath) && folderBrowserDialog1.SelectedPath.Length < 190)
            {

                path = folderBrowserDialog1.SelectedPath;
            }

            // An empty path means the dialog was cancelled or the folder was refused, so nothing
            // is sent and the cell keeps its old value.
            if (!String.IsNullOrWhiteSpace(path))
            {
                DataGridViewRow item = this.dataGridView1.CurrentRow;
                string jobid = item.Cells["id"].Value.ToString();
                List<KeyValuePair<string, string>> paramList = new List<KeyValuePair<string, string>>();
                paramList.Add(new KeyValuePair<string, string>("id", jobid));
                paramList.Add(new KeyValuePair<string, string>("newPath", path));

                string RESP = HttpNetWork.post(client, connect_address.changeDownloadPath, paramList);
                if (RESP == "ok")
                {
                    JobInfo row = (JobInfo)item.Cells["rowData"].Value;
                    // A paused row keeps its pause marker in front of the new path, so the resume
                    // handler's Replace still finds it there.
                    if (row.isDownloadPause)
                    {
                        item.Cells["UserOutputPath"].Value = "[下载暂停]" + path;
                    }
                    else
                    {
                        item.Cells["UserOutputPath"].Value = path;
                    }


                    //检查路径是否存在，如果不存在，有可能不能创建，（比如磁盘是cd-rom是光驱不能写文件）的话就显示路径变红的
                    if (!Directory.Exists(path))
                    {
                        try
                        {
                            // CreateDirectory also creates any missing parent folders. If it
                            // throws for any reason the cell turns pink. The server keeps the new
                            // path either way, because it was accepted before this check.
                            Directory.CreateDirectory(path);
                            item.Cells["UserOutputPath"].Style.BackColor = Color.White;
                        }
                        catch
                        {
                            item.Cells["UserOutputPath"].Style.BackColor = Color.Pink;
                        }
                    }
                    else
                    {
                        item.Cells["UserOutputPath"].Style.BackColor = Color.White;
                    }
                }
                else
                {
                    MessageBox.Show("修改失败，请检查网络");
                }
            }
        }

        /// <summary>
        /// Asks the server to download the selected job again. Only a message box reports the
        /// result; no cell or JobInfo field changes.
        /// </summary>
        private void ToolStripMenuItem_redownload_Click(object sender, EventArgs e)
        {
            DataGridViewRow item = this.dataGridView1.CurrentRow;
            string jobid = item.Cells["id"].Value.ToString();
            List<KeyValuePair<string, string>> paramList = new List<KeyValuePair<string, string>>();
            paramList.Add(new KeyValuePair<string, string>("id", jobid));

            string RESP = HttpNetWork.post(client, connect_address.reDownload, paramList);
            if (RESP == "ok")
            {
                MessageBox.Show("重新下载设置成功");
            }
            else
            {
                MessageBox.Show("修改失败，请检查网络");
            }
        }



        /// <summary>
        /// Renames the project of the selected job, with the dialog prefilled with the current
        /// name, or empty when the cell is null.
        /// </summary>
        private void ToolStripMenuItem53_Click(object sender, EventArgs e)
        {
            DataGridViewRow item = this.dataGridView1.CurrentRow;
            string jobid = item.Cells["id"].Value.ToString();
            string default_name = "";
            if (item.Cells["Project_name"].Value != null)
            {
                default_name = item.Cells["Project_name"].Value.ToString();
            }

            // InputBox returns an empty string when it is cancelled, so a cancel falls through the
            // blank test below and sends nothing.
            string newName = Interaction.InputBox("请输入项目名称", "提示", default_name);

            // Names must be 1 to 199 characters and not only whitespace. A refused name is dropped
            // without a message.
            if (!String.IsNullOrWhiteSpace(newName) && newName.Length < 200)
            {
                List<KeyValuePair<string, string>> paramList = new List<KeyValuePair<string, string>>();
                paramList.Add(new KeyValuePair<string, string>("id", jobid));
                paramList.Add(new KeyValuePair<string, string>("newName", newName));

                string RESP = HttpNetWork.post(client, connect_address.changeProjectName, paramList);
                if (RESP == "ok")
                {
                    // The cell is updated only after the server accepts, so a failed request
                    // leaves the old name showing.
                    item.Cells["Project_name"].Value = newName;
                }
                else
                {
                    MessageBox.Show("修改失败，请检查网络");
                }
            }
        }

        /// <summary>
        /// Edits the selected job's remarks in the same way as the project name.
        /// </summary>
        private void ToolStripMenuItem54_Click(object sender, EventArgs e)
        {
            DataGridViewRow item = this.dataGridView1.CurrentRow;
            string jobid = item.Cells["id"].Value.ToString();
            string default_name = "";
            if (item.Cells["remarks"].Value != null)
            {
                default_name = item.Cells["remarks"].Value.ToString();
            }

            string newName = Interaction.InputBox("请输入任务备注", "提示", default_name);

            // Remarks are limited to 299 characters. Because blank input is refused, remarks
            // cannot be cleared through this dialog.
            if (!String.IsNullOrWhiteSpace(newName) && newName.Length < 300)
            {
                List<KeyValuePair<string, string>> paramList = new List<KeyValuePair<string, string>>();
                paramList.Add(new KeyValuePair<string, string>("id", jobid));
                paramList.Add(new KeyValuePair<string, string>("newremarks", newName));

                string RESP = HttpNetWork.post(client, connect_address.changeRemarks, paramList);
                if (RESP == "ok")
                {
                    item.Cells["remarks"].Value = newName;
                }
                else
                {
                    MessageBox.Show("修改失败，请检查网络");
                }
            }
        }

        private void ToolStripMenuItem55_Click(object sender, EventArgs e)
        {

        }


        #endregion


        /// <summary>
        /// Opens the clone-job dialog centred on the main window and disposes it once the modal
        /// dialog closes.
        /// </summary>
        private void cloneJob_Click(object sender, EventArgs e)
        {
            dralalor_master.CloneJobWindow cloneWind = new dralalor_master.CloneJobWindow();
            //实现窗口跟随
            cloneWind.StartPosition = FormStartPosition.Manual;
            Point my_location = new Point();
            my_location.X = this.Location.X + (this.Width) / 2 - cloneWind.Width / 2;
            my_location.Y = this.Location.Y + (this.Height) / 2 - cloneWind.Height / 2;
            cloneWind.Location = my_location;
            cloneWind.ShowDialog();
            cloneWind.Dispose();
        }
        /// <summary>
        /// Returns false, after warning, when check_path already serves as another job's output
        /// path in the grid; otherwise it returns true.
        /// </summary>
        public bool Check_output_repeat(string check_path)
        {
            foreach (DataGridViewRow item in dataGridView1.Rows)
            {
                // The comparison is an exact ordinal string match, so "D:\out" and "d:\out" do not
                // count as the same. A cell that carries the pause marker in front of its path
                // does not match the bare path either.
                if (item.Cells["UserOutputPath"].Value != null && check_path == item.Cells["UserOutputPath"].Value.ToString())
                {
                    // A matching row whose renderfile cell is null is not treated as a conflict.
                    // The first conflicting row ends the search, and its name appears in the
                    // warning.
                    if (item.Cells["renderfile"].Value != null)
                    {
                        MessageBox.Show("该路径与任务 " + item.Cells["renderfile"].Value + " 输出路径有冲突，请更换输出路径，否则不同镜头的下载文件可能会相互覆盖");
                        return false;
                    }
                }
            }
            return true;
        }

        #region 登录相关

        /// <summary>
        /// Switches the window into the logged-in state. It shows the work tabs, swaps the login
        /// and register buttons for the logout button, records the user name and then runs the
        /// refresh handlers and upload_Loop in a fixed order on the UI thread.
        /// </summary>
        public void LoginSuccess(string username)
        {
            // Setting a tab page's Parent to the tab control adds it to the control, which makes
            // these four tabs appear.
            tabPage_welcome.Parent = tabControl_top;
            tabPage_submit.Parent = tabControl_top;
            tabPage_forder.Parent = tabControl_top;
            tabPage_jobinfo.Parent = tabControl_top;
            button2.Visible = false;
            button4.Visible = false;
            button31.Visible = true;
            label2.Text = username;
            UserName = username;
            button21_Click(null, null);
            upload_Loop();
            button52_Click(null, null);
            // For special accounts the Fee column of the job grid is hidden.
            if (IsSpecial)
            {
                dataGridView1.Columns["Fee"].Visible = false;
            }
            timer2.Start();
            button47_Click(null, null);
            DownLoadFileFromCos.allreally_download_file_report(this);
            // This blocks the UI thread for 50 ms between the download report and the next refresh
            // handler.
            Thread.Sleep(50);
            button37_Click(null, null);
            getUserbalance();
        }

        /// <summary>
        /// Ends the current process at once. No forms get a closing event, and no finally blocks or
        /// later statements run.
        /// </summary>
        public static void LoginFail()
        {
            Process.GetCurrentProcess().Kill();
        }

        /// <summary>
        /// Shows the account balance text exactly as the server returns it. A blank reply or "fail"
        /// leaves the label's previous value in place.
        /// </summary>
        public void getUserbalance()
        {
            string RESP = HttpNetWork.post(client, connect_address.getUserbalance, null);
            if (!String.IsNullOrWhiteSpace(RESP) && RESP != "fail")
            {
                label6.Text = RESP;
            }
        }

        /// <summary>
        /// Opens the registration page in the system browser through OpenLink.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            OpenLink(connect_address.register);
        }

        /// <summary>
        /// Hands a link to the system browser. Mono can't open a URL through the shell, so there
        /// xdg-open takes it.
        /// </summary>
        public static void OpenLink(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", url);
            }
            else
            {
                Process.Start(url);
            }
        }

        /// <summary>
        /// Opens the login dialog centred on the main window, passing this window to it, and
        /// disposes the dialog after it closes.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            login loginWind = new login(this);
            //实现窗口跟随
            loginWind.StartPosition = FormStartPosition.Manual;
            Point my_location = new Point();
            my_location.X = this.Location.X + (this.Width) / 2 - loginWind.Width / 2;
            my_location.Y = this.Location.Y + (this.Height) / 2 - loginWind.Height / 2;
            loginWind.Location = my_location;
            loginWind.ShowDialog();
            loginWind.Dispose();
        }

        /// <summary>
        /// Asks for confirmation before logging out. Cancel does nothing; OK goes to LoginFail.
        /// </summary>
        private void button31_Click(object sender, EventArgs e)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
            DialogResult result = MessageBox.Show("确定要退出吗?\r\n退出后请手动关闭正在分析的场景", "退出客户端", buttons);
            if (result == DialogResult.OK)
            {
                LoginFail();
                client.Dispose();
                client = new HttpClient();
                client.Timeout = TimeSpan.FromSeconds(100);
            }
        }

        #endregion

        #region 提交页面

        /// <summary>
        /// Because &amp;&amp; short-circuits, Check_output_repeat runs only when a non-blank folder
        /// under 190 characters was chosen. Its warning therefore appears only for an otherwise
        /// acceptable pick.
        /// </summary>
        private void button6_copy_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK && !String.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath) && folderBrowserDialog1.SelectedPath.Length < 190 && Check_output_repeat(folderBrowserDialog1.SelectedPath))
            {
                textBox9_copy.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Opens the file picker with its button1 shown and, on OK, copies the picked entry from
        /// fileList.test into textBox14_copy.
        /// </summary>
        private void button9_copy_Click(object sender, EventArgs e)
        {
            Submit.FileList_toSelect fileList = Submit.FileList_toSelect.CreateFrom(this);
            //实现窗口跟随
            fileList.StartPosition = FormStartPosition.Manual;
            Point my_location = new Point();
            my_location.X = this.Location.X + (this.Width) / 2 - fileList.Width / 2;
            my_location.Y = this.Location.Y + (this.Height) / 2 - fileList.Height / 2;
            fileList.Location = my_location;
            fileList.button1.Visible = true;
            fileList.getfile_selectFile("\\", "false", "");
            fileList.BringToFront();
            DialogResult result = fileList.ShowDialog();
            if (result == DialogResult.OK)
            {
                textBox14_copy.Text = fileList.test;
            }
            // The extra button is hidden again after the dialog closes, whether or not OK was
            // pressed.
            fileList.button1.Visible = false;
        }

        /// <summary>
        /// Same picker as above, with button5 shown and the result going to textBox29_copy, which
        /// the photon-map-mode combo enables for the file-based modes.
        /// </summary>
        private void button50_copy_Click(object sender, EventArgs e)
        {
            Submit.FileList_toSelect fileList = Submit.FileList_toSelect.CreateFrom(this);
            //实现窗口跟随
            fileList.StartPosition = FormStartPosition.Manual;
            Point my_location = new Point();
            my_location.X = this.Location.X + (this.Width) / 2 - fileList.Width / 2;
            my_location.Y = this.Location.Y + (this.Height) / 2 - fileList.Height / 2;
            fileList.Location = my_location;
            fileList.button5.Visible = true;
            fileList.getfile_selectFile("\\", "false", "");
            fileList.BringToFront();
            DialogResult result = fileList.ShowDialog();
            if (result == DialogResult.OK)
            {
                textBox29_copy.Text = fileList.test;
            }
            fileList.button5.Visible = false;
        }

        /// <summary>
        /// Same picker again, with button6 shown and the result going to textBox30_copy, the file
        /// field of the Light Cache group.
        /// </summary>
        private void button53_copy_Click(object sender, EventArgs e)
        {
            Submit.FileList_toSelect fileList = Submit.FileList_toSelect.CreateFrom(this);
            //实现窗口跟随
            fileList.StartPosition = FormStartPosition.Manual;
            Point my_location = new Point();
            my_location.X = this.Location.X + (this.Width) / 2 - fileList.Width / 2;
            my_location.Y = this.Location.Y + (this.Height) / 2 - fileList.Height / 2;
            fileList.Location = my_location;
            fileList.button6.Visible = true;
            fileList.getfile_selectFile("\\", "false", "");
            fileList.BringToFront();
            DialogResult result = fileList.ShowDialog();
            if (result == DialogResult.OK)
            {
                textBox30_copy.Text = fileList.test;
            }
            fileList.button6.Visible = false;
        }

        /// <summary>
        /// Checks the frame list after each edit and sets textBox1_copy_complete to say whether it
        /// is usable. With zero or one number the loop body never runs, so the flag stays true and
        /// the message box keeps its current text.
        /// </summary>
        private void textBox1_copy_TextChanged(object sender, EventArgs e)
        {
            textBox1_copy_complete = true;
            // Ranges and lists are treated alike: "1-10,20" becomes ["1", "10", "20"], and each
            // number must be larger than the one before it, so 1 < 10 < 20 passes while "5,3" or
            // "4-4" fails.
            string[] frames = ((TextBox)sender).Text.Replace("-", ",").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < frames.Length - 1; i++)
            {
                // A number too large for int, for example a long run of digits, or pasted text
                // that is no number is refused like a frame that goes down.
                int current, next;
                if (!int.TryParse(frames[i], out current) || !int.TryParse(frames[i + 1], out next) || next - current <= 0)
                {
                    richTextBox1.Text = "渲染帧数填写有误，后面的数字必须大于前面的数字";
                    textBox1_copy_complete = false;
                    return;
                }
                // The message box is cleared after each pair that passes, so it is empty once
                // every pair is in order.
                richTextBox1.Text = "";
            }
        }

        /// <summary>
        /// Applies the same rising-number rule to textBox5_copy and records the result in
        /// textBox5_copy_complete.
        /// </summary>
        private void textBox5_copy_TextChanged(object sender, EventArgs e)
        {
            textBox5_copy_complete = true;
            string[] frames = ((TextBox)sender).Text.Replace("-", ",").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < frames.Length - 1; i++)
            {
                int current, next;
                if (!int.TryParse(frames[i], out current) || !int.TryParse(frames[i + 1], out next) || next - current <= 0)
                {
                    richTextBox1.Text = "渲染帧数填写有误，后面的数字必须大于前面的数字";
                    textBox5_copy_complete = false;
                    return;
                }
                richTextBox1.Text = "";
            }
        }

        /// <summary>
        /// Filters keys for the frame list box so that only digits, '-', ',' and backspace get
        /// through. A separator is refused at the start, right after another separator, or as a
        /// second '-' within one comma-separated segment. Each check looks at the end of the
        /// current text.
        /// </summary>
        private void textBox1_copy_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox box = (TextBox)sender;
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '-' || e.KeyChar == ',' || e.KeyChar == '\b')
            {
                // Two separators in a row are refused in all four orders, so "1-" cannot take '-'
                // or ',', and "1," cannot take either.
                if (box.Text.EndsWith("-") && e.KeyChar == '-')
                {
                    e.Handled = true;
                }
                if (box.Text.EndsWith("-") && e.KeyChar == ',')
                {
                    e.Handled = true;
                }
                if (box.Text.EndsWith(",") && e.KeyChar == '-')
                {
                    e.Handled = true;
                }
                if (box.Text.EndsWith(",") && e.KeyChar == ',')
                {
                    e.Handled = true;
                }
                // A separator as the first character is refused, so the text always starts with a
                // digit.
                if (box.Text.Length == 0 && e.KeyChar == ',')
                {
                    e.Handled = true;
                }
                if (box.Text.Length == 0 && e.KeyChar == '-')
                {
                    e.Handled = true;
                }
                // The scan goes back from the end to the first non-digit. For "3-5" it reaches '-'
                // and refuses a new '-'; for "3-5,7" it reaches ',' first and allows one.
                if (e.KeyChar == '-')
                {
                    //同一段里不能出现两个 -
                    char[] chars = box.Text.ToCharArray();
                    for (int i = chars.Length - 1; i >= 0; i--)
                    {
                        if (!char.IsNumber(chars[i]))
                        {
                            if (chars[i] == '-')
                            {
                                e.Handled = true;
                            }
                            break;
                        }
                    }
                }
            }
            else
            {
                // Any other key, letters and spaces included, is swallowed.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter as textBox1_copy_KeyPress but without ',', so this box holds one number or a
        /// single range such as "10-20".
        /// </summary>
        private void textBox5_copy_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox box = (TextBox)sender;
            if (char.IsNumber(e.KeyChar) || e.KeyChar == '-' || e.KeyChar == '\b')
            {
                if (box.Text.EndsWith("-") && e.KeyChar == '-')
                {
                    e.Handled = true;
                }
                if (box.Text.Length == 0 && e.KeyChar == '-')
                {
                    e.Handled = true;
                }
                if (e.KeyChar == '-')
                {
                    char[] chars = box.Text.ToCharArray();
                    for (int i = chars.Length - 1; i >= 0; i--)
                    {
                        if (!char.IsNumber(chars[i]))
                        {
                            if (chars[i] == '-')
                            {
                                e.Handled = true;
                            }
                            break;
                        }
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Lets only digits and backspace into textBox2_copy.
        /// </summary>
        private void textBox2_copy_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Unchecking warns and disables and clears the three text boxes. Checking enables them
        /// again but does not bring back the cleared values.
        /// </summary>
        private void checkBox1_copy_Click(object sender, EventArgs e)
        {
            if (!checkBox1_copy.Checked)
            {
                MessageBox.Show("不渲染小样，可能会渲染大量错误结果，浪费渲染资金");
                textBox6_copy.Enabled = false;
                textBox7_copy.Enabled = false;
                textBox8_copy.Enabled = false;
                textBox6_copy.Clear();
                textBox7_copy.Clear();
                textBox8_copy.Clear();
            }
            else
            {
                textBox6_copy.Enabled = true;
                textBox7_copy.Enabled = true;
                textBox8_copy.Enabled = true;
            }
        }

        /// <summary>
        /// Light Cache shows the secondary-bounce group of combo, label, path box and picker
        /// button; any other value hides it. Blank text leaves visibility as it is.
        /// </summary>
        private void comboBox7_copy_TextChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(comboBox7_copy.Text))
            {
                if (comboBox7_copy.Text == "Light Cache")
                {
                    comboBox9_copy.Visible = true;
                    label94_copy.Visible = true;
                    textBox30_copy.Visible = true;
                    button53_copy.Visible = true;
                }
                else
                {
                    comboBox9_copy.Visible = false;
                    label94_copy.Visible = false;
                    textBox30_copy.Visible = false;
                    button53_copy.Visible = false;
                }
            }
        }

        /// <summary>
        /// Enables the three radio buttons and shows label98_copy only for mode pairs that the code
        /// lists. Those are "Single frame" for 效果图, and "Mulitframe incremental", "Incremental add
        /// to current map" or "Animation(prepass)" for 动画序列.
        /// </summary>
        public void check_photon_size2()
        {
            if (comboBox10_copy.Text == "效果图")
            {
                if (comboBox8_copy.Text == "Single frame")
                {
                    radioButton1_copy.Enabled = true;
                    radioButton2_copy.Enabled = true;
                    radioButton3_copy.Enabled = true;
                    label98_copy.Visible = true;
                }
                else
                {
                    radioButton1_copy.Enabled = false;
                    radioButton2_copy.Enabled = false;
                    radioButton3_copy.Enabled = false;
                    label98_copy.Visible = false;
                }
            }
            else if (comboBox10_copy.Text == "动画序列")
            {
                if (comboBox8_copy.Text == "Mulitframe incremental" || comboBox8_copy.Text == "Incremental add to current map" || comboBox8_copy.Text == "Animation(prepass)")
                {
                    radioButton1_copy.Enabled = true;
                    radioButton2_copy.Enabled = true;
                    radioButton3_copy.Enabled = true;
                    label98_copy.Visible = true;
                }
                else
                {
                    radioButton1_copy.Enabled = false;
                    radioButton2_copy.Enabled = false;
                    radioButton3_copy.Enabled = false;
                    label98_copy.Visible = false;
                }
            }
            else
            {
                // Any other job type, including an empty combo, disables the radio buttons and
                // hides the label.
                radioButton1_copy.Enabled = false;
                radioButton2_copy.Enabled = false;
                radioButton3_copy.Enabled = false;
                label98_copy.Visible = false;
            }
        }

        /// <summary>
        /// Sets up the fields that depend on the chosen photon-map mode, then refreshes the radio
        /// buttons through check_photon_size2.
        /// </summary>
        private void comboBox8_copy_TextChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(comboBox8_copy.Text))
            {
                // The file picker button is enabled only for the two modes that read a map from a
                // file.
                if (comboBox8_copy.Text == "From file" || comboBox8_copy.Text == "Animation(rendering)")
                {
                    button50_copy.Enabled = true;
                }
                else
                {
                    button50_copy.Enabled = false;
                }
                // The two incremental modes need textBox5_copy and textBox2_copy. Every other mode
                // disables them and also clears their text, which raises the TextChanged
                // validation on textBox5_copy.
                if (comboBox8_copy.Text == "Mulitframe incremental" || comboBox8_copy.Text == "Incremental add to current map")
                {
                    textBox5_copy.Enabled = true;
                    textBox2_copy.Enabled = true;
                }
                else
                {
                    textBox5_copy.Enabled = false;
                    textBox5_copy.Text = "";
                    textBox2_copy.Enabled = false;
                    textBox2_copy.Text = "";
                }
            }
            // Runs even when the combo text is blank, so the radio buttons are disabled in that
            // case.
            check_photon_size2();
        }

        /// <summary>
        /// The Light Cache picker button is enabled only for the "From file" mode.
        /// </summary>
        private void comboBox9_copy_TextChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(comboBox9_copy.Text))
            {
                if (comboBox9_copy.Text == "From file")
                {
                    button53_copy.Enabled = true;
                }
                else
                {
                    button53_copy.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the mode list of comboBox8_copy for the chosen job type and clears the map file
        /// path. The two incremental fields are disabled first, because the old mode may no longer
        /// be on the list.
        /// </summary>
        private void comboBox10_copy_TextChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(comboBox10_copy.Text))
            {
                textBox5_copy.Enabled = false;
                textBox2_copy.Enabled = false;
                if (comboBox10_copy.Text == "动画序列")
                {
                    textBox1_copy.Enabled = true;
                    // 动画序列 offers six modes and turns on the frame range and the frame-related
                    // fields. Any other non-blank type offers only "Single frame" and "From file"
                    // and shows label96_copy instead.
                    comboBox8_copy.Items.Clear();
                    comboBox8_copy.Items.Add("Single frame");
                    comboBox8_copy.Items.Add("Mulitframe incremental");
                    comboBox8_copy.Items.Add("From file");
                    comboBox8_copy.Items.Add("Incremental add to current map");
                    comboBox8_copy.Items.Add("Animation(prepass)");
                    comboBox8_copy.Items.Add("Animation(rendering)");
                    textBox29_copy.Text = "";
                    label81_copy.Visible = true;
                    textBox6_copy.Visible = true;
                    textBox7_copy.Visible = true;
                    textBox8_copy.Visible = true;
                    label82_copy.Visible = true;
                    label96_copy.Visible = false;
                }
                else
                {
                    textBox1_copy.Enabled = false;
                    comboBox8_copy.Items.Clear();
                    comboBox8_copy.Items.Add("Single frame");
                    comboBox8_copy.Items.Add("From file");
                    textBox29_copy.Text = "";
                    label81_copy.Visible = false;
                    textBox6_copy.Visible = false;
                    textBox7_copy.Visible = false;
                    textBox8_copy.Visible = false;
                    label82_copy.Visible = false;
                    label96_copy.Visible = true;
                }
            }
            else
            {
                // A blank job type empties the mode list and the map path but leaves every
                // visibility as it was.
                comboBox8_copy.Items.Clear();
                textBox29_copy.Text = "";
            }
            check_photon_size2();
        }

        /// <summary>
        /// The map-setting group is shown only while checkBox5_copy and checkBox6_copy are both
        /// checked. checkBox6_copy_CheckedChanged repeats this logic, so either box updates it.
        /// </summary>
        private void checkBox5_copy_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox5_copy.Checked && checkBox6_copy.Checked)
            {
                label92_copy.Visible = true;
                comboBox6_copy.Visible = true;
                comboBox8_copy.Visible = true;
                label14_copy.Visible = true;
                textBox29_copy.Visible = true;
                button50_copy.Visible = true;
                label93_copy.Visible = true;
                comboBox7_copy.Visible = true;
                // Inside the group the Light Cache sub-group follows comboBox7_copy, as in
                // comboBox7_copy_TextChanged.
                if (comboBox7_copy.Text == "Light Cache")
                {
                    comboBox9_copy.Visible = true;
                    label94_copy.Visible = true;
                    textBox30_copy.Visible = true;
                    button53_copy.Visible = true;
                }
                else
                {
                    comboBox9_copy.Visible = false;
                    label94_copy.Visible = false;
                    textBox30_copy.Visible = false;
                    button53_copy.Visible = false;
                }
            }
            else
            {
                label92_copy.Visible = false;
                comboBox6_copy.Visible = false;
                comboBox8_copy.Visible = false;
                label14_copy.Visible = false;
                textBox29_copy.Visible = false;
                button50_copy.Visible = false;
                label93_copy.Visible = false;
                comboBox7_copy.Visible = false;
                comboBox9_copy.Visible = false;
                label94_copy.Visible = false;
                textBox30_copy.Visible = false;
                button53_copy.Visible = false;
            }
        }

        /// <summary>
        /// Same logic as checkBox5_copy_CheckedChanged; any change to these rules has to be made in
        /// both handlers.
        /// </summary>
        private void checkBox6_copy_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox5_copy.Checked && checkBox6_copy.Checked)
            {
                label92_copy.Visible = true;
                comboBox6_copy.Visible = true;
                comboBox8_copy.Visible = true;
                label14_copy.Visible = true;
                textBox29_copy.Visible = true;
                button50_copy.Visible = true;
                label93_copy.Visible = true;
                comboBox7_copy.Visible = true;
                if (comboBox7_copy.Text == "Light Cache")
                {
                    comboBox9_copy.Visible = true;
                    label94_copy.Visible = true;
                    textBox30_copy.Visible = true;
                    button53_copy.Visible = true;
                }
                else
                {
                    comboBox9_copy.Visible = false;
                    label94_copy.Visible = false;
                    textBox30_copy.Visible = false;
                    button53_copy.Visible = false;
                }
            }
            else
            {
                label92_copy.Visible = false;
                comboBox6_copy.Visible = false;
                comboBox8_copy.Visible = false;
                label14_copy.Visible = false;
                textBox29_copy.Visible = false;
                button50_copy.Visible = false;
                label93_copy.Visible = false;
                comboBox7_copy.Visible = false;
                comboBox9_copy.Visible = false;
                label94_copy.Visible = false;
                textBox30_copy.Visible = false;
                button53_copy.Visible = false;
            }
        }

        #endregion
    }
}
