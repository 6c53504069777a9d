// Stand-in for the host API (see stubs/README.md): the hatch that fills a closed drawing object: its
// pattern's name, angle, colours and scale.
namespace Tekla.Structures.Drawing
{
    public class HatchAttributes
    {
        public string Name { get; set; } = "";
        public double Angle { get; set; }
        public DrawingHatchColors Color { get; set; }
        public DrawingHatchColors BackgroundColor { get; set; }
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;

        public override string ToString() => Name + " " + Color + "/" + BackgroundColor;
    }
}
