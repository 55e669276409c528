/*
 * Tests the account side of the client window against the shared farm fixture: login, logout, the
 * register and contact links, recharge and messages. Each test drives the forms through the Ui
 * helpers on the UI thread. It then checks the texts, visibility and colours the controls end up
 * with, or the entries Ui.Said gained while the test ran. Tests that need a logged-in window use
 * farm.Window. The login and logout tests use farm.Fresh, whose button4 opens the login dialog.
 * Opened puts an xdg-open script first on PATH to capture the links the client hands to the
 * system.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace dalledex.Tests
{
    /// <summary>
    /// xUnit gives every test of the "farm" collection the same Farm fixture and runs those tests
    /// one after another, so they share the windows and the farm's data.
    /// </summary>
    [Collection("farm")]
    public class AccountTests
    {
        readonly Farm farm;

        public AccountTests(Farm farm) { this.farm = farm; }

        [Fact]
        public void LoginFillsTheKeysAndOpensTheJobPages()
        {
            Assert.True(MainWindow.APP_ID > 0);
            Assert.False(string.IsNullOrEmpty(MainWindow.SECRET_ID));
            Assert.False(string.IsNullOrEmpty(MainWindow.SECRET_KEY));
            Ui.Do(() =>
            {
                // After login, label2 shows the user, the job page sits in tabControl_top,
                // button31 shows and button4 hides; label6 shows the balance, the same 100.00 the
                // recharge test reads from the farm.
                Assert.Equal(Farm.User, farm.Window.label2.Text);
                Assert.Same(farm.Window.tabControl_top, farm.Window.tabPage_jobinfo.Parent);
                Assert.True(Ui.Get<Button>(farm.Window, "button31").Visible);
                Assert.False(Ui.Get<Button>(farm.Window, "button4").Visible);
                Assert.Equal("100.00", Ui.Get<Label>(farm.Window, "label6").Text);
            });
        }

        [Fact]
        public void LoginRefusesAWrongPasswordAndEmptyFields()
        {
            // The count is taken first so the assertion below looks only at the messages this test
            // adds.
            int said = Ui.Said.Count;
            Form dialog = null;
            // The handler gets the dialog that button4 opens; neither failed attempt closes it,
            // and closing it by hand lets Ui.Run finish.
            Ui.Run(() => Ui.Click(Ui.Get(farm.Fresh, "button4")), (Action<Form>)(f =>
            {
                dialog = f;
                Farm.Login(Farm.User, "wrong")(f);
                Farm.Login("", "")(f);
                Assert.True(f.Visible);
                f.Close();
            }));
            // Only the first line of each message is compared, in the order shown.
            Assert.Equal(new[] { "用户名或密码错误", "请输入用户名和密码" }, Ui.Said.Skip(said).Select(s => s.Split('\n')[0]));
            Ui.Do(() => Assert.True(Ui.Get<Button>(farm.Fresh, "button4").Visible));
        }

        [Fact]
        public void LogoutAsksFirstAndStaysWhenCancelled()
        {
            int said = Ui.Said.Count;
            // Cancel answers the confirmation that closing raises; that question is the first new
            // entry of Ui.Said.
            Ui.Run(() => farm.Fresh.Close(), DialogResult.Cancel);
            Assert.StartsWith("确定要退出吗", Ui.Said[said]);
            Ui.Do(() => Assert.True(farm.Fresh.Visible));
        }

        /// <summary>
        /// Clicks the buttons with a stand-in xdg-open first on the PATH, and answers the links
        /// it was handed.
        /// </summary>
        static string[] Opened(MainWindow window, params string[] buttons)
        {
            // A new folder with a unique name for each call, so one call never reads another's
            // log.
            string bin = Path.Combine(Path.GetTempPath(), "dalledex-browser-" + Guid.NewGuid().ToString("N"));
            string log = Path.Combine(bin, "opened.txt");
            Directory.CreateDirectory(bin);
            // The script appends its first argument, the link it was handed, to opened.txt.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + log + "'\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting the folder first makes this xdg-open the one found; the finally block
            // restores PATH and removes the folder even when the wait fails.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                foreach (string button in buttons) Ui.Run(() => Ui.Click(Ui.Get(window, button)));
                // Waits for one logged line per button.
                Ui.Until(() => File.Exists(log) && File.ReadAllLines(log).Length == buttons.Length);
                return File.ReadAllLines(log);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(bin, true);
            }
        }

        [Fact]
        public void RegisterOpensThePageOfTheFarmInTheBrowser()
        {
            string[] opened = Opened(farm.Fresh, "button2");
            // The link must be connect_address.register, and fetching it must return an HTML page.
            Assert.Equal(new[] { connect_address.register }, opened);
            using (var web = new WebClient())
            {
                Assert.Contains("<html", web.DownloadString(opened[0]));
            }
        }

        [Fact]
        public void ContactButtonsOpenTheChatLink()
        {
            string chat = "http://wpa.qq.com/msgrd?v=3&uin=" + MainWindow.ServerQQNum + "&site=qq&menu=yes";
            // All three buttons open the same chat link built from MainWindow.ServerQQNum.
            Assert.Equal(new[] { chat, chat, chat }, Opened(farm.Window, "button5", "button36", "button10"));
        }

        [Fact]
        public void RechargeAnswersUnpaidAndKeepsTheBalance()
        {
            int said = Ui.Said.Count;
            Ui.Run(() => Ui.Click(Ui.Get(farm.Window, "button1")));
            // button1 leaves a single PAY form open, found through Application.OpenForms.
            Form pay = Ui.Do(() => Application.OpenForms.OfType<PAY>().Single());
            Ui.Run(() =>
            {
                Ui.Get<TextBox>(pay, "textBox_coin").Text = "50";
                Ui.Click(Ui.Get(pay, "button_pay"));
            });
            Assert.Contains("未完成", Ui.Said[said]);
            // The balance is asked of the farm directly, so an unpaid recharge has left it at
            // 100.00.
            Assert.Equal("100.00", Farm.Post(connect_address.getUserbalance));
            // Closed so that later tests find no PAY form left over.
            Ui.Do(() => pay.Close());
        }

        [Fact]
        public void MessagesAreAddedShownAndNewOnesFlagged()
        {
            // The Guid keeps the text apart from earlier messages in the user's shared mailbox.
            string text = "留言 " + Guid.NewGuid();
            var box = Ui.Get<TextBox>(farm.Window, "add_mail_text");
            Ui.Run(() => { box.Text = text; Ui.Click(Ui.Get(farm.Window, "button28")); });
            Ui.Do(() => Assert.Contains(text, Ui.Get<RichTextBox>(farm.Window, "richTextBox3").Text));

            int said = Ui.Said.Count;
            Ui.Run(() => { box.Text = " "; Ui.Click(Ui.Get(farm.Window, "button28")); });
            // A message of only whitespace is dropped without any message box.
            Assert.Equal(said, Ui.Said.Count);

            // A reply appended to the user's mail file on the farm is what the next
            // check_if_has_new_mail has to flag, via the tab text and the gold button37.
            File.AppendAllText(Path.Combine(farm.Data, "mail", Farm.User + ".txt"), "渲染管理员 " + DateTime.Now + "\r\n已收到\r\n");
            Ui.Run(() => farm.Window.check_if_has_new_mail());
            Ui.Do(() =>
            {
                Assert.Equal("有新信息", Ui.Get<TabPage>(farm.Window, "tabPage_welcome").Text);
                Assert.Equal(System.Drawing.Color.Gold, Ui.Get<Button>(farm.Window, "button37").BackColor);
            });
        }
    }
}
