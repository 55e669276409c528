using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using DataTransfer;

namespace FarmServer
{
    /// <summary>
    /// Uploads (gzip blocks the client put in the COS stand-in, joined into the user's farm
    /// folder) and downloads (a job's output cut into gzip blocks and offered to the client).
    /// </summary>
    public partial class Server
    {
        private const long BlockSize = 18000000;

        private void TransferRoutes()
        {
            routes["CosUpload/ClientWriteUploadList_and_UploadTemp"] = WriteJobBlock;
            routes["CosUpload/ClientGetUploadList"] = c =>
            {
                List<UploadList> blocks;
                return Obj(c.State.ManualBlocks.TryGetValue(c["sorceFileName"] + "|" + c["md5"], out blocks) ? blocks : new List<UploadList>());
            };
            routes["CosUpload/ClientWriteUploadList"] = WriteManualBlock;
            routes["CosUpload/Get_CosfileCount_inJobList"] = c => Obj(Listed(c, j => true).Select(j => new CosfileCount_and_UserOutputPath
            {
                jobid = j.id,
                UserOutputPath = j.UserOutputPath,
                UserName = j.UserName,
                LastActiveTime = j.LastActiveTime,
                isDownloadPause = j.isDownloadPause,
                isJobPause = j.isPause,
                isDeleted = j.isDeleted
            }).ToList());
            routes["CosUpload/Get_CosfileInfo_inDownLoadList"] = OfferOutput;
            routes["CosUpload/Add_downloaded_mark"] = c =>
            {
                foreach (string guid in Read<List<string>>(c["allreally_download_file_guid"]))
                {
                    OutFile file;
                    if (c.State.OutputGuids.TryGetValue(guid, out file))
                    {
                        file.Downloaded = true;
                    }
                }
                return "ok";
            };
            routes["CosUpload/reDownload"] = c => Change(c, "id", j =>
            {
                foreach (OutFile file in Get(c.State.Outputs, j.id).Values)
                {
                    file.Downloaded = false;
                }
            });
        }

        /// <summary>
        /// Records a block of a job's file; with "uploadfile" (the file's last block) the file is
        /// joined into op&lt;jobid&gt;\&lt;serverPath&gt; and the job's upload progress answered.
        /// </summary>
        private string WriteJobBlock(Call c)
        {
            UploadList block = Read<UploadList>(c["info"]);
            JobInfo job = c.State.Job(block.jobid);
            if (job == null)
            {
                return Fail;
            }
            List<UploadList> blocks = Get(c.State.JobBlocks, job.id);
            if (block.allBlock > 0)
            {
                blocks.RemoveAll(b => b.sorceFileName == block.sorceFileName && b.BlockNeedUpload == block.BlockNeedUpload);
                blocks.Add(block);
            }
            string local = c.Form["uploadfile"];
            if (local == null)
            {
                return "ok";
            }
            OneFileUploaded entry = job.FileUploadedList.Values.FirstOrDefault(f => f.localPath == local);
            string target = entry == null ? null : c.State.Map("\\op" + job.id + "\\" + entry.serverPath + "\\" + LastName(local));
            if (target == null || !Join(blocks.Where(b => b.sorceFileName == local && b.allBlock == block.allBlock).ToList(), block.allBlock, target))
            {
                return Fail;
            }
            entry.IsUploadedToCos = true;
            int done = job.FileUploadedList.Values.Count(f => f.IsUploadedToCos);
            int all = job.FileUploadedList.Count;
            job.JobStatus_text = done == all ? "上传完毕" : "上传中 " + done + "/" + all;
            return job.JobStatus_text;
        }

        /// <summary>
        /// Records a block of a manual upload; once all its blocks are in, the file is joined into
        /// the user's \uploader folder.
        /// </summary>
        private string WriteManualBlock(Call c)
        {
            UploadList block = Read<UploadList>(c["info"]);
            string target = c.State.Child(c.State.Map("\\uploader"), LastName(block.sorceFileName));
            if (target == null)
            {
                return Fail;
            }
            string key = block.sorceFileName + "|" + block.md5;
            List<UploadList> blocks = Get(c.State.ManualBlocks, key);
            blocks.RemoveAll(b => b.BlockNeedUpload == block.BlockNeedUpload || b.allBlock != block.allBlock);
            blocks.Add(block);
            if (blocks.Count < block.allBlock)
            {
                return "ok";
            }
            if (!Join(blocks, block.allBlock, target))
            {
                return Fail;
            }
            c.State.ManualBlocks.Remove(key);
            return "ok";
        }

