// Stand-in for the host API (see stubs/README.md): starts a host command by name. The stand-in
// host draws no views, so a view command (e.g. "FitWorkArea") has nothing to do.
namespace Tekla.Structures.ModelInternal
{
    public static class Operation
    {
        /// <summary>
        /// "ClipPlane", the host's own clip plane command, takes a face pick and puts a clip plane on
        /// that face (at its first corner, up along its normal) in the first visible view; false when
        /// no view is shown or the pick is cancelled.
        /// </summary>
        public static bool dotStartAction(string actionName, string parameters)
        {
            if (actionName != "ClipPlane") return true;
            Model.UI.ModelViewEnumerator views = Model.UI.ViewHandler.GetVisibleViews();
            if (!views.MoveNext()) return false;
            var corners = new System.Collections.ArrayList();
            try
            {
                foreach (Model.InputItem item in new Model.UI.Picker().PickFace())
                    if (item.GetData() is System.Collections.ArrayList points) corners = points;
            }
            catch (System.ApplicationException) { return false; } // a cancelled pick ends the command, not its caller
            Geometry3d.Point p0 = (Geometry3d.Point)corners[0], p1 = (Geometry3d.Point)corners[1], p2 = (Geometry3d.Point)corners[2];
            var clip = new Model.UI.ClipPlane { View = views.Current, Location = p0, UpVector = (p1 - p0).Cross(p2 - p0).GetNormal() };
            return clip.Insert();
        }
    }
}
