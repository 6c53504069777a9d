// Stand-in for the host program (see stubs/README.md): inserting a component (Component.Insert)
// runs its plug-in, found by the component's name among the loaded assemblies: its data from the
// component's attributes, its input from the component's lists of objects (one input each), in the
// global work plane. The host records each run of a model plug-in or connection as a component (its
// name, values and input, what the run inserted); Modify runs it again on that input (Record).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Internal;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using Kind = Tekla.Structures.Plugins.PluginBase.InputDefinition.InputTypeEnum;

namespace TeklaStructures
{
    public static class ComponentRunner
    {
        public static bool Run(Component component)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
                .FirstOrDefault(t => typeof(PluginBase).IsAssignableFrom(t) && t.GetCustomAttribute<PluginAttribute>()?.Name == component.Name);
            if (type == null) return false;
            ConstructorInfo ctor = type.GetConstructors().First();
            Type dataType = ctor.GetParameters().Select(p => p.ParameterType).FirstOrDefault();
            object data = dataType == null ? null : Activator.CreateInstance(dataType);
            if (data != null) PluginRunner.Fill(data, Values(component));
            var plugin = (PluginBase)ctor.Invoke(data == null ? new object[0] : new[] { data });
            var workPlane = new Model().GetWorkPlaneHandler();
            TransformationPlane current = workPlane.GetCurrentTransformationPlane();
            workPlane.SetCurrentTransformationPlane(new TransformationPlane());
            HashSet<int> before = ModelFolder.Store.Ids();
            try { return plugin.Run(Inputs(component.Input)); }
            finally
            {
                workPlane.SetCurrentTransformationPlane(current);
                if (ModelFolder.Store.Get(component.Identifier.ID) is Component stored)
                {
                    stored.Made = Made(before);
                    ModelFolder.Store.Put(stored.Identifier.ID, stored);
                }
            }
        }

        /// <summary>The component's attributes as invariant text.</summary>
        internal static Dictionary<string, string> Values(Component component) =>
            component.Attributes.ToDictionary(a => a.Key, a => System.Convert.ToString(a.Value, CultureInfo.InvariantCulture));

        /// <summary>
        /// Runs a model plug-in or connection for its instance: a new one is recorded after a run that succeeds (its name,
        /// values and input); one run again has what it made before deleted and takes the values first.
        /// </summary>
        internal static bool Record(Component instance, Dictionary<string, string> values, Func<bool> run)
        {
            bool again = instance.Identifier.ID != 0;
            instance.Attributes = values.ToDictionary(v => v.Key, v => (object)v.Value);
            if (again)
            {
                Delete(instance.Made);
                instance.Modify();
            }
            HashSet<int> before = ModelFolder.Store.Ids();
            bool ok = run();
            instance.Made = Made(before);
            if (again) ModelFolder.Store.Put(instance.Identifier.ID, instance.ToGlobalCopy());
            else if (ok) instance.Record();
            return ok;
        }

        /// <summary>The ids stored now that were not before.</summary>
        internal static List<int> Made(HashSet<int> before) => ModelFolder.Store.Ids().Where(id => !before.Contains(id)).ToList();

        /// <summary>Deletes what a run inserted (model and drawing objects).</summary>
        internal static void Delete(IEnumerable<int> made)
        {
            foreach (int id in made)
            {
                object o = ModelFolder.Store.Get(id);
                if (o is ModelObject m) m.Delete();
                else (o as Tekla.Structures.Drawing.DatabaseObject)?.Delete();
            }
        }

        /// <summary>A plug-in's input as a component's, in order.</summary>
        internal static ComponentInput Input(List<PluginBase.InputDefinition> inputs)
        {
            var input = new ComponentInput();
            foreach (PluginBase.InputDefinition i in inputs)
            {
                input.Kinds.Add(i.GetInputType());
                object o = i.GetInput();
                if (o is Identifier id) input.Objects.Add(new List<int> { id.ID });
                else if (o is Point p) input.Positions.Add(new Point(p));
                else if (i.GetInputType() == Kind.INPUT_N_OBJECTS) input.Objects.Add(((ArrayList)o).Cast<Identifier>().Select(x => x.ID).ToList());
                else input.AddInputPolygon(new Polygon { Points = (ArrayList)o });
            }
            return input;
        }

        /// <summary>The component's input as a plug-in's: in the recorded order, else one input per list of objects.</summary>
        internal static List<PluginBase.InputDefinition> Inputs(ComponentInput input)
        {
            if (input.Kinds.Count == 0)
                return input.Objects.Select(ids => new PluginBase.InputDefinition(new ArrayList(ids.Select(id => new Identifier(id)).ToList()))).ToList();
            int objects = 0, positions = 0, polygons = 0;
            return input.Kinds.Select(kind =>
            {
                switch (kind)
                {
                    case Kind.INPUT_1_OBJECT: return new PluginBase.InputDefinition(new Identifier(input.Objects[objects++][0]));
                    case Kind.INPUT_N_OBJECTS: return new PluginBase.InputDefinition(new ArrayList(input.Objects[objects++].Select(id => new Identifier(id)).ToList()));
                    case Kind.INPUT_1_POINT: return new PluginBase.InputDefinition(new Point(input.Positions[positions++]));
                    default:
                        ArrayList points = input.Polygons[polygons++].Points;
                        return kind == Kind.INPUT_2_POINTS ? new PluginBase.InputDefinition((Point)points[0], (Point)points[1])
                            : new PluginBase.InputDefinition(new ArrayList(points.Cast<Point>().Select(p => new Point(p)).ToList()));
                }
            }).ToList();
        }

        /// <summary>A connection's input: its primary, then its secondaries.</summary>
        internal static ComponentInput Input(ConnectionBase connection)
        {
            var input = new ComponentInput();
            input.Objects.Add(new List<int> { connection.Primary.ID });
            if (connection.Secondaries.Count > 0) input.Objects.Add(connection.Secondaries.Select(s => s.ID).ToList());
            return input;
        }

        /// <summary>Gives a connection its primary and secondaries from its instance's input.</summary>
        internal static void Connect(ConnectionBase connection, ComponentInput input)
        {
            connection.Primary = new Identifier(input.Objects[0][0]);
            connection.Secondaries.AddRange(input.Objects.Skip(1).SelectMany(ids => ids).Select(id => new Identifier(id)));
        }

        static IEnumerable<Type> Types(System.Reflection.Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }
    }
}
