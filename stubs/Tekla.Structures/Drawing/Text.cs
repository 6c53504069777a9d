// Stand-in for the host API (see stubs/README.md): a text in a view, centred on its insertion
// point (view coordinates). Its frame is computed plainly from the font: one line of the font's
// height, each character 0.6 of the height wide, times the view's scale.
using System.Globalization;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class Text : DrawingObject
    {
        public class TextAttributes
        {
            public TextAttributes() { }

            /// <summary>The attributes saved under the name: the defaults, then the file's values (LoadAttributes).</summary>
            public TextAttributes(string attributesFile) { LoadAttributes(attributesFile); }

            public FontAttributes Font { get; set; } = new FontAttributes();
            public Frame Frame { get; set; } = new Frame { Type = FrameTypes.None };
            public bool UseWordWrapping { get; set; }
            public PlacingAttributes PlacingAttributes { get; set; } = new PlacingAttributes();
            public PreferredPlacingType PreferredPlacing { get; set; } = PreferredTextPlacingTypes.PointPlacingType();
            /// <summary>The text's angle in degrees, counterclockwise from the view's X axis.</summary>
            public double Angle { get; set; }

            /// <summary>Takes the values of the text property file &lt;name&gt;.drtxt (see PropertyFile); false when there is none.</summary>
            public bool LoadAttributes(string name) => Internal.PropertyFile.Load(this, name + ".drtxt");
        }

        /// <summary>The width of a character, as a part of the font height.</summary>
        internal const double CharacterWidth = 0.6;

        [JsonConstructor] Text() { }

        public Text(ViewBase view, Point insertionPoint, string textString) : base(view)
        {
            InsertionPoint = insertionPoint;
            TextString = textString;
        }

        public Text(ViewBase view, Point insertionPoint, string textString, TextAttributes attributes) : this(view, insertionPoint, textString)
        {
            Attributes = attributes;
        }

        public Point InsertionPoint { get; set; }
        public string TextString { get; set; }
        public TextAttributes Attributes { get; set; } = new TextAttributes();

        /// <summary>The frame's height in view coordinates.</summary>
        internal double FrameHeight => Attributes.Font.Height * ViewScale;

        /// <summary>The frame's width in view coordinates.</summary>
        internal double FrameWidth => (TextString ?? "").Length * CharacterWidth * FrameHeight;

        /// <summary>The frame's box, along the view's axes.</summary>
        public RectangleBoundingBox GetAxisAlignedBoundingBox() => new RectangleBoundingBox(
            new Point(InsertionPoint.X - FrameWidth / 2, InsertionPoint.Y - FrameHeight / 2, InsertionPoint.Z),
            new Point(InsertionPoint.X + FrameWidth / 2, InsertionPoint.Y + FrameHeight / 2, InsertionPoint.Z), FrameWidth, FrameHeight);

        /// <summary>The frame's box along the text's own direction: Width along the text, Height across it.</summary>
        public RectangleBoundingBox GetObjectAlignedBoundingBox() => new RectangleBoundingBox(
            GetAxisAlignedBoundingBox().MinPoint, GetAxisAlignedBoundingBox().MaxPoint, FrameWidth, FrameHeight);

        internal override string Describe() => base.Describe() + " \"" + TextString + "\" at=" + InsertionPoint +
            (Attributes.Angle != 0 ? " angle=" + Attributes.Angle.ToString("0.###", CultureInfo.InvariantCulture) : "") + " font=" + Attributes.Font +
            " frame=" + FrameWidth.ToString("0.###", CultureInfo.InvariantCulture) + "x" + FrameHeight.ToString("0.###", CultureInfo.InvariantCulture);
    }
}
