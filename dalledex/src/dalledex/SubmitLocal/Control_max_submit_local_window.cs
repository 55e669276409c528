/*
 * Completes an analysed job: it shows the scene details, collects the user's fields, validates
 * them in one pass and writes them into the same JobInfo before posting it. Every failing field
 * turns pink at once instead of validation stopping at the first error. After an "ok" reply the
 * job's row is removed from mw.dataGridView5, matched by object identity, then mw.button47_Click
 * runs and the job-info tab is selected. On any other reply the window stays open and the job
 * keeps the values just written.
 */
using DataTransfer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace dalledex.SubmitLocal
{
    /// <summary>
    /// Completes an analysed 3ds Max job (project name, output folder, frames, preview frames)
    /// and submits it with Save_Job_and_upload_temp, as ToolStripMenuItem_submit_Click does.
    /// </summary>
    public class Control_max_submit_local_window : Form
    {
        private MainWindow mw;
        /// <summary>
        /// This is the caller's JobInfo, the same object held in the grid row's analysis_Data cell,
        /// and it is edited in place.
        /// </summary>
        private JobInfo job;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_scene;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_version;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label_camera;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label_size;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_project_name;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_output;
        private System.Windows.Forms.Button button_output;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_frame_range;
        private System.Windows.Forms.CheckBox checkBox_demo;
        private System.Windows.Forms.TextBox textBox_demo1;
        private System.Windows.Forms.TextBox textBox_demo2;
        private System.Windows.Forms.TextBox textBox_demo3;
        private System.Windows.Forms.Label label_tip;
        private System.Windows.Forms.Button button_submit;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

        public Control_max_submit_local_window(MainWindow mw, JobInfo job)
        {
            InitializeComponent();
            this.mw = mw;
            this.job = job;
            label_scene.Text = job.jobinfo_details.RenderFile;
            label_version.Text = job.jobinfo_details.SoftwareVersion;
            label_camera.Text = job.jobinfo_details.Current_Camera;
            label_size.Text = job.jobinfo_details.renderWidth + " x " + job.jobinfo_details.renderHeight;
            // The TextChanged handler is already attached by InitializeComponent, so this prefill
            // immediately sets label_tip for the analysed range.
            textBox_frame_range.Text = job.Frame_Range;
        }

        /// <summary>
        /// True when every number of the frame text (after "-" and "," are treated alike) is an int
        /// greater than the one before, e.g. "1-10,20"; "10-5" and "3,3" fail.
        /// </summary>
        private static bool frames_ascending(string text)
        {
            // "1-10,20" becomes "1,10,20" and then [1, 10, 20], which passes. Empty entries are
            // dropped, so empty text yields no numbers and returns true; the submit check catches
            // blank text separately.
            string[] numbers = text.Replace("-", ",").Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // Starting at int.MinValue lets any first number pass.
            int last = int.MinValue;
            foreach (string s in numbers)
            {
                int n;
                // TryParse fails on overflow, so "99999999999" is rejected along with a number
                // that is not larger than the one before it.
                if (!int.TryParse(s, out n) || n <= last)
                {
                    return false;
                }
                last = n;
            }
            return true;
        }

        /// <summary>
        /// Only ASCII 0-9 count as digits, which is stricter than the char.IsNumber key filters.
        /// Empty text returns true.
        /// </summary>
        private static bool only_digits(string text, bool separators)
        {
            foreach (char c in text)
            {
                if (!(c >= '0' && c <= '9') && !(separators && (c == '-' || c == ',')))
                {
                    return false;
                }
            }
            return true;
        }

        private void textBox_frame_range_TextChanged(object sender, EventArgs e)
        {
            // This is only a hint; button_submit_Click runs its own check.
            label_tip.Text = frames_ascending(textBox_frame_range.Text) ? "" : "渲染帧数填写有误，后面的数字必须大于前面的数字";
        }

        /// <summary>
        /// Same key filter as the manual Max form's frame box: digits, '-' and ',', no separator
        /// first or after another separator, one '-' per segment.
        /// </summary>
        private void textBox_frame_range_KeyPress(object sender, KeyPressEventArgs e)
        {
            string text = textBox_frame_range.Text;
            // Backspace and digits are always allowed; the TextChanged handler rechecks the order
            // afterwards.
            if (e.KeyChar == '\b' || char.IsNumber(e.KeyChar))
            {
                return;
            }
            if (e.KeyChar != '-' && e.KeyChar != ',')
            {
                e.Handled = true;
                return;
            }
            // A separator cannot come first or directly after another separator.
            if (text.Length == 0 || text.EndsWith("-") || text.EndsWith(","))
            {
                e.Handled = true;
                return;
            }
            if (e.KeyChar == '-')
            {
                // The loop scans back to the last non-digit. In "1-5" a second '-' is blocked,
                // while in "1-5,7" the last non-digit is ',' so '-' is allowed. If the text is all
                // digits, '-' is allowed.
                for (int i = text.Length - 1; i >= 0; i--)
                {
                    if (!char.IsNumber(text[i]))
                    {
                        e.Handled = text[i] == '-';
                        break;
                    }
                }
            }
        }

        private void textBox_demo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Preview boxes take digits and backspace only, so each box holds one frame.
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
        }

        private void checkBox_demo_Click(object sender, EventArgs e)
        {
            // Click fires after Checked has toggled, so an unchecked box means previews were just
            // turned off. The three boxes are cleared so no old frames are submitted.
            if (!checkBox_demo.Checked)
            {
                MessageBox.Show("不渲染小样，可能会渲染大量错误结果，浪费渲染资金");
                textBox_demo1.Clear(); textBox_demo2.Clear(); textBox_demo3.Clear();
            }
            textBox_demo1.Enabled = checkBox_demo.Checked;
            textBox_demo2.Enabled = checkBox_demo.Checked;
            textBox_demo3.Enabled = checkBox_demo.Checked;
        }

        private void button_output_Click(object sender, EventArgs e)
        {
            // The 190-character limit matches the submit check. Any rejected choice leaves the
            // previous folder in the box.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK && !String.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath) && folderBrowserDialog1.SelectedPath.Length < 190
                && mw.Check_output_repeat(folderBrowserDialog1.SelectedPath))
            {
                textBox_output.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Turns a field pink when it fails and white when it passes; returns whether it passed.
        /// </summary>
        private static bool mark(Control box, bool ok)
        {
            box.BackColor = ok ? Color.White : Color.Pink;
            return ok;
        }

        private void button_submit_Click(object sender, EventArgs e)
        {
            bool IsCorrect = true;
            string project = textBox_project_name.Text;
            // The &= operator evaluates its right side every time, so mark runs for each field and
            // every failure is coloured, not only the first.
            IsCorrect &= mark(textBox_project_name, !string.IsNullOrWhiteSpace(project) && project.Length < 200);
            IsCorrect &= mark(textBox_output, !string.IsNullOrWhiteSpace(textBox_output.Text) && textBox_output.Text.Length < 190);
            string frames = textBox_frame_range.Text;
            // "1-10,20" passes; "-5", "5," and "10-5" fail.
            IsCorrect &= mark(textBox_frame_range, !string.IsNullOrWhiteSpace(frames) && only_digits(frames, true)
                && frames_ascending(frames) && !frames.StartsWith("-") && !frames.StartsWith(",")
                && !frames.EndsWith("-") && !frames.EndsWith(","));

            List<int> demo_frames = new List<int>();
            bool demo_ok = true;
            foreach (TextBox box in new[] { textBox_demo1, textBox_demo2, textBox_demo3 })
            {
                string text = box.Text.Trim();
                // Blank boxes pass, and all boxes pass when previews are off. Length < 10 caps a
                // value at 999,999,999, so Convert.ToInt32 cannot overflow.
                bool ok = !checkBox_demo.Checked || text == "" || (only_digits(text, false) && text.Length < 10);
                if (ok && checkBox_demo.Checked && text != "")
                {
                    demo_frames.Add(Convert.ToInt32(text));
                }
                demo_ok &= mark(box, ok);
            }
            // With previews on, at least one frame is required; if all three boxes are blank, all
            // three turn pink.
            if (checkBox_demo.Checked && demo_ok && demo_frames.Count == 0)
            {
                demo_ok = false;
                mark(textBox_demo1, false); mark(textBox_demo2, false); mark(textBox_demo3, false);
            }
            // The job is left untouched until every field passes.
            if (!IsCorrect || !demo_ok)
            {
                return;
            }

            job.Project_name = project;
            job.UserOutputPath = textBox_output.Text;
            job.Frame_Range = frames;
            job.IsDemoNeed = checkBox_demo.Checked;
            // Clearing first replaces the preview frames from any earlier submit of the same job.
            job.DemoFrames.Clear();
            job.DemoFrames.AddRange(demo_frames);
            job.JobStatus_text = "等待上传";
            job.Can_Upload = true;
            List<KeyValuePair<string, string>> all_argu = new List<KeyValuePair<string, string>>();
            // The whole job travels as one serialized form field.
            all_argu.Add(new KeyValuePair<string, string>("jobstring", serializer.obj2Binary<JobInfo>(job)));
            string result = HttpNetWork.post(MainWindow.client, connect_address.Save_Job_and_upload_temp, all_argu);
            if (result == "ok")
            {
                MessageBox.Show("自动渲染提交成功,开始上传资源");
                foreach (DataGridViewRow row in mw.dataGridView5.Rows)
                {
                    // The row is found by object identity, not by matching field values.
                    if (ReferenceEquals(row.Cells["analysis_Data"].Value, job))
                    {
                        mw.dataGridView5.Rows.Remove(row);
                        // The loop stops right after the removal so the enumeration does not
                        // continue over the changed Rows collection.
                        break;
                    }
                }
                mw.button47_Click(null, null);
                mw.tabControl_top.SelectedTab = mw.tabPage_jobinfo;
                // Closes the modal window with OK.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("提交失败");
            }
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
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
            this.label_scene = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_version = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label_camera = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label_size = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_project_name = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_output = new System.Windows.Forms.TextBox();
            this.button_output = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_frame_range = new System.Windows.Forms.TextBox();
            this.checkBox_demo = new System.Windows.Forms.CheckBox();
            this.textBox_demo1 = new System.Windows.Forms.TextBox();
            this.textBox_demo2 = new System.Windows.Forms.TextBox();
            this.textBox_demo3 = new System.Windows.Forms.TextBox();
            this.label_tip = new System.Windows.Forms.Label();
            this.button_submit = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "场景文件:";
            // 
            // label_scene
            // 
            this.label_scene.AutoSize = true;
            this.label_scene.Location = new System.Drawing.Point(100, 15);
            this.label_scene.Name = "label_scene";
            this.label_scene.Size = new System.Drawing.Size(0, 17);
            this.label_scene.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "软件版本:";
            // 
            // label_version
            // 
            this.label_version.AutoSize = true;
            this.label_version.Location = new System.Drawing.Point(100, 45);
            this.label_version.Name = "label_version";
            this.label_version.Size = new System.Drawing.Size(0, 17);
            this.label_version.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "摄像机:";
            // 
            // label_camera
            // 
            this.label_camera.AutoSize = true;
            this.label_camera.Location = new System.Drawing.Point(100, 75);
            this.label_camera.Name = "label_camera";
            this.label_camera.Size = new System.Drawing.Size(0, 17);
            this.label_camera.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 17);
            this.label4.TabIndex = 6;
            this.label4.Text = "尺寸:";
            // 
            // label_size
            // 
            this.label_size.AutoSize = true;
            this.label_size.Location = new System.Drawing.Point(100, 105);
            this.label_size.Name = "label_size";
            this.label_size.Size = new System.Drawing.Size(0, 17);
            this.label_size.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 140);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 17);
            this.label5.TabIndex = 8;
            this.label5.Text = "项目名称:";
            // 
            // textBox_project_name
            // 
            this.textBox_project_name.Location = new System.Drawing.Point(100, 137);
            this.textBox_project_name.Name = "textBox_project_name";
            this.textBox_project_name.Size = new System.Drawing.Size(300, 23);
            this.textBox_project_name.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 175);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 17);
            this.label6.TabIndex = 10;
            this.label6.Text = "输出文件夹:";
            // 
            // textBox_output
            // 
            this.textBox_output.Location = new System.Drawing.Point(100, 172);
            this.textBox_output.Name = "textBox_output";
            this.textBox_output.ReadOnly = true;
            this.textBox_output.Size = new System.Drawing.Size(300, 23);
            this.textBox_output.TabIndex = 11;
            // 
            // button_output
            // 
            this.button_output.Location = new System.Drawing.Point(410, 169);
            this.button_output.Name = "button_output";
            this.button_output.Size = new System.Drawing.Size(87, 30);
            this.button_output.TabIndex = 12;
            this.button_output.Text = "选择...";
            this.button_output.UseVisualStyleBackColor = true;
            this.button_output.Click += new System.EventHandler(this.button_output_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 210);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 17);
            this.label7.TabIndex = 13;
            this.label7.Text = "渲染帧数:";
            // 
            // textBox_frame_range
            // 
            this.textBox_frame_range.Location = new System.Drawing.Point(100, 207);
            this.textBox_frame_range.Name = "textBox_frame_range";
            this.textBox_frame_range.Size = new System.Drawing.Size(300, 23);
            this.textBox_frame_range.TabIndex = 14;
            this.textBox_frame_range.TextChanged += new System.EventHandler(this.textBox_frame_range_TextChanged);
            this.textBox_frame_range.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_frame_range_KeyPress);
            // 
            // checkBox_demo
            // 
            this.checkBox_demo.AutoSize = true;
            this.checkBox_demo.Checked = true;
            this.checkBox_demo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_demo.Location = new System.Drawing.Point(12, 245);
            this.checkBox_demo.Name = "checkBox_demo";
            this.checkBox_demo.Size = new System.Drawing.Size(75, 21);
            this.checkBox_demo.TabIndex = 15;
            this.checkBox_demo.Text = "渲染小样";
            this.checkBox_demo.UseVisualStyleBackColor = true;
            this.checkBox_demo.Click += new System.EventHandler(this.checkBox_demo_Click);
            // 
            // textBox_demo1
            // 
            this.textBox_demo1.Location = new System.Drawing.Point(100, 243);
            this.textBox_demo1.Name = "textBox_demo1";
            this.textBox_demo1.Size = new System.Drawing.Size(60, 23);
            this.textBox_demo1.TabIndex = 16;
            this.textBox_demo1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_demo_KeyPress);
            // 
            // textBox_demo2
            // 
            this.textBox_demo2.Location = new System.Drawing.Point(170, 243);
            this.textBox_demo2.Name = "textBox_demo2";
            this.textBox_demo2.Size = new System.Drawing.Size(60, 23);
            this.textBox_demo2.TabIndex = 17;
            this.textBox_demo2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_demo_KeyPress);
            // 
            // textBox_demo3
            // 
            this.textBox_demo3.Location = new System.Drawing.Point(240, 243);
            this.textBox_demo3.Name = "textBox_demo3";
            this.textBox_demo3.Size = new System.Drawing.Size(60, 23);
            this.textBox_demo3.TabIndex = 18;
            this.textBox_demo3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_demo_KeyPress);
            // 
            // label_tip
            // 
            this.label_tip.AutoSize = true;
            this.label_tip.ForeColor = System.Drawing.Color.Red;
            this.label_tip.Location = new System.Drawing.Point(12, 280);
            this.label_tip.Name = "label_tip";
            this.label_tip.Size = new System.Drawing.Size(0, 17);
            this.label_tip.TabIndex = 19;
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(317, 310);
            this.button_submit.Name = "button_submit";
            this.button_submit.Size = new System.Drawing.Size(87, 30);
            this.button_submit.TabIndex = 20;
            this.button_submit.Text = "提交";
            this.button_submit.UseVisualStyleBackColor = true;
            this.button_submit.Click += new System.EventHandler(this.button_submit_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(410, 310);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(87, 30);
            this.button_cancel.TabIndex = 21;
            this.button_cancel.Text = "取消";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // Control_max_submit_local_window
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(509, 352);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label_scene);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label_version);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label_camera);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label_size);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox_project_name);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBox_output);
            this.Controls.Add(this.button_output);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBox_frame_range);
            this.Controls.Add(this.checkBox_demo);
            this.Controls.Add(this.textBox_demo1);
            this.Controls.Add(this.textBox_demo2);
            this.Controls.Add(this.textBox_demo3);
            this.Controls.Add(this.label_tip);
            this.Controls.Add(this.button_submit);
            this.Controls.Add(this.button_cancel);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Control_max_submit_local_window";
            this.ShowInTaskbar = false;
            this.Text = "提交自动渲染任务";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
