/*
 * Turns a scene-analysis result file into a job's list of files to upload, shows the outcome in
 * the analysis grid, and runs a background loop that uploads each submitted job's pending files
 * with three workers. re_analysis_map reads the JobInfo stored in a dataGridView5 row, fills in
 * its render settings and its found and lost map lists, and writes it back with a status text. The
 * context menu and the button cells then let the user re-run that step, edit the job or submit it
 * to the server. upload_Loop polls the server for jobs, asks which of their files are still
 * pending, and feeds those into one BlockingCollection drained by three tasks that share
 * current_upLoadJob and its pause flag. The remaining handlers set the analysis timeout and browse
 * the remote file list through getfile.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using RenderControlServer;
using DataTransfer;
using Newtonsoft.Json;

namespace dalledex
{
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : Form
    {

        /// <summary>
        /// Rebuilds the job in row row_index from the analysis output. It fills in render size,
        /// cameras, frame range, engine settings, render layers and output name, then sorts every
        /// referenced map into found (ExitMapList) and lost (LostMapList). FileUploadedList is
        /// rebuilt from the render file plus the found maps. Only the "3DMAX" and "MAYA" software
        /// values are processed; any other job only gets Can_Check, the status and the count cell
        /// updated. Passing first_time as false shows a completion message at the end.
        /// </summary>
        public void re_analysis_map(int row_index, bool first_time)
        {
            JobInfo c_job = (JobInfo)dataGridView5.Rows[row_index].Cells["analysis_Data"].Value;
            // Root that server paths are made relative to; for job id 42 it is Q:\op42\, and the
            // render file's server name is built under it below.
            string upload_path_root = "Q:\\op" + c_job.id + "\\";
            string RenderFile = c_job.jobinfo_details.RenderFile;
            // Paths that are missing on disk or too long; they are shown in the count but are not
            // added to FileUploadedList here.
            List<string> lost_Map_PathList = new List<string>();
            // The old and new lists are parallel: entry k of exit_Map_PathList_new is the target
            // for entry k of exit_Map_PathList_old, so every add to one is matched by an add to
            // the other.
            List<string> exit_Map_PathList_old = new List<string>();
            List<string> exit_Map_PathList_new = new List<string>();

            if (c_job.SoftWare == "3DMAX" || c_job.SoftWare == "MAYA")
            {
                MaxProperty result = new MaxProperty();


                // If the result file is absent, all of the parsing below is skipped and the job
                // keeps its previous render settings. The photon-file checks and the upload list
                // rebuild still run on those old values.
                if (File.Exists(result_path))
                {
                    // The text is decoded as GB2312; a path stored in another encoding would not
                    // decode to the name on disk and would fail the File.Exists checks below.
                    StreamReader result_reader = new StreamReader(result_path, Encoding.GetEncoding("gb2312"));
                    string result_text = result_reader.ReadToEnd();
                    result_reader.Close();

                    // Analysis_Max_Maps parses the text into a MaxProperty holding the size,
                    // camera names and the paired old/new map path lists used below.
                    result = AnalysisProcess.Analysis_Max_Maps(result_text);

                    // Each size is applied only when present and numeric; a Convert.ToInt32
                    // failure on a value such as "1920px" is swallowed, leaving the earlier value
                    // in place.
                    if (!string.IsNullOrWhiteSpace(result.renderHeight))
                    {
                        try
                        {
                            c_job.jobinfo_details.renderHeight = Convert.ToInt32(result.renderHeight);
                        }
                        catch { }
                    }
                    if (!string.IsNullOrWhiteSpace(result.renderWidth))
                    {
                        try
                        {
                            c_job.jobinfo_details.renderWidth = Convert.ToInt32(result.renderWidth);
                        }
                        catch { }
                    }
                    // The scene's current camera wins; without one the first listed camera is
                    // used, and with no cameras at all the old value stays.
                    if (!string.IsNullOrWhiteSpace(result.Current_Camera))
                    {
                        try
                        {
                            c_job.jobinfo_details.Current_Camera = result.Current_Camera;
                        }
                        catch { }
                    }
                    else
                    {
                        if (result.Cameras.Count > 0)
                            c_job.jobinfo_details.Current_Camera = result.Cameras[0];
                    }
                    // The camera list is replaced only when non-empty, so an analysis that finds
                    // no cameras keeps the previous list.
                    if (result.Cameras.Count > 0)
                    {
                        try
                        {
                            c_job.jobinfo_details.Cameras = result.Cameras;
                        }
                        catch { }
                    }


                    // Walks MapPathListOld by index and reads MapPathListNew at the same index, so
                    // the parser has to return both lists with equal length and matching order.
                    for (int i = 0; i < result.MapPathListOld.Count; i++)
                    {
                        if (!string.IsNullOrWhiteSpace(result.MapPathListOld[i]))
                        {
                            // A missing file and an existing path longer than 160 characters both
                            // go to the lost list; a 170-character path that exists is still
                            // reported lost and is not uploaded.
                            if (!(File.Exists(result.MapPathListOld[i])))
                            {
                                lost_Map_PathList.Add(result.MapPathListOld[i]);
                            }
                            else if (result.MapPathListOld[i].Length > 160)
                            {
                                lost_Map_PathList.Add(result.MapPathListOld[i]);
                            }
                            else if ((!result.MapPathListOld[i].Contains(".vrmap")) && (!result.MapPathListOld[i].Contains(".vrlmap")))
                            {
                                exit_Map_PathList_old.Add(result.MapPathListOld[i]);
                                exit_Map_PathList_new.Add(result.MapPathListNew[i]);

                                if (result.MapPathListOld[i].Contains(".ifl"))//解析ifl文件
                                {
                                    // Each line of the list file is cut down to its file name and
                                    // looked up beside the .ifl itself. A line
                                    // "D:\old\frame_001.tga" in an .ifl under C:\maps becomes
                                    // C:\maps\frame_001.tga.
                                    string[] lines = File.ReadAllLines(result.MapPathListOld[i]);
                                    foreach (string l in lines)
                                    {

                                        var p = Path.GetDirectoryName(result.MapPathListOld[i]) + "\\" + Path.GetFileName(l);
                                        // Lines whose file is not beside the .ifl are dropped
                                        // silently, not reported as lost.
                                        if (File.Exists(p))
                                        {
                                            exit_Map_PathList_old.Add(p);
                                            // Each frame reuses the .ifl's new path, keeping the
                                            // two lists paired.
                                            exit_Map_PathList_new.Add(result.MapPathListNew[i]);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Blocks the calling thread for one second; when reached from the context menu
                    // that thread is the UI thread.
                    Thread.Sleep(1000);


                    // Splits on CRLF only and drops empty lines; a file with bare LF line ends
                    // would arrive as one string, and every key test below would see the whole
                    // text.
                    string[] array_result_text = result_text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);



                    // Defaults used when the result has no rendStart or rendEnd line, giving a
                    // frame range of 0-100.
                    string begin_time = "0";
                    string end_time = "100";

                    // These fields are reset before the scan so a re-analysis reflects only the
                    // current file. GI counts as on and the use_vray flag as off unless a line
                    // says otherwise, and the layer lists start empty instead of piling up entries
                    // from the last run.
                    c_job.jobinfo_details.IsVray_GiOn = true;
                    c_job.jobinfo_details.IsVray = false;
                    c_job.jobinfo_details.userOutput = "";
                    c_job.jobinfo_details.renderLayerList.Clear();
                    c_job.jobinfo_details.renderLayerList2.Clear();

                    // Each line is tested against every key with Contains, and a later line with
                    // the same key overwrites an earlier value; the two layer lists instead
                    // collect every match. A value is taken by removing the key and its separator:
                    // "====" for the engine and output keys, a single "=" for the frame and layer
                    // keys.
                    foreach (string str in array_result_text)
                    {

                        if (str.Contains("use_vray"))
                        {
                            c_job.jobinfo_details.IsVray = true;
                        }
                        if (str.Contains("GI_off"))
                        {
                            c_job.jobinfo_details.IsVray_GiOn = false;
                        }
                        if (str.Contains("adv_irradmap_mode"))
                        {
                            // The mode is stored as it appears after the separator, so
                            // "adv_irradmap_mode====From file" gives "From file".
                            c_job.jobinfo_details.primary_engine_type = str.Replace("adv_irradmap_mode====", "");
                        }
                        if (str.Contains("adv_irradmap_loadFileName"))
                        {
                            // The placeholder text "NOT allow to copy name here" is stripped; a
                            // value made only of that text becomes empty and so skips the
                            // photon-file check below.
                            c_job.jobinfo_details.primary_engine_photon = str.Replace("adv_irradmap_loadFileName====", "").Replace("NOT allow to copy name here", "");
                        }
                        if (str.Contains("gi_secondary_type"))
                        {
                            string temp_second_engine = str.Replace("gi_secondary_type====", "");
                            // Maps the engine name to its display text; any value other than these
                            // three becomes "error".
                            if (temp_second_engine == "LightCache")
                            {
                                c_job.jobinfo_details.secondary_engine = "Light Cache";
                            }
                            else if (temp_second_engine == "BruteForce")
                            {
                                c_job.jobinfo_details.secondary_engine = "Brute Force";
                            }
                            else if (temp_second_engine == "None")
                            {
                                c_job.jobinfo_details.secondary_engine = "None";
                            }
                            else
                            {
                                c_job.jobinfo_details.secondary_engine = "error";
                            }
                        }
                        if (str.Contains("lightcache_mode"))
                        {
                            c_job.jobinfo_details.secondary_engine_type = str.Replace("lightcache_mode====", "");
                        }
                        if (str.Contains("lightcache_loadFileName"))
                        {
                            c_job.jobinfo_details.secondary_engine_photon = str.Replace("lightcache_loadFileName====", "").Replace("NOT allow to copy name here", "");
                        }
                        if (str.Contains("rendStart"))
                        {
                            // Replace("f", "") removes every lowercase f, so "rendStart=10f"
                            // yields "10"; rendEnd is handled the same way.
                            begin_time = str.Replace("rendStart=", "").Replace("f", "");
                        }
                        if (str.Contains("rendEnd"))
                        {
                            end_time = str.Replace("rendEnd=", "").Replace("f", "");
                        }
                        if (str.Contains("renderlayer"))
                        {
                            // renderlayer lines go to renderLayerList and renderlayename lines to
                            // renderLayerList2, one entry per matching line, in file order.
                            c_job.jobinfo_details.renderLayerList.Add(str.Replace("renderlayer=", ""));
                        }
                        if (str.Contains("renderlayename"))
                        {
                            c_job.jobinfo_details.renderLayerList2.Add(str.Replace("renderlayename=", ""));
                        }
                        if (str.Contains("rendOutputFilename"))
                        {
                            // The last rendOutputFilename line wins; an empty or extension-less
                            // value later switches the row status to the error text.
                            c_job.jobinfo_details.userOutput = str.Replace("rendOutputFilename====", "");
                        }
                    }
                    // Stored as "start-end"; rendStart=10f and rendEnd=250f give "10-250".
                    c_job.Frame_Range = begin_time + "-" + end_time;

                }
                // Photon files are checked even when the result file was absent, using whatever
                // engine paths the job already held.
                if (!string.IsNullOrWhiteSpace(c_job.jobinfo_details.primary_engine_photon))
                {
                    if (File.Exists(c_job.jobinfo_details.primary_engine_photon))
                    {
                        c_job.jobinfo_details.maxPhoton.irradmap_map_old = c_job.jobinfo_details.primary_engine_photon;
                        exit_Map_PathList_old.Add(c_job.jobinfo_details.primary_engine_photon);
                        // The irradiance map goes under the fixed "\irradMap" path rather than a
                        // path from the parser.
                        exit_Map_PathList_new.Add("\\irradMap");

                        // Every .vrmap in the same folder, but not in subfolders, is added too.
                        // When the photon file is itself a .vrmap it is listed twice here, and the
                        // duplicate is dropped when FileUploadedList is built.
                        var path_list = Directory.GetFiles(Path.GetDirectoryName(c_job.jobinfo_details.primary_engine_photon), "*.vrmap", SearchOption.TopDirectoryOnly);
                        foreach (String it in path_list)
                        {
                            exit_Map_PathList_old.Add(it);
                            exit_Map_PathList_new.Add("\\irradMap");
                        }
                    }
                    else
                    {
                        lost_Map_PathList.Add(c_job.jobinfo_details.primary_engine_photon);
                    }
                }
                if (!string.IsNullOrWhiteSpace(c_job.jobinfo_details.secondary_engine_photon))
                {
                    if (File.Exists(c_job.jobinfo_details.secondary_engine_photon))
                    {
                        c_job.jobinfo_details.maxPhoton.lightcacheMap_old = c_job.jobinfo_details.secondary_engine_photon;
                        exit_Map_PathList_old.Add(c_job.jobinfo_details.secondary_engine_photon);
                        exit_Map_PathList_new.Add("\\lightcacheMap");
                    }
                    else
                    {
                        lost_Map_PathList.Add(c_job.jobinfo_details.secondary_engine_photon);
                    }
                }




                // ExitMapList receives the old-path list; the new paths survive only as the
                // serverPath of each FileUploadedList entry.
                c_job.LostMapList = lost_Map_PathList;
                c_job.ExitMapList = exit_Map_PathList_old;
                // Cleared and rebuilt, so files no longer referenced by the scene are not kept
                // from an earlier analysis.
                c_job.FileUploadedList.Clear();
                {
                    // Recombines the directory, name and extension of RenderFile, which gives back
                    // the same path for a normal absolute file path.
                    string Rendfile = Path.GetDirectoryName(RenderFile) + "\\" + Path.GetFileNameWithoutExtension(RenderFile) + Path.GetExtension(RenderFile);

                    if (File.Exists(Rendfile))
                    {

                        // The render file is added first with an empty serverPath, so if a map has
                        // the same local path the duplicate check below keeps this entry.
                        OneFileUploaded oneRendfile = new OneFileUploaded();
                        oneRendfile.localPath = Rendfile;
                        oneRendfile.serverPath = "";
                        System.IO.FileInfo file_rend = new System.IO.FileInfo(Rendfile);
                        oneRendfile.localLength = file_rend.Length;
                        oneRendfile.localModifyTime = file_rend.LastWriteTime;

                        c_job.FileUploadedList.Add(oneRendfile.localPath, oneRendfile);
                        // For job 42 and a render file C:\scenes\shot.max this becomes
                        // Q:\op42\shot.max.
                        c_job.jobinfo_details.RenderFile_inServer = upload_path_root + Path.GetFileName(Rendfile);
                    }
                    for (int i = 0; i < exit_Map_PathList_old.Count; i++)
                    {
                        OneFileUploaded one = new OneFileUploaded();
                        one.localPath = exit_Map_PathList_old[i];
                        // Removes the job root from the new path, so Q:\op42\maps\a.jpg is stored
                        // as maps\a.jpg, while the fixed "\irradMap" stays as it is.
                        one.serverPath = exit_Map_PathList_new[i].Replace(upload_path_root, "");
                        System.IO.FileInfo file_temp = new System.IO.FileInfo(one.localPath);
                        one.localLength = file_temp.Length;
                        one.localModifyTime = file_temp.LastWriteTime;

                        // FileUploadedList is keyed by local path; checking first avoids the
                        // exception Add throws for a key already present and keeps the first
                        // server path given for that file.
                        if (!(c_job.FileUploadedList.Keys.Contains(one.localPath)))
                        {
                            c_job.FileUploadedList.Add(one.localPath, one);
                        }
                    }
                }

            }


            // Setting Can_Check lets dataGridView5_CellMouseClick enable ToolStripMenuItem_retager
            // and ToolStripMenuItem_reana for this row.
            c_job.Can_Check = true;
            dataGridView5.Rows[row_index].Cells["analysis_Status"].Value = "等待提交";
            // The JobInfo is written back into the row, which is where the submit, edit and
            // context-menu handlers read it from.
            dataGridView5.Rows[row_index].Cells["analysis_Data"].Value = c_job;
            // Shows the found count over a total that adds one to found plus lost; 8 found and 2
            // lost maps give 8/11.
            dataGridView5.Rows[row_index].Cells["analysis_NotMiss_Sorce"].Value = c_job.ExitMapList.Count + "/" + (c_job.LostMapList.Count + c_job.ExitMapList.Count + 1);

            // An output name that is empty or has no dot overwrites the ready status with the
            // error text, which also makes the button cell refuse to open the job editor.
            if (Path.GetFileName(c_job.jobinfo_details.userOutput) == "" || (!Path.GetFileName(c_job.jobinfo_details.userOutput).Contains(".")))
            {
                dataGridView5.Rows[row_index].Cells["analysis_Status"].Value = "未指定主图/通道输出格式或max错误";
            }
            // For 3ds Max these are the render elements' output files; a Maya scene lists its
            // render layers' names there.
            foreach (var kl in c_job.jobinfo_details.renderLayerList)
            {
                // Only "3DMAX" jobs are checked, with the same rule as for userOutput; a single
                // bad entry is enough to set the error status.
                if (c_job.SoftWare == "3DMAX" && (Path.GetFileName(kl) == "" || (!Path.GetFileName(kl).Contains("."))))
                {
                    dataGridView5.Rows[row_index].Cells["analysis_Status"].Value = "未指定主图/通道输出格式或max错误";
                }
            }
            // The first analysis stays silent; a re-run triggered from the menu reports
            // completion.
            if (!first_time)
            {
                MessageBox.Show("更新贴图/资源完毕");
            }

        }
        /// <summary>
        /// Submits the current analysis row. It marks the job as waiting for upload and sends it
        /// serialized as the "jobstring" form field. On an "ok" reply it removes the row, refreshes
        /// the job list and switches tabs. Any other reply leaves the row in place with no message,
        /// though JobStatus_text on the stored JobInfo has already been changed.
        /// </summary>
        private void ToolStripMenuItem_submit_Click(object sender, EventArgs e)
        {
            DataGridViewRow dg = dataGridView5.CurrentRow;
            JobInfo c_job = (JobInfo)dg.Cells["analysis_Data"].Value;
            c_job.JobStatus_text = "等待上传";

            List<KeyValuePair<string, string>> all_argu = new List<KeyValuePair<string, string>>();
            all_argu.Add(new KeyValuePair<string, string>("jobstring", serializer.obj2Binary<DataTransfer.JobInfo>(c_job)));

            // Only a reply of exactly "ok" counts as success.
            var result = HttpNetWork.post(client, connect_address.Save_Job_and_upload_temp, all_argu);
            if (result == "ok")
            {
                MessageBox.Show("自动渲染提交成功,开始上传资源");
                dg.Cells["analysis_Status"].Value = "等待上传";
                dg.Cells["analysis_Data"].Value = c_job;

                // Removing the row after the cell updates takes the job out of this grid, so it
                // cannot be submitted from here a second time.
                dataGridView5.Rows.Remove(dataGridView5.CurrentRow);

                // 刷新我的作业列表
                this.button47_Click(null, null);

                tabControl_top.SelectedTab = tabPage_jobinfo;
                tabControl3.SelectedTab = tabPage12;
            }
        }

        /// <summary>
        /// Re-runs the map analysis on the current row with first_time false, so the completion
        /// message is shown; all of it, including the one-second sleep, runs on the UI thread.
        /// </summary>
        private void ToolStripMenuItem_retager_Click(object sender, EventArgs e)
        {
            DataGridViewRow dg = dataGridView5.CurrentRow;
            this.re_analysis_map(dg.Index, false);
        }

        /// <summary>
        /// Starts one background task that never returns. Each pass fetches the job list and
        /// uploads the pending files of every job that may upload and is neither complete nor
        /// paused. It then reports completion and sleeps uploadloop_looptime. Each call starts
        /// another such loop, and all of them write the same current_upLoadJob field.
        /// </summary>
        public void upload_Loop()
        {
            Task.Factory.StartNew(
                () =>
                {
                    while (true)
                    {
                        List<KeyValuePair<string, string>> data_list = new List<KeyValuePair<string, string>>();
                        // days=7 is the only form field of the list request.
                        data_list.Add(new KeyValuePair<string, string>("days", "7"));

                        string result_list_json = HttpNetWork.post(client, connect_address.Get_UploadJobList, data_list);

                        List<JobInfo> job_list = new List<JobInfo>();
                        // job_list starts empty and is passed by ref; if the call leaves it
                        // unchanged, the pass does nothing but sleep.
                        DeSerialize.Binary2string<List<JobInfo>>(result_list_json, ref job_list);
                        foreach (JobInfo ji in job_list)
                        {
                            //
                            // 在未上传
                            //
                            if (ji.Can_Upload && !ji.IsUploadToCosComplete && !ji.IsUploadPause && !ji.isPause)
                            {
                                // The three workers below read IsUploadPause from this field after
                                // each file; it is overwritten for each eligible job in turn.
                                current_upLoadJob = ji;

                                List<KeyValuePair<string, string>> upload_dataList = new List<KeyValuePair<string, string>>();
                                upload_dataList.Add(new KeyValuePair<string, string>("jobid", ji.id.ToString()));
                                // The server returns the job's file table, whose IsUploadedToCos
                                // flags decide which files are still pending.
                                var upload_dataList_result = HttpNetWork.post(client, connect_address.Get_need_upload, upload_dataList);

                                upload_temp_cos_upload uptc = new upload_temp_cos_upload();
                                DeSerialize.Binary2string<upload_temp_cos_upload>(upload_dataList_result, ref uptc);

                                // With an empty or blank reply the whole upload step for this job
                                // is skipped.
                                if (!string.IsNullOrWhiteSpace(upload_dataList_result))
                                {
                                    List<string> not_find_filelist = new List<string>();
                                    // Queue shared by the three workers; BlockingCollection hands
                                    // each file to exactly one of them.
                                    BlockingCollection<OneFileUploaded> NeedUploadList = new BlockingCollection<OneFileUploaded>();

                                    // Files already uploaded are skipped. Pending files found on
                                    // disk are queued, and pending files missing from disk are
                                    // only collected and counted.
                                    foreach (var pair in uptc.FileUploadedList)
                                    {
                                        //
                                        // 文件不是已上传的
                                        //
                                        if (!pair.Value.IsUploadedToCos)
                                        {
                                            //
                                            // 文件在磁盘上
                                            //
                                            if (File.Exists(pair.Value.localPath))
                                            {
                                                NeedUploadList.Add(pair.Value);
                                            }
                                            //
                                            // 文件不在磁盘
                                            //
                                            else
                                            {
                                                not_find_filelist.Add(pair.Value.localPath);
                                            }
                                        }
                                    }
                                    //
                                    // 文件全部上传完的情况
                                    //
                                    if (NeedUploadList.Count == 0 && not_find_filelist.Count == 0)
                                    {
                                        // Reached only when nothing is pending and nothing is
                                        // missing, and it tells the server the job is complete. If
                                        // any pending file is missing, this step is skipped even
                                        // though nothing can be uploaded, so the job is not
                                        // reported complete on this pass.
                                        List<KeyValuePair<string, string>> seteightlist = new List<KeyValuePair<string, string>>();
                                        seteightlist.Add(new KeyValuePair<string, string>("jobid", ji.id.ToString()));
                                        var seteight_result = HttpNetWork.post(client, connect_address.Set_UploadToCosComplete, seteightlist);
                                        //
                                        // 远程通知成功
                                        //
                                        if (seteight_result == "ok")
                                        {
                                            // The job list belongs to the UI thread, which also rebuilds it.
                                            this.Invoke(new Action(() =>
                                            {
                                                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                                                {
                                                    var tempid = this.dataGridView1.Rows[i].Cells["id"].Value.ToString();
                                                    if (tempid == ji.id.ToString())
                                                    {
                                                        this.dataGridView1.Rows[i].Cells["jobStatus_txt"].Value = "上传完毕";
                                                    }
                                                }
                                            }));
                                            // Moves on to the next job, skipping the label60 reset
                                            // and the second completion check. Without an "ok"
                                            // reply execution falls through, and the three workers
                                            // start on an empty queue and end at once.
                                            continue;
                                        }

                                    }

                                    // Marks the queue as final before any worker starts, so each
                                    // GetConsumingEnumerable ends once the queue is empty instead
                                    // of waiting for more items.
                                    NeedUploadList.CompleteAdding();


                                    // 上传文件，相当于开三个上传进程
                                    int over_time = 100000;
                                    // over_time is 100000 ms, that is 100 seconds per wait. Each
                                    // of the three workers has its own token source, handed to
                                    // UpLoad2 through AddParams4, so a timeout cancels one worker
                                    // without touching the others.
                                    CancellationTokenSource cts = new CancellationTokenSource();
                                    var token = cts.Token;
                                    var normal = Task.Factory.StartNew(
                                        () =>
                                        {
                                            // Takes files one at a time until the queue is drained
                                            // or the job is paused; an exception from one upload
                                            // is swallowed, so the worker goes on to the next
                                            // file.
                                            foreach (var one in NeedUploadList.GetConsumingEnumerable())
                                            {
                                                try
                                                {
                                                    AddParams4 addParams4 = new AddParams4(one, client, cts, this, APP_ID, SECRET_ID, SECRET_KEY, uptc.uploadList);
                                                    UpLoadFileToCos2.UpLoad2(addParams4);
                                                }
                                                catch { }
                                                // Runs after every file, whether its upload
                                                // succeeded or threw.
                                                GC.Collect();
                                                // The pause flag is checked only after a file
                                                // finishes, so pausing stops this worker once its
                                                // current file is done. Each worker notices the flag
                                                // on its own, marks the job's dataGridView1 row as
                                                // paused through Invoke, and leaves the loop.
                                                if (current_upLoadJob.IsUploadPause)
                                                {
                                                    this.Invoke(new Action(() =>
                                                    {
                                                        foreach (DataGridViewRow dg in this.dataGridView1.Rows)
                                                        {
                                                            if (dg.Cells["id"].Value != null)
                                                            {
                                                                if (dg.Cells["id"].Value.ToString() == ji.id.ToString())
                                                                {
                                                                    dg.Cells["jobStatus_txt"].Value = "上传暂停";
                                                                }
                                                            }
                                                        }
                                                    }));
                                                    break;
                                                }
                                            }
                                        }, token);

                                    CancellationTokenSource cts2 = new CancellationTokenSource();
                                    var token2 = cts2.Token;
                                    // Second worker, identical to the first except that it uses
                                    // cts2.
                                    var normal2 = Task.Factory.StartNew(
                                        () =>
                                        {
                                            foreach (var one in NeedUploadList.GetConsumingEnumerable())
                                            {
                                                try
                                                {
                                                    AddParams4 addParams4 = new AddParams4(one, client, cts2, this, APP_ID, SECRET_ID, SECRET_KEY, uptc.uploadList);
                                                    UpLoadFileToCos2.UpLoad2(addParams4);
                                                }
                                                catch { }
                                                GC.Collect();
                                                if (current_upLoadJob.IsUploadPause)
                                                {
                                                    this.Invoke(new Action(() =>
                                                    {
                                                        foreach (DataGridViewRow dg in this.dataGridView1.Rows)
                                                        {
                                                            if (dg.Cells["id"].Value != null)
                                                            {
                                                                if (dg.Cells["id"].Value.ToString() == ji.id.ToString())
                                                                {
                                                                    dg.Cells["jobStatus_txt"].Value = "上传暂停";
                                                                }
                                                            }
                                                        }
                                                    }));
                                                    break;
                                                }
                                            }
                                        }, token2);

                                    CancellationTokenSource cts3 = new CancellationTokenSource();
                                    var token3 = cts3.Token;
                                    // Third worker, identical to the others except that it uses
                                    // cts3.
                                    var normal3 = Task.Factory.StartNew(
                                        () =>
                                        {
                                            foreach (var one in NeedUploadList.GetConsumingEnumerable())
                                            {
                                                try
                                                {
                                                    AddParams4 addParams4 = new AddParams4(one, client, cts3, this, APP_ID, SECRET_ID, SECRET_KEY, uptc.uploadList);
                                                    UpLoadFileToCos2.UpLoad2(addParams4);
                                                }
                                                catch { }
                                                GC.Collect();
                                                if (current_upLoadJob.IsUploadPause)
                                                {
                                                    this.Invoke(new Action(() =>
                                                    {
                                                        foreach (DataGridViewRow dg in this.dataGridView1.Rows)
                                                        {
                                                            if (dg.Cells["id"].Value != null)
                                                            {
                                                                if (dg.Cells["id"].Value.ToString() == ji.id.ToString())
                                                                {
                                                                    dg.Cells["jobStatus_txt"].Value = "上传暂停";
                                                                }
                                                            }
                                                        }
                                                    }));
                                                    break;
                                                }
                                            }
                                        }, token3);


                                    // A timed-out wait cancels its worker's token source, which UpLoad2 checks
                                    // before each block, so WaitAll ends once the running blocks are done.
                                    if (!normal.Wait(over_time, cts.Token))
                                    {
                                        cts.Cancel();
                                        BeginInvoke(new Action(() => logpad.Text = DateTime.Now + "自动上传线程1超时"));
                                    }
                                    // The waits run one after another, so each 100-second limit
                                    // starts only when the previous wait ends; the total before
                                    // WaitAll is reached is at most about 300 seconds.
                                    if (!normal2.Wait(over_time, cts2.Token))
                                    {
                                        cts2.Cancel();
                                        BeginInvoke(new Action(() => logpad.Text = DateTime.Now + "自动上传线程2超时"));
                                    }
                                    if (!normal3.Wait(over_time, cts3.Token))
                                    {
                                        cts3.Cancel();
                                        BeginInvoke(new Action(() => logpad.Text = DateTime.Now + "自动上传线程3超时"));
                                    }
                                    // WaitAll has no timeout: it returns only once all three
                                    // workers have stopped, whether by draining the queue, pausing
                                    // or being cancelled.
                                    Task.WaitAll(normal, normal2, normal3);
                                }
                            }
                            // Resets label60 after every job in the list, eligible or not, unless
                            // the job took the continue above.
                            BeginInvoke(new Action(() => label60.Text = "无"));

                            //
                            // 以上传
                            //
                            if (ji.IsUploadToCosComplete && ji.JobStatus_text == "等待上传")
                            {
                                // Second completion path: a job already flagged complete whose
                                // status text is still the waiting-for-upload text is reported to
                                // the server again, and its grid row is updated on an "ok" reply.
                                List<KeyValuePair<string, string>> seteightlist = new List<KeyValuePair<string, string>>();
                                seteightlist.Add(new KeyValuePair<string, string>("jobid", ji.id.ToString()));
                                var seteight_result = HttpNetWork.post(client, connect_address.Set_UploadToCosComplete, seteightlist);
                                //
                                // 远程通知成功
                                //
                                if (seteight_result == "ok")
                                {
                                    this.Invoke(new Action(() =>
                                    {
                                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                                        {
                                            var tempid = this.dataGridView1.Rows[i].Cells["id"].Value.ToString();
                                            if (tempid == ji.id.ToString())
                                            {
                                                this.dataGridView1.Rows[i].Cells["jobStatus_txt"].Value = "上传完毕";
                                            }
                                        }
                                    }));
                                }
                            }
                        }
                        // uploadloop_looptime goes to Thread.Sleep, so it is in milliseconds.
                        Thread.Sleep(uploadloop_looptime);
                    }
                }
            );
        }
        /// <summary>
        /// Opens the job editor when a button cell is clicked in a row whose status is the
        /// ready-to-submit text; any other status shows a message that analysis is unfinished or
        /// has failed.
        /// </summary>
        private void dataGridView5_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView5.CurrentRow != null && dataGridView5.CurrentRow.Index >= 0)
            {
                if (dataGridView5.CurrentCell is DataGridViewButtonCell)
                {
                    if (dataGridView5.Rows[dataGridView5.CurrentRow.Index].Cells["analysis_Status"].Value.ToString()=="等待提交")
                    {
                        DataGridViewRow i = dataGridView5.CurrentRow;
                        JobInfo job_data = (JobInfo)i.Cells["analysis_Data"].Value;

                        // JobWindow is shown modally and disposed afterwards; a Yes result then
                        // opens the local submit window for the same JobInfo, also modally.
                        dalledex.Job.JobWindow jw = new dalledex.Job.JobWindow(job_data, true);
                        jw.StartPosition = FormStartPosition.Manual;
                        Point Point1 = new Point();
                        // Centres the dialog on the main window: with the window at X 100, width
                        // 1200 and a dialog 600 wide, X = 100 + 600 - 300 = 400, and Y is worked
                        // out the same way.
                        Point1.X = this.Location.X + this.Width / 2 - jw.Width / 2;
                        Point1.Y = this.Location.Y + this.Height / 2 - jw.Height / 2;
                        jw.Location = Point1;
                        DialogResult dr = jw.ShowDialog();
                        jw.Dispose();
                        if (dr == DialogResult.Yes)
                        {
                            SubmitLocal.Control_max_submit_local_window cmsl = new SubmitLocal.Control_max_submit_local_window(this, job_data);
                            cmsl.ShowDialog();
                            cmsl.Dispose();
                        }
                    }
                    else
                    {
                        MessageBox.Show("分析未完成或分析失败");
                    }
                }
                
            }
        }

        /// <summary>
        /// On a right-click, makes the clicked row the only selection unless it is already
        /// selected, so right-clicking inside a multi-row selection keeps that selection.
        /// </summary>
        private void dataGridView5_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex >= 0)
                {

                    if (!dataGridView5.Rows[e.RowIndex].Selected)
                    {
                        dataGridView5.ClearSelection();
                        dataGridView5.Rows[e.RowIndex].Selected = true;
                    }
                    // The menu items are enabled or disabled only when a single row is selected;
                    // with several rows selected they keep the state from the last click.
                    if (dataGridView5.SelectedRows.Count == 1)
                    {
                        // Math.Max turns the row-header column index -1 into column 0, so a click
                        // on the header still gives a valid current cell for the menu handlers,
                        // which read CurrentRow.
                        dataGridView5.CurrentCell =dataGridView5.Rows[e.RowIndex].Cells[Math.Max(e.ColumnIndex, 0)];

                        JobInfo job_data = (JobInfo)dataGridView5.Rows[e.RowIndex].Cells["analysis_Data"].Value;

                        // re_analysis_map sets Can_Check, so once it has run on a row both items
                        // are enabled for that row.
                        if (!job_data.Can_Check)
                        {
                            this.ToolStripMenuItem_retager.Enabled = false;
                            this.ToolStripMenuItem_reana.Enabled = false;
                        }
                        else
                        {
                            this.ToolStripMenuItem_retager.Enabled = true;
                            this.ToolStripMenuItem_reana.Enabled = true;
                        }
                        if (dataGridView5.Rows[e.RowIndex].Cells["analysis_Status"].Value == "分析异常")
                        {
                            this.ToolStripMenuItem_reana.Enabled = true;
                        }

                    }
                    // The menu opens at the cursor's screen position for any right-clicked row.
                    this.contextMenuStrip2.Show(MousePosition.X, MousePosition.Y);
                }
            }

        }

        /// <summary>
        /// Only puts the waiting-for-analysis text back in the status cell; the row's JobInfo is
        /// left unchanged.
        /// </summary>
        private void ToolStripMenuItem_reana_Click(object sender, EventArgs e)
        {
            dataGridView5.CurrentRow.Cells["analysis_Status"].Value = "等待分析";
        }


        /// <summary>
        /// Sets the analysis timeout to 5 minutes: the TimeSpan feeds the countdown cells, and the
        /// timer interval is in milliseconds, 5 × 60 × 1000 = 300000.
        /// </summary>
        private void Timeout5_Click(object sender, EventArgs e)
        {
            Ana_TimeOutMin = 5;
            Ana_TimeOut = new System.TimeSpan(0, Ana_TimeOutMin, 0);
            // The timer may not exist yet; in that case only the stored values and the grid
            // change.
            if (analysis.Cmd.timer != null)
            {
                analysis.Cmd.timer.Interval = (Ana_TimeOutMin) * 60 * 1000.0;
            }
            // Every row's countdown restarts at the full new timeout, including rows that are
            // already counting down.
            for (int i = 0; i < dataGridView5.Rows.Count; i++)
            {
                dataGridView5.Rows[i].Cells["analysis_Countdown"].Value = Ana_TimeOut;
            }
        }

        /// <summary>
        /// Same as Timeout5_Click with 10 minutes, giving an interval of 600000 ms.
        /// </summary>
        private void Timeout10_Click(object sender, EventArgs e)
        {
            Ana_TimeOutMin = 10;
            Ana_TimeOut = new System.TimeSpan(0, Ana_TimeOutMin, 0);
            if (analysis.Cmd.timer != null)
            {
                analysis.Cmd.timer.Interval = (Ana_TimeOutMin) * 60 * 1000.0;
            }
            for (int i = 0; i < dataGridView5.Rows.Count; i++)
            {
                dataGridView5.Rows[i].Cells["analysis_Countdown"].Value = Ana_TimeOut;
            }
        }

        /// <summary>
        /// Same as Timeout5_Click with 15 minutes, giving an interval of 900000 ms.
        /// </summary>
        private void Timeout15_Click(object sender, EventArgs e)
        {
            Ana_TimeOutMin = 15;
            Ana_TimeOut = new System.TimeSpan(0, Ana_TimeOutMin, 0);
            if (analysis.Cmd.timer != null)
            {
                analysis.Cmd.timer.Interval = (Ana_TimeOutMin) * 60 * 1000.0;
            }
            for (int i = 0; i < dataGridView5.Rows.Count; i++)
            {
                dataGridView5.Rows[i].Cells["analysis_Countdown"].Value = Ana_TimeOut;
            }
        }

        /// <summary>
        /// Same as Timeout5_Click with 20 minutes, giving an interval of 1200000 ms.
        /// </summary>
        private void Timeout20_Click(object sender, EventArgs e)
        {
            Ana_TimeOutMin = 20;
            Ana_TimeOut = new System.TimeSpan(0, Ana_TimeOutMin, 0);
            if (analysis.Cmd.timer != null)
            {
                analysis.Cmd.timer.Interval = (Ana_TimeOutMin) * 60 * 1000.0;
            }
            for (int i = 0; i < dataGridView5.Rows.Count; i++)
            {
                dataGridView5.Rows[i].Cells["analysis_Countdown"].Value = Ana_TimeOut;
            }
        }

        /// <summary>
        /// Same as Timeout5_Click with 30 minutes, giving an interval of 1800000 ms.
        /// </summary>
        private void Timeout30_Click(object sender, EventArgs e)
        {
            Ana_TimeOutMin = 30;
            Ana_TimeOut = new System.TimeSpan(0, Ana_TimeOutMin, 0);
            if (analysis.Cmd.timer != null)
            {
                analysis.Cmd.timer.Interval = (Ana_TimeOutMin) * 60 * 1000.0;
            }
            for (int i = 0; i < dataGridView5.Rows.Count; i++)
            {
                dataGridView5.Rows[i].Cells["analysis_Countdown"].Value = Ana_TimeOut;
            }
        }

        /// <summary>
        /// Same as Timeout5_Click with 60 minutes, giving an interval of 3600000 ms and a countdown
        /// of 01:00:00.
        /// </summary>
        private void Timeout60_Click(object sender, EventArgs e)
        {
            Ana_TimeOutMin = 60;
            Ana_TimeOut = new System.TimeSpan(0, Ana_TimeOutMin, 0);
            if (analysis.Cmd.timer != null)
            {
                analysis.Cmd.timer.Interval = (Ana_TimeOutMin) * 60 * 1000.0;
            }
            for (int i = 0; i < dataGridView5.Rows.Count; i++)
            {
                dataGridView5.Rows[i].Cells["analysis_Countdown"].Value = Ana_TimeOut;
            }
        }

        /// <summary>
        /// Same as Timeout5_Click with 120 minutes; TimeSpan(0, 120, 0) normalises to 2 hours, and
        /// the interval is 7200000 ms.
        /// </summary>
        private void Timeout120_Click(object sender, EventArgs e)
        {
            Ana_TimeOutMin = 120;
            Ana_TimeOut = new System.TimeSpan(0, Ana_TimeOutMin, 0);
            if (analysis.Cmd.timer != null)
            {
                analysis.Cmd.timer.Interval = (Ana_TimeOutMin) * 60 * 1000.0;
            }
            for (int i = 0; i < dataGridView5.Rows.Count; i++)
            {
                dataGridView5.Rows[i].Cells["analysis_Countdown"].Value = Ana_TimeOut;
            }
        }

        /// <summary>
        /// Same as Timeout5_Click with 300 minutes, that is five hours, or an interval of 18000000
        /// ms.
        /// </summary>
        private void Timeout300_Click(object sender, EventArgs e)
        {
            Ana_TimeOutMin = 300;
            Ana_TimeOut = new System.TimeSpan(0, Ana_TimeOutMin, 0);
            if (analysis.Cmd.timer != null)
            {
                analysis.Cmd.timer.Interval = (Ana_TimeOutMin) * 60 * 1000.0;
            }
            for (int i = 0; i < dataGridView5.Rows.Count; i++)
            {
                dataGridView5.Rows[i].Cells["analysis_Countdown"].Value = Ana_TimeOut;
            }
        }

        /// <summary>
        /// Double-click on a remote file row. When its file_length cell is empty, getfile is called
        /// with "false" and the row's name joined to user_root.Text by a backslash; rows that show
        /// a length do nothing. With user_root "\proj" and name "maps" the path is "\proj\maps".
        /// </summary>
        private void dataGridView3_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var i = dataGridView3.CurrentRow;

            string temp_file_length = i.Cells["file_length"].Value.ToString();


            if (string.IsNullOrEmpty(temp_file_length))
            {
                string filename = i.Cells["file_name"].Value.ToString();
                string filepath = this.user_root.Text + "\\" + filename;
                this.getfile(filepath, "false");
            }
        }
        private void button20_Click(object sender, EventArgs e)
        {

            // Calls getfile with the root path "\" and "false".
            this.getfile("\\", "false");
        }


        private void button24_Click(object sender, EventArgs e)
        {
            // Calls getfile on the current user_root.Text with "true" as the second argument.
            getfile(this.user_root.Text, "true");

        }
        private void button25_Click(object sender, EventArgs e)
        {
            // Same path as button24_Click, with "false" as the second argument.
            getfile(this.user_root.Text, "false");

        }


    }
}
