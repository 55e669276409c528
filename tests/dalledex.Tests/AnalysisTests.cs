/*
 * Tests scene analysis end to end. Each test writes a scene of key=value lines to a temp folder
 * and points Setting.ini at MaxHost.exe from the test output folder. It then puts a row into
 * dataGridView5, either by dropping the scene on label85 or by adding the row by hand. Finished
 * polls until the analysis loop moves the row's status past 等待分析 and 正在分析. The tests then check
 * the JobInfo kept in the row's analysis_Data cell, its found and lost maps and files to upload.
 * They also check refreshing the maps and submitting the job to the farm.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataTransfer;
using Xunit;

namespace dalledex.Tests
{
    /// <summary>
    /// The "farm" collection shares one Farm fixture, and with it the main window, among these
    /// tests and the account tests, which run one after another.
    /// </summary>
    [Collection("farm")]
    public class AnalysisTests
    {
        readonly Farm farm;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own scene folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "dalledex-scene-" + Guid.NewGuid().ToString("N"));

        public AnalysisTests(Farm farm) { this.farm = farm; }

        string Map(string name) { return Path.Combine(folder, name); }

        /// <summary>A stand-in scene using wood.jpg and stone.png, which exist, and lost.jpg, which does not.</summary>
        string Scene()
        {
            // wood.jpg and stone.png are created and lost.jpg is not; the map lines are relative,
            // so the host resolves them against this folder.
            Directory.CreateDirectory(folder);
            File.WriteAllText(Map("wood.jpg"), "wood");
            File.WriteAllText(Map("stone.png"), "stone");
            string scene = Map("room.max");
            File.WriteAllText(scene, "width=1920\nheight=1080\ncamera=Camera001\ncamera=Camera002\ncurrentCamera=Camera002\n"
                + "map=wood.jpg\nmap=stone.png\nmap=lost.jpg\nstart=5\nend=20\noutput=D:\\out\\frame.png\n");
            return scene;
        }

        /// <summary>
        /// Chooses the 3ds Max stand-in for 3dmax2018 as the settings dialog saves it, drops the scene
        /// on label85 for that version and waits for the analysis loop to end it. (The file dialog of
        /// button8 can deadlock under Mono when it closes while it still draws its file view.)
        /// </summary>
        string Analyse(string scene)
        {
            // Only max2018_path is set, so the 3dmax2018 version must be the one chosen below.
            var setting = new DataTransfer.Setting { max2018_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MaxHost.exe") };
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Setting.ini"), serializer.obj2Binary(setting), Encoding.UTF8);
            Ui.Run(() =>
            {
                // The version is selected before the drop so the new row takes it.
                Ui.Get<ListBox>(farm.Window, "listBox1").SelectedItem = "3dmax2018";
                Ui.Call(farm.Control("label85"), "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { scene }), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
            });
            return Finished(scene);
        }

        /// <summary>Waits until the analysis loop has ended the scene's analysis; answers its status.</summary>
        string Finished(string scene)
        {
            // Any status other than the two waiting ones ends the wait, including a failure, which
            // the callers' assertions then show.
            Ui.Until(() => !new[] { "等待分析", "正在分析" }.Contains((string)Row(scene).Cells["analysis_Status"].Value));
            return Ui.Do(() => (string)Row(scene).Cells["analysis_Status"].Value);
        }

        DataGridViewRow Row(string scene)
        {
            // SingleOrDefault answers null once the row is gone, as after submission, and throws
            // if the scene has two rows.
            return farm.Grid("dataGridView5").Rows.Cast<DataGridViewRow>().SingleOrDefault(r => scene.Equals(r.Cells["analysis_File"].Value));
        }

        JobInfo Analysed(string scene) { return Ui.Do(() => (JobInfo)Row(scene).Cells["analysis_Data"].Value); }

        /// <summary>Names of the files to upload (the client joins the scene's folder and name with '\').</summary>
        static string[] Uploads(JobInfo job) { return job.FileUploadedList.Values.Select(f => Path.GetFileName(f.localPath)).ToArray(); }

        [Fact]
        public void AnalysingASceneGivesItsMapsCamerasSizeAndFrames()
        {
            string scene = Scene();
            // OffThread is set up before the analysis so the count returned at the end covers all
            // of it.
            Func<int> offThread = Ui.OffThread(farm.Grid("dataGridView5"));
            Assert.Equal("等待提交", Analyse(scene));
            // With lost.jpg missing the cell reads 2/4.
            Assert.Equal("2/4", Ui.Do(() => Row(scene).Cells["analysis_NotMiss_Sorce"].Value));
            JobInfo job = Analysed(scene);
            // Only maps that exist are kept, as full paths in scene order.
            Assert.Equal(new[] { Map("wood.jpg"), Map("stone.png") }, job.ExitMapList);
            Assert.Equal(new[] { "Camera001", "Camera002" }, job.jobinfo_details.Cameras);
            Assert.Equal("Camera002", job.jobinfo_details.Current_Camera);
            Assert.Equal(1920, job.jobinfo_details.renderWidth);
            Assert.Equal(1080, job.jobinfo_details.renderHeight);
            Assert.Equal("5-20", job.Frame_Range);
            // The scene comes first, then each existing map; the missing lost.jpg is not uploaded.
            Assert.Equal(new[] { "room.max", "wood.jpg", "stone.png" }, Uploads(job));
            // The analysis loop changes its rows on the UI thread, where the user edits them.
            Assert.Equal(0, offThread());
        }

        /// <summary>
        /// A Maya row (analysis_Loop's Maya branch; the page adds 3ds Max scenes only) runs the
        /// Maya stand-in for maya2016, and what it found is kept in the row.
        /// </summary>
        [Fact]
        public void AnalysingAMayaSceneKeepsWhatItFoundInTheRow()
        {
            // Called for its folder and wood.jpg; its room.max is not used here.
            Scene();
            string scene = Map("shot.mb");
            File.WriteAllText(scene, "width=1280\nheight=720\ncamera=persp\nmap=wood.jpg\nstart=1\nend=24\noutput=D:\\out\\shot.exr\nlayer=masterLayer\n");
            var setting = new DataTransfer.Setting { maya2016_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MaxHost.exe") };
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, "Setting.ini"), serializer.obj2Binary(setting), Encoding.UTF8);
            // The job is built as the analysis loop expects a waiting row; the version names the
            // maya2016 path set above.
            var job = new JobInfo { JobStatus_text = "等待分析", JobType = "自动渲染", SoftWare = "MAYA" };
            job.jobinfo_details.SoftwareVersion = "maya2016";
            job.jobinfo_details.RenderFile = scene;
            Ui.Do(() =>
            {
                DataGridView grid = farm.Grid("dataGridView5");
                DataGridViewRow row = grid.Rows[grid.Rows.Add()];
                row.Cells["analysis_SoftwareVersion"].Value = "maya2016";
                row.Cells["analysis_File"].Value = scene;
                row.Cells["analysis_Status"].Value = "等待分析";
                row.Cells["analysis_Data"].Value = job;
            });

            // The row is added by hand, so only the wait of Analyse is needed.
            Assert.Equal("等待提交", Finished(scene));
            JobInfo analysed = Analysed(scene);
            Assert.Equal(new[] { Map("wood.jpg") }, analysed.ExitMapList);
            Assert.Equal("persp", analysed.jobinfo_details.Current_Camera);
            Assert.Equal(1280, analysed.jobinfo_details.renderWidth);
            Assert.Equal("1-24", analysed.Frame_Range);
            // The scene's layer lines end up in renderLayerList.
            Assert.Equal(new[] { "masterLayer" }, analysed.jobinfo_details.renderLayerList);
            Assert.Equal(new[] { "shot.mb", "wood.jpg" }, Uploads(analysed));
        }

        [Fact]
        public void AMapMissingWhenTheMapsAreRefreshedCountsAsLost()
        {
            string scene = Scene();
            Assert.Equal("等待提交", Analyse(scene));
            // stone.png is deleted after analysis, so only the refresh below can notice it.
            File.Delete(Map("stone.png"));
            Ui.Do(() =>
            {
                DataGridView grid = farm.Grid("dataGridView5");
                // A right click on the scene's row opens contextMenuStrip2; it is closed at once
                // and its item is clicked directly below.
                Ui.Call(grid, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(1, Row(scene).Index, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)));
                ((ContextMenuStrip)farm.Control("contextMenuStrip2")).Close();
            });
            int said = Ui.Said.Count;
            Ui.Run(() => Ui.Click(farm.Control("ToolStripMenuItem_retager")));

            Assert.Equal("更新贴图/资源完毕", Ui.Said[said]);
            // With stone.png gone too, the count drops from 2/4 to 1/4.
            Assert.Equal("1/4", Ui.Do(() => Row(scene).Cells["analysis_NotMiss_Sorce"].Value));
            JobInfo job = Analysed(scene);
            // Both missing maps are lost now, and stone.png leaves the upload list.
            Assert.Equal(new[] { Map("stone.png"), Map("lost.jpg") }, job.LostMapList);
            Assert.Equal(new[] { "room.max", "wood.jpg" }, Uploads(job));
        }

        [Fact]
        public void SubmittingAnAnalysedJobSendsItToTheFarm()
        {
            string scene = Scene();
            string name = "auto-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string output = Path.Combine(folder, "out");
            Directory.CreateDirectory(output);
            Assert.Equal("等待提交", Analyse(scene));
            string[] lost = null;
            // The handlers take the details form and then the submit form in turn; output is
            // passed for the folder that button_output asks for, as the UserOutputPath check
            // shows.
            Ui.Run(() =>
            {
                DataGridView grid = farm.Grid("dataGridView5");
                grid.CurrentCell = Row(scene).Cells["analysis_Property"];
                Ui.Call(grid, "OnCellContentClick", new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex));
            }, (Action<Form>)(details =>
            {
                lost = Ui.Get<ListBox>(details, "listBox_lost").Items.Cast<string>().ToArray();
                Ui.Click(Ui.Get(details, "button_submit"));
            }), (Action<Form>)(submit =>
            {
                Ui.Get<TextBox>(submit, "textBox_project_name").Text = name;
                Ui.Click(Ui.Get(submit, "button_output"));
                Ui.Get<TextBox>(submit, "textBox_demo1").Text = "5";
                Ui.Click(Ui.Get(submit, "button_submit"));
            }), output);

            // The details form listed the one map missing at analysis.
            Assert.Equal(new[] { Map("lost.jpg") }, lost);
            // Submission removes the row from the analysis grid.
            Assert.Null(Ui.Do(() => Row(scene)));
            // The project name is unique, so Single finds just this test's job among the farm's
            // jobs.
            JobInfo job = Farm.Jobs().Single(j => j.Project_name == name);
            // The upload loop may already be sending its files.
            Assert.Matches("^(等待上传|上传中 [12]/3|上传完毕)$", job.JobStatus_text);
            Assert.Equal(output, job.UserOutputPath);
            // The frame range comes from the scene's start=5 and end=20, and the demo frame from
            // textBox_demo1.
            Assert.Equal("5-20", job.Frame_Range);
            Assert.Equal(new[] { 5 }, job.DemoFrames);
            Assert.Equal(new[] { "room.max", "wood.jpg", "stone.png" }, Uploads(job));
            // The job id also shows in the job grid dataGridView1.
            Ui.Do(() => Assert.Contains(farm.Grid("dataGridView1").Rows.Cast<DataGridViewRow>(), r => r.Cells["id"].Value.Equals(job.id)));
        }
    }
}
