// Stand-in for the host API (see stubs/README.md): the outline of a contour plate.
using System.Collections;

namespace Tekla.Structures.Model
{
    public class Contour
    {
        public ArrayList ContourPoints { get; set; } = new ArrayList();

        public void AddContourPoint(ContourPoint point) => ContourPoints.Add(point);
    }
}
