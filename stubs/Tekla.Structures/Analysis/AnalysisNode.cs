// Stand-in for the host API (see stubs/README.md): a node of an analysis model, with its support.
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Analysis
{
    public class AnalysisNode : AnalysisObject
    {
        public Point Position { get; set; } = new Point();
        public AnalysisSupport Support { get; set; } = new AnalysisSupport();
        public bool IsUserNode { get; set; }
        public bool IsUserSupport { get; set; }
        public CoordinateSystem CoordinateSystem { get; set; } = new CoordinateSystem();

        internal override AnalysisObjectEnum Kind => AnalysisObjectEnum.NODE;
    }
}
