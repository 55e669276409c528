/*
 * Runs a background analysis of queued scene files listed in dataGridView5 and lets the user start
 * and stop it. button52_Click starts analysis_Loop on a new thread and enables timer1;
 * button51_Click, or deleting the row being analysed, aborts that thread and kills Cmd.myPro. For
 * each row whose status is "等待分析", the loop gets a job id from the server and writes a script from
 * a template in bin with the scene path and result_path filled in. It then runs the configured 3ds
 * Max or Maya program on that script and passes success to re_analysis_map. The static Ana_TimeOut
 * is reset by the loop for each job, decremented by timer1_Tick and shown in the row being
 * analysed.
 */
using DataTransfer;

using Newtonsoft.Json;

using RenderControlServer;

using dalledex.analysis;

using dalledex.Waiting;

using Sunisoft.IrisSkin;

using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace dalledex
{
	public partial class MainWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the thread running analysis_Loop; each click of button52 replaces it, and both
		/// button51_Click and dataGridView5_UserDeletingRow abort it.
		/// </summary>
		public static Thread analysisThread;

		private bool textBox1_copy_complete;

		private bool textBox5_copy_complete;

		private bool textBox22_complete;

		public CancellationTokenSource tokenSourceUP = new CancellationTokenSource();

		public CancellationTokenSource tokenSourceDOWN = new CancellationTokenSource();

		private bool Upload_is_continue = false;

		private static Thread ALLDownloadThread;

		private SynchronizationContext _syncContext = null;

		public string UserName;

		private System.ComponentModel.IContainer components = null;
		private Label label1;
		public System.Windows.Forms.Label label2;
		private Label label5;
		private Label label6;
		private Label label7;
		public TabPage tabPage_jobinfo;
		private TabPage tabPage_submit;
		private TabPage tabPage_forder;
		private TabPage tabPage_welcome;
		public System.Windows.Forms.TabControl tabControl_top;
		private Button button2;
		private Button button4;
		public TabControl tabControl2;
		private TabPage tabPage3;
		private GroupBox groupBox4;
		private TabPage tabPage4;
		private TextBox textBox3;
		private TextBox textBox4;
		private Label label16;
		private Label label9;
		private TabPage tabPage6;
		private Button button1;
		private Button button5;
		private ToolStripMenuItem ToolStripMenuItem;
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripMenuItem toolStripMenuItem2;
		private ToolStripMenuItem toolStripMenuItem3;
		private ToolStripMenuItem toolStripMenuItem4;
		private Label label19;
		private TabPage tabPage9;
		private Button button13;
		private Button button14;
		private TextBox textBox19;
		private Label label40;
		private Button button15;
		private TextBox textBox20;
		private Label label41;
		private Label label42;
		private TextBox textBox21;
		private Label label43;
		private TextBox textBox22;
		private Label label44;
		private Label label45;
		private Label label46;
		private ListBox listBox9;
		private ListBox listBox10;
		private TabPage tabPage10;
		private Button button17;
		private TextBox textBox23;
		private Label label47;
		private Button button18;
		private TextBox textBox24;
		private Label label48;
		private Label label49;
		private TextBox textBox26;
		private Label label51;
		private Label label53;
		private ListBox listBox12;
		private TabControl tabControl3;
		public TabPage tabPage12;
		private TabPage tabPage13;
		private Label label79;
		private Label label59;
		private ComboBox comboBox4;
		private Label label67;
		private Button button20;
		private Button button24;
		private Button button25;
		public DataGridView dataGridView3;
		private Label label64;
		private Label label70;
		private Button button31;
		private Button button33;
		private Button button36;
		public Label user_root;
		public Button button27;
		public Button button35;
		private Button button30;
		private GroupBox groupBox2;
		public DataGridView gv_File;
		private OpenFileDialog openFileDialog1;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn Column1;
		private DataGridViewTextBoxColumn upload_status;
		private Label label73;
		private Label label74;
		private Label label76;
		private Label label77;
		private Button button41;
		private Button button42;
		private Button button34;
		private Button button21;
		public DataGridView downloadGridView2;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private DataGridViewTextBoxColumn Column2;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private DataGridViewTextBoxColumn Column3;
		private Label label10;
		private Label label4;
		private Button button3;
		private Button button29;
		private Button button32;
		private Button button26;
		private Button button44;
		private SkinEngine skinEngine1;
		private Button button45;
		private Button button46;
		private ToolTip toolTip1;
		private RichTextBox richTextBox1;
		private FolderBrowserDialog folderBrowserDialog1;
		public DataGridView dataGridView1;
		private Button button47;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem toolStripMenuItem5;
		private ToolStripMenuItem toolStripMenuItem6;
		private ToolStripMenuItem toolStripMenuItem7;
		private ToolStripMenuItem toolStripMenuItem8;
		private TabPage tabPage17;
		private Button button48;
		private ToolStripMenuItem ToolStripMenuItem50;
		private ToolStripMenuItem ToolStripMenuItem51;
		private ToolStripMenuItem ToolStripMenuItem52;
		private ToolStripMenuItem ToolStripMenuItem53;
		private ToolStripMenuItem ToolStripMenuItem54;
		private ToolStripMenuItem ToolStripMenuItem55;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		public DataGridView dataGridView2;
		private DataGridViewTextBoxColumn joblist2_id;
		private DataGridViewTextBoxColumn joblist2_SoftWare;
		private DataGridViewTextBoxColumn joblist2_Project_name;
		private DataGridViewTextBoxColumn joblist2_renderfile;
		private DataGridViewTextBoxColumn joblist2_Frame_Range;
		private DataGridViewTextBoxColumn joblist2_JobStatus;
		private DataGridViewTextBoxColumn joblist2_JobProgress;
		private DataGridViewTextBoxColumn joblist2_UserOutputPath;
		private DataGridViewTextBoxColumn joblist2_Fee;
		private DataGridViewTextBoxColumn joblist2_JobType;
		private DataGridViewTextBoxColumn joblist2_LastActiveTime;
		private DataGridViewTextBoxColumn joblist2_remarks;
		private DataGridViewTextBoxColumn joblist2_rowData;
		public DataGridView dataGridView5;
		private OpenFileDialog openFileDialog2;
		private Button button51;
		private Button button52;
		private ToolStripMenuItem ToolStripMenuItem_redownload;
		private ContextMenuStrip contextMenuStrip2;
		private ToolStripMenuItem ToolStripMenuItem_retager;
		private ToolStripMenuItem ToolStripMenuItem_reana;
		private System.Windows.Forms.Timer timer1;
		private ToolStripMenuItem 分析超时时间ToolStripMenuItem;
		private ToolStripMenuItem Timeout5;
		private ToolStripMenuItem Timeout10;
		private ToolStripMenuItem Timeout15;
		private ToolStripMenuItem Timeout20;
		private ToolStripMenuItem Timeout30;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem startUpload;
		private ToolStripMenuItem pauseUpload;
		public Label label60;
		private Label label50;
		private Label label11;
		private Button button49;
		private DataGridViewTextBoxColumn id;
		private DataGridViewTextBoxColumn SoftWare;
		private DataGridViewTextBoxColumn Project_name;
		private DataGridViewTextBoxColumn renderfile;
		private DataGridViewTextBoxColumn Frame_Range;
		private DataGridViewTextBoxColumn jobStatus_txt;
		private DataGridViewTextBoxColumn JobProgress;
		private DataGridViewTextBoxColumn Demo;
		private DataGridViewTextBoxColumn UserOutputPath;
		private DataGridViewTextBoxColumn Fee;
		private DataGridViewTextBoxColumn JobType;
		private DataGridViewTextBoxColumn LastActiveTime;
		private DataGridViewTextBoxColumn remarks;
		private DataGridViewTextBoxColumn rowData;
		private ToolStripMenuItem ToolStripMenuItem10;
		private ToolStripMenuItem Timeout60;
		private ToolStripMenuItem Timeout120;
		private ToolStripMenuItem Timeout300;
		private System.Windows.Forms.Timer timer2;
		private Label label87;
		private Label label83;
		private ToolStripMenuItem cloneJob;
		private DataGridViewTextBoxColumn file_type;
		private DataGridViewTextBoxColumn file_name;
		private DataGridViewTextBoxColumn file_length;
		private DataGridViewTextBoxColumn last_change_time;
		private DataGridViewTextBoxColumn user_map;
		private OpenFileDialog openFileDialog3;
		private OpenFileDialog openFileDialog4;
		private Label label98_copy;
		private Label label32;
		private Label label96_copy;
		private Label label34;
		private CheckBox checkBox6_copy;
		private CheckBox checkBox5_copy;
		private ComboBox comboBox7_copy;
		private ComboBox comboBox9_copy;
		private ComboBox comboBox10_copy;
		private ComboBox comboBox8_copy;
		private ComboBox comboBox6_copy;
		private Label label35;
		private Label label82_copy;
		private Label label81_copy;
		private TextBox textBox8_copy;
		private TextBox textBox7_copy;
		private TextBox textBox6_copy;
		private Label label38;
		private CheckBox checkBox1_copy;
		private Label label39;
		private RadioButton radioButton3_copy;
		private RadioButton radioButton2_copy;
		private RadioButton radioButton1_copy;
		private Label label66;
		private Button button39_copy;
		private Label label71;
		private Label label72;
		private ComboBox comboBox1_copy;
		private Button button53_copy;
		private Button button50_copy;
		private Button button9_copy;
		private TextBox textBox30_copy;
		private TextBox textBox29_copy;
		private TextBox textBox14_copy;
		private Label label94_copy;
		private Label label14_copy;
		private Label label101;
		private Button button6_copy;
		private TextBox textBox9_copy;
		private Label label102;
		private Label label103;
		private TextBox textBox5_copy;
		private TextBox textBox2_copy;
		private Label label104;
		private Label label105;
		private TextBox textBox1_copy;
		private Label label106;
		private Label label93_copy;
		private Label label92_copy;
		private Label label109;
		private Label label110;
		private ListBox listBox2_copy;
		private ListBox listBox1_copy;
		private Label label31;
		private Label label99;
		private Label label100;
		private TextBox textBox8_copy2;
		private TextBox textBox7_copy2;
		private TextBox textBox6_copy2;
		private CheckBox checkBox1_copy2;
		private Label label107;
		private Label label33;
		private Label label36;
		private TextBox textBox8_copy3;
		private TextBox textBox7_copy3;
		private TextBox textBox6_copy3;
		private CheckBox checkBox1_copy3;
		private Label label37;
		private Label label8;
		private Label label108;
		private ImageList imageList1;
		private Button button11;
		private ImageList imageList2;
		private ImageList imageList3;
		private Label label112;
		private Label label113;
		private Label label114;
		public Label logpad;
		private Label label115;
		private Button button37;
		private TextBox add_mail_text;
		private Button button28;
		private RichTextBox richTextBox3;
		private Label label63;
		private Label label85;
		private Label label12;
		private ListBox listBox1;
		private Label label22;
		private Label label3;
		private Label label13;
		private Button button7;
		private Button button6;
		private Label label15;
		private Label label17;
		private Label label14;
		private ImageList imageList4;
		private DataGridViewTextBoxColumn analysis_SoftwareVersion;
		private DataGridViewTextBoxColumn analysis_File;
		private DataGridViewTextBoxColumn analysis_Status;
		private DataGridViewTextBoxColumn analysis_Countdown;
		private DataGridViewTextBoxColumn analysis_NotMiss_Sorce;
		private DataGridViewButtonColumn analysis_Property;
		private DataGridViewTextBoxColumn warning;
		private DataGridViewTextBoxColumn analysis_Data;
		private Button button9;
		private Button button8;
		private Label label18;
		private Button button10;
		private Label label20;
		private Label label21;
		public static wait wa;

		/// <summary>
		/// Asks the server for a new job id and parses a reply of the form "jobid=N"; for the reply
		/// "jobid=42" the prefix is removed and 42 is returned. A reply without "jobid", or one
		/// whose remainder is not an integer, gives -1.
		/// </summary>
		public int getjobid()
		{
			string reply = HttpNetWork.post(MainWindow.client, connect_address.Client_Get_New_Jobid, null);
			if (reply.Contains("jobid"))
			{
				try
				{
					return Convert.ToInt32(reply.Replace("jobid=", ""));
				}
				catch
				{
				}
			}
			return -1;
		}

		/// <summary>
		/// Shows the shared countdown in every row being analysed, then steps it down by one second
		/// per tick, so the figure shown lags the decrement by one tick.
		/// </summary>
		public void timer1_Tick(object sender, EventArgs e)
		{
			for (int i = 0; i < this.dataGridView5.Rows.Count; i++)
			{
				if (this.dataGridView5.Rows[i].Cells["analysis_Status"].Value.ToString() == "正在分析")
				{
					this.dataGridView5.Rows[i].Cells["analysis_Countdown"].Value = MainWindow.Ana_TimeOut;
				}
			}
			// Ana_TimeOut stops being decremented once it goes below zero, so from 0 it reaches -1
			// second and stays there until analysis_Loop resets it for the next job.
			if (MainWindow.Ana_TimeOut.TotalSeconds >= 0.0)
			{
				MainWindow.Ana_TimeOut = MainWindow.Ana_TimeOut.Subtract(new TimeSpan(0, 0, 1));
			}
			// Fires when exactly 100 seconds remain (100 / 10 = 10): any WerFault.exe process is
			// then force-killed.
			if (MainWindow.Ana_TimeOut.TotalSeconds / 10.0 == 10.0)
			{
				Cmd.RunCmdWithOutResult("taskkill /f /im WerFault.exe");
			}
		}

		/// <summary>
		/// Starts analysis_Loop, swapping which of button52 and button51 is enabled so that only
		/// one loop is started from this button at a time.
		/// </summary>
		private void button52_Click(object sender, EventArgs e)
		{
			MainWindow.analysisThread = new Thread(this.analysis_Loop);
			// A background thread does not keep the process alive once the window is closed.
			MainWindow.analysisThread.IsBackground = true;
			this.button52.Enabled = false;
			this.button51.Enabled = true;
			Thread.Sleep(1000);
			this.timer1.Enabled = true;
			MainWindow.analysisThread.Start();
		}

		/// <summary>
		/// Stops the analysis: aborts the loop thread, kills the program it launched and puts the
		/// current row back in the queue.
		/// </summary>
		private void button51_Click(object sender, EventArgs e)
		{
			if (MainWindow.analysisThread != null)
			{
				MainWindow.analysisThread.Abort();
			}
			try
			{
				// Kill throws when no program was started or it has already ended; the user is
				// then asked to check for a leftover program and close it by hand.
				Cmd.myPro.Kill();
			}
			catch
			{
				MessageBox.Show("max/maya/c4d等程序可能没有正常关闭，请检查并手动关闭");
			}
			// The row that was being analysed is analysed again after the next start.
			foreach (DataGridViewRow row in this.dataGridView5.Rows)
			{
				if (row.Cells["analysis_Status"].Value.ToString() == "正在分析")
				{
					row.Cells["analysis_Status"].Value = "等待分析";
				}
			}
			// Stops the countdown and lets the user start the loop again with button52.
			this.timer1.Enabled = false;
			this.button52.Enabled = true;
			this.button51.Enabled = false;
			Thread.Sleep(1000);
		}

		/// <summary>
		/// Stops the analysis in the same way as button51_Click when the user deletes the row being
		/// analysed. The deletion itself is not cancelled, so no row is reset, and the loop stays
		/// stopped until button52 is clicked again.
		/// </summary>
		private void dataGridView5_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			if (e.Row.Cells["analysis_Status"].Value.ToString() == "正在分析")
			{
				if (MainWindow.analysisThread != null)
				{
					MainWindow.analysisThread.Abort();
				}
				try
				{
					Cmd.myPro.Kill();
				}
				catch
				{
					MessageBox.Show("max/maya/c4d等程序可能没有正常关闭，请检查并手动关闭");
				}
				this.timer1.Enabled = false;
				this.button52.Enabled = true;
				this.button51.Enabled = false;
				Thread.Sleep(1000);
			}
		}

		/// <summary>
		/// Endless worker run on analysisThread. On each pass it takes the rows of dataGridView5
		/// and handles, in order, those still in the grid whose status is "等待分析". It runs one
		/// program at a time and waits for it to end, then sleeps three seconds before the next
		/// pass. It leaves only when the thread is aborted.
		/// </summary>
		public void analysis_Loop()
		{
			// The generated scripts are written next to their templates in the bin folder under
			// the current directory.
			if (!Directory.Exists(Environment.CurrentDirectory + "\\bin"))
			{
				Directory.CreateDirectory(Environment.CurrentDirectory + "\\bin");
			}
			while (true)
			{
				// The rows are taken, and changed below, on the UI thread where the user edits and
				// deletes them; a row deleted since it was taken is left alone.
				DataGridViewRow[] rows = (DataGridViewRow[])this.Invoke(new Func<DataGridViewRow[]>(() => this.dataGridView5.Rows.Cast<DataGridViewRow>().ToArray()));
				for (int i = 0; i < rows.Length; i++)
				{
					if (rows[i].DataGridView != null && rows[i].Cells["analysis_Status"].Value.ToString() == "等待分析")
					{
						// Every queued row needs a fresh id from the server before its program is
						// launched.
						int jobid = this.getjobid();
						// Ids of 1 or less, including the -1 failure value of getjobid, are
						// treated as a failed request.
						if (jobid > 1)
						{
							// The same minute setting drives the countdown, Cmd.timer and the
							// RunCmd limit; with Ana_TimeOutMin = 10 the countdown starts at
							// 00:10:00 and both millisecond values are 10 * 60 * 1000 = 600000.
							MainWindow.Ana_TimeOut = new TimeSpan(0, MainWindow.Ana_TimeOutMin, 0);
							Cmd.timer.Interval = MainWindow.Ana_TimeOutMin * 60 * 1000;
							// The JobInfo stored in the hidden analysis_Data column receives the
							// new id.
							JobInfo jobInfo = (JobInfo)rows[i].Cells["analysis_Data"].Value;
							jobInfo.id = jobid;
							// Invoke waits for the UI thread, so the lambda reads i while it still
							// indexes the current row.
							this.Invoke(new Action(() => rows[i].Cells["analysis_Status"].Value = "正在分析"));
							if (jobInfo.SoftWare == "3DMAX")
							{
								string renderFile = jobInfo.jobinfo_details.RenderFile;
								string scriptPath = Environment.CurrentDirectory + "\\bin\\thisScript_max.ms";
								string templatePath = Environment.CurrentDirectory + "\\bin\\max.ms";
								// The template is read as GB2312 and the generated script is
								// written back in the same encoding.
								StreamReader streamReader = new StreamReader(templatePath, Encoding.GetEncoding("gb2312"));
								string script = streamReader.ReadToEnd();
								streamReader.Close();
								// The template's literal scene path and the marker "ABCDEFG" are
								// the two spots that take this job's scene file and the result
								// path.
								script = script.Replace("C:\\760343111.max", renderFile);
								script = script.Replace("ABCDEFG", this.result_path);
								StringBuilder stringBuilder = new StringBuilder();
								stringBuilder.Append("\r\n");
								stringBuilder.Append("\r\n");
								stringBuilder.Append("\r\n");
								try
								{
									// The writer below appends, so the old script is removed
									// first; otherwise the new script would follow the previous
									// one in the same file. File.Delete does not fail on a missing
									// file, so the catch handles files that cannot be removed,
									// marks the row and moves on to the next one.
									File.Delete(scriptPath);
								}
								catch
								{
									MessageBox.Show("无法获取文件权限，请退出并右键管理员模式打开");
									this.Invoke(new Action(() => rows[i].Cells["analysis_Status"].Value = "分析异常"));
									continue;
								}
								StreamWriter streamWriter = new StreamWriter(scriptPath, true, Encoding.GetEncoding("gb2312"));
								streamWriter.Write(script);
								streamWriter.Close();
								Thread.Sleep(1000);
								// When Setting.ini is missing or cannot be read, the new Setting
								// object is used unchanged.
								Setting setting = new Setting();
								try
								{
									string s = File.ReadAllText(Environment.CurrentDirectory + "\\Setting.ini", Encoding.UTF8);
									DeSerialize.Binary2string<Setting>(s, ref setting);
								}
								catch
								{
								}
								jobInfo.jobinfo_details.SoftwareVersion.Replace("3dmax", "");
								string programPath = "";
								// The version string must match one of "3dmax2009" to "3dmax2018"
								// exactly; any other value leaves programPath as the empty string.
								if (jobInfo.jobinfo_details.SoftwareVersion == "3dmax2009")
								{
									programPath = setting.max2009_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "3dmax2010")
								{
									programPath = setting.max2010_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "3dmax2011")
								{
									programPath = setting.max2011_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "3dmax2012")
								{
									programPath = setting.max2012_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "3dmax2013")
								{
									programPath = setting.max2013_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "3dmax2014")
								{
									programPath = setting.max2014_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "3dmax2015")
								{
									programPath = setting.max2015_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "3dmax2016")
								{
									programPath = setting.max2016_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "3dmax2017")
								{
									programPath = setting.max2017_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "3dmax2018")
								{
									programPath = setting.max2018_path;
								}
								try
								{
									// Removing the previous result first keeps a file left by an
									// earlier job from being read as this job's result.
									File.Delete(this.result_path);
								}
								catch
								{
									MessageBox.Show("无法获取文件权限，请退出并右键管理员模式打开");
									this.Invoke(new Action(() => rows[i].Cells["analysis_Status"].Value = "分析异常"));
									continue;
								}
								// The script path is wrapped in double quotes so that a path with
								// spaces reaches the program as one argument.
								string cmdline = " -q -silent  -U MAXScript " + '"' + scriptPath + '"';
								// RunCmd is given the same millisecond limit as Cmd.timer; a false
								// result marks the row "分析异常" and the loop goes on with the next
								// queued row.
								if (!Cmd.RunCmd(programPath, cmdline, MainWindow.Ana_TimeOutMin * 60 * 1000))
								{
									this.Invoke(new Action(() => rows[i].Cells["analysis_Status"].Value = "分析异常"));
								}
								else
								{
									// On success the maps are read back for this row through
									// re_analysis_map, unless the row was deleted meanwhile.
									this.Invoke(new Action(() => { if (rows[i].Index >= 0) this.re_analysis_map(rows[i].Index, true); }));
								}
							}
							else if (jobInfo.SoftWare == "MAYA")
							{
								// Same steps as the 3ds Max branch, with the Maya template
								// maya.mel and the generated thisScript_maya.mel.
								string renderFile = jobInfo.jobinfo_details.RenderFile;
								string scriptPath = Environment.CurrentDirectory + "\\bin\\thisScript_maya.mel";
								string templatePath = Environment.CurrentDirectory + "\\bin\\maya.mel";
								StreamReader streamReader = new StreamReader(templatePath, Encoding.GetEncoding("gb2312"));
								string script = streamReader.ReadToEnd();
								streamReader.Close();
								// The C# literals hold doubled backslashes, so the markers matched
								// are paths whose backslashes appear doubled in the template text.
								script = script.Replace("c:\\\\maya_renderlayer2.mb", renderFile);
								script = script.Replace("C:\\\\waibao\\\\testtest.txt", this.result_path);
								try
								{
									File.Delete(scriptPath);
								}
								catch
								{
									MessageBox.Show("无法获取文件权限，请退出并右键管理员模式打开");
									this.Invoke(new Action(() => rows[i].Cells["analysis_Status"].Value = "分析异常"));
									continue;
								}
								StreamWriter streamWriter = new StreamWriter(scriptPath, true, Encoding.GetEncoding("gb2312"));
								streamWriter.Write(script);
								streamWriter.Close();
								Thread.Sleep(1000);
								Setting setting = new Setting();
								try
								{
									string s = File.ReadAllText(Environment.CurrentDirectory + "\\Setting.ini", Encoding.UTF8);
									DeSerialize.Binary2string<Setting>(s, ref setting);
								}
								catch
								{
								}
								jobInfo.jobinfo_details.SoftwareVersion.Replace("maya", "");
								string programPath = "";
								// Only "maya2009" to "maya2016" are mapped to a program path;
								// other versions leave it empty.
								if (jobInfo.jobinfo_details.SoftwareVersion == "maya2009")
								{
									programPath = setting.maya2009_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "maya2010")
								{
									programPath = setting.maya2010_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "maya2011")
								{
									programPath = setting.maya2011_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "maya2012")
								{
									programPath = setting.maya2012_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "maya2013")
								{
									programPath = setting.maya2013_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "maya2014")
								{
									programPath = setting.maya2014_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "maya2015")
								{
									programPath = setting.maya2015_path;
								}
								if (jobInfo.jobinfo_details.SoftwareVersion == "maya2016")
								{
									programPath = setting.maya2016_path;
								}
								try
								{
									// Removing the result file here is what lets the File.Exists
									// check after the run tell whether this run produced one.
									File.Delete(this.result_path);
								}
								catch
								{
									MessageBox.Show("无法获取文件权限，请退出并右键管理员模式打开");
									this.Invoke(new Action(() => rows[i].Cells["analysis_Status"].Value = "分析异常"));
									continue;
								}
								string cmdline = " -q -silent  -U MAXScript " + '"' + scriptPath + '"';
								// As for 3ds Max, a false result from RunCmd marks the row "分析异常".
								if (!Cmd.RunCmd(programPath, cmdline, MainWindow.Ana_TimeOutMin * 60 * 1000))
								{
									this.Invoke(new Action(() => rows[i].Cells["analysis_Status"].Value = "分析异常"));
								}
								else
								{
									new MayaProperty();
									// The result file is read only if the program produced it;
									// re_analysis_map then stores what it holds in the row, as
									// for 3ds Max.
									if (File.Exists(this.result_path))
									{
										// The result file is read as GB2312, the encoding the
										// scripts are written in.
										StreamReader result_reader = new StreamReader(this.result_path, Encoding.GetEncoding("gb2312"));
										string result_text = result_reader.ReadToEnd();
										result_reader.Close();
										result_text.Contains("#error");
										// The full result text is handed to
										// AnalysisProcess.Analysis_Maya_Maps before
										// re_analysis_map is called on the UI thread.
										AnalysisProcess.Analysis_Maya_Maps(result_text);
										Thread.Sleep(1000);
									}
									this.Invoke(new Action(() => { if (rows[i].Index >= 0) this.re_analysis_map(rows[i].Index, true); }));
								}
							}
						}
						else
						{
							// The row keeps its waiting status, so it is tried again on a later
							// pass. MessageBox.Show blocks this worker thread until the message is
							// dismissed.
							MessageBox.Show("网络中断，无法提交分析");
						}
					}
				}
				// Between passes the loop waits three seconds and then takes the rows again, so
				// rows added meanwhile are picked up.
				Thread.Sleep(3000);
			}
		}
	}
}
