/*
 * Shows the user's balance and lets them recharge it. The balance is read when the form loads and
 * read again after each recharge that gets any answer other than "connect_fail". The pay button
 * checks the amount locally before anything is posted. Every request goes through HttpNetWork.post
 * with the shared MainWindow.client.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace dalledex
{
    /// <summary>
    /// Recharge window opened by MainWindow.button1. It shows the balance and posts an amount to
    /// submit_coin. Only the reply "ok" counts as paid; the balance is read again after every
    /// answered recharge, so an unpaid one leaves the same number on screen.
    /// </summary>
    public class PAY : Form
    {
        /// <summary>
        /// InitializeComponent below never assigns this, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_balance;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_coin;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button_pay;
        private System.Windows.Forms.Button button_close;

        public PAY()
        {
            InitializeComponent();
        }

        private void PAY_Load(object sender, EventArgs e)
        {
            // Load runs before the form is first shown, so a good reply replaces the "--"
            // placeholder before the user sees it.
            getUserbalance();
        }

        /// <summary>
        /// Like MainWindow.getUserbalance, a blank or "fail" reply keeps the old text; so does a
        /// network failure.
        /// </summary>
        private void getUserbalance()
        {
            // Null is passed because this request sends no form fields.
            string RESP = HttpNetWork.post(MainWindow.client, connect_address.getUserbalance, null);
            if (!String.IsNullOrWhiteSpace(RESP) && RESP != "fail" && RESP != "connect_fail")
            {
                label_balance.Text = RESP;
            }
        }

        private void button_pay_Click(object sender, EventArgs e)
        {
            decimal coin;
            // NumberStyles.Number accepts a sign, a decimal point and thousands separators, so
            // "1,000.50" parses as 1000.50. "-5" also parses, but coin <= 0 then rejects it, as it
            // rejects "0".
            if (!Decimal.TryParse(textBox_coin.Text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out coin) || coin <= 0)
            {
                MessageBox.Show("请输入大于0的充值金额");
                return;
            }

            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            // Formatted with the invariant culture, so "1,000.50" is sent as "1000.50" whatever
            // the machine's culture is.
            list.Add(new KeyValuePair<string, string>("coin", coin.ToString(CultureInfo.InvariantCulture)));
            string RESP = HttpNetWork.post(MainWindow.client, connect_address.submit_coin, list);
            // Only this reply skips the balance refresh. A reply of "fail" or an empty reply still
            // refreshes the balance and falls through to the unpaid message.
            if (RESP == "connect_fail")
            {
                MessageBox.Show("网络连接失败，请检查网络后重试");
                return;
            }
            // The label is refreshed before the message box appears, so the box opens over the
            // server's latest figure.
            getUserbalance();
            if (RESP == "ok")
            {
                MessageBox.Show("充值成功");
            }
            else
            {
                MessageBox.Show("支付未完成，余额未变动");
            }
        }

        private void button_close_Click(object sender, EventArgs e)
        {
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
            this.label1 = new System.Windows.Forms.Label();
            this.label_balance = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_coin = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.button_pay = new System.Windows.Forms.Button();
            this.button_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "当前余额：";
            // 
            // label_balance
            // 
            this.label_balance.AutoSize = true;
            this.label_balance.Location = new System.Drawing.Point(120, 30);
            this.label_balance.Name = "label_balance";
            this.label_balance.Size = new System.Drawing.Size(18, 17);
            this.label_balance.TabIndex = 1;
            this.label_balance.Text = "--";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "充值金额：";
            // 
            // textBox_coin
            // 
            this.textBox_coin.Location = new System.Drawing.Point(120, 69);
            this.textBox_coin.Name = "textBox_coin";
            this.textBox_coin.Size = new System.Drawing.Size(120, 23);
            this.textBox_coin.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(246, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 17);
            this.label3.TabIndex = 4;
            this.label3.Text = "元";
            // 
            // button_pay
            // 
            this.button_pay.Location = new System.Drawing.Point(120, 115);
            this.button_pay.Name = "button_pay";
            this.button_pay.Size = new System.Drawing.Size(80, 30);
            this.button_pay.TabIndex = 5;
            this.button_pay.Text = "充值";
            this.button_pay.UseVisualStyleBackColor = true;
            this.button_pay.Click += new System.EventHandler(this.button_pay_Click);
            // 
            // button_close
            // 
            this.button_close.Location = new System.Drawing.Point(210, 115);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(80, 30);
            this.button_close.TabIndex = 6;
            this.button_close.Text = "关闭";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // PAY
            // 
            this.AcceptButton = this.button_pay;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_close;
            this.ClientSize = new System.Drawing.Size(330, 170);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label_balance);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_coin);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.button_pay);
            this.Controls.Add(this.button_close);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PAY";
            this.Text = "账户充值";
            this.Load += new System.EventHandler(this.PAY_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
