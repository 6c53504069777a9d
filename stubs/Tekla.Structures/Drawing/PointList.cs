// Stand-in for the host API (see stubs/README.md): the points of a drawing object, in order.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class PointList : List<Point>
    {
    }
}
