/*
 * Part of MainWindow that turns three manual-render forms into JobInfo records and downloads
 * render results. Each submit handler checks its controls and marks bad fields pink and good ones
 * white, so all errors show at once. Only if every check passes does it fill a JobInfo, serialize
 * it with serializer.obj2Binary and post it as jobstring to connect_address.Save_Job; only the
 * reply "ok" counts as success. Frame-range boxes are checked while the user types, and the result
 * is kept in a bool the handler reads. A background loop polls for download entries, queues them
 * for five worker threads and marshals grid updates through Invoke.
 */
using DataTransfer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using dalledex.Submit;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;

namespace dalledex
{
    public partial class MainWindow : Form
    {
        #region 人工渲染 提交

        #region 提交通用设置         
        /// <summary>
        /// Validates the 3ds Max form and posts a manual-render job. A failed check sets IsCorrect
        /// false instead of returning, so one click paints every bad field pink. Nothing is sent
        /// unless IsCorrect is still true at the end.
        /// </summary>
        private void button39_copy_Click(object sender, EventArgs e)//提交3dsMax效果图
        {
            JobInfo newjob = new JobInfo();
            bool IsCorrect = true;
            #region 通用设置
            // The software version must be non-blank, and listBox2_copy needs at least one
            // selected plugin.
            if (!string.IsNullOrWhiteSpace(listBox1_copy.Text))
            {
                listBox1_copy.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                listBox1_copy.BackColor = Color.Pink;
            }
            if (listBox2_copy.SelectedItems.Count > 0)
            {
                listBox2_copy.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                listBox2_copy.BackColor = Color.Pink;
            }
            // The GI engine fields are checked only when both checkBox5_copy and checkBox6_copy
            // are ticked. Otherwise they keep their old colour and are still copied into the job,
            // possibly empty.
            if (checkBox5_copy.Checked && checkBox6_copy.Checked)
            {
                if (!string.IsNullOrWhiteSpace(comboBox7_copy.Text))
                {
                    comboBox7_copy.BackColor = Color.White;
                    // A secondary engine of "Light Cache" needs a mode in comboBox9_copy, and the
                    // mode "From file" also needs a path in textBox30_copy. "Brute Force" needs
                    // nothing more, and any other secondary mode resets textBox30_copy to white.
                    if (comboBox7_copy.Text == "Light Cache")
                    {
                        if (!string.IsNullOrWhiteSpace(comboBox9_copy.Text))
                        {
                            comboBox9_copy.BackColor = Color.White;
                            if (comboBox9_copy.Text == "From file")
                            {
                                if (string.IsNullOrWhiteSpace(textBox30_copy.Text))
                                {
                                    IsCorrect = false;
                                    textBox30_copy.BackColor = Color.Pink;
                                }
                                else { textBox30_copy.BackColor = Color.White; }
                            }
                            else { textBox30_copy.BackColor = Color.White; }

                        }
                        else
                        {
                            IsCorrect = false;
                            comboBox9_copy.BackColor = Color.Pink;
                        }
                    }
                    else if (comboBox7_copy.Text == "Brute Force")
                    { }
                }
                else
                {
                    IsCorrect = false;
                    comboBox7_copy.BackColor = Color.Pink;
                }
                if (!string.IsNullOrWhiteSpace(comboBox6_copy.Text))
                {
                    comboBox6_copy.BackColor = Color.White;
                }
                else
                {
                    IsCorrect = false;
                    comboBox6_copy.BackColor = Color.Pink;
                }
                if (!string.IsNullOrWhiteSpace(comboBox8_copy.Text))
                {
                    comboBox8_copy.BackColor = Color.White;
                    // The primary modes "From file" and "Animation(rendering)" need a path in
                    // textBox29_copy.
                    if (comboBox8_copy.Text == "From file" || comboBox8_copy.Text == "Animation(rendering)")
                    {
                        if (string.IsNullOrWhiteSpace(textBox29_copy.Text))
                        {
                            IsCorrect = false;
                            textBox29_copy.BackColor = Color.Pink;
                        }
                        else { textBox29_copy.BackColor = Color.White; }

                    }
                    else { textBox29_copy.BackColor = Color.White; }
                    // Incremental primary modes need an interval and a frame range. The interval
                    // must parse as a non-zero int: "5" passes, while "0", "abc" or a number
                    // beyond int range turns textBox2_copy pink. The last two fail through the
                    // caught exception.
                    if (comboBox8_copy.Text == "Mulitframe incremental" || comboBox8_copy.Text == "Incremental add to current map")
                    {
                        if (!string.IsNullOrWhiteSpace(textBox2_copy.Text))
                        {
                            textBox2_copy.BackColor = Color.White;
                            try
                            {
                                Convert.ToInt32(textBox2_copy.Text);
                                if (Convert.ToInt32(textBox2_copy.Text) == 0)
                                {
                                    IsCorrect = false;
                                    textBox2_copy.BackColor = Color.Pink;
                                }
                            }
                            catch
                            {
                                IsCorrect = false;
                                textBox2_copy.BackColor = Color.Pink;
                            }
                        }
                        else
                        {
                            IsCorrect = false;
                            textBox2_copy.BackColor = Color.Pink;
                        }

                        if (!string.IsNullOrWhiteSpace(textBox5_copy.Text))
                        {
                            // The range box needs its completion flag true and must not end in "-"
                            // or ",". A trailing separator leaves an empty piece that a split with
                            // RemoveEmptyEntries drops, as in textBox26_TextChanged, so such text
                            // would otherwise look complete.
                            if (textBox5_copy_complete && !textBox5_copy.Text.EndsWith("-") && !textBox5_copy.Text.EndsWith(","))
                            { textBox5_copy.BackColor = Color.White; }
                            else
                            {
                                IsCorrect = false;
                                textBox5_copy.BackColor = Color.Pink;
                            }//补帧范围
                        }
                        else
                        {
                            IsCorrect = false;
                            textBox5_copy.BackColor = Color.Pink;
                        }
                    }
                    else
                    {
                        // Other primary modes disable the interval and range boxes and clear their
                        // pink, so marks from an earlier mode do not linger. Their text is still
                        // copied into the job.
                        textBox5_copy.Enabled = false;
                        textBox2_copy.Enabled = false;
                        textBox2_copy.BackColor = Color.White;
                        textBox5_copy.BackColor = Color.White;
                    }
                }
                else
                {
                    IsCorrect = false;
                    comboBox8_copy.BackColor = Color.Pink;
                }
            }
            #region 提交动画
            if (!string.IsNullOrWhiteSpace(comboBox10_copy.Text))
            {
                comboBox10_copy.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                comboBox10_copy.BackColor = Color.Pink;
            }//动画/图片
            if (!string.IsNullOrWhiteSpace(textBox14_copy.Text))
            {
                textBox14_copy.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                textBox14_copy.BackColor = Color.Pink;
            }
            // Preview frames are read only for the animation choice. For a still image, DemoFrames
            // stays empty even if checkBox1_copy is ticked, so that case never fails the preview
            // check.
            newjob.IsDemoNeed = checkBox1_copy.Checked;
            // For an animation the frame range box is enabled and must hold a completed range. For
            // a still or any other choice its pink is cleared and its text goes unchecked.
            if (comboBox10_copy.Text == "动画序列")
            {
                textBox1_copy.Enabled = true;
                if (!string.IsNullOrWhiteSpace(textBox1_copy.Text))
                {
                    if (textBox1_copy_complete && !textBox1_copy.Text.EndsWith("-") && !textBox1_copy.Text.EndsWith(","))
                    {

                        textBox1_copy.BackColor = Color.White;
                    }
                    else
                    {
                        IsCorrect = false;
                        textBox1_copy.BackColor = Color.Pink;
                    }
                }
                else
                {
                    IsCorrect = false;
                    textBox1_copy.BackColor = Color.Pink;
                }

                // Up to three preview frame numbers are collected in box order, skipping blank
                // boxes, so "10", "", "40" gives [10, 40].
                try
                {
                    if (!string.IsNullOrWhiteSpace(textBox6_copy.Text))
                    {
                        newjob.DemoFrames.Add(Convert.ToInt32(textBox6_copy.Text));
                    }
                    if (!string.IsNullOrWhiteSpace(textBox7_copy.Text))
                    {
                        newjob.DemoFrames.Add(Convert.ToInt32(textBox7_copy.Text));
                    }
                    if (!string.IsNullOrWhiteSpace(textBox8_copy.Text))
                    {
                        newjob.DemoFrames.Add(Convert.ToInt32(textBox8_copy.Text));
                    }
                }
                catch
                {
                    // Pasted text that is no whole number counts as no preview frame given.
                    newjob.DemoFrames.Clear();
                }
                // The check fails only when preview is wanted and no frames were parsed. Every
                // other case clears all three boxes to white, including preview off with frames
                // typed.
                if (newjob.IsDemoNeed && newjob.DemoFrames.Count == 0)
                {
                    IsCorrect = false;
                    textBox6_copy.BackColor = Color.Pink;
                    textBox7_copy.BackColor = Color.Pink;
                    textBox8_copy.BackColor = Color.Pink;
                }
                else
                {
                    textBox6_copy.BackColor = Color.White;
                    textBox7_copy.BackColor = Color.White;
                    textBox8_copy.BackColor = Color.White;
                }
                // The radio buttons map to the scale strings "0.25", "0.5" and "1". With none
                // checked, Demo_resolution_ratio is not assigned here.
                if (radioButton1_copy.Checked)
                {
                    newjob.Demo_resolution_ratio = "0.25";
                }
                else if (radioButton2_copy.Checked)
                {
                    newjob.Demo_resolution_ratio = "0.5";
                }
                else if (radioButton3_copy.Checked)
                {
                    newjob.Demo_resolution_ratio = "1";
                }
            }
            else if (comboBox10_copy.Text == "效果图")
            {
                textBox1_copy.BackColor = Color.White;
                if (radioButton1_copy.Checked)
                {
                    newjob.Demo_resolution_ratio = "0.25";
                }
                else if (radioButton2_copy.Checked)
                {
                    newjob.Demo_resolution_ratio = "0.5";
                }
                else if (radioButton3_copy.Checked)
                {
                    newjob.Demo_resolution_ratio = "1";
                }
            }
            else { textBox1_copy.BackColor = Color.White; }//现在只有动画和效果图两个选项
            #endregion 动画效果图
            if (!string.IsNullOrWhiteSpace(textBox9_copy.Text))
            {
                textBox9_copy.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                textBox9_copy.BackColor = Color.Pink;
            }//不重复的文件夹名称
            // The project name must be non-blank and shorter than 200 characters, so exactly 200
            // fails.
            if (!string.IsNullOrWhiteSpace(comboBox1_copy.Text) && comboBox1_copy.Text.Length < 200)
            {
                comboBox1_copy.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                comboBox1_copy.BackColor = Color.Pink;
            }//渲染项目


            #endregion 通用设置

            if (IsCorrect)
            {

                #region 插入需要二次渲染的项目
                // Need_Second_Render is set only for two cases: an animation with an incremental
                // or prepass primary mode, or a still image with "Single frame". In every other
                // case the flag is left as it was.
                if (comboBox10_copy.Text == "动画序列" && (comboBox8_copy.Text == "Mulitframe incremental" || comboBox8_copy.Text == "Incremental add to current map" || comboBox8_copy.Text == "Animation(prepass)"))
                { newjob.jobinfo_details.Need_Second_Render = true; }
                else if (comboBox10_copy.Text == "效果图" && comboBox8_copy.Text == "Single frame")
                {
                    newjob.jobinfo_details.Need_Second_Render = true;
                }
                #endregion
                #region 创建提交工作
                #region 插入通用设置
                // The same radio buttons that set the preview scale also set Photons_small_size,
                // so both hold the same string whenever a button is checked.
                if (radioButton1_copy.Checked)
                {
                    newjob.jobinfo_details.Photons_small_size = "0.25";
                }
                else if (radioButton2_copy.Checked)
                {
                    newjob.jobinfo_details.Photons_small_size = "0.5";
                }
                else if (radioButton3_copy.Checked)
                {
                    newjob.jobinfo_details.Photons_small_size = "1";
                }
                // Each selected renderer plugin is stored with "$$$" appended, so "abc" becomes
                // "abc$$$". Several selections give one entry each, in the order SelectedItems
                // returns them.
                newjob.jobinfo_details.SoftwareVersion = listBox1_copy.Text; foreach (var item in listBox2_copy.SelectedItems)
                { newjob.jobinfo_details.Plugin_renderer.Add(item.ToString() + "$$$"); }
                newjob.jobinfo_details.Render_type = comboBox10_copy.Text;

                //设置部分
                newjob.jobinfo_details.primary_engine = comboBox6_copy.Text;
                newjob.jobinfo_details.primary_engine_type = comboBox8_copy.Text;
                newjob.jobinfo_details.primary_engine_photon = textBox29_copy.Text;
                newjob.jobinfo_details.secondary_engine = comboBox7_copy.Text;
                newjob.jobinfo_details.secondary_engine_type = comboBox9_copy.Text;
                newjob.jobinfo_details.secondary_engine_photon = textBox30_copy.Text;

                //高级设置 
                newjob.jobinfo_details.IsVray_GiOn = checkBox5_copy.Checked;
                newjob.jobinfo_details.IsVray = checkBox6_copy.Checked;

                // The scene path goes into both RenderFile_inServer and RenderFile.
                newjob.jobinfo_details.RenderFile_inServer = textBox14_copy.Text;
                newjob.jobinfo_details.RenderFile = textBox14_copy.Text;
                newjob.Can_Upload = true;
                newjob.Frame_Range = textBox1_copy.Text;
                newjob.isDeleted = false;
                newjob.isPause = false;
                newjob.isDownloadPause = true;
                newjob.jobinfo_details.Photons_intervals = textBox2_copy.Text;
                newjob.jobinfo_details.Photons_Frame_Range = textBox5_copy.Text;
                newjob.JobProgress = "0%";
                newjob.JobStatus_text = "等待人工处理"; newjob.JobType = "人工渲染";
                newjob.LastActiveTime = DateTime.Now;
                newjob.Project_name = comboBox1_copy.Text;
                newjob.SoftWare = "3DMAX";
                newjob.UserOutputPath = textBox9_copy.Text;
                List<KeyValuePair<string, string>> headerparas = new List<KeyValuePair<string, string>>();
                // The whole JobInfo travels as the single jobstring pair. The reply must equal
                // "ok" exactly; any other text, including an empty reply, shows the failure
                // message.
                headerparas.Add(new KeyValuePair<string, string>("jobstring", serializer.obj2Binary<JobInfo>(newjob)));
                string postdata = HttpNetWork.post(client, connect_address.Save_Job, headerparas);
                if (postdata == "ok")
                {
                    MessageBox.Show("人工渲染任务提交成功");
                }
                else
                {
                    MessageBox.Show("人工渲染任务提交失败");
                }
                #endregion
                #endregion
            }

        }

