// Stand-in for the host API (see stubs/README.md): the symbol files: the names of the .sym files in
// the open model folder and its "symbols" folder, without extension, sorted.
using System.IO;
using System.Linq;

namespace Tekla.Structures.Drawing
{
    public static class SymbolLibrary
    {
        public static StringList GetSymbolLibraries(bool includeSystemSymbols)
        {
            var result = new StringList();
            if (ModelFolder.Path == null) return result;
            result.AddRange(new[] { ModelFolder.Path, Path.Combine(ModelFolder.Path, "symbols") }.Where(Directory.Exists)
                .SelectMany(d => Directory.GetFiles(d, "*.sym")).Select(Path.GetFileNameWithoutExtension).Distinct().OrderBy(n => n));
            return result;
        }
    }
}