        /// <summary>
        /// Writes target from blocks 0..allBlock-1 (gzip bytes in the COS stand-in), un-gzipped
        /// and in block order; allBlock 0 gives an empty file.
        /// </summary>
        private bool Join(List<UploadList> blocks, int allBlock, string target)
        {
            blocks = blocks.OrderBy(b => b.BlockNeedUpload).ToList();
            if (allBlock > 0 && (blocks.Count != allBlock || blocks.Where((b, i) => b.BlockNeedUpload != i).Any()))
            {
                return false;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            string temp = target + ".joining";
            try
            {
                using (FileStream output = File.Create(temp))
                {
                    foreach (UploadList block in blocks.Take(allBlock))
                    {
                        using (GZipStream gzip = new GZipStream(new MemoryStream(cos.Read(block.BackGroundAddress)), CompressionMode.Decompress))
                        {
                            gzip.CopyTo(output);
                        }
                    }
                }
                File.Delete(target);
                File.Move(temp, target);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(DateTime.Now + " join " + target + ": " + e.Message);
                File.Delete(temp);
                return false;
            }
        }

        /// <summary>
        /// One DownloadList per block of each not yet downloaded file under output/&lt;jobid&gt;.
        /// A file's blocks are stored once per version (length and write time).
        /// </summary>
        private string OfferOutput(Call c)
        {
            JobInfo job = c.State.Job(c.Int("jobid"));
            if (job == null)
            {
                return Fail;
            }
            string folder = Path.Combine(data, "output", job.id.ToString());
            Dictionary<string, OutFile> known = Get(c.State.Outputs, job.id);
            HashSet<string> present = new HashSet<string>();
            List<DownloadList> offered = new List<DownloadList>();
            string[] paths = Directory.Exists(folder) ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories) : new string[0];
            foreach (string path in paths.OrderBy(p => p, StringComparer.Ordinal))
            {
                FileInfo info = new FileInfo(path);
                string relative = path.Substring(folder.Length + 1).Replace(Path.DirectorySeparatorChar, '\\');
                present.Add(relative);
                OutFile file;
                if (!known.TryGetValue(relative, out file) || file.Length != info.Length || file.WriteTicks != info.LastWriteTimeUtc.Ticks)
                {
                    if (file != null)
                    {
                        Forget(c.State, file);
                    }
                    known[relative] = file = Publish(c, job.id, relative, info);
                }
                if (!file.Downloaded)
                {
                    offered.AddRange(file.Blocks);
                }
            }
            foreach (string gone in known.Keys.Where(k => !present.Contains(k)).ToList())
            {
                Forget(c.State, known[gone]);
                known.Remove(gone);
            }
            return Obj(offered);
        }

        private OutFile Publish(Call c, int jobid, string relative, FileInfo info)
        {
            OutFile file = new OutFile { Length = info.Length, WriteTicks = info.LastWriteTimeUtc.Ticks };
            int allBlock = (int)((info.Length + BlockSize - 1) / BlockSize);
            string tag = (BitConverter.ToUInt32(Guid.NewGuid().ToByteArray(), 0) % 1000000).ToString("D6");
            using (BinaryReader input = new BinaryReader(info.OpenRead()))
            {
                for (int i = 0; i < Math.Max(allBlock, 1); i++)
                {
                    DownloadList block = new DownloadList
                    {
                        username = c.User,
                        jobid = jobid,
                        sorceFileName = relative,
                        BlockNeedUpload = i,
                        allBlock = allBlock,
                        length = info.Length,
                        guid = Guid.NewGuid().ToString(),
                        TempFileName = info.Name + ".temp." + tag,
                        BackGroundAddress = "",
                        // The client keeps only the newest of the entries that share a file name
                        // in one pass, so equal times would drop every block of the file; a
                        // millisecond per block lets it fetch them one pass after another.
                        uploadTime = info.LastWriteTime.AddMilliseconds(i),
                        downloadTimes = 0
                    };
                    if (allBlock > 0)
                    {
                        byte[] chunk = input.ReadBytes((int)Math.Min(BlockSize, info.Length - i * BlockSize));
                        block.BackGroundAddress = cos.Store(OutputKey(block), Gzip(chunk));
                    }
                    file.Blocks.Add(block);
                    c.State.OutputGuids[block.guid] = file;
                }
            }
            return file;
        }

        private void Forget(UserState state, OutFile file)
        {
            foreach (DownloadList block in file.Blocks)
            {
                state.OutputGuids.Remove(block.guid);
                if (block.allBlock > 0)
                {
                    cos.Delete(OutputKey(block));
                }
            }
        }

        private static string OutputKey(DownloadList block)
        {
            return "farm/output/" + block.jobid + "/" + block.guid;
        }

        private static byte[] Gzip(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (GZipStream gzip = new GZipStream(stream, CompressionMode.Compress))
                {
                    gzip.Write(bytes, 0, bytes.Length);
                }
                return stream.ToArray();
            }
        }
    }
}