        #endregion 提交通用设置

        #region 提交3dsMax SubmitToMax submit to max 提交人工max

        /// <summary>
        /// Opens FileList_toSelect centred on the main window: X = Location.X + Width/2 - dialog
        /// width/2. A window at X 100 and 800 wide with a 400-wide dialog puts the dialog at X 300.
        /// button4 is visible only while the dialog is open, and on OK its test value becomes the
        /// scene path in textBox23.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        { FileList_toSelect test = FileList_toSelect.CreateFrom(this); test.StartPosition = FormStartPosition.Manual; Point loc = new Point(); loc.X = Location.X + this.Width / 2 - test.Width / 2; loc.Y = Location.Y + this.Height / 2 - test.Height / 2; test.Location = loc; test.button4.Visible = true; test.getfile_selectFile("\\", "false", ""); test.BringToFront(); DialogResult result = test.ShowDialog(); if (result == DialogResult.OK) { textBox23.Text = test.test; } test.button4.Visible = false; }
        /// <summary>
        /// Accepts the chosen folder only if the dialog returned OK, the path is non-blank and
        /// under 190 characters, and Check_output_repeat returns true. Otherwise textBox24 keeps
        /// its old value.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK && !String.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath) && folderBrowserDialog1.SelectedPath.Length < 190
           && Check_output_repeat(folderBrowserDialog1.SelectedPath))
            {

                textBox24.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Unticking warns, then disables and empties the three preview boxes, so a later submit
        /// gathers no frames and passes with preview off. Ticking re-enables the boxes, which stay
        /// empty.
        /// </summary>
        private void checkBox1_copy3_Click(object sender, EventArgs e)
        {
            if (!checkBox1_copy3.Checked)
            {
                MessageBox.Show("不渲染小样，可能会渲染大量错误结果，浪费渲染资金");
                textBox6_copy3.Enabled = false;
                textBox7_copy3.Enabled = false;
                textBox8_copy3.Enabled = false;
                textBox6_copy3.Clear(); textBox7_copy3.Clear(); textBox8_copy3.Clear();
            }
            else { textBox6_copy3.Enabled = true; textBox7_copy3.Enabled = true; textBox8_copy3.Enabled = true; }
        }
        /// <summary>
        /// Holds the result of the last frame-range check on textBox26. It starts true, so an
        /// untouched box is caught only by the blank-text check in button42_Click.
        /// </summary>
        bool textBox26_complete = true;
        /// <summary>
        /// Turns "-" into "," and splits, dropping empty pieces, then requires each number to be
        /// larger than the one before. "1-10,20" gives 1, 10, 20 and passes; "10-5" fails because
        /// 5-10 is not positive; "1,x" fails on parse. With one piece or none the loop never runs,
        /// so the flag stays true. richTextBox1 is shared: each good pair clears it.
        /// </summary>
        private void textBox26_TextChanged(object sender, EventArgs e)
        {
            textBox26_complete = true;
            string[] check_number = ((TextBox)sender).Text.Replace("-", ",").Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int x = 0; x < check_number.Length - 1; x++)
            {
                int current, next;
                if (!int.TryParse(check_number[x], out current) || !int.TryParse(check_number[x + 1], out next) || (next - current) <= 0)
                {
                    richTextBox1.Text = "渲染帧数填写有误，后面的数字必须大于前面的数字";
                    textBox26_complete = false;
                    break;
                }
                else { richTextBox1.Text = ""; }
            }
        }
        /// <summary>
        /// Validates the other-software form and posts a manual-render job with SoftWare "OTHER".
        /// It needs a version, scene path, frame range and output folder, and unlike the 3ds Max
        /// form it collects no plugins or project name.
        /// </summary>
        private void button42_Click(object sender, EventArgs e)//submit to max
        {
            #region 验证
            bool IsCorrect = true;//验证整单的结果
            JobInfo newjob = new JobInfo();
            //验证
            if (!string.IsNullOrWhiteSpace(listBox12.Text))
            {
                listBox12.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                listBox12.BackColor = Color.Pink;
            }
            if (!string.IsNullOrWhiteSpace(textBox23.Text))
            {
                textBox23.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                textBox23.BackColor = Color.Pink;
            }
            if (!string.IsNullOrWhiteSpace(textBox26.Text))
            {
                if (textBox26_complete && !textBox26.Text.EndsWith("-") && !textBox26.Text.EndsWith(","))
                {
                    textBox26.BackColor = Color.White;
                }
                else
                {
                    IsCorrect = false;
                    textBox26.BackColor = Color.Pink;
                }
            }
            else
            {
                IsCorrect = false;
                textBox26.BackColor = Color.Pink;
            }
            if (!string.IsNullOrWhiteSpace(textBox24.Text))
            {
                textBox24.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                textBox24.BackColor = Color.Pink;
            }
            #region 处理小样切片
            // Preview frames are handled as in button39_copy_Click, but here for every job, not
            // only animations.
            newjob.IsDemoNeed = checkBox1_copy3.Checked;
            try
            {
                if (!string.IsNullOrWhiteSpace(textBox6_copy3.Text))
                {
                    newjob.DemoFrames.Add(Convert.ToInt32(textBox6_copy3.Text));
                }
                if (!string.IsNullOrWhiteSpace(textBox7_copy3.Text))
                {
                    newjob.DemoFrames.Add(Convert.ToInt32(textBox7_copy3.Text));
                }
                if (!string.IsNullOrWhiteSpace(textBox8_copy3.Text))
                {
                    newjob.DemoFrames.Add(Convert.ToInt32(textBox8_copy3.Text));
                }
            }
            catch
            {
                // Pasted text that is no whole number counts as no preview frame given.
                newjob.DemoFrames.Clear();
            }
            if (newjob.IsDemoNeed && newjob.DemoFrames.Count == 0)
            {
                IsCorrect = false;
                textBox6_copy3.BackColor = Color.Pink;
                textBox7_copy3.BackColor = Color.Pink;
                textBox8_copy3.BackColor = Color.Pink;
            }
            else
            {
                textBox6_copy3.BackColor = Color.White;
                textBox7_copy3.BackColor = Color.White;
                textBox8_copy3.BackColor = Color.White;
            }
            #endregion
            #endregion

            #region 提交
            if (IsCorrect)
            {
                //到这里说明 所有参数都填写正确了
                newjob.jobinfo_details.SoftwareVersion = listBox12.Text;
                newjob.jobinfo_details.RenderFile_inServer = textBox23.Text;
                newjob.jobinfo_details.RenderFile = textBox23.Text;
                newjob.Can_Upload = true;
                // Frame_Range takes the typed text as is, such as "1-10,20"; it is not expanded
                // into frame numbers here.
                newjob.Frame_Range = textBox26.Text;
                newjob.isDeleted = false;
                newjob.isPause = false;
                newjob.isDownloadPause = true;
                newjob.JobProgress = "0%";
                newjob.JobStatus_text = "等待人工处理";
                newjob.JobType = "人工渲染";
                newjob.LastActiveTime = DateTime.Now;
                newjob.SoftWare = "OTHER";
                newjob.UserOutputPath = textBox24.Text;
                List<KeyValuePair<string, string>> headerparas = new List<KeyValuePair<string, string>>();
                headerparas.Add(new KeyValuePair<string, string>("jobstring", serializer.obj2Binary<JobInfo>(newjob)));
                string postdata = HttpNetWork.post(client, connect_address.Save_Job, headerparas);
                if (postdata == "ok")
                {
                    MessageBox.Show("人工渲染任务提交成功");
                }
                else
                {
                    MessageBox.Show("人工渲染任务提交失败");
                }

            }
            #endregion
        }

