// Stand-in for the host API (see stubs/README.md): the host's model views, kept in the open model's
// store (Model.UI.View); the visible ones are those shown in the host's window. Zooming has
// nothing to do.
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{
    public static class ViewHandler
    {
        public static ModelViewEnumerator GetVisibleViews() => new ModelViewEnumerator(ModelFolder.Store.All<View>().Where(v => v.Visible).ToList());

        public static ModelViewEnumerator GetAllViews() => new ModelViewEnumerator(ModelFolder.Store.All<View>().ToList());

        /// <summary>Shows a stored view in the host's window.</summary>
        public static bool ShowView(View view)
        {
            if (view == null || !(ModelFolder.Store.Get(view.Identifier.ID) is View stored)) return false;
            stored.Visible = view.Visible = true;
            ModelFolder.Store.Put(stored.Identifier.ID, stored);
            ModelFolder.Store.Save();
            return true;
        }

        public static bool ZoomToBoundingBox(View view, AABB box) => view != null;
    }
}
