// Stand-in for the host API (see stubs/README.md): the host's model views. The stand-in host shows no
// views, so none is visible and zooming has nothing to do.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{
    public static class ViewHandler
    {
        public static ModelViewEnumerator GetVisibleViews() => new ModelViewEnumerator(new List<View>());

        public static bool ZoomToBoundingBox(View view, AABB box) => view != null;
    }
}
