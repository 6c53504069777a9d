// Stand-in for the host API (see stubs/README.md): host operations. The host's status bar and
// report window are the console: each shows as a line on standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Model.Operations
{
    public static class Operation
    {
        public static void DisplayPrompt(string message) => Console.WriteLine("prompt: " + message);

        public static bool DisplayReport(string reportFile)
        {
            Console.WriteLine("report: " + reportFile);
            return true;
        }

        /// <summary>
        /// Runs a macro file, named relative to the "modeling" folder of the first XS_MACRO_DIRECTORY
        /// entry. The stand-in runs one kind of macro, a drawing export: a macro whose text names
        /// _temp.dxf or _temp.dwg writes the drawing open in the editor to that file in the plot file
        /// folder (see Internal/DrawingExport.cs). False when the file or the open drawing is missing.
        /// </summary>
        public static bool RunMacro(string fileName)
        {
            string macroDirectory = (ModelFolder.Option("XS_MACRO_DIRECTORY") ?? "").Split(';')[0];
            string file = Path.GetFullPath(Path.Combine(macroDirectory, "modeling", fileName.Replace('\\', Path.DirectorySeparatorChar)));
            if (macroDirectory.Length == 0 || !File.Exists(file)) return false;
            Match export = Regex.Match(File.ReadAllText(file), @"_temp\.(dxf|dwg)");
            Drawing.Drawing drawing = new Drawing.DrawingHandler().GetActiveDrawing();
            if (!export.Success || drawing == null) return false;
            DrawingExport.Write(drawing, Path.Combine(DrawingExport.PlotFolder(), export.Value));
            return true;
        }

        /// <summary>
        /// Writes an NC file for each selected part into the folder: &lt;PART_POS or id&gt;.nc1 with the
        /// settings' name, the part's position, profile, material and name, a line each. False when the
        /// settings file &lt;settings&gt;.ncfs is not in the model's attributes folder.
        /// </summary>
        public static bool CreateNCFilesFromSelected(string settings, string folder)
        {
            if (ModelFolder.AttributesFile(settings + ".ncfs") == null) return false;
            Directory.CreateDirectory(folder);
            foreach (Part part in new UI.ModelObjectSelector().GetSelectedObjects().OfType<Part>())
            {
                string position = Property(part, "PART_POS") ?? part.Identifier.ID.ToString(CultureInfo.InvariantCulture);
                File.WriteAllLines(Path.Combine(folder, position + ".nc1"),
                    new[] { "ST", "** " + settings, position, part.Profile.ProfileString, part.Material.MaterialString, part.Name });
            }
            return true;
        }

        public static bool CreateReportFromSelected(string template, string file, string title1, string title2, string title3) =>
            CreateReport(template, file, new UI.ModelObjectSelector().GetSelectedObjects().OfType<ModelObject>(), title1, title2, title3);

        public static bool CreateReportFromAll(string template, string file, string title1, string title2, string title3) =>
            CreateReport(template, file, new ModelObjectSelector().GetAllObjects().OfType<ModelObject>(), title1, title2, title3);

        /// <summary>
        /// A report template (&lt;template&gt;.rpt in the model folder or XS_TEMPLATE_DIRECTORY) is text: a
        /// line starting "row:" is written once per object, the others once; %NAME% takes the object's
        /// report property NAME, %TITLE1% to %TITLE3% the titles. False when the template is missing.
        /// </summary>
        static bool CreateReport(string template, string file, IEnumerable<ModelObject> objects, params string[] titles)
        {
            string rpt = new[] { ModelFolder.Path, ModelFolder.Option("XS_TEMPLATE_DIRECTORY") }.Where(d => !string.IsNullOrEmpty(d))
                .SelectMany(d => d.Split(';')).Select(d => Path.Combine(d.Trim(), template + ".rpt")).FirstOrDefault(File.Exists);
            if (rpt == null) return false;
            var list = objects.ToList();
            var lines = new List<string>();
            foreach (string line in File.ReadAllLines(rpt))
            {
                string text = Regex.Replace(line, "%TITLE([123])%", m => titles[m.Groups[1].Value[0] - '1'] ?? "");
                if (!text.StartsWith("row:")) lines.Add(text);
                else lines.AddRange(list.Select(o => Regex.Replace(text.Substring(4), "%([A-Z0-9_.]+)%", m => Property(o, m.Groups[1].Value) ?? "")));
            }
            File.WriteAllLines(file, lines);
            return true;
        }

        /// <summary>False when the object's ASSEMBLY_POS or PART_POS holds a '?' (not numbered since it changed).</summary>
        public static bool IsNumberingUpToDate(ModelObject modelObject) =>
            !((Property(modelObject, "ASSEMBLY_POS") ?? "") + (Property(modelObject, "PART_POS") ?? "")).Contains("?");

        static string Property(ModelObject o, string name)
        {
            string value = null;
            return o.GetReportProperty(name, ref value) ? value : null;
        }
    }
}
