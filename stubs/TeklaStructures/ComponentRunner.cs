// Stand-in for the host program (see stubs/README.md): inserting a component (Component.Insert)
// runs its plug-in, found by the component's name among the loaded assemblies: its data from the
// component's attributes, its input from the component's lists of objects (one input each), in the
// global work plane.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;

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
            if (data != null)
                PluginRunner.Fill(data, component.Attributes.ToDictionary(a => a.Key, a => System.Convert.ToString(a.Value, CultureInfo.InvariantCulture)));
            var plugin = (PluginBase)ctor.Invoke(data == null ? new object[0] : new[] { data });
            var input = component.Input.Objects
                .Select(ids => new PluginBase.InputDefinition(new ArrayList(ids.Select(id => new Identifier(id)).ToList()))).ToList();
            var workPlane = new Model().GetWorkPlaneHandler();
            TransformationPlane current = workPlane.GetCurrentTransformationPlane();
            workPlane.SetCurrentTransformationPlane(new TransformationPlane());
            try { return plugin.Run(input); }
            finally { workPlane.SetCurrentTransformationPlane(current); }
        }

        static IEnumerable<Type> Types(System.Reflection.Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }
    }
}
