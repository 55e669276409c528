using System;
using System.Collections.Generic;

namespace RenderControlServer
{
    /// <summary>
    /// Reads the result file that bin\max.ms and bin\maya.mel write, one "key=value" a line:
    /// renderWidth=, renderHeight=, currentCamera=, camera= (one a camera), map=&lt;local path&gt;|&lt;farm
    /// folder&gt; (one a map), rendStart=&lt;n&gt;f, rendEnd=&lt;n&gt;f, renderlayer= (Maya: one a layer).
    /// MainWindow.re_analysis_map reads the V-Ray, frame and output lines of the same text itself.
    /// A line starting with "#error" tells the scene could not be analysed.
    /// </summary>
    public class AnalysisProcess
    {
        public static MaxProperty Analysis_Max_Maps(string text)
        {
            MaxProperty result = new MaxProperty();
            foreach (string line in Lines(text))
            {
                Common(line, result);
            }
            return result;
        }

        public static MayaProperty Analysis_Maya_Maps(string text)
        {
            MayaProperty result = new MayaProperty();
            foreach (string line in Lines(text))
            {
                string value;
                if (Common(line, result))
                {
                    continue;
                }
                if (Value(line, "rendStart=", out value))
                {
                    result.startFrame = value.TrimEnd('f');
                }
                else if (Value(line, "rendEnd=", out value))
                {
                    result.endFrame = value.TrimEnd('f');
                }
                else if (Value(line, "renderlayer=", out value))
                {
                    result.RenderLayers.Add(value);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the size, camera and map lines both scripts write; false for any other line.
        /// </summary>
        private static bool Common(string line, MaxProperty result)
        {
            string value;
            if (Value(line, "renderWidth=", out value))
            {
                result.renderWidth = value;
            }
            else if (Value(line, "renderHeight=", out value))
            {
                result.renderHeight = value;
            }
            else if (Value(line, "currentCamera=", out value))
            {
                result.Current_Camera = value;
            }
            else if (Value(line, "camera=", out value))
            {
                result.Cameras.Add(value);
            }
            else if (Value(line, "map=", out value))
            {
                AddMap(value, result.MapPathListOld, result.MapPathListNew);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits on line ends; Maya's text-mode files may end lines with "\n" only.
        /// </summary>
        private static string[] Lines(string text)
        {
            if (text == null)
            {
                return new string[0];
            }
            string[] lines = text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = lines[i].TrimEnd('\r');
            }
            return lines;
        }

        private static bool Value(string line, string key, out string value)
        {
            value = null;
            if (!line.StartsWith(key, StringComparison.Ordinal))
            {
                return false;
            }
            value = line.Substring(key.Length).Trim();
            return true;
        }

        /// <summary>
        /// "path|folder": split at the last '|', which a Windows path cannot hold.
        /// </summary>
        private static void AddMap(string value, List<string> oldPaths, List<string> newFolders)
        {
            int bar = value.LastIndexOf('|');
            string path = bar < 0 ? value : value.Substring(0, bar).Trim();
            string folder = bar < 0 ? "" : value.Substring(bar + 1).Trim();
            if (path == "")
            {
                return;
            }
            oldPaths.Add(path);
            newFolders.Add(folder == "" ? "\\maps" : folder);
        }
    }
}
