// Stand-in for the host API (see stubs/README.md): the placing types of a text.
namespace Tekla.Structures.Drawing
{
    public static class PreferredTextPlacingTypes
    {
        /// <summary>The text is centred on its insertion point.</summary>
        public static PreferredPlacingType PointPlacingType() => new PreferredPlacingType { Kind = "Point" };
    }
}
