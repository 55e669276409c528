/*
 * Edits and stores the executable paths for ten 3ds Max and ten Maya versions (2009 to 2018), plus
 * a default download folder, all kept in one DataTransfer.Setting saved as Setting.ini. The
 * constructor reads the file as UTF-8 text and passes it to DeSerialize.Binary2string to fill a
 * DataTransfer.Setting. It then copies each field into the text box of the same name, or copies a
 * fresh instance's values if anything fails. While the form is open, the text boxes hold the only
 * state, and the browse handlers change them through the shared file and folder dialogs. On close,
 * Setting_FormClosing rebuilds a DataTransfer.Setting from the boxes, converts it with
 * serializer.obj2Binary and rewrites the file.
 */
using DataTransfer;using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace dalledex.SubmitLocal
{
    /// <summary>
    /// Settings window that shows one executable path per 3ds Max and Maya version plus a default
    /// download folder. It fills them from Setting.ini when constructed and writes them all back
    /// whenever the form closes.
    /// </summary>
    public class Setting : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Shows the 3ds Max 2009 path. Its Text is copied into max2009_path of
        /// DataTransfer.Setting on close, so what the box shows is exactly what gets saved. Every
        /// other version box works the same way with its own field.
        /// </summary>
        private System.Windows.Forms.TextBox max2009_path;
        /// <summary>
        /// Clicking runs max2009_path_change_Click, which replaces max2009_path.Text. Every other
        /// *_path_change button is wired to the handler of the same name for its own box.
        /// </summary>
        private System.Windows.Forms.Button max2009_path_change;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox max2010_path;
        private System.Windows.Forms.Button max2010_path_change;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox max2011_path;
        private System.Windows.Forms.Button max2011_path_change;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox max2012_path;
        private System.Windows.Forms.Button max2012_path_change;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox max2013_path;
        private System.Windows.Forms.Button max2013_path_change;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox max2014_path;
        private System.Windows.Forms.Button max2014_path_change;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox max2015_path;
        private System.Windows.Forms.Button max2015_path_change;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox max2016_path;
        private System.Windows.Forms.Button max2016_path_change;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Sits in the right-hand column of the same tab as the 3ds Max boxes and is saved to
        /// maya2009_path.
        /// </summary>
        private System.Windows.Forms.TextBox maya2009_path;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox maya2010_path;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox maya2011_path;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox maya2012_path;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox maya2013_path;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox maya2014_path;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox maya2015_path;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox maya2016_path;
        /// <summary>
        /// The Maya browse buttons are declared together here, but each one is still paired by name
        /// with one text box and one handler.
        /// </summary>
        private System.Windows.Forms.Button maya2009_path_change;
        private System.Windows.Forms.Button maya2010_path_change;
        private System.Windows.Forms.Button maya2011_path_change;
        private System.Windows.Forms.Button maya2012_path_change;
        private System.Windows.Forms.Button maya2013_path_change;
        private System.Windows.Forms.Button maya2014_path_change;
        private System.Windows.Forms.Button maya2015_path_change;
        private System.Windows.Forms.Button maya2016_path_change;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// One instance serves every executable button, so FileNames keeps the last pick between
        /// clicks. Each handler reads FileNames only after ShowDialog returns OK, so a cancelled
        /// dialog never copies an earlier choice into a different box.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox max2017_path;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox maya2017_path;
        private System.Windows.Forms.Button max2017_path_change;
        private System.Windows.Forms.Button maya2017_path_change;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox max2018_path;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox maya2018_path;
        private System.Windows.Forms.Button max2018_path_change;
        private System.Windows.Forms.Button maya2018_path_change;
        /// <summary>
        /// Holds two pages: setting1 with the download folder and setting2 with the twenty
        /// executable rows. SelectedIndex 0 and setting1 being added first make the window open on
        /// the download-folder page.
        /// </summary>
        private System.Windows.Forms.TabControl setting_tab;
        private System.Windows.Forms.TabPage setting2;
        /// <summary>
        /// The constructor and Setting_FormClosing each declare a local DataTransfer.Setting also
        /// named setting1, which hides this field. Inside those methods, this tab page can only be
        /// reached as this.setting1.
        /// </summary>
        private System.Windows.Forms.TabPage setting1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Saved as DataTransfer.Setting.outputPath on close, whether its text came from the file,
        /// from button1_Click or from typing.
        /// </summary>
        private System.Windows.Forms.TextBox outputPath;
        /// <summary>
        /// Used only by button1_Click. A previous SelectedPath stays on the instance between
        /// clicks.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Each new Setting rereads the file, so a window opened again shows what the previous one
        /// saved when it closed.
        /// </summary>
        public Setting()
        {
            // Must run first, because the text boxes assigned below are created here and are null
            // until then.
            InitializeComponent();
            // Any exception from reading or parsing, including a missing file, lands in the catch
            // below. The form then still opens, showing the defaults of a fresh
            // DataTransfer.Setting.
            try
            {
                // The file is resolved against the process working directory, not the executable's
                // folder, so changing the current directory before this form opens changes which
                // file is read and written.
                string setting = System.IO.File.ReadAllText(Environment.CurrentDirectory + "\\Setting.ini", Encoding.UTF8);
                // Created before the call because a ref argument must be a definitely assigned
                // variable.
                DataTransfer.Setting setting1 = new DataTransfer.Setting();
                // setting1 is filled through the ref argument. Fields it leaves untouched keep
                // their constructor defaults.
                DeSerialize.Binary2string(setting, ref setting1);
                // Assigning null to a TextBox's Text shows an empty box. A field left null is
                // therefore saved back on close as an empty string, not as null.
                max2009_path.Text = setting1.max2009_path;
                max2010_path.Text = setting1.max2010_path;
                max2011_path.Text = setting1.max2011_path;
                max2012_path.Text = setting1.max2012_path;
                max2013_path.Text = setting1.max2013_path;
                max2014_path.Text = setting1.max2014_path;
                max2015_path.Text = setting1.max2015_path;
                max2016_path.Text = setting1.max2016_path;
                max2017_path.Text = setting1.max2017_path;
                max2018_path.Text = setting1.max2018_path;

                // The Maya fields follow the same pattern, one box per version, matched only by
                // name.
                maya2009_path.Text = setting1.maya2009_path;
                maya2010_path.Text = setting1.maya2010_path;
                maya2011_path.Text = setting1.maya2011_path;
                maya2012_path.Text = setting1.maya2012_path;
                maya2013_path.Text = setting1.maya2013_path;
                maya2014_path.Text = setting1.maya2014_path;
                maya2015_path.Text = setting1.maya2015_path;
                maya2016_path.Text = setting1.maya2016_path; 
                maya2017_path.Text = setting1.maya2017_path;
                maya2018_path.Text = setting1.maya2018_path;
                // The stored output path is shown without the length and existence checks that
                // button1_Click applies, so a missing or long folder can appear here.
                outputPath.Text = setting1.outputPath;
            }
            catch
            {
                // This list must name the same fields as the try block and Setting_FormClosing.
                // Adding a version means editing all three lists, a new click handler and the
                // designer code.
                DataTransfer.Setting setting1 = new DataTransfer.Setting();
                // Every box is assigned again here. If the try block failed after filling some
                // boxes, those partial values are replaced and the form shows only defaults.
                max2009_path.Text = setting1.max2009_path;
                max2010_path.Text = setting1.max2010_path;
                max2011_path.Text = setting1.max2011_path;
                max2012_path.Text = setting1.max2012_path;
                max2013_path.Text = setting1.max2013_path;
                max2014_path.Text = setting1.max2014_path;
                max2015_path.Text = setting1.max2015_path;
                max2016_path.Text = setting1.max2016_path;
                max2017_path.Text = setting1.max2017_path;
                max2018_path.Text = setting1.max2018_path;

                maya2009_path.Text = setting1.maya2009_path;
                maya2010_path.Text = setting1.maya2010_path;
                maya2011_path.Text = setting1.maya2011_path;
                maya2012_path.Text = setting1.maya2012_path;
                maya2013_path.Text = setting1.maya2013_path;
                maya2014_path.Text = setting1.maya2014_path;
                maya2015_path.Text = setting1.maya2015_path;
                maya2016_path.Text = setting1.maya2016_path;
                maya2017_path.Text = setting1.maya2017_path;
                maya2018_path.Text = setting1.maya2018_path;
                outputPath.Text = setting1.outputPath;
            }
        }

        /// <summary>
        /// The path boxes are ReadOnly, so these click handlers are the only way for the user to
        /// change them. All twenty share openFileDialog1, and no filter is set, so any file type
        /// can be chosen.
        /// </summary>
        private void max2009_path_change_Click(object sender, EventArgs e)
        {
           // ShowDialog blocks until the user closes the dialog. Cancel, or closing the dialog
           // window, returns a value other than OK and leaves the box untouched.
           if(this.openFileDialog1.ShowDialog() == DialogResult.OK  )
            {
                // FileNames[0] is the single selected file, since the dialog is not set to
                // multiselect. A blank name leaves the current path unchanged.
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    // The selected file is stored as its full path. No extension check is made
                    // here, so whatever file the dialog returned becomes the saved executable
                    // path.
                    this.max2009_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        /// <summary>
        /// Same steps as max2009_path_change_Click, but writing only into max2010_path. Each of the
        /// remaining handlers differs from it in this same single way.
        /// </summary>
        private void max2010_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.max2010_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void max2011_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.max2011_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void max2012_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.max2012_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void max2013_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.max2013_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void max2014_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.max2014_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void max2015_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.max2015_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void max2016_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.max2016_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }
        private void max2017_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.max2017_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void max2018_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.max2018_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        /// <summary>
        /// The Maya handlers repeat these steps with the same shared dialog. Only the target box
        /// changes, here maya2009_path.
        /// </summary>
        private void maya2009_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.maya2009_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void maya2010_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.maya2010_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void maya2011_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.maya2011_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void maya2012_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.maya2012_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void maya2013_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.maya2013_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void maya2014_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.maya2014_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void maya2015_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.maya2015_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void maya2016_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.maya2016_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void maya2017_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.maya2017_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        private void maya2018_path_change_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(openFileDialog1.FileNames[0]))
                {
                    this.maya2018_path.Text = openFileDialog1.FileNames[0];
                }
            }
        }

        /// <summary>
        /// Saves every field on each close, whether or not anything was edited. After a failed
        /// load, the defaults shown are written back, replacing the unreadable file.
        /// </summary>
        private void Setting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Built fresh instead of reusing the instance loaded by the constructor. Any
            // DataTransfer.Setting field not copied from a box below is written with its
            // constructor default, even if the file held a different value for it.
            DataTransfer.Setting setting1 = new DataTransfer.Setting();
            setting1.max2009_path = max2009_path.Text;
            setting1.max2010_path = max2010_path.Text;
            setting1.max2011_path = max2011_path.Text;
            setting1.max2012_path = max2012_path.Text;
            setting1.max2013_path = max2013_path.Text;
            setting1.max2014_path = max2014_path.Text;
            setting1.max2015_path = max2015_path.Text;
            setting1.max2016_path = max2016_path.Text;
            setting1.max2017_path = max2017_path.Text;
            setting1.max2018_path = max2018_path.Text;

            // The Maya fields are copied in the same order as in the constructor. Keeping the load
            // and save lists aligned makes a version missing from one of them easy to spot.
            setting1.maya2009_path = maya2009_path.Text;
            setting1.maya2010_path = maya2010_path.Text;
            setting1.maya2011_path = maya2011_path.Text;
            setting1.maya2012_path = maya2012_path.Text;
            setting1.maya2013_path = maya2013_path.Text;
            setting1.maya2014_path = maya2014_path.Text;
            setting1.maya2015_path = maya2015_path.Text;
            setting1.maya2016_path = maya2016_path.Text;
            setting1.maya2017_path = maya2017_path.Text;
            setting1.maya2018_path = maya2018_path.Text;
            // Whatever text the box holds is saved, including an empty string, which replaces any
            // folder stored earlier.
            setting1.outputPath = outputPath.Text;

            // If the write below throws after this delete, no settings file remains, and the next
            // open falls back to defaults.
            if (System.IO.File.Exists(Environment.CurrentDirectory + "\\Setting.ini"))
            {
                System.IO.File.Delete(Environment.CurrentDirectory + "\\Setting.ini");
            }

            // Written as UTF-8 to match the encoding the constructor reads with. An exception here
            // is not caught and leaves this handler.
            System.IO.File.WriteAllText(Environment.CurrentDirectory + "\\Setting.ini", serializer.obj2Binary<DataTransfer.Setting>(setting1), Encoding.UTF8);
        }

        /// <summary>
        /// Sets the default download folder. Unlike the executable paths, outputPath is not
        /// ReadOnly, so typed text bypasses these checks and is saved as typed.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The result is OK only when the user confirms a folder. Any other result skips the
            // block below without a message, and outputPath keeps its value.
            var result = this.folderBrowserDialog1.ShowDialog();
            if(result == DialogResult.OK)
            {
                // The path must be non-blank and at most 189 characters. For example, a
                // 189-character path passes and a 190-character one gets the error message.
                if (!string.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath)&&folderBrowserDialog1.SelectedPath.Length<190 )
                {
                    // A path that passes the length check but no longer exists is ignored without
                    // any message, and the previous value stays.
                    if (Directory.Exists(folderBrowserDialog1.SelectedPath))
                        this.outputPath.Text = folderBrowserDialog1.SelectedPath;
                }
                else
                {
                    // Reached only for a blank path or one of 190 or more characters, for example
                    // a 200-character path. outputPath keeps its previous value.
                    MessageBox.Show("设定错误，检查目录是否存在");
                }
                
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true when called through Dispose() and false when called from the
            // finalizer, so components is released only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Reached on both paths, so the Form base class always gets to release its child
            // controls and window handle.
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
            this.max2009_path = new System.Windows.Forms.TextBox();
            this.max2009_path_change = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.max2010_path = new System.Windows.Forms.TextBox();
            this.max2010_path_change = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.max2011_path = new System.Windows.Forms.TextBox();
            this.max2011_path_change = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.max2012_path = new System.Windows.Forms.TextBox();
            this.max2012_path_change = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.max2013_path = new System.Windows.Forms.TextBox();
            this.max2013_path_change = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.max2014_path = new System.Windows.Forms.TextBox();
            this.max2014_path_change = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.max2015_path = new System.Windows.Forms.TextBox();
            this.max2015_path_change = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.max2016_path = new System.Windows.Forms.TextBox();
            this.max2016_path_change = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.maya2009_path = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.maya2010_path = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.maya2011_path = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.maya2012_path = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.maya2013_path = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.maya2014_path = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.maya2015_path = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.maya2016_path = new System.Windows.Forms.TextBox();
            this.maya2009_path_change = new System.Windows.Forms.Button();
            this.maya2010_path_change = new System.Windows.Forms.Button();
            this.maya2011_path_change = new System.Windows.Forms.Button();
            this.maya2012_path_change = new System.Windows.Forms.Button();
            this.maya2013_path_change = new System.Windows.Forms.Button();
            this.maya2014_path_change = new System.Windows.Forms.Button();
            this.maya2015_path_change = new System.Windows.Forms.Button();
            this.maya2016_path_change = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label18 = new System.Windows.Forms.Label();
            this.max2017_path = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.maya2017_path = new System.Windows.Forms.TextBox();
            this.max2017_path_change = new System.Windows.Forms.Button();
            this.maya2017_path_change = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.max2018_path = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.maya2018_path = new System.Windows.Forms.TextBox();
            this.max2018_path_change = new System.Windows.Forms.Button();
            this.maya2018_path_change = new System.Windows.Forms.Button();
            this.setting_tab = new System.Windows.Forms.TabControl();
            this.setting1 = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.outputPath = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.setting2 = new System.Windows.Forms.TabPage();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.setting_tab.SuspendLayout();
            this.setting1.SuspendLayout();
            this.setting2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "3DMax2009";
            // 
            // max2009_path
            // 
            this.max2009_path.Location = new System.Drawing.Point(100, 60);
            this.max2009_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2009_path.Name = "max2009_path";
            this.max2009_path.ReadOnly = true;
            this.max2009_path.Size = new System.Drawing.Size(291, 23);
            this.max2009_path.TabIndex = 1;
            // 
            // max2009_path_change
            // 
            this.max2009_path_change.Location = new System.Drawing.Point(412, 55);
            this.max2009_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2009_path_change.Name = "max2009_path_change";
            this.max2009_path_change.Size = new System.Drawing.Size(87, 33);
            this.max2009_path_change.TabIndex = 2;
            this.max2009_path_change.Text = "路径...";
            this.max2009_path_change.UseVisualStyleBackColor = true;
            this.max2009_path_change.Click += new System.EventHandler(this.max2009_path_change_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "3DMax2010";
            // 
            // max2010_path
            // 
            this.max2010_path.Location = new System.Drawing.Point(100, 114);
            this.max2010_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2010_path.Name = "max2010_path";
            this.max2010_path.ReadOnly = true;
            this.max2010_path.Size = new System.Drawing.Size(291, 23);
            this.max2010_path.TabIndex = 1;
            // 
            // max2010_path_change
            // 
            this.max2010_path_change.Location = new System.Drawing.Point(412, 109);
            this.max2010_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2010_path_change.Name = "max2010_path_change";
            this.max2010_path_change.Size = new System.Drawing.Size(87, 33);
            this.max2010_path_change.TabIndex = 2;
            this.max2010_path_change.Text = "路径...";
            this.max2010_path_change.UseVisualStyleBackColor = true;
            this.max2010_path_change.Click += new System.EventHandler(this.max2010_path_change_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 171);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "3DMax2011";
            // 
            // max2011_path
            // 
            this.max2011_path.Location = new System.Drawing.Point(100, 165);
            this.max2011_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2011_path.Name = "max2011_path";
            this.max2011_path.ReadOnly = true;
            this.max2011_path.Size = new System.Drawing.Size(291, 23);
            this.max2011_path.TabIndex = 1;
            // 
            // max2011_path_change
            // 
            this.max2011_path_change.Location = new System.Drawing.Point(412, 160);
            this.max2011_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2011_path_change.Name = "max2011_path_change";
            this.max2011_path_change.Size = new System.Drawing.Size(87, 33);
            this.max2011_path_change.TabIndex = 2;
            this.max2011_path_change.Text = "路径...";
            this.max2011_path_change.UseVisualStyleBackColor = true;
            this.max2011_path_change.Click += new System.EventHandler(this.max2011_path_change_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 223);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "3DMax2012";
            // 
            // max2012_path
            // 
            this.max2012_path.Location = new System.Drawing.Point(100, 217);
            this.max2012_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2012_path.Name = "max2012_path";
            this.max2012_path.ReadOnly = true;
            this.max2012_path.Size = new System.Drawing.Size(291, 23);
            this.max2012_path.TabIndex = 1;
            // 
            // max2012_path_change
            // 
            this.max2012_path_change.Location = new System.Drawing.Point(412, 212);
            this.max2012_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2012_path_change.Name = "max2012_path_change";
            this.max2012_path_change.Size = new System.Drawing.Size(87, 33);
            this.max2012_path_change.TabIndex = 2;
            this.max2012_path_change.Text = "路径...";
            this.max2012_path_change.UseVisualStyleBackColor = true;
            this.max2012_path_change.Click += new System.EventHandler(this.max2012_path_change_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 276);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = "3DMax2013";
            // 
            // max2013_path
            // 
            this.max2013_path.Location = new System.Drawing.Point(100, 270);
            this.max2013_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2013_path.Name = "max2013_path";
            this.max2013_path.ReadOnly = true;
            this.max2013_path.Size = new System.Drawing.Size(291, 23);
            this.max2013_path.TabIndex = 1;
            // 
            // max2013_path_change
            // 
            this.max2013_path_change.Location = new System.Drawing.Point(412, 264);
            this.max2013_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2013_path_change.Name = "max2013_path_change";
            this.max2013_path_change.Size = new System.Drawing.Size(87, 33);
            this.max2013_path_change.TabIndex = 2;
            this.max2013_path_change.Text = "路径...";
            this.max2013_path_change.UseVisualStyleBackColor = true;
            this.max2013_path_change.Click += new System.EventHandler(this.max2013_path_change_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(23, 330);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "3DMax2014";
            // 
            // max2014_path
            // 
            this.max2014_path.Location = new System.Drawing.Point(100, 324);
            this.max2014_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2014_path.Name = "max2014_path";
            this.max2014_path.ReadOnly = true;
            this.max2014_path.Size = new System.Drawing.Size(291, 23);
            this.max2014_path.TabIndex = 1;
            // 
            // max2014_path_change
            // 
            this.max2014_path_change.Location = new System.Drawing.Point(412, 318);
            this.max2014_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2014_path_change.Name = "max2014_path_change";
            this.max2014_path_change.Size = new System.Drawing.Size(87, 33);
            this.max2014_path_change.TabIndex = 2;
            this.max2014_path_change.Text = "路径...";
            this.max2014_path_change.UseVisualStyleBackColor = true;
            this.max2014_path_change.Click += new System.EventHandler(this.max2014_path_change_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 385);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 17);
            this.label7.TabIndex = 0;
            this.label7.Text = "3DMax2015";
            // 
            // max2015_path
            // 
            this.max2015_path.Location = new System.Drawing.Point(100, 379);
            this.max2015_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2015_path.Name = "max2015_path";
            this.max2015_path.ReadOnly = true;
            this.max2015_path.Size = new System.Drawing.Size(291, 23);
            this.max2015_path.TabIndex = 1;
            // 
            // max2015_path_change
            // 
            this.max2015_path_change.Location = new System.Drawing.Point(412, 373);
            this.max2015_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2015_path_change.Name = "max2015_path_change";
            this.max2015_path_change.Size = new System.Drawing.Size(87, 33);
            this.max2015_path_change.TabIndex = 2;
            this.max2015_path_change.Text = "路径...";
            this.max2015_path_change.UseVisualStyleBackColor = true;
            this.max2015_path_change.Click += new System.EventHandler(this.max2015_path_change_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(23, 440);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 17);
            this.label8.TabIndex = 0;
            this.label8.Text = "3DMax2016";
            // 
            // max2016_path
            // 
            this.max2016_path.Location = new System.Drawing.Point(100, 434);
            this.max2016_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2016_path.Name = "max2016_path";
            this.max2016_path.ReadOnly = true;
            this.max2016_path.Size = new System.Drawing.Size(291, 23);
            this.max2016_path.TabIndex = 1;
            // 
            // max2016_path_change
            // 
            this.max2016_path_change.Location = new System.Drawing.Point(412, 429);
            this.max2016_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2016_path_change.Name = "max2016_path_change";
            this.max2016_path_change.Size = new System.Drawing.Size(87, 33);
            this.max2016_path_change.TabIndex = 2;
            this.max2016_path_change.Text = "路径...";
            this.max2016_path_change.UseVisualStyleBackColor = true;
            this.max2016_path_change.Click += new System.EventHandler(this.max2016_path_change_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(530, 66);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "Maya2009";
            // 
            // maya2009_path
            // 
            this.maya2009_path.Location = new System.Drawing.Point(607, 60);
            this.maya2009_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2009_path.Name = "maya2009_path";
            this.maya2009_path.ReadOnly = true;
            this.maya2009_path.Size = new System.Drawing.Size(291, 23);
            this.maya2009_path.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(530, 120);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(68, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "Maya2010";
            // 
            // maya2010_path
            // 
            this.maya2010_path.Location = new System.Drawing.Point(607, 114);
            this.maya2010_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2010_path.Name = "maya2010_path";
            this.maya2010_path.ReadOnly = true;
            this.maya2010_path.Size = new System.Drawing.Size(291, 23);
            this.maya2010_path.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(530, 171);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(68, 17);
            this.label11.TabIndex = 0;
            this.label11.Text = "Maya2011";
            // 
            // maya2011_path
            // 
            this.maya2011_path.Location = new System.Drawing.Point(607, 165);
            this.maya2011_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2011_path.Name = "maya2011_path";
            this.maya2011_path.ReadOnly = true;
            this.maya2011_path.Size = new System.Drawing.Size(291, 23);
            this.maya2011_path.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(530, 223);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(68, 17);
            this.label12.TabIndex = 0;
            this.label12.Text = "Maya2012";
            // 
            // maya2012_path
            // 
            this.maya2012_path.Location = new System.Drawing.Point(607, 217);
            this.maya2012_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2012_path.Name = "maya2012_path";
            this.maya2012_path.ReadOnly = true;
            this.maya2012_path.Size = new System.Drawing.Size(291, 23);
            this.maya2012_path.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(530, 277);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(68, 17);
            this.label13.TabIndex = 0;
            this.label13.Text = "Maya2013";
            // 
            // maya2013_path
            // 
            this.maya2013_path.Location = new System.Drawing.Point(607, 271);
            this.maya2013_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2013_path.Name = "maya2013_path";
            this.maya2013_path.ReadOnly = true;
            this.maya2013_path.Size = new System.Drawing.Size(291, 23);
            this.maya2013_path.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(530, 331);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(68, 17);
            this.label14.TabIndex = 0;
            this.label14.Text = "Maya2014";
            // 
            // maya2014_path
            // 
            this.maya2014_path.Location = new System.Drawing.Point(607, 325);
            this.maya2014_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2014_path.Name = "maya2014_path";
            this.maya2014_path.ReadOnly = true;
            this.maya2014_path.Size = new System.Drawing.Size(291, 23);
            this.maya2014_path.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(530, 386);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(68, 17);
            this.label15.TabIndex = 0;
            this.label15.Text = "Maya2015";
            // 
            // maya2015_path
            // 
            this.maya2015_path.Location = new System.Drawing.Point(607, 380);
            this.maya2015_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2015_path.Name = "maya2015_path";
            this.maya2015_path.ReadOnly = true;
            this.maya2015_path.Size = new System.Drawing.Size(291, 23);
            this.maya2015_path.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(530, 440);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(68, 17);
            this.label16.TabIndex = 0;
            this.label16.Text = "Maya2016";
            // 
            // maya2016_path
            // 
            this.maya2016_path.Location = new System.Drawing.Point(607, 434);
            this.maya2016_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2016_path.Name = "maya2016_path";
            this.maya2016_path.ReadOnly = true;
            this.maya2016_path.Size = new System.Drawing.Size(291, 23);
            this.maya2016_path.TabIndex = 1;
            // 
            // maya2009_path_change
            // 
            this.maya2009_path_change.Location = new System.Drawing.Point(905, 55);
            this.maya2009_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2009_path_change.Name = "maya2009_path_change";
            this.maya2009_path_change.Size = new System.Drawing.Size(87, 33);
            this.maya2009_path_change.TabIndex = 2;
            this.maya2009_path_change.Text = "路径...";
            this.maya2009_path_change.UseVisualStyleBackColor = true;
            this.maya2009_path_change.Click += new System.EventHandler(this.maya2009_path_change_Click);
            // 
            // maya2010_path_change
            // 
            this.maya2010_path_change.Location = new System.Drawing.Point(905, 109);
            this.maya2010_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2010_path_change.Name = "maya2010_path_change";
            this.maya2010_path_change.Size = new System.Drawing.Size(87, 33);
            this.maya2010_path_change.TabIndex = 2;
            this.maya2010_path_change.Text = "路径...";
            this.maya2010_path_change.UseVisualStyleBackColor = true;
            this.maya2010_path_change.Click += new System.EventHandler(this.maya2010_path_change_Click);
            // 
            // maya2011_path_change
            // 
            this.maya2011_path_change.Location = new System.Drawing.Point(905, 160);
            this.maya2011_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2011_path_change.Name = "maya2011_path_change";
            this.maya2011_path_change.Size = new System.Drawing.Size(87, 33);
            this.maya2011_path_change.TabIndex = 2;
            this.maya2011_path_change.Text = "路径...";
            this.maya2011_path_change.UseVisualStyleBackColor = true;
            this.maya2011_path_change.Click += new System.EventHandler(this.maya2011_path_change_Click);
            // 
            // maya2012_path_change
            // 
            this.maya2012_path_change.Location = new System.Drawing.Point(905, 212);
            this.maya2012_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2012_path_change.Name = "maya2012_path_change";
            this.maya2012_path_change.Size = new System.Drawing.Size(87, 33);
            this.maya2012_path_change.TabIndex = 2;
            this.maya2012_path_change.Text = "路径...";
            this.maya2012_path_change.UseVisualStyleBackColor = true;
            this.maya2012_path_change.Click += new System.EventHandler(this.maya2012_path_change_Click);
            // 
            // maya2013_path_change
            // 
            this.maya2013_path_change.Location = new System.Drawing.Point(905, 265);
            this.maya2013_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2013_path_change.Name = "maya2013_path_change";
            this.maya2013_path_change.Size = new System.Drawing.Size(87, 33);
            this.maya2013_path_change.TabIndex = 2;
            this.maya2013_path_change.Text = "路径...";
            this.maya2013_path_change.UseVisualStyleBackColor = true;
            this.maya2013_path_change.Click += new System.EventHandler(this.maya2013_path_change_Click);
            // 
            // maya2014_path_change
            // 
            this.maya2014_path_change.Location = new System.Drawing.Point(905, 319);
            this.maya2014_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2014_path_change.Name = "maya2014_path_change";
            this.maya2014_path_change.Size = new System.Drawing.Size(87, 33);
            this.maya2014_path_change.TabIndex = 2;
            this.maya2014_path_change.Text = "路径...";
            this.maya2014_path_change.UseVisualStyleBackColor = true;
            this.maya2014_path_change.Click += new System.EventHandler(this.maya2014_path_change_Click);
            // 
            // maya2015_path_change
            // 
            this.maya2015_path_change.Location = new System.Drawing.Point(905, 374);
            this.maya2015_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2015_path_change.Name = "maya2015_path_change";
            this.maya2015_path_change.Size = new System.Drawing.Size(87, 33);
            this.maya2015_path_change.TabIndex = 2;
            this.maya2015_path_change.Text = "路径...";
            this.maya2015_path_change.UseVisualStyleBackColor = true;
            this.maya2015_path_change.Click += new System.EventHandler(this.maya2015_path_change_Click);
            // 
            // maya2016_path_change
            // 
            this.maya2016_path_change.Location = new System.Drawing.Point(905, 429);
            this.maya2016_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2016_path_change.Name = "maya2016_path_change";
            this.maya2016_path_change.Size = new System.Drawing.Size(87, 33);
            this.maya2016_path_change.TabIndex = 2;
            this.maya2016_path_change.Text = "路径...";
            this.maya2016_path_change.UseVisualStyleBackColor = true;
            this.maya2016_path_change.Click += new System.EventHandler(this.maya2016_path_change_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(23, 17);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(290, 17);
            this.label17.TabIndex = 3;
            this.label17.Text = "这里可以修改默认的软件路径,请谨慎选择可执行文件:";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // Setting_FormClosing writes Setting.ini into the working folder, which the dialog must not move.
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(23, 498);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 17);
            this.label18.TabIndex = 0;
            this.label18.Text = "3DMax2017";
            // 
            // max2017_path
            // 
            this.max2017_path.Location = new System.Drawing.Point(100, 492);
            this.max2017_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2017_path.Name = "max2017_path";
            this.max2017_path.ReadOnly = true;
            this.max2017_path.Size = new System.Drawing.Size(291, 23);
            this.max2017_path.TabIndex = 1;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(530, 498);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(68, 17);
            this.label19.TabIndex = 0;
            this.label19.Text = "Maya2017";
            // 
            // maya2017_path
            // 
            this.maya2017_path.Location = new System.Drawing.Point(607, 492);
            this.maya2017_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2017_path.Name = "maya2017_path";
            this.maya2017_path.ReadOnly = true;
            this.maya2017_path.Size = new System.Drawing.Size(291, 23);
            this.maya2017_path.TabIndex = 1;
            // 
            // max2017_path_change
            // 
            this.max2017_path_change.Location = new System.Drawing.Point(412, 487);
            this.max2017_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2017_path_change.Name = "max2017_path_change";
            this.max2017_path_change.Size = new System.Drawing.Size(87, 33);
            this.max2017_path_change.TabIndex = 2;
            this.max2017_path_change.Text = "路径...";
            this.max2017_path_change.UseVisualStyleBackColor = true;
            this.max2017_path_change.Click += new System.EventHandler(this.max2017_path_change_Click);
            // 
            // maya2017_path_change
            // 
            this.maya2017_path_change.Location = new System.Drawing.Point(905, 487);
            this.maya2017_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2017_path_change.Name = "maya2017_path_change";
            this.maya2017_path_change.Size = new System.Drawing.Size(87, 33);
            this.maya2017_path_change.TabIndex = 2;
            this.maya2017_path_change.Text = "路径...";
            this.maya2017_path_change.UseVisualStyleBackColor = true;
            this.maya2017_path_change.Click += new System.EventHandler(this.maya2017_path_change_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(23, 553);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(77, 17);
            this.label20.TabIndex = 0;
            this.label20.Text = "3DMax2018";
            // 
            // max2018_path
            // 
            this.max2018_path.Location = new System.Drawing.Point(100, 547);
            this.max2018_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2018_path.Name = "max2018_path";
            this.max2018_path.ReadOnly = true;
            this.max2018_path.Size = new System.Drawing.Size(291, 23);
            this.max2018_path.TabIndex = 1;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(530, 553);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(68, 17);
            this.label21.TabIndex = 0;
            this.label21.Text = "Maya2018";
            // 
            // maya2018_path
            // 
            this.maya2018_path.Location = new System.Drawing.Point(607, 547);
            this.maya2018_path.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2018_path.Name = "maya2018_path";
            this.maya2018_path.ReadOnly = true;
            this.maya2018_path.Size = new System.Drawing.Size(291, 23);
            this.maya2018_path.TabIndex = 1;
            // 
            // max2018_path_change
            // 
            this.max2018_path_change.Location = new System.Drawing.Point(412, 542);
            this.max2018_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.max2018_path_change.Name = "max2018_path_change";
            this.max2018_path_change.Size = new System.Drawing.Size(87, 33);
            this.max2018_path_change.TabIndex = 2;
            this.max2018_path_change.Text = "路径...";
            this.max2018_path_change.UseVisualStyleBackColor = true;
            this.max2018_path_change.Click += new System.EventHandler(this.max2018_path_change_Click);
            // 
            // maya2018_path_change
            // 
            this.maya2018_path_change.Location = new System.Drawing.Point(905, 542);
            this.maya2018_path_change.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maya2018_path_change.Name = "maya2018_path_change";
            this.maya2018_path_change.Size = new System.Drawing.Size(87, 33);
            this.maya2018_path_change.TabIndex = 2;
            this.maya2018_path_change.Text = "路径...";
            this.maya2018_path_change.UseVisualStyleBackColor = true;
            this.maya2018_path_change.Click += new System.EventHandler(this.maya2018_path_change_Click);
            // 
            // setting_tab
            // 
            this.setting_tab.Controls.Add(this.setting1);
            this.setting_tab.Controls.Add(this.setting2);
            this.setting_tab.Location = new System.Drawing.Point(12, 12);
            this.setting_tab.Name = "setting_tab";
            this.setting_tab.SelectedIndex = 0;
            this.setting_tab.Size = new System.Drawing.Size(1051, 666);
            this.setting_tab.TabIndex = 4;
            // 
            // setting1
            // 
            this.setting1.Controls.Add(this.button1);
            this.setting1.Controls.Add(this.outputPath);
            this.setting1.Controls.Add(this.label22);
            this.setting1.Location = new System.Drawing.Point(4, 26);
            this.setting1.Name = "setting1";
            this.setting1.Padding = new System.Windows.Forms.Padding(3);
            this.setting1.Size = new System.Drawing.Size(1043, 636);
            this.setting1.TabIndex = 1;
            this.setting1.Text = "常用设置";
            this.setting1.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(504, 27);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(137, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "修改默认下载路径";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // outputPath
            // 
            this.outputPath.Location = new System.Drawing.Point(174, 27);
            this.outputPath.Name = "outputPath";
            this.outputPath.Size = new System.Drawing.Size(299, 23);
            this.outputPath.TabIndex = 1;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(26, 30);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(128, 17);
            this.label22.TabIndex = 0;
            this.label22.Text = "下载文件默认保存路径";
            // 
            // setting2
            // 
            this.setting2.Controls.Add(this.label17);
            this.setting2.Controls.Add(this.maya2018_path_change);
            this.setting2.Controls.Add(this.label1);
            this.setting2.Controls.Add(this.maya2017_path_change);
            this.setting2.Controls.Add(this.max2009_path);
            this.setting2.Controls.Add(this.maya2016_path_change);
            this.setting2.Controls.Add(this.max2018_path_change);
            this.setting2.Controls.Add(this.maya2015_path_change);
            this.setting2.Controls.Add(this.label2);
            this.setting2.Controls.Add(this.maya2014_path_change);
            this.setting2.Controls.Add(this.max2010_path);
            this.setting2.Controls.Add(this.maya2018_path);
            this.setting2.Controls.Add(this.maya2013_path_change);
            this.setting2.Controls.Add(this.maya2017_path);
            this.setting2.Controls.Add(this.max2017_path_change);
            this.setting2.Controls.Add(this.label21);
            this.setting2.Controls.Add(this.maya2012_path_change);
            this.setting2.Controls.Add(this.maya2016_path);
            this.setting2.Controls.Add(this.label3);
            this.setting2.Controls.Add(this.label19);
            this.setting2.Controls.Add(this.maya2011_path_change);
            this.setting2.Controls.Add(this.label16);
            this.setting2.Controls.Add(this.max2011_path);
            this.setting2.Controls.Add(this.maya2015_path);
            this.setting2.Controls.Add(this.maya2010_path_change);
            this.setting2.Controls.Add(this.label15);
            this.setting2.Controls.Add(this.max2016_path_change);
            this.setting2.Controls.Add(this.maya2014_path);
            this.setting2.Controls.Add(this.label4);
            this.setting2.Controls.Add(this.label14);
            this.setting2.Controls.Add(this.maya2009_path_change);
            this.setting2.Controls.Add(this.max2012_path);
            this.setting2.Controls.Add(this.max2015_path_change);
            this.setting2.Controls.Add(this.label5);
            this.setting2.Controls.Add(this.max2013_path);
            this.setting2.Controls.Add(this.max2014_path_change);
            this.setting2.Controls.Add(this.label6);
            this.setting2.Controls.Add(this.max2014_path);
            this.setting2.Controls.Add(this.max2013_path_change);
            this.setting2.Controls.Add(this.label7);
            this.setting2.Controls.Add(this.max2015_path);
            this.setting2.Controls.Add(this.maya2013_path);
            this.setting2.Controls.Add(this.max2012_path_change);
            this.setting2.Controls.Add(this.label13);
            this.setting2.Controls.Add(this.label8);
            this.setting2.Controls.Add(this.maya2012_path);
            this.setting2.Controls.Add(this.label18);
            this.setting2.Controls.Add(this.label12);
            this.setting2.Controls.Add(this.max2011_path_change);
            this.setting2.Controls.Add(this.maya2011_path);
            this.setting2.Controls.Add(this.max2016_path);
            this.setting2.Controls.Add(this.label11);
            this.setting2.Controls.Add(this.label20);
            this.setting2.Controls.Add(this.maya2010_path);
            this.setting2.Controls.Add(this.max2017_path);
            this.setting2.Controls.Add(this.label10);
            this.setting2.Controls.Add(this.max2018_path);
            this.setting2.Controls.Add(this.maya2009_path);
            this.setting2.Controls.Add(this.max2010_path_change);
            this.setting2.Controls.Add(this.label9);
            this.setting2.Controls.Add(this.max2009_path_change);
            this.setting2.Location = new System.Drawing.Point(4, 26);
            this.setting2.Name = "setting2";
            this.setting2.Padding = new System.Windows.Forms.Padding(3);
            this.setting2.Size = new System.Drawing.Size(1043, 636);
            this.setting2.TabIndex = 0;
            this.setting2.Text = "软件路径";
            this.setting2.UseVisualStyleBackColor = true;
            // 
            // Setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1068, 690);
            this.Controls.Add(this.setting_tab);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Setting";
            this.Text = "全局设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Setting_FormClosing);
            this.setting_tab.ResumeLayout(false);
            this.setting1.ResumeLayout(false);
            this.setting1.PerformLayout();
            this.setting2.ResumeLayout(false);
            this.setting2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
