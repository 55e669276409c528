/*
 * Sends the typed user name and password through the shared MainWindow.client to the login address
 * and decodes the text reply. Bad input, a network failure and an unusable reply each show a
 * message and return, so the dialog stays open for another try.
 */
using DataTransfer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace dalledex
{
    /// <summary>
    /// Login dialog opened by MainWindow.button4. A reply that decodes to a CosDatas with a user
    /// name fills the storage keys of MainWindow, runs LoginSuccess on the UI thread and closes
    /// with DialogResult.OK; every other reply leaves the dialog open with a message.
    /// </summary>
    public class login : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_user;
        private System.Windows.Forms.TextBox textBox_password;
        private System.Windows.Forms.Button button_login;
        private System.Windows.Forms.Button button_cancel;
        private MainWindow mw;

        public login(MainWindow mw)
        {
            InitializeComponent();
            this.mw = mw;
        }

        /// <summary>
        /// Also runs on Enter, because AcceptButton is this button.
        /// </summary>
        private void button_login_Click(object sender, EventArgs e)
        {
            // Only the user name is trimmed; the password is sent exactly as typed, spaces
            // included.
            string userName = textBox_user.Text.Trim();
            string password = textBox_password.Text;
            if (String.IsNullOrWhiteSpace(userName) || String.IsNullOrEmpty(password))
            {
                MessageBox.Show("请输入用户名和密码");
                return;
            }

            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            list.Add(new KeyValuePair<string, string>("UserName", userName));
            list.Add(new KeyValuePair<string, string>("Password", password));
            string RESP = HttpNetWork.post(MainWindow.client, connect_address.login, list);
            // The literal reply connect_fail is caught before decoding, so a network failure never
            // shows as wrong credentials.
            if (RESP == "connect_fail")
            {
                MessageBox.Show("网络连接失败，请检查网络后重试");
                return;
            }

            // "fail" and any other text that is not a serialized CosDatas leave data null.
            CosDatas data = null;
            DeSerialize.Binary2string(RESP, ref data);
            // A decoded object with a blank user name counts as a failed login, the same as a
            // reply that did not decode.
            if (data == null || String.IsNullOrWhiteSpace(data.username))
            {
                MessageBox.Show("用户名或密码错误");
                return;
            }

            // These static fields are set before LoginSuccess runs, so it sees the new keys and
            // IsLogin true.
            MainWindow.APP_ID = data.APP_ID;
            MainWindow.SECRET_ID = data.SECRET_ID;
            MainWindow.SECRET_KEY = data.SECRET_KEY;
            MainWindow.IsSpecial = data.IsSpecial;
            MainWindow.IsLogin = true;

            string name = data.username;
            // Invoke waits until LoginSuccess finishes on the main window's thread, so the dialog
            // closes only afterwards.
            mw.Invoke(new LoginSuccessD(() => mw.LoginSuccess(name)));
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Also runs on Esc, because CancelButton is this button.
        /// </summary>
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_user = new System.Windows.Forms.TextBox();
            this.textBox_password = new System.Windows.Forms.TextBox();
            this.button_login = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户名";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "密码";
            // 
            // textBox_user
            // 
            this.textBox_user.Location = new System.Drawing.Point(90, 27);
            this.textBox_user.Name = "textBox_user";
            this.textBox_user.Size = new System.Drawing.Size(200, 23);
            this.textBox_user.TabIndex = 1;
            // 
            // textBox_password
            // 
            this.textBox_password.Location = new System.Drawing.Point(90, 69);
            this.textBox_password.Name = "textBox_password";
            this.textBox_password.PasswordChar = '*';
            this.textBox_password.Size = new System.Drawing.Size(200, 23);
            this.textBox_password.TabIndex = 3;
            // 
            // button_login
            // 
            this.button_login.Location = new System.Drawing.Point(90, 115);
            this.button_login.Name = "button_login";
            this.button_login.Size = new System.Drawing.Size(90, 30);
            this.button_login.TabIndex = 4;
            this.button_login.Text = "登录";
            this.button_login.UseVisualStyleBackColor = true;
            this.button_login.Click += new System.EventHandler(this.button_login_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(200, 115);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(90, 30);
            this.button_cancel.TabIndex = 5;
            this.button_cancel.Text = "取消";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // login
            // 
            this.AcceptButton = this.button_login;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(330, 170);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_user);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox_password);
            this.Controls.Add(this.button_login);
            this.Controls.Add(this.button_cancel);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "login";
            this.ShowInTaskbar = false;
            this.Text = "用户登录";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
