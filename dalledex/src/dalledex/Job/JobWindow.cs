/*
 * Fills everything once in the constructor from the JobInfo passed in and its jobinfo_details:
 * three header labels, the two map list boxes, one grid row per FileUploadedList value, and then
 * the tab titles with their item counts. Nothing is reloaded afterwards, so the window shows the
 * job as it was when opened. The caller learns the choice only through DialogResult, which both
 * buttons set before closing.
 */
using DataTransfer;
using System;
using System.Windows.Forms;

namespace dalledex.Job
{
    /// <summary>
    /// Job details: the found maps (ExitMapList), the missing maps (LostMapList) and the files of
    /// FileUploadedList with their upload state. Opened with submit == true from the analysis grid,
    /// where "提交任务" closes with DialogResult.Yes; with false (job menu) that button is hidden.
    /// The close button answers DialogResult.No.
    /// </summary>
    public class JobWindow : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_scene;
        private System.Windows.Forms.Label label_frames;
        private System.Windows.Forms.Label label_camera;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_exist;
        private System.Windows.Forms.TabPage tabPage_lost;
        private System.Windows.Forms.TabPage tabPage_upload;
        private System.Windows.Forms.ListBox listBox_exist;
        private System.Windows.Forms.ListBox listBox_lost;
        private System.Windows.Forms.DataGridView dataGridView_upload;
        private System.Windows.Forms.DataGridViewTextBoxColumn localPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn serverPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn localLength;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsUploadedToCos;
        private System.Windows.Forms.Button button_submit;
        private System.Windows.Forms.Button button_close;

        public JobWindow(JobInfo job, bool submit)
        {
            InitializeComponent();
            button_submit.Visible = submit;

            // A job without details gets an empty object, so the reads below do not throw on a
            // null reference.
            JobInfo_details details = job.jobinfo_details ?? new JobInfo_details();
            // The local scene path wins. The server path is shown only when the local one is null,
            // empty or blank.
            string scene = !String.IsNullOrWhiteSpace(details.RenderFile) ? details.RenderFile : details.RenderFile_inServer;
            label_scene.Text = "场景文件：" + scene;
            label_frames.Text = "帧范围：" + job.Frame_Range;
            string camera = "";
            if (!String.IsNullOrWhiteSpace(details.Current_Camera))
            {
                camera = "摄像机：" + details.Current_Camera + "    ";
            }
            // The size is shown only when both sides are positive: 1920 and 1080 give "尺寸：1920 x
            // 1080", appended after the camera part. A zero in either side drops it.
            if (details.renderWidth > 0 && details.renderHeight > 0)
            {
                camera += "尺寸：" + details.renderWidth + " x " + details.renderHeight;
            }
            label_camera.Text = camera;

            if (job.ExitMapList != null)
            {
                foreach (string map in job.ExitMapList)
                {
                    listBox_exist.Items.Add(map);
                }
            }
            if (job.LostMapList != null)
            {
                foreach (string map in job.LostMapList)
                {
                    listBox_lost.Items.Add(map);
                }
            }
            if (job.FileUploadedList != null)
            {
                // Only the values are shown, and rows follow the collection's enumeration order.
                foreach (OneFileUploaded one in job.FileUploadedList.Values)
                {
                    // Values are given in column order (localPath, serverPath, localLength,
                    // IsUploadedToCos), so reordering the columns means reordering these.
                    dataGridView_upload.Rows.Add(one.localPath, one.serverPath, size_text(one.localLength), one.IsUploadedToCos ? "是" : "否");
                }
            }
            // Counts are read after filling. AllowUserToAddRows is off, so Rows.Count holds no
            // blank new row.
            tabPage_exist.Text = "找到的贴图 (" + listBox_exist.Items.Count + ")";
            tabPage_lost.Text = "缺少的贴图 (" + listBox_lost.Items.Count + ")";
            tabPage_upload.Text = "上传文件 (" + dataGridView_upload.Rows.Count + ")";
        }

