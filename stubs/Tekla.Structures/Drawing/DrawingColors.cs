// Stand-in for the host API (see stubs/README.md): the pen colours of drawing objects.
namespace Tekla.Structures.Drawing
{
    public enum DrawingColors
    {
        Invisible, Black, White, Red, Green, Blue, Cyan, Yellow, Magenta, Brown, DarkGreen, DarkBlue, DarkCyan, Orange, Color1,
        NewLine1, NewLine2, NewLine3, NewLine4, NewLine5, NewLine6, Color13_Gray
    }
}
