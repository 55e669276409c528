using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using DataTransfer;

namespace FarmServer
{
    /// <summary>
    /// The user's farm files under files/&lt;user&gt;, drive maps and unzip requests.
    /// </summary>
    public partial class Server
    {
        private void FileRoutes()
        {
            routes["File2/GetFilelist"] = ListFolder;
            routes["File2/RenameFilelist"] = c =>
            {
                string folder = c.State.Map(c["user_current_path"]);
                return MoveEntry(c.State.Child(folder, c["need_rename_file"]), c.State.Child(folder, c["user_modify_paths"])) ? "ok" : Fail;
            };
            routes["File2/CreateForderlist"] = c =>
            {
                string folder = c.State.Child(c.State.Map(c["user_current_path"]), c["user_modify_paths"]);
                if (folder == null || !Directory.Exists(Path.GetDirectoryName(folder)) || Directory.Exists(folder) || File.Exists(folder))
                {
                    return Fail;
                }
                Directory.CreateDirectory(folder);
                return "ok";
            };
            routes["File2/RemoveFilelist"] = c =>
            {
                string folder = c.State.Map(c["user_current_path"]);
                bool ok = true;
                foreach (string name in Names(c))
                {
                    string path = c.State.Child(folder, name);
                    if (path != null && Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                    else if (path != null && File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    else
                    {
                        ok = false;
                    }
                }
                return ok && Names(c).Length > 0 ? "ok" : Fail;
            };
            routes["File2/MoveFilelist2"] = c =>
            {
                string from = c.State.Map(c["user_modify_root"]), to = c.State.Map(c["user_current_path"]);
                bool ok = to != null && Directory.Exists(to) && Names(c).Length > 0;
                foreach (string name in Names(c))
                {
                    ok = MoveEntry(c.State.Child(from, name), c.State.Child(to, name)) && ok;
                }
                return ok ? "ok" : Fail;
            };
            routes["File2/Get_Driver"] = c => Obj(c.State.Maps);
            routes["File2/Add_Driver"] = AddDriver;
            routes["File2/AddZipList"] = c =>
            {
                string zip = c.State.Map(c["FilePath"]);
                if (zip == null || zip == c.State.Root || !zip.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                {
                    return Fail;
                }
                c.State.Zips.Add(new UnZip
                {
                    FilePath = c.State.ClientForm(zip),
                    LastRequestTime = DateTime.Now,
                    UserName = c.User,
                    id = NextId(),
                    status = Unpack(zip) ? "解压完成" : "解压失败"
                });
                return "ok";
            };
            routes["File2/GetZipList"] = c => Obj(c.State.Zips);
            routes["File2/RemoveZipList"] = c => c.State.Zips.RemoveAll(z => z.id == c.Int("id")) > 0 ? "ok" : Fail;
        }

        private static string[] Names(Call c)
        {
            return c["user_modify_paths"].Split(new[] { "$$$" }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// fileData of the folder user_query_path (its parent with needparent "true"): folders
        /// first, then files, each by name.
        /// </summary>
        private string ListFolder(Call c)
        {
            string folder = c.State.Map(c["user_query_path"]);
            if (folder != null && c["needparent"] == "true" && folder != c.State.Root)
            {
                folder = Path.GetDirectoryName(folder);
            }
            if (folder == null || !Directory.Exists(folder))
            {
                return Fail;
            }
            DirectoryInfo info = new DirectoryInfo(folder);
            List<myFileinfo> entries = info.GetDirectories().OrderBy(d => d.Name, StringComparer.Ordinal)
                .Select(d => new myFileinfo { isFile = false, name = d.Name, lastWriteTime = d.LastWriteTime }).ToList();
            entries.AddRange(info.GetFiles().OrderBy(f => f.Name, StringComparer.Ordinal)
                .Select(f => new myFileinfo { isFile = true, name = f.Name, Length = f.Length, lastWriteTime = f.LastWriteTime }));
            return Obj(new fileData { fi = entries, mapinfo = c.State.Maps, root = c.State.ClientForm(folder) });
        }

        /// <summary>
        /// Moves a file or folder to a free path that is not inside itself.
        /// </summary>
        private static bool MoveEntry(string from, string to)
        {
            if (from == null || to == null || File.Exists(to) || Directory.Exists(to)
                || (to + Path.DirectorySeparatorChar).StartsWith(from + Path.DirectorySeparatorChar))
            {
                return false;
            }
            if (Directory.Exists(from))
            {
                Directory.Move(from, to);
                return true;
            }
            if (File.Exists(from))
            {
                File.Move(from, to);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps the farm folder user_root to the drive letter Driver ("X:"); a letter maps one
        /// folder, so a used letter moves to the new folder.
        /// </summary>
        private string AddDriver(Call c)
        {
            string letter = c["Driver"].Trim().ToUpperInvariant();
            string folder = c.State.Map(c["user_root"]);
            if (!Regex.IsMatch(letter, "^[A-Z]:?$") || folder == null || !Directory.Exists(folder))
            {
                return Fail;
            }
            letter = letter.Substring(0, 1) + ":";
            c.State.Maps.RemoveAll(m => m.Driver == letter);
            c.State.Maps.Add(new user_mapData { id = NextId().ToString(), username = c.User, user_root = c.State.ClientForm(folder), Driver = letter });
            return "ok";
        }

        /// <summary>
        /// Unpacks the zip into the folder holding it, overwriting; false when it can't be read or
        /// an entry would land outside that folder.
        /// </summary>
        private static bool Unpack(string zip)
        {
            try
            {
                string folder = Path.GetDirectoryName(zip) + Path.DirectorySeparatorChar;
                using (ZipArchive archive = ZipFile.OpenRead(zip))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string name = entry.FullName.Replace('\\', '/');
                        string path = Path.GetFullPath(Path.Combine(folder, name));
                        if (!(path + Path.DirectorySeparatorChar).StartsWith(folder))
                        {
                            return false;
                        }
                        if (name.EndsWith("/"))
                        {
                            Directory.CreateDirectory(path);
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        entry.ExtractToFile(path, true);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
