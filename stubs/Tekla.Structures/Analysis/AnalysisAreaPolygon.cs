// Stand-in for the host API (see stubs/README.md): the outline of an analysis area.
using System.Collections.Generic;

namespace Tekla.Structures.Analysis
{
    public class AnalysisAreaPolygon
    {
        public List<AnalysisPosition> Positions { get; set; } = new List<AnalysisPosition>();
    }
}
