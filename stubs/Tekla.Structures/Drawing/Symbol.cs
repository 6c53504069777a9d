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
        }

        public Point InsertionPoint { get; set; }
        public SymbolInfo SymbolInfo { get; set; }

        internal override string Describe() => base.Describe() + " " + SymbolInfo.SymbolFile + "#" + SymbolInfo.SymbolIndex + " at=" + InsertionPoint
            + " height=" + SymbolInfo.Attributes.Height.ToString(CultureInfo.InvariantCulture) + " " + SymbolInfo.Attributes.Color;
    }
}
