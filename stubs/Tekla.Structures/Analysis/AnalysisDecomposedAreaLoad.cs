// Stand-in for the host API (see stubs/README.md): a decomposed load on an analysis area.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Analysis
{
    public class AnalysisDecomposedAreaLoad : AnalysisDecomposedLoad
    {
        /// <summary>The corners of the loaded area, one magnitude each.</summary>
        public List<Point> Positions { get; set; } = new List<Point>();

        internal override AnalysisObjectEnum Kind => AnalysisObjectEnum.ANALYSISDECOMPOSEDAREALOAD;
    }
}
