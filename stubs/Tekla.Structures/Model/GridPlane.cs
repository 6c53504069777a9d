// Stand-in for the host API (see stubs/README.md): one labelled plane of a grid (its Father).
using Newtonsoft.Json;

namespace Tekla.Structures.Model
{
    public class GridPlane : ModelObject
    {
        public Plane Plane { get; set; } = new Plane();
        public string Label { get; set; } = "";
        public bool IsMagnetic { get; set; }
        public bool DrawingVisibility { get; set; }

        [JsonIgnore]
        public Grid Father { get; set; }

        internal override void BeforeStore() { if (Father != null) FatherId = Father.Identifier.ID; }

        internal override string Describe() =>
            base.Describe() + " label=" + Label + " origin=" + Plane.Origin + " x=" + Plane.AxisX + " y=" + Plane.AxisY;
    }
}
