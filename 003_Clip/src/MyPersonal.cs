using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace Clip
{
    /// <summary>
    /// The user's saved clip setups of a model, kept in MyClips.txt in the model folder: one line a
    /// setup, tab-separated: name, origin, X axis, Y axis (each "x y z", global, mm), depth and width
    /// (mm; width 0 for a setup without a box).
    /// </summary>
    class MyPersonal
    {
        /// <summary>
        /// Reads the saved setups into a copy of the table (its columns My, Point, AxisX, AxisY, Depth
        /// and Width added when it has none) and gives the file's name.
        /// </summary>
        public static void ReadMyPersonal(Model model, DataTable table, ref DataTable mine, ref string file)
        {
            file = Path.Combine(model.GetInfo().ModelPath, "MyClips.txt");
            mine = table.Clone();
            if (mine.Columns.Count == 0)
            {
                mine.Columns.Add("My", typeof(string));
                mine.Columns.Add("Point", typeof(Point));
                mine.Columns.Add("AxisX", typeof(Vector));
                mine.Columns.Add("AxisY", typeof(Vector));
                mine.Columns.Add("Depth", typeof(double));
                mine.Columns.Add("Width", typeof(double));
            }
            if (!File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] cells = line.Split('\t');
                if (cells.Length != 6)
                    continue;
                double[] o = Numbers(cells[1]), x = Numbers(cells[2]), y = Numbers(cells[3]);
                mine.Rows.Add(cells[0], new Point(o[0], o[1], o[2]), new Vector(x[0], x[1], x[2]), new Vector(y[0], y[1], y[2]),
                    Numbers(cells[4])[0], Numbers(cells[5])[0]);
            }
        }

        /// <summary>
        /// Saves the current clip under the name (replacing a setup of that name): its origin and axes
        /// are the current work plane's, where every clip action leaves it. With remove the setup of
        /// that name is deleted instead. False when the file can't be written.
        /// </summary>
        public static bool UpdateFile(Model model, string file, string name, double depth, double width, DataTable table, ref DataTable mine, bool remove)
        {
            mine = table;
            foreach (DataRow row in mine.Rows.Cast<DataRow>().Where(r => (string)r["My"] == name).ToList())
                row.Delete();
            if (!remove)
            {
                Matrix toGlobal = model.GetWorkPlaneHandler().GetCurrentTransformationPlane().TransformationMatrixToGlobal;
                Point origin = toGlobal.Transform(new Point(0, 0, 0));
                Point pointX = toGlobal.Transform(new Point(1, 0, 0));
                Point pointY = toGlobal.Transform(new Point(0, 1, 0));
                mine.Rows.Add(name, origin, new Vector(pointX.X - origin.X, pointX.Y - origin.Y, pointX.Z - origin.Z),
                    new Vector(pointY.X - origin.X, pointY.Y - origin.Y, pointY.Z - origin.Z), depth, width);
            }
            mine.AcceptChanges();
            try
            {
                File.WriteAllLines(file, mine.Rows.Cast<DataRow>().Select(r => string.Join("\t", r["My"], Text((Point)r["Point"]),
                    Text((Point)r["AxisX"]), Text((Point)r["AxisY"]), Text((double)r["Depth"]), Text((double)r["Width"]))));
            }
            catch
            {
                return false;
            }
            return true;
        }

        static double[] Numbers(string text) =>
            text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();

        static string Text(double value) => value.ToString("R", CultureInfo.InvariantCulture);

        static string Text(Point p) => Text(p.X) + " " + Text(p.Y) + " " + Text(p.Z);
    }
}
