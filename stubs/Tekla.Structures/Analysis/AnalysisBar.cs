// Stand-in for the host API (see stubs/README.md): a bar of an analysis part: its positions and members.
using System.Collections.Generic;

namespace Tekla.Structures.Analysis
{
    public class AnalysisBar
    {
        public List<AnalysisPosition> Positions { get; set; } = new List<AnalysisPosition>();
        public List<AnalysisMember> Members { get; set; } = new List<AnalysisMember>();
    }
}
