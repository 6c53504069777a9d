// Stand-in for the host API (see stubs/README.md): an object placed in a view; its points are in
// the view's own coordinates. It can be inserted only into a view of the open model.
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public abstract class DrawingObject : DatabaseObject
    {
        /// <summary>The id of the view that holds the object (for a view: its sheet), 0 when none.</summary>
        [JsonProperty] internal int ViewId;

        ViewBase view;

        protected DrawingObject() { }
        protected DrawingObject(ViewBase view) { this.view = view; }

        public ViewBase GetView() => view ?? (view = Load(ViewId) as ViewBase);

        public override bool Insert()
        {
            ViewBase v = GetView();
            if (v != null && !Stored(v)) return false;
            ViewId = v == null ? 0 : v.Identifier.ID;
            return base.Insert();
        }

        /// <summary>The scale of the view that holds the object (1 outside a view with a scale).</summary>
        internal double ViewScale => GetView() is View v ? v.Attributes.Scale : 1;

        internal override string Describe() => base.Describe() + " view=" + ViewId;
    }
}
