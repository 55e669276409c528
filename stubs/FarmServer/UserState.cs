using System;
using System.Collections.Generic;
using System.IO;
using DataTransfer;

namespace FarmServer
{
    /// <summary>
    /// Everything the farm keeps for one user; requests of the user are served one at a time.
    /// </summary>
    internal class UserState
    {
        /// <summary>files/&lt;user&gt;, the user's farm root "\".</summary>
        public readonly string Root;
        public readonly Dictionary<int, JobInfo> Jobs = new Dictionary<int, JobInfo>();
        /// <summary>When the farm stored each job; the "days" filters use it too.</summary>
        public readonly Dictionary<int, DateTime> StoredAt = new Dictionary<int, DateTime>();
        public readonly HashSet<int> Reserved = new HashSet<int>();
        /// <summary>Blocks of a job's automatic upload, by job id.</summary>
        public readonly Dictionary<int, List<UploadList>> JobBlocks = new Dictionary<int, List<UploadList>>();
        /// <summary>Blocks of manual uploads not yet joined, by source file and md5 tag.</summary>
        public readonly Dictionary<string, List<UploadList>> ManualBlocks = new Dictionary<string, List<UploadList>>();
        public readonly List<user_mapData> Maps = new List<user_mapData>();
        public readonly List<UnZip> Zips = new List<UnZip>();
        /// <summary>Offered output files by job id, then by path relative to the output folder.</summary>
        public readonly Dictionary<int, Dictionary<string, OutFile>> Outputs = new Dictionary<int, Dictionary<string, OutFile>>();
        public readonly Dictionary<string, OutFile> OutputGuids = new Dictionary<string, OutFile>();

        public UserState(string root)
        {
            Root = Path.GetFullPath(root);
            Directory.CreateDirectory(Path.Combine(Root, "uploader"));
        }

        /// <summary>
        /// The user's job of that id; null when it is unknown or deleted.
        /// </summary>
        public JobInfo Job(int id)
        {
            JobInfo job;
            return Jobs.TryGetValue(id, out job) && !job.isDeleted ? job : null;
        }

        /// <summary>
        /// The later of the job's LastActiveTime and the time the farm stored it, so a job built
        /// with the client's default 1972 time still lists.
        /// </summary>
        public DateTime Active(JobInfo job)
        {
            DateTime stored;
            StoredAt.TryGetValue(job.id, out stored);
            return job.LastActiveTime > stored ? job.LastActiveTime : stored;
        }

        /// <summary>
        /// Maps a client farm path ("\", "\a\b") to its folder under Root; null when a part of it
        /// is not a plain name (such as "..").
        /// </summary>
        public string Map(string farmPath)
        {
            string path = Root;
            foreach (string part in (farmPath ?? "").Split('\\', '/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                if (!PlainName(part))
                {
                    return null;
                }
                path = Path.Combine(path, part);
            }
            return path;
        }

        /// <summary>
        /// The entry name inside a mapped folder; null when either is refused.
        /// </summary>
        public string Child(string folder, string name)
        {
            return folder == null || !PlainName(name) ? null : Path.Combine(folder, name);
        }

        /// <summary>
        /// A folder under Root in client form: "\" or "\a\b".
        /// </summary>
        public string ClientForm(string path)
        {
            string relative = Path.GetFullPath(path).Substring(Root.Length).Trim(Path.DirectorySeparatorChar);
            return "\\" + relative.Replace(Path.DirectorySeparatorChar, '\\');
        }

        public static bool PlainName(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && name != "." && name != ".."
                && name.IndexOfAny(new[] { '\\', '/', '\0' }) < 0 && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }

    /// <summary>
    /// One version (length and write time) of a job's output file, cut into offered blocks.
    /// </summary>
    internal class OutFile
    {
        public long Length;
        public long WriteTicks;
        public bool Downloaded;
        public List<DownloadList> Blocks = new List<DownloadList>();
    }
}
