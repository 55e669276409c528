using System.Collections.Generic;

namespace RenderControlServer
{
    /// <summary>
    /// What the analysis of a Maya scene found (see AnalysisProcess.Analysis_Maya_Maps): the
    /// size, cameras and maps as for 3ds Max, plus the frame range and render layers.
    /// </summary>
    public class MayaProperty : MaxProperty
    {
        public string startFrame;
        public string endFrame;

        /// <summary>
        /// Names of the renderable render layers.
        /// </summary>
        public List<string> RenderLayers = new List<string>();
    }
}
