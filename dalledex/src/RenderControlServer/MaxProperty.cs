using System.Collections.Generic;

namespace RenderControlServer
{
    /// <summary>
    /// What the analysis of a 3ds Max scene found (see AnalysisProcess.Analysis_Max_Maps).
    /// </summary>
    public class MaxProperty
    {
        public string renderWidth;
        public string renderHeight;
        public string Current_Camera;
        public List<string> Cameras = new List<string>();

        /// <summary>
        /// Local path of each map the scene uses, found or not.
        /// </summary>
        public List<string> MapPathListOld = new List<string>();

        /// <summary>
        /// Farm folder, relative to the job's folder (e.g. "\maps"), of the map at the same index
        /// in MapPathListOld.
        /// </summary>
        public List<string> MapPathListNew = new List<string>();
    }
}
