// Stand-in for the host API (see stubs/README.md): interactive picking. Each call takes the next
// answer of the open model's picks.txt ("object ID", "objects ID ...", "point X Y Z",
// "points X Y Z; X Y Z; ...", "face ID; X Y Z; X Y Z; X Y Z ..." the picked object and its face's
// corners), in global coordinates, and gives it in the current work plane.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model.UI
{
    public class Picker
    {
        public enum PickObjectEnum { PICK_ONE_OBJECT, PICK_ONE_PART, PICK_ONE_WELD, PICK_ONE_BOLTGROUP, PICK_ONE_REINFORCEMENT }
        public enum PickObjectsEnum { PICK_N_OBJECTS, PICK_N_PARTS, PICK_N_WELDS, PICK_N_BOLTGROUPS, PICK_N_REINFORCEMENTS }
        public enum PickPointEnum { PICK_ONE_POINT, PICK_TWO_POINTS, PICK_POLYGON, PICK_LINE }

        /// <summary>The next answer: its kind and its values.</summary>
        internal static string[] Next(string kind)
        {
            string line = ModelFolder.NextPick();
            int space = line.IndexOf(' ');
            string head = space < 0 ? line : line.Substring(0, space);
            if (!head.Equals(kind, StringComparison.OrdinalIgnoreCase))
                throw new ApplicationException("User interrupt: the next pick is '" + line + "', not " + kind);
            return space < 0 ? new string[0] : new[] { line.Substring(space + 1) };
        }

        internal static Point ParsePoint(string text)
        {
            double[] v = text.Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            Point global = new Point(v[0], v[1], v.Length > 2 ? v[2] : 0);
            return WorkPlaneHandler.Current.TransformationMatrixToLocal.Transform(global);
        }

        static ModelObject Accept(ModelObject o, bool partsOnly, bool rebarsOnly)
        {
            if (o == null || (partsOnly && !(o is Part)) || (rebarsOnly && !(o is Reinforcement)))
                throw new ApplicationException("User interrupt");
            return o;
        }

        public ModelObject PickObject(PickObjectEnum type) => PickObject(type, "");

        public ModelObject PickObject(PickObjectEnum type, string prompt)
        {
            int id = int.Parse(Next("object")[0].Trim(), CultureInfo.InvariantCulture);
            return Accept(ModelObject.Load(id), type == PickObjectEnum.PICK_ONE_PART, type == PickObjectEnum.PICK_ONE_REINFORCEMENT);
        }

        public ModelObjectEnumerator PickObjects(PickObjectsEnum type) => PickObjects(type, "");

        public ModelObjectEnumerator PickObjects(PickObjectsEnum type, string prompt)
        {
            var ids = Next("objects")[0].Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
            foreach (int id in ids)
                Accept(ModelObject.Load(id), type == PickObjectsEnum.PICK_N_PARTS, type == PickObjectsEnum.PICK_N_REINFORCEMENTS);
            return new ModelObjectEnumerator(ids);
        }

        public Point PickPoint() => PickPoint("");
        public Point PickPoint(string prompt) => ParsePoint(Next("point")[0]);

        public ArrayList PickPoints(PickPointEnum type) => PickPoints(type, "");

        public ArrayList PickPoints(PickPointEnum type, string prompt)
        {
            var list = new ArrayList();
            foreach (string p in Next("points")[0].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                list.Add(ParsePoint(p));
            int wanted = type == PickPointEnum.PICK_ONE_POINT ? 1 : type == PickPointEnum.PICK_POLYGON ? list.Count : 2;
            if (list.Count < wanted || (type == PickPointEnum.PICK_POLYGON && list.Count < 3))
                throw new ApplicationException("User interrupt");
            return list;
        }

        /// <summary>The picked object, then the corners of its face (an ArrayList of points).</summary>
        public PickInput PickFace() => PickFace("");

        public PickInput PickFace(string prompt)
        {
            string[] parts = Next("face")[0].Split(';');
            var corners = new ArrayList();
            foreach (string p in parts.Skip(1)) corners.Add(ParsePoint(p));
            ModelObject picked = Accept(ModelObject.Load(int.Parse(parts[0].Trim(), CultureInfo.InvariantCulture)), false, false);
            return new PickInput(new System.Collections.Generic.List<InputItem> { new InputItem(picked), new InputItem(corners) });
        }

        public ArrayList PickLine() => PickLine("");
        public ArrayList PickLine(string prompt) => PickPoints(PickPointEnum.PICK_LINE, prompt);
    }
}
