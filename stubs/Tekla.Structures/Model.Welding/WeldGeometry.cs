// Stand-in for the host API (see stubs/README.md): the shape of a weld: its polygons (Model.Polygon).
using System.Collections;

namespace Tekla.Structures.Model.Welding
{
    public class WeldGeometry
    {
        public ArrayList Polygons { get; set; } = new ArrayList();
    }
}
