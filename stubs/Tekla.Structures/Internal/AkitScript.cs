// Stand-in for the host (see stubs/README.md): carries out the commands of an Akit script (a macro's
// text or a script line) that the stand-in knows: akit.ValueChange("dialog", "field", "value") sets a
// field of a host dialog; the change is reported as "set dialog field=value".
// akit.Callback("acmd_explode_selected_joints", ...) explodes the selected components: their objects
// stay, on their own, and the components are deleted. akit.CommandStart("ail_convert_to_polygon_weld",
// ...) turns each selected weld into a polygon weld along its line, with its parts and properties.
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;
using Tekla.Structures.Model;

namespace Tekla.Structures.Internal
{
    internal static class AkitScript
    {
        /// <summary>False when the script holds no command the stand-in knows.</summary>
        internal static bool Run(string script)
        {
            MatchCollection changes = Regex.Matches(script, @"ValueChange\(\s*""([^""]*)""\s*,\s*""([^""]*)""\s*,\s*""([^""]*)""\s*\)");
            foreach (Match m in changes)
                ModelFolder.Store.Changes.Add("set " + m.Groups[1].Value + " " + m.Groups[2].Value + "=" + m.Groups[3].Value);
            bool explode = Regex.IsMatch(script, @"Callback\(\s*""acmd_explode_selected_joints""");
            bool convert = Regex.IsMatch(script, @"CommandStart\(\s*""ail_convert_to_polygon_weld""");
            foreach (int id in ModelFolder.SelectedIds())
            {
                object selected = ModelFolder.Store.Get(id);
                if (explode && selected is Component component) Explode(component);
                if (convert && selected is Weld weld) ConvertToPolygonWeld(weld);
            }
            return changes.Count > 0 || explode || convert;
        }

        static void Explode(Component component)
        {
            foreach (ModelObject child in ModelFolder.Store.All<ModelObject>().Where(o => o.FatherId == component.Identifier.ID).ToList())
            {
                child.FatherId = 0;
                ModelFolder.Store.Put(child.Identifier.ID, child);
                ModelFolder.Store.Changes.Add("modified " + child.Describe());
            }
            component.Delete();
        }

        static void ConvertToPolygonWeld(Weld weld)
        {
            ArrayList geometries = weld.GetWeldGeometries();
            if (geometries.Count == 0) return;
            var polygonWeld = new PolygonWeld();
            Serialization.Populate(polygonWeld, weld);
            polygonWeld.Identifier = new Identifier();
            polygonWeld.Polygon = (Polygon)((Model.Welding.WeldGeometry)geometries[0]).Polygons[0];
            ModelFolder.Store.NewId(polygonWeld.Identifier);
            ModelFolder.Store.Put(polygonWeld.Identifier.ID, polygonWeld);
            ModelFolder.Store.Changes.Add("inserted " + polygonWeld.Describe());
            weld.Delete();
        }
    }
}
