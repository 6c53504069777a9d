// Stand-in for the host API (see stubs/README.md): an instance of a custom part in the model. It
// keeps its plug-in's name, its two input points and the dialog values it ran with; the objects
// its run inserted are its children. Its coordinate system has X along the points and Y up.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class CustomPart : ModelObject
    {
        public string Name { get; set; } = "";
        public Point StartPoint { get; set; } = new Point();
        public Point EndPoint { get; set; } = new Point();

        /// <summary>The dialog values (attribute name, invariant text) of the last run.</summary>
        [JsonProperty] internal Dictionary<string, string> Values = new Dictionary<string, string>();

        internal override ModelObjectEnum Kind => ModelObjectEnum.CUSTOM_PART;

        public override CoordinateSystem GetCoordinateSystem()
        {
            if (StartPoint == EndPoint) return new CoordinateSystem();
            Matrix toPlane = WorkPlaneHandler.Current.TransformationMatrixToLocal;
            Vector x = (EndPoint - StartPoint).GetNormal();
            Vector up = toPlane.TransformVector(new Vector(0, 0, 1));
            if (Parallel.VectorToVector(x, up)) up = toPlane.TransformVector(new Vector(1, 0, 0));
            return new CoordinateSystem(new Point(StartPoint), x, (up - x * Vector.Dot(up, x)).GetNormal());
        }

        /// <summary>Makes this instance the father of the stored objects not in before that have none.</summary>
        internal void Adopt(HashSet<int> before)
        {
            foreach (ModelObject o in ModelFolder.Store.All<ModelObject>().ToList())
                if (o.FatherId == 0 && o != null && !before.Contains(o.Identifier.ID) && o.Identifier.ID != Identifier.ID)
                {
                    o.FatherId = Identifier.ID;
                    ModelFolder.Store.Put(o.Identifier.ID, o);
                }
        }

        internal static HashSet<int> Ids() => new HashSet<int>(ModelFolder.Store.All<ModelObject>().Select(o => o.Identifier.ID));

        internal override string Describe() => base.Describe() + " name=" + Name + " from " + StartPoint + " to " + EndPoint;
    }
}
