/*
 * Drives the logged-in window's job list (dataGridView1) and its right-click menu against jobs
 * saved straight to the farm. Each test saves jobs with unique names through Farm.SaveJob and
 * finds their rows through Farm.Row, which refreshes the list first. It selects a row with
 * Farm.RightClick and then clicks a menu item by its control name. Results are checked on the farm
 * by reading the job back with Farm.Job, and in the grid through Cell. Items that ask for text or
 * a confirmation take their answers through Ui.Run, and Ui.Said gives the messages shown since a
 * remembered count.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataTransfer;
using Xunit;

namespace dalledex.Tests
{
    [Collection("farm")]
    public class JobListTests
    {
        readonly Farm farm;

        public JobListTests(Farm farm) { this.farm = farm; }

        /// <summary>
        /// Eight hex characters from a new Guid keep names unique on the shared farm, e.g.
        /// "job-9f3c0a12".
        /// </summary>
        static string Name() { return "job-" + Guid.NewGuid().ToString("N").Substring(0, 8); }

        string Cell(int id, string column)
        {
            // farm.Row refreshes the list first, so the cell reflects the farm as it is now;
            // Convert.ToString turns a null value into an empty string.
            DataGridViewRow row = farm.Row(id);
            return Ui.Do(() => Convert.ToString(row.Cells[column].Value));
        }

        void ClickMenu(string item, params object[] answers)
        {
            // Unlike the file manager tests, this does not wait for waiting boxes to close.
            Ui.Run(() => Ui.Click(farm.Control(item)), answers);
        }

        [Fact]
        public void RefreshListsNewestFirstWithPreviewsPausesAndKeepsTheSelection()
        {
            JobInfo first = Farm.NewJob(Name());
            // The first job asks for preview frames 1 and 5 over a range of 1-100 and has its
            // download paused.
            first.IsDemoNeed = true;
            first.DemoFrames.AddRange(new[] { 1, 5 });
            first.Frame_Range = "1-100";
            first.isDownloadPause = true;
            int a = Farm.SaveJob(first);
            JobInfo second = Farm.NewJob(Name());
            // The second job is paused as a whole and gets an output path other than a temp
            // folder.
            second.UserOutputPath = "/proc/version/out";
            second.isPause = true;
            int b = Farm.SaveJob(second);

            DataGridViewRow clicked = farm.Row(a);
            Ui.Do(() =>
            {
                // Clicking a cell of a's row makes it the remembered job, so the refresh after a
                // third save must put the current row back on a even though the rows are rebuilt.
                farm.Grid("dataGridView1").CurrentCell = clicked.Cells["Project_name"];
                Ui.Call(farm.Grid("dataGridView1"), "OnCellClick", new DataGridViewCellEventArgs(2, clicked.Index));
            });
            Farm.SaveJob(Farm.NewJob(Name()));
            DataGridViewRow rowA = farm.Row(a);
            Ui.Do(() =>
            {
                DataGridView grid = farm.Grid("dataGridView1");
                var ids = grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["id"].Value).ToList();
                // Higher ids come first, so b, saved after a, is listed above it.
                Assert.True(ids.IndexOf(b) < ids.IndexOf(a));
                Assert.Equal(ids.OrderByDescending(i => i), ids);
                // Preview frames are shown in brackets ahead of the range: frames 1 and 5 with
                // range 1-100 give "(1,5)1-100".
                Assert.Equal("(1,5)1-100", rowA.Cells["Frame_Range"].Value);
                // A paused download is shown by a prefix on the output path.
                Assert.Equal("[下载暂停]" + first.UserOutputPath, rowA.Cells["UserOutputPath"].Value);
                Assert.Equal("未确认", rowA.Cells["Demo"].Value);
                Assert.Same(rowA, grid.CurrentRow);
                DataGridViewRow rowB = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["id"].Value.Equals(b));
                Assert.Equal("任务暂停", rowB.Cells["jobStatus_txt"].Value);
                Assert.Equal(Color.Pink, rowB.Cells["UserOutputPath"].Style.BackColor);
            });

            // A key pressed in an empty list keeps the remembered job.
            Ui.Do(() =>
            {
                farm.Grid("dataGridView1").Rows.Clear();
                Ui.Call(farm.Grid("dataGridView1"), "OnKeyUp", new KeyEventArgs(Keys.Down));
            });
            Assert.Equal(a.ToString(), MainWindow.Current_jobid);
        }

        [Fact]
        public void RightClickEnablesTheItemsFromTheJobState()
        {
            JobInfo job = Farm.NewJob(Name());
            // All three kinds of pause are set, so each start item is expected on and each pause
            // item off; the preview item stays off for a job that asks for no preview.
            job.isPause = true;
            job.isDownloadPause = true;
            job.IsUploadPause = true;
            int id = Farm.SaveJob(job);
            farm.RightClick(id);
            Ui.Do(() =>
            {
                Func<string, bool> on = item => ((ToolStripItem)farm.Control(item)).Enabled;
                Assert.True(on("toolStripMenuItem5"));
                Assert.False(on("toolStripMenuItem6"));
                Assert.True(on("startUpload"));
                Assert.False(on("pauseUpload"));
                Assert.True(on("ToolStripMenuItem50"));
                Assert.False(on("ToolStripMenuItem51"));
                Assert.False(on("ToolStripMenuItem10"));
            });
        }

        [Fact]
        public void PauseAndStartAJob()
        {
            int id = Farm.SaveJob(Farm.NewJob(Name()));
            farm.RightClick(id);
            // toolStripMenuItem6 pauses after OK answers its confirmation; toolStripMenuItem5 then
            // starts the job again with no dialog, bringing back the status text NewJob set.
            ClickMenu("toolStripMenuItem6", DialogResult.OK);
            Assert.True(Farm.Job(id).isPause);
            Assert.Equal("任务暂停", Cell(id, "jobStatus_txt"));

            farm.RightClick(id);
            ClickMenu("toolStripMenuItem5");
            Assert.False(Farm.Job(id).isPause);
            Assert.Equal("等待人工处理", Cell(id, "jobStatus_txt"));
        }

        [Fact]
        public void DeletedJobMovesToTheDeletedList()
        {
            int id = Farm.SaveJob(Farm.NewJob(Name()));
            farm.RightClick(id);
            // The deleted job leaves Get_JobList and shows up in dataGridView2 once button48 loads
            // the deleted list.
            ClickMenu("toolStripMenuItem7", DialogResult.OK);
            Assert.DoesNotContain(Farm.Jobs(), j => j.id == id);
            Ui.Run(() => Ui.Click(farm.Control("button48")));
            Ui.Do(() => Assert.Contains(farm.Grid("dataGridView2").Rows.Cast<DataGridViewRow>(), r => r.Cells["joblist2_id"].Value.Equals(id)));
        }

        [Fact]
        public void PauseAndStartTheUpload()
        {
            int id = Farm.SaveJob(Farm.NewJob(Name()));
            farm.RightClick(id);
            ClickMenu("pauseUpload");
            Assert.True(Farm.Job(id).IsUploadPause);
            // The job the upload loop holds is another one, and it keeps uploading.
            Assert.False(farm.Window.current_upLoadJob.IsUploadPause);
            // The grid row shows the upload pause in its status text.
            Assert.Equal("上传暂停", Cell(id, "jobStatus_txt"));

            farm.RightClick(id);
            ClickMenu("startUpload");
            Assert.False(Farm.Job(id).IsUploadPause);
        }

        [Fact]
        public void PauseAndStartTheDownload()
        {
            int id = Farm.SaveJob(Farm.NewJob(Name()));
            farm.RightClick(id);
            // ToolStripMenuItem51 pauses the download and ToolStripMenuItem50 resumes it; the grid
            // marks a paused download by a prefix on the output path.
            ClickMenu("ToolStripMenuItem51");
            Assert.True(Farm.Job(id).isDownloadPause);
            Assert.StartsWith("[下载暂停]", Cell(id, "UserOutputPath"));

            farm.RightClick(id);
            ClickMenu("ToolStripMenuItem50");
            Assert.False(Farm.Job(id).isDownloadPause);
            Assert.DoesNotContain("[下载暂停]", Cell(id, "UserOutputPath"));
        }

        [Fact]
        public void ChangeTheDownloadPath()
        {
            int id = Farm.SaveJob(Farm.NewJob(Name()));
            string path = Path.Combine(Path.GetTempPath(), Name());
            farm.RightClick(id);
            // The new path is typed into the prompt; the client both creates the folder and saves
            // the path on the farm.
            ClickMenu("ToolStripMenuItem52", path);
            Assert.Equal(path, Farm.Job(id).UserOutputPath);
            Assert.True(Directory.Exists(path));
        }

        [Fact]
        public void RenameTheProjectAndEditTheRemarks()
        {
            int id = Farm.SaveJob(Farm.NewJob(Name()));
            farm.RightClick(id);
            // Item 53 renames the project and item 54 edits the remarks, each through a text
            // prompt.
            ClickMenu("ToolStripMenuItem53", "新名字");
            ClickMenu("ToolStripMenuItem54", "加急");
            Assert.Equal("新名字", Farm.Job(id).Project_name);
            Assert.Equal("加急", Farm.Job(id).remarks);
            Assert.Equal("新名字", Cell(id, "Project_name"));
            Assert.Equal("加急", Cell(id, "remarks"));
        }

        [Fact]
        public void ConfirmThePreview()
        {
            JobInfo job = Farm.NewJob(Name());
            job.IsDemoNeed = true;
            job.DemoFrames.Add(3);
            int id = Farm.SaveJob(job);
            farm.RightClick(id);
            int said = Ui.Said.Count;
            // OK answers a confirmation whose text is said first; the success message carrying the
            // job id is said second.
            ClickMenu("ToolStripMenuItem10", DialogResult.OK);
            Assert.Equal("id=" + id + "小样已经确认", Ui.Said[said + 1]);
            Assert.True(Farm.Job(id).IsDemoConfirm);
            Assert.Equal("已确认", Cell(id, "Demo"));
        }

        [Fact]
        public void RedownloadOffersTheMarkedOutputAgain()
        {
            int id = Farm.SaveJob(Farm.NewJob(Name()));
            // One output file is put in the farm's output folder for this job and then marked as
            // downloaded, so the farm offers nothing until redownload clears the mark and offers
            // it once more.
            Directory.CreateDirectory(Path.Combine(farm.Data, "output", id.ToString()));
            File.WriteAllText(Path.Combine(farm.Data, "output", id.ToString(), "frame0001.png"), "pixels");
            Func<List<DownloadList>> offered = () => Farm.Read<List<DownloadList>>(Farm.Post(connect_address.Get_CosfileInfo_inDownLoadList, "jobid", id.ToString()));
            var guids = offered().Select(d => d.guid).ToList();
            Assert.Equal("ok", Farm.Post(connect_address.Add_downloaded_mark, "allreally_download_file_guid", serializer.obj2Binary(guids)));
            Assert.Empty(offered());

            farm.RightClick(id);
            int said = Ui.Said.Count;
            ClickMenu("ToolStripMenuItem_redownload");
            Assert.Equal("重新下载设置成功", Ui.Said[said]);
            Assert.Single(offered());
        }

        [Fact]
        public void DetailsShowFoundAndMissingMapsAndUploads()
        {
            // A job id is first asked from the farm, whose reply has the form "jobid=N", and the
            // job is saved under that id with Save_Job_and_upload_temp instead of SaveJob.
            int id = int.Parse(Farm.Post(connect_address.Client_Get_New_Jobid).Replace("jobid=", ""));
            JobInfo job = Farm.NewJob(Name());
            job.id = id;
            job.ExitMapList.Add("/maps/wood.jpg");
            job.LostMapList.Add("/maps/lost.jpg");
            // The one upload entry is marked as uploaded, which the details grid shows as "是"
            // after its path.
            job.FileUploadedList.Add("/scenes/room.max", new OneFileUploaded { localPath = "/scenes/room.max", localLength = 2048, IsUploadedToCos = true });
            Assert.Equal("ok", Farm.Post(connect_address.Save_Job_and_upload_temp, "jobstring", serializer.obj2Binary(job)));

            farm.RightClick(id);
            string[] found = null, lost = null;
            List<string> uploaded = null;
            ClickMenu("toolStripMenuItem8", (Action<Form>)(f =>
            {
                found = Ui.Get<ListBox>(f, "listBox_exist").Items.Cast<string>().ToArray();
                lost = Ui.Get<ListBox>(f, "listBox_lost").Items.Cast<string>().ToArray();
                uploaded = Ui.Get<DataGridView>(f, "dataGridView_upload").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["localPath"].Value + " " + r.Cells["IsUploadedToCos"].Value).ToList();
                // The details form is only for viewing here: its submit button is hidden, and it
                // is closed inside the answer so the menu click can return.
                Assert.False(Ui.Get<Button>(f, "button_submit").Visible);
                f.Close();
            }));
            Assert.Equal(new[] { "/maps/wood.jpg" }, found);
            Assert.Equal(new[] { "/maps/lost.jpg" }, lost);
            Assert.Equal(new[] { "/scenes/room.max 是" }, uploaded);
        }

        [Fact]
        public void CloneCopiesTheSelectedJobIntoANewOne()
        {
            JobInfo job = Farm.NewJob(Name());
            int id = Farm.SaveJob(job);
            farm.RightClick(id);
            // The clone form gets a new project name; the copy is found by that name and must have
            // its own id but the render file and range of the source.
            ClickMenu("cloneJob", (Action<Form>)(f =>
            {
                Ui.Get<TextBox>(f, "textBox_project").Text = job.Project_name + "-copy";
                Ui.Click(Ui.Get(f, "button_clone"));
            }));
            JobInfo copy = Farm.Jobs().Single(j => j.Project_name == job.Project_name + "-copy");
            Assert.NotEqual(id, copy.id);
            Assert.Equal(job.jobinfo_details.RenderFile, copy.jobinfo_details.RenderFile);
            Assert.Equal(job.Frame_Range, copy.Frame_Range);
            Ui.Do(() => Assert.Contains(farm.Grid("dataGridView1").Rows.Cast<DataGridViewRow>(), r => r.Cells["id"].Value.Equals(copy.id)));
        }

        [Fact]
        public void AMenuJobTheFarmRefusesSaysSoAndKeepsTheRow()
        {
            int id = Farm.SaveJob(Farm.NewJob(Name()));
            farm.RightClick(id);
            // The job is deleted on the farm behind the client's back after it was selected, so
            // the pause the menu then asks for fails.
            Assert.Equal("ok", Farm.Post(connect_address.deleteJob, "id", id.ToString()));
            int said = Ui.Said.Count;
            ClickMenu("toolStripMenuItem6", DialogResult.OK);
            // The failure message is said second, after the confirmation, and the selected row
            // keeps its old status.
            Assert.Equal("修改失败，请检查网络", Ui.Said[said + 1]);
            Ui.Do(() => Assert.NotEqual("任务暂停", farm.Grid("dataGridView1").CurrentRow.Cells["jobStatus_txt"].Value));
        }
    }
}
