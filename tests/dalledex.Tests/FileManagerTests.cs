/*
 * Drives the logged-in main window's file manager grid (dataGridView3) against the farm's user
 * folder on disk. Each test builds its own uniquely named folder under Farm.UserFolder through
 * Folder, which also opens that folder in the grid. The test then acts through button clicks,
 * double clicks and selections, and checks both the grid rows and the files on disk. Dialogs are
 * answered through the answer list given to Ui.Run. Messages the client shows are read from
 * Ui.Said after remembering its count before the action, so messages left by earlier tests are
 * skipped. All tests share one Farm and one window through the "farm" collection, which xUnit runs
 * one test at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataTransfer;
using Xunit;

namespace dalledex.Tests
{
    [Collection("farm")]
    public class FileManagerTests
    {
        readonly Farm farm;

        /// <summary>
        /// xUnit hands in the one Farm shared by the whole collection, so state such as the shown
        /// folder carries over from test to test.
        /// </summary>
        public FileManagerTests(Farm farm) { this.farm = farm; }

        DataGridView Grid { get { return farm.Grid("dataGridView3"); } }

        /// <summary>
        /// The farm path the window reports as shown, read on the UI thread; farm paths use
        /// backslashes and the root is "\\".
        /// </summary>
        string Shown { get { return Ui.Do(() => farm.Window.user_root.Text); } }

        /// <summary>A new farm folder holding the entries ("x/" is a folder), shown in the grid.</summary>
        string Folder(params string[] entries)
        {
            // A random eight-character suffix keeps each test's folder apart on the shared farm,
            // e.g. "\\fm-1a2b3c4d".
            string path = "\\fm-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Directory.CreateDirectory(Local(path));
            foreach (string entry in entries)
            {
                // A trailing slash marks a folder; a file gets its own name as content, so "a.txt"
                // holds the five characters a.txt.
                if (entry.EndsWith("/")) Directory.CreateDirectory(Local(path, entry));
                else File.WriteAllText(Local(path, entry), entry);
            }
            // Clicking button6 and then calling getfile with the new path puts the grid on this
            // folder; both go through Run, so any waiting box has closed before the caller goes
            // on.
            Click("button6");
            Run(() => farm.Window.getfile(path, "false"));
            return path;
        }

        string Local(string path, string name = "")
        {
            // Maps a farm path to disk by dropping the leading backslash, turning backslashes into
            // slashes and joining under UserFolder; a trailing slash on name is trimmed. Example:
            // Local("\\fm-x", "inner/") gives UserFolder/fm-x/inner, and with no name, just the
            // folder.
            return Path.Combine(farm.UserFolder, path.TrimStart('\\').Replace('\\', '/'), name.TrimEnd('/'));
        }

        /// <summary>
        /// Answers the file_name cells in grid order, read on the UI thread.
        /// </summary>
        string[] Names() { return Ui.Do(() => Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["file_name"].Value).ToArray()); }

        /// <summary>
        /// Single throws if the name is missing or listed twice; callers must already be on the UI
        /// thread.
        /// </summary>
        DataGridViewRow Row(string name) { return Grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["file_name"].Value == name); }

        void Select(params string[] names)
        {
            Ui.Do(() =>
            {
                Grid.ClearSelection();
                // CurrentCell is set before the loop, so the rows marked selected afterwards are
                // the selection the handlers see.
                Grid.CurrentCell = Row(names[0]).Cells["file_name"];
                foreach (string name in names) Row(name).Selected = true;
            });
        }

        void DoubleClick(string name)
        {
            Run(() =>
            {
                DataGridViewRow row = Row(name);
                Grid.CurrentCell = row.Cells["file_name"];
                // Calls the grid's protected OnCellMouseDoubleClick with column 1 and a two-click
                // left button event, after moving the current cell to the row, as a real double
                // click would.
                Ui.Call(Grid, "OnCellMouseDoubleClick", new DataGridViewCellMouseEventArgs(1, row.Index, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0)));
            });
        }

        /// <summary>Runs act answering its dialogs, then waits until its waiting boxes are closed.</summary>
        void Run(Action act, params object[] answers)
        {
            Ui.Run(act, answers);
            // Actions may disable the window or show a form whose type is named wait; the test
            // goes on only once the window is enabled and no such form is visible.
            Ui.Until(() => farm.Window.Enabled && !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "wait" && f.Visible));
        }

        void Click(string button, params object[] answers) { Run(() => Ui.Click(farm.Control(button)), answers); }

        /// <summary>
        /// Clicks a handler that works on a task, answers its dialogs until the grid shows the
        /// result, then waits out the task's getfile (stopWait2 closes its box a second later).
        /// The list is reloaded on the UI thread, which owns it.
        /// </summary>
        void ClickUntil(string button, Func<bool> shown, params object[] answers)
        {
            // Taken before the click, so the final check covers everything the handler and its
            // task did; the test expects it to answer 0.
            Func<int> offThread = Ui.OffThread(Grid);
            Ui.Run(() => Ui.Click(farm.Control(button)), answers);
            Ui.Until(shown);
            Thread.Sleep(1100);
            Run(() => { });
            Assert.Equal(0, offThread());
        }

        [Fact]
        public void OpenAFolderByDoubleClickAndGoUp()
        {
            string path = Folder("inner/", "a.txt");
            // deep.txt is written after Folder loaded the grid, so it can only appear once inner
            // is opened and read from the farm.
            File.WriteAllText(Local(path, "inner/deep.txt"), "x");
            DoubleClick("a.txt");
            Assert.Equal(path, Shown);
            DoubleClick("inner");
            Assert.Equal(path + "\\inner", Shown);
            Assert.Equal(new[] { "deep.txt" }, Names());

            // button24 goes up one level; folders are listed before files.
            Click("button24");
            Assert.Equal(path, Shown);
            Assert.Equal(new[] { "inner", "a.txt" }, Names());
        }

        [Fact]
        public void RootAndRefreshShowTheFarmAsItIsNow()
        {
            string path = Folder();
            // late.txt is written behind the grid's back, so only a reload shows it; its five
            // bytes come back as the length text "5".
            File.WriteAllText(Local(path, "late.txt"), "12345");
            Click("button25");
            Assert.Equal(new[] { "late.txt" }, Names());
            Ui.Do(() => Assert.Equal("5", Row("late.txt").Cells["file_length"].Value));

            // button20 returns to the root "\\", where this test's folder is listed without its
            // leading backslash.
            Click("button20");
            Assert.Equal("\\", Shown);
            Assert.Contains(path.TrimStart('\\'), Names());
        }

        [Fact]
        public void IconsShowFoldersFilesAndArchives()
        {
            // One entry of each kind: a folder, a zip archive and a plain file.
            Folder("sub/", "a.zip", "b.txt");
            Type resources = typeof(MainWindow).Assembly.GetType("dalledex.Properties.Resources");
            var colours = new[] { Color.Red, Color.Lime, Color.Blue };
            int[] seen = Ui.Do(() =>
            {
                // The placeholder icons are blank: paint each one its own colour for the check.
                var icons = new[] { "directory", "i_zip", "file" }.Select(n => (Bitmap)Ui.Get(resources, n)).ToArray();
                try
                {
                    // The three colours are painted before the grid is drawn, and the test expects
                    // each one in the icon of its matching row.
                    for (int i = 0; i < 3; i++) using (Graphics g = Graphics.FromImage(icons[i])) g.Clear(colours[i]);
                    using (var shot = new Bitmap(Grid.Width, Grid.Height))
                    {
                        Grid.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                        Func<string, Rectangle> cell = name => Grid.GetCellDisplayRectangle(0, Row(name).Index, false);
                        // Samples column 0 half a cell height in from the cell's top-left corner;
                        // for a cell at (0, 22) that is 22 high, pixel (11, 33) is read.
                        return new[] { "sub", "a.zip", "b.txt" }.Select(cell).Select(c => shot.GetPixel(c.X + c.Height / 2, c.Y + c.Height / 2).ToArgb()).ToArray();
                    }
                }
                finally
                {
                    // Runs even when drawing throws, so the icons are left blank again for later
                    // tests.
                    foreach (Bitmap icon in icons) using (Graphics g = Graphics.FromImage(icon)) g.Clear(Color.Transparent);
                }
            });
            Assert.Equal(colours.Select(c => c.ToArgb()), seen);
        }

        [Fact]
        public void RenameAFile()
        {
            string path = Folder("old.txt");
            Select("old.txt");
            int said = Ui.Said.Count;
            // "new.txt" answers the name prompt; the success message is the first thing said after
            // the click.
            ClickUntil("button44", () => Names().Contains("new.txt"), "new.txt");
            Assert.Equal("重命名成功", Ui.Said[said]);
            Assert.True(File.Exists(Local(path, "new.txt")));
            Assert.False(File.Exists(Local(path, "old.txt")));
        }

        [Fact]
        public void CreateANewFolder()
        {
            string path = Folder();
            int said = Ui.Said.Count;
            // "scenes" answers the folder name prompt, and the new folder must exist on disk as
            // well as in the grid.
            ClickUntil("button29", () => Names().Contains("scenes"), "scenes");
            Assert.Equal("创建文件夹成功", Ui.Said[said]);
            Assert.True(Directory.Exists(Local(path, "scenes")));
        }

        [Fact]
        public void DeleteTheSelectedAfterConfirming()
        {
            string path = Folder("gone/", "gone.txt", "kept.txt");
            Select("gone", "gone.txt");
            int said = Ui.Said.Count;
            // A folder and a file are deleted together; OK answers the confirmation, so the
            // confirmation text sits at said and the success message at said + 1.
            ClickUntil("button3", () => Names().SequenceEqual(new[] { "kept.txt" }), DialogResult.OK);
            Assert.StartsWith("是否删除下列文件:", Ui.Said[said]);
            Assert.Equal("删除成功", Ui.Said[said + 1]);
            Assert.False(Directory.Exists(Local(path, "gone")));
            Assert.False(File.Exists(Local(path, "gone.txt")));
        }

        [Fact]
        public void MoveIntoTheShownFolderAndCancelAMove()
        {
            string path = Folder("target/", "a.txt", "b.txt");
            Select("b.txt");
            // button32 picks the selection up for a move and shows it in red; button45 cancels the
            // pick-up.
            Click("button32");
            Ui.Do(() => Assert.Equal(Color.Red, Row("b.txt").Cells["file_name"].Style.ForeColor));
            Click("button45");
            Ui.Do(() =>
            {
                Assert.True(Ui.Get<Button>(farm.Window, "button32").Visible);
                Assert.False(Ui.Get<Button>(farm.Window, "button46").Visible);
                Assert.Equal(Color.Black, Row("b.txt").Cells["file_name"].Style.ForeColor);
            });

            Select("a.txt");
            Click("button32");
            // The destination is the shown folder: a.txt is picked up first, then target is opened
            // before button46 drops it there.
            DoubleClick("target");
            int said = Ui.Said.Count;
            // No dialog answers are needed; the grid showing a.txt inside target ends the wait.
            ClickUntil("button46", () => Names().Contains("a.txt"));
            Assert.Equal("移动成功", Ui.Said[said]);
            Assert.True(File.Exists(Local(path, "target/a.txt")));
            Assert.False(File.Exists(Local(path, "a.txt")));
        }

        [Fact]
        public void MapAFolderToADriveLetter()
        {
            string path = Folder("maps/");
            Select("maps");
            string folder = null;
            // The mapping form is answered by an action that reads its folder label, picks Q: and
            // presses its button1; the DialogResult.OK after it answers the next dialog.
            Click("button33", (Action<Form>)(f =>
            {
                folder = Ui.Get<Label>(f, "folder_text").Text;
                Ui.Get<ComboBox>(f, "comboBox1").SelectedItem = "Q:";
                Ui.Click(Ui.Get(f, "button1"));
            }), DialogResult.OK);
            Assert.Equal(path + "\\maps", folder);
            Assert.Contains("映射成功", Ui.Said);
            // Reads the mapping back from the farm through Get_Driver, so the check covers what
            // the server stored, not just the grid.
            var maps = Farm.Read<List<user_mapData>>(Farm.Post(connect_address.Get_Driver, "query_user", Farm.User));
            Assert.Contains(maps, m => m.Driver == "Q:" && m.user_root == folder);
            Ui.Do(() => Assert.Equal("Q:", Row("maps").Cells["user_map"].Value));
            Assert.Null(MainWindow.map_current_root_form);
        }

        [Fact]
        public void UnzipAnArchiveInItsFolder()
        {
            string path = Folder();
            // A zip holding maps/wood.jpg ("wood"); the test project doesn't reference System.IO.Compression.
            File.WriteAllBytes(Local(path, "pack.zip"), Convert.FromBase64String("UEsDBBQAAAAAAPEUjl0NGZ08BAAAAAQAAAANAAAAbWFwcy93b29kLmpwZ3dvb2RQSwECFAMUAAAAAADxFI5dDRmdPAQAAAAEAAAADQAAAAAAAAAAAAAAgAEAAAAAbWFwcy93b29kLmpwZ1BLBQYAAAAAAQABADsAAAAvAAAAAAA="));
            // The zip was written straight to disk, so the listing is reloaded before it can be
            // selected.
            Run(() => farm.Window.getfile(path, "false"));
            Click("button26");
            // button26 leaves the unzip form open without blocking; it is found among the open
            // forms and closed in finally, so a failing check leaves no form behind for later
            // tests.
            Form unzip = Ui.Do(() => Application.OpenForms.OfType<File_Control.UnZip>().Single());
            try
            {
                // pack.zip is selected in the main grid while the form is open, and the form's
                // button1 unzips it into the same folder.
                Select("pack.zip");
                Run(() => Ui.Click(Ui.Get(unzip, "button1")));
                Assert.Equal("wood", File.ReadAllText(Local(path, "maps/wood.jpg")));
                Assert.Equal(new[] { "maps", "pack.zip" }, Names());
                Ui.Do(() =>
                {
                    // The newest request is the last row of the unzip form's own grid.
                    DataGridViewRow request = Ui.Get<DataGridView>(unzip, "dataGridView1").Rows.Cast<DataGridViewRow>().Last();
                    Assert.Equal(path + "\\pack.zip", request.Cells["unzip_FilePath"].Value);
                    Assert.Equal("解压完成", request.Cells["unzip_status"].Value);
                });
            }
            finally
            {
                Ui.Do(() => unzip.Close());
            }
        }

        [Fact]
        public void RefusesABadNameAndAMissingSelection()
        {
            string path = Folder("a.txt");
            int said = Ui.Said.Count;
            // "*" is refused as a folder name, and button44 with nothing selected is refused; both
            // messages appear in that order and nothing changes on disk.
            Click("button29", "*");
            Ui.Do(() => Grid.ClearSelection());
            Click("button44");
            Assert.Equal(new[] { "文件/夹名不能为空，长度必须小于30，不能含有\\/*?\"<>|", "请选择一个文件夹或者文件" }, Ui.Said.Skip(said));
            Assert.Equal(new[] { "a.txt" }, Directory.GetFileSystemEntries(Local(path)).Select(Path.GetFileName));
        }
    }
}
