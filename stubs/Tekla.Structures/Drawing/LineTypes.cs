// Stand-in for the host API (see stubs/README.md): the line types of drawing objects.
namespace Tekla.Structures.Drawing
{
    public enum LineTypes
    {
        UndefinedLine, SolidLine, DashedLine, SlashedLine, DashDot, DottedLine, DashDoubleDot, SlashDash
    }
}
