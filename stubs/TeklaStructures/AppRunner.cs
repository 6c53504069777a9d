// Stand-in for the host program (see stubs/README.md): starts an application entry of a part, a
// Main or a static method that the host calls by name.
using System;
using System.Linq;
using System.Reflection;

namespace TeklaStructures
{
    public static class AppRunner
    {
        public static object Run(string assemblyPath, string method, string[] arguments)
        {
            Assembly assembly = Assembly.LoadFrom(assemblyPath);
            // Libraries the application ships beside it (e.g. its resource reader) load from its folder.
            string folder = System.IO.Path.GetDirectoryName(assembly.Location);
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string file = System.IO.Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return System.IO.File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            // The host's texts have the application's (the .ail files in its folder and below), as for a shown application dialog.
            foreach (string ail in System.IO.Directory.GetFiles(folder, "*.ail", System.IO.SearchOption.AllDirectories))
                Tekla.Structures.TeklaStructures.Environment.Localization.LoadAilFile(ail);
            int dot = method.LastIndexOf('.');
            Type type = assembly.GetType(method.Substring(0, dot), true);
            MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
                .First(x => x.Name == method.Substring(dot + 1));
            var parameters = m.GetParameters();
            object[] values = parameters.Length == 1 && parameters[0].ParameterType == typeof(string[])
                ? new object[] { arguments }
                : parameters.Select((p, i) => Convert.ChangeType(arguments[i], p.ParameterType)).ToArray();
            return m.Invoke(null, values);
        }
    }
}
