// Stand-in for the host API (see stubs/README.md): a list of points (a bar's shape, a cut outline).
using System.Collections;

namespace Tekla.Structures.Model
{
    public class Polygon
    {
        public const int MIN_POLYGON_POINTS = 2;
        public const int MAX_POLYGON_POINTS = 99;

        public ArrayList Points { get; set; } = new ArrayList();
    }
}
