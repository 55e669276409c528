/*
 * Uploads one local file to object storage through CosCloud, split into blocks of up to 18,000,000
 * bytes that are each gzip-compressed into a temp file beside the source. UpLoad hashes the file,
 * asks the server which blocks it already holds for that path and hash, and builds one UploadList
 * per block, with temp1 true for each block still to send. Each pass then runs three workers over
 * a shared queue of pending blocks. Each worker calls UpLoad_sub, which builds the compressed
 * slice through GetFileData, sends it, and writes the stored block's record back to the server.
 * Progress and failures are shown through MainWindow, and the file leaves the upload list once
 * every block is stored.
 */
using System;
using System.Threading;
using Microsoft.VisualBasic;
using System.Web;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using DataTransfer;
using QCloud.CosApi.Api;

using Newtonsoft.Json;
namespace dalledex
{
    internal class UpLoadFileToCos
    
    
    {
        /// <summary>
        /// Static, so one lock is shared by every thread and every file being uploaded; GetFileData
        /// holds it as a write lock, letting only one block at a time be read, compressed and
        /// written.
        /// </summary>
        static ReaderWriterLockSlim LogWriteLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Takes an AddParams3 boxed as object, and the cast throws for any other type. Returns
        /// true once every block is stored or an empty file is recorded. Returns false for an
        /// unreadable or missing file, a network failure on the stored-block query, or cancellation
        /// of the caller's token.
        /// </summary>
        public static bool UpLoad(object data)
        {
            AddParams3 addParams = (AddParams3)data;
            string uploadfile = addParams.file;
            HttpClient client = addParams.client;
            CancellationTokenSource tokenSourceUP = addParams.tokenSource;
            MainWindow mw = addParams.mw;
            int APP_ID = addParams.appId;
            string SECRET_ID = addParams.secretId;
            string SECRET_KEY = addParams.secretKey;
            int jobid =addParams.jobid;

            // allownullTask is the wait in milliseconds for each worker on each pass: 100,000 ms,
            // or 100 s.
            long blockLength = 18000000;
            int allownullTask = 100000;
            int allBlock = 0;
            string username = mw.UserName;
            try
            {
                // Moves the file onto its own path; any exception raised here is shown as an
                // unreadable file on the file's row and ends the upload with false.
                File.Move(uploadfile, uploadfile);
            }
            catch (Exception e)
            {
                mw.modifiUpdataPros(uploadfile, "无法读取，请用管理员权限打开客户端");
                return false;
            }
            mw.modifiUpdataPros(uploadfile, " 正在上传");
            // A file that no longer exists falls through to the final return false.
            if (File.Exists(uploadfile))
            {
                FileInfo fileinfo = new FileInfo(uploadfile);
                if (fileinfo.Length > 0)
                {
                    // Rounds up, so a 40,000,000-byte file gives ceil(2.22) = 3 blocks, the last
                    // one partial.
                    allBlock = (int)Math.Ceiling((double)fileinfo.Length / (double)blockLength);
                }
                else if (fileinfo.Length == 0)
                {

                    // An empty file gets no blocks: one record with allBlock 0, and the source
                    // path as its temp name, is written to the server, and the file leaves the
                    // upload list without any storage upload.
                    UploadList ulList_newfile = new UploadList();

                    ulList_newfile.allBlock = 0;
                    ulList_newfile.BackGroundAddress = "";
                    ulList_newfile.BlockNeedUpload = 0;
                    ulList_newfile.sorceFileName = uploadfile;

                    ulList_newfile.TempFileName = uploadfile;
                    ulList_newfile.username = username;
                    ulList_newfile.jobid = jobid;


                    // The record is serialized through serializer.obj2Binary and posted as the
                    // info field; any reply other than ok is shown in the log pad and the upload
                    // returns false.
                    string ulList_new_string1 = serializer.obj2Binary(ulList_newfile);
                    var postdata1 = new List<KeyValuePair<string, string>>();
                    postdata1.Add(new KeyValuePair<string, string>("info", ulList_new_string1));
                    string result = HttpNetWork.post(client, connect_address.ClientWriteUploadList, postdata1);
                    if (result != "ok")
                    {
                        mw.BeginInvoke(new Action(() => mw.logpad.Text = DateTime.Now.ToString() + "连接可能中断011"));
                        return false;
                    }
                    mw.deleteFileFromUploadList(uploadfile);
                    return true;


                }
                // The hash goes to the server with the path when asking for stored blocks, and it
                // is built into every block's temp and remote name.
                MD5 md5 = MD5.Create();
                byte[] bs = null;
                string md5full = null;
                try
                {
                    using (FileStream fs = new FileStream(uploadfile, FileMode.Open, FileAccess.Read))
                    {
                        bs = md5.ComputeHash(fs);
                    }
                    StringBuilder sb = new StringBuilder();
                    foreach (byte b in bs)
                    {
                        sb.Append(b.ToString());
                    }
                    // Each byte is appended in decimal with no padding, and only the last 6
                    // characters are kept, so a string ending in ...1872439 yields 872439. A
                    // 16-byte MD5 always gives at least 16 characters, so the Remove count is
                    // never negative.
                    md5full = sb.ToString().Remove(0, sb.ToString().Length - 6);

                }
                catch
                {
                    mw.modifiUpdataPros(uploadfile, "无法读取，请用管理员权限打开客户端");
                    return false;
                }

                var postdata = new List<KeyValuePair<string, string>>();
                postdata.Add(new KeyValuePair<string, string>("sorceFileName", uploadfile));
                postdata.Add(new KeyValuePair<string, string>("md5", md5full));
                // The reply is the server's stored-block records for this path and hash.
                string stored_blocks = HttpNetWork.post(client, connect_address.ClientGetUploadList, postdata);

                // Only the literal connect_fail is treated as a network error here; any other
                // reply goes to the deserializer as the list of stored blocks.
                if (stored_blocks == "connect_fail")
                {
                    mw.modifiUpdataPros(uploadfile, " 正在上传..网络连接错误");
                    return false;

                }
                List<UploadList>  ulList = new List<UploadList>();

                DeSerialize.Binary2string(stored_blocks, ref ulList);
                int blockNeedUpload = 0;

                List<UploadList> ulList_new = new List<UploadList>();
                BlockingCollection<UploadList> NeedUploadList = null;
                 // ulList_new is indexed by block number, so it is first filled with placeholders
                 // for the next loop to fill in or replace.
                 for (int i = 0; i < allBlock; i++)
                {
                  
                    ulList_new.Add(new UploadList());
                }
                for (int i = 0; i < allBlock; i++)
                {

                    // A block counts as already stored when any returned record carries its
                    // number; such blocks get temp1 false and are never sent. blockNeedUpload is
                    // incremented once per iteration, so it always equals i.
                    if (ulList.Where(u => u.BlockNeedUpload == i).Count() == 0)
                    {
                        ulList_new[i].temp1 = true;
                        ulList_new[i].TempFileName = uploadfile + ".temp." + md5full + "_Block_" + blockNeedUpload + "-" + allBlock;
                        ulList_new[i].sorceFileName = uploadfile;
                        string newFileName = fileinfo.Name + ".temp." + md5full + "_Block_" + blockNeedUpload + "-" + allBlock;
                        // The remote path starts with today's short date, with slashes changed to
                        // dashes so the date forms a single path level. Then come the user name
                        // and the current OLE Automation date, taken per block, so blocks of one
                        // file can land in different folders.
                        string cosUploadPath = "/uploader/" + DateTime.Now.Date.ToShortDateString().Replace("/", "-") + "/" + username + "/" + DateTime.Now.ToOADate() + "/" + newFileName;

                        ulList_new[i].cosUploadPath = cosUploadPath;
                        ulList_new[i].allBlock = allBlock;
                        ulList_new[i].username = username;
                        ulList_new[i].BlockNeedUpload = blockNeedUpload;
                        ulList_new[i].md5 = md5full;
                        long lastpart = 0, currentblocklength = blockLength;
                        // Only the final block's length is cut to what remains. For a
                        // 40,000,000-byte file, block 2 starts at 36,000,000 and is 4,000,000
                        // bytes long, while blocks 0 and 1 keep the full 18,000,000.
                        if ((blockNeedUpload + 1) < allBlock)
                            lastpart = (long)(blockNeedUpload) * blockLength;
                        else if ((blockNeedUpload + 1) == allBlock)
                        {
                            lastpart = (long)(blockNeedUpload) * blockLength;
                            currentblocklength = fileinfo.Length - lastpart;
                        }

                        ulList_new[i].startPosition = lastpart;
                        ulList_new[i].length = currentblocklength;
                        ulList_new[i].jobid = jobid;


                    }
                    else
                    {
                        ulList_new[i] = new UploadList();
                        ulList_new[i].temp1 = false;

                    }

                    blockNeedUpload++;

                }

                while (true)//有一个没有上传，继续上传
                {

                    // A fresh queue is built on each pass because CompleteAdding bars further
                    // adds; once it is called, the consuming loops end when the queue is empty
                    // instead of blocking.
                    NeedUploadList = new BlockingCollection<UploadList>(); //blockingcollection队列，读取需要上传文件，从ulList_new读取
                    foreach (UploadList newfile in ulList_new)
                    {

                        if (newfile.temp1)
                        NeedUploadList.Add(newfile);
                    }
                    NeedUploadList.CompleteAdding();
                   

                    int UploadCountAfter = ulList_new.Where(u => u.temp1 == false).Count();
                    // Percent done counts stored blocks, so with 1 of 3 stored, ceil(33.3) shows
                    // 34%.
                    double percent = Math.Ceiling((double)(UploadCountAfter) * 1.0 / allBlock * 100);
                    mw.modifiUpdataPros(uploadfile, " 正在上传:" + percent + "%");


                                CancellationTokenSource tokenSourceUP1 = new CancellationTokenSource();
                                CancellationToken tokenUP1 = tokenSourceUP1.Token;
                                // All three workers take from the same queue, so on each pass a
                                // pending block is sent by at most one of them. A success sets
                                // temp1 false on the matching entry in ulList_new, which the
                                // end-of-pass check reads. Exceptions from a block are swallowed,
                                // leaving it pending for the next pass.
                                Task tUP = Task.Factory.StartNew(() =>
                                {
                                    foreach (UploadList newfile in NeedUploadList.GetConsumingEnumerable())
                                    {
                                        try
                                        {
                                            int UploadCountAfter2 = ulList_new.Count(u => u.temp1 == false);
                                            double percent2 = Math.Ceiling((double)(UploadCountAfter2) * 1.0 / allBlock * 100);
                                            mw.modifiUpdataPros(uploadfile, " 正在上传:" + percent2 + "%");
                                            UpLoadFileToCos up = new UpLoadFileToCos();
                                            bool isuploadok = up.UpLoad_sub(newfile, mw, APP_ID, SECRET_ID, SECRET_KEY);
                                            if (isuploadok)

                                                ulList_new.Find(u => u.BlockNeedUpload == newfile.BlockNeedUpload).temp1 = false;
                                        }
                                        catch { }
                                        GC.Collect();
                                        // The caller's token and this worker's timed-out wait are
                                        // checked after each block, so either stops a worker only
                                        // between blocks.
                                        if (tokenSourceUP.Token.IsCancellationRequested == true || tokenUP1.IsCancellationRequested)
                                            return;
                                    }
                                }, tokenUP1);
                                CancellationTokenSource tokenSourceUP2 = new CancellationTokenSource();
                                CancellationToken tokenUP2 = tokenSourceUP2.Token;
                                Task tUP1 = Task.Factory.StartNew(() =>
                                {
                                    foreach (UploadList newfile in NeedUploadList.GetConsumingEnumerable())
                                    {
                                        try
                                        {
                                            int UploadCountAfter1 = ulList_new.Count(u => u.temp1 == false);
                                            double percent1 = Math.Ceiling((double)(UploadCountAfter1) * 1.0 / allBlock * 100);
                                            mw.modifiUpdataPros(uploadfile, " 正在上传:" + percent1 + "%");
                                            UpLoadFileToCos up = new UpLoadFileToCos();
                                            bool result1 = up.UpLoad_sub(newfile, mw, APP_ID, SECRET_ID, SECRET_KEY);
                                            if (result1)
                                                ulList_new.Find(u => u.BlockNeedUpload == newfile.BlockNeedUpload).temp1 = false;
                                        }
                                        catch { }
                                        GC.Collect();
                                        if (tokenSourceUP.Token.IsCancellationRequested == true || tokenUP2.IsCancellationRequested)
                                            return;

                                    }
                                }, tokenUP2);

                                CancellationTokenSource tokenSourceUP3 = new CancellationTokenSource();
                                CancellationToken tokenUP3 = tokenSourceUP3.Token;
                                Task tUP2 = Task.Factory.StartNew(() =>
                                {
                                    foreach (UploadList newfile in NeedUploadList.GetConsumingEnumerable())
                                    {
                                        try
                                        {
                                            UpLoadFileToCos up = new UpLoadFileToCos();
                                            int UploadCountAfter3 = ulList_new.Count(u => u.temp1 == false);
                                            double percent3 = Math.Ceiling((double)(UploadCountAfter3) * 1.0 / allBlock * 100);
                                            mw.modifiUpdataPros(uploadfile, " 正在上传:" + percent3 + "%");
                                            bool result1 = up.UpLoad_sub(newfile, mw, APP_ID, SECRET_ID, SECRET_KEY);
                                            if (result1)

                                                ulList_new.Find(u => u.BlockNeedUpload == newfile.BlockNeedUpload).temp1 = false;
                                        }
                                        catch { }
                                        GC.Collect();
                                        if (tokenSourceUP.Token.IsCancellationRequested == true || tokenUP3.IsCancellationRequested)
                                            return;

                                    }
                                }, tokenUP3);

                                // A timed-out wait cancels its worker's token, which the worker
                                // sees after its current block; the pass then sends what is left.
                                if (!tUP.Wait(allownullTask, tokenSourceUP1.Token))
                                {
                                    tokenSourceUP1.Cancel();
                                    mw.BeginInvoke(new Action(() => mw.logpad.Text = DateTime.Now + "手动上传线程1超时"));
                                }
                                if (!tUP1.Wait(allownullTask, tokenSourceUP2.Token))
                                {
                                    tokenSourceUP2.Cancel();
                                    mw.BeginInvoke(new Action(() => mw.logpad.Text = DateTime.Now + "手动上传线程2超时"));
                                }
                                if (!tUP2.Wait(allownullTask, tokenSourceUP3.Token))
                                {
                                    tokenSourceUP3.Cancel();
                                    mw.BeginInvoke(new Action(() => mw.logpad.Text = DateTime.Now + "手动上传线程3超时"));
                                }


                                // WaitAll then blocks with no time limit, because a cancelled
                                // worker still finishes the block it is sending; a token passed to
                                // StartNew only stops a task that has not yet started.
                                Task.WaitAll(tUP, tUP1, tUP2);
                                // The caller's token is checked only after all workers stop, so
                                // cancellation returns false after the blocks already in progress
                                // finish.
                                if (tokenSourceUP.Token.IsCancellationRequested==true)
                                    return false;


                    // Any block still with temp1 true starts another pass. There is no pass limit,
                    // so a block that keeps failing is retried until it succeeds or the caller
                    // cancels.
                    bool allUploaded = true;
                    for (int i = 0; i < allBlock; i++)
                    {
                        if (ulList_new[i].temp1 == true)
                        {
                            allUploaded = false;
                            break;
                        }
                    }
                    if (allUploaded)
                        break;
                }
                // Reached only when every block is stored.
                mw.deleteFileFromUploadList(uploadfile);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends one block: rebuilds its compressed temp file, uploads it, and on a success code
        /// writes the updated record to the server. Returns true only when both the storage upload
        /// and the server write succeed. fileName keeps the block's own temp path, because
        /// ul.TempFileName is rewritten before the record is sent.
        /// </summary>
        public bool UpLoad_sub(UploadList ul, MainWindow mw, int APP_ID, string SECRET_ID, string SECRET_KEY)
        {

            string fileName = ul.TempFileName;
            try
            {
                // GetFileData appends, so a temp file left from an earlier attempt is deleted
                // first, keeping the block from holding two copies.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                // The cast to int fits because a block is at most 18,000,000 bytes.
                bool result = GetFileData(ul.sorceFileName, ul.TempFileName, ul.startPosition, (int)ul.length);

                do
                {

                    string result1 = "";
                    string bucketName = "dralalor";
                    // A new CosCloud is built on each attempt, including the retry after code
                    // -177.
                    CosCloud cos = new CosCloud(APP_ID, SECRET_ID, SECRET_KEY, 2 * 60);
                    result1 = cos.UploadFile(bucketName, ul.cosUploadPath, ul.TempFileName);

                    JObject UploadFileReturn1 = (JObject)JsonConvert.DeserializeObject(result1);
                    string returnCode = UploadFileReturn1["code"].ToString();
                    // Codes 0 and -4018 both count as a stored block, and the access_url from the
                    // response becomes the block's BackGroundAddress.
                    if (returnCode == "0" || returnCode == "-4018")
                    {
                        ul.BackGroundAddress = UploadFileReturn1["data"]["access_url"].ToString();
                        // The record sent to the server carries the source path plus .temp. and
                        // the hash, without the block suffix, so every stored block of one file
                        // reports the same temp name.
                        ul.TempFileName = ul.sorceFileName+".temp."+ul.md5;
                        string ulList_new_string = serializer.obj2Binary(ul);
                        var postdata1 = new List<KeyValuePair<string, string>>();
                        postdata1.Add(new KeyValuePair<string, string>("info", ulList_new_string));
                        // This write goes through the static MainWindow.client, not the HttpClient
                        // passed to UpLoad.
                        string writeResult = HttpNetWork.post(MainWindow.client, connect_address.ClientWriteUploadList, postdata1);
                        if (writeResult != "ok")
                        {
                            mw.BeginInvoke(new Action(() => mw.logpad.Text = DateTime.Now.ToString() + "连接可能中断012"));
                            // The block is sent again on a later pass, from its own temp file.
                            ul.TempFileName = fileName;
                            return false;
                        }
                        if (File.Exists(fileName))
                        {
                            File.Delete(fileName);
                        }
                        return true;
                    }
                    else if (returnCode == "-177")
                    {
                        // On -177 the object at this path is deleted and the upload repeated;
                        // continue in a do-while(true) jumps straight back to the upload, and a
                        // failed delete returns false.
                        string result12 = cos.DeleteFile(bucketName, ul.cosUploadPath);

                        JObject UploadFileReturn12 = (JObject)JsonConvert.DeserializeObject(result12);
                        string returnCode1 = UploadFileReturn12["code"].ToString();

                        if (returnCode1 == "0")
                            continue;//再一次上传
                        else
                            return false;
                    }
                    else
                        return false;
                } while (true);

            }
            catch (Exception err)
            {

                // Any exception, including a response that lacks code or data, deletes the temp
                // file and returns false, so the block stays pending.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                return false;
            }
        }


        /// <summary>
        /// Reads length bytes of uploadfile from startPosition, compresses them through
        /// Gzip.Compress and appends the result to SaveFilename. Returns true only when compression
        /// returns data; any exception is swallowed and yields false.
        /// </summary>
        public static bool GetFileData(string uploadfile,string SaveFilename, long startPosition,int length)
        {
            try
            {
                using (FileStream fs = new FileStream(uploadfile, System.IO.FileMode.Open, FileAccess.Read))
                {
                    // The lock is taken only after the source opens, so it is not held if opening
                    // throws; the finally checks IsWriteLockHeld for that case before releasing.
                    LogWriteLock.EnterWriteLock();
                    // The whole block is buffered in memory, up to 18,000,000 bytes, alongside its
                    // compressed copy.
                    byte[] sourcebytes = new byte[length];
                    fs.Seek(startPosition, System.IO.SeekOrigin.Begin);
                    fs.Read(sourcebytes, 0, length); //从当前流中将指定字节数的数据读入字节数组中
                    byte[] compressbytes = Gzip.Compress(sourcebytes);
                    if (compressbytes != null)
                    {
                        using (FileStream fsr = new FileStream(SaveFilename, System.IO.FileMode.Append))
                        {
                            fsr.Write(compressbytes, 0, compressbytes.Length);
                            fsr.Close();
                            fsr.Dispose();
                        }
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch
            {}
            finally
            {
                if (LogWriteLock.IsWriteLockHeld)
                    LogWriteLock.ExitWriteLock();
            }
                return false;
        }
      
    }
}
