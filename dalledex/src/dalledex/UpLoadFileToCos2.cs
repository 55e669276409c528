/*
 * Uploads one local file to COS object storage as gzip-compressed blocks of 18,000,000 source
 * bytes and reports each stored block to the program's own server. UpLoad2 unpacks its parameter
 * object and hashes the file to name a temporary chunk file and a ".db" progress file beside the
 * source. It then cuts each block through GetFileData2, uploads the chunk with CosCloud and posts
 * a serialized UploadList record. The progress file lets a later call resume after the last
 * reported block, and blocks already in the passed upload list are skipped. Grid and label updates
 * are marshalled onto the main window's thread.
 */
using DataTransfer;
using Newtonsoft.Json.Linq;
using QCloud.CosApi.Api;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Windows;

namespace dalledex
{
    /// <summary>
    /// Holds no state of its own: everything the two static methods share comes in through the
    /// parameter object or lives in the temporary files beside the source file.
    /// </summary>
    class UpLoadFileToCos2
    {

        /// <summary>
        /// The argument must be an AddParams4, because the cast is outside any try block. Returns
        /// true when every block is stored and reported, or when an empty file is reported. Returns
        /// false on cancellation, a missing file, or a storage, server or I/O failure.
        /// </summary>
        public static bool UpLoad2(object data)
        {
            AddParams4 para = (AddParams4)data;

            OneFileUploaded uploadfile = para.file;
            HttpClient client = para.client;
            CancellationTokenSource cts = para.tokenSource;
            MainWindow main = para.mw;
            int appID_ = para.appId;
            string secretId_ = para.secretId;
            string secretKey_ = para.secretKey;
            List<UploadList> uls = para.uploadList;


            int jobid = uploadfile.jobid;


            // Counts source bytes per block; the chunk actually uploaded is the gzip-compressed
            // form of those bytes.
            long blockSize = 18000000L;
            int allBlock = 0;


            string username = main.UserName;
            try
            {
                // The file is moved onto its own path, and if that call throws, the method gives
                // up before hashing or uploading anything.
                System.IO.File.Move(uploadfile.localPath, uploadfile.localPath);
            }
            catch
            {
                return false;
            }


            // A missing file skips all of the work below and reaches the final return false.
            if (File.Exists(uploadfile.localPath))
            {
                FileInfo fileInfo = new FileInfo(uploadfile.localPath);
                if (fileInfo.Length > 0)
                {
                    // For example, a 40,000,000-byte file gives 40,000,000 / 18,000,000 = 2.22,
                    // rounded up to 3 blocks.
                    allBlock = (int)Math.Ceiling(fileInfo.Length * 1.0 / blockSize);

                }
                else if (fileInfo.Length == 0)
                {
                    //空白文件直接把地址交给客户端就行了
                    UploadList ul = new UploadList();
                    ul.allBlock = 0;
                    ul.BackGroundAddress = "";
                    ul.BlockNeedUpload = 0;

                    ul.sorceFileName = uploadfile.localPath;
                    ul.TempFileName = uploadfile.localPath;
                    ul.username = username;
                    ul.jobid = jobid;

                    // The record for an empty file carries zero blocks, an empty address and the
                    // source path as both file names, so the server gets the file without any
                    // storage upload.
                    string info = serializer.obj2Binary(ul);
                    List<KeyValuePair<string, string>> url_parameters = new List<KeyValuePair<string, string>>();
                    url_parameters.Add(new KeyValuePair<string, string>("info", info));
                    url_parameters.Add(new KeyValuePair<string, string>("uploadfile", uploadfile.localPath));
                    string str = HttpNetWork.post(client, connect_address.ClientWriteUploadList_and_UploadTemp, url_parameters);
                    if (str == "connect_fail")
                    {
                        return false;
                    }
                    else
                    {
                        // Only a reply containing "上传中" counts as success, and that reply text is
                        // what the job's grid row shows; any other reply that is not
                        // "connect_fail" also returns false.
                        if (str.Contains("上传中"))
                        {
                            // The job list belongs to the UI thread, which also rebuilds it.
                            main.Invoke(new Action(() =>
                            {
                                for (int j = 0; j < main.dataGridView1.Rows.Count; j++)
                                {
                                    if (main.dataGridView1.Rows[j].Cells["id"].Value.ToString() == jobid.ToString())
                                    {
                                        main.dataGridView1.Rows[j].Cells["jobStatus_txt"].Value = str;
                                    }
                                }
                            }));
                            return true;
                        }
                        return false;
                    }
                }

                byte[] hashOriginalFile = null;
                string String_md5 = null;
                try
                {
                    using (FileStream fstream = new FileStream(uploadfile.localPath,
                FileMode.Open, FileAccess.Read))
                    {
                        hashOriginalFile = System.Security.Cryptography.MD5.Create().ComputeHash(fstream);
                    }

                    // Each hash byte is appended as an unpadded decimal number, so bytes 12, 255,
                    // 7 become "122557".
                    StringBuilder sb = new StringBuilder();
                    foreach (byte b in hashOriginalFile)
                    {
                        sb.Append(b);
                    }
                    // Keeps the last six characters, so a digit string ending in "…4122557"
                    // becomes "122557".
                    String_md5 = sb.ToString().Remove(0, sb.ToString().Length - 6);
                }
                catch
                {
                    return false;
                }

                // Both names sit beside the source file: the first holds the current compressed
                // chunk, and the second holds "index/total" for the last block the server
                // accepted.
                string saveFilename0 = uploadfile.localPath + ".temp." + String_md5;
                string saveFilename_db = uploadfile.localPath + ".temp." + String_md5 + ".db";

                int BlockNeedUpload = 0;
                if (System.IO.File.Exists(saveFilename_db))
                {
                    try
                    {
                        String read_text = System.IO.File.ReadAllText(saveFilename_db);
                        // A stored "1/3" makes the upload start at block 2. If the file cannot be
                        // read or parsed, the start stays at 0 and the whole file is sent again;
                        // the stored total is never compared with allBlock.
                        BlockNeedUpload = Convert.ToInt32(read_text.Split('/')[0]) + 1;
                    }
                    catch
                    {

                    }
                }

                long offset = (long)0;
                // Stays at blockSize for every block except the last, which sets its own length
                // below.
                long length = blockSize;







                using (FileStream srm = new FileStream(uploadfile.localPath,
                    FileMode.Open, FileAccess.Read))
                {
                    // After the last block is stored and reported, the method returns from inside
                    // the loop; when the blocks left were all listed already, the loop ends here.
                    while (BlockNeedUpload < allBlock)
                    {
                        CancellationToken token = cts.Token;
                        if (token.IsCancellationRequested)
                        {
                            return false;
                        }

                        if (File.Exists(saveFilename0))
                        {
                            // GetFileData2 opens the chunk file in append mode, so a leftover
                            // chunk would otherwise be glued in front of the new one.
                            File.Delete(saveFilename0);
                        }
                        if (BlockNeedUpload + 1 < allBlock)
                        {
                            offset = BlockNeedUpload * blockSize;
                        }
                        else if (BlockNeedUpload + 1 == allBlock)
                        {
                            // In the 40,000,000-byte example, block 2 starts at offset 36,000,000
                            // and its length is 4,000,000.
                            offset = BlockNeedUpload * blockSize;
                            length = fileInfo.Length - offset;//最后一块 length指最后一块的大小
                        }

                        string sliceFilename = fileInfo.Name + ".temp." + String_md5 + "_Block_" + BlockNeedUpload + "-" + allBlock;
                        // Slashes in the culture-dependent short date become dashes so the date
                        // stays one path level. The OLE Automation timestamp is taken again on
                        // each pass of the outer loop, so a retried block goes to a new folder.
                        string upload_path_name =
                            "/uploader/" + DateTime.Now.Date.ToShortDateString().Replace(@"/", "-") + "/" + username + "/" + DateTime.Now.ToOADate() + "/"
                            + sliceFilename;
                        try
                        {
                            // A block already present in the passed list for this source path,
                            // block count and index is skipped without uploading it or touching
                            // the progress file.
                            if (uls.Where(u => u.sorceFileName == uploadfile.localPath).Where(u => u.allBlock == allBlock).Where(u => u.BlockNeedUpload == BlockNeedUpload).Count() > 0)
                            {
                                //skip current upload
                                BlockNeedUpload++;
                                continue;
                            }


                            // The int cast is safe here, because a length is never more than
                            // 18,000,000.
                            bool returnFlag = GetFileData2(srm, saveFilename0, offset, (int)length);
                            if (returnFlag)
                            {
                                string code_str = "";

                                // Left only by break (block stored, or an error code other than
                                // -177), by return, or by the continue after a successful remote
                                // delete.
                                while (true)
                                {
                                    String back = "";
                                    string bucket = "dralalor";
                                    // A new client is built for each attempt, using the
                                    // credentials from the parameter object.
                                    CosCloud cos = new CosCloud(appID_, secretId_, secretKey_, 120);
                                    // BeginInvoke queues the label update without waiting for the
                                    // UI thread.
                                    main.BeginInvoke(new Action(() => main.label60.Text = uploadfile.localPath));
                                    back = cos.UploadFile(bucket, upload_path_name, saveFilename0);

                                    JObject json = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(back);
                                    string code = json["code"].ToString();
                                    // Both "0" and "-4018" are treated as a stored block, and both
                                    // read data.access_url from the reply; if that field is
                                    // missing, the exception handler below returns false.
                                    if (code == "0" || code == "-4018")
                                    {
                                        UploadList ul = new UploadList();
                                        ul.allBlock = allBlock;
                                        ul.BackGroundAddress = json["data"]["access_url"].ToString();
                                        ul.BlockNeedUpload = BlockNeedUpload;

                                        ul.serverPath = uploadfile.serverPath;
                                        ul.sorceFileName = uploadfile.localPath;
                                        ul.TempFileName = saveFilename0;

                                        ul.username = username;

                                        ul.jobid = jobid;

                                        String str = serializer.obj2Binary(ul);

                                        List<KeyValuePair<string, string>> url_parameters = new List<KeyValuePair<string, string>>();
                                        url_parameters.Add(new KeyValuePair<string, string>("info", str));
                                        // Only the last block's post carries the "uploadfile"
                                        // source path, and the server's reply to it is a status
                                        // text instead of "ok".
                                        if ((BlockNeedUpload + 1) == allBlock)
                                        {
                                            url_parameters.Add(new KeyValuePair<string, string>("uploadfile", uploadfile.localPath));
                                            String post_info = HttpNetWork.post(client, connect_address.ClientWriteUploadList_and_UploadTemp, url_parameters);
                                            // Either status text is accepted, and the reply is
                                            // written into the job's grid row the same way as for
                                            // an empty file.
                                            if (post_info.Contains("上传中") || post_info.Contains("完毕"))
                                            {
                                                // Invoke blocks this worker until the matching rows,
                                                // found by comparing each row's "id" cell text with
                                                // jobid, are updated.
                                                main.Invoke(new Action(() =>
                                                {
                                                    for (int j = 0; j < main.dataGridView1.Rows.Count; j++)
                                                    {
                                                        if (main.dataGridView1.Rows[j].Cells["id"].Value.ToString() == jobid.ToString())
                                                        {
                                                            main.dataGridView1.Rows[j].Cells["jobStatus_txt"].Value = post_info;
                                                        }
                                                    }
                                                }));
                                            }
                                            else
                                            {
                                                main.BeginInvoke(new Action(() => main.logpad.Text = DateTime.Now.ToString() + "连接可能中断023"));
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            // Middle blocks need a reply containing "ok"; anything
                                            // else, including "connect_fail", is logged and ends
                                            // the upload.
                                            String warning = HttpNetWork.post(client, connect_address.ClientWriteUploadList_and_UploadTemp, url_parameters);
                                            if (!warning.Contains("ok"))
                                            {
                                                main.BeginInvoke(new Action(() => main.logpad.Text = DateTime.Now.ToString() + "连接可能中断013"));
                                                return false;
                                            }
                                        }


                                        if (System.IO.File.Exists(saveFilename_db))
                                        {
                                            System.IO.File.Delete(saveFilename_db);
                                        }
                                        // The progress file is rewritten only after the server
                                        // accepted the record, so a resume never skips a block the
                                        // server has not been told about.
                                        FileReadAndWrite.FileStreamWriteFile(BlockNeedUpload.ToString() + "/" + allBlock.ToString(), saveFilename_db, FileMode.Create);
                                        if ((BlockNeedUpload + 1) == allBlock)
                                        {
                                            // When the last block is finished, both temporary
                                            // files are removed, so a new call on the same file
                                            // starts from block 0.
                                            if (System.IO.File.Exists(saveFilename_db))
                                            {
                                                System.IO.File.Delete(saveFilename_db);
                                            }

                                            if (System.IO.File.Exists(saveFilename0))
                                            {
                                                System.IO.File.Delete(saveFilename0);
                                                return true;
                                            }
                                            else return true;
                                        }



                                        // Advancing the index before break lets the outer loop
                                        // move on to the next block.
                                        BlockNeedUpload++;
                                        if (System.IO.File.Exists(saveFilename0))
                                        {
                                            System.IO.File.Delete(saveFilename0);
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        if (code == "-177")
                                        {
                                            String back2 = "";
                                            // Deletes the object at the same path so that the
                                            // continue below uploads the same chunk to it again;
                                            // any delete reply other than "0" ends the upload.
                                            back2 = cos.DeleteFile(bucket, upload_path_name);
                                            JObject json2 = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(back2);
                                            string code2 = json2["code"].ToString();
                                            if (code2 == "0")// 如果已存在则删除(便于重传)
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        // The index is not advanced, so the outer loop checks
                                        // cancellation, cuts the same block again and uploads it
                                        // under a new timestamped path.
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // The chunk could not be cut or written, so trying the same block
                                // again at once would fail the same way.
                                return false;
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception, for example from JSON parsing, a missing field or the
                            // network, removes the current chunk and ends the upload.
                            if (System.IO.File.Exists(saveFilename0))
                            {
                                System.IO.File.Delete(saveFilename0);
                            }
                            return false;
                        }
                    }
                    // Reached when every remaining block was skipped because it was already in the
                    // upload list.
                    return true;
                }
            }
            // Only a file that no longer exists at this point ends here.
            return false;
        }

        /// <summary>
        /// Reads length bytes from startPosition, gzip-compresses them and appends the result to
        /// SaveFilename. Returns false if compression yields null or anything throws, so the caller
        /// can treat a chunk that could not be made like a failed block.
        /// </summary>
        public static bool GetFileData2(FileStream fileRead, string SaveFilename, long startPosition, int length)
        {
            try
            {
                byte[] b = new byte[length];
                fileRead.Seek(startPosition, SeekOrigin.Begin);
                // A single Read call fills the buffer. The caller keeps startPosition + length
                // within the file, because only the last block is shortened to the bytes that
                // remain.
                fileRead.Read(b, 0, length);


                byte[] bytes = Gzip.Compress(b);

                if (bytes != null)
                {
                    // Append mode means the caller must delete any earlier chunk first, as UpLoad2
                    // does before each block.
                    using (FileStream fileWrite = new FileStream(SaveFilename, System.IO.FileMode.Append))
                    {
                        fileWrite.Write(bytes, 0, bytes.Length);
                        fileWrite.Close();
                        fileWrite.Dispose();
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Seek, read, compression and write errors all come back as false; no exception
                // reaches the caller.
                return false;
            }
        }

    }
}
