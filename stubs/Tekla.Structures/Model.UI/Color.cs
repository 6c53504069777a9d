// Stand-in for the host API (see stubs/README.md): a colour of temporary graphics (red, green,
// blue from 0 to 1).
namespace Tekla.Structures.Model.UI
{
    public class Color
    {
        public double Red, Green, Blue;

        public Color(double red, double green, double blue) { Red = red; Green = green; Blue = blue; }

        public override string ToString() => Red + " " + Green + " " + Blue;
    }
}
