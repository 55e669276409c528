/*
 * Browses the farm's folders through GetFilelist and hands back one chosen path. Every listing
 * clears the grid and, when it has entries, takes current_root from the server's reply. path_of
 * builds each child path from that root, so double-click, up, root and select all depend on the
 * last listing that returned entries. The single static instance keeps current_root,
 * current_filter and test between uses, so the next caller starts from whatever the previous one
 * left until it lists again.
 */
using DataTransfer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dalledex.Submit
{
    /// <summary>
    /// Picker of a file or folder on the farm. One instance is reused by every caller; each
    /// caller shows one of button1..button6, reads the chosen farm path from test after
    /// DialogResult.OK and hides its button again.
    /// </summary>
    public class FileList_toSelect : Form
    {
        /// <summary>
        /// This is the only form instance; CreateFrom replaces it only once it has been disposed.
        /// </summary>
        private static FileList_toSelect instance = null;
        private MainWindow mw;
        /// <summary>
        /// "\\" is the farm root. The value is overwritten with fd.root after each listing that
        /// returns entries.
        /// </summary>
        private string current_root = "\\";
        /// <summary>
        /// The filter is remembered so that the up, root and double-click navigation keep applying
        /// it.
        /// </summary>
        private string current_filter = "";
        /// <summary>
        /// The farm path chosen with one of the select buttons, e.g. "\\uploader\\a.max".
        /// </summary>
        public string test = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label root_text;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn file_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn file_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn file_length;
        private System.Windows.Forms.DataGridViewTextBoxColumn file_time;
        private System.Windows.Forms.Button button_up;
        private System.Windows.Forms.Button button_root;
        private System.Windows.Forms.Button button_cancel;
        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.Button button3;
        public System.Windows.Forms.Button button4;
        public System.Windows.Forms.Button button5;
        public System.Windows.Forms.Button button6;

        private FileList_toSelect(MainWindow mw)
        {
            InitializeComponent();
            this.mw = mw;
        }

        /// <summary>
        /// Returns the picker, creating it when there is none yet or the last one was disposed.
        /// </summary>
        public static FileList_toSelect CreateFrom(MainWindow mw)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new FileList_toSelect(mw);
            }
            // mw is refreshed on every call, so query_user always comes from the latest caller's
            // label2.
            instance.mw = mw;
            return instance;
        }

        /// <summary>
        /// Lists a farm folder (its parent when needparent is "true"). A non-empty filter keeps
        /// only the files whose name ends with it; folders are always listed.
        /// </summary>
        public void getfile_selectFile(string user_query_path, string needparent, string filter)
        {
            // A null filter means no filtering.
            current_filter = filter ?? "";
            var list = new List<KeyValuePair<string, string>>();
            list.Add(new KeyValuePair<string, string>("user_query_path", user_query_path));
            list.Add(new KeyValuePair<string, string>("needparent", needparent));
            list.Add(new KeyValuePair<string, string>("query_user", mw.label2.Text));
            string res = HttpNetWork.post(MainWindow.client, connect_address.GetFilelist, list);
            fileData fd = new fileData();
            DeSerialize.Binary2string<fileData>(res, ref fd);
            // The grid is cleared before the null check, so an empty or unreadable reply shows an
            // empty grid while current_root and the root label keep their old values.
            dataGridView1.Rows.Clear();
            if (fd.fi == null)
            {
                return;
            }
            foreach (myFileinfo mf in fd.fi)
            {
                // With the filter ".max", "Scene.MAX" is kept because the comparison ignores case,
                // and "a.ms" is dropped. Folders are never filtered, so the user can still go into
                // them.
                if (mf.isFile && current_filter != "" && !mf.name.EndsWith(current_filter, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                int r = dataGridView1.Rows.Add();
                dataGridView1.Rows[r].Cells["file_type"].Value = mf.isFile ? "文件" : "文件夹";
                dataGridView1.Rows[r].Cells["file_name"].Value = mf.name;
                // Folders get a blank size cell.
                dataGridView1.Rows[r].Cells["file_length"].Value = mf.isFile ? mf.Length.ToString() : "";
                dataGridView1.Rows[r].Cells["file_time"].Value = mf.lastWriteTime.ToString();
            }
            // Clearing the selection means no row counts as chosen until the user clicks one.
            dataGridView1.ClearSelection();
            current_root = fd.root;
            root_text.Text = fd.root;
        }

        /// <summary>
        /// Farm path of a listed name: "\\" + "a" gives "\\a", "\\a" + "b" gives "\\a\\b".
        /// </summary>
        private string path_of(string name)
        {
            return current_root == "\\" ? current_root + name : current_root + "\\" + name;
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 when the click is on the column header.
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            // Only folder rows navigate. Double-clicking a file does nothing, so a select button
            // has to be used to choose it.
            if ((string)row.Cells["file_type"].Value == "文件夹")
            {
                getfile_selectFile(path_of((string)row.Cells["file_name"].Value), "false", current_filter);
            }
        }

        /// <summary>
        /// The grid selects its first row when it is shown; the user has to pick one instead.
        /// </summary>
        private void FileList_toSelect_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                dataGridView1.ClearSelection();
            }
        }

        private void button_up_Click(object sender, EventArgs e)
        {
            // The current root is sent with needparent "true", and the server returns the listing
            // it treats as the parent.
            getfile_selectFile(current_root, "true", current_filter);
        }

        private void button_root_Click(object sender, EventArgs e)
        {
            // The filter is kept when jumping back to the root.
            getfile_selectFile("\\", "false", current_filter);
        }

        /// <summary>
        /// Shared by button1..button6: the caller decides which field gets test.
        /// </summary>
        private void button_select_Click(object sender, EventArgs e)
        {
            // MultiSelect is false and FullRowSelect is on, so at most one row can be selected.
            if (dataGridView1.SelectedRows.Count == 0)
            {
                MessageBox.Show("请先选择一个文件或文件夹");
                return;
            }
            // Files and folders are accepted alike. The path is built from the root of the last
            // listing.
            test = path_of((string)dataGridView1.SelectedRows[0].Cells["file_name"].Value);
            // On a modally shown form, setting DialogResult closes it, so test is set first for
            // the caller to read.
            this.DialogResult = DialogResult.OK;
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            // test keeps the value from the last selection, so callers must check for
            // DialogResult.OK before reading it.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so only the base disposal runs.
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
            this.root_text = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.file_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.file_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.file_length = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.file_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_up = new System.Windows.Forms.Button();
            this.button_root = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "当前目录:";
            // 
            // root_text
            // 
            this.root_text.AutoSize = true;
            this.root_text.Location = new System.Drawing.Point(74, 15);
            this.root_text.Name = "root_text";
            this.root_text.Size = new System.Drawing.Size(12, 17);
            this.root_text.TabIndex = 1;
            this.root_text.Text = "\\";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.file_type,
            this.file_name,
            this.file_length,
            this.file_time});
            this.dataGridView1.Location = new System.Drawing.Point(12, 42);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(600, 360);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // file_type
            // 
            this.file_type.HeaderText = "类型";
            this.file_type.Name = "file_type";
            this.file_type.ReadOnly = true;
            this.file_type.Width = 70;
            // 
            // file_name
            // 
            this.file_name.HeaderText = "名称";
            this.file_name.Name = "file_name";
            this.file_name.ReadOnly = true;
            this.file_name.Width = 260;
            // 
            // file_length
            // 
            this.file_length.HeaderText = "大小";
            this.file_length.Name = "file_length";
            this.file_length.ReadOnly = true;
            this.file_length.Width = 100;
            // 
            // file_time
            // 
            this.file_time.HeaderText = "修改时间";
            this.file_time.Name = "file_time";
            this.file_time.ReadOnly = true;
            this.file_time.Width = 150;
            // 
            // button_up
            // 
            this.button_up.Location = new System.Drawing.Point(12, 412);
            this.button_up.Name = "button_up";
            this.button_up.Size = new System.Drawing.Size(87, 30);
            this.button_up.TabIndex = 3;
            this.button_up.Text = "上一级";
            this.button_up.UseVisualStyleBackColor = true;
            this.button_up.Click += new System.EventHandler(this.button_up_Click);
            // 
            // button_root
            // 
            this.button_root.Location = new System.Drawing.Point(105, 412);
            this.button_root.Name = "button_root";
            this.button_root.Size = new System.Drawing.Size(87, 30);
            this.button_root.TabIndex = 4;
            this.button_root.Text = "根目录";
            this.button_root.UseVisualStyleBackColor = true;
            this.button_root.Click += new System.EventHandler(this.button_root_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(525, 412);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(87, 30);
            this.button_cancel.TabIndex = 11;
            this.button_cancel.Text = "取消";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(432, 412);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(87, 30);
            this.button1.TabIndex = 5;
            this.button1.Text = "选择";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button_select_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(432, 412);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(87, 30);
            this.button2.TabIndex = 6;
            this.button2.Text = "选择";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button_select_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(432, 412);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(87, 30);
            this.button3.TabIndex = 7;
            this.button3.Text = "选择";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button_select_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(432, 412);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(87, 30);
            this.button4.TabIndex = 8;
            this.button4.Text = "选择";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            this.button4.Click += new System.EventHandler(this.button_select_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(432, 412);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(87, 30);
            this.button5.TabIndex = 9;
            this.button5.Text = "选择";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Visible = false;
            this.button5.Click += new System.EventHandler(this.button_select_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(432, 412);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(87, 30);
            this.button6.TabIndex = 10;
            this.button6.Text = "选择";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Visible = false;
            this.button6.Click += new System.EventHandler(this.button_select_Click);
            // 
            // FileList_toSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(624, 454);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.root_text);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button_up);
            this.Controls.Add(this.button_root);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button_cancel);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileList_toSelect";
            this.ShowInTaskbar = false;
            this.Text = "选择云端文件";
            this.VisibleChanged += new System.EventHandler(this.FileList_toSelect_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
