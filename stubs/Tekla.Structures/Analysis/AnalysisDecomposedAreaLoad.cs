// Stand-in for the host API (see stubs/README.md): a decomposed load on an analysis area.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Analysis
{
    public class AnalysisDecomposedAreaLoad : AnalysisDecomposedLoad
    {
        internal override AnalysisObjectEnum Kind => AnalysisObjectEnum.ANALYSISDECOMPOSEDAREALOAD;
    }
}
