/*
 * Runs the file-manager and job-list actions of the main window against a server, each one posting
 * a list of form fields through HttpNetWork.post and reading a plain-text or serialized reply.
 * File actions work on the folder named in user_root.Text for the user named in label2.Text, then
 * reload the file grid with getfile. Moving takes two steps that share need_move_file_list and
 * need_move_file_root: button32 records the source files and folder, then button46 sends them to
 * the folder now shown, or button45 cancels. The job grids are rebuilt from deserialized JobInfo
 * lists, each row keeping its JobInfo in a hidden cell that the right-click menu reads and the
 * menu actions update. Current_jobid links row clicks to the next refresh, which selects that job
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Windows.Forms;
using System.Threading.Tasks;
using DataTransfer;
using Newtonsoft.Json;


namespace dalledex
{
    public partial class MainWindow : Form
    {

        /// <summary>
        /// 目录重命名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button44_Click(object sender, EventArgs e)
        {
            // Renaming needs exactly one selected row; the row actually renamed is CurrentRow,
            // whose name is both the default answer and the old name sent to the server.
            var lineCount = dataGridView3.SelectedRows;
            if (lineCount.Count == 1)
            {
                DataGridViewRow r = dataGridView3.CurrentRow;
				string need_rename_file = r.Cells["file_name"].Value.ToString();
                // Interaction.InputBox returns an empty string when the dialog is cancelled, so
                // cancelling falls into the else branch and shows the name-rule message.
                string user_modify_paths = Microsoft.VisualBasic.Interaction.InputBox("请输入文件名和扩展名,推荐英文命名", "提示", need_rename_file);

                // The name must be 1 to 29 characters long and hold none of the reserved
                // characters the message names, so it stays a name inside the current folder.
                if (!string.IsNullOrWhiteSpace(user_modify_paths) && user_modify_paths != ""
                    && user_modify_paths.Length < 30 && user_modify_paths.IndexOfAny("\\/:*?\"<>|".ToCharArray()) < 0)
                {

                    // startWait is paired with the stopWait inside the UI callback, which runs on
                    // both success and failure.
                    startWait();
                    // The server gets the current folder, the new name, the old name and the user,
                    // all as plain form fields.
                    List<KeyValuePair<string, string>> paramList1 = new List<KeyValuePair<string, string>>();
                    paramList1.Add(new KeyValuePair<string, string>("user_current_path", user_root.Text));
                    paramList1.Add(new KeyValuePair<string, string>("user_modify_paths", user_modify_paths));
                    paramList1.Add(new KeyValuePair<string, string>("need_rename_file", need_rename_file));
                    paramList1.Add(new KeyValuePair<string, string>("query_user", label2.Text));
                    // Only the request runs on a worker task, so the form stays responsive; its
                    // result is shown on the UI thread, which owns the controls. The file list is
                    // reloaded whether or not the rename succeeds.
                    Task.Factory.StartNew(() =>
                    {
                        // Only the exact reply "ok" counts as success; any other text, including
                        // an empty reply, is reported as a failure.
                        string re = HttpNetWork.post(client, connect_address.RenameFilelist, paramList1);
                        this.Invoke(new Action(() =>
                        {
                            stopWait();
                            if (re == "ok")
                            {
                                MessageBox.Show("重命名成功");
                                getfile(user_root.Text, "false");
                            }
                            else
                            {
                                MessageBox.Show("重命名失败");
                                getfile(user_root.Text, "false");
                            }
                        }));
                    });

                }
                else
                {
                    MessageBox.Show("文件/夹名不能为空，长度必须小于30，不能含有\\/*?\"<>|");
                }
            }
            else
            {
                MessageBox.Show("请选择一个文件夹或者文件");
            }
        }

        /// <summary>
        /// Creates a folder in the current folder, suggesting "NewFolder" as its name, and runs the
        /// same request, wait and reload sequence as the rename.
        /// </summary>
        private void button29_Click(object sender, EventArgs e)
        {
            string user_modify_paths = Microsoft.VisualBasic.Interaction.InputBox("请输入文件名和扩展名,推荐英文命名", "提示", "NewFolder");

            // Same rules as the rename. For example, "a/b" is rejected for its slash, and a name
            // of exactly 30 characters is rejected because the length must be below 30.
            if (!string.IsNullOrWhiteSpace(user_modify_paths) && user_modify_paths != ""
                && user_modify_paths.Length < 30 && user_modify_paths.IndexOfAny("\\/:*?\"<>|".ToCharArray()) < 0)
            {

                startWait();
                List<KeyValuePair<string, string>> paramList1 = new List<KeyValuePair<string, string>>();
                paramList1.Add(new KeyValuePair<string, string>("user_current_path", user_root.Text));
                paramList1.Add(new KeyValuePair<string, string>("user_modify_paths", user_modify_paths));
                paramList1.Add(new KeyValuePair<string, string>("query_user", label2.Text));
                // Only the request runs on a worker task, so the form stays responsive; its
                // result is shown on the UI thread, which owns the controls.
                Task.Factory.StartNew(() =>
                {
                    string re = HttpNetWork.post(client, connect_address.CreateForderlist, paramList1);
                    this.Invoke(new Action(() =>
                    {
                        stopWait();
                        if (re == "ok")
                        {
                            MessageBox.Show("创建文件夹成功");
                            getfile(user_root.Text, "false");
                        }
                        else
                        {
                            MessageBox.Show("创建文件夹失败");
                            getfile(user_root.Text, "false");
                        }
                    }));
                });

            }
            else
            {
                MessageBox.Show("文件/夹名不能为空，长度必须小于30，不能含有\\/*?\"<>|");
            }
        }



        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button3_Click(object sender, EventArgs e)
        {
            // Deletes every selected row; with nothing selected the click does nothing and shows
            // no message.
            var lineCount = dataGridView3.SelectedRows;
            if (lineCount.Count > 0)
            {
                string user_modify_paths = "";

                foreach (DataGridViewRow rowParam in lineCount)
                {
                    // Names are joined with "$$$" after each one, so rows "a.txt" and "b" give
                    // "a.txt$$$b$$$"; the confirmation shows this as "a.txt ; b ; ", and the raw
                    // form is what the server receives.
                    user_modify_paths += rowParam.Cells["file_name"].Value + "$$$";
                }
                if (MessageBox.Show("是否删除下列文件:" + user_modify_paths.Replace("$$$", " ; "), "请再次确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    startWait();
                    List<KeyValuePair<string, string>> paramList1 = new List<KeyValuePair<string, string>>();
                    paramList1.Add(new KeyValuePair<string, string>("user_current_path", user_root.Text));
                    paramList1.Add(new KeyValuePair<string, string>("user_modify_paths", user_modify_paths));
                    paramList1.Add(new KeyValuePair<string, string>("query_user", label2.Text));
                    // Only the request runs on a worker task, so the form stays responsive; its
                    // result is shown on the UI thread, which owns the controls.
                    Task.Factory.StartNew(() =>
                    {
                        string re = HttpNetWork.post(client, connect_address.RemoveFilelist, paramList1);
                        this.Invoke(new Action(() =>
                        {
                            stopWait();
                            if (re == "ok")
                            {
                                MessageBox.Show("删除成功");
                                getfile(user_root.Text, "false");
                            }
                            else
                            {
                                MessageBox.Show("删除失败");
                                getfile(user_root.Text, "false");
                            }
                        }));
                    });

                }
            }
        }
        /// <summary>
        /// 解压
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button26_Click(object sender, EventArgs e)
        {
            // The unzip window is shown modeless, so the main window stays usable while it is
            // open.
            var f = dalledex.File_Control.UnZip.CreateFrom(this);
            f.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            System.Drawing.Point pFrmPoint = new System.Drawing.Point();
            // Centres the child on this window: with this window at X=100 and width 800 and a
            // child width of 400, X = 100 + 400 - 200 = 300.
            pFrmPoint.X = this.Location.X + this.Width / 2 - f.Width / 2;
            pFrmPoint.Y = this.Location.Y + this.Height / 2 - f.Height / 2;
            f.Location = pFrmPoint;
            f.Show();
            f.BringToFront();
        }


        /// <summary>
        /// First step of a move: stores the selected names and the source folder, marks them red,
        /// and swaps the file buttons for the confirm (button46) and cancel (button45) buttons.
        /// </summary>
        private void button32_Click(object sender, EventArgs e)
        {
            var lineCount = dataGridView3.SelectedRows;
            if (lineCount.Count > 0)
            {
                string user_modify_paths = "";

                foreach (DataGridViewRow rowParam in lineCount)
                {
                    user_modify_paths += rowParam.Cells["file_name"].Value + "$$$";
                    // The list is appended to, not replaced. It stays clean only because button32
                    // is hidden until button46 or button45 resets the move state.
                    need_move_file_list.Add(rowParam.Cells["file_name"].Value.ToString());
                    rowParam.Cells["file_name"].Style.ForeColor = Color.Red;
                }
                // The folder shown now is remembered as the source; when the move is confirmed,
                // whatever folder is shown then becomes the destination.
                need_move_file_root = user_root.Text;
                // Hiding the other file actions keeps the user from renaming, deleting or starting
                // another move while files are waiting to be moved.
                button32.Visible = false;
                button3.Visible = false;
                button26.Visible = false;
                button44.Visible = false;
                button29.Visible = false;
                button33.Visible = false;
                button46.Visible = true;
                richTextBox1.Text = "请离开当前目录，进入目的目录，再点击“移动所选到当前目录”按钮。"
                    + "将要被移动的文件/夹为:" + user_modify_paths.Replace("$$$", " ; ");
                button45.Visible = true;
            }
        }





        /// <summary>
        /// Second step of a move: sends the remembered names from the remembered source folder to
        /// the folder now shown.
        /// </summary>
        private void button46_Click(object sender, EventArgs e)
        {
            // While the user is still in the source folder the click does nothing, gives no
            // message and leaves the move pending.
            if (user_root.Text != need_move_file_root)
            {

                string user_modify_paths = "";

                // The names are rebuilt in the same "$$$"-terminated form that the delete action
                // sends.
                foreach (string f in need_move_file_list)
                {
                    user_modify_paths += f + "$$$";
                }
                startWait();
                List<KeyValuePair<string, string>> paramList1 = new List<KeyValuePair<string, string>>();
                // The source folder goes in user_modify_root and the destination in
                // user_current_path.
                paramList1.Add(new KeyValuePair<string, string>("user_modify_root", need_move_file_root));
                paramList1.Add(new KeyValuePair<string, string>("user_modify_paths", user_modify_paths));
                paramList1.Add(new KeyValuePair<string, string>("user_current_path", user_root.Text));
                paramList1.Add(new KeyValuePair<string, string>("query_user", label2.Text));
                // Only the request runs on a worker task, so the form stays responsive; its
                // result is shown on the UI thread, which owns the controls.
                Task.Factory.StartNew(() =>
                {
                    string re = HttpNetWork.post(client, connect_address.MoveFilelist2, paramList1);
                    this.Invoke(new Action(() =>
                    {
                        stopWait();
                        if (re == "ok")
                        {
                            MessageBox.Show("移动成功");
                            getfile(user_root.Text, "false");
                        }
                        else
                        {
                            MessageBox.Show("移动失败");
                            getfile(user_root.Text, "false");
                        }
                        // Whether the move succeeded or failed, the buttons go back to their
                        // normal state and the move state is cleared below, so a new move can be
                        // started.
                        button32.Visible = true;
                        button3.Visible = true;
                        button26.Visible = true;
                        button44.Visible = true;
                        button29.Visible = true;
                        button33.Visible = true;
                        button46.Visible = false;
                        button45.Visible = false;
                        richTextBox1.Text = "";
                        // Rows of the source folder were painted red; their colour is reset only
                        // when the grid is again showing that folder.
                        if (user_root.Text == need_move_file_root)
                        {
                            foreach (DataGridViewRow row in dataGridView3.Rows)
                            {
                                if (need_move_file_list.Contains(row.Cells["file_name"].Value.ToString()))
                                {
                                    row.Cells["file_name"].Style.ForeColor = Color.Black;
                                }
                            }
                        }
                        // Clearing the root and giving a fresh list ends the pending move.
                        need_move_file_root = "";
                        need_move_file_list = new List<string>();
                    }));
                });

            }

        }


        /// <summary>
        /// Cancels a pending move without any request. It repeats the reset done at the end of
        /// button46's callback, so a change to one should be made in both.
        /// </summary>
        private void button45_Click(object sender, EventArgs e)
        {
            button32.Visible = true;
            button3.Visible = true;
            button26.Visible = true;
            button44.Visible = true;
            button29.Visible = true;
            button33.Visible = true;
            button46.Visible = false;
            button45.Visible = false;
            richTextBox1.Text = "";
            if (user_root.Text == need_move_file_root)
            {
                foreach (DataGridViewRow row in dataGridView3.Rows)
                {
                    if (need_move_file_list.Contains(row.Cells["file_name"].Value.ToString()))
                    {
                        row.Cells["file_name"].Style.ForeColor = Color.Black;
                    }
                }
            }
            need_move_file_root = "";
            need_move_file_list = new List<string>();
        }
        /// <summary>
        /// Opens map_current_root for the one selected folder, first fetching the user's drive
        /// mappings from Get_Driver synchronously on the UI thread.
        /// </summary>
        private void button33_Click(object sender, EventArgs e)
        {
            DataGridViewRow r = dataGridView3.CurrentRow;
            var lineCount = dataGridView3.SelectedRows;
            if (lineCount.Count == 1)
            {
                if (r != null)
                {


                    List<KeyValuePair<string, string>> paramList1 = new List<KeyValuePair<string, string>>();

                    paramList1.Add(new KeyValuePair<string, string>("query_user", label2.Text));
                    string res = HttpNetWork.post(client, connect_address.Get_Driver, paramList1);
                    // The reply is deserialized into the list of user_mapData passed to the
                    // dialog.
                    List<user_mapData> qc = new List<user_mapData>(); DeSerialize.Binary2string(res, ref qc);

                    // An empty file_length cell marks the row as a folder; a row with a length
                    // gets the "choose a folder" message.
                    string isfolder = r.Cells["file_length"].Value.ToString();

                    if (string.IsNullOrEmpty(isfolder))
                    {
                        string current_p = "";
                        // Joins the folder path without doubling the separator: root "\" plus
                        // "work" gives "\work", and "\a" plus "work" gives "\a\work".
                        if (user_root.Text == "\\")
                        {
                            current_p = user_root.Text + r.Cells["file_name"].Value.ToString();
                        }
                        else
                        {
                            current_p = user_root.Text + "\\" + r.Cells["file_name"].Value.ToString();
                        }

                        var f = new map_current_root(this, qc, current_p);
                        f.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                        System.Drawing.Point pFrmPoint = new System.Drawing.Point();
                        pFrmPoint.X = this.Location.X + this.Width / 2 - f.Width / 2;
                        pFrmPoint.Y = this.Location.Y + this.Height / 2 - f.Height / 2;
                        f.Location = pFrmPoint;
                        // The dialog is modal, and a form shown with ShowDialog is not disposed
                        // when it closes, so it is disposed explicitly.
                        f.ShowDialog();
                        f.Dispose();
                    }
                    else
                    {
                        MessageBox.Show("请先选择一个文件夹");
                    }
                }


            }
            else
            {
                MessageBox.Show("请先选择一个文件夹");
            }


        }



        /// <summary>
        /// /////////////////////////////以下为任务列表列表功能/////////////////////////////////////
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void button47_Click(object sender, EventArgs e)
        {

            // The horizontal scroll state is saved before the rows are cleared and restored at the
            // end, so the refresh does not jump the view back to the first column.
            int scrollOffset = dataGridView1.HorizontalScrollingOffset;
            int firstColumn = dataGridView1.FirstDisplayedScrollingColumnIndex;
            List<KeyValuePair<string, string>> paramList1 = new List<KeyValuePair<string, string>>();
            // The days field is sent as 30 here, while the deleted-job list sends 60.
            paramList1.Add(new KeyValuePair<string, string>("days", "30"));
            string res = HttpNetWork.post(client, connect_address.Get_JobList, paramList1);

            List<JobInfo> JobInfos1 = new List<JobInfo>();
            DeSerialize.Binary2string(res, ref JobInfos1);


            dataGridView1.Rows.Clear();//先把所有行都清空,再添加列表
            foreach (JobInfo s in JobInfos1)
            {
                int r = dataGridView1.Rows.Add();


                // Every job overwrites label6, so it ends up showing the Userbalance of the last
                // job in the reply; an empty reply leaves the old text.
                label6.Text = s.Userbalance.ToString();
                // A job whose id is 0 leaves the id cell empty, and such rows can never be
                // selected again by id below.
                if (s.id != 0)
                {
                    dataGridView1.Rows[r].Cells["id"].Value = s.id;
                }

                if (!string.IsNullOrWhiteSpace(s.SoftWare))
                {
                    dataGridView1.Rows[r].Cells["SoftWare"].Value = s.SoftWare;
                    // For software "OTHER" the cell shows the SoftwareVersion from the job details
                    // instead.
                    if (s.SoftWare == "OTHER")
                    {
                        dataGridView1.Rows[r].Cells["SoftWare"].Value = s.jobinfo_details.SoftwareVersion;

                    }
                }

                if (!string.IsNullOrWhiteSpace(s.Project_name))
                {
                    dataGridView1.Rows[r].Cells["Project_name"].Value = s.Project_name;
                }

                // When the render file name is blank, the server-side render file name is shown
                // instead.
                if (!string.IsNullOrWhiteSpace(s.jobinfo_details.RenderFile))
                {
                    dataGridView1.Rows[r].Cells["renderfile"].Value = s.jobinfo_details.RenderFile;
                }
				else if (!string.IsNullOrWhiteSpace(s.jobinfo_details.RenderFile_inServer))
				{
					dataGridView1.Rows[r].Cells["renderfile"].Value = s.jobinfo_details.RenderFile_inServer;
				}

                dataGridView1.Rows[r].Cells["LastActiveTime"].Value = s.LastActiveTime;
                if (!string.IsNullOrWhiteSpace(s.JobProgress))
                {
                    dataGridView1.Rows[r].Cells["JobProgress"].Value = s.JobProgress;
                }
                if (!string.IsNullOrWhiteSpace(s.UserOutputPath))
                {
                    dataGridView1.Rows[r].Cells["UserOutputPath"].Value = s.UserOutputPath;
                }
                // The fee is shown without its sign, so a TotalFee of -12.5 shows as 12.5.
                dataGridView1.Rows[r].Cells["Fee"].Value = Math.Abs(s.TotalFee);


                if (!string.IsNullOrWhiteSpace(s.JobType))
                {
                    dataGridView1.Rows[r].Cells["JobType"].Value = s.JobType;
                }
                if (!string.IsNullOrWhiteSpace(s.remarks))
                {
                    dataGridView1.Rows[r].Cells["remarks"].Value = s.remarks;
                }

                // The whole JobInfo object is kept in the hidden rowData cell; the right-click
                // menu reads its flags, and the pause and resume actions change them in place.
                dataGridView1.Rows[r].Cells["rowData"].Value = s;

                string dr = "";

                // Demo frames become a prefix of the frame range. For example, DemoFrames 1, 5, 10
                // with Frame_Range "1-100" show as "(1,5,10)1-100", and a job with no demo or no
                // demo frames shows the range alone.
                if (s.IsDemoNeed)
                {
                    foreach (int g in s.DemoFrames)
                    {
                        dr += g.ToString() + ",";
                    }
                    if (dr != "")
                    {
                        dr = dr.TrimEnd(',');
                        dr = "(" + dr + ")";
                    }


                }

                if (!string.IsNullOrWhiteSpace(s.Frame_Range))
                {
                    dataGridView1.Rows[r].Cells["Frame_Range"].Value = dr + s.Frame_Range;
                }

                if (!s.IsDemoConfirm)
                {
                    dataGridView1.Rows[r].Cells["Demo"].Value = "未确认";
                }
                else
                {
                    dataGridView1.Rows[r].Cells["Demo"].Value = "已确认";
                }

                // This check runs after the confirmed/unconfirmed choice, so a job that needs no
                // demo always shows "不用确认", whatever IsDemoConfirm says.
                if (!s.IsDemoNeed)
                {
                    dataGridView1.Rows[r].Cells["Demo"].Value = "不用确认";
                }

				// Status priority: a job pause wins, then an upload pause, then the server's
				// status text, with "下载完成" shown as "等待渲染".
				if (s.isPause)
				{
					dataGridView1.Rows[r].Cells["jobStatus_txt"].Value = "任务暂停";
				}
				else if (s.IsUploadPause)
				{
					dataGridView1.Rows[r].Cells["jobStatus_txt"].Value = "上传暂停";
				}
				else
				{
					if (!string.IsNullOrWhiteSpace(s.JobStatus_text))
					{
						dataGridView1.Rows[r].Cells["jobStatus_txt"].Value = s.JobStatus_text;
					}
					if (s.JobStatus_text == "下载完成")
					{
						dataGridView1.Rows[r].Cells["jobStatus_txt"].Value = "等待渲染";
					}
				}
				// A paused download adds the "[下载暂停]" prefix to the output path. Otherwise any
				// prefix is removed and the output folder is created on this machine if it is
				// missing; if creating it throws, the cell is painted pink.
				if (dataGridView1.Rows[r].Cells["UserOutputPath"].Value != null)
				{
					if (s.isDownloadPause)
					{
						dataGridView1.Rows[r].Cells["UserOutputPath"].Value = "[下载暂停]" + dataGridView1.Rows[r].Cells["UserOutputPath"].Value.ToString();
					}
					else if (dataGridView1.Rows[r].Cells["UserOutputPath"].Value != null)
					{
						dataGridView1.Rows[r].Cells["UserOutputPath"].Value = dataGridView1.Rows[r].Cells["UserOutputPath"].Value.ToString().Replace("[下载暂停]", "");
						if (!Directory.Exists(dataGridView1.Rows[r].Cells["UserOutputPath"].Value.ToString()))
						{
							try
							{
								Directory.CreateDirectory(dataGridView1.Rows[r].Cells["UserOutputPath"].Value.ToString());
							}
							catch
							{
								dataGridView1.Rows[r].Cells["UserOutputPath"].Style.BackColor = Color.Pink;
							}
						}
					}
				}
            }

            // Sorting by id in descending order puts the highest id first.
            dataGridView1.Sort(dataGridView1.Columns["id"], ListSortDirection.Descending);

   
			// Current_jobid comes from dataGridView1_CellClick. The same id is also selected in
			// the deleted-job grid, and if no row matches, the selection stays where the rebuild
			// left it.
			if (!string.IsNullOrWhiteSpace(Current_jobid))
			{
				foreach (DataGridViewRow row in dataGridView1.Rows)
				{
					if (row.Cells["id"].Value!=null && row.Cells["id"].Value.ToString() == Current_jobid)
					{
						dataGridView1.CurrentCell = row.Cells["id"];
					}
				}
				foreach (DataGridViewRow row in dataGridView2.Rows)
				{
					if (row.Cells["joblist2_id"].Value!=null &&row.Cells["joblist2_id"].Value.ToString() == Current_jobid)
					{
						dataGridView2.CurrentCell = row.Cells["joblist2_id"];
					}
				}
			}
			else
			{
				// With no remembered job, the first row of each grid becomes current.
				if (dataGridView1.Rows.Count>0)
				{
					dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells["id"];
				}
				if (dataGridView2.Rows.Count > 0)
				{
					dataGridView2.CurrentCell = dataGridView2.Rows[0].Cells["joblist2_id"];
				}
			}


			// Setting these throws when the saved values no longer fit the rebuilt grid, for
			// example when no column was displayed and the index was -1. The failure is ignored,
			// and the grid keeps its new position.
			try
			{
				dataGridView1.HorizontalScrollingOffset = scrollOffset;
				dataGridView1.FirstDisplayedScrollingColumnIndex = firstColumn;
			}
			catch
			{
 
			}
            label87.Text = "已经刷新";

        }


		private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
		{

			// Records the selected job id so that button47_Click can select it again after
			// rebuilding the list; an empty list or a row without an id leaves it as it was.
			if (dataGridView1.CurrentRow != null && dataGridView1.CurrentRow.Cells["id"].Value != null)
			{
				Current_jobid = dataGridView1.CurrentRow.Cells["id"].Value.ToString();
			}
		}


		/// <summary>
		/// Arrow keys move the current row without a click, so the id is recorded here too; nulls
		/// are passed because the click handler never reads its arguments.
		/// </summary>
		private void dataGridView1_KeyUp(object sender, KeyEventArgs e)
		{
			dataGridView1_CellClick(null, null);
		}
		/// <summary>
		/// 刷新已删除任务列表
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button48_Click(object sender, EventArgs e)
        {
            List<KeyValuePair<string, string>> paramList1 = new List<KeyValuePair<string, string>>();
            paramList1.Add(new KeyValuePair<string, string>("days", "60"));
            string res = HttpNetWork.post(client, connect_address.Get_Deleted_JobList, paramList1);

            List<JobInfo> JobInfos1 = new List<JobInfo>();
            DeSerialize.Binary2string(res, ref JobInfos1);


            dataGridView2.Rows.Clear();//先把所有行都清空,再添加列表


            foreach (JobInfo s in JobInfos1)
            {
                int r = dataGridView2.Rows.Add();

                if (s.id != 0)
                {
                    dataGridView2.Rows[r].Cells["joblist2_id"].Value = s.id;
                }

                if (!string.IsNullOrWhiteSpace(s.SoftWare))
                {
                    dataGridView2.Rows[r].Cells["joblist2_SoftWare"].Value = s.SoftWare;
                }

                if (!string.IsNullOrWhiteSpace(s.Project_name))
                {
                    dataGridView2.Rows[r].Cells["joblist2_Project_name"].Value = s.Project_name;
                }

                if (!string.IsNullOrWhiteSpace(s.jobinfo_details.RenderFile))
                {
                    dataGridView2.Rows[r].Cells["joblist2_renderfile"].Value = s.jobinfo_details.RenderFile;
                }

                dataGridView2.Rows[r].Cells["joblist2_LastActiveTime"].Value = s.LastActiveTime;
                if (!string.IsNullOrWhiteSpace(s.JobProgress))
                {
                    dataGridView2.Rows[r].Cells["joblist2_JobProgress"].Value = s.JobProgress;
                }
                if (!string.IsNullOrWhiteSpace(s.UserOutputPath))
                {
                    dataGridView2.Rows[r].Cells["joblist2_UserOutputPath"].Value = s.UserOutputPath;
                }



                if (!string.IsNullOrWhiteSpace(s.JobType))
                {
                    dataGridView2.Rows[r].Cells["joblist2_JobType"].Value = s.JobType;
                }
                if (!string.IsNullOrWhiteSpace(s.remarks))
                {
                    dataGridView2.Rows[r].Cells["joblist2_remarks"].Value = s.remarks;
                }

                dataGridView2.Rows[r].Cells["joblist2_rowData"].Value = s;

			
                if (!string.IsNullOrWhiteSpace(s.Frame_Range))
                {
                    dataGridView2.Rows[r].Cells["joblist2_Frame_Range"].Value = s.Frame_Range;
                }

				if (s.isPause)
				{
					dataGridView2.Rows[r].Cells["joblist2_JobStatus"].Value = "任务暂停";
				}
				else
				{
					if (!string.IsNullOrWhiteSpace(s.JobStatus_text))
					{
						dataGridView2.Rows[r].Cells["joblist2_JobStatus"].Value = s.JobStatus_text;
					}
					if (s.JobStatus_text == "下载完成")
					{
						dataGridView2.Rows[r].Cells["joblist2_JobStatus"].Value = "等待渲染";
					}
				}
				if (dataGridView2.Rows[r].Cells["joblist2_UserOutputPath"].Value != null)
				{
					if (s.isDownloadPause)
					{
						dataGridView2.Rows[r].Cells["joblist2_UserOutputPath"].Value = "[下载暂停]" + dataGridView2.Rows[r].Cells["joblist2_UserOutputPath"].Value.ToString();
					}
					else
					{
						dataGridView2.Rows[r].Cells["joblist2_UserOutputPath"].Value = dataGridView2.Rows[r].Cells["joblist2_UserOutputPath"].Value.ToString().Replace("[下载暂停]", "");
					}
				}
			}

            // Highest id first, as in the active job list.
            dataGridView2.Sort(dataGridView2.Columns["joblist2_id"], ListSortDirection.Descending);




        }



        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Right-clicking a row outside the selection replaces the selection with that row,
            // while one inside a multi-row selection keeps it. The menu appears in both cases, but
            // its items are set only when exactly one row is selected.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)//limit right-click
            {
                //four lines can select the what you have chosen with right-click the mouse
                if (!dataGridView1.Rows[e.RowIndex].Selected)
                {
                    dataGridView1.ClearSelection();
                    dataGridView1.Rows[e.RowIndex].Selected = true;
                }
                var lineCount = dataGridView1.SelectedRows;
                if (lineCount.Count == 1)
                {
                    // A click on the row header gives column index -1, so it is clamped to the
                    // first column.
                    dataGridView1.CurrentCell = dataGridView1.Rows[e.RowIndex].Cells[Math.Max(e.ColumnIndex, 0)];
                    JobInfo s = (JobInfo)dataGridView1.Rows[e.RowIndex].Cells["rowData"].Value;
					// Each start/pause pair is enabled opposite to the stored flag, so only the
					// action that changes the current state can be chosen.
					if (s.isPause)
                    {
                        toolStripMenuItem5.Enabled = true;
                        toolStripMenuItem6.Enabled = false;
                    }
                    else
                    {
                        toolStripMenuItem5.Enabled = false;
                        toolStripMenuItem6.Enabled = true;
                    }

                    // Once the upload is complete, both upload items are disabled, whatever the
                    // upload-pause flag says.
                    if (!s.IsUploadToCosComplete)
                    {
                        if (s.IsUploadPause)
                        {
                            startUpload.Enabled = true;
                            pauseUpload.Enabled = false;
                        }
                        else
                        {
                            startUpload.Enabled = false;
                            pauseUpload.Enabled = true;
                        }
                    }
                    else
                    {
                        startUpload.Enabled = false;
                        pauseUpload.Enabled = false;
                    }

                    if (s.IsDemoConfirm)
                    {
                        ToolStripMenuItem10.Enabled = false;
                    }
                    else
                    {
                        ToolStripMenuItem10.Enabled = true;
                    }

                    // This runs after the confirmation check, so confirming a demo is possible
                    // only for a job that needs one and has not yet confirmed it.
                    if (!s.IsDemoNeed)
                    {
                       
                        ToolStripMenuItem10.Enabled = false;
                    }

                    if (s.isDownloadPause)
                    {
                        ToolStripMenuItem50.Enabled = true;
                        ToolStripMenuItem51.Enabled = false;
                    }
                    else
                    {
                        ToolStripMenuItem50.Enabled = false;
                        ToolStripMenuItem51.Enabled = true;
                    }
                }



                this.contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);//有鼠标的地方弹出菜单

            }
        }




        /// <summary>
        /// Resumes the current job. Any non-blank reply other than "fail" is taken as the new
        /// status text for the row, and the stored JobInfo is marked not paused, so the next
        /// right-click offers pause.
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {

            DataGridViewRow r = dataGridView1.CurrentRow;
            string jobId = r.Cells["id"].Value.ToString();

            List<KeyValuePair<string, string>> paramList1 = new List<KeyValuePair<string, string>>();
            paramList1.Add(new KeyValuePair<string, string>("id", jobId));
            string res = HttpNetWork.post(client, connect_address.startJob, paramList1);
			if (res!="fail" && !string.IsNullOrWhiteSpace(res) )
            {
                r.Cells["jobStatus_txt"].Value = res;
				JobInfo s = (JobInfo)r.Cells["rowData"].Value;
				s.isPause = false;
			}
            else
            {
                MessageBox.Show("修改失败，请检查网络");
            }
        }
      
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {

            // Pausing asks for confirmation first and needs the exact reply "ok"; the row and its
            // stored JobInfo are then updated locally without a refresh.
            if (MessageBox.Show("是否暂停此任务，正在渲染的任务暂停后按已用机时收取费用", "请再次确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                DataGridViewRow r = dataGridView1.CurrentRow;
                string jobId = r.Cells["id"].Value.ToString();
                List<KeyValuePair<string, string>> paramList1 = new List<KeyValuePair<string, string>>();
                paramList1.Add(new KeyValuePair<string, string>("id", jobId));
                string res = HttpNetWork.post(client, connect_address.pauseJob, paramList1);
                if (res == "ok")
                {
                    r.Cells["jobStatus_txt"].Value = "任务暂停";
					JobInfo s = (JobInfo)r.Cells["rowData"].Value;
					s.isPause = true;
				}
                else
                {
                    MessageBox.Show("修改失败，请检查网络");
                }
            }
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {

            // On "ok" the row is removed from the grid directly instead of reloading the whole
            // list.
            if (MessageBox.Show("是否删除此任务，删除之后不能恢复", "请再次确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                DataGridViewRow r = dataGridView1.CurrentRow;
                string jobId = r.Cells["id"].Value.ToString();
                List<KeyValuePair<string, string>> paramList1 = new List<KeyValuePair<string, string>>();
                paramList1.Add(new KeyValuePair<string, string>("id", jobId));
                string res = HttpNetWork.post(client, connect_address.deleteJob, paramList1);
                if (res == "ok")
                {
                    dataGridView1.Rows.Remove(r);
                }
                else
                {
                    MessageBox.Show("修改失败，请检查网络");
                }

            }
        }

        /// <summary>
        /// 确认小样
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem10_Click(object sender, EventArgs e)
        {
            // Confirms the demo of the current job. It goes by the Demo cell text, so only rows
            // showing "未确认" continue, and the id is sent under the key "jobid" rather than "id".
            DataGridViewRow r = dataGridView1.CurrentRow;
            string jobId = r.Cells["id"].Value.ToString();

            List<KeyValuePair<string, string>> paramList1 = new List<KeyValuePair<string, string>>();
            string jobStatus = r.Cells["Demo"].Value.ToString();
            if (jobStatus == "未确认")
            {
                if (MessageBox.Show("是否确认此任务，确认之后不能更改", "请再次确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    paramList1.Add(new KeyValuePair<string, string>("jobid", jobId));
                    string res = HttpNetWork.post(client, connect_address.Server_Confirm_Demo2, paramList1);
                    if (res == "ok")
                    {
                        MessageBox.Show("id=" + jobId + "小样已经确认");
                        // A full refresh picks up the new demo state, and Current_jobid keeps the
                        // same job selected.
                        button47_Click(null, null);
                    }
                    else
                    {
                        MessageBox.Show("修改失败，请检查网络");
                    }


                    // The download grid is cleared whenever the user agreed to confirm, whether
                    // the request succeeded or not.
                    downloadGridView2.Rows.Clear();
                }
            }
            else
            {
                MessageBox.Show("小样已经确认或不用确认");
            }



        }

	}








}
