/*
 * Works out which rendered result files still need downloading, fetches their blocks into each
 * job's output folder, and reports finished files back to the server. GetDownLoadList asks the
 * server for recent jobs and, for each job, for its block entries. It compares each entry with
 * what is already on disk and returns the entries still needing work, each tied to its job through
 * cu. StartDownLoad takes one such entry, fetches and unzips its block through
 * DownLoadFileFromCos2, and joins the blocks into the final file once all of them are on disk.
 * Both methods add finished guids under a lock to a shared static list, which the background loop
 * in allreally_download_file_report posts to the server and clears, so that loop must be running
 * for completions to be reported.
 */
using System;
using System.IO;
using System.Collections.Generic;
using DataTransfer;
using System.Net.Http;
using System.Windows.Forms;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace dalledex
{
    class DownLoadFileFromCos
    {
        /// <summary>
        /// Guids of files whose final copy is complete on disk and not yet reported;
        /// GetDownLoadList and StartDownLoad add to it, the report loop removes from it, and every
        /// access that changes it locks on the list itself.
        /// </summary>
        static List<string> allreally_download_file_guid = new List<string>();
        /// <summary>
        /// 添加下载任务
        /// </summary>
        /// <param name="mw"></param>
        public static List<DownloadList> GetDownLoadList(MainWindow mw)
        {
            // Any exception below is swallowed by the outer catch, so the caller gets whatever
            // entries were collected up to that point, possibly none.
            List<DownloadList> pntList = new List<DownloadList>();
            try
            {
                List<CosfileCount_and_UserOutputPath> cosfileCount_and_UserOutputPath_s = new List<CosfileCount_and_UserOutputPath>();
                var httpClient = MainWindow.client;
                List<KeyValuePair<string, string>> paramList = new List<KeyValuePair<string, string>>();
                // Asks for the jobs of the last 7 days; the reply is a serialized list that
                // Binary2string fills into the list passed by ref.
                paramList.Add(new KeyValuePair<string, string>("days", 7.ToString()));
                string strPostResult = HttpNetWork.post(MainWindow.client, connect_address.Get_CosfileCount_inJobList, paramList);
                DeSerialize.Binary2string(strPostResult, ref cosfileCount_and_UserOutputPath_s);
                foreach (CosfileCount_and_UserOutputPath item1 in cosfileCount_and_UserOutputPath_s)//每个jobid，也就是每个render任务
                {
                    // Jobs flagged deleted, download-paused or job-paused get no entries, and the
                    // next check also skips jobs whose output folder does not exist locally, so no
                    // output folder is created for them here.
                    if (!item1.isDeleted && !item1.isDownloadPause && !item1.isJobPause)
                    {
                        // Holds this job's entries only; they are pruned for duplicates below
                        // before being added to the overall result.
                        List<DownloadList> PromoteRequestlist = new List<DownloadList>();

                        if (item1 != null && Directory.Exists(item1.UserOutputPath) && Directory.Exists(item1.UserOutputPath))
                        {
                            List<KeyValuePair<string, string>> jobParamList = new List<KeyValuePair<string, string>>();
                            jobParamList.Add(new KeyValuePair<string, string>("jobid", item1.jobid.ToString()));
                            // Second request: the job's block entries, each naming a relative
                            // source path, its block index BlockNeedUpload and the block count
                            // allBlock.
                            string jobPostResult = HttpNetWork.post(MainWindow.client, connect_address.Get_CosfileInfo_inDownLoadList, jobParamList);
                            List<DownloadList> downloadLists = new List<DownloadList>();
                            DeSerialize.Binary2string(jobPostResult, ref downloadLists);
                            if (downloadLists != null)
                            {
                                FileInfo dirInfo = null;
                                foreach (DownloadList item in downloadLists)//每个分块
                                {
                                    // An entry whose relative path would resolve outside the job's
                                    // output folder, for example through "..", is never queued.
                                    if (!IsInsideFolder(item1.UserOutputPath, item.sorceFileName))
                                    {
                                        continue;
                                    }
                                    // Only entries with downloadTimes 0 are examined; any other
                                    // value leaves the entry out of the result.
                                    if (item.downloadTimes == 0)
                                    {
                                        if (!File.Exists(item1.UserOutputPath + "\\" + item.sorceFileName))//如果没有原始文件，就下载
                                        {
                                            // Example: output "D:\out" and sorceFileName "r\a.png"
                                            // give PathString1 "D:\out\r". With BlockNeedUpload 1,
                                            // allBlock 3 and a TempFileName ending in "abcdef",
                                            // PathString2 is "D:\out\r\a.png_Block_1-3.abcdef",
                                            // the same name StartDownLoad gives a finished block.
                                            // A TempFileName shorter than 6 characters makes
                                            // Substring throw, which ends the whole scan through
                                            // the outer catch.
                                            string PathString1 = item1.UserOutputPath + "\\" + item.sorceFileName.Replace(Path.GetFileName(item.sorceFileName), "").TrimEnd(new char[] { '\\' });
                                            string PathString2 = PathString1 + "\\" + Path.GetFileName(item.sorceFileName) + "_Block_" + item.BlockNeedUpload + "-" + item.allBlock + "." + item.TempFileName.Substring(item.TempFileName.Length - 6, 6);
                                            // When this block is already on disk, a multi-block
                                            // entry is queued only if every block 0..allBlock-1 is
                                            // present. StartDownLoad then downloads it again,
                                            // finds all blocks and assembles the file. If any
                                            // other block is missing, this entry is left out.
                                            if (File.Exists(PathString2))//如果有分块文件，就检验任务
                                            {
                                                if (item.allBlock == 1)
                                                {
                                                    PromoteRequestlist.Add(item);
                                                }
                                                else
                                                {
                                                    bool isHaveAllBlock = true;
                                                    string filename = Path.GetFileName(item.sorceFileName);
                                                    for (int i = 0; i < item.allBlock; i++)
                                                    {
                                                        if (!File.Exists(PathString1 + "\\" + filename + "_Block_" + i + "-" + item.allBlock + "." + item.TempFileName.Substring(item.TempFileName.Length - 6, 6)))
                                                        {
                                                            isHaveAllBlock = false;
                                                        }
                                                    }
                                                    if (isHaveAllBlock)
                                                    {
                                                        PromoteRequestlist.Add(item);
                                                    }
                                                }
                                            }
                                            else
                                            {//分块文件也没有，就下载
                                                // No final file and no block file: the block is
                                                // queued for download.
                                                PromoteRequestlist.Add(item);
                                            }
                                        }
                                        else 
                                        {//如果有原始文件，验证文件是否完整
                                            // A final file whose size differs from the expected
                                            // length counts as incomplete.
                                            dirInfo = new FileInfo(item1.UserOutputPath + "\\" + item.sorceFileName);
                                            if (dirInfo.Length != item.length)//如果不完整，就下载
                                            {
                                                if (item.allBlock == 1)//如果是单块处理，就直接下载
                                                {
                                                    PromoteRequestlist.Add(item);
                                                }
                                                else//如果是多块拼接，就先从服务器上重建最终文件
                                                {
                                                    // The incomplete final file is moved aside in its
                                                    // folder as "old_H-M-S_name", e.g.
                                                    // "old_14-5-9_a.png" at 14:05:09. If that move
                                                    // fails, the entry is still queued.
                                                    FileInfo finalFileInfo = new FileInfo(item1.UserOutputPath + "\\" + item.sorceFileName);
                                                    string datestr = "_" + DateTime.Now.Hour + "-" + DateTime.Now.Minute + "-" + DateTime.Now.Second;
                                                    string oldPath = finalFileInfo.DirectoryName + "\\old" + datestr + "_" + finalFileInfo.Name;
                                                    try
                                                    {
                                                        finalFileInfo.MoveTo(oldPath);
                                                    }
                                                    catch
                                                    { }
                                                    PromoteRequestlist.Add(item);
                                                }
                                            }
                                            else//如果一致，就意味着完成量是足够且正确的
                                            {
                                                // A final file of the expected size counts as done;
                                                // its guid is queued for the report loop without any
                                                // download.
                                                lock (allreally_download_file_guid)
                                                {
                                                    allreally_download_file_guid.Add(item.guid);
                                                }
                                            }
                                        }
                                    }
                                }
                                // For each pair of queued entries with the same sorceFileName and
                                // different guids, the guid of the entry with the earlier
                                // uploadTime is collected. Removal waits until after the scan,
                                // because the list is being enumerated here.
                                List<string> error_list = new List<string>();
                                //处理，只有最新的才下载
                                foreach (DownloadList item in PromoteRequestlist)
                                {
                                    var last_updata_file = PromoteRequestlist.Where(u => u.sorceFileName == item.sorceFileName).Where(u => u.guid != item.guid);
                                    foreach (var item3 in last_updata_file)
                                    {
                                        if (DateTime.Compare(item3.uploadTime, item.uploadTime) > 0)
                                        {
                                            error_list.Add(item.guid);
                                        }
                                        else
                                        {
                                            error_list.Add(item3.guid);
                                        }
                                    }
                                }
                                foreach (var guid in error_list)
                                {
                                    PromoteRequestlist.RemoveAll(u => u.guid == guid);
                                }
                                //下载
                                foreach (var request in PromoteRequestlist)
                                {
                                    // Each surviving entry carries its job, from which
                                    // StartDownLoad takes the output folder.
                                    request.cu = item1;
                                }
                                // Entries from all jobs end up in one list, in job order.
                                pntList.AddRange(PromoteRequestlist);
                            }

                        }

                    }

                }

            }
            catch
            {
            }
            return pntList;
        }




        /// <summary>
        /// 下载文件完成后，告诉服务器
        /// </summary>
        /// <param name="mw"></param>


        public static void allreally_download_file_report(MainWindow mw)
        {
            // Runs endlessly on a task-pool thread: the first report comes after 3 seconds, then
            // one attempt every 10 seconds. Each call starts another such loop over the same list.
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(3000);
                while (true)
                {
                    if (allreally_download_file_guid.Count > 0)
                    {
                        // The guids are copied under the lock the download threads add under, and only
                        // those reported are removed, so a guid added meanwhile waits for the next report.
                        List<string> reported;
                        lock (allreally_download_file_guid)
                        {
                            reported = new List<string>(allreally_download_file_guid);
                        }
                        // The guid snapshot is serialized with serializer.obj2Binary and sent as a
                        // single form field.
                        string str_allreally_download_file_guid = serializer.obj2Binary(reported);
                        List<KeyValuePair<string, string>> params_dic = new List<KeyValuePair<string, string>>();
                        params_dic.Add(new KeyValuePair<string, string>("allreally_download_file_guid", str_allreally_download_file_guid));
                        string re = HttpNetWork.post(MainWindow.client, connect_address.Add_downloaded_mark, params_dic);
                        // Any reply other than "ok", including the "connect_fail" that
                        // HttpNetWork.post returns on error, keeps the guids for the next round.
                        if (re == "ok")
                        {
                            lock (allreally_download_file_guid)
                            {
                                allreally_download_file_guid.RemoveRange(0, reported.Count);
                            }
                        }

                    }
                    Thread.Sleep(10000);
                }
            });


        }
        /// <summary>
        /// 开始下载文件
        /// </summary>
        public bool StartDownLoad(object data)
        {

            // data must be an AddParams2 whose file has cu set, as GetDownLoadList does. The
            // method returns false when the path check or the download fails, and true otherwise,
            // including when the file still lacks other blocks.
            var param = (AddParams2)data;
            DownloadList item = param.file;
            var mainview = param.mw;
            // Block numbers are zero-based, so the status shows BlockNeedUpload + 1; block 0 of 3
            // shows "1/3".
            mainview.modifiDowndataPros(item, " 正在下载 " + (item.BlockNeedUpload + 1) + "/" + item.allBlock);
            string fileName = System.IO.Path.GetFileName(item.sorceFileName);
            string SaveFilePath = Environment.CurrentDirectory;
            // The raw download goes to a Temp folder under the working directory; DownloadFile
            // creates that folder when it is missing.
            string SaveFile = SaveFilePath + "\\Temp\\" + fileName + "_Block_" + item.BlockNeedUpload + "-" + item.allBlock;
            string blobAddr = item.BackGroundAddress;

            // Uses the same folder and block naming as GetDownLoadList, so the blocks this method
            // writes are the ones that method looks for.
            string CompleteBlockPath = item.cu.UserOutputPath + "\\" + item.sorceFileName.Replace(Path.GetFileName(item.sorceFileName), "").TrimEnd(new char[] { '\\' });
            string saveCompleteBlockfile = CompleteBlockPath + "\\" + fileName + "_Block_" + item.BlockNeedUpload + "-" + item.allBlock + "." + item.TempFileName.Substring(item.TempFileName.Length - 6, 6);
            // The joined blocks are written here first and then moved to finalResultPath.
            string saveCompleteFile = CompleteBlockPath + "\\" + Path.GetFileName(item.TempFileName);

            string finalResultPath = item.cu.UserOutputPath + "\\" + item.sorceFileName;//输出通道路径

            // Substring(UserOutputPath.Length + 1) turns the built paths back into paths relative
            // to the output folder so IsInsideFolder can test them. If any of the three would
            // leave the folder, the entry fails.
            if (!IsInsideFolder(item.cu.UserOutputPath, item.sorceFileName)
                || !IsInsideFolder(item.cu.UserOutputPath, saveCompleteBlockfile.Substring(item.cu.UserOutputPath.Length + 1))
                || !IsInsideFolder(item.cu.UserOutputPath, saveCompleteFile.Substring(item.cu.UserOutputPath.Length + 1)))
            {
                mainview.modifiDowndataPros(item, " 下载失败 " + (item.BlockNeedUpload + 1) + "/" + item.allBlock);
                return false;
            }

            if (!Directory.Exists(CompleteBlockPath))
            {
                Directory.CreateDirectory(CompleteBlockPath);
            }


            if (!Directory.Exists(SaveFilePath))
            {
                Directory.CreateDirectory(SaveFilePath);
            }



            if (item.allBlock == 0 && item.BlockNeedUpload == 0)//创建0kb文件到目录,作用是：理论上，可以有0-kb文件，防止创建文件夹失败。给一个最近一次访问的标志。
            {
                // An existing file is moved to "old_H-M-S_name". If that move fails, the empty
                // file is created as "new_H-M-S_name" instead and the existing file stays as it
                // is. No guid is queued on this path.
                if (File.Exists(finalResultPath))
                {
                    FileInfo dirInfo = new FileInfo(finalResultPath);
                    string datestr = "_" + DateTime.Now.Hour + "-" + DateTime.Now.Minute + "-" + DateTime.Now.Second;
                    string oldPath = dirInfo.DirectoryName + "\\old" + datestr + "_" + dirInfo.Name;
                    try
                    {
                        dirInfo.MoveTo(oldPath);
                    }
                    catch
                    {
                        finalResultPath = dirInfo.DirectoryName + "\\new" + datestr + "_" + dirInfo.Name;
                    }
                }

                FileStream fs = File.Create(finalResultPath);
                fs.Dispose();
            }
            else
            {
                // A block file left from an earlier attempt is removed, so the block on disk for
                // this index always comes from this download.
                if (File.Exists(saveCompleteBlockfile))//如果文件存在，就清理
                {
                    File.Delete(saveCompleteBlockfile);
                }
                var DownLoadFileFromCos2 = new DownLoadFileFromCos2();

                // DownloadFile writes the gunzipped block to SaveFile and returns false when
                // reading or unzipping fails; a failed request itself throws out of this method.
                bool result = DownLoadFileFromCos2.DownloadFile(blobAddr, SaveFile, item.length);
                bool has_all_block = true;
                if (result)
                {
                    try
                    {
                        // If the move fails, the status shows a failure and the exception is
                        // rethrown to the caller.
                        File.Move(SaveFile, saveCompleteBlockfile);//只要获取时是相等了，就不需要下载了
                    }
                    catch
                    {
                        mainview.modifiDowndataPros(item, " 下载失败，无目录权限 " + (item.BlockNeedUpload + 1) + "/" + item.allBlock);
                        throw;
                    }
                    mainview.modifiDowndataPros(item, " 下载成功 " + (item.BlockNeedUpload + 1) + "/" + item.allBlock);
                    System.Threading.Thread.Sleep(200);

                    int allblock = item.allBlock;
                    // All block indexes 0..allBlock-1 are checked. Only the call that lands the
                    // last missing block goes on to assemble the file; earlier calls end with
                    // true.
                    for (int i = 0; i < allblock; i++)
                    {
                        if (!File.Exists(CompleteBlockPath + "\\" + fileName + "_Block_" + i + "-" + allblock + "." + item.TempFileName.Substring(item.TempFileName.Length - 6, 6)))
                        {
                            has_all_block = false;
                        }
                    }
                    if (has_all_block && allblock > 1)//如果是多块，就拼装
                    {
                        // Blocks are appended in index order through a 2 MB buffer, and each block
                        // file is deleted right after it is copied.
                        using (FileStream fs = new FileStream(saveCompleteFile, FileMode.Create))
                        {
                            fs.Seek(0, SeekOrigin.Begin);
                            byte[] file_content = new byte[1024 * 1024 * 2];
                            for (int i = 0; i < allblock; i++)
                            {
                                string PathString = CompleteBlockPath + "\\" + fileName + "_Block_" + i + "-" + allblock + "." + item.TempFileName.Substring(item.TempFileName.Length - 6, 6);
                                using (FileStream fs2 = new FileStream(PathString, FileMode.Open))
                                {
                                    int r = 0;
                                    r = fs2.Read(file_content, 0, file_content.Length);
                                    while (r > 0)
                                    {
                                        fs.Write(file_content, 0, r);
                                        r = fs2.Read(file_content, 0, r);
                                    }
                                }
                                File.Delete(PathString);
                            }
                        }

                        // As with the empty-file case, an existing final file is moved aside, or
                        // the target becomes "new_H-M-S_name" when the move fails.
                        if (File.Exists(finalResultPath))
                        {
                            FileInfo dirInfo = new FileInfo(finalResultPath);
                            string datestr = "_" + DateTime.Now.Hour + "-" + DateTime.Now.Minute + "-" + DateTime.Now.Second;
                            string oldPath = dirInfo.DirectoryName + "\\old" + datestr + "_" + dirInfo.Name;
                            try
                            {
                                dirInfo.MoveTo(oldPath);
                            }
                            catch
                            {
                                finalResultPath = dirInfo.DirectoryName + "\\new" + datestr + "_" + dirInfo.Name;
                            }
                        }
                        if (File.Exists(saveCompleteFile))
                        {
                            FileInfo dirInfo = new FileInfo(saveCompleteFile);
                            // The joined file takes the final name, and its guid is then queued
                            // for the report loop.
                            dirInfo.MoveTo(finalResultPath);
                        }
                        lock (allreally_download_file_guid)
                        {
                            allreally_download_file_guid.Add(item.guid);//返回下载成功标记
                        }
                    }
                    else if (allblock == 1)//如果只有一块，就直接把分块文件改名就行了
                    {
                        if (File.Exists(finalResultPath))
                        {
                            FileInfo dirInfo = new FileInfo(finalResultPath);
                            string datestr = "_" + DateTime.Now.Hour + "-" + DateTime.Now.Minute + "-" + DateTime.Now.Second;
                            string oldPath = dirInfo.DirectoryName + "\\old" + datestr + "_" + dirInfo.Name;
                            try
                            {
                                dirInfo.MoveTo(oldPath);
                            }
                            catch
                            {
                                finalResultPath = dirInfo.DirectoryName + "\\new" + datestr + "_" + dirInfo.Name;
                            }
                        }

                        // The block file itself is renamed to the final name; nothing is copied.
                        if (File.Exists(saveCompleteBlockfile))
                        {
                            FileInfo dirInfo = new FileInfo(saveCompleteBlockfile);
                            dirInfo.MoveTo(finalResultPath);
                        }
                        lock (allreally_download_file_guid)
                        {
                            allreally_download_file_guid.Add(item.guid);//返回下载成功标记
                        }
                    }
                }
                else
                {
                    // Waits 2 seconds before returning false.
                    mainview.modifiDowndataPros(item, " 下载失败 " + (item.BlockNeedUpload + 1) + "/" + item.allBlock);
                    System.Threading.Thread.Sleep(2000);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves base plus relative path with GetFullPath, which folds "." and "..", then checks
        /// case-insensitively that the result starts with the base plus a trailing backslash. The
        /// backslash keeps "D:\out2\x" from passing for base "D:\out". Example: base "D:\out" with
        /// "..\x" resolves to "D:\x", so the result is false. Paths that GetFullPath rejects also
        /// give false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string relativePath)
        {
            try
            {
                string root = Path.GetFullPath(baseFolder.TrimEnd('\\') + "\\");
                string full = Path.GetFullPath(baseFolder + "\\" + relativePath);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }


    }

}
