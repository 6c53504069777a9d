// Stand-in for the host program (see stubs/README.md): a plug-in's WinForms dialog (the form class
// that [PluginUserInterface] names) and custom part instances. The dialog opens with its texts
// translated (.ail files beside the plug-in) and the starting values; Apply (and OK) runs the
// plug-in with them, Modify runs the selected instances (custom parts, the components that record
// model plug-in and connection runs, drawing plug-ins) again with the enabled values, Get loads the
// selected instance's values. A custom part
// takes its two points from the next picks.txt answer ("points ..."); the host records the
// instance (Model.CustomPart, with its values) and makes it the father of what its run inserts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Internal;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;

namespace TeklaStructures
{
    public static class PluginDialog
    {
        /// <summary>The values of the plug-in run now, and the instance it runs again (a CustomPart, a Component or a drawing Plugin; null: a new one).</summary>
        internal static Dictionary<string, string> Values = new Dictionary<string, string>();
        internal static object Target;

        /// <summary>Shows the form; returns what its Apply/Modify runs printed, or "cancelled".</summary>
        public static List<string> Show(Type formType, string name, Dictionary<string, string> values, Func<Dictionary<string, string>, List<string>> run)
        {
            var lines = new List<string>();
            int reported = ModelFolder.Changes.Count;
            Func<Dictionary<string, string>, bool> runAndReport = v =>
            {
                List<string> result;
                try { result = run(v); }
                catch (Exception e) { result = new List<string> { "error: " + (e.InnerException ?? e).Message }; }
                lines.AddRange(result);
                reported = ModelFolder.Changes.Count;
                return result.LastOrDefault() == "Run returned True";
            };
            DialogHost.Apply = (form, v) => runAndReport(Merge(values, v));
            DialogHost.Get = form => Selected(name).Select(InstanceValues).FirstOrDefault();
            DialogHost.Modify = (form, v) =>
            {
                bool ok = false;
                foreach (object instance in Selected(name))
                {
                    Target = instance;
                    try { ok |= runAndReport(Merge(InstanceValues(instance), v)); }
                    finally { Target = null; }
                }
                return ok;
            };
            using (var form = (PluginFormBase)Activator.CreateInstance(formType))
            {
                form.PluginName = name;
                // The dialog's texts are keys, translated from the .ail files in the plug-in's folder and below; the host's texts have them too.
                foreach (string ail in Directory.GetFiles(Path.GetDirectoryName(formType.Assembly.Location), "*.ail", SearchOption.AllDirectories))
                {
                    form.Localization.LoadAilFile(ail);
                    Tekla.Structures.TeklaStructures.Environment.Localization.LoadAilFile(ail);
                }
                form.Load += (s, e) => form.Localization.Localize(form);
                form.Load += (s, e) => form.SetValues(values);
                form.ShowDialog();
            }
            // What the dialog started on other threads (a pick cycle) goes on in the host: wait until nothing has
            // changed for half a second (a minute at most), then commit and report it.
            for (int i = 0, seen = -1, quiet = 0; i < 1200 && quiet < 10; i++, seen = ModelFolder.Changes.Count)
            {
                System.Threading.Thread.Sleep(50);
                quiet = ModelFolder.Changes.Count != seen ? 0 : quiet + 1;
            }
            if (ModelFolder.Changes.Count > reported)
            {
                new Model().CommitChanges();
                lines.AddRange(ModelFolder.Changes.Skip(reported));
            }
            return lines.Count == 0 ? new List<string> { "cancelled" } : lines;
        }

        /// <summary>
        /// An application dialog (not a PluginFormBase) runs the plug-in itself: its texts come from the host's
        /// (the .ail files in the plug-in's folder and below); the form shows until it closes, then what changed is reported.
        /// </summary>
        public static List<string> ShowApplication(Type formType)
        {
            int before = ModelFolder.Changes.Count;
            foreach (string ail in Directory.GetFiles(Path.GetDirectoryName(formType.Assembly.Location), "*.ail", SearchOption.AllDirectories))
                Tekla.Structures.TeklaStructures.Environment.Localization.LoadAilFile(ail);
            using (var form = (Form)Activator.CreateInstance(formType)) form.ShowDialog();
            new Model().CommitChanges();
            List<string> lines = ModelFolder.Changes.Skip(before).ToList();
            return lines.Count == 0 ? new List<string> { "cancelled" } : lines;
        }

        static Dictionary<string, string> Merge(Dictionary<string, string> under, Dictionary<string, string> over)
        {
            var merged = new Dictionary<string, string>(under);
            foreach (var v in over) merged[v.Key] = v.Value;
            return merged;
        }

        /// <summary>The selected instances of the plug-in (custom parts, components, drawing plug-ins), or those that made a selected object.</summary>
        static IEnumerable<object> Selected(string name)
        {
            var instances = ModelFolder.Store.All().Where(o => (o as CustomPart)?.Name == name || (o as Component)?.Name == name
                || (o as Tekla.Structures.Drawing.Plugin)?.Name == name).ToList();
            Func<object, int> id = o => o is ModelObject m ? m.Identifier.ID : ((Tekla.Structures.Drawing.DatabaseObject)o).GetIdentifier().ID;
            return ModelFolder.SelectedIds().Select(s => instances.FirstOrDefault(o => id(o) == s)
                    ?? instances.FirstOrDefault(o => ((o as Component)?.Made ?? (o as Tekla.Structures.Drawing.Plugin)?.Made)?.Contains(s) == true))
                .Where(o => o != null).GroupBy(id).Select(g => g.First() is ModelObject m ? ModelObject.Load(id(m)) : g.First()).ToList();
        }

        static Dictionary<string, string> InstanceValues(object instance) => instance is CustomPart c ? c.Values
            : instance is Component m ? ComponentRunner.Values(m) : ((Tekla.Structures.Drawing.Plugin)instance).UserProperties;

        /// <summary>Runs a custom part: a new instance from the picks, or Target again (its old children deleted).</summary>
        internal static bool Run(CustomPartBase plugin, Model model)
        {
            string name = plugin.GetType().GetCustomAttribute<PluginAttribute>()?.Name ?? "";
            CustomPart instance = Target as CustomPart;
            if (instance == null)
            {
                ArrayList points = new Picker().PickPoints(Picker.PickPointEnum.PICK_TWO_POINTS);
                instance = new CustomPart { Name = name, StartPoint = (Point)points[0], EndPoint = (Point)points[1], Values = Values };
                instance.Insert();
            }
            else
            {
                foreach (ModelObject child in instance.GetChildren().Cast<ModelObject>().ToList()) child.Delete();
                instance.Values = Values;
                instance.Modify();
            }
            HashSet<int> before = CustomPart.Ids();
            var workPlane = model.GetWorkPlaneHandler();
            workPlane.SetCurrentTransformationPlane(new TransformationPlane(instance.GetCoordinateSystem()));
            try
            {
                instance.Select();
                plugin.Positions = new List<Point> { instance.StartPoint, instance.EndPoint };
                return plugin.Run();
            }
            finally
            {
                workPlane.SetCurrentTransformationPlane(new TransformationPlane());
                instance.Adopt(before);
            }
        }
    }
}
