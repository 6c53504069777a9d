// Stand-in for the host API (see stubs/README.md): a point of a bar or an area, with its node.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Analysis
{
    public class AnalysisPosition
    {
        public Point Position { get; set; } = new Point();
        public AnalysisNode Node { get; set; }
    }
}