        #endregion SubmitToMax

        #region 提交Maya  Submit to Maya überreichen zu Maya SubmetteràMaya

        /// <summary>
        /// Same centred FileList_toSelect dialog as button17_Click, but it shows button3 and writes
        /// the chosen scene into textBox19.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)

        { FileList_toSelect test = FileList_toSelect.CreateFrom(this); test.StartPosition = FormStartPosition.Manual; Point loc = new Point(); loc.X = Location.X + this.Width / 2 - test.Width / 2; loc.Y = Location.Y + this.Height / 2 - test.Height / 2; test.Location = loc; test.button3.Visible = true; test.getfile_selectFile("\\", "false", ""); test.BringToFront(); DialogResult result = test.ShowDialog(); if (result == DialogResult.OK) { textBox19.Text = test.test; } test.button3.Visible = false; }
        /// <summary>
        /// Same increasing-number check as textBox26_TextChanged; the result goes into
        /// textBox22_complete, which button41_Click reads.
        /// </summary>
        private void textBox22_TextChanged(object sender, EventArgs e)
        {
            textBox22_complete = true;
            string[] check_number = ((TextBox)sender).Text.Replace("-", ",").Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int x = 0; x < check_number.Length - 1; x++)
            {
                int current, next;
                if (!int.TryParse(check_number[x], out current) || !int.TryParse(check_number[x + 1], out next) || (next - current) <= 0)
                {
                    richTextBox1.Text = "渲染帧数填写有误，后面的数字必须大于前面的数字";
                    textBox22_complete = false;
                    break;
                }
                else { richTextBox1.Text = ""; }
            }
        }//检查渲染帧文字

        /// <summary>
        /// Same behaviour as checkBox1_copy3_Click, applied to the Maya preview boxes.
        /// </summary>
        private void checkBox1_copy2_Click(object sender, EventArgs e)//不渲染小样
        {
            if (!checkBox1_copy2.Checked)
            {
                MessageBox.Show("不渲染小样，可能会渲染大量错误结果，浪费渲染资金");
                textBox6_copy2.Enabled = false;
                textBox7_copy2.Enabled = false;
                textBox8_copy2.Enabled = false;
                textBox6_copy2.Clear(); textBox7_copy2.Clear(); textBox8_copy2.Clear();
            }
            else { textBox6_copy2.Enabled = true; textBox7_copy2.Enabled = true; textBox8_copy2.Enabled = true; }
        }         //不渲染小样

        /// <summary>
        /// Centred dialog with button2 shown. The pick goes into textBox21 and becomes
        /// Maya_project_root on submit.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        { FileList_toSelect test = FileList_toSelect.CreateFrom(this); test.StartPosition = FormStartPosition.Manual; Point loc = new Point(); loc.X = Location.X + this.Width / 2 - test.Width / 2; loc.Y = Location.Y + this.Height / 2 - test.Height / 2; test.Location = loc; test.button2.Visible = true; test.getfile_selectFile("\\", "false", ""); test.BringToFront(); DialogResult result = test.ShowDialog(); if (result == DialogResult.OK) { textBox21.Text = test.test; } test.button2.Visible = false; }//选择maya项目文件夹

        /// <summary>
        /// Same folder rules as button18_Click, but it fills textBox20.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK && !String.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath)
                && folderBrowserDialog1.SelectedPath.Length < 190 && Check_output_repeat(folderBrowserDialog1.SelectedPath))
            {

                textBox20.Text = folderBrowserDialog1.SelectedPath;
            }
        }
        /// <summary>
        /// Validates the Maya form and then posts with SoftWare "MAYA". It checks the version and
        /// renderer lists, scene file, frame range, project folder, output folder, a project name
        /// under 200 characters, and the preview frames.
        /// </summary>
        private void button41_Click(object sender, EventArgs e)//submittomaya
        {
            #region 验证
            bool IsCorrect = true;
            JobInfo newjob = new JobInfo();
            if (!string.IsNullOrWhiteSpace(listBox10.Text))
            {
                listBox10.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                listBox10.BackColor = Color.Pink;
            }
            // listBox9 supplies the renderer plugins. On submit, all of its selected items are
            // added with "$$$", not just the one shown in Text.
            if (!string.IsNullOrWhiteSpace(listBox9.Text))
            {
                listBox9.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                listBox9.BackColor = Color.Pink;
            }
            if (!string.IsNullOrWhiteSpace(textBox19.Text))
            {
                textBox19.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                textBox19.BackColor = Color.Pink;
            }
            if (!string.IsNullOrWhiteSpace(textBox22.Text))
            {
                if (textBox22_complete && !textBox22.Text.EndsWith("-") && !textBox22.Text.EndsWith(","))
                {
                    textBox22.BackColor = Color.White;
                }
                else
                {
                    IsCorrect = false;
                    textBox22.BackColor = Color.Pink;
                }
            }
            else
            {
                IsCorrect = false;
                textBox22.BackColor = Color.Pink;
            }
            if (!string.IsNullOrWhiteSpace(textBox21.Text))
            {
                textBox21.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                textBox21.BackColor = Color.Pink;
            }
            if (!string.IsNullOrWhiteSpace(textBox20.Text))
            {
                textBox20.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                textBox20.BackColor = Color.Pink;
            }
            if (!string.IsNullOrWhiteSpace(comboBox4.Text) && comboBox4.Text.Length < 200)
            {
                comboBox4.BackColor = Color.White;
            }
            else
            {
                IsCorrect = false;
                comboBox4.BackColor = Color.Pink;
            }

            #region 处理小样切片
            newjob.IsDemoNeed = checkBox1_copy2.Checked;
            try
            {
                if (!string.IsNullOrWhiteSpace(textBox6_copy2.Text))
                {
                    newjob.DemoFrames.Add(Convert.ToInt32(textBox6_copy2.Text));
                }
                if (!string.IsNullOrWhiteSpace(textBox7_copy2.Text))
                {
                    newjob.DemoFrames.Add(Convert.ToInt32(textBox7_copy2.Text));
                }
                if (!string.IsNullOrWhiteSpace(textBox8_copy2.Text))
                {
                    newjob.DemoFrames.Add(Convert.ToInt32(textBox8_copy2.Text));
                }
            }
            catch
            {
                // Pasted text that is no whole number counts as no preview frame given.
                newjob.DemoFrames.Clear();
            }
            if (newjob.IsDemoNeed && newjob.DemoFrames.Count == 0)
            {
                IsCorrect = false;
                textBox6_copy2.BackColor = Color.Pink;
                textBox7_copy2.BackColor = Color.Pink;
                textBox8_copy2.BackColor = Color.Pink;
            }
            else
            {
                textBox6_copy2.BackColor = Color.White;
                textBox7_copy2.BackColor = Color.White;
                textBox8_copy2.BackColor = Color.White;
            }
            #endregion
            #endregion

            #region 提交
            if (IsCorrect)
            {
                //到这里说明 所有参数都填写正确了
                #region 提交工作
                foreach (var item in listBox9.SelectedItems)
                {
                    newjob.jobinfo_details.Plugin_renderer.Add(item.ToString() + "$$$");
                }
                newjob.jobinfo_details.Maya_project_root = textBox21.Text;
                newjob.jobinfo_details.SoftwareVersion = listBox10.Text;
                newjob.jobinfo_details.RenderFile_inServer = textBox19.Text;
                newjob.jobinfo_details.RenderFile = textBox19.Text;
                newjob.Can_Upload = true;
                newjob.Frame_Range = textBox22.Text;
                newjob.isDeleted = false;
                newjob.isPause = false;
                newjob.isDownloadPause = true;
                newjob.JobProgress = "0%";
                newjob.JobStatus_text = "等待人工处理";
                newjob.JobType = "人工渲染";
                newjob.LastActiveTime = DateTime.Now;
                newjob.Project_name = comboBox4.Text;
                newjob.SoftWare = "MAYA";
                newjob.UserOutputPath = textBox20.Text;
                List<KeyValuePair<string, string>> headerparas = new List<KeyValuePair<string, string>>();
                headerparas.Add(new KeyValuePair<string, string>("jobstring", serializer.obj2Binary<JobInfo>(newjob)));
                string postdata = HttpNetWork.post(client, connect_address.Save_Job, headerparas);
                if (postdata == "ok")
                {
                    MessageBox.Show("人工渲染任务提交成功");
                }
                else
                {
                    MessageBox.Show("人工渲染任务提交失败");
                }
                #endregion
            }
            #endregion
        }

        #endregion SubmitToMaya
        #endregion
        #region 文件提示
        /// <summary>
        /// Shows the three-step hint while the tab is active. Leaving clears richTextBox1, which
        /// also wipes any frame-range error shown there.
        /// </summary>
        private void tabPage3_Enter(object sender, EventArgs e)
        { richTextBox1.Text = "1上传 2检查目录 3提交任务"; }
        private void tabPage3_Leave(object sender, EventArgs e)
        { richTextBox1.Text = ""; }        //选项卡改变时提示文件上传目录
        #endregion 

        #region 独立线程测试
        private static void ThreadTest()
        {

        }

        #endregion

        #region download功能集成

        /// <summary>
        /// Starts the download loop. It sets the continue flag that the loop and the workers poll,
        /// clears the grid, and runs Download on a background thread, so the loop does not keep the
        /// process alive at exit.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            Download_is_continue = true;
            ClearDownLoadList();
            ALLDownloadThread = new Thread(Download);
            ALLDownloadThread.IsBackground = true;
            stopDownLoadButton();
            ALLDownloadThread.Start();
        }
        /// <summary>
        /// Polls until Download_is_continue turns false. A new batch is fetched only when client is
        /// set, the queue is empty and no worker's state equals ThreadState.Background exactly.
        /// Then the grid is refilled, earlier workers are aborted and five new ones are started.
        /// The loop sleeps downloadloop_looptime between polls and clears the grid once more when
        /// it ends.
        /// </summary>
        private void Download()
        {
            while (Download_is_continue)
            {//用来下载渲染结果

                if ((client != null) && (LoopList.Count <= 0) && (downloadThread1.ThreadState != System.Threading.ThreadState.Background &&
                    downloadThread2.ThreadState != System.Threading.ThreadState.Background && downloadThread3.ThreadState != System.Threading.ThreadState.Background && downloadThread4.ThreadState 
                    != System.Threading.ThreadState.Background && downloadThread5.ThreadState != System.Threading.ThreadState.Background))
                {

                    // Cleared on the UI thread, which owns the grid.
                    ClearDownLoadList();
                    List<DownloadList> src = DownLoadFileFromCos.GetDownLoadList(this);
                    // An empty list skips the rest, and the loop waits for the next poll.
                    if (src.Count > 0)
                    {
                        LoopList = new BlockingCollection<DataTransfer.DownloadList>();
                        LoopList = GetBlockingCollection2(src);
                        // Calling CompleteAdding before any worker starts makes each worker's
                        // GetConsumingEnumerable end once the queue is drained, instead of
                        // blocking for more.
                        LoopList.CompleteAdding();
                        // Rows are added before the workers start, so modifiDowndataPros can find
                        // each entry's row by its object.
                        AddDownLoadList(src);
                        // Any worker left from an earlier batch is aborted, with a 100 ms pause
                        // after each, before a new thread replaces it.
                        if (downloadThread1 != null) { downloadThread1.Abort(); Thread.Sleep(100); }
                        if (downloadThread2 != null) { downloadThread2.Abort(); Thread.Sleep(100); }
                        if (downloadThread3 != null) { downloadThread3.Abort(); Thread.Sleep(100); }
                        if (downloadThread4 != null) { downloadThread4.Abort(); Thread.Sleep(100); }
                        if (downloadThread5 != null) { downloadThread5.Abort(); Thread.Sleep(100); }

                        // The five workers share LoopList, and the collection hands each entry to
                        // exactly one of them. Starts are spaced 100 ms apart, and each label
                        // string is passed as download2's argument.
                        downloadThread1 = new Thread(download2);
                        downloadThread1.IsBackground = true;
                        downloadThread1.Start("线程1");
                        Thread.Sleep(100);

                        downloadThread2 = new Thread(download2);
                        downloadThread2.IsBackground = true;
                        downloadThread2.Start("线程2");
                        Thread.Sleep(100);

                        downloadThread3 = new Thread(download2);
                        downloadThread3.IsBackground = true;
                        downloadThread3.Start("线程3");
                        Thread.Sleep(100);


                        downloadThread4 = new Thread(download2);
                        downloadThread4.IsBackground = true;
                        downloadThread4.Start("线程4");
                        Thread.Sleep(100);

                        downloadThread5 = new Thread(download2);
                        downloadThread5.IsBackground = true;
                        downloadThread5.Start("线程5");
                        Thread.Sleep(100);
                    }
                }
                Thread.Sleep(downloadloop_looptime);
            }
            ClearDownLoadList();
        }
        /// <summary>
        /// Worker body: takes entries until the queue is drained or Download_is_continue is false,
        /// and on that flag it returns with the rest left queued. Each entry gets a new
        /// DownLoadFileFromCos and an AddParams2 carrying the entry, client, tokenSourceDOWN and
        /// this form. An exception from one entry is caught so the worker moves on, after a 500 ms
        /// pause.
        /// </summary>
        public void download2(Object ThreadNum)
        {
            foreach (var v in LoopList.GetConsumingEnumerable())
            {
                if (!Download_is_continue) { return; }
                try
                {
                    AddParams2 ps = new AddParams2(v, client, tokenSourceDOWN, this);
                    DownLoadFileFromCos prod = new DownLoadFileFromCos();
                    prod.StartDownLoad(ps);
                }
                catch
                {

                }
                Thread.Sleep(500);
            }
        }
        public delegate void MyDel3(List<DownloadList> DownloadList);
        /// <summary>
        /// Runs on the UI thread; when called from a worker thread it re-enters itself through a
        /// blocking Invoke. Each entry becomes one row: the output path joined to the file name
        /// with a backslash, the job id, the length, a waiting status, and in column 4 the entry
        /// object itself as the key for later updates.
        /// </summary>
        public void AddDownLoadList(List<DownloadList> DownloadList)
        {
            if (this.downloadGridView2.InvokeRequired == true)
            {
                MyDel3 mydel = new MyDel3(AddDownLoadList);
                this.Invoke(mydel, DownloadList);

            }
            else
            {
                foreach (var v in DownloadList)
                {
                    int n = downloadGridView2.Rows.Add();
                    downloadGridView2.Rows[n].Cells[0].Value = v.cu.UserOutputPath + "\\" + v.sorceFileName;
                    downloadGridView2.Rows[n].Cells[1].Value = v.jobid;
                    downloadGridView2.Rows[n].Cells[2].Value = v.length;
                    downloadGridView2.Rows[n].Cells[3].Value = " 等待下载";
                    downloadGridView2.Rows[n].Cells[4].Value = v;
                }
            }
        }
        public delegate void MyDel4();

        /// <summary>
        /// Empties the grid on the UI thread, calling itself through Invoke when needed, so the
        /// caller waits until the rows are gone.
        /// </summary>
        public void ClearDownLoadList()
        {
            if (downloadGridView2.InvokeRequired == true)
            {

                MyDel4 mydel = new MyDel4(ClearDownLoadList);
                this.Invoke(mydel);
            }
            else
            {
                downloadGridView2.Rows.Clear();
            }

        }
        public delegate void MyDel5(DownloadList one, string prog);

        /// <summary>
        /// Sets the status cell of the row whose column 4 holds this exact entry. == on the
        /// object-typed cell compares references, so an equal-looking copy is not matched. Only the
        /// first match changes, and if the grid was cleared in the meantime nothing happens.
        /// </summary>
        public void modifiDowndataPros(DownloadList one, string prog)
        {
            if (downloadGridView2.InvokeRequired == true)
            {
                MyDel5 mydel = new MyDel5(modifiDowndataPros);
                this.Invoke(mydel, one, prog);

            }
            else
            {
                DataGridViewRowCollection gvs = downloadGridView2.Rows;
                foreach (DataGridViewRow row in gvs)
                {
                    if (row != null && row.Cells != null && row.Cells[4].Value != null && row.Cells[4].Value == one && row.Cells[3].Value != null)
                    {
                        row.Cells[3].Value = prog;
                        break;
                    }
                }
            }
        }
        #endregion   

    }

}
