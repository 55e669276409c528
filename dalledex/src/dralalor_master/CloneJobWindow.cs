using dalledex;
using DataTransfer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace dralalor_master
{
    /// <summary>
    /// Clones the job selected in the main window's job list (MainWindow.Current_jobid) into a new
    /// job on the farm through Save_Job. The project name, output folder and frame range can be
    /// changed first; the copy starts with no id, no progress and no fees.
    /// </summary>
    public class CloneJobWindow : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_id;
        private System.Windows.Forms.Label label_scene;
        private System.Windows.Forms.Label label_software;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_project;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_output;
        private System.Windows.Forms.Button button_browse;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_frames;
        private System.Windows.Forms.Button button_clone;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private MainWindow mw;
        private JobInfo source_job;

        public CloneJobWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caller shows this window without checking the selection, so a missing job is
        /// reported here and the window closes again.
        /// </summary>
        private void CloneJobWindow_Load(object sender, EventArgs e)
        {
            // Every open MainWindow is scanned and the last row whose id matches Current_jobid
            // wins; mw and source_job are set only on a match, so both stay null when nothing
            // matches.
            foreach (MainWindow main in Application.OpenForms.OfType<MainWindow>())
            {
                foreach (DataGridViewRow row in main.dataGridView1.Rows)
                {
                    if (row.Cells["id"].Value != null && row.Cells["id"].Value.ToString() == MainWindow.Current_jobid)
                    {
                        mw = main;
                        source_job = row.Cells["rowData"].Value as JobInfo;
                    }
                }
            }
            if (source_job == null)
            {
                MessageBox.Show("请先选择一个任务");
                this.DialogResult = DialogResult.Cancel;
                // Close is posted rather than called so it runs after Load has returned.
                this.BeginInvoke(new MethodInvoker(this.Close));
                return;
            }

            // jobinfo_details may be null; an empty details object lets the labels show blanks
            // instead of throwing.
            JobInfo_details details = source_job.jobinfo_details ?? new JobInfo_details();
            // When the client-side RenderFile is blank, the server-side path is shown instead.
            string scene = !String.IsNullOrWhiteSpace(details.RenderFile) ? details.RenderFile : details.RenderFile_inServer;
            label_id.Text = "任务ID：" + source_job.id;
            label_scene.Text = "场景文件：" + scene;
            label_software.Text = "软件：" + source_job.SoftWare + " " + details.SoftwareVersion;
            // A project named "shot01" is offered as "shot01_clone".
            textBox_project.Text = source_job.Project_name + "_clone";
            textBox_output.Text = source_job.UserOutputPath;
            textBox_frames.Text = source_job.Frame_Range;
        }

        /// <summary>
        /// Same rules as MainWindow.button18_Click: a folder another job already writes to is
        /// refused by Check_output_repeat, which shows its own message.
        /// </summary>
        private void button_browse_Click(object sender, EventArgs e)
        {
            // A path of 190 characters or more is ignored without a message and the box keeps its
            // old text; Check_output_repeat runs only once the other checks pass.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK && !String.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath) && folderBrowserDialog1.SelectedPath.Length < 190
                && mw.Check_output_repeat(folderBrowserDialog1.SelectedPath))
            {
                textBox_output.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Builds a deep copy of the source job with the edited fields and the progress state
        /// reset, then saves it as a new job.
        /// </summary>
        private void button_clone_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked; a typed output path does not go through the length and
            // repeat checks in button_browse_Click.
            if (String.IsNullOrWhiteSpace(textBox_project.Text) || String.IsNullOrWhiteSpace(textBox_output.Text) || String.IsNullOrWhiteSpace(textBox_frames.Text))
            {
                MessageBox.Show("项目名、输出路径和帧范围都不能为空");
                return;
            }

            // A serialize round trip gives a deep copy, so the row's own JobInfo stays untouched.
            JobInfo job = null;
            DeSerialize.Binary2string(serializer.obj2Binary(source_job), ref job);
            if (job == null)
            {
                MessageBox.Show("克隆任务失败");
                return;
            }
            job.Project_name = textBox_project.Text.Trim();
            job.UserOutputPath = textBox_output.Text.Trim();
            job.Frame_Range = textBox_frames.Text.Trim();
            // The copy keeps the scene, software and other settings, but drops the id, pause,
            // delete and demo flags, progress and fees.
            job.id = 0;
            job.isPause = false;
            job.isDeleted = false;
            job.IsDemoConfirm = false;
            job.JobProgress = "0%";
            job.TotalFee = 0;
            job.taskFeeList = new List<TaskFee>();
            job.LastActiveTime = DateTime.Now;

            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            list.Add(new KeyValuePair<string, string>("jobstring", serializer.obj2Binary(job)));
            string RESP = HttpNetWork.post(MainWindow.client, connect_address.Save_Job, list);
            // Only the exact reply "ok" counts as success; any other reply leaves the window open
            // for another try.
            if (RESP == "ok")
            {
                MessageBox.Show("克隆任务成功");
                mw.button47_Click(null, null);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("克隆任务失败");
            }
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_id = new System.Windows.Forms.Label();
            this.label_scene = new System.Windows.Forms.Label();
            this.label_software = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_project = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_output = new System.Windows.Forms.TextBox();
            this.button_browse = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_frames = new System.Windows.Forms.TextBox();
            this.button_clone = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // label_id
            // 
            this.label_id.Location = new System.Drawing.Point(20, 15);
            this.label_id.Name = "label_id";
            this.label_id.Size = new System.Drawing.Size(440, 20);
            this.label_id.TabIndex = 0;
            this.label_id.Text = "任务ID：";
            // 
            // label_scene
            // 
            this.label_scene.AutoEllipsis = true;
            this.label_scene.Location = new System.Drawing.Point(20, 40);
            this.label_scene.Name = "label_scene";
            this.label_scene.Size = new System.Drawing.Size(440, 20);
            this.label_scene.TabIndex = 1;
            this.label_scene.Text = "场景文件：";
            // 
            // label_software
            // 
            this.label_software.Location = new System.Drawing.Point(20, 65);
            this.label_software.Name = "label_software";
            this.label_software.Size = new System.Drawing.Size(440, 20);
            this.label_software.TabIndex = 2;
            this.label_software.Text = "软件：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "新项目名：";
            // 
            // textBox_project
            // 
            this.textBox_project.Location = new System.Drawing.Point(100, 100);
            this.textBox_project.Name = "textBox_project";
            this.textBox_project.Size = new System.Drawing.Size(360, 23);
            this.textBox_project.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 138);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 17);
            this.label2.TabIndex = 5;
            this.label2.Text = "输出路径：";
            // 
            // textBox_output
            // 
            this.textBox_output.Location = new System.Drawing.Point(100, 135);
            this.textBox_output.Name = "textBox_output";
            this.textBox_output.Size = new System.Drawing.Size(280, 23);
            this.textBox_output.TabIndex = 6;
            // 
            // button_browse
            // 
            this.button_browse.Location = new System.Drawing.Point(386, 133);
            this.button_browse.Name = "button_browse";
            this.button_browse.Size = new System.Drawing.Size(74, 27);
            this.button_browse.TabIndex = 7;
            this.button_browse.Text = "浏览...";
            this.button_browse.UseVisualStyleBackColor = true;
            this.button_browse.Click += new System.EventHandler(this.button_browse_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 173);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 17);
            this.label3.TabIndex = 8;
            this.label3.Text = "帧范围：";
            // 
            // textBox_frames
            // 
            this.textBox_frames.Location = new System.Drawing.Point(100, 170);
            this.textBox_frames.Name = "textBox_frames";
            this.textBox_frames.Size = new System.Drawing.Size(160, 23);
            this.textBox_frames.TabIndex = 9;
            // 
            // button_clone
            // 
            this.button_clone.Location = new System.Drawing.Point(280, 215);
            this.button_clone.Name = "button_clone";
            this.button_clone.Size = new System.Drawing.Size(85, 30);
            this.button_clone.TabIndex = 10;
            this.button_clone.Text = "克隆";
            this.button_clone.UseVisualStyleBackColor = true;
            this.button_clone.Click += new System.EventHandler(this.button_clone_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(375, 215);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(85, 30);
            this.button_cancel.TabIndex = 11;
            this.button_cancel.Text = "取消";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // CloneJobWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(480, 260);
            this.Controls.Add(this.label_id);
            this.Controls.Add(this.label_scene);
            this.Controls.Add(this.label_software);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_project);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_output);
            this.Controls.Add(this.button_browse);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox_frames);
            this.Controls.Add(this.button_clone);
            this.Controls.Add(this.button_cancel);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CloneJobWindow";
            this.ShowInTaskbar = false;
            this.Text = "克隆任务";
            this.Load += new System.EventHandler(this.CloneJobWindow_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
