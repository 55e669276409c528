using System;
using System.Globalization;
using System.IO;
using System.Text;
using DataTransfer;

namespace FarmServer
{
    /// <summary>
    /// Sign-in, balance, billing and messages.
    /// </summary>
    public partial class Server
    {
        private const string Operator = "渲染管理员";
        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        private const string RegisterPage = "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>注册</title></head>"
            + "<body><h1>注册</h1><p>这是本地渲染农场替身，没有在线注册。</p>"
            + "<p>请管理员在数据目录的 users.txt 中添加一行：用户名 密码 余额，例如 <code>demo demo123 100.00</code>。</p></body></html>";

        private void AccountRoutes()
        {
            routes["Account/Login2"] = Login;
            routes["Job/getUserbalance"] = c => Money(Balance(c.User));
            routes["submit_coin"] = c => "unpaid";
            routes["Job/clinet_get_mail_text"] = c => File.Exists(MailFile(c)) ? File.ReadAllText(MailFile(c), Utf8) : "";
            routes["Job/add_mail_text2"] = AddMail;
            routes["Job/client_has_new_mail"] = HasNewMail;
        }

        private string Login(Call c)
        {
            string[] user = FindUser(c["UserName"]);
            if (user == null || user.Length < 2 || user[1] != c["Password"])
            {
                return Fail;
            }
            c.NewSession = Guid.NewGuid().ToString("N");
            sessions[c.NewSession] = user[0];
            return Obj(new CosDatas
            {
                APP_ID = new Random().Next(1000000, int.MaxValue),
                SECRET_ID = Guid.NewGuid().ToString("N"),
                SECRET_KEY = Guid.NewGuid().ToString("N"),
                username = user[0],
                IsSpecial = false
            });
        }

        /// <summary>
        /// The users.txt line of name split into name, password and balance; null when absent.
        /// </summary>
        private string[] FindUser(string name)
        {
            foreach (string line in File.ReadAllLines(Path.Combine(data, "users.txt")))
            {
                string[] fields = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length > 0 && !fields[0].StartsWith("#") && fields[0] == name && UserState.PlainName(name))
                {
                    return fields;
                }
            }
            return null;
        }

        private double Balance(string user)
        {
            string[] fields = FindUser(user);
            double balance;
            return fields != null && fields.Length > 2 && double.TryParse(fields[2], NumberStyles.Float, CultureInfo.InvariantCulture, out balance) ? balance : 0;
        }

        private string MailFile(Call c)
        {
            return Path.Combine(data, "mail", c.User + ".txt");
        }

        private string AddMail(Call c)
        {
            if (string.IsNullOrWhiteSpace(c["mail_text"]))
            {
                return Fail;
            }
            File.AppendAllText(MailFile(c), c.User + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n" + c["mail_text"] + "\r\n", Utf8);
            return "ok";
        }

        /// <summary>
        /// "yes" when the thread's last entry line is the operator's.
        /// </summary>
        private string HasNewMail(Call c)
        {
            string last = "";
            if (File.Exists(MailFile(c)))
            {
                foreach (string line in File.ReadAllLines(MailFile(c), Utf8))
                {
                    if (line.StartsWith(Operator + " ") || line.StartsWith(c.User + " "))
                    {
                        last = line;
                    }
                }
            }
            return last.StartsWith(Operator + " ") ? "yes" : "no";
        }
    }
}
