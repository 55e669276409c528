using System.Collections.Generic;

namespace RenderControlServer
{
    /// <summary>
    /// What the analysis of a Maya scene found (see AnalyaisProcess.Analysis_Maya_Maps).
    /// </summary>
    public class MayaProperty
    {
        public string renderWidth;
        public string renderHeight;
        public string Current_Camera;
        public string startFrame;
        public string endFrame;
        public List<string> Cameras = new List<string>();

        /// <summary>
        /// Names of the renderable render layers.
        /// </summary>
        public List<string> RenderLayers = new List<string>();
        public List<string> MapPathListOld = new List<string>();
        public List<string> MapPathListNew = new List<string>();
    }
}
