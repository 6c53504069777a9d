// Stand-in for the host API (see stubs/README.md): a decomposed load on an analysis node.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Analysis
{
    public class AnalysisDecomposedNodeLoad : AnalysisDecomposedLoad
    {
        /// <summary>The force and the moment on the node.</summary>
        public Point F { get; set; } = new Point();
        public Point M { get; set; } = new Point();

        internal override AnalysisObjectEnum Kind => AnalysisObjectEnum.ANALYSISDECOMPOSEDNODELOAD;
    }
}
