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
            Process.Start(chatUrl);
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
        
    }
}
