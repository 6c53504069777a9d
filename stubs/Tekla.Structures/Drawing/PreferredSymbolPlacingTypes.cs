// Stand-in for the host API (see stubs/README.md): the placing types of a symbol.
namespace Tekla.Structures.Drawing
{
    public static class PreferredSymbolPlacingTypes
    {
        /// <summary>The symbol stands on its insertion point.</summary>
        public static PreferredPlacingType PointPlacingType() => new PreferredPlacingType { Kind = "Point" };
    }
}
