// Stand-in for the host API (see stubs/README.md): a symbol placed at a point of a view (view coordinates).
using System.Globalization;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class Symbol : DrawingObject
    {
        [JsonConstructor] Symbol() { }

        public Symbol(ViewBase view, Point insertionPoint, SymbolInfo symbolInfo) : base(view)
        {
            InsertionPoint = insertionPoint;
            SymbolInfo = symbolInfo;
            Attributes = new SymbolAttributes { Height = symbolInfo.Attributes.Height, Color = symbolInfo.Attributes.Color };
        }

        public Symbol(ViewBase view, Point insertionPoint, SymbolInfo symbolInfo, SymbolAttributes attributes) : this(view, insertionPoint, symbolInfo)
        {
            Attributes = attributes;
        }

        /// <summary>How the symbol is drawn: height (paper mm), colour, angle (degrees) and placing.</summary>
        public class SymbolAttributes
        {
            public double Height { get; set; } = 2.5;
            public DrawingColors Color { get; set; } = DrawingColors.Black;
            public double Angle { get; set; }
            public Frame Frame { get; set; } = new Frame { Type = FrameTypes.None };
            public PreferredPlacingType PreferredPlacing { get; set; }
        }

        public SymbolAttributes Attributes { get; set; }

        public Point InsertionPoint { get; set; }
        public SymbolInfo SymbolInfo { get; set; }

        internal override string Describe() => base.Describe() + " " + SymbolInfo.SymbolFile + "#" + SymbolInfo.SymbolIndex + " at=" + InsertionPoint
            + " height=" + Attributes.Height.ToString(CultureInfo.InvariantCulture) + " " + Attributes.Color
            + (Attributes.Angle != 0 ? " angle=" + Attributes.Angle.ToString("0.###", CultureInfo.InvariantCulture) : "");
    }
}
