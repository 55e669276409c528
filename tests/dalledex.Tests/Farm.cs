using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataTransfer;
using Xunit;

namespace dalledex.Tests
{
    [CollectionDefinition("farm")]
    public class FarmCollection : ICollectionFixture<Farm> { }

    /// <summary>
    /// The farm stand-in on the port of this assembly's App.config, a fresh data folder, and two
    /// main windows created as Program does: Fresh stays logged out, Window logs in as the user.
    /// </summary>
    public class Farm : IDisposable
    {
        public const string User = "tester";
        public const string Password = "secret";
        public readonly string Data = Path.Combine(Path.GetTempPath(), "dalledex-farm-" + Guid.NewGuid().ToString("N"));
        public readonly MainWindow Fresh;
        public readonly MainWindow Window;
        readonly FarmServer.Server server;

        public Farm()
        {
            Directory.CreateDirectory(Data);
            File.WriteAllText(Path.Combine(Data, "users.txt"), User + " " + Password + " 100.00\n");
            server = FarmServer.Server.Start(new Uri(ConfigurationManager.AppSettings["root"]).Port, Data);
            // The client keeps Longhorn.ssk, bin\max.ms and Setting.ini in the working folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            File.Delete("Setting.ini");
            MainWindow.downloadloop_looptime = 1000;
            MainWindow.uploadloop_looptime = 1000;
            Ui.Start();
            Fresh = Ui.Do(() => Show(new MainWindow()));
            Window = Ui.Do(() => Show(new MainWindow()));
            Ui.Run(() => Ui.Click(Ui.Get(Window, "button4")), Login(User, Password));
        }

        static MainWindow Show(MainWindow w)
        {
            w.Show();
            return w;
        }

        /// <summary>Fills the login dialog and presses its login button.</summary>
        public static Action<Form> Login(string user, string password)
        {
            return f =>
            {
                Ui.Get<TextBox>(f, "textBox_user").Text = user;
                Ui.Get<TextBox>(f, "textBox_password").Text = password;
                Ui.Click(Ui.Get(f, "button_login"));
            };
        }

        public string UserFolder { get { return Path.Combine(Data, "files", User); } }

        public object Control(string name) { return Ui.Get(Window, name); }

        public DataGridView Grid(string name) { return (DataGridView)Control(name); }

        /// <summary>Posts to the farm through the client's shared HttpClient, as the client does.</summary>
        public static string Post(string address, params string[] fields)
        {
            var list = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2) list.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return HttpNetWork.post(MainWindow.client, address, list);
        }

        public static T Read<T>(string reply) where T : class
        {
            T value = null;
            DeSerialize.Binary2string(reply, ref value);
            return value;
        }

        /// <summary>Saves a job through connect_address.Save_Job and answers its farm id.</summary>
        public static int SaveJob(JobInfo job)
        {
            Assert.Equal("ok", Post(connect_address.Save_Job, "jobstring", serializer.obj2Binary(job)));
            return Jobs().Last(j => j.Project_name == job.Project_name).id;
        }

        public static JobInfo NewJob(string name)
        {
            var job = new JobInfo();
            job.Project_name = name;
            job.SoftWare = "3DMAX";
            job.jobinfo_details.RenderFile = "\\scenes\\" + name + ".max";
            job.JobStatus_text = "等待人工处理";
            job.Frame_Range = "1-10";
            job.LastActiveTime = DateTime.Now;
            job.UserOutputPath = Path.Combine(Path.GetTempPath(), "dalledex-out-" + Guid.NewGuid().ToString("N"));
            return job;
        }

        public static List<JobInfo> Jobs()
        {
            return Read<List<JobInfo>>(Post(connect_address.Get_JobList, "days", "30"));
        }

        public static JobInfo Job(int id)
        {
            return Jobs().Single(j => j.id == id);
        }

        /// <summary>Refreshes the job list (button47) and answers the row of the job.</summary>
        public DataGridViewRow Row(int id)
        {
            Ui.Run(() => Ui.Click(Control("button47")));
            return Ui.Do(() => Grid("dataGridView1").Rows.Cast<DataGridViewRow>().Single(r => r.Cells["id"].Value.Equals(id)));
        }

        /// <summary>Selects the job's row as a right click does, which also sets the menu items.</summary>
        public void RightClick(int id)
        {
            DataGridViewRow row = Row(id);
            Ui.Do(() =>
            {
                MainWindow.Current_jobid = id.ToString();
                Ui.Call(Grid("dataGridView1"), "OnCellMouseClick", new DataGridViewCellMouseEventArgs(0, row.Index, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)));
                ((ContextMenuStrip)Control("contextMenuStrip1")).Close();
            });
        }

        public void Dispose()
        {
            server.Stop();
            try { Directory.Delete(Data, true); } catch (IOException) { }
        }
    }
}
