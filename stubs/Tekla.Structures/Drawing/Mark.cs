// Stand-in for the host API (see stubs/README.md): a mark of a model object in its view: the text
// elements of its content, centred on InsertionPoint and running along its placing's line. Its box
// is plain, as a Text's: one line of the largest font height, 0.6 of the height a character, times
// the view's scale.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class Mark : DrawingObject
    {
        public class MarkAttributes
        {
            public ContainerElement Content { get; set; } = new ContainerElement();
            public Frame Frame { get; set; } = new Frame();
        }

        [JsonConstructor] Mark() { }

        /// <summary>A mark of the object, in the object's view.</summary>
        public Mark(ModelObject modelObject) : base(modelObject.GetView())
        {
            ModelIdentifier = modelObject.ModelIdentifier;
        }

        public Identifier ModelIdentifier { get; set; } = new Identifier();
        public Point InsertionPoint { get; set; } = new Point();
        public AlongLinePlacing Placing { get; set; }
        public MarkAttributes Attributes { get; set; } = new MarkAttributes();

        double Height => (Attributes.Content.Select(e => e.Font.Height).DefaultIfEmpty(0).Max()) * ViewScale;
        double Width => Attributes.Content.Sum(e => (e.Value ?? "").Length * Text.CharacterWidth * e.Font.Height * ViewScale);

        /// <summary>The direction the text runs in: the placing's line, else the view's X.</summary>
        Vector Along()
        {
            Vector v = Placing == null ? new Vector(1, 0, 0) : new Vector(Placing.EndPoint.X - Placing.StartPoint.X, Placing.EndPoint.Y - Placing.StartPoint.Y, 0);
            return v.GetLength() > 0 ? v.GetNormal() : new Vector(1, 0, 0);
        }

        public RectangleBoundingBox GetObjectAlignedBoundingBox() => GetAxisAlignedBoundingBox(Along());

        public RectangleBoundingBox GetAxisAlignedBoundingBox() => GetAxisAlignedBoundingBox(Along());

        RectangleBoundingBox GetAxisAlignedBoundingBox(Vector along)
        {
            Vector up = new Vector(-along.Y, along.X, 0);
            var corners = new[] { -1, 1 }.SelectMany(a => new[] { -1, 1 }.Select(b =>
                InsertionPoint + (Point)(along * (a * Width / 2)) + (Point)(up * (b * Height / 2)))).ToList();
            return new RectangleBoundingBox(new Point(corners.Min(p => p.X), corners.Min(p => p.Y), InsertionPoint.Z),
                new Point(corners.Max(p => p.X), corners.Max(p => p.Y), InsertionPoint.Z), Width, Height);
        }

        internal override string Describe() => base.Describe() + " model=" + ModelIdentifier.ID + " \"" + Attributes.Content.GetUnformattedString() +
            "\" at=" + InsertionPoint + " angle=" + (Math.Atan2(Along().Y, Along().X) * 180 / Math.PI).ToString("0.##", CultureInfo.InvariantCulture) +
            " frame=" + Attributes.Frame.Type + " size=" + Width.ToString("0.###", CultureInfo.InvariantCulture) + "x" + Height.ToString("0.###", CultureInfo.InvariantCulture);
    }
}
