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
        /// entry. The stand-in runs two kinds of macro: a drawing export, a macro whose text names
        /// _temp.dxf or _temp.dwg, writes the drawing open in the editor to that file in the plot file
        /// folder (see Internal/DrawingExport.cs); another runs the Akit commands it knows (see
        /// Internal/AkitScript.cs). False when the file, the open drawing or a known command is missing.
        /// </summary>
        public static bool RunMacro(string fileName)
        {
            string macroDirectory = (ModelFolder.Option("XS_MACRO_DIRECTORY") ?? "").Split(';')[0];
            string file = Path.GetFullPath(Path.Combine(macroDirectory, "modeling", fileName.Replace('\\', Path.DirectorySeparatorChar)));
            if (macroDirectory.Length == 0 || !File.Exists(file)) return false;
            Match export = Regex.Match(File.ReadAllText(file), @"_temp\.(dxf|dwg)");
            if (!export.Success) return AkitScript.Run(File.ReadAllText(file));
            Drawing.Drawing drawing = new Drawing.DrawingHandler().GetActiveDrawing();
            if (!export.Success || drawing == null) return false;
            DrawingExport.Write(drawing, Path.Combine(DrawingExport.PlotFolder(), export.Value));
            return true;
        }

        /// <summary>The stand-in runs a macro to its end before RunMacro returns.</summary>
        public static bool IsMacroRunning() => false;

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

        /// <summary>
        /// True when the object passes the view filter file (the name, ".vf" added when it has no
        /// extension, in the environment folders). The file holds SECTION_OBJECT_GROUP blocks, each
        /// "{", then lines: on (1), category, property ("pro" + name), condition, value, the "&&" or
        /// "||" to the next block, "(", ")", then "}". A row counts when it is on; category co_object
        /// is any object (OBJECT_TYPE 11 is a cut), co_part a part, co_bolt a bolt group,
        /// co_reinforcing_bar reinforcement; other properties are report properties; "*" in a value
        /// matches any text. False when the file is missing.
        /// </summary>
        public static bool ObjectMatchesToFilter(ModelObject modelObject, string filterName)
        {
            string name = Path.HasExtension(filterName) ? filterName : filterName + ".vf";
            FileInfo file = Dialog.UIControls.EnvironmentFiles.GetAttributeFile(Dialog.UIControls.EnvironmentFiles.GetStandardPropertyFileDirectories(), name);
            // A selection filter's name (attributes/<name>.SObjGrp, see GetObjectsByFilterName) when no view filter has it.
            if (file == null && modelObject != null && !Path.HasExtension(filterName) && ModelFolder.AttributesFile(filterName + ".SObjGrp") != null)
            {
                ModelObjectEnumerator passing = new ModelObjectSelector().GetObjectsByFilterName(filterName);
                while (passing.MoveNext()) if (passing.Current.Identifier.ID == modelObject.Identifier.ID) return true;
                return false;
            }
            if (file == null || modelObject == null) return false;
            string[] lines = File.ReadAllLines(file.FullName).Select(l => l.Trim()).ToArray();
            bool? result = null;
            string join = "&&";
            for (int i = 0; i + 7 < lines.Length; i++)
            {
                if (lines[i] != "SECTION_OBJECT_GROUP" || lines[i + 1] != "{" || lines[i + 2] != "1") continue;
                bool row = RowMatches(modelObject, lines[i + 3], lines[i + 4], lines[i + 5], lines[i + 6]);
                result = result == null ? row : join == "||" ? result.Value || row : result.Value && row;
                join = lines[i + 7];
            }
            return result ?? true;
        }

        static bool RowMatches(ModelObject o, string category, string property, string condition, string value)
        {
            bool applies = category == "co_object" || (category == "co_part" && o is Part) || (category == "co_bolt" && o is BoltGroup)
                || (category == "co_reinforcing_bar" && o is Reinforcement);
            if (!applies) return false;
            string name = property.StartsWith("pro") ? property.Substring(3) : property;
            string actual = name == "OBJECT_TYPE" ? (o is BooleanPart ? "11" : "0") : Property(o, name) ?? "";
            bool equal = Regex.IsMatch(actual, "^" + Regex.Escape(value).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase);
            bool numbers = double.TryParse(actual, NumberStyles.Float, CultureInfo.InvariantCulture, out double a)
                & double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double v);
            switch (condition)
            {
                case "==": return equal;
                case "!=": return !equal;
                case "<": return numbers && a < v;
                case ">": return numbers && a > v;
                case "<=": return numbers && a <= v;
                case ">=": return numbers && a >= v;
                default: return false;
            }
        }

        static string Property(ModelObject o, string name)
        {
            string value = null;
            return o.GetReportProperty(name, ref value) ? value : null;
        }
    }
}
