// Stand-in for the host API (see stubs/README.md): one line of a grid in a view, from its start
// label's point to its end label's point (view coordinates).
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class GridLine : DrawingObject
    {
        public class GridLabel
        {
            public Point GridPoint { get; set; } = new Point();
        }

        [JsonProperty] internal int GridId;

        public GridLabel StartLabel { get; set; } = new GridLabel();
        public GridLabel EndLabel { get; set; } = new GridLabel();

        internal override string Describe() => base.Describe() + " from=" + StartLabel.GridPoint + " to=" + EndLabel.GridPoint;
    }
}
