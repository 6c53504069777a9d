// Stand-in machinery for the ISM SDK: the table sections it knows, from sections.txt beside the
// assembly ("ORGANIZATION NAME" a line, # for comments).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Bentley.Structural.Ism.Api_5_0
{
    internal static class IsmSectionCatalog
    {
        private static List<string[]> entries;

        private static List<string[]> Entries()
        {
            if (entries != null) return entries;
            // CodeBase: where the library was loaded from, also when a test runner shadow-copies it.
            string file = Path.Combine(Path.GetDirectoryName(new System.Uri(typeof(IsmSectionCatalog).Assembly.CodeBase).LocalPath), "sections.txt");
            entries = File.Exists(file)
                ? File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).Select(l => l.Split(new[] { ' ' }, 2)).Where(e => e.Length == 2).ToList()
                : new List<string[]>();
            return entries;
        }

        internal static IList<string> Organizations() { return Entries().Select(e => e[0]).Distinct().ToList(); }

        internal static bool Contains(string organization, string name) { return Entries().Any(e => e[0] == organization && e[1] == name); }
    }
}
