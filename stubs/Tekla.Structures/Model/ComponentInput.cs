// Stand-in for the host API (see stubs/README.md): the input (points, and lists of objects by id)
// of a component.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class ComponentInput
    {
        public List<Point> Positions { get; set; } = new List<Point>();
        public bool AddOneInputPosition(Point position) { Positions.Add(new Point(position)); return true; }

        /// <summary>The ids of each list of objects given, in order.</summary>
        [JsonProperty] internal List<List<int>> Objects = new List<List<int>>();

        public bool AddInputObjects(ArrayList objects) { Objects.Add(objects.OfType<ModelObject>().Select(o => o.Identifier.ID).ToList()); return true; }
    }
}
