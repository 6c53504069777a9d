// Stand-in for the host API (see stubs/README.md): the way a text is placed at its point.
namespace Tekla.Structures.Drawing
{
    public class PreferredPlacingType
    {
        public string Kind { get; set; }
    }
}
