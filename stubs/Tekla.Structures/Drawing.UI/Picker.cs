// Stand-in for the host API (see stubs/README.md): picking in the drawing editor. Each call takes
// the next answer of the open model's picks.txt: "viewpoint VIEWID X Y Z" is a point in the view
// VIEWID, in that view's coordinates; "viewobject ID" is the drawing object ID, picked in its view. A
// missing or other answer is a user interrupt.
using System;
using System.Globalization;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing.UI
{
    public class Picker
    {
        /// <summary>The next answer of the kind, split into its values.</summary>
        static string[] Next(string kind)
        {
            try
            {
                string[] values = Model.UI.Picker.Next(kind);
                return values.Length == 0 ? values : values[0].Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (ApplicationException e)
            {
                throw new PickerInterruptedException(e.Message);
            }
        }

        static ViewBase View(string id) =>
            DatabaseObject.Load(int.Parse(id, CultureInfo.InvariantCulture)) as ViewBase ?? throw new PickerInterruptedException("no view " + id);

        static Point Point(string[] v, int first) =>
            new Point(double.Parse(v[first], CultureInfo.InvariantCulture), double.Parse(v[first + 1], CultureInfo.InvariantCulture),
                v.Length > first + 2 ? double.Parse(v[first + 2], CultureInfo.InvariantCulture) : 0);

        public void PickPoint(string prompt, out Point pickedPoint, out ViewBase pickedView)
        {
            string[] v = Next("viewpoint");
            pickedView = View(v[0]);
            pickedPoint = Point(v, 1);
        }

        /// <summary>Takes as many "viewpoint" answers as picks; the view is the first one's.</summary>
        public void PickPoints(int numberOfPicks, StringList prompts, out PointList pickedPoints, out ViewBase pickedView)
        {
            pickedPoints = new PointList();
            pickedView = null;
            for (int i = 0; i < numberOfPicks; i++)
            {
                PickPoint("", out Point point, out ViewBase view);
                pickedView = pickedView ?? view;
                pickedPoints.Add(point);
            }
        }

        public void PickObject(string prompt, out DrawingObject pickedObject, out ViewBase pickedView)
        {
            string[] v = Next("viewobject");
            pickedObject = DatabaseObject.Load(int.Parse(v[0], CultureInfo.InvariantCulture)) as DrawingObject
                ?? throw new PickerInterruptedException("no drawing object " + v[0]);
            pickedView = pickedObject.GetView();
        }

        /// <summary>"viewobject ID [X Y Z]": an object of one of the types, and where it was picked (view coordinates; the view's origin when not given).</summary>
        public void PickObject(string prompt, Type[] typeFilter, out DrawingObject pickedObject, out ViewBase pickedView, out Point pickedPoint)
        {
            string[] v = Next("viewobject");
            pickedObject = DatabaseObject.Load(int.Parse(v[0], CultureInfo.InvariantCulture)) as DrawingObject;
            DrawingObject picked = pickedObject;
            if (picked == null || !typeFilter.Any(t => t.IsInstanceOfType(picked))) throw new PickerInterruptedException("no drawing object of the types " + v[0]);
            pickedView = pickedObject.GetView();
            pickedPoint = v.Length > 3 ? Point(v, 1) : new Point();
        }
    }
}