        /// <summary>
        /// Byte count as shown to the user, e.g. 1536 gives "1.50 KB".
        /// </summary>
        private static string size_text(long length)
        {
            // Uses binary units of 1024, and negative input falls into the bytes case. For
            // example, 5242880 gives "5.00 MB" and 1073741824 gives "1.00 GB". The decimal
            // separator follows the current culture.
            if (length < 1024)
            {
                return length + " B";
            }
            if (length < 1024 * 1024)
            {
                return (length / 1024.0).ToString("0.00") + " KB";
            }
            if (length < 1024L * 1024 * 1024)
            {
                return (length / 1024.0 / 1024).ToString("0.00") + " MB";
            }
            return (length / 1024.0 / 1024 / 1024).ToString("0.00") + " GB";
        }

        private void button_submit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            // CancelButton points here, so Esc also answers No.
            this.DialogResult = DialogResult.No;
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
            this.label_scene = new System.Windows.Forms.Label();
            this.label_frames = new System.Windows.Forms.Label();
            this.label_camera = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_exist = new System.Windows.Forms.TabPage();
            this.listBox_exist = new System.Windows.Forms.ListBox();
            this.tabPage_lost = new System.Windows.Forms.TabPage();
            this.listBox_lost = new System.Windows.Forms.ListBox();
            this.tabPage_upload = new System.Windows.Forms.TabPage();
            this.dataGridView_upload = new System.Windows.Forms.DataGridView();
            this.localPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serverPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.localLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsUploadedToCos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_submit = new System.Windows.Forms.Button();
            this.button_close = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage_exist.SuspendLayout();
            this.tabPage_lost.SuspendLayout();
            this.tabPage_upload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_upload)).BeginInit();
            this.SuspendLayout();
            // 
            // label_scene
            // 
            this.label_scene.AutoEllipsis = true;
            this.label_scene.Location = new System.Drawing.Point(12, 12);
            this.label_scene.Name = "label_scene";
            this.label_scene.Size = new System.Drawing.Size(756, 20);
            this.label_scene.TabIndex = 0;
            this.label_scene.Text = "场景文件：";
            // 
            // label_frames
            // 
            this.label_frames.Location = new System.Drawing.Point(12, 36);
            this.label_frames.Name = "label_frames";
            this.label_frames.Size = new System.Drawing.Size(240, 20);
            this.label_frames.TabIndex = 1;
            this.label_frames.Text = "帧范围：";
            // 
            // label_camera
            // 
            this.label_camera.Location = new System.Drawing.Point(260, 36);
            this.label_camera.Name = "label_camera";
            this.label_camera.Size = new System.Drawing.Size(508, 20);
            this.label_camera.TabIndex = 2;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_exist);
            this.tabControl1.Controls.Add(this.tabPage_lost);
            this.tabControl1.Controls.Add(this.tabPage_upload);
            this.tabControl1.Location = new System.Drawing.Point(12, 64);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(756, 380);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage_exist
            // 
            this.tabPage_exist.Controls.Add(this.listBox_exist);
            this.tabPage_exist.Location = new System.Drawing.Point(4, 26);
            this.tabPage_exist.Name = "tabPage_exist";
            this.tabPage_exist.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_exist.Size = new System.Drawing.Size(748, 350);
            this.tabPage_exist.TabIndex = 0;
            this.tabPage_exist.Text = "找到的贴图";
            this.tabPage_exist.UseVisualStyleBackColor = true;
            // 
            // listBox_exist
            // 
            this.listBox_exist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox_exist.HorizontalScrollbar = true;
            this.listBox_exist.IntegralHeight = false;
            this.listBox_exist.ItemHeight = 17;
            this.listBox_exist.Location = new System.Drawing.Point(3, 3);
            this.listBox_exist.Name = "listBox_exist";
            this.listBox_exist.Size = new System.Drawing.Size(742, 344);
            this.listBox_exist.TabIndex = 0;
            // 
            // tabPage_lost
            // 
            this.tabPage_lost.Controls.Add(this.listBox_lost);
            this.tabPage_lost.Location = new System.Drawing.Point(4, 26);
            this.tabPage_lost.Name = "tabPage_lost";
            this.tabPage_lost.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_lost.Size = new System.Drawing.Size(748, 350);
            this.tabPage_lost.TabIndex = 1;
            this.tabPage_lost.Text = "缺少的贴图";
            this.tabPage_lost.UseVisualStyleBackColor = true;
            // 
            // listBox_lost
            // 
            this.listBox_lost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox_lost.ForeColor = System.Drawing.Color.Red;
            this.listBox_lost.HorizontalScrollbar = true;
            this.listBox_lost.IntegralHeight = false;
            this.listBox_lost.ItemHeight = 17;
            this.listBox_lost.Location = new System.Drawing.Point(3, 3);
            this.listBox_lost.Name = "listBox_lost";
            this.listBox_lost.Size = new System.Drawing.Size(742, 344);
            this.listBox_lost.TabIndex = 0;
            // 
            // tabPage_upload
            // 
            this.tabPage_upload.Controls.Add(this.dataGridView_upload);
            this.tabPage_upload.Location = new System.Drawing.Point(4, 26);
            this.tabPage_upload.Name = "tabPage_upload";
            this.tabPage_upload.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_upload.Size = new System.Drawing.Size(748, 350);
            this.tabPage_upload.TabIndex = 2;
            this.tabPage_upload.Text = "上传文件";
            this.tabPage_upload.UseVisualStyleBackColor = true;
            // 
            // dataGridView_upload
            // 
            this.dataGridView_upload.AllowUserToAddRows = false;
            this.dataGridView_upload.AllowUserToDeleteRows = false;
            this.dataGridView_upload.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_upload.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.localPath,
            this.serverPath,
            this.localLength,
            this.IsUploadedToCos});
            this.dataGridView_upload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView_upload.Location = new System.Drawing.Point(3, 3);
            this.dataGridView_upload.Name = "dataGridView_upload";
            this.dataGridView_upload.ReadOnly = true;
            this.dataGridView_upload.RowHeadersVisible = false;
            this.dataGridView_upload.RowTemplate.Height = 23;
            this.dataGridView_upload.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_upload.Size = new System.Drawing.Size(742, 344);
            this.dataGridView_upload.TabIndex = 0;
            // 
            // localPath
            // 
            this.localPath.HeaderText = "本地路径";
            this.localPath.Name = "localPath";
            this.localPath.ReadOnly = true;
            this.localPath.Width = 300;
            // 
            // serverPath
            // 
            this.serverPath.HeaderText = "服务器路径";
            this.serverPath.Name = "serverPath";
            this.serverPath.ReadOnly = true;
            this.serverPath.Width = 240;
            // 
            // localLength
            // 
            this.localLength.HeaderText = "大小";
            this.localLength.Name = "localLength";
            this.localLength.ReadOnly = true;
            this.localLength.Width = 100;
            // 
            // IsUploadedToCos
            // 
            this.IsUploadedToCos.HeaderText = "已上传";
            this.IsUploadedToCos.Name = "IsUploadedToCos";
            this.IsUploadedToCos.ReadOnly = true;
            this.IsUploadedToCos.Width = 80;
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(572, 454);
            this.button_submit.Name = "button_submit";
            this.button_submit.Size = new System.Drawing.Size(95, 30);
            this.button_submit.TabIndex = 4;
            this.button_submit.Text = "提交任务";
            this.button_submit.UseVisualStyleBackColor = true;
            this.button_submit.Click += new System.EventHandler(this.button_submit_Click);
            // 
            // button_close
            // 
            this.button_close.Location = new System.Drawing.Point(673, 454);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(95, 30);
            this.button_close.TabIndex = 5;
            this.button_close.Text = "关闭";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // JobWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_close;
            this.ClientSize = new System.Drawing.Size(780, 496);
            this.Controls.Add(this.label_scene);
            this.Controls.Add(this.label_frames);
            this.Controls.Add(this.label_camera);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button_submit);
            this.Controls.Add(this.button_close);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JobWindow";
            this.ShowInTaskbar = false;
            this.Text = "任务详情";
            this.tabControl1.ResumeLayout(false);
            this.tabPage_exist.ResumeLayout(false);
            this.tabPage_lost.ResumeLayout(false);
            this.tabPage_upload.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_upload)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
