/*
 * Exercises the client's upload and download loops against the shared farm fixture, using random
 * files of known size. Uploads start either by dropping a file on label3 or by saving a job whose
 * files upload by themselves. The tests then wait on the gv_File status column, the job list and
 * the block files stored under the farm's cos folder, and compare the bytes that arrive in the
 * user folder. Download tests put output files where the farm serves them and check that they
 * arrive whole in the job's output folder, or are refused when the name climbs out of it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataTransfer;
using Xunit;

namespace dalledex.Tests
{
    [Collection("farm")]
    public class TransferTests : IDisposable
    {
        /// <summary>
        /// The block size in bytes that the tests split files by. Block + 100 makes two blocks, and
        /// 3 * Block + 100 makes four, numbered 0 to 3.
        /// </summary>
        const int Block = 18000000;
        readonly Farm farm;
        /// <summary>
        /// Folders made by NewFolder; Dispose deletes them recursively after each test, since xUnit
        /// builds a new instance for every test.
        /// </summary>
        readonly List<string> folders = new List<string>();

        public TransferTests(Farm farm) { this.farm = farm; }

        public void Dispose()
        {
            foreach (string folder in folders) Directory.Delete(folder, true);
        }

        static string Name() { return "job-" + Guid.NewGuid().ToString("N").Substring(0, 8); }

        string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dalledex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            folders.Add(folder);
            return folder;
        }

        static string NewFile(string folder, string name, int length)
        {
            var bytes = new byte[length];
            // Seeding Random with the length fixes each file's bytes by its size, so two files of
            // equal length have the same content.
            new Random(length).NextBytes(bytes);
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>
        /// Compares the whole contents, so a file that differs in length or in any byte fails.
        /// </summary>
        static bool Same(string a, string b) { return File.ReadAllBytes(a).SequenceEqual(File.ReadAllBytes(b)); }

        /// <summary>The status cell of the file's row in gv_File; null when it has no row.</summary>
        string Upload(string file)
        {
            // Column 0 holds the file path and column 2 its status text. The tests wait for null
            // here as the sign that the upload has ended.
            return farm.Window.gv_File.Rows.Cast<DataGridViewRow>().Where(r => file.Equals(r.Cells[0].Value)).Select(r => (string)r.Cells[2].Value).FirstOrDefault();
        }

        /// <summary>Block numbers of the file stored in the COS stand-in, one entry per upload.</summary>
        List<int> Stored(string file)
        {
            // Chunk files carry the file name and .temp., and the block number follows _Block_ up
            // to the next dash. Sorting lets tests compare the result with 0 to n, where a block
            // sent twice shows as a repeated number.
            return Directory.GetFiles(Path.Combine(farm.Data, "cos"), Path.GetFileName(file) + ".temp.*", SearchOption.AllDirectories)
                .Select(f => int.Parse(f.Substring(f.LastIndexOf("_Block_") + 7).Split('-')[0])).OrderBy(i => i).ToList();
        }

        /// <summary>Shows a page of the job info tab (tabPage12 the job list, tabPage13 the downloads), as a user watching it.</summary>
        void Show(string page)
        {
            Ui.Do(() =>
            {
                // The job info tab is selected first, since tabControl3 sits on that page.
                farm.Window.tabControl_top.SelectedTab = farm.Window.tabPage_jobinfo;
                ((TabControl)farm.Control("tabControl3")).SelectedTab = (TabPage)farm.Control(page);
            });
        }

        void Click(string button)
        {
            // Waiting until the button is enabled keeps Ui.Click from failing its enabled check
            // while a loop is still busy.
            Ui.Until(() => ((Control)farm.Control(button)).Enabled);
            Ui.Run(() => Ui.Click(farm.Control(button)));
        }

        /// <summary>
        /// Drops the file on label3, which lists it in gv_File and starts the upload as button27
        /// does, once no upload runs unless told to drop it during one. (The file dialog of
        /// button30 can deadlock under Mono when it closes while it still draws its file view.)
        /// </summary>
        void Drop(string file, bool duringAnUpload = false)
        {
            // A drop during an upload skips this wait, since button27 stays disabled while that
            // upload runs.
            if (!duringAnUpload) Ui.Until(() => ((Control)farm.Control("button27")).Enabled);
            // OnDragDrop is protected, so it is called by reflection with a file drop holding the
            // one path.
            Ui.Run(() => Ui.Call(farm.Control("label3"), "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link)));
        }

        /// <summary>The hash tag in the names of the file's temp chunk and progress file.</summary>
        static string Tag(string file)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            using (var stream = File.OpenRead(file))
            {
                // Each hash byte is written as an unpadded decimal number, so bytes 7 and 200 give
                // "7200" and the string varies in length. The tag is its last six digits.
                string digits = string.Concat(md5.ComputeHash(stream).Select(b => b.ToString()));
                return digits.Substring(digits.Length - 6);
            }
        }

        /// <summary>Saves a job whose files upload by themselves: the scene to its farm folder, the maps to maps\.</summary>
        static int SubmitUpload(string scene, params string[] maps)
        {
            // The farm answers the new id as jobid=N, and the prefix is stripped before parsing.
            int id = int.Parse(Farm.Post(connect_address.Client_Get_New_Jobid).Replace("jobid=", ""));
            JobInfo job = Farm.NewJob(Name());
            job.id = id;
            job.JobStatus_text = "等待上传";
            // The waiting status and Can_Upload let the upload loop pick the job up.
            job.Can_Upload = true;
            foreach (string file in new[] { scene }.Concat(maps))
            {
                // Files are keyed by local path. The scene goes to the job folder root through an
                // empty server path, and maps go to \maps.
                job.FileUploadedList.Add(file, new OneFileUploaded { localPath = file, serverPath = file == scene ? "" : "\\maps", localLength = new FileInfo(file).Length });
            }
            // The job is sent binary-serialized, and the farm must answer ok.
            Assert.Equal("ok", Farm.Post(connect_address.Save_Job_and_upload_temp, "jobstring", serializer.obj2Binary(job)));
            return id;
        }

        [Fact]
        public void AFileOfTwoBlocksUploadedByHandArrivesWhole()
        {
            string file = NewFile(NewFolder(), Name() + ".bin", Block + 100);
            Drop(file);
            Ui.Until(() => Upload(file) == null);
            // A dropped file arrives under uploader in the farm user folder.
            Assert.True(Same(file, Path.Combine(farm.UserFolder, "uploader", Path.GetFileName(file))));
        }

        [Fact]
        public void AFileDroppedDuringAnUploadWaitsForItAndNoBlockIsSentTwice()
        {
            string first = NewFile(NewFolder(), Name() + ".bin", 3 * Block + 100);
            string second = NewFile(NewFolder(), Name() + ".bin", 100);
            Drop(first);
            // The second drop waits until the first shows its uploading status, so that it falls
            // during a running upload.
            Ui.Until(() => (Upload(first) ?? "").Contains("正在上传"));
            Drop(second, true);
            Ui.Until(() => Upload(first) == null && Upload(second) == null);
            // Four distinct numbers show that each block of the first file was stored exactly
            // once.
            Assert.Equal(new[] { 0, 1, 2, 3 }, Stored(first));
            Assert.Equal(new[] { 0 }, Stored(second));
            Assert.True(Same(first, Path.Combine(farm.UserFolder, "uploader", Path.GetFileName(first))));
            Assert.True(Same(second, Path.Combine(farm.UserFolder, "uploader", Path.GetFileName(second))));
        }

        [Fact]
        public void AProgressTextReadsBackWhole()
        {
            string progress = Path.Combine(NewFolder(), "scene.max.temp.123456.db");
            // Forty entries, from 0/40 to 39/40, make a longer progress text, and the read must
            // give back every character.
            string text = string.Concat(Enumerable.Range(0, 40).Select(i => i + "/40,"));
            FileReadAndWrite.FileStreamWriteFile(text, progress, FileMode.Create);
            Assert.Equal(text, FileReadAndWrite.FileStreamReadFile(progress));
        }

        [Fact]
        public void APausedUploadResumesWithoutSendingStoredBlocksAgain()
        {
            // Four blocks: the client's three workers each finish the block they hold after a pause.
            string file = NewFile(NewFolder(), Name() + ".bin", 3 * Block + 100);
            string arrived = Path.Combine(farm.UserFolder, "uploader", Path.GetFileName(file));
            Drop(file);
            // Waiting for the uploading status and for button27 to be disabled makes the pause hit
            // a running upload.
            Ui.Until(() => (Upload(file) ?? "").Contains("正在上传") && !((Control)farm.Control("button27")).Enabled);
            // button35 pauses the upload; button27 enabled again marks the pause as settled.
            Click("button35");
            Ui.Until(() => ((Control)farm.Control("button27")).Enabled);
            // Some blocks are stored, but the file has not been assembled and its row is still
            // listed.
            Assert.NotEmpty(Stored(file));
            Assert.False(File.Exists(arrived));
            Assert.NotNull(Ui.Do(() => Upload(file)));

            // button27 resumes the upload from the stored progress.
            Click("button27");
            Ui.Until(() => Upload(file) == null);
            // Each block was stored once: none stored before the pause was sent again.
            Assert.Equal(new[] { 0, 1, 2, 3 }, Stored(file));
            Assert.True(Same(file, arrived));
        }

        [Fact]
        public void ASubmittedJobsFilesUploadByThemselves()
        {
            string folder = NewFolder();
            string scene = NewFile(folder, "room.max", Block + 100);
            string map = NewFile(folder, "wood.jpg", 1000);
            Show("tabPage12");
            // Counting starts before the job is saved, so every change the upload loop makes to
            // the grid is seen.
            Func<int> offThread = Ui.OffThread(farm.Grid("dataGridView1"));
            int id = SubmitUpload(scene, map);

            farm.Row(id);
            // Both the grid row's status and the stored job's flag must show the upload as
            // complete.
            Ui.Until(() => farm.Grid("dataGridView1").Rows.Cast<DataGridViewRow>().Any(r => r.Cells["id"].Value.Equals(id) && "上传完毕".Equals(r.Cells["jobStatus_txt"].Value))
                && Farm.Job(id).IsUploadToCosComplete);
            Assert.Equal("上传完毕", Farm.Job(id).JobStatus_text);
            // A job's files arrive in op followed by its id under the user folder, so id 12 gives
            // op12, with the maps in its maps subfolder.
            string op = Path.Combine(farm.UserFolder, "op" + id);
            Assert.True(Same(scene, Path.Combine(op, "room.max")));
            Assert.True(Same(map, Path.Combine(op, "maps", "wood.jpg")));
            // The upload loop changes the job list on the UI thread, which also rebuilds it.
            Assert.Equal(0, offThread());
        }

        [Fact]
        public void AProgressFileLeftAtTheLastBlockSendsNoBlockPastIt()
        {
            string scene = NewFile(NewFolder(), Name() + ".max", 1000);
            // The progress file is named scene.temp.tag.db, and 0/1 records block 0 of this
            // one-block file.
            string progress = scene + ".temp." + Tag(scene) + ".db";
            File.WriteAllText(progress, "0/1");
            int id = SubmitUpload(scene);
            // current_upLoadJob is the job the upload loop is working on.
            Ui.Until(() => farm.Window.current_upLoadJob.id == id);
            // Three loop periods give the loop time to send a block if it were going to.
            System.Threading.Thread.Sleep(3 * MainWindow.uploadloop_looptime);
            Assert.Empty(Stored(scene));

            // Once the progress file is deleted, the next pass uploads block 0 exactly once.
            File.Delete(progress);
            Ui.Until(() => Farm.Job(id).IsUploadToCosComplete);
            Assert.Equal(new[] { 0 }, Stored(scene));
        }

        [Fact]
        public void AChunkThatCannotBeWrittenHoldsUpNoOtherJob()
        {
            string scene = NewFile(NewFolder(), Name() + ".max", 1000);
            string chunk = scene + ".temp." + Tag(scene);
            // A directory at the chunk's path keeps the chunk file from being written, which holds
            // up this job's upload.
            Directory.CreateDirectory(chunk);
            int stuck = SubmitUpload(scene);
            Ui.Until(() => farm.Window.current_upLoadJob.id == stuck);
            // A second job submitted while the first is stuck must still finish.
            int id = SubmitUpload(NewFile(NewFolder(), Name() + ".max", 1000));
            Ui.Until(() => Farm.Job(id).IsUploadToCosComplete);
            Assert.False(Farm.Job(stuck).IsUploadToCosComplete);

            Directory.Delete(chunk);
            // Removing the directory lets the stuck job finish on a later pass.
            Ui.Until(() => Farm.Job(stuck).IsUploadToCosComplete);
        }

        [Fact]
        public void AJobsOutputOfTwoBlocksArrivesWholeInItsOutputFolder()
        {
            JobInfo job = Farm.NewJob(Name());
            job.UserOutputPath = NewFolder();
            // SaveJob answers the id that names the job's output folder.
            int id = Farm.SaveJob(job);
            string frame = NewFile(NewFolder(), "frame0001.exr", Block + 100);
            // The farm serves a job's output files from output under the data folder, in a
            // subfolder named by the job id.
            string output = Path.Combine(farm.Data, "output", id.ToString());
            string arrived = Path.Combine(job.UserOutputPath, "frame0001.exr");
            Show("tabPage13");
            Func<int> offThread = Ui.OffThread(farm.Grid("downloadGridView2"));

            // button34 stops the download loop before the frame is placed.
            Click("button34");
            Directory.CreateDirectory(output);
            File.Copy(frame, Path.Combine(output, "frame0001.exr.part"));
            // Copying under a .part name and then renaming makes the whole frame appear at once,
            // so the loop never sees it half written.
            File.Move(Path.Combine(output, "frame0001.exr.part"), Path.Combine(output, "frame0001.exr"));
            // A stopped loop fetches nothing.
            System.Threading.Thread.Sleep(3 * MainWindow.downloadloop_looptime);
            Assert.False(File.Exists(arrived));

            // button21 starts the download loop again.
            Click("button21");
            Ui.Until(() => File.Exists(arrived));
            Assert.True(Same(frame, arrived));
            // Only the frame is in the output folder, with no chunk or part file left beside it.
            Assert.Equal(new[] { arrived }, Directory.GetFiles(job.UserOutputPath));
            // The next pass clears the finished rows, on the UI thread that owns the grid.
            Ui.Until(() => farm.Grid("downloadGridView2").Rows.Count == 0);
            Assert.Equal(0, offThread());
        }

        [Fact]
        public void AnOutputPathOutsideTheOutputFolderIsRefused()
        {
            string folder = NewFolder();
            JobInfo job = Farm.NewJob(Name());
            job.UserOutputPath = Path.Combine(folder, "out");
            job.isDownloadPause = true;
            Directory.CreateDirectory(job.UserOutputPath);
            int id = Farm.SaveJob(job);
            Directory.CreateDirectory(Path.Combine(farm.Data, "output", id.ToString()));
            File.WriteAllText(Path.Combine(farm.Data, "output", id.ToString(), "evil.txt"), "evil");
            // The farm's download list for the job holds exactly one entry, the one for evil.txt.
            DownloadList item = Farm.Read<List<DownloadList>>(Farm.Post(connect_address.Get_CosfileInfo_inDownLoadList, "jobid", id.ToString())).Single();
            // Climbing one level up points the target at the parent of UserOutputPath, outside the
            // output folder.
            item.sorceFileName = "..\\evil.txt";
            item.cu = new CosfileCount_and_UserOutputPath { jobid = id, UserOutputPath = job.UserOutputPath };

            // Stopped, so the loop does not clear the download grid while the entry is shown.
            Click("button34");
            // The entry is added to the grid so its status cell can be read once StartDownLoad
            // returns.
            farm.Window.AddDownLoadList(new List<DownloadList> { item });
            // StartDownLoad runs on the test thread, with the window's download cancellation
            // token.
            bool done = new DownLoadFileFromCos().StartDownLoad(new AddParams2(item, MainWindow.client, farm.Window.tokenSourceDOWN, farm.Window));
            // Column 4 holds the entry object itself, found by reference, and column 3 holds its
            // status text.
            string shown = Ui.Do(() => (string)farm.Grid("downloadGridView2").Rows.Cast<DataGridViewRow>().Single(r => r.Cells[4].Value == item).Cells[3].Value);
            // button21 starts the loop again so later tests find it running.
            Click("button21");

            Assert.False(done);
            Assert.Equal(" 下载失败 1/1", shown);
            // The parent folder holds only the output folder, so nothing was written beside it.
            Assert.Equal(new[] { job.UserOutputPath }, Directory.GetFileSystemEntries(folder));
            Assert.Empty(Directory.GetFileSystemEntries(job.UserOutputPath));
        }
    }
}
