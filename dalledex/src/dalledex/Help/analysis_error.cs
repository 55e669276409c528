/*
 * Shows fixed help text in a read-only multiline box. The constructor joins four sections
 * (analysis failure, missing output file format, missing maps, timeout) with "\r\n", the line
 * break a multiline TextBox shows. Closing the window is its only action.
 */
using System;
using System.Windows.Forms;

namespace dalledex.Help
{
    /// <summary>
    /// Read-only help on the states the analysis grid (dataGridView5) can end in, opened from
    /// MainWindow.label18.
    /// </summary>
    public class analysis_error : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;

        public analysis_error()
        {
            InitializeComponent();
            // The timeout figures in this text (a 15-minute default, 5 to 300 minutes) are literal
            // and are not read from any setting, so they must be kept in line by hand.
            textBox1.Text = String.Join("\r\n", new string[]
            {
                "【分析异常】",
                "分析程序没有正常结束，或在超时时间内没有写出分析结果。常见原因和处理办法：",
                "1. 没有设置该版本 3ds Max 的程序路径，或路径不是 3dsmax.exe：点击“设置”，在“软件路径”页为所选版本指定正确的可执行文件。",
                "2. 场景较大，在超时时间内没有打开完：在分析列表中点右键，在“分析超时时间”里选一个更长的时间。",
                "3. 提示“无法获取文件权限”：客户端无法改写 bin 文件夹里的脚本或结果文件，请退出后以管理员身份运行客户端。",
                "处理后在该行点右键，选择“重新分析”。",
                "",
                "【未指定主图/通道输出格式或max错误】",
                "场景的渲染输出没有指定保存文件，或文件名没有扩展名；渲染元素（通道）的输出文件也一样。",
                "请在 3ds Max 中打开场景，在“渲染设置 - 公用 - 渲染输出”中勾选“保存文件”，指定带扩展名的文件（如 .png、.tga、.exr），渲染元素同样指定带扩展名的文件，保存场景后在该行点右键重新分析。",
                "",
                "【缺少贴图】",
                "“贴图”一列显示为“找到的文件数/全部文件数”（全部文件数含场景文件本身）。找不到的贴图不会上传，渲染结果会缺少这些贴图。",
                "点击该行的提交按钮可在任务详情中查看缺少的贴图。请在 3ds Max 中用“资源追踪”（Shift+T）把缺少的贴图重新指定到本机存在的路径并保存场景，然后在该行点右键刷新贴图或重新分析。",
                "",
                "【超时】",
                "“倒计时”一列显示本次分析剩余的时间，时间用完时分析程序会被结束，该行显示“分析异常”。",
                "默认超时为 15 分钟，可在分析列表的右键菜单“分析超时时间”中改为 5 到 300 分钟，然后重新分析。"
            });
            // Leaves the caret at the start with nothing selected.
            textBox1.Select(0, 0);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Esc runs this too, since CancelButton points at this button.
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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(560, 380);
            this.textBox1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(482, 404);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 30);
            this.button1.TabIndex = 1;
            this.button1.Text = "关闭";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // analysis_error
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(584, 446);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "analysis_error";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "分析错误说明";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
