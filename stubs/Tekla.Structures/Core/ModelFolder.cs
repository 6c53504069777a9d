// Stand-in for the host (see stubs/README.md): the open model folder named by TS_MODEL.
// It holds model.json (objects, written back on commit), picks.txt (answers to Picker calls, in
// order), selection.txt (ids of the selected objects), options.txt (advanced options, name=value)
// and attributes/ (saved dialog attributes). The format is documented in stubs/README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Tekla.Structures
{
    public static class ModelFolder
    {
        static string openPath;
        static string loadedPath;
        static Dictionary<string, string> options;
        static Queue<string> picks;
        static Internal.Store store;

        /// <summary>Opens a model folder in place of TS_MODEL (null goes back to TS_MODEL).</summary>
        public static void Open(string path)
        {
            openPath = path;
            loadedPath = null;
        }

        public static string Path
        {
            get
            {
                string p = openPath ?? Environment.GetEnvironmentVariable("TS_MODEL");
                return string.IsNullOrEmpty(p) || !Directory.Exists(p) ? null : System.IO.Path.GetFullPath(p);
            }
        }

        static void Load()
        {
            string p = Path;
            if (p == loadedPath && store != null) return;
            loadedPath = p;
            options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            picks = new Queue<string>();
            store = new Internal.Store(p == null ? null : System.IO.Path.Combine(p, "model.json"));
            if (p == null) return;
            foreach (string line in ReadLines("options.txt"))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) options[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            foreach (string line in ReadLines("picks.txt")) picks.Enqueue(line);
        }

        static IEnumerable<string> ReadLines(string file)
        {
            string f = System.IO.Path.Combine(Path, file);
            if (!File.Exists(f)) return Enumerable.Empty<string>();
            return File.ReadAllLines(f).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"));
        }

        internal static Internal.Store Store { get { Load(); return store; } }

        /// <summary>The option of options.txt; null when it is not set, but the host always has a language (XS_LANGUAGE, ENGLISH by default).</summary>
        public static string Option(string name)
        {
            Load();
            if (options.TryGetValue(name, out string v)) return v;
            return string.Equals(name, "XS_LANGUAGE", StringComparison.OrdinalIgnoreCase) ? "ENGLISH" : null;
        }

        /// <summary>The next answer in picks.txt; the user interrupts when none is left.</summary>
        internal static string NextPick()
        {
            Load();
            if (picks.Count == 0) throw new ApplicationException("User interrupt");
            return picks.Dequeue();
        }

        internal static List<int> SelectedIds()
        {
            Load();
            if (Path == null) return new List<int>();
            return ReadLines("selection.txt").SelectMany(l => l.Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                .Select(int.Parse).ToList();
        }

        internal static void WriteSelection(IEnumerable<int> ids)
        {
            if (Path != null) File.WriteAllText(System.IO.Path.Combine(Path, "selection.txt"), string.Join(" ", ids) + Environment.NewLine);
        }

        /// <summary>The file of that name in the model's attributes folder (of any case); null when none.</summary>
        internal static string AttributesFile(string name) => Path == null ? null : Directory.GetDirectories(Path)
            .Where(d => System.IO.Path.GetFileName(d).Equals("attributes", StringComparison.OrdinalIgnoreCase))
            .Select(d => System.IO.Path.Combine(d, name)).FirstOrDefault(File.Exists);

        public static string AttributesFolder => Path == null ? null : System.IO.Path.Combine(Path, "attributes");

        /// <summary>What was inserted, modified and deleted since the folder was opened.</summary>
        public static IList<string> Changes => Store.Changes;
    }
}
