// Stand-in for the host program (see stubs/README.md): runs a model plug-in found by its
// [Plugin] name. Its data comes from the empty values of the host, the defaults of an inline .inp
// dialog, the saved attributes (attributes/<name>.standard in the model folder) and name=value
// arguments, in that order; then DefineInput (answered from picks.txt), Run and a commit. A
// connection (ConnectionBase) takes its primary and secondaries from picks.txt instead of DefineInput;
// a custom part (CustomPartBase) its two points (see PluginDialog). Each run of a model plug-in or
// connection is recorded as a Component (ComponentRunner.Record), a drawing plug-in's as a drawing Plugin.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;
using Assembly = System.Reflection.Assembly;

namespace TeklaStructures
{
    public static class PluginRunner
    {
        public const int EmptyInt = int.MinValue;
        public const double EmptyDouble = int.MinValue;

        /// <summary>Inserting a component runs its plug-in (ComponentRunner).</summary>
        static PluginRunner() { Tekla.Structures.Internal.ComponentHost.Run = ComponentRunner.Run; }

        /// <summary>The plug-in class of that name (its data class may carry the same [Plugin] name).</summary>
        public static Type Find(Assembly assembly, string name) =>
            assembly.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<PluginAttribute>()?.Name == name
                && new[] { typeof(PluginBase), typeof(ConnectionBase), typeof(CustomPartBase), typeof(DrawingPluginBase) }.Any(b => b.IsAssignableFrom(t)))
            ?? throw new ArgumentException("no plug-in named " + name + " in " + assembly.GetName().Name);

        public static List<string> Run(string assemblyPath, string name, IList<string> arguments, bool dialog)
        {
            Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(assemblyPath));
            // The plug-in's own libraries (e.g. those its resources name) are found beside it.
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = Path.Combine(Path.GetDirectoryName(assembly.Location), new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            Type type = Find(assembly, name);
            ConstructorInfo ctor = type.GetConstructors().First();
            Type dataType = ctor.GetParameters().Select(p => p.ParameterType).FirstOrDefault();
            object data = dataType == null ? null : Activator.CreateInstance(dataType);
            Dictionary<string, string> values = Values(type, name, arguments);
            if (dialog)
            {
                string inp = type.GetCustomAttribute<PluginUserInterfaceAttribute>()?.Description;
                Type form = inp == null ? null : assembly.GetType(inp);
                if (form != null && !typeof(Tekla.Structures.Dialog.PluginFormBase).IsAssignableFrom(form))
                    return PluginDialog.ShowApplication(form);
                if (form != null)
                    return PluginDialog.Show(form, name, values, v =>
                    {
                        object d = dataType == null ? null : Activator.CreateInstance(dataType);
                        if (d != null) Fill(d, v);
                        PluginDialog.Values = v;
                        return Execute(() => ctor.Invoke(d == null ? new object[0] : new[] { d }));
                    });
                if (inp == null || !inp.Contains("attribute(")) throw new ArgumentException(name + " has no inline dialog");
                values = InpForm.Show(inp, values, Path.GetDirectoryName(assembly.Location));
                if (values == null) return new List<string> { "cancelled" };
            }
            if (data != null) Fill(data, values);
            PluginDialog.Values = values;
            return Execute(() => ctor.Invoke(data == null ? new object[0] : new[] { data }));
        }

        /// <summary>The values the plug-in's data starts from: dialog defaults, saved attributes, arguments.</summary>
        public static Dictionary<string, string> Values(Type type, string name, IList<string> arguments)
        {
            var values = new Dictionary<string, string>();
            string inp = type.GetCustomAttribute<PluginUserInterfaceAttribute>()?.Description;
            if (inp != null && inp.Contains("attribute("))
                foreach (InpForm.Attribute a in InpForm.Parse(inp)) if (a.Default != null) values[a.Name] = a.Default;
            string saved = ModelFolder.AttributesFolder == null ? null : Path.Combine(ModelFolder.AttributesFolder, name + ".standard");
            if (saved != null && File.Exists(saved)) Assign(values, File.ReadAllLines(saved));
            Assign(values, arguments);
            return values;
        }

