// Stand-in for the host API (see stubs/README.md): the input (points) of a component.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class ComponentInput
    {
        public List<Point> Positions { get; set; } = new List<Point>();
        public bool AddOneInputPosition(Point position) { Positions.Add(new Point(position)); return true; }
    }
}
