// Stand-in for the host API (see stubs/README.md): a decomposed load on an analysis member.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Analysis
{
    public class AnalysisDecomposedMemberLoad : AnalysisDecomposedLoad
    {
        internal override AnalysisObjectEnum Kind => AnalysisObjectEnum.ANALYSISDECOMPOSEDMEMBERLOAD;
    }
}
