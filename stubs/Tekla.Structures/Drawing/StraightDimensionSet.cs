// Stand-in for the host API (see stubs/README.md): a chain of straight dimensions through points
// of a view (view coordinates), measured along the points' line, shown in its attributes' format.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class StraightDimensionSet : DimensionSetBase
    {
        public class StraightDimensionSetAttributes : DimensionSetBaseAttributes
        {
            [JsonConstructor] StraightDimensionSetAttributes() { }

            /// <summary>The attributes the object's drawing uses for dimensions (the defaults here).</summary>
            public StraightDimensionSetAttributes(ModelObject modelObject) { }

            /// <summary>The attributes saved under the name (the defaults here, and the name).</summary>
            public StraightDimensionSetAttributes(ModelObject modelObject, string attributesFile) { AttributesFile = attributesFile; }

            public string AttributesFile { get; set; } = "standard";
            public DrawingColors Color { get; set; } = DrawingColors.Black;
            /// <summary>The font of the values (paper mm).</summary>
            public Text.TextAttributes Text { get; set; } = new Text.TextAttributes();

            /// <summary>Loads the attributes saved under the name (the defaults here, and the name).</summary>
            public bool LoadAttributes(string attributesFile) { AttributesFile = attributesFile; return true; }
        }

        [JsonConstructor] StraightDimensionSet() { }

        internal StraightDimensionSet(ViewBase view, PointList points, Vector upDirection, double distance, StraightDimensionSetAttributes attributes) : base(view)
        {
            Points = points;
            UpDirection = upDirection;
            Distance = distance;
            Attributes = attributes;
        }

        public PointList Points { get; set; } = new PointList();
        public Vector UpDirection { get; set; } = new Vector(0, 1, 0);
        public double Distance { get; set; }
        public StraightDimensionSetAttributes Attributes { get; set; } = new StraightDimensionSetAttributes(null);

        /// <summary>One StraightDimension for each pair of neighbouring points.</summary>
        public DrawingObjectEnumerator GetObjects() => new DrawingObjectEnumerator(Enumerable.Range(0, System.Math.Max(0, Points.Count - 1))
            .Select(i => (DrawingObject)new StraightDimension(GetView(), Points[i], Points[i + 1], Attributes.Format)).ToList());

        internal override string Describe() => base.Describe() + " points=" + string.Join("; ", Points.Select(p => p.ToString()));
    }
}
