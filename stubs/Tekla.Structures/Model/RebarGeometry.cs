// Stand-in for the host API (see stubs/README.md): the geometry of one bar of a reinforcement, as
// Reinforcement.GetRebarGeometries gives it.
using System.Collections;

namespace Tekla.Structures.Model
{
    public class RebarGeometry
    {
        public PolyLine Shape { get; set; } = new PolyLine();
        public ArrayList BendingRadiuses { get; set; } = new ArrayList();
        public double Diameter { get; set; }
    }
}
