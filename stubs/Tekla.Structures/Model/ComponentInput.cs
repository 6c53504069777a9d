// Stand-in for the host API (see stubs/README.md): the input (points, polygons, and lists of objects
// by id) of a component.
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

        /// <summary>The polygons given (their points), in order.</summary>
        [JsonProperty] internal List<Polygon> Polygons = new List<Polygon>();

        public bool AddInputPolygon(Polygon polygon) { Polygons.Add(new Polygon { Points = new ArrayList(polygon.Points.OfType<Point>().Select(p => new Point(p)).ToList()) }); return true; }

        /// <summary>The kind of each input in the order given (a plug-in run that the host records: objects from Objects,
        /// points from Positions, point lists from Polygons); empty: one input per list of objects.</summary>
        [JsonProperty] internal List<Plugins.PluginBase.InputDefinition.InputTypeEnum> Kinds = new List<Plugins.PluginBase.InputDefinition.InputTypeEnum>();

        /// <summary>The input for the host's report: positions, polygons, lists of object ids.</summary>
        internal string Describe() => string.Join(" ", Positions.Select(p => "position=" + p)
            .Concat(Polygons.Select(g => "polygon=" + string.Join("; ", g.Points.OfType<Point>())))
            .Concat(Objects.Select(ids => "objects=" + string.Join(" ", ids))));
    }
}
