// Stand-in for the host API (see stubs/README.md): a model view of the host's window. A view is kept
// in the open model's store ("$type": "Model.UI.View") with its name, its systems and work area in
// global coordinates, its depths and whether it is shown ("Visible"); its clip planes (ClipPlane)
// are kept beside it with its id. Views are the host window's state: a new or shown view is written
// to model.json at once.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Model.UI
{
    public class View
    {
        public Identifier Identifier { get; set; } = new Identifier();
        public string Name { get; set; } = "";
        public CoordinateSystem ViewCoordinateSystem { get; set; } = new CoordinateSystem();
        public CoordinateSystem DisplayCoordinateSystem { get; set; } = new CoordinateSystem();
        public AABB WorkArea { get; set; } = new AABB();
        public double ViewDepthUp { get; set; }
        public double ViewDepthDown { get; set; }

        /// <summary>Shown in the host's window.</summary>
        [JsonProperty] internal bool Visible;

        public bool Select() => true;
        public bool Modify() => true;

        /// <summary>Stores the view (not shown until ViewHandler.ShowView) with a new id.</summary>
        public bool Insert()
        {
            ModelFolder.Store.NewId(Identifier);
            ModelFolder.Store.Put(Identifier.ID, this);
            ModelFolder.Store.Changes.Add("inserted " + Describe());
            ModelFolder.Store.Save();
            return true;
        }

        /// <summary>The view's clip planes in the order they were inserted, in the current work plane.</summary>
        public IEnumerable<ClipPlane> GetClipPlanes() =>
            ModelFolder.Store.All<ClipPlane>().Where(c => c.ViewId == Identifier.ID && Identifier.ID != 0).Select(c => c.InWorkPlane(this)).ToList();

        internal string Describe() =>
            "View " + Identifier.ID + " name=" + Name + " origin=" + ViewCoordinateSystem.Origin + " x=" + ViewCoordinateSystem.AxisX + " y=" + ViewCoordinateSystem.AxisY
            + " work area=" + WorkArea.MinPoint + "-" + WorkArea.MaxPoint + " depth=" + ViewDepthDown + "/" + ViewDepthUp;
    }
}
