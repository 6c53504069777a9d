/*
 * Creates and opens a model view aligned with the current work plane. CreateView takes the work
 * plane's matrix to global coordinates and maps the local origin and the ends of the local X and Y
 * unit vectors through it. The results become the origin and axes of both the view and display
 * coordinate systems. The work area is a box around the plane, sized by width or a fixed size and
 * by depth above and below it. After inserting the view, the method searches all views for the new
 * one's identifier and shows it.
 */
using System;
using System.Linq;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using System.Collections;
using Tekla.Structures.Model.UI;
using Tekla.Structures.ModelInternal;







namespace Clip
{
    class ViewActions
    {

        public static bool CreateView(Model currentModel, String my, double depth, double width)
        {
            bool found = false;
            
            // Only an exact zero is replaced by MainForm.addValue, and a negative depth passes
            // through unchanged.
            if (depth == 0)
                depth = MainForm.addValue;

            
            Point minPoint = null;
            Point maxPoint = null;


            WorkPlaneHandler wph = currentModel.GetWorkPlaneHandler();

            TransformationPlane currentTransformationPlane = wph.GetCurrentTransformationPlane();
            Matrix matrix = currentTransformationPlane.TransformationMatrixToGlobal;


            Point origin = new Point(matrix.Transform(new Point(0, 0, 0)));
            Point X_Direction = new Point(matrix.Transform(new Point(1, 0, 0)));
            Point Y_Direction = new Point(matrix.Transform(new Point(0, 1, 0)));
            
            // The box is built in work plane coordinates and then mapped to global, so width 500
            // and depth 200 give corners (-500,-500,-200) and (500,500,200) before the transform.
            // A width of zero or less uses 125000 in both plane directions instead.
            if (width > 0)
            {
                minPoint = new Point(matrix.Transform(new Point(-width, -width, -depth)));
                maxPoint = new Point(matrix.Transform(new Point(width, width, depth)));
            }
            else
            {
                minPoint = new Point(matrix.Transform(new Point(-125000, -125000, -depth)));
                maxPoint = new Point(matrix.Transform(new Point(125000, 125000, depth)));                
            }

            // Subtracting the mapped origin removes the plane's translation and leaves only its
            // direction, so for a plane at (1000,0,0) without rotation, (1,0,0) maps to (1001,0,0)
            // and gives AxisX (1,0,0).
            Vector AxisX = new Vector(X_Direction.X - origin.X, X_Direction.Y - origin.Y, X_Direction.Z - origin.Z);
            Vector AxisY = new Vector(Y_Direction.X - origin.X, Y_Direction.Y - origin.Y, Y_Direction.Z - origin.Z);
           
            View theView = new View();            
            
            theView.Name = my;  

            // When the origin lies on the global Z axis, its Z is kept and the view origin sits
            // at the work plane elevation.
            if (origin.X == 0 && origin.Y == 0)
            {
                theView.ViewCoordinateSystem.Origin = new Point(origin.X, origin.Y, origin.Z);
                theView.DisplayCoordinateSystem.Origin = new Point(origin.X, origin.Y, origin.Z);
            }
            else
            {
                theView.ViewCoordinateSystem.Origin = new Point(origin.X, origin.Y, origin.Z);
                theView.DisplayCoordinateSystem.Origin = new Point(origin.X, origin.Y, origin.Z);
            }
            
            theView.ViewCoordinateSystem.AxisX = AxisX;
            theView.ViewCoordinateSystem.AxisY = AxisY;
            
            theView.DisplayCoordinateSystem.AxisX = AxisX;
            theView.DisplayCoordinateSystem.AxisY = AxisY;
            

            theView.WorkArea.MinPoint = minPoint;
            theView.WorkArea.MaxPoint = maxPoint;
            theView.ViewDepthDown = depth;
            theView.ViewDepthUp = depth;
            // found stays false when Insert fails or when the enumeration does not return the
            // inserted view.
            if (theView.Insert())
            {
                ModelViewEnumerator viewEnumerator = ViewHandler.GetAllViews();
                while (viewEnumerator.MoveNext())
                {
                    View currentView = viewEnumerator.Current;

                    if (theView.Identifier.ID == currentView.Identifier.ID)
                    {
                        ViewHandler.ShowView(currentView);

                        // The view is selected and its work area fitted only when width is exactly
                        // zero, so a negative width keeps the 125000 box.
                        if (width == 0)
                        {
                            ArrayList allViews = new ArrayList();
                            allViews.Add(currentView);
                            Tekla.Structures.Model.UI.ModelObjectSelector selector = new Tekla.Structures.Model.UI.ModelObjectSelector();
                            
                            selector.Select(allViews);


                            Operation.dotStartAction("FitWorkAreaSelectedViews", "");
                        }

                        found = true;
                    }
                }
            }

            return found;
        }



    }
}
