// Stand-in for the host API (see stubs/README.md): the environment folders that hold property
// files. They are the open model's attributes/ folder, then the folders named by the advanced
// options XS_PROJECT, XS_FIRM and XS_SYSTEM in options.txt (each may list several, separated by
// ';'; relative folders are taken from the model folder), each ending in the path separator.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Tekla.Structures.Dialog.UIControls
{
    public static class EnvironmentFiles
    {
        public static List<string> GetStandardPropertyFileDirectories()
        {
            var folders = new List<string>();
            if (ModelFolder.Path == null) return folders;
            folders.Add(ModelFolder.AttributesFolder);
            foreach (string option in new[] { "XS_PROJECT", "XS_FIRM", "XS_SYSTEM" })
            {
                string value = ModelFolder.Option(option);
                if (value == null) continue;
                foreach (string folder in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    folders.Add(Path.Combine(ModelFolder.Path, folder.Trim()));
            }
            return folders.Select(f => f.TrimEnd('/', '\\') + Path.DirectorySeparatorChar).ToList();
        }

        /// <summary>
        /// The names (without the extension) of the files with the given extension (with or
        /// without its leading dot) in the folders, each name once, in folder order.
        /// </summary>
        public static List<string> GetMultiDirectoryFileList(List<string> directories, string extension)
        {
            string suffix = "." + extension.TrimStart('.');
            var names = new List<string>();
            foreach (string folder in directories.Where(Directory.Exists))
                foreach (string file in Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                    if (file.Length > suffix.Length && file.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                    {
                        string name = file.Substring(0, file.Length - suffix.Length);
                        if (!names.Contains(name, StringComparer.OrdinalIgnoreCase)) names.Add(name);
                    }
            return names;
        }

        /// <summary>The file of that name in the first folder that has it; null when none has.</summary>
        public static FileInfo GetAttributeFile(List<string> directories, string fileName)
        {
            foreach (string folder in directories)
                if (File.Exists(Path.Combine(folder, fileName))) return new FileInfo(Path.Combine(folder, fileName));
            return null;
        }
    }
}
