// Stand-in for the host API (see stubs/README.md): selects objects of the open model.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Tekla.Structures.Model
{
    public class ModelObjectSelector
    {
        public ModelObjectEnumerator GetAllObjects() =>
            new ModelObjectEnumerator(ModelFolder.Store.All<ModelObject>().Select(o => o.Identifier.ID).ToList());

        public ModelObjectEnumerator GetAllObjectsWithType(ModelObject.ModelObjectEnum type) =>
            new ModelObjectEnumerator(ModelFolder.Store.All<ModelObject>().Where(o => o.Kind == type).Select(o => o.Identifier.ID).ToList());

        /// <summary>The parts whose solid's box (in the current work plane) meets the box of the two points.</summary>
        public ModelObjectEnumerator GetObjectsByBoundingBox(Geometry3d.Point minPoint, Geometry3d.Point maxPoint)
        {
            var box = new Geometry3d.AABB(
                new Geometry3d.Point(Math.Min(minPoint.X, maxPoint.X), Math.Min(minPoint.Y, maxPoint.Y), Math.Min(minPoint.Z, maxPoint.Z)),
                new Geometry3d.Point(Math.Max(minPoint.X, maxPoint.X), Math.Max(minPoint.Y, maxPoint.Y), Math.Max(minPoint.Z, maxPoint.Z)));
            var ids = ModelFolder.Store.All<Part>().Select(p => (Part)ModelObject.Load(p.Identifier.ID)).Where(p =>
            {
                Solid s = p.GetSolid();
                if (p.Body().Count == 0) return false;
                Geometry3d.Point lo = s.MinimumPoint, hi = s.MaximumPoint;
                return lo.X <= box.MaxPoint.X && hi.X >= box.MinPoint.X && lo.Y <= box.MaxPoint.Y && hi.Y >= box.MinPoint.Y && lo.Z <= box.MaxPoint.Z && hi.Z >= box.MinPoint.Z;
            }).Select(p => p.Identifier.ID).ToList();
            return new ModelObjectEnumerator(ids);
        }

        public ModelObjectEnumerator GetAllObjectsWithType(Type[] types) =>
            new ModelObjectEnumerator(ModelFolder.Store.All<ModelObject>().Where(o => types.Any(t => t.IsInstanceOfType(o))).Select(o => o.Identifier.ID).ToList());

        /// <summary>The objects that pass the selection filter &lt;name&gt;.SObjGrp of the model's attributes
        /// folder: each of its PROPERTY=pattern lines (a report property; * matches any text) must hold.</summary>
        public ModelObjectEnumerator GetObjectsByFilterName(string filterName)
        {
            string file = ModelFolder.AttributesFile(filterName + ".SObjGrp");
            var rules = file == null ? new string[0][] : File.ReadAllLines(file).Where(l => l.Contains("=") && !l.StartsWith("#"))
                .Select(l => l.Split(new[] { '=' }, 2).Select(p => p.Trim()).ToArray()).ToArray();
            return new ModelObjectEnumerator(ModelFolder.Store.All<ModelObject>().Where(o => file != null && rules.All(r =>
            {
                string value = null;
                return o.GetReportProperty(r[0], ref value) && Regex.IsMatch(value, "^" + Regex.Escape(r[1]).Replace("\\*", ".*") + "$");
            })).Select(o => o.Identifier.ID).ToList());
        }
    }
}
