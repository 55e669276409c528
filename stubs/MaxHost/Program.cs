// Plain stand-in host for 3ds Max / Maya, which can't be had here. Cmd.RunCmd starts it as the
// program path set in the settings dialog, with the arguments analysis_Loop gives 3ds Max
// (` -q -silent  -U MAXScript "<script>"`); the script is the last argument. It finds the scene
// and result paths where bin\max.ms (dalledexScene = @"...", dalledexResult = @"...") or
// bin\maya.mel ("// scene: ...", "// result: ...") hold them, reads the scene and writes the
// lines the real script would write (gb2312, CRLF). An unreadable scene gives a "#error ..."
// result and exit code 1.
//
// A scene for it is a text file (named .max for the 3ds Max page), one key=value a line; blank
// lines and lines starting with '#' are skipped, a key left out is left out of the result:
//   width=1920                    render width
//   height=1080                   render height
//   camera=Camera001              a camera (repeatable)
//   currentCamera=Camera001       the camera of the active view (Maya: the renderable camera)
//   map=D:\maps\wood.jpg          a map the scene uses (repeatable); relative to the scene's
//                                 folder unless rooted; a missing file is a lost map
//   vray=1                        V-Ray is the renderer (3ds Max)
//   gi=0                          V-Ray GI is off (default on)
//   irradmapMode=From file        V-Ray irradiance map mode, as the submit page names it
//   irradmapFile=D:\gi\a.vrmap    irradiance map file to load
//   secondary=LightCache          V-Ray secondary engine: LightCache, BruteForce, PhotonMap, None
//   lightcacheMode=From file      light cache mode
//   lightcacheFile=D:\gi\a.vrlmap light cache file to load
//   start=0                       first frame
//   end=100                       last frame
//   output=D:\out\frame.png       render output file
//   element=ZDepth|D:\out\z.png   a render element: name|output file (3ds Max, repeatable)
//   layer=masterLayer             a renderable render layer (Maya, repeatable)
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace MaxHost
{
    public static class Program
    {
        private static readonly Encoding Gb2312 = Encoding.GetEncoding("gb2312");

        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: MaxHost [-q -silent -U MAXScript] <script>");
                return 2;
            }
            string script;
            try
            {
                script = File.ReadAllText(Native(args[args.Length - 1]), Gb2312);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("cannot read script: " + e.Message);
                return 2;
            }

            bool maya = false;
            string scene = Find(script, "^dalledexScene = @\"(.*)\"");
            string result = Find(script, "^dalledexResult = @\"(.*)\"");
            if (scene == null && result == null)
            {
                maya = true;
                scene = Find(script, "^// scene: (.*)$");
                result = Find(script, "^// result: (.*)$");
            }
            if (scene == null || result == null)
            {
                Console.Error.WriteLine("the script holds no scene or result path");
                return 2;
            }

            List<string> lines = new List<string>();
            int code = 0;
            try
            {
                lines = Analyse(Native(scene), maya);
            }
            catch (Exception e)
            {
                lines.Clear();
                lines.Add("#error cannot open scene " + scene + ": " + e.Message);
                code = 1;
            }
            StringBuilder text = new StringBuilder();
            foreach (string line in lines)
            {
                text.Append(line).Append("\r\n");
            }
            try
            {
                File.WriteAllText(Native(result), text.ToString(), Gb2312);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("cannot write result: " + e.Message);
                return 2;
            }
            return code;
        }

        /// <summary>
        /// The result lines of bin\max.ms or bin\maya.mel for a stand-in scene, in their order.
        /// </summary>
        private static List<string> Analyse(string scenePath, bool maya)
        {
            Dictionary<string, List<string>> scene = Read(scenePath);
            string folder = Path.GetDirectoryName(Path.GetFullPath(scenePath));
            List<string> lines = new List<string>();

            Add(lines, "renderWidth=", One(scene, "width"));
            Add(lines, "renderHeight=", One(scene, "height"));
            Add(lines, "currentCamera=", One(scene, "currentCamera"));
            foreach (string camera in All(scene, "camera"))
            {
                lines.Add("camera=" + camera);
            }
            List<string> maps = new List<string>();
            foreach (string map in All(scene, "map"))
            {
                string full = Path.IsPathRooted(map) || map.Contains(":") ? map : Path.Combine(folder, map);
                if (!maps.Contains(full))
                {
                    maps.Add(full);
                    lines.Add("map=" + full + "|\\maps");
                }
            }

            if (!maya && IsOn(One(scene, "vray"), false))
            {
                lines.Add("use_vray");
                if (!IsOn(One(scene, "gi"), true))
                {
                    lines.Add("GI_off");
                }
                Add(lines, "adv_irradmap_mode====", One(scene, "irradmapMode"));
                Add(lines, "adv_irradmap_loadFileName====", One(scene, "irradmapFile"));
                Add(lines, "gi_secondary_type====", One(scene, "secondary"));
                Add(lines, "lightcache_mode====", One(scene, "lightcacheMode"));
                Add(lines, "lightcache_loadFileName====", One(scene, "lightcacheFile"));
            }

            string start = One(scene, "start");
            string end = One(scene, "end");
            Add(lines, "rendStart=", start == null ? null : start + "f");
            Add(lines, "rendEnd=", end == null ? null : end + "f");
            Add(lines, "rendOutputFilename====", One(scene, "output"));

            if (maya)
            {
                foreach (string layer in All(scene, "layer"))
                {
                    lines.Add("renderlayer=" + layer);
                }
            }
            else
            {
                foreach (string element in All(scene, "element"))
                {
                    int bar = element.IndexOf('|');
                    lines.Add("renderlayer=" + (bar < 0 ? element : element.Substring(bar + 1)));
                    lines.Add("renderlayename=" + (bar < 0 ? "" : element.Substring(0, bar)));
                }
            }
            return lines;
        }

        /// <summary>
        /// Reads a stand-in scene; a line that is not key=value means it is not one (e.g. a real
        /// .max file) and throws.
        /// </summary>
        private static Dictionary<string, List<string>> Read(string path)
        {
            Dictionary<string, List<string>> scene = new Dictionary<string, List<string>>();
            string[] lines = File.ReadAllLines(path, Gb2312);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line == "" || line.StartsWith("#"))
                {
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq <= 0)
                {
                    throw new InvalidDataException("line " + (i + 1) + " is not key=value");
                }
                string key = line.Substring(0, eq).Trim();
                if (!scene.ContainsKey(key))
                {
                    scene[key] = new List<string>();
                }
                scene[key].Add(line.Substring(eq + 1).Trim());
            }
            return scene;
        }

        private static string One(Dictionary<string, List<string>> scene, string key)
        {
            List<string> values;
            return scene.TryGetValue(key, out values) ? values[values.Count - 1] : null;
        }

        private static List<string> All(Dictionary<string, List<string>> scene, string key)
        {
            List<string> values;
            return scene.TryGetValue(key, out values) ? values : new List<string>();
        }

        private static void Add(List<string> lines, string key, string value)
        {
            if (value != null)
            {
                lines.Add(key + value);
            }
        }

        private static bool IsOn(string value, bool empty)
        {
            if (string.IsNullOrEmpty(value))
            {
                return empty;
            }
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase)
                || value.Equals("on", StringComparison.OrdinalIgnoreCase);
        }

        private static string Find(string script, string pattern)
        {
            Match m = Regex.Match(script, pattern, RegexOptions.Multiline);
            return m.Success ? m.Groups[1].Value.TrimEnd('\r').Trim() : null;
        }

        /// <summary>
        /// The client builds its paths with backslashes (CurrentDirectory + "\\bin\\..."); turn
        /// them into this system's separators.
        /// </summary>
        private static string Native(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }
    }
}