        static void Assign(Dictionary<string, string> values, IEnumerable<string> lines)
        {
            foreach (string line in lines)
            {
                int eq = line.IndexOf('=');
                if (eq > 0) values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        /// <summary>Sets each [StructuresField] of the data: the given value, else the host's empty value.</summary>
        public static void Fill(object data, Dictionary<string, string> values)
        {
            foreach (FieldInfo f in data.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                string attribute = f.GetCustomAttribute<StructuresFieldAttribute>()?.AttributeName;
                if (attribute == null) continue;
                values.TryGetValue(attribute, out string v);
                f.SetValue(data, Convert(v, f.FieldType));
            }
        }

        static object Convert(string v, Type t)
        {
            if (t == typeof(string)) return v ?? "";
            if (t == typeof(int)) return string.IsNullOrEmpty(v) ? EmptyInt : (int)double.Parse(v, CultureInfo.InvariantCulture);
            if (t == typeof(double)) return string.IsNullOrEmpty(v) ? EmptyDouble : double.Parse(v, CultureInfo.InvariantCulture);
            throw new ArgumentException("data field type " + t + " is not one the host fills");
        }

        /// <summary>Creates the plug-in, asks for its input, runs it, commits, and reports the changes.</summary>
        public static List<string> Execute(Func<object> create)
        {
            int before = ModelFolder.Changes.Count;
            var model = new Model();
            model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
            object created = create();
            bool ok;
            string name = created.GetType().GetCustomAttribute<PluginAttribute>()?.Name ?? "";
            Component target = PluginDialog.Target as Component;
            if (created is ConnectionBase connection)
            {
                if (target != null) ComponentRunner.Connect(connection, target.Input);
                else Connect(connection);
                model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
                ok = ComponentRunner.Record(target ?? new Component(ComponentRunner.Input(connection)) { Name = name }, PluginDialog.Values, connection.Run);
            }
            else if (created is CustomPartBase customPart)
            {
                ok = PluginDialog.Run(customPart, model);
            }
            else if (created is DrawingPluginBase drawingPlugin)
            {
                var placed = PluginDialog.Target as Tekla.Structures.Drawing.Plugin;
                List<DrawingPluginBase.InputDefinition> input = placed == null ? drawingPlugin.DefineInput() : placed.Inputs.Select(i => new DrawingPluginBase.InputDefinition
                    { View = Tekla.Structures.Drawing.DatabaseObject.Load(i.ViewId) as Tekla.Structures.Drawing.ViewBase, Point = i.Point,
                      DrawingObject = Tekla.Structures.Drawing.DatabaseObject.Load(i.ObjectId) as Tekla.Structures.Drawing.DrawingObject }).ToList();
                if (placed != null)
                {
                    ComponentRunner.Delete(placed.Made);
                    placed.UserProperties = new Dictionary<string, string>(PluginDialog.Values);
                    placed.Modify();
                }
                else if (input.Count > 0) placed = PlaceDrawingPlugin(name, input);
                HashSet<int> stored = ModelFolder.Store.Ids();
                int busy = BusyWorkers();
                ok = drawingPlugin.Run(input);
                // What the plug-in's Run hands to worker threads goes on in the host: wait until no more worker threads
                // are busy than before and nothing has changed for half a second (a minute at most).
                for (int i = 0, seen = -1, quiet = 0; i < 1200 && quiet < 10; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    int now = ModelFolder.Changes.Count;
                    quiet = now != seen || BusyWorkers() > busy ? 0 : quiet + 1;
                    seen = now;
                }
                if (placed != null && Tekla.Structures.Drawing.DatabaseObject.Load(placed.GetIdentifier().ID) is Tekla.Structures.Drawing.Plugin record)
                {
                    record.Made = ComponentRunner.Made(stored);
                    ModelFolder.Store.Put(record.GetIdentifier().ID, record);
                }
            }
            else
            {
                var plugin = (PluginBase)created;
                List<PluginBase.InputDefinition> input = target != null ? ComponentRunner.Inputs(target.Input) : Questions.Answer(plugin.DefineInput);
                model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
                ok = ComponentRunner.Record(target ?? new Component(ComponentRunner.Input(input)) { Name = name }, PluginDialog.Values, () => plugin.Run(input));
            }
            model.CommitChanges();
            var lines = ModelFolder.Changes.Skip(before).ToList();
            lines.Add("Run returned " + ok);
            return lines;
        }

        /// <summary>The host places a drawing plug-in in the view of its first input; its values become the object's user properties, and it keeps its input.</summary>
        static Tekla.Structures.Drawing.Plugin PlaceDrawingPlugin(string name, List<DrawingPluginBase.InputDefinition> input)
        {
            var placed = new Tekla.Structures.Drawing.Plugin(input[0].View, name) { Inputs = input.Select(i => new Tekla.Structures.Drawing.Plugin.Input
                { ViewId = i.View?.GetIdentifier().ID ?? 0, Point = i.Point, ObjectId = i.DrawingObject?.GetIdentifier().ID ?? 0 }).ToList() };
            if (!placed.Insert()) return null;
            foreach (var v in PluginDialog.Values) placed.SetUserProperty(v.Key, v.Value);
            return placed;
        }

        static int BusyWorkers()
        {
            System.Threading.ThreadPool.GetMaxThreads(out int max, out _);
            System.Threading.ThreadPool.GetAvailableThreads(out int available, out _);
            return max - available;
        }

        /// <summary>A connection's primary is the next pick (object ID), its secondaries the one after (objects ID ...).</summary>
        static void Connect(ConnectionBase connection)
        {
            var picker = new Picker();
            connection.Primary = picker.PickObject(Picker.PickObjectEnum.PICK_ONE_PART).Identifier;
            var type = connection.GetType().GetCustomAttribute<SecondaryTypeAttribute>()?.Type;
            if (type == ConnectionBase.SecondaryType.SECONDARY_TYPE_NO) return;
            ModelObjectEnumerator secondaries = picker.PickObjects(Picker.PickObjectsEnum.PICK_N_PARTS);
            while (secondaries.MoveNext()) connection.Secondaries.Add(secondaries.Current.Identifier);
        }
    }
}
