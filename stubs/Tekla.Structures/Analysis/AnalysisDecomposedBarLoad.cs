// Stand-in for the host API (see stubs/README.md): a decomposed load on an analysis bar.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Analysis
{
    public class AnalysisDecomposedBarLoad : AnalysisDecomposedLoad
    {
        public LoadCoordinateEnum CSCode { get; set; }
        public double StartDistance { get; set; }
        public double EndDistance { get; set; }
        public double StartValue { get; set; }
        public double EndValue { get; set; }

        internal override AnalysisObjectEnum Kind => AnalysisObjectEnum.ANALYSISDECOMPOSEDBARLOAD;
    }
}
