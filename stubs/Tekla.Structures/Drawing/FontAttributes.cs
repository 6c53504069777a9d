// Stand-in for the host API (see stubs/README.md): the font of a drawing text (height on paper, mm).
using System.Globalization;

namespace Tekla.Structures.Drawing
{
    public class FontAttributes
    {
        public FontAttributes() { }

        public FontAttributes(DrawingColors color, double height, string name, bool italic, bool bold)
        {
            Color = color;
            Height = height;
            Name = name;
            Italic = italic;
            Bold = bold;
        }

        public DrawingColors Color { get; set; } = DrawingColors.Black;
        public double Height { get; set; } = 2.5;
        public string Name { get; set; } = "Arial";
        public bool Italic { get; set; }
        public bool Bold { get; set; }

        public override string ToString() =>
            Name + " " + Height.ToString("0.###", CultureInfo.InvariantCulture) + (Bold ? " bold" : "") + (Italic ? " italic" : "") + " " + Color;
    }
}
