// Stand-in for the host API (see stubs/README.md): what the host knows of the loaded plug-ins.
using System;
using System.Linq;
using System.Reflection;
using Tekla.Structures.Plugins;

namespace Tekla.Structures.Internal
{
    public static class Plugins
    {
        /// <summary>True when a loaded drawing plug-in has that name: its assembly's, its class's or its [Plugin] name.</summary>
        public static bool IsDrawingPlugin(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Any(t => typeof(DrawingPluginBase).IsAssignableFrom(t) && !t.IsAbstract
                    && (t.Assembly.GetName().Name == name || t.Name == name || t.GetCustomAttribute<PluginAttribute>()?.Name == name));
    }
}
