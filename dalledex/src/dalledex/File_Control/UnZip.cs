/*
 * Keeps one window per main window through the static MainWindow.UnZip_form: CreateFrom reuses it
 * while it is live, and FormClosed clears it. Every request posts query_user, taken from
 * mw.label2.Text, through HttpNetWork.post with MainWindow.client. The add and remove actions
 * count only the reply "ok" as success and then reload the list, so the grid always shows the
 * farm's list rather than a local edit. Adding builds the farm path from mw.user_root and the row
 * selected in mw.dataGridView3, and afterwards also reloads the main file list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dalledex.File_Control
{
    /// <summary>
    /// The user's unzip requests on the farm: lists them, adds the .zip selected in the main file
    /// grid and removes one. MainWindow.UnZip_form holds the open window.
    /// </summary>
    public class UnZip : Form
    {
        /// <summary>
        /// Supplies the user name (label2), the current farm folder (user_root) and the selected
        /// file row (dataGridView3). It must be set before refresh_list runs, since that method
        /// reads label2.
        /// </summary>
        private MainWindow mw;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn unzip_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn unzip_FilePath;
        private System.Windows.Forms.DataGridViewTextBoxColumn unzip_status;
        private System.Windows.Forms.DataGridViewTextBoxColumn unzip_LastRequestTime;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;

        /// <summary>
        /// Private, so windows are only made through CreateFrom.
        /// </summary>
        private UnZip(MainWindow mw)
        {
            InitializeComponent();
            this.mw = mw;
            refresh_list();
        }

        /// <summary>
        /// Returns the open unzip window, or a new one stored in MainWindow.UnZip_form.
        /// </summary>
        public static UnZip CreateFrom(MainWindow mw)
        {
            // The IsDisposed test keeps a disposed window from being returned even if the field
            // was not cleared.
            if (MainWindow.UnZip_form == null || MainWindow.UnZip_form.IsDisposed)
            {
                MainWindow.UnZip_form = new UnZip(mw);
            }
            return (UnZip)MainWindow.UnZip_form;
        }

        /// <summary>
        /// The grid is cleared only after the request and deserialization return, so an exception
        /// in either leaves the previous rows. Cells are addressed by the column Names set in
        /// InitializeComponent, so renaming a column breaks these lines.
        /// </summary>
        private void refresh_list()
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            list.Add(new KeyValuePair<string, string>("query_user", mw.label2.Text));
            string res = HttpNetWork.post(MainWindow.client, connect_address.GetZipList, list);
            List<DataTransfer.UnZip> zips = new List<DataTransfer.UnZip>();
            DeSerialize.Binary2string(res, ref zips);
            dataGridView1.Rows.Clear();
            foreach (DataTransfer.UnZip z in zips)
            {
                int r = dataGridView1.Rows.Add();
                dataGridView1.Rows[r].Cells["unzip_id"].Value = z.id;
                dataGridView1.Rows[r].Cells["unzip_FilePath"].Value = z.FilePath;
                dataGridView1.Rows[r].Cells["unzip_status"].Value = z.status;
                dataGridView1.Rows[r].Cells["unzip_LastRequestTime"].Value = z.LastRequestTime.ToString();
            }
        }

        /// <summary>
        /// Asks the farm to unpack the .zip file selected in the main file grid into its folder.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DataGridViewRow r = mw.dataGridView3.CurrentRow;
            // No current row gives an empty name and counts as a folder. A row with an empty
            // file_length cell is also taken as a folder, so the check below rejects both. The
            // extension test ignores case, so "A.ZIP" passes.
            string name = r == null || r.Cells["file_name"].Value == null ? "" : r.Cells["file_name"].Value.ToString();
            bool isfolder = r == null || r.Cells["file_length"].Value == null || string.IsNullOrEmpty(r.Cells["file_length"].Value.ToString());
            if (isfolder || !name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show("请先在文件列表中选择一个zip文件");
                return;
            }
            // Joins without doubling the separator at the root: "\" and "a.zip" give "\a.zip",
            // while "\proj" and "a.zip" give "\proj\a.zip".
            string path = mw.user_root.Text == "\\" ? mw.user_root.Text + name : mw.user_root.Text + "\\" + name;
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            list.Add(new KeyValuePair<string, string>("query_user", mw.label2.Text));
            list.Add(new KeyValuePair<string, string>("FilePath", path));
            string res = HttpNetWork.post(MainWindow.client, connect_address.AddZipList, list);
            if (res == "ok")
            {
                refresh_list();
                // Reloads the main file list for the same folder as well as this grid.
                mw.getfile(mw.user_root.Text, "false");
            }
            else
            {
                MessageBox.Show("添加解压失败");
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so SelectedRows[0] is the only selected row.
            if (dataGridView1.SelectedRows.Count == 0)
            {
                MessageBox.Show("请先选择一条解压记录");
                return;
            }
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            list.Add(new KeyValuePair<string, string>("query_user", mw.label2.Text));
            list.Add(new KeyValuePair<string, string>("id", dataGridView1.SelectedRows[0].Cells["unzip_id"].Value.ToString()));
            string res = HttpNetWork.post(MainWindow.client, connect_address.RemoveZipList, list);
            if (res == "ok")
            {
                refresh_list();
            }
            else
            {
                MessageBox.Show("删除失败");
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            refresh_list();
        }

        private void UnZip_FormClosed(object sender, FormClosedEventArgs e)
        {
            MainWindow.UnZip_form = null;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.unzip_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unzip_FilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unzip_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unzip_LastRequestTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(320, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "在文件列表中选中一个zip文件, 点击\"添加解压\"即可在云端解压";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.unzip_id,
            this.unzip_FilePath,
            this.unzip_status,
            this.unzip_LastRequestTime});
            this.dataGridView1.Location = new System.Drawing.Point(12, 42);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(620, 300);
            this.dataGridView1.TabIndex = 1;
            // 
            // unzip_id
            // 
            this.unzip_id.HeaderText = "编号";
            this.unzip_id.Name = "unzip_id";
            this.unzip_id.ReadOnly = true;
            this.unzip_id.Width = 60;
            // 
            // unzip_FilePath
            // 
            this.unzip_FilePath.HeaderText = "压缩文件";
            this.unzip_FilePath.Name = "unzip_FilePath";
            this.unzip_FilePath.ReadOnly = true;
            this.unzip_FilePath.Width = 300;
            // 
            // unzip_status
            // 
            this.unzip_status.HeaderText = "状态";
            this.unzip_status.Name = "unzip_status";
            this.unzip_status.ReadOnly = true;
            this.unzip_status.Width = 100;
            // 
            // unzip_LastRequestTime
            // 
            this.unzip_LastRequestTime.HeaderText = "请求时间";
            this.unzip_LastRequestTime.Name = "unzip_LastRequestTime";
            this.unzip_LastRequestTime.ReadOnly = true;
            this.unzip_LastRequestTime.Width = 150;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 352);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(87, 30);
            this.button1.TabIndex = 2;
            this.button1.Text = "添加解压";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(105, 352);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(87, 30);
            this.button2.TabIndex = 3;
            this.button2.Text = "删除记录";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(545, 352);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(87, 30);
            this.button3.TabIndex = 4;
            this.button3.Text = "刷新";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // UnZip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 394);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "UnZip";
            this.Text = "云端解压";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UnZip_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
