using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace dalledex
{
    partial class MainWindow
    {
        private void button8_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string fileName = openFileDialog1.FileNames[0];
            if (string.IsNullOrWhiteSpace(fileName) || string.IsNullOrWhiteSpace(listBox1.Text))
            {
                MessageBox.Show("请选择max版本号");
                return;
            }

            if (Path.GetExtension(fileName).ToLower() != ".max")
            {
                MessageBox.Show("请选择max文件");
                return;
            }

            DataTransfer.JobInfo jobInfo = new DataTransfer.JobInfo();
            jobInfo.JobProgress = "0%";
            jobInfo.JobStatus_text = "等待分析";
            jobInfo.JobType = "自动渲染";
            jobInfo.LastActiveTime = DateTime.Now;
            jobInfo.SoftWare = "3DMAX";
            jobInfo.jobinfo_details.SoftwareVersion = listBox1.Text;
            jobInfo.jobinfo_details.RenderFile = fileName;

            int rowIndex = dataGridView5.Rows.Add();
            DataGridViewRow row = dataGridView5.Rows[rowIndex];
            row.Cells["analysis_SoftwareVersion"].Value = listBox1.Text;
            row.Cells["analysis_File"].Value = fileName;
            row.Cells["analysis_Status"].Value = "等待分析";
            row.Cells["analysis_Countdown"].Value = TimeSpan.FromMinutes(Ana_TimeOutMin);
            row.Cells["analysis_Data"].Value = jobInfo;
            row.Cells["analysis_NotMiss_Sorce"].Value = "尚无结果";
            row.Cells["analysis_Property"].Value = "提交任务";
            dataGridView5.CurrentCell = row.Cells["analysis_File"];
            tabControl_top.SelectedTab = tabPage_submit;
        }

        private void button9_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string fileName = openFileDialog1.FileNames[0];
            if (string.IsNullOrWhiteSpace(fileName) || !File.Exists(fileName))
            {
                MessageBox.Show("请选择一个文件");
                return;
            }

            richTextBox1.Text = "文件将被上传到\\uploader路径下面,不要上传同名的文件。大文件将被自动分块上传。";

            bool alreadyListed = false;
            foreach (DataGridViewRow existingRow in gv_File.Rows)
            {
                if (existingRow.Cells[0].Value != null && existingRow.Cells[0].Value.ToString() == fileName)
                {
                    alreadyListed = true;
                }
            }

            if (alreadyListed)
            {
                return;
            }

            int rowIndex = gv_File.Rows.Add();
            FileInfo fileInfo = new FileInfo(fileName);
            gv_File.Rows[rowIndex].Cells[0].Value = fileName;
            gv_File.Rows[rowIndex].Cells[1].Value = " " + fileInfo.Length;
            gv_File.Rows[rowIndex].Cells[2].Value = " 等待上传";
            button27_Click(null, null);
            tabControl_top.SelectedTab = tabPage_forder;
            tabControl2.SelectedTab = tabPage3;
        }

        private void label18_Click(object sender, EventArgs e)
        {
            dalledex.Help.analysis_error helpForm = new dalledex.Help.analysis_error();
            helpForm.ShowDialog();
        }

        private void button10_Click(object sender, EventArgs e)
        {
            string chatUrl = "http://wpa.qq.com/msgrd?v=3&uin=" + ServerQQNum + "&site=qq&menu=yes";
            OpenLink(chatUrl);
        }

        /// <summary>
        /// Mono's grid deletes the selected row on the Delete key without raising UserDeletingRow,
        /// which would leave that row's analysis running; there the handler runs here first.
        /// </summary>
        private void dataGridView5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && dataGridView5.CurrentRow != null && Type.GetType("Mono.Runtime") != null)
            {
                dataGridView5_UserDeletingRow(sender, new DataGridViewRowCancelEventArgs(dataGridView5.CurrentRow));
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            this.button4 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button31 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.button49 = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.logpad = new System.Windows.Forms.Label();
            this.tabControl_top = new System.Windows.Forms.TabControl();
            this.tabPage_welcome = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.richTextBox3 = new System.Windows.Forms.RichTextBox();
            this.add_mail_text = new System.Windows.Forms.TextBox();
            this.button28 = new System.Windows.Forms.Button();
            this.button37 = new System.Windows.Forms.Button();
            this.button36 = new System.Windows.Forms.Button();
            this.tabPage_submit = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.button8 = new System.Windows.Forms.Button();
            this.label85 = new System.Windows.Forms.Label();
            this.button52 = new System.Windows.Forms.Button();
            this.button51 = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.dataGridView5 = new System.Windows.Forms.DataGridView();
            this.analysis_SoftwareVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.analysis_File = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.analysis_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.analysis_Countdown = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.analysis_NotMiss_Sorce = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.analysis_Property = new System.Windows.Forms.DataGridViewButtonColumn();
            this.warning = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.analysis_Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage_forder = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.button30 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button27 = new System.Windows.Forms.Button();
            this.button35 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gv_File = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.upload_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.button20 = new System.Windows.Forms.Button();
            this.button24 = new System.Windows.Forms.Button();
            this.button25 = new System.Windows.Forms.Button();
            this.button29 = new System.Windows.Forms.Button();
            this.button44 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button32 = new System.Windows.Forms.Button();
            this.button46 = new System.Windows.Forms.Button();
            this.button45 = new System.Windows.Forms.Button();
            this.button33 = new System.Windows.Forms.Button();
            this.button26 = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.user_root = new System.Windows.Forms.Label();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.file_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.file_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.file_length = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.last_change_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.user_map = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.label110 = new System.Windows.Forms.Label();
            this.listBox1_copy = new System.Windows.Forms.ListBox();
            this.label109 = new System.Windows.Forms.Label();
            this.listBox2_copy = new System.Windows.Forms.ListBox();
            this.label106 = new System.Windows.Forms.Label();
            this.comboBox10_copy = new System.Windows.Forms.ComboBox();
            this.label105 = new System.Windows.Forms.Label();
            this.textBox14_copy = new System.Windows.Forms.TextBox();
            this.button9_copy = new System.Windows.Forms.Button();
            this.label104 = new System.Windows.Forms.Label();
            this.textBox9_copy = new System.Windows.Forms.TextBox();
            this.button6_copy = new System.Windows.Forms.Button();
            this.label103 = new System.Windows.Forms.Label();
            this.comboBox1_copy = new System.Windows.Forms.ComboBox();
            this.label102 = new System.Windows.Forms.Label();
            this.textBox1_copy = new System.Windows.Forms.TextBox();
            this.checkBox1_copy = new System.Windows.Forms.CheckBox();
            this.label81_copy = new System.Windows.Forms.Label();
            this.textBox6_copy = new System.Windows.Forms.TextBox();
            this.textBox7_copy = new System.Windows.Forms.TextBox();
            this.textBox8_copy = new System.Windows.Forms.TextBox();
            this.label82_copy = new System.Windows.Forms.Label();
            this.label96_copy = new System.Windows.Forms.Label();
            this.label98_copy = new System.Windows.Forms.Label();
            this.radioButton1_copy = new System.Windows.Forms.RadioButton();
            this.radioButton2_copy = new System.Windows.Forms.RadioButton();
            this.radioButton3_copy = new System.Windows.Forms.RadioButton();
            this.checkBox5_copy = new System.Windows.Forms.CheckBox();
            this.checkBox6_copy = new System.Windows.Forms.CheckBox();
            this.label92_copy = new System.Windows.Forms.Label();
            this.comboBox6_copy = new System.Windows.Forms.ComboBox();
            this.comboBox8_copy = new System.Windows.Forms.ComboBox();
            this.label14_copy = new System.Windows.Forms.Label();
            this.textBox29_copy = new System.Windows.Forms.TextBox();
            this.button50_copy = new System.Windows.Forms.Button();
            this.label93_copy = new System.Windows.Forms.Label();
            this.comboBox7_copy = new System.Windows.Forms.ComboBox();
            this.label94_copy = new System.Windows.Forms.Label();
            this.comboBox9_copy = new System.Windows.Forms.ComboBox();
            this.textBox30_copy = new System.Windows.Forms.TextBox();
            this.button53_copy = new System.Windows.Forms.Button();
            this.label38 = new System.Windows.Forms.Label();
            this.textBox5_copy = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.textBox2_copy = new System.Windows.Forms.TextBox();
            this.button39_copy = new System.Windows.Forms.Button();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.label44 = new System.Windows.Forms.Label();
            this.listBox10 = new System.Windows.Forms.ListBox();
            this.label45 = new System.Windows.Forms.Label();
            this.listBox9 = new System.Windows.Forms.ListBox();
            this.label40 = new System.Windows.Forms.Label();
            this.textBox19 = new System.Windows.Forms.TextBox();
            this.button14 = new System.Windows.Forms.Button();
            this.label41 = new System.Windows.Forms.Label();
            this.textBox21 = new System.Windows.Forms.TextBox();
            this.button13 = new System.Windows.Forms.Button();
            this.label42 = new System.Windows.Forms.Label();
            this.textBox20 = new System.Windows.Forms.TextBox();
            this.button15 = new System.Windows.Forms.Button();
            this.label43 = new System.Windows.Forms.Label();
            this.textBox22 = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.checkBox1_copy2 = new System.Windows.Forms.CheckBox();
            this.label99 = new System.Windows.Forms.Label();
            this.textBox6_copy2 = new System.Windows.Forms.TextBox();
            this.textBox7_copy2 = new System.Windows.Forms.TextBox();
            this.textBox8_copy2 = new System.Windows.Forms.TextBox();
            this.button41 = new System.Windows.Forms.Button();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.label53 = new System.Windows.Forms.Label();
            this.listBox12 = new System.Windows.Forms.ListBox();
            this.label47 = new System.Windows.Forms.Label();
            this.textBox23 = new System.Windows.Forms.TextBox();
            this.button17 = new System.Windows.Forms.Button();
            this.label48 = new System.Windows.Forms.Label();
            this.textBox24 = new System.Windows.Forms.TextBox();
            this.button18 = new System.Windows.Forms.Button();
            this.label49 = new System.Windows.Forms.Label();
            this.textBox26 = new System.Windows.Forms.TextBox();
            this.checkBox1_copy3 = new System.Windows.Forms.CheckBox();
            this.label33 = new System.Windows.Forms.Label();
            this.textBox6_copy3 = new System.Windows.Forms.TextBox();
            this.textBox7_copy3 = new System.Windows.Forms.TextBox();
            this.textBox8_copy3 = new System.Windows.Forms.TextBox();
            this.button42 = new System.Windows.Forms.Button();
            this.tabPage_jobinfo = new System.Windows.Forms.TabPage();
            this.tabControl3 = new System.Windows.Forms.TabControl();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.button47 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoftWare = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Project_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.renderfile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Frame_Range = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jobStatus_txt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JobProgress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Demo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserOutputPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Fee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JobType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastActiveTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rowData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage13 = new System.Windows.Forms.TabPage();
            this.button21 = new System.Windows.Forms.Button();
            this.button34 = new System.Windows.Forms.Button();
            this.downloadGridView2 = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage17 = new System.Windows.Forms.TabPage();
            this.button48 = new System.Windows.Forms.Button();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.joblist2_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joblist2_SoftWare = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joblist2_Project_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joblist2_renderfile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joblist2_Frame_Range = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joblist2_JobStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joblist2_JobProgress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joblist2_UserOutputPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joblist2_Fee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joblist2_JobType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joblist2_LastActiveTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joblist2_remarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joblist2_rowData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog3 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog4 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.startUpload = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseUpload = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem50 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem51 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_redownload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolStripMenuItem55 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem52 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem53 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem54 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cloneJob = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_retager = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_reana = new System.Windows.Forms.ToolStripMenuItem();
            this.分析超时时间ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Timeout5 = new System.Windows.Forms.ToolStripMenuItem();
            this.Timeout10 = new System.Windows.Forms.ToolStripMenuItem();
            this.Timeout15 = new System.Windows.Forms.ToolStripMenuItem();
            this.Timeout20 = new System.Windows.Forms.ToolStripMenuItem();
            this.Timeout30 = new System.Windows.Forms.ToolStripMenuItem();
            this.Timeout60 = new System.Windows.Forms.ToolStripMenuItem();
            this.Timeout120 = new System.Windows.Forms.ToolStripMenuItem();
            this.Timeout300 = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl_top.SuspendLayout();
            this.tabPage_welcome.SuspendLayout();
            this.button10.SuspendLayout();
            this.tabPage_submit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView5)).BeginInit();
            this.tabPage_forder.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_File)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            this.tabPage6.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.tabPage10.SuspendLayout();
            this.tabPage_jobinfo.SuspendLayout();
            this.tabControl3.SuspendLayout();
            this.tabPage12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabPage13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.downloadGridView2)).BeginInit();
            this.tabPage17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(12, 10);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(80, 30);
            this.button4.TabIndex = 0;
            this.button4.Text = "登录";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(98, 10);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(80, 30);
            this.button2.TabIndex = 1;
            this.button2.Text = "注册";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button31
            // 
            this.button31.Location = new System.Drawing.Point(184, 10);
            this.button31.Name = "button31";
            this.button31.Size = new System.Drawing.Size(90, 30);
            this.button31.TabIndex = 2;
            this.button31.Text = "退出登录";
            this.button31.Click += new System.EventHandler(this.button31_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(290, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "";
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label19.Location = new System.Drawing.Point(1070, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(100, 17);
            this.label19.TabIndex = 4;
            this.label19.Text = "version1.0.0";
            // 
            // button49
            // 
            this.button49.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button49.Location = new System.Drawing.Point(1178, 10);
            this.button49.Name = "button49";
            this.button49.Size = new System.Drawing.Size(90, 30);
            this.button49.TabIndex = 5;
            this.button49.Text = "设置";
            this.button49.Click += new System.EventHandler(this.button49_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(12, 46);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(700, 60);
            this.richTextBox1.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(728, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 17);
            this.label5.TabIndex = 7;
            this.label5.Text = "当前上传:";
            // 
            // label60
            // 
            this.label60.Location = new System.Drawing.Point(802, 48);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(466, 17);
            this.label60.TabIndex = 8;
            this.label60.Text = "无";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(728, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 17);
            this.label7.TabIndex = 9;
            this.label7.Text = "刷新倒计时:";
            // 
            // label87
            // 
            this.label87.Location = new System.Drawing.Point(816, 68);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(80, 17);
            this.label87.TabIndex = 10;
            this.label87.Text = "";
            // 
            // logpad
            // 
            this.logpad.Location = new System.Drawing.Point(728, 88);
            this.logpad.Name = "logpad";
            this.logpad.Size = new System.Drawing.Size(540, 17);
            this.logpad.TabIndex = 11;
            this.logpad.Text = "";
            // 
            // tabControl_top
            // 
            this.tabControl_top.Controls.Add(this.tabPage_welcome);
            this.tabControl_top.Controls.Add(this.tabPage_submit);
            this.tabControl_top.Controls.Add(this.tabPage_forder);
            this.tabControl_top.Controls.Add(this.tabPage_jobinfo);
            this.tabControl_top.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_top.ImageList = this.imageList1;
            this.tabControl_top.Location = new System.Drawing.Point(0, 112);
            this.tabControl_top.Name = "tabControl_top";
            this.tabControl_top.Size = new System.Drawing.Size(1280, 688);
            this.tabControl_top.TabIndex = 12;
            // 
            // tabPage_welcome
            // 
            this.tabPage_welcome.Controls.Add(this.label9);
            this.tabPage_welcome.Controls.Add(this.label6);
            this.tabPage_welcome.Controls.Add(this.button1);
            this.tabPage_welcome.Controls.Add(this.button6);
            this.tabPage_welcome.Controls.Add(this.button7);
            this.tabPage_welcome.Controls.Add(this.button11);
            this.tabPage_welcome.Controls.Add(this.button10);
            this.tabPage_welcome.Controls.Add(this.label12);
            this.tabPage_welcome.Controls.Add(this.label8);
            this.tabPage_welcome.Controls.Add(this.button5);
            this.tabPage_welcome.Controls.Add(this.richTextBox3);
            this.tabPage_welcome.Controls.Add(this.add_mail_text);
            this.tabPage_welcome.Controls.Add(this.button28);
            this.tabPage_welcome.Controls.Add(this.button37);
            this.tabPage_welcome.Controls.Add(this.button36);
            this.tabPage_welcome.Location = new System.Drawing.Point(4, 27);
            this.tabPage_welcome.Name = "tabPage_welcome";
            this.tabPage_welcome.Size = new System.Drawing.Size(1272, 657);
            this.tabPage_welcome.TabIndex = 0;
            this.tabPage_welcome.Text = "首页";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(20, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "账户余额(元):";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(124, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 17);
            this.label6.TabIndex = 1;
            this.label6.Text = "0";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(220, 15);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 30);
            this.button1.TabIndex = 2;
            this.button1.Text = "充值";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(20, 95);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(120, 40);
            this.button6.TabIndex = 3;
            this.button6.Text = "文件管理";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(150, 95);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(120, 40);
            this.button7.TabIndex = 4;
            this.button7.Text = "人工提交";
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(280, 95);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(120, 40);
            this.button11.TabIndex = 5;
            this.button11.Text = "上传文件";
            this.button11.Click += new System.EventHandler(this.button43_Click);
            // 
            // button10
            // 
            this.button10.Controls.Add(this.label21);
            this.button10.Controls.Add(this.label20);
            this.button10.Location = new System.Drawing.Point(20, 185);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(200, 160);
            this.button10.TabIndex = 6;
            this.button10.Text = "在线咨询";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // label21
            // 
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(44, 18);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(110, 17);
            this.label21.TabIndex = 0;
            this.label21.Text = "24小时在线客服";
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(27, 115);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(110, 17);
            this.label20.TabIndex = 1;
            this.label20.Text = "点击发起QQ会话";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(240, 190);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 17);
            this.label12.TabIndex = 7;
            this.label12.Text = "客服电话:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(314, 190);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 17);
            this.label8.TabIndex = 8;
            this.label8.Text = "";
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(240, 220);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(100, 30);
            this.button5.TabIndex = 9;
            this.button5.Text = "在线客服";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // richTextBox3
            // 
            this.richTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox3.Location = new System.Drawing.Point(460, 45);
            this.richTextBox3.Name = "richTextBox3";
            this.richTextBox3.ReadOnly = true;
            this.richTextBox3.Size = new System.Drawing.Size(790, 440);
            this.richTextBox3.TabIndex = 10;
            // 
            // add_mail_text
            // 
            this.add_mail_text.Location = new System.Drawing.Point(460, 495);
            this.add_mail_text.Multiline = true;
            this.add_mail_text.Name = "add_mail_text";
            this.add_mail_text.Size = new System.Drawing.Size(600, 60);
            this.add_mail_text.TabIndex = 11;
            // 
            // button28
            // 
            this.button28.Location = new System.Drawing.Point(1070, 495);
            this.button28.Name = "button28";
            this.button28.Size = new System.Drawing.Size(85, 30);
            this.button28.TabIndex = 12;
            this.button28.Text = "留言";
            this.button28.Click += new System.EventHandler(this.button28_Click);
            // 
            // button37
            // 
            this.button37.Location = new System.Drawing.Point(1165, 495);
            this.button37.Name = "button37";
            this.button37.Size = new System.Drawing.Size(85, 30);
            this.button37.TabIndex = 13;
            this.button37.Text = "查看留言";
            this.button37.Click += new System.EventHandler(this.button37_Click);
            // 
            // button36
            // 
            this.button36.Location = new System.Drawing.Point(1070, 530);
            this.button36.Name = "button36";
            this.button36.Size = new System.Drawing.Size(180, 30);
            this.button36.TabIndex = 14;
            this.button36.Text = "在线客服";
            this.button36.Click += new System.EventHandler(this.button36_Click);
            // 
            // tabPage_submit
            // 
            this.tabPage_submit.Controls.Add(this.label15);
            this.tabPage_submit.Controls.Add(this.listBox1);
            this.tabPage_submit.Controls.Add(this.button8);
            this.tabPage_submit.Controls.Add(this.label85);
            this.tabPage_submit.Controls.Add(this.button52);
            this.tabPage_submit.Controls.Add(this.button51);
            this.tabPage_submit.Controls.Add(this.label18);
            this.tabPage_submit.Controls.Add(this.dataGridView5);
            this.tabPage_submit.Location = new System.Drawing.Point(4, 27);
            this.tabPage_submit.Name = "tabPage_submit";
            this.tabPage_submit.Size = new System.Drawing.Size(1272, 657);
            this.tabPage_submit.TabIndex = 1;
            this.tabPage_submit.Text = "自动分析提交";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(12, 12);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(81, 17);
            this.label15.TabIndex = 0;
            this.label15.Text = "3dsMax版本:";
            // 
            // listBox1
            // 
            this.listBox1.Items.AddRange(new object[] {
            "3dmax2009",
            "3dmax2010",
            "3dmax2011",
            "3dmax2012",
            "3dmax2013",
            "3dmax2014",
            "3dmax2015",
            "3dmax2016",
            "3dmax2017",
            "3dmax2018"});
            this.listBox1.Location = new System.Drawing.Point(12, 34);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(130, 174);
            this.listBox1.TabIndex = 1;
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(160, 34);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(100, 30);
            this.button8.TabIndex = 2;
            this.button8.Text = "添加场景";
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // label85
            // 
            this.label85.AllowDrop = true;
            this.label85.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label85.Location = new System.Drawing.Point(160, 74);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(300, 134);
            this.label85.TabIndex = 3;
            this.label85.Text = "拖动max场景到这里";
            this.label85.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label85.DragEnter += new System.Windows.Forms.DragEventHandler(this.label85_DragEnter);
            this.label85.DragDrop += new System.Windows.Forms.DragEventHandler(this.label85_DragDrop);
            // 
            // button52
            // 
            this.button52.Location = new System.Drawing.Point(480, 34);
            this.button52.Name = "button52";
            this.button52.Size = new System.Drawing.Size(100, 30);
            this.button52.TabIndex = 4;
            this.button52.Text = "开始分析";
            this.button52.Click += new System.EventHandler(this.button52_Click);
            // 
            // button51
            // 
            this.button51.Enabled = false;
            this.button51.Location = new System.Drawing.Point(480, 74);
            this.button51.Name = "button51";
            this.button51.Size = new System.Drawing.Size(100, 30);
            this.button51.TabIndex = 5;
            this.button51.Text = "停止分析";
            this.button51.Click += new System.EventHandler(this.button51_Click);
            // 
            // label18
            // 
            this.label18.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label18.ForeColor = System.Drawing.Color.Blue;
            this.label18.Location = new System.Drawing.Point(480, 118);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(80, 17);
            this.label18.TabIndex = 6;
            this.label18.Text = "分析出错?";
            this.label18.Click += new System.EventHandler(this.label18_Click);
            // 
            // dataGridView5
            // 
            this.dataGridView5.AllowUserToAddRows = false;
            this.dataGridView5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView5.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.analysis_SoftwareVersion,
            this.analysis_File,
            this.analysis_Status,
            this.analysis_Countdown,
            this.analysis_NotMiss_Sorce,
            this.analysis_Property,
            this.warning,
            this.analysis_Data});
            this.dataGridView5.Location = new System.Drawing.Point(12, 220);
            this.dataGridView5.MultiSelect = false;
            this.dataGridView5.Name = "dataGridView5";
            this.dataGridView5.ReadOnly = true;
            this.dataGridView5.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView5.Size = new System.Drawing.Size(1248, 430);
            this.dataGridView5.TabIndex = 7;
            this.dataGridView5.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView5_CellContentClick);
            this.dataGridView5.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView5_CellMouseClick);
            this.dataGridView5.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView5_UserDeletingRow);
            this.dataGridView5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView5_KeyDown);
            // 
            // analysis_SoftwareVersion
            // 
            this.analysis_SoftwareVersion.HeaderText = "版本";
            this.analysis_SoftwareVersion.Name = "analysis_SoftwareVersion";
            // 
            // analysis_File
            // 
            this.analysis_File.HeaderText = "场景文件";
            this.analysis_File.Name = "analysis_File";
            this.analysis_File.Width = 420;
            // 
            // analysis_Status
            // 
            this.analysis_Status.HeaderText = "状态";
            this.analysis_Status.Name = "analysis_Status";
            this.analysis_Status.Width = 200;
            // 
            // analysis_Countdown
            // 
            this.analysis_Countdown.HeaderText = "分析倒计时";
            this.analysis_Countdown.Name = "analysis_Countdown";
            // 
            // analysis_NotMiss_Sorce
            // 
            this.analysis_NotMiss_Sorce.HeaderText = "贴图(找到/总数)";
            this.analysis_NotMiss_Sorce.Name = "analysis_NotMiss_Sorce";
            this.analysis_NotMiss_Sorce.Width = 120;
            // 
            // analysis_Property
            // 
            this.analysis_Property.HeaderText = "详情/提交";
            this.analysis_Property.Name = "analysis_Property";
            this.analysis_Property.Text = "提交任务";
            this.analysis_Property.Width = 90;
            // 
            // warning
            // 
            this.warning.HeaderText = "警告";
            this.warning.Name = "warning";
            this.warning.Width = 180;
            // 
            // analysis_Data
            // 
            this.analysis_Data.Name = "analysis_Data";
            this.analysis_Data.Visible = false;
            // 
            // tabPage_forder
            // 
            this.tabPage_forder.Controls.Add(this.tabControl2);
            this.tabPage_forder.Location = new System.Drawing.Point(4, 27);
            this.tabPage_forder.Name = "tabPage_forder";
            this.tabPage_forder.Size = new System.Drawing.Size(1272, 657);
            this.tabPage_forder.TabIndex = 2;
            this.tabPage_forder.Text = "文件";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Controls.Add(this.tabPage9);
            this.tabControl2.Controls.Add(this.tabPage10);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.Size = new System.Drawing.Size(1272, 657);
            this.tabControl2.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.button30);
            this.tabPage3.Controls.Add(this.button9);
            this.tabPage3.Controls.Add(this.button27);
            this.tabPage3.Controls.Add(this.button35);
            this.tabPage3.Controls.Add(this.label3);
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Location = new System.Drawing.Point(4, 26);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1264, 627);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "上传文件";
            this.tabPage3.Enter += new System.EventHandler(this.tabPage3_Enter);
            this.tabPage3.Leave += new System.EventHandler(this.tabPage3_Leave);
            // 
            // button30
            // 
            this.button30.Location = new System.Drawing.Point(8, 10);
            this.button30.Name = "button30";
            this.button30.Size = new System.Drawing.Size(95, 30);
            this.button30.TabIndex = 0;
            this.button30.Text = "添加文件";
            this.button30.Click += new System.EventHandler(this.button30_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(110, 10);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(95, 30);
            this.button9.TabIndex = 1;
            this.button9.Text = "添加并上传";
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button27
            // 
            this.button27.Location = new System.Drawing.Point(212, 10);
            this.button27.Name = "button27";
            this.button27.Size = new System.Drawing.Size(95, 30);
            this.button27.TabIndex = 2;
            this.button27.Text = "开始上传";
            this.button27.Click += new System.EventHandler(this.button27_Click);
            // 
            // button35
            // 
            this.button35.Enabled = false;
            this.button35.Location = new System.Drawing.Point(314, 10);
            this.button35.Name = "button35";
            this.button35.Size = new System.Drawing.Size(95, 30);
            this.button35.TabIndex = 3;
            this.button35.Text = "暂停上传";
            this.button35.Click += new System.EventHandler(this.button35_Click);
            // 
            // label3
            // 
            this.label3.AllowDrop = true;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(430, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(420, 38);
            this.label3.TabIndex = 4;
            this.label3.Text = "拖动文件到这里上传 (上传到农场的\\uploader目录)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.DragEnter += new System.Windows.Forms.DragEventHandler(this.label3_DragEnter);
            this.label3.DragDrop += new System.Windows.Forms.DragEventHandler(this.label3_DragDrop);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gv_File);
            this.groupBox2.AllowDrop = true;
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Location = new System.Drawing.Point(8, 52);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1248, 568);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.Text = "上传列表 (可把文件拖到这里)";
            this.groupBox2.DragEnter += new System.Windows.Forms.DragEventHandler(this.groupBox1_DragEnter);
            this.groupBox2.DragDrop += new System.Windows.Forms.DragEventHandler(this.label3_DragDrop);
            // 
            // gv_File
            // 
            this.gv_File.AllowUserToAddRows = false;
            this.gv_File.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gv_File.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.Column1,
            this.upload_status});
            this.gv_File.Location = new System.Drawing.Point(8, 24);
            this.gv_File.MultiSelect = false;
            this.gv_File.Name = "gv_File";
            this.gv_File.ReadOnly = true;
            this.gv_File.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gv_File.Size = new System.Drawing.Size(1232, 536);
            this.gv_File.TabIndex = 0;
            this.gv_File.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.gv_File_RowsRemoved);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "文件";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 700;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "大小";
            this.Column1.Name = "Column1";
            // 
            // upload_status
            // 
            this.upload_status.HeaderText = "状态";
            this.upload_status.Name = "upload_status";
            this.upload_status.Width = 250;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.button20);
            this.tabPage4.Controls.Add(this.button24);
            this.tabPage4.Controls.Add(this.button25);
            this.tabPage4.Controls.Add(this.button29);
            this.tabPage4.Controls.Add(this.button44);
            this.tabPage4.Controls.Add(this.button3);
            this.tabPage4.Controls.Add(this.button32);
            this.tabPage4.Controls.Add(this.button46);
            this.tabPage4.Controls.Add(this.button45);
            this.tabPage4.Controls.Add(this.button33);
            this.tabPage4.Controls.Add(this.button26);
            this.tabPage4.Controls.Add(this.label16);
            this.tabPage4.Controls.Add(this.user_root);
            this.tabPage4.Controls.Add(this.dataGridView3);
            this.tabPage4.Location = new System.Drawing.Point(4, 26);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1264, 627);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "文件管理";
            // 
            // button20
            // 
            this.button20.Location = new System.Drawing.Point(8, 8);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(80, 30);
            this.button20.TabIndex = 0;
            this.button20.Text = "根目录";
            this.button20.Click += new System.EventHandler(this.button20_Click);
            // 
            // button24
            // 
            this.button24.Location = new System.Drawing.Point(94, 8);
            this.button24.Name = "button24";
            this.button24.Size = new System.Drawing.Size(80, 30);
            this.button24.TabIndex = 1;
            this.button24.Text = "上一级";
            this.button24.Click += new System.EventHandler(this.button24_Click);
            // 
            // button25
            // 
            this.button25.Location = new System.Drawing.Point(180, 8);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(80, 30);
            this.button25.TabIndex = 2;
            this.button25.Text = "刷新";
            this.button25.Click += new System.EventHandler(this.button25_Click);
            // 
            // button29
            // 
            this.button29.Location = new System.Drawing.Point(266, 8);
            this.button29.Name = "button29";
            this.button29.Size = new System.Drawing.Size(95, 30);
            this.button29.TabIndex = 3;
            this.button29.Text = "新建文件夹";
            this.button29.Click += new System.EventHandler(this.button29_Click);
            // 
            // button44
            // 
            this.button44.Location = new System.Drawing.Point(367, 8);
            this.button44.Name = "button44";
            this.button44.Size = new System.Drawing.Size(80, 30);
            this.button44.TabIndex = 4;
            this.button44.Text = "重命名";
            this.button44.Click += new System.EventHandler(this.button44_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(453, 8);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(80, 30);
            this.button3.TabIndex = 5;
            this.button3.Text = "删除";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button32
            // 
            this.button32.Location = new System.Drawing.Point(539, 8);
            this.button32.Name = "button32";
            this.button32.Size = new System.Drawing.Size(80, 30);
            this.button32.TabIndex = 6;
            this.button32.Text = "移动";
            this.button32.Click += new System.EventHandler(this.button32_Click);
            // 
            // button46
            // 
            this.button46.Location = new System.Drawing.Point(625, 8);
            this.button46.Name = "button46";
            this.button46.Size = new System.Drawing.Size(150, 30);
            this.button46.TabIndex = 7;
            this.button46.Text = "移动所选到当前目录";
            this.button46.Visible = false;
            this.button46.Click += new System.EventHandler(this.button46_Click);
            // 
            // button45
            // 
            this.button45.Location = new System.Drawing.Point(781, 8);
            this.button45.Name = "button45";
            this.button45.Size = new System.Drawing.Size(90, 30);
            this.button45.TabIndex = 8;
            this.button45.Text = "取消移动";
            this.button45.Visible = false;
            this.button45.Click += new System.EventHandler(this.button45_Click);
            // 
            // button33
            // 
            this.button33.Location = new System.Drawing.Point(877, 8);
            this.button33.Name = "button33";
            this.button33.Size = new System.Drawing.Size(90, 30);
            this.button33.TabIndex = 9;
            this.button33.Text = "映射盘符";
            this.button33.Click += new System.EventHandler(this.button33_Click);
            // 
            // button26
            // 
            this.button26.Location = new System.Drawing.Point(973, 8);
            this.button26.Name = "button26";
            this.button26.Size = new System.Drawing.Size(80, 30);
            this.button26.TabIndex = 10;
            this.button26.Text = "解压";
            this.button26.Click += new System.EventHandler(this.button26_Click);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(72, 17);
            this.label16.TabIndex = 11;
            this.label16.Text = "当前目录:";
            // 
            // user_root
            // 
            this.user_root.Location = new System.Drawing.Point(82, 48);
            this.user_root.Name = "user_root";
            this.user_root.Size = new System.Drawing.Size(900, 17);
            this.user_root.TabIndex = 12;
            this.user_root.Text = "\\";
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.file_type,
            this.file_name,
            this.file_length,
            this.last_change_time,
            this.user_map});
            this.dataGridView3.Location = new System.Drawing.Point(8, 72);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.ReadOnly = true;
            this.dataGridView3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView3.Size = new System.Drawing.Size(1248, 548);
            this.dataGridView3.TabIndex = 13;
            this.dataGridView3.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView3_CellMouseDoubleClick);
            // 
            // file_type
            // 
            this.file_type.HeaderText = "";
            this.file_type.Name = "file_type";
            this.file_type.Width = 30;
            // 
            // file_name
            // 
            this.file_name.HeaderText = "名称";
            this.file_name.Name = "file_name";
            this.file_name.Width = 500;
            // 
            // file_length
            // 
            this.file_length.HeaderText = "大小";
            this.file_length.Name = "file_length";
            // 
            // last_change_time
            // 
            this.last_change_time.HeaderText = "修改时间";
            this.last_change_time.Name = "last_change_time";
            this.last_change_time.Width = 200;
            // 
            // user_map
            // 
            this.user_map.HeaderText = "映射盘符";
            this.user_map.Name = "user_map";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.label110);
            this.tabPage6.Controls.Add(this.listBox1_copy);
            this.tabPage6.Controls.Add(this.label109);
            this.tabPage6.Controls.Add(this.listBox2_copy);
            this.tabPage6.Controls.Add(this.label106);
            this.tabPage6.Controls.Add(this.comboBox10_copy);
            this.tabPage6.Controls.Add(this.label105);
            this.tabPage6.Controls.Add(this.textBox14_copy);
            this.tabPage6.Controls.Add(this.button9_copy);
            this.tabPage6.Controls.Add(this.label104);
            this.tabPage6.Controls.Add(this.textBox9_copy);
            this.tabPage6.Controls.Add(this.button6_copy);
            this.tabPage6.Controls.Add(this.label103);
            this.tabPage6.Controls.Add(this.comboBox1_copy);
            this.tabPage6.Controls.Add(this.label102);
            this.tabPage6.Controls.Add(this.textBox1_copy);
            this.tabPage6.Controls.Add(this.checkBox1_copy);
            this.tabPage6.Controls.Add(this.label81_copy);
            this.tabPage6.Controls.Add(this.textBox6_copy);
            this.tabPage6.Controls.Add(this.textBox7_copy);
            this.tabPage6.Controls.Add(this.textBox8_copy);
            this.tabPage6.Controls.Add(this.label82_copy);
            this.tabPage6.Controls.Add(this.label96_copy);
            this.tabPage6.Controls.Add(this.label98_copy);
            this.tabPage6.Controls.Add(this.radioButton1_copy);
            this.tabPage6.Controls.Add(this.radioButton2_copy);
            this.tabPage6.Controls.Add(this.radioButton3_copy);
            this.tabPage6.Controls.Add(this.checkBox5_copy);
            this.tabPage6.Controls.Add(this.checkBox6_copy);
            this.tabPage6.Controls.Add(this.label92_copy);
            this.tabPage6.Controls.Add(this.comboBox6_copy);
            this.tabPage6.Controls.Add(this.comboBox8_copy);
            this.tabPage6.Controls.Add(this.label14_copy);
            this.tabPage6.Controls.Add(this.textBox29_copy);
            this.tabPage6.Controls.Add(this.button50_copy);
            this.tabPage6.Controls.Add(this.label93_copy);
            this.tabPage6.Controls.Add(this.comboBox7_copy);
            this.tabPage6.Controls.Add(this.label94_copy);
            this.tabPage6.Controls.Add(this.comboBox9_copy);
            this.tabPage6.Controls.Add(this.textBox30_copy);
            this.tabPage6.Controls.Add(this.button53_copy);
            this.tabPage6.Controls.Add(this.label38);
            this.tabPage6.Controls.Add(this.textBox5_copy);
            this.tabPage6.Controls.Add(this.label39);
            this.tabPage6.Controls.Add(this.textBox2_copy);
            this.tabPage6.Controls.Add(this.button39_copy);
            this.tabPage6.Location = new System.Drawing.Point(4, 26);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(1264, 627);
            this.tabPage6.TabIndex = 2;
            this.tabPage6.Text = "3dsMax提交(渲染设置)";
            // 
            // label110
            // 
            this.label110.Location = new System.Drawing.Point(12, 10);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(74, 17);
            this.label110.TabIndex = 0;
            this.label110.Text = "3dsMax版本";
            // 
            // listBox1_copy
            // 
            this.listBox1_copy.Items.AddRange(new object[] {
            "3dmax2009",
            "3dmax2010",
            "3dmax2011",
            "3dmax2012",
            "3dmax2013",
            "3dmax2014",
            "3dmax2015",
            "3dmax2016",
            "3dmax2017",
            "3dmax2018"});
            this.listBox1_copy.Location = new System.Drawing.Point(12, 32);
            this.listBox1_copy.Name = "listBox1_copy";
            this.listBox1_copy.Size = new System.Drawing.Size(130, 174);
            this.listBox1_copy.TabIndex = 1;
            // 
            // label109
            // 
            this.label109.Location = new System.Drawing.Point(160, 10);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(102, 17);
            this.label109.TabIndex = 2;
            this.label109.Text = "渲染器(可多选)";
            // 
            // listBox2_copy
            // 
            this.listBox2_copy.Items.AddRange(new object[] {
            "vray",
            "corona",
            "scanline",
            "mentalray"});
            this.listBox2_copy.Location = new System.Drawing.Point(160, 32);
            this.listBox2_copy.Name = "listBox2_copy";
            this.listBox2_copy.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBox2_copy.Size = new System.Drawing.Size(130, 89);
            this.listBox2_copy.TabIndex = 3;
            // 
            // label106
            // 
            this.label106.Location = new System.Drawing.Point(320, 13);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(96, 17);
            this.label106.TabIndex = 4;
            this.label106.Text = "渲染类型";
            // 
            // comboBox10_copy
            // 
            this.comboBox10_copy.Items.AddRange(new object[] {
            "动画序列",
            "效果图"});
            this.comboBox10_copy.Location = new System.Drawing.Point(420, 10);
            this.comboBox10_copy.Name = "comboBox10_copy";
            this.comboBox10_copy.Size = new System.Drawing.Size(200, 25);
            this.comboBox10_copy.TabIndex = 5;
            this.comboBox10_copy.TextChanged += new System.EventHandler(this.comboBox10_copy_TextChanged);
            // 
            // label105
            // 
            this.label105.Location = new System.Drawing.Point(320, 48);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(96, 17);
            this.label105.TabIndex = 6;
            this.label105.Text = "场景(农场)";
            // 
            // textBox14_copy
            // 
            this.textBox14_copy.Location = new System.Drawing.Point(420, 45);
            this.textBox14_copy.Name = "textBox14_copy";
            this.textBox14_copy.Size = new System.Drawing.Size(500, 23);
            this.textBox14_copy.TabIndex = 7;
            // 
            // button9_copy
            // 
            this.button9_copy.Location = new System.Drawing.Point(930, 42);
            this.button9_copy.Name = "button9_copy";
            this.button9_copy.Size = new System.Drawing.Size(80, 30);
            this.button9_copy.TabIndex = 8;
            this.button9_copy.Text = "选择...";
            this.button9_copy.Click += new System.EventHandler(this.button9_copy_Click);
            // 
            // label104
            // 
            this.label104.Location = new System.Drawing.Point(320, 83);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(96, 17);
            this.label104.TabIndex = 9;
            this.label104.Text = "输出目录";
            // 
            // textBox9_copy
            // 
            this.textBox9_copy.Location = new System.Drawing.Point(420, 80);
            this.textBox9_copy.Name = "textBox9_copy";
            this.textBox9_copy.Size = new System.Drawing.Size(500, 23);
            this.textBox9_copy.TabIndex = 10;
            // 
            // button6_copy
            // 
            this.button6_copy.Location = new System.Drawing.Point(930, 77);
            this.button6_copy.Name = "button6_copy";
            this.button6_copy.Size = new System.Drawing.Size(80, 30);
            this.button6_copy.TabIndex = 11;
            this.button6_copy.Text = "浏览...";
            this.button6_copy.Click += new System.EventHandler(this.button6_copy_Click);
            // 
            // label103
            // 
            this.label103.Location = new System.Drawing.Point(320, 118);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(96, 17);
            this.label103.TabIndex = 12;
            this.label103.Text = "项目名称";
            // 
            // comboBox1_copy
            // 
            this.comboBox1_copy.Location = new System.Drawing.Point(420, 115);
            this.comboBox1_copy.Name = "comboBox1_copy";
            this.comboBox1_copy.Size = new System.Drawing.Size(300, 25);
            this.comboBox1_copy.TabIndex = 13;
            // 
            // label102
            // 
            this.label102.Location = new System.Drawing.Point(320, 153);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(96, 17);
            this.label102.TabIndex = 14;
            this.label102.Text = "渲染帧数";
            // 
            // textBox1_copy
            // 
            this.textBox1_copy.Location = new System.Drawing.Point(420, 150);
            this.textBox1_copy.Name = "textBox1_copy";
            this.textBox1_copy.Size = new System.Drawing.Size(300, 23);
            this.textBox1_copy.TabIndex = 15;
            this.textBox1_copy.TextChanged += new System.EventHandler(this.textBox1_copy_TextChanged);
            this.textBox1_copy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_copy_KeyPress);
            // 
            // checkBox1_copy
            // 
            this.checkBox1_copy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1_copy.Checked = true;
            this.checkBox1_copy.Location = new System.Drawing.Point(420, 185);
            this.checkBox1_copy.Name = "checkBox1_copy";
            this.checkBox1_copy.Size = new System.Drawing.Size(90, 21);
            this.checkBox1_copy.TabIndex = 16;
            this.checkBox1_copy.Text = "渲染小样";
            this.checkBox1_copy.Click += new System.EventHandler(this.checkBox1_copy_Click);
            // 
            // label81_copy
            // 
            this.label81_copy.Location = new System.Drawing.Point(520, 187);
            this.label81_copy.Name = "label81_copy";
            this.label81_copy.Size = new System.Drawing.Size(67, 17);
            this.label81_copy.TabIndex = 17;
            this.label81_copy.Text = "小样帧号:";
            // 
            // textBox6_copy
            // 
            this.textBox6_copy.Location = new System.Drawing.Point(590, 185);
            this.textBox6_copy.Name = "textBox6_copy";
            this.textBox6_copy.Size = new System.Drawing.Size(50, 23);
            this.textBox6_copy.TabIndex = 18;
            this.textBox6_copy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_copy_KeyPress);
            // 
            // textBox7_copy
            // 
            this.textBox7_copy.Location = new System.Drawing.Point(648, 185);
            this.textBox7_copy.Name = "textBox7_copy";
            this.textBox7_copy.Size = new System.Drawing.Size(50, 23);
            this.textBox7_copy.TabIndex = 19;
            this.textBox7_copy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_copy_KeyPress);
            // 
            // textBox8_copy
            // 
            this.textBox8_copy.Location = new System.Drawing.Point(706, 185);
            this.textBox8_copy.Name = "textBox8_copy";
            this.textBox8_copy.Size = new System.Drawing.Size(50, 23);
            this.textBox8_copy.TabIndex = 20;
            this.textBox8_copy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_copy_KeyPress);
            // 
            // label82_copy
            // 
            this.label82_copy.Location = new System.Drawing.Point(768, 187);
            this.label82_copy.Name = "label82_copy";
            this.label82_copy.Size = new System.Drawing.Size(95, 17);
            this.label82_copy.TabIndex = 21;
            this.label82_copy.Text = "(填1-3个帧号)";
            // 
            // label96_copy
            // 
            this.label96_copy.Location = new System.Drawing.Point(520, 187);
            this.label96_copy.Name = "label96_copy";
            this.label96_copy.Size = new System.Drawing.Size(300, 17);
            this.label96_copy.TabIndex = 22;
            this.label96_copy.Text = "效果图小样按下面的比例缩小整图渲染";
            this.label96_copy.Visible = false;
            // 
            // label98_copy
            // 
            this.label98_copy.Location = new System.Drawing.Point(320, 223);
            this.label98_copy.Name = "label98_copy";
            this.label98_copy.Size = new System.Drawing.Size(96, 17);
            this.label98_copy.TabIndex = 23;
            this.label98_copy.Text = "光子图/小样比例";
            this.label98_copy.Visible = false;
            // 
            // radioButton1_copy
            // 
            this.radioButton1_copy.Enabled = false;
            this.radioButton1_copy.Location = new System.Drawing.Point(420, 221);
            this.radioButton1_copy.Name = "radioButton1_copy";
            this.radioButton1_copy.Size = new System.Drawing.Size(62, 21);
            this.radioButton1_copy.TabIndex = 24;
            this.radioButton1_copy.Text = "0.25";
            // 
            // radioButton2_copy
            // 
            this.radioButton2_copy.Enabled = false;
            this.radioButton2_copy.Location = new System.Drawing.Point(490, 221);
            this.radioButton2_copy.Name = "radioButton2_copy";
            this.radioButton2_copy.Size = new System.Drawing.Size(62, 21);
            this.radioButton2_copy.TabIndex = 25;
            this.radioButton2_copy.Text = "0.5";
            // 
            // radioButton3_copy
            // 
            this.radioButton3_copy.Enabled = false;
            this.radioButton3_copy.Location = new System.Drawing.Point(560, 221);
            this.radioButton3_copy.Name = "radioButton3_copy";
            this.radioButton3_copy.Size = new System.Drawing.Size(62, 21);
            this.radioButton3_copy.TabIndex = 26;
            this.radioButton3_copy.Text = "1";
            // 
            // checkBox5_copy
            // 
            this.checkBox5_copy.Location = new System.Drawing.Point(320, 262);
            this.checkBox5_copy.Name = "checkBox5_copy";
            this.checkBox5_copy.Size = new System.Drawing.Size(60, 21);
            this.checkBox5_copy.TabIndex = 27;
            this.checkBox5_copy.Text = "GI";
            this.checkBox5_copy.CheckedChanged += new System.EventHandler(this.checkBox5_copy_CheckedChanged);
            // 
            // checkBox6_copy
            // 
            this.checkBox6_copy.Location = new System.Drawing.Point(390, 262);
            this.checkBox6_copy.Name = "checkBox6_copy";
            this.checkBox6_copy.Size = new System.Drawing.Size(70, 21);
            this.checkBox6_copy.TabIndex = 28;
            this.checkBox6_copy.Text = "Vray";
            this.checkBox6_copy.CheckedChanged += new System.EventHandler(this.checkBox6_copy_CheckedChanged);
            // 
            // label92_copy
            // 
            this.label92_copy.Location = new System.Drawing.Point(320, 300);
            this.label92_copy.Name = "label92_copy";
            this.label92_copy.Size = new System.Drawing.Size(96, 17);
            this.label92_copy.TabIndex = 29;
            this.label92_copy.Text = "首次反弹";
            this.label92_copy.Visible = false;
            // 
            // comboBox6_copy
            // 
            this.comboBox6_copy.Items.AddRange(new object[] {
            "Irradiance map",
            "Brute Force",
            "Light Cache"});
            this.comboBox6_copy.Location = new System.Drawing.Point(420, 297);
            this.comboBox6_copy.Name = "comboBox6_copy";
            this.comboBox6_copy.Size = new System.Drawing.Size(150, 25);
            this.comboBox6_copy.TabIndex = 30;
            this.comboBox6_copy.Visible = false;
            // 
            // comboBox8_copy
            // 
            this.comboBox8_copy.Location = new System.Drawing.Point(580, 297);
            this.comboBox8_copy.Name = "comboBox8_copy";
            this.comboBox8_copy.Size = new System.Drawing.Size(240, 25);
            this.comboBox8_copy.TabIndex = 31;
            this.comboBox8_copy.Visible = false;
            this.comboBox8_copy.TextChanged += new System.EventHandler(this.comboBox8_copy_TextChanged);
            // 
            // label14_copy
            // 
            this.label14_copy.Location = new System.Drawing.Point(320, 335);
            this.label14_copy.Name = "label14_copy";
            this.label14_copy.Size = new System.Drawing.Size(96, 17);
            this.label14_copy.TabIndex = 32;
            this.label14_copy.Text = "光子图文件";
            this.label14_copy.Visible = false;
            // 
            // textBox29_copy
            // 
            this.textBox29_copy.Location = new System.Drawing.Point(420, 332);
            this.textBox29_copy.Name = "textBox29_copy";
            this.textBox29_copy.Size = new System.Drawing.Size(400, 23);
            this.textBox29_copy.TabIndex = 33;
            this.textBox29_copy.Visible = false;
            // 
            // button50_copy
            // 
            this.button50_copy.Location = new System.Drawing.Point(830, 329);
            this.button50_copy.Name = "button50_copy";
            this.button50_copy.Size = new System.Drawing.Size(80, 30);
            this.button50_copy.TabIndex = 34;
            this.button50_copy.Text = "选择...";
            this.button50_copy.Visible = false;
            this.button50_copy.Click += new System.EventHandler(this.button50_copy_Click);
            // 
            // label93_copy
            // 
            this.label93_copy.Location = new System.Drawing.Point(320, 370);
            this.label93_copy.Name = "label93_copy";
            this.label93_copy.Size = new System.Drawing.Size(96, 17);
            this.label93_copy.TabIndex = 35;
            this.label93_copy.Text = "二次反弹";
            this.label93_copy.Visible = false;
            // 
            // comboBox7_copy
            // 
            this.comboBox7_copy.Items.AddRange(new object[] {
            "Light Cache",
            "Brute Force",
            "None"});
            this.comboBox7_copy.Location = new System.Drawing.Point(420, 367);
            this.comboBox7_copy.Name = "comboBox7_copy";
            this.comboBox7_copy.Size = new System.Drawing.Size(150, 25);
            this.comboBox7_copy.TabIndex = 36;
            this.comboBox7_copy.Visible = false;
            this.comboBox7_copy.TextChanged += new System.EventHandler(this.comboBox7_copy_TextChanged);
            // 
            // label94_copy
            // 
            this.label94_copy.Location = new System.Drawing.Point(320, 405);
            this.label94_copy.Name = "label94_copy";
            this.label94_copy.Size = new System.Drawing.Size(96, 17);
            this.label94_copy.TabIndex = 37;
            this.label94_copy.Text = "灯光缓存";
            this.label94_copy.Visible = false;
            // 
            // comboBox9_copy
            // 
            this.comboBox9_copy.Items.AddRange(new object[] {
            "Single frame",
            "From file",
            "Fly-through",
            "Progressive path tracing"});
            this.comboBox9_copy.Location = new System.Drawing.Point(420, 402);
            this.comboBox9_copy.Name = "comboBox9_copy";
            this.comboBox9_copy.Size = new System.Drawing.Size(150, 25);
            this.comboBox9_copy.TabIndex = 38;
            this.comboBox9_copy.Visible = false;
            this.comboBox9_copy.TextChanged += new System.EventHandler(this.comboBox9_copy_TextChanged);
            // 
            // textBox30_copy
            // 
            this.textBox30_copy.Location = new System.Drawing.Point(580, 402);
            this.textBox30_copy.Name = "textBox30_copy";
            this.textBox30_copy.Size = new System.Drawing.Size(240, 23);
            this.textBox30_copy.TabIndex = 39;
            this.textBox30_copy.Visible = false;
            // 
            // button53_copy
            // 
            this.button53_copy.Location = new System.Drawing.Point(830, 399);
            this.button53_copy.Name = "button53_copy";
            this.button53_copy.Size = new System.Drawing.Size(80, 30);
            this.button53_copy.TabIndex = 40;
            this.button53_copy.Text = "选择...";
            this.button53_copy.Visible = false;
            this.button53_copy.Click += new System.EventHandler(this.button53_copy_Click);
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(320, 440);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(96, 17);
            this.label38.TabIndex = 41;
            this.label38.Text = "光子帧范围";
            // 
            // textBox5_copy
            // 
            this.textBox5_copy.Enabled = false;
            this.textBox5_copy.Location = new System.Drawing.Point(420, 437);
            this.textBox5_copy.Name = "textBox5_copy";
            this.textBox5_copy.Size = new System.Drawing.Size(150, 23);
            this.textBox5_copy.TabIndex = 42;
            this.textBox5_copy.TextChanged += new System.EventHandler(this.textBox5_copy_TextChanged);
            this.textBox5_copy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox5_copy_KeyPress);
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(580, 440);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(40, 17);
            this.label39.TabIndex = 43;
            this.label39.Text = "间隔";
            // 
            // textBox2_copy
            // 
            this.textBox2_copy.Enabled = false;
            this.textBox2_copy.Location = new System.Drawing.Point(624, 437);
            this.textBox2_copy.Name = "textBox2_copy";
            this.textBox2_copy.Size = new System.Drawing.Size(60, 23);
            this.textBox2_copy.TabIndex = 44;
            this.textBox2_copy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_copy_KeyPress);
            // 
            // button39_copy
            // 
            this.button39_copy.Location = new System.Drawing.Point(420, 482);
            this.button39_copy.Name = "button39_copy";
            this.button39_copy.Size = new System.Drawing.Size(120, 36);
            this.button39_copy.TabIndex = 45;
            this.button39_copy.Text = "提交";
            this.button39_copy.Click += new System.EventHandler(this.button39_copy_Click);
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.label44);
            this.tabPage9.Controls.Add(this.listBox10);
            this.tabPage9.Controls.Add(this.label45);
            this.tabPage9.Controls.Add(this.listBox9);
            this.tabPage9.Controls.Add(this.label40);
            this.tabPage9.Controls.Add(this.textBox19);
            this.tabPage9.Controls.Add(this.button14);
            this.tabPage9.Controls.Add(this.label41);
            this.tabPage9.Controls.Add(this.textBox21);
            this.tabPage9.Controls.Add(this.button13);
            this.tabPage9.Controls.Add(this.label42);
            this.tabPage9.Controls.Add(this.textBox20);
            this.tabPage9.Controls.Add(this.button15);
            this.tabPage9.Controls.Add(this.label43);
            this.tabPage9.Controls.Add(this.textBox22);
            this.tabPage9.Controls.Add(this.label46);
            this.tabPage9.Controls.Add(this.comboBox4);
            this.tabPage9.Controls.Add(this.checkBox1_copy2);
            this.tabPage9.Controls.Add(this.label99);
            this.tabPage9.Controls.Add(this.textBox6_copy2);
            this.tabPage9.Controls.Add(this.textBox7_copy2);
            this.tabPage9.Controls.Add(this.textBox8_copy2);
            this.tabPage9.Controls.Add(this.button41);
            this.tabPage9.Location = new System.Drawing.Point(4, 26);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Size = new System.Drawing.Size(1264, 627);
            this.tabPage9.TabIndex = 3;
            this.tabPage9.Text = "Maya提交";
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(12, 10);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(60, 17);
            this.label44.TabIndex = 0;
            this.label44.Text = "Maya版本";
            // 
            // listBox10
            // 
            this.listBox10.Items.AddRange(new object[] {
            "maya2009",
            "maya2010",
            "maya2011",
            "maya2012",
            "maya2013",
            "maya2014",
            "maya2015",
            "maya2016",
            "maya2017",
            "maya2018"});
            this.listBox10.Location = new System.Drawing.Point(12, 32);
            this.listBox10.Name = "listBox10";
            this.listBox10.Size = new System.Drawing.Size(130, 174);
            this.listBox10.TabIndex = 1;
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(160, 10);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(102, 17);
            this.label45.TabIndex = 2;
            this.label45.Text = "渲染器(可多选)";
            // 
            // listBox9
            // 
            this.listBox9.Items.AddRange(new object[] {
            "mentalray",
            "vray",
            "arnold",
            "redshift"});
            this.listBox9.Location = new System.Drawing.Point(160, 32);
            this.listBox9.Name = "listBox9";
            this.listBox9.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBox9.Size = new System.Drawing.Size(130, 89);
            this.listBox9.TabIndex = 3;
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(320, 13);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(96, 17);
            this.label40.TabIndex = 4;
            this.label40.Text = "场景(农场)";
            // 
            // textBox19
            // 
            this.textBox19.Location = new System.Drawing.Point(420, 10);
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new System.Drawing.Size(500, 23);
            this.textBox19.TabIndex = 5;
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(930, 7);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(80, 30);
            this.button14.TabIndex = 6;
            this.button14.Text = "选择...";
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(320, 48);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(96, 17);
            this.label41.TabIndex = 7;
            this.label41.Text = "项目目录(农场)";
            // 
            // textBox21
            // 
            this.textBox21.Location = new System.Drawing.Point(420, 45);
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new System.Drawing.Size(500, 23);
            this.textBox21.TabIndex = 8;
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(930, 42);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(80, 30);
            this.button13.TabIndex = 9;
            this.button13.Text = "选择...";
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(320, 83);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(96, 17);
            this.label42.TabIndex = 10;
            this.label42.Text = "输出目录";
            // 
            // textBox20
            // 
            this.textBox20.Location = new System.Drawing.Point(420, 80);
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new System.Drawing.Size(500, 23);
            this.textBox20.TabIndex = 11;
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(930, 77);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(80, 30);
            this.button15.TabIndex = 12;
            this.button15.Text = "浏览...";
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(320, 118);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(96, 17);
            this.label43.TabIndex = 13;
            this.label43.Text = "渲染帧数";
            // 
            // textBox22
            // 
            this.textBox22.Location = new System.Drawing.Point(420, 115);
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new System.Drawing.Size(300, 23);
            this.textBox22.TabIndex = 14;
            this.textBox22.TextChanged += new System.EventHandler(this.textBox22_TextChanged);
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(320, 153);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(96, 17);
            this.label46.TabIndex = 15;
            this.label46.Text = "项目名称";
            // 
            // comboBox4
            // 
            this.comboBox4.Location = new System.Drawing.Point(420, 150);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(300, 25);
            this.comboBox4.TabIndex = 16;
            // 
            // checkBox1_copy2
            // 
            this.checkBox1_copy2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1_copy2.Checked = true;
            this.checkBox1_copy2.Location = new System.Drawing.Point(420, 185);
            this.checkBox1_copy2.Name = "checkBox1_copy2";
            this.checkBox1_copy2.Size = new System.Drawing.Size(90, 21);
            this.checkBox1_copy2.TabIndex = 17;
            this.checkBox1_copy2.Text = "渲染小样";
            this.checkBox1_copy2.Click += new System.EventHandler(this.checkBox1_copy2_Click);
            // 
            // label99
            // 
            this.label99.Location = new System.Drawing.Point(520, 187);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(67, 17);
            this.label99.TabIndex = 18;
            this.label99.Text = "小样帧号:";
            // 
            // textBox6_copy2
            // 
            this.textBox6_copy2.Location = new System.Drawing.Point(590, 185);
            this.textBox6_copy2.Name = "textBox6_copy2";
            this.textBox6_copy2.Size = new System.Drawing.Size(50, 23);
            this.textBox6_copy2.TabIndex = 19;
            this.textBox6_copy2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_copy_KeyPress);
            // 
            // textBox7_copy2
            // 
            this.textBox7_copy2.Location = new System.Drawing.Point(648, 185);
            this.textBox7_copy2.Name = "textBox7_copy2";
            this.textBox7_copy2.Size = new System.Drawing.Size(50, 23);
            this.textBox7_copy2.TabIndex = 20;
            this.textBox7_copy2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_copy_KeyPress);
            // 
            // textBox8_copy2
            // 
            this.textBox8_copy2.Location = new System.Drawing.Point(706, 185);
            this.textBox8_copy2.Name = "textBox8_copy2";
            this.textBox8_copy2.Size = new System.Drawing.Size(50, 23);
            this.textBox8_copy2.TabIndex = 21;
            this.textBox8_copy2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_copy_KeyPress);
            // 
            // button41
            // 
            this.button41.Location = new System.Drawing.Point(420, 225);
            this.button41.Name = "button41";
            this.button41.Size = new System.Drawing.Size(120, 36);
            this.button41.TabIndex = 22;
            this.button41.Text = "提交";
            this.button41.Click += new System.EventHandler(this.button41_Click);
            // 
            // tabPage10
            // 
            this.tabPage10.Controls.Add(this.label53);
            this.tabPage10.Controls.Add(this.listBox12);
            this.tabPage10.Controls.Add(this.label47);
            this.tabPage10.Controls.Add(this.textBox23);
            this.tabPage10.Controls.Add(this.button17);
            this.tabPage10.Controls.Add(this.label48);
            this.tabPage10.Controls.Add(this.textBox24);
            this.tabPage10.Controls.Add(this.button18);
            this.tabPage10.Controls.Add(this.label49);
            this.tabPage10.Controls.Add(this.textBox26);
            this.tabPage10.Controls.Add(this.checkBox1_copy3);
            this.tabPage10.Controls.Add(this.label33);
            this.tabPage10.Controls.Add(this.textBox6_copy3);
            this.tabPage10.Controls.Add(this.textBox7_copy3);
            this.tabPage10.Controls.Add(this.textBox8_copy3);
            this.tabPage10.Controls.Add(this.button42);
            this.tabPage10.Location = new System.Drawing.Point(4, 26);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Size = new System.Drawing.Size(1264, 627);
            this.tabPage10.TabIndex = 4;
            this.tabPage10.Text = "3dsMax人工提交";
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(12, 10);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(74, 17);
            this.label53.TabIndex = 0;
            this.label53.Text = "3dsMax版本";
            // 
            // listBox12
            // 
            this.listBox12.Items.AddRange(new object[] {
            "3dmax2009",
            "3dmax2010",
            "3dmax2011",
            "3dmax2012",
            "3dmax2013",
            "3dmax2014",
            "3dmax2015",
            "3dmax2016",
            "3dmax2017",
            "3dmax2018"});
            this.listBox12.Location = new System.Drawing.Point(12, 32);
            this.listBox12.Name = "listBox12";
            this.listBox12.Size = new System.Drawing.Size(130, 174);
            this.listBox12.TabIndex = 1;
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(320, 13);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(96, 17);
            this.label47.TabIndex = 2;
            this.label47.Text = "场景(农场)";
            // 
            // textBox23
            // 
            this.textBox23.Location = new System.Drawing.Point(420, 10);
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new System.Drawing.Size(500, 23);
            this.textBox23.TabIndex = 3;
            // 
            // button17
            // 
            this.button17.Location = new System.Drawing.Point(930, 7);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(80, 30);
            this.button17.TabIndex = 4;
            this.button17.Text = "选择...";
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(320, 48);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(96, 17);
            this.label48.TabIndex = 5;
            this.label48.Text = "输出目录";
            // 
            // textBox24
            // 
            this.textBox24.Location = new System.Drawing.Point(420, 45);
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new System.Drawing.Size(500, 23);
            this.textBox24.TabIndex = 6;
            // 
            // button18
            // 
            this.button18.Location = new System.Drawing.Point(930, 42);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(80, 30);
            this.button18.TabIndex = 7;
            this.button18.Text = "浏览...";
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(320, 83);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(96, 17);
            this.label49.TabIndex = 8;
            this.label49.Text = "渲染帧数";
            // 
            // textBox26
            // 
            this.textBox26.Location = new System.Drawing.Point(420, 80);
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new System.Drawing.Size(300, 23);
            this.textBox26.TabIndex = 9;
            this.textBox26.TextChanged += new System.EventHandler(this.textBox26_TextChanged);
            // 
            // checkBox1_copy3
            // 
            this.checkBox1_copy3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1_copy3.Checked = true;
            this.checkBox1_copy3.Location = new System.Drawing.Point(420, 115);
            this.checkBox1_copy3.Name = "checkBox1_copy3";
            this.checkBox1_copy3.Size = new System.Drawing.Size(90, 21);
            this.checkBox1_copy3.TabIndex = 10;
            this.checkBox1_copy3.Text = "渲染小样";
            this.checkBox1_copy3.Click += new System.EventHandler(this.checkBox1_copy3_Click);
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(520, 117);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(67, 17);
            this.label33.TabIndex = 11;
            this.label33.Text = "小样帧号:";
            // 
            // textBox6_copy3
            // 
            this.textBox6_copy3.Location = new System.Drawing.Point(590, 115);
            this.textBox6_copy3.Name = "textBox6_copy3";
            this.textBox6_copy3.Size = new System.Drawing.Size(50, 23);
            this.textBox6_copy3.TabIndex = 12;
            this.textBox6_copy3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_copy_KeyPress);
            // 
            // textBox7_copy3
            // 
            this.textBox7_copy3.Location = new System.Drawing.Point(648, 115);
            this.textBox7_copy3.Name = "textBox7_copy3";
            this.textBox7_copy3.Size = new System.Drawing.Size(50, 23);
            this.textBox7_copy3.TabIndex = 13;
            this.textBox7_copy3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_copy_KeyPress);
            // 
            // textBox8_copy3
            // 
            this.textBox8_copy3.Location = new System.Drawing.Point(706, 115);
            this.textBox8_copy3.Name = "textBox8_copy3";
            this.textBox8_copy3.Size = new System.Drawing.Size(50, 23);
            this.textBox8_copy3.TabIndex = 14;
            this.textBox8_copy3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_copy_KeyPress);
            // 
            // button42
            // 
            this.button42.Location = new System.Drawing.Point(420, 155);
            this.button42.Name = "button42";
            this.button42.Size = new System.Drawing.Size(120, 36);
            this.button42.TabIndex = 15;
            this.button42.Text = "提交";
            this.button42.Click += new System.EventHandler(this.button42_Click);
            // 
            // tabPage_jobinfo
            // 
            this.tabPage_jobinfo.Controls.Add(this.tabControl3);
            this.tabPage_jobinfo.Location = new System.Drawing.Point(4, 27);
            this.tabPage_jobinfo.Name = "tabPage_jobinfo";
            this.tabPage_jobinfo.Size = new System.Drawing.Size(1272, 657);
            this.tabPage_jobinfo.TabIndex = 3;
            this.tabPage_jobinfo.Text = "我的任务";
            // 
            // tabControl3
            // 
            this.tabControl3.Controls.Add(this.tabPage12);
            this.tabControl3.Controls.Add(this.tabPage13);
            this.tabControl3.Controls.Add(this.tabPage17);
            this.tabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl3.Location = new System.Drawing.Point(0, 0);
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.Size = new System.Drawing.Size(1272, 657);
            this.tabControl3.TabIndex = 0;
            // 
            // tabPage12
            // 
            this.tabPage12.Controls.Add(this.button47);
            this.tabPage12.Controls.Add(this.dataGridView1);
            this.tabPage12.Location = new System.Drawing.Point(4, 26);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Size = new System.Drawing.Size(1264, 627);
            this.tabPage12.TabIndex = 0;
            this.tabPage12.Text = "任务列表";
            // 
            // button47
            // 
            this.button47.Location = new System.Drawing.Point(8, 8);
            this.button47.Name = "button47";
            this.button47.Size = new System.Drawing.Size(90, 30);
            this.button47.TabIndex = 0;
            this.button47.Text = "刷新";
            this.button47.Click += new System.EventHandler(this.button47_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.SoftWare,
            this.Project_name,
            this.renderfile,
            this.Frame_Range,
            this.jobStatus_txt,
            this.JobProgress,
            this.Demo,
            this.UserOutputPath,
            this.Fee,
            this.JobType,
            this.LastActiveTime,
            this.remarks,
            this.rowData});
            this.dataGridView1.Location = new System.Drawing.Point(8, 46);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1248, 574);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            this.dataGridView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyUp);
            // 
            // id
            // 
            this.id.HeaderText = "任务ID";
            this.id.Name = "id";
            this.id.Width = 60;
            // 
            // SoftWare
            // 
            this.SoftWare.HeaderText = "软件";
            this.SoftWare.Name = "SoftWare";
            // 
            // Project_name
            // 
            this.Project_name.HeaderText = "项目名称";
            this.Project_name.Name = "Project_name";
            this.Project_name.Width = 110;
            // 
            // renderfile
            // 
            this.renderfile.HeaderText = "场景文件";
            this.renderfile.Name = "renderfile";
            this.renderfile.Width = 220;
            // 
            // Frame_Range
            // 
            this.Frame_Range.HeaderText = "帧范围";
            this.Frame_Range.Name = "Frame_Range";
            // 
            // jobStatus_txt
            // 
            this.jobStatus_txt.HeaderText = "状态";
            this.jobStatus_txt.Name = "jobStatus_txt";
            // 
            // JobProgress
            // 
            this.JobProgress.HeaderText = "进度";
            this.JobProgress.Name = "JobProgress";
            // 
            // Demo
            // 
            this.Demo.HeaderText = "小样";
            this.Demo.Name = "Demo";
            // 
            // UserOutputPath
            // 
            this.UserOutputPath.HeaderText = "下载路径";
            this.UserOutputPath.Name = "UserOutputPath";
            this.UserOutputPath.Width = 200;
            // 
            // Fee
            // 
            this.Fee.HeaderText = "费用";
            this.Fee.Name = "Fee";
            // 
            // JobType
            // 
            this.JobType.HeaderText = "类型";
            this.JobType.Name = "JobType";
            // 
            // LastActiveTime
            // 
            this.LastActiveTime.HeaderText = "最后活动时间";
            this.LastActiveTime.Name = "LastActiveTime";
            this.LastActiveTime.Width = 140;
            // 
            // remarks
            // 
            this.remarks.HeaderText = "备注";
            this.remarks.Name = "remarks";
            this.remarks.Width = 120;
            // 
            // rowData
            // 
            this.rowData.Name = "rowData";
            this.rowData.Visible = false;
            // 
            // tabPage13
            // 
            this.tabPage13.Controls.Add(this.button21);
            this.tabPage13.Controls.Add(this.button34);
            this.tabPage13.Controls.Add(this.downloadGridView2);
            this.tabPage13.Location = new System.Drawing.Point(4, 26);
            this.tabPage13.Name = "tabPage13";
            this.tabPage13.Size = new System.Drawing.Size(1264, 627);
            this.tabPage13.TabIndex = 1;
            this.tabPage13.Text = "下载";
            // 
            // button21
            // 
            this.button21.Location = new System.Drawing.Point(8, 8);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(90, 30);
            this.button21.TabIndex = 0;
            this.button21.Text = "开始下载";
            this.button21.Click += new System.EventHandler(this.button21_Click);
            // 
            // button34
            // 
            this.button34.Enabled = false;
            this.button34.Location = new System.Drawing.Point(106, 8);
            this.button34.Name = "button34";
            this.button34.Size = new System.Drawing.Size(90, 30);
            this.button34.TabIndex = 1;
            this.button34.Text = "停止下载";
            this.button34.Click += new System.EventHandler(this.button34_Click);
            // 
            // downloadGridView2
            // 
            this.downloadGridView2.AllowUserToAddRows = false;
            this.downloadGridView2.AllowUserToDeleteRows = false;
            this.downloadGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.downloadGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.Column2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.Column3});
            this.downloadGridView2.Location = new System.Drawing.Point(8, 46);
            this.downloadGridView2.MultiSelect = false;
            this.downloadGridView2.Name = "downloadGridView2";
            this.downloadGridView2.ReadOnly = true;
            this.downloadGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.downloadGridView2.Size = new System.Drawing.Size(1248, 574);
            this.downloadGridView2.TabIndex = 2;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "文件";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 600;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "任务ID";
            this.Column2.Name = "Column2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "大小";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "状态";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 200;
            // 
            // Column3
            // 
            this.Column3.Name = "Column3";
            this.Column3.Visible = false;
            // 
            // tabPage17
            // 
            this.tabPage17.Controls.Add(this.button48);
            this.tabPage17.Controls.Add(this.dataGridView2);
            this.tabPage17.Location = new System.Drawing.Point(4, 26);
            this.tabPage17.Name = "tabPage17";
            this.tabPage17.Size = new System.Drawing.Size(1264, 627);
            this.tabPage17.TabIndex = 2;
            this.tabPage17.Text = "已删除任务";
            // 
            // button48
            // 
            this.button48.Location = new System.Drawing.Point(8, 8);
            this.button48.Name = "button48";
            this.button48.Size = new System.Drawing.Size(90, 30);
            this.button48.TabIndex = 0;
            this.button48.Text = "刷新";
            this.button48.Click += new System.EventHandler(this.button48_Click);
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.joblist2_id,
            this.joblist2_SoftWare,
            this.joblist2_Project_name,
            this.joblist2_renderfile,
            this.joblist2_Frame_Range,
            this.joblist2_JobStatus,
            this.joblist2_JobProgress,
            this.joblist2_UserOutputPath,
            this.joblist2_Fee,
            this.joblist2_JobType,
            this.joblist2_LastActiveTime,
            this.joblist2_remarks,
            this.joblist2_rowData});
            this.dataGridView2.Location = new System.Drawing.Point(8, 46);
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.Size = new System.Drawing.Size(1248, 574);
            this.dataGridView2.TabIndex = 1;
            // 
            // joblist2_id
            // 
            this.joblist2_id.HeaderText = "任务ID";
            this.joblist2_id.Name = "joblist2_id";
            this.joblist2_id.Width = 60;
            // 
            // joblist2_SoftWare
            // 
            this.joblist2_SoftWare.HeaderText = "软件";
            this.joblist2_SoftWare.Name = "joblist2_SoftWare";
            // 
            // joblist2_Project_name
            // 
            this.joblist2_Project_name.HeaderText = "项目名称";
            this.joblist2_Project_name.Name = "joblist2_Project_name";
            this.joblist2_Project_name.Width = 110;
            // 
            // joblist2_renderfile
            // 
            this.joblist2_renderfile.HeaderText = "场景文件";
            this.joblist2_renderfile.Name = "joblist2_renderfile";
            this.joblist2_renderfile.Width = 220;
            // 
            // joblist2_Frame_Range
            // 
            this.joblist2_Frame_Range.HeaderText = "帧范围";
            this.joblist2_Frame_Range.Name = "joblist2_Frame_Range";
            // 
            // joblist2_JobStatus
            // 
            this.joblist2_JobStatus.HeaderText = "状态";
            this.joblist2_JobStatus.Name = "joblist2_JobStatus";
            // 
            // joblist2_JobProgress
            // 
            this.joblist2_JobProgress.HeaderText = "进度";
            this.joblist2_JobProgress.Name = "joblist2_JobProgress";
            // 
            // joblist2_UserOutputPath
            // 
            this.joblist2_UserOutputPath.HeaderText = "下载路径";
            this.joblist2_UserOutputPath.Name = "joblist2_UserOutputPath";
            this.joblist2_UserOutputPath.Width = 200;
            // 
            // joblist2_Fee
            // 
            this.joblist2_Fee.HeaderText = "费用";
            this.joblist2_Fee.Name = "joblist2_Fee";
            // 
            // joblist2_JobType
            // 
            this.joblist2_JobType.HeaderText = "类型";
            this.joblist2_JobType.Name = "joblist2_JobType";
            // 
            // joblist2_LastActiveTime
            // 
            this.joblist2_LastActiveTime.HeaderText = "最后活动时间";
            this.joblist2_LastActiveTime.Name = "joblist2_LastActiveTime";
            this.joblist2_LastActiveTime.Width = 140;
            // 
            // joblist2_remarks
            // 
            this.joblist2_remarks.HeaderText = "备注";
            this.joblist2_remarks.Name = "joblist2_remarks";
            this.joblist2_remarks.Width = 120;
            // 
            // joblist2_rowData
            // 
            this.joblist2_rowData.Name = "joblist2_rowData";
            this.joblist2_rowData.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Multiselect = true;
            // The analysis reads Setting.ini and bin\ from the working folder, which the dialog must not move.
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // imageList1
            // 
            this.imageList1.Images.Add("工单.jpg", new System.Drawing.Bitmap(16, 16));
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripSeparator1,
            this.startUpload,
            this.pauseUpload,
            this.ToolStripMenuItem50,
            this.ToolStripMenuItem51,
            this.ToolStripMenuItem_redownload,
            this.toolStripSeparator2,
            this.ToolStripMenuItem55,
            this.ToolStripMenuItem10,
            this.toolStripSeparator3,
            this.cloneJob});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 330);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Text = "开始任务";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Text = "暂停任务";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Text = "删除任务";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Text = "任务详情";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // startUpload
            // 
            this.startUpload.Name = "startUpload";
            this.startUpload.Text = "开始上传";
            this.startUpload.Click += new System.EventHandler(this.startUpload_Click);
            // 
            // pauseUpload
            // 
            this.pauseUpload.Name = "pauseUpload";
            this.pauseUpload.Text = "暂停上传";
            this.pauseUpload.Click += new System.EventHandler(this.pauseUpload_Click);
            // 
            // ToolStripMenuItem50
            // 
            this.ToolStripMenuItem50.Name = "ToolStripMenuItem50";
            this.ToolStripMenuItem50.Text = "开始下载";
            this.ToolStripMenuItem50.Click += new System.EventHandler(this.ToolStripMenuItem50_Click);
            // 
            // ToolStripMenuItem51
            // 
            this.ToolStripMenuItem51.Name = "ToolStripMenuItem51";
            this.ToolStripMenuItem51.Text = "暂停下载";
            this.ToolStripMenuItem51.Click += new System.EventHandler(this.ToolStripMenuItem51_Click);
            // 
            // ToolStripMenuItem_redownload
            // 
            this.ToolStripMenuItem_redownload.Name = "ToolStripMenuItem_redownload";
            this.ToolStripMenuItem_redownload.Text = "重新下载";
            this.ToolStripMenuItem_redownload.Click += new System.EventHandler(this.ToolStripMenuItem_redownload_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // ToolStripMenuItem55
            // 
            this.ToolStripMenuItem55.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem52,
            this.ToolStripMenuItem53,
            this.ToolStripMenuItem54});
            this.ToolStripMenuItem55.Name = "ToolStripMenuItem55";
            this.ToolStripMenuItem55.Text = "修改";
            this.ToolStripMenuItem55.Click += new System.EventHandler(this.ToolStripMenuItem55_Click);
            // 
            // ToolStripMenuItem52
            // 
            this.ToolStripMenuItem52.Name = "ToolStripMenuItem52";
            this.ToolStripMenuItem52.Text = "修改下载路径";
            this.ToolStripMenuItem52.Click += new System.EventHandler(this.ToolStripMenuItem52_Click);
            // 
            // ToolStripMenuItem53
            // 
            this.ToolStripMenuItem53.Name = "ToolStripMenuItem53";
            this.ToolStripMenuItem53.Text = "修改项目名称";
            this.ToolStripMenuItem53.Click += new System.EventHandler(this.ToolStripMenuItem53_Click);
            // 
            // ToolStripMenuItem54
            // 
            this.ToolStripMenuItem54.Name = "ToolStripMenuItem54";
            this.ToolStripMenuItem54.Text = "修改备注";
            this.ToolStripMenuItem54.Click += new System.EventHandler(this.ToolStripMenuItem54_Click);
            // 
            // ToolStripMenuItem10
            // 
            this.ToolStripMenuItem10.Name = "ToolStripMenuItem10";
            this.ToolStripMenuItem10.Text = "确认小样";
            this.ToolStripMenuItem10.Click += new System.EventHandler(this.ToolStripMenuItem10_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // cloneJob
            // 
            this.cloneJob.Name = "cloneJob";
            this.cloneJob.Text = "克隆任务";
            this.cloneJob.Click += new System.EventHandler(this.cloneJob_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem,
            this.ToolStripMenuItem_retager,
            this.ToolStripMenuItem_reana,
            this.分析超时时间ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(181, 114);
            // 
            // ToolStripMenuItem
            // 
            this.ToolStripMenuItem.Name = "ToolStripMenuItem";
            this.ToolStripMenuItem.Text = "提交任务";
            this.ToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_submit_Click);
            // 
            // ToolStripMenuItem_retager
            // 
            this.ToolStripMenuItem_retager.Name = "ToolStripMenuItem_retager";
            this.ToolStripMenuItem_retager.Text = "刷新贴图";
            this.ToolStripMenuItem_retager.Click += new System.EventHandler(this.ToolStripMenuItem_retager_Click);
            // 
            // ToolStripMenuItem_reana
            // 
            this.ToolStripMenuItem_reana.Name = "ToolStripMenuItem_reana";
            this.ToolStripMenuItem_reana.Text = "重新分析";
            this.ToolStripMenuItem_reana.Click += new System.EventHandler(this.ToolStripMenuItem_reana_Click);
            // 
            // 分析超时时间ToolStripMenuItem
            // 
            this.分析超时时间ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Timeout5,
            this.Timeout10,
            this.Timeout15,
            this.Timeout20,
            this.Timeout30,
            this.Timeout60,
            this.Timeout120,
            this.Timeout300});
            this.分析超时时间ToolStripMenuItem.Name = "分析超时时间ToolStripMenuItem";
            this.分析超时时间ToolStripMenuItem.Text = "分析超时时间";
            // 
            // Timeout5
            // 
            this.Timeout5.Name = "Timeout5";
            this.Timeout5.Text = "5分钟";
            this.Timeout5.Click += new System.EventHandler(this.Timeout5_Click);
            // 
            // Timeout10
            // 
            this.Timeout10.Name = "Timeout10";
            this.Timeout10.Text = "10分钟";
            this.Timeout10.Click += new System.EventHandler(this.Timeout10_Click);
            // 
            // Timeout15
            // 
            this.Timeout15.Name = "Timeout15";
            this.Timeout15.Text = "15分钟";
            this.Timeout15.Click += new System.EventHandler(this.Timeout15_Click);
            // 
            // Timeout20
            // 
            this.Timeout20.Name = "Timeout20";
            this.Timeout20.Text = "20分钟";
            this.Timeout20.Click += new System.EventHandler(this.Timeout20_Click);
            // 
            // Timeout30
            // 
            this.Timeout30.Name = "Timeout30";
            this.Timeout30.Text = "30分钟";
            this.Timeout30.Click += new System.EventHandler(this.Timeout30_Click);
            // 
            // Timeout60
            // 
            this.Timeout60.Name = "Timeout60";
            this.Timeout60.Text = "60分钟";
            this.Timeout60.Click += new System.EventHandler(this.Timeout60_Click);
            // 
            // Timeout120
            // 
            this.Timeout120.Name = "Timeout120";
            this.Timeout120.Text = "120分钟";
            this.Timeout120.Click += new System.EventHandler(this.Timeout120_Click);
            // 
            // Timeout300
            // 
            this.Timeout300.Name = "Timeout300";
            this.Timeout300.Text = "300分钟";
            this.Timeout300.Click += new System.EventHandler(this.Timeout300_Click);
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button31);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.button49);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label60);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label87);
            this.Controls.Add(this.logpad);
            this.Controls.Add(this.tabControl_top);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "dalledex";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.tabControl_top.ResumeLayout(false);
            this.tabPage_welcome.ResumeLayout(false);
            this.tabPage_welcome.PerformLayout();
            this.button10.ResumeLayout(false);
            this.tabPage_submit.ResumeLayout(false);
            this.tabPage_submit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView5)).EndInit();
            this.tabPage_forder.ResumeLayout(false);
            this.tabPage_forder.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_File)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage9.ResumeLayout(false);
            this.tabPage9.PerformLayout();
            this.tabPage10.ResumeLayout(false);
            this.tabPage10.PerformLayout();
            this.tabPage_jobinfo.ResumeLayout(false);
            this.tabPage_jobinfo.PerformLayout();
            this.tabControl3.ResumeLayout(false);
            this.tabPage12.ResumeLayout(false);
            this.tabPage12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabPage13.ResumeLayout(false);
            this.tabPage13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.downloadGridView2)).EndInit();
            this.tabPage17.ResumeLayout(false);
            this.tabPage17.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
    }
}
