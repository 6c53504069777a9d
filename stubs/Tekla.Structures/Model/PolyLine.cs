// Stand-in for the host API (see stubs/README.md): a chain of points (the shape of one bar).
using System.Collections;

namespace Tekla.Structures.Model
{
    public class PolyLine
    {
        public ArrayList Points { get; set; } = new ArrayList();

        public PolyLine() { }
        public PolyLine(ArrayList points) { Points = points; }
    }
}
