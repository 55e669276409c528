/*
 * Drives the main window's job submission forms on the shared farm fixture and checks what the
 * farm stores. Each form test first fills its fields on the UI thread. It then checks that a
 * pasted non-numeric preview frame is held back. SubmitForm then picks a fresh output folder and
 * submits once with a bad value and once with a good one, and the job is found again by that
 * folder. Other tests walk the farm file picker into a folder they create, and reopen the settings
 * dialog to see chosen paths kept in Setting.ini.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataTransfer;
using Xunit;

namespace dalledex.Tests
{
    [Collection("farm")]
    public class SubmitTests
    {
        readonly Farm farm;

        public SubmitTests(Farm farm) { this.farm = farm; }

        /// <summary>
        /// Eight hex digits of a new GUID keep project names and folders distinct across tests and
        /// runs, so a job can be found by its own name or output path.
        /// </summary>
        static string Name() { return "submit-" + Guid.NewGuid().ToString("N").Substring(0, 8); }

        /// <summary>
        /// The cast throws when farm.Control answers a control of another type, so a wrong name or
        /// type fails the test at once.
        /// </summary>
        T Control<T>(string name) { return (T)farm.Control(name); }

        static void Choose(ListBox box, params string[] items)
        {
            // Clearing first leaves only the given items selected. An item not in the list gives
            // IndexOf -1, and SetSelected then throws.
            box.ClearSelected();
            foreach (string item in items) box.SetSelected(box.Items.IndexOf(item), true);
        }

        /// <summary>
        /// Picks a new output folder with the form's browse button, submits with field set to bad
        /// (it turns pink and nothing reaches the farm), then with good; answers the stored job.
        /// </summary>
        JobInfo SubmitForm(string browse, string submit, string field, string bad, string good)
        {
            // A new temp folder per call makes UserOutputPath unique, which is what picks the job
            // out of all farm jobs further down.
            string output = Path.Combine(Path.GetTempPath(), Name());
            Directory.CreateDirectory(output);
            // The browse button opens a folder dialog, and Ui.Run answers it with this path
            // string.
            Ui.Run(() => Ui.Click(farm.Control(browse)), output);
            Control box = Control<Control>(field);
            // Counting message boxes now lets the test prove the bad submit raised none and read
            // the one raised by the good submit.
            int said = Ui.Said.Count;

            Ui.Run(() => { box.Text = bad; Ui.Click(farm.Control(submit)); });
            Ui.Do(() => Assert.Equal(Color.Pink, box.BackColor));
            Assert.Equal(said, Ui.Said.Count);
            // No farm job carries this output path yet, so the bad submit stored nothing.
            Assert.DoesNotContain(Farm.Jobs(), j => j.UserOutputPath == output);

            Ui.Run(() => { box.Text = good; Ui.Click(farm.Control(submit)); });
            Ui.Do(() => Assert.Equal(Color.White, box.BackColor));
            // The first message box after the good submit must carry the form's fixed success
            // text.
            Assert.Equal("人工渲染任务提交成功", Ui.Said[said]);
            // Single fails if the submit stored the job twice or not at all.
            JobInfo job = Farm.Jobs().Single(j => j.UserOutputPath == output);
            Assert.Equal("等待人工处理", job.JobStatus_text);
            Assert.Equal("人工渲染", job.JobType);
            return job;
        }

        /// <summary>
        /// Pastes text that is no number into a preview frame box, past its key filter, and
        /// submits: the box turns pink and nothing reaches the farm. The box gets its text back.
        /// </summary>
        void PastedPreviewFrameIsHeldBack(string box, string submit)
        {
            // The current text is kept so the box holds the caller's value again for the real
            // submit that follows.
            string kept = Ui.Do(() => Control<TextBox>(box).Text);
            int jobs = Farm.Jobs().Count;
            // Assigning Text skips the box's key handling, so the letter in "1O" reaches
            // validation just as a paste would.
            Ui.Run(() => { Control<TextBox>(box).Text = "1O"; Ui.Click(farm.Control(submit)); });
            Ui.Do(() => Assert.Equal(Color.Pink, Control<TextBox>(box).BackColor));
            // An unchanged job count shows the submit stored nothing.
            Assert.Equal(jobs, Farm.Jobs().Count);
            Ui.Do(() => Control<TextBox>(box).Text = kept);
        }

        string Cell(int id, string column)
        {
            DataGridViewRow row = farm.Row(id);
            // The cell is read on the UI thread, and Convert.ToString gives an empty string for a
            // null value.
            return Ui.Do(() => Convert.ToString(row.Cells[column].Value));
        }

        [Fact]
        public void MaxAnimationFormSubmitsTheEnteredJobAndHoldsBackAnEmptyScene()
        {
            string name = Name();
            Ui.Do(() =>
            {
                // Choose selects by item text, so 3dmax2016 must already be an item of the list.
                Choose(Control<ListBox>("listBox1_copy"), "3dmax2016");
                Choose(Control<ListBox>("listBox2_copy"), "vray", "corona");
                Control<ComboBox>("comboBox10_copy").Text = "动画序列";
                Control<TextBox>("textBox1_copy").Text = "1-50,60";
                Control<TextBox>("textBox6_copy").Text = "10";
                Control<ComboBox>("comboBox1_copy").Text = name;
            });
            // This runs before SubmitForm, so the preview box holds 10 again when the real submit
            // reads it.
            PastedPreviewFrameIsHeldBack("textBox6_copy", "button39_copy");
            // A single space is held back as an empty scene path; the relative path is accepted.
            JobInfo job = SubmitForm("button6_copy", "button39_copy", "textBox14_copy", " ", "\\scenes\\room.max");

            Assert.Equal(name, job.Project_name);
            Assert.Equal("3DMAX", job.SoftWare);
            Assert.Equal("3dmax2016", job.jobinfo_details.SoftwareVersion);
            // Both chosen plugins are stored, each with a $$$ suffix.
            Assert.Equal(new[] { "vray$$$", "corona$$$" }, job.jobinfo_details.Plugin_renderer);
            Assert.Equal("动画序列", job.jobinfo_details.Render_type);
            Assert.Equal("\\scenes\\room.max", job.jobinfo_details.RenderFile);
            Assert.Equal("1-50,60", job.Frame_Range);
            // Preview frame 10 becomes IsDemoNeed true with DemoFrames holding just 10.
            Assert.True(job.IsDemoNeed);
            Assert.Equal(new[] { 10 }, job.DemoFrames);
            Assert.Equal(name, Cell(job.id, "Project_name"));
        }

        [Fact]
        public void MaxFormSubmitsWithoutPreviewsAndHoldsBackFramesThatGoDown()
        {
            Ui.Do(() =>
            {
                Choose(Control<ListBox>("listBox12"), "3dmax2014");
                Control<TextBox>("textBox23").Text = "\\uploader\\hall.max";
                // The preview box is checked and filled so the later uncheck has a value to clear.
                Control<CheckBox>("checkBox1_copy3").Checked = true;
                Control<TextBox>("textBox6_copy3").Text = "4";
            });
            PastedPreviewFrameIsHeldBack("textBox6_copy3", "button42");
            int said = Ui.Said.Count;
            // Clicking the checked box unchecks it. The form warns in a message box, answered OK
            // by default, and empties the preview frame.
            Ui.Run(() => Ui.Click(farm.Control("checkBox1_copy3")));
            Assert.Equal("不渲染小样，可能会渲染大量错误结果，浪费渲染资金", Ui.Said[said]);
            Ui.Do(() => Assert.Equal("", Control<TextBox>("textBox6_copy3").Text));

            // The range 10-5 runs downward and is held back; 5-10 is accepted.
            JobInfo job = SubmitForm("button18", "button42", "textBox26", "10-5", "5-10");
            // This form stores OTHER as SoftWare, while the job grid's SoftWare column shows the
            // version, as the last assertion checks.
            Assert.Equal("OTHER", job.SoftWare);
            Assert.Equal("3dmax2014", job.jobinfo_details.SoftwareVersion);
            Assert.Equal("\\uploader\\hall.max", job.jobinfo_details.RenderFile);
            Assert.Equal("5-10", job.Frame_Range);
            // With the box unchecked and empty, the job asks for no preview and carries no preview
            // frames.
            Assert.False(job.IsDemoNeed);
            Assert.Empty(job.DemoFrames);
            Assert.Equal("3dmax2014", Cell(job.id, "SoftWare"));
        }

        [Fact]
        public void MayaFormSubmitsTheEnteredJobAndHoldsBackAnEmptyProjectFolder()
        {
            string name = Name();
            Ui.Do(() =>
            {
                Choose(Control<ListBox>("listBox10"), "maya2018");
                Choose(Control<ListBox>("listBox9"), "arnold");
                Control<TextBox>("textBox19").Text = "\\proj\\scenes\\shot.mb";
                Control<TextBox>("textBox22").Text = "1-20";
                Control<ComboBox>("comboBox4").Text = name;
                Control<TextBox>("textBox6_copy2").Text = "3";
            });
            PastedPreviewFrameIsHeldBack("textBox6_copy2", "button41");
            // An empty project folder is held back; \proj is accepted and stored as
            // Maya_project_root.
            JobInfo job = SubmitForm("button15", "button41", "textBox21", "", "\\proj");

            Assert.Equal(name, job.Project_name);
            Assert.Equal("MAYA", job.SoftWare);
            Assert.Equal("maya2018", job.jobinfo_details.SoftwareVersion);
            Assert.Equal(new[] { "arnold$$$" }, job.jobinfo_details.Plugin_renderer);
            Assert.Equal("\\proj", job.jobinfo_details.Maya_project_root);
            Assert.Equal("\\proj\\scenes\\shot.mb", job.jobinfo_details.RenderFile);
            Assert.Equal("1-20", job.Frame_Range);
            Assert.Equal(new[] { 3 }, job.DemoFrames);
            Assert.Equal("MAYA", Cell(job.id, "SoftWare"));
        }

        [Fact]
        public void PickerWalksTheFarmFoldersAndFillsTheSceneField()
        {
            string folder = Name();
            // A fresh folder under the farm user folder, with one subfolder and one scene file,
            // gives the picker a listing the test knows in full.
            Directory.CreateDirectory(Path.Combine(farm.UserFolder, folder, "maps"));
            File.WriteAllText(Path.Combine(farm.UserFolder, folder, "room.max"), "scene");
            string[] top = null, inside = null, up = null, shown = null;
            string root = null;
            // The picker is modal, so the whole walk runs as its Action<Form> answer on the UI
            // thread while the dialog is open.
            Ui.Run(() => Ui.Click(farm.Control("button9_copy")), (Action<Form>)(f =>
            {
                // Of button1 to button6 only the visible names are kept, and the test expects
                // button1 alone.
                shown = Enumerable.Range(1, 6).Select(i => Ui.Get<Button>(f, "button" + i)).Where(b => b.Visible).Select(b => b.Name).ToArray();
                var grid = Ui.Get<DataGridView>(f, "dataGridView1");
                Func<string[]> rows = () => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["file_type"].Value + " " + r.Cells["file_name"].Value).ToArray();
                Func<string, DataGridViewRow> row = name => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["file_name"].Value == name);
                // OnCellDoubleClick is protected, so it is called by reflection on column 1 of the
                // named row to open that folder.
                Action<string> open = name => Ui.Call(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, row(name).Index));
                top = rows();
                open(folder);
                inside = rows();
                // root_text shows the current path below the user folder, starting with a
                // backslash.
                root = Ui.Get<Label>(f, "root_text").Text;
                Ui.Click(Ui.Get(f, "button_up"));
                up = rows();
                // After going up, the folder is opened again so the scene row can be selected and
                // confirmed with button1.
                open(folder);
                row("room.max").Selected = true;
                Ui.Click(Ui.Get(f, "button1"));
            }));
            Assert.Equal(new[] { "button1" }, shown);
            Assert.Contains("文件夹 " + folder, top);
            Assert.Contains("文件夹 uploader", top);
            Assert.Equal(new[] { "文件夹 maps", "文件 room.max" }, inside);
            Assert.Equal("\\" + folder, root);
            // Going up from the folder must list exactly the top level again.
            Assert.Equal(top, up);
            // The confirmed pick fills the Max animation scene field with the path relative to the
            // user folder.
            Ui.Do(() => Assert.Equal("\\" + folder + "\\room.max", Control<TextBox>("textBox14_copy").Text));
        }

        [Fact]
        public void SettingsKeepTheChosenPathsAfterAReopen()
        {
            // Setting.ini is read from the current directory. Its prior text is kept so the
            // finally block can restore it, or delete a file this test created.
            string ini = Path.Combine(Environment.CurrentDirectory, "Setting.ini");
            string before = File.Exists(ini) ? File.ReadAllText(ini) : null;
            string max = Path.Combine(Path.GetTempPath(), Name() + "-3dsmax.exe"), output = Path.Combine(Path.GetTempPath(), Name());
            File.WriteAllText(max, "");
            Directory.CreateDirectory(output);
            try
            {
                bool readOnly = false;
                // Answers are used in dialog order. The Action answers the settings form, max
                // answers the file dialog that the change button opens, and output answers the
                // dialog that button1 opens.
                Ui.Run(() => Ui.Click(farm.Control("button49")), (Action<Form>)(f =>
                {
                    // The path box is read-only, so a path can reach it only through the change
                    // button.
                    readOnly = Ui.Get<TextBox>(f, "max2016_path").ReadOnly;
                    Ui.Click(Ui.Get(f, "max2016_path_change"));
                    Ui.Click(Ui.Get(f, "button1"));
                    f.Close();
                }), max, output);
                Assert.True(readOnly);
                // By the time the form has closed, the chosen paths are written to Setting.ini.
                Assert.True(File.Exists(ini));

                string[] shown = null;
                // A second open must read both stored paths back into the boxes.
                Ui.Run(() => Ui.Click(farm.Control("button49")), (Action<Form>)(f =>
                {
                    shown = new[] { "max2016_path", "outputPath" }.Select(n => Ui.Get<TextBox>(f, n).Text).ToArray();
                    f.Close();
                }));
                Assert.Equal(new[] { max, output }, shown);
            }
            finally
            {
                if (before == null) File.Delete(ini);
                else File.WriteAllText(ini, before);
            }
        }
    }
}
