// Stand-in for the host (see stubs/README.md): a drawing object's property file (e.g. standard.drtxt,
// standard.grt), found in the environment folders (EnvironmentFiles). Its name=value lines set the
// attributes' public properties by their path (Font.Height=3.5, Line.Color=Red): enums by name, numbers
// invariant; other names are left alone.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Tekla.Structures.Dialog.UIControls;

namespace Tekla.Structures.Internal
{
    internal static class PropertyFile
    {
        internal static bool Load(object attributes, string fileName)
        {
            FileInfo file = EnvironmentFiles.GetAttributeFile(EnvironmentFiles.GetStandardPropertyFileDirectories(), fileName);
            if (file == null) return false;
            foreach (string line in File.ReadAllLines(file.FullName))
            {
                int eq = line.IndexOf('=');
                if (eq <= 0 || line.StartsWith("#")) continue;
                object target = attributes;
                PropertyInfo property = null;
                foreach (string name in line.Substring(0, eq).Trim().Split('.'))
                {
                    if (property != null) target = property.GetValue(target);
                    property = target?.GetType().GetProperty(name);
                    if (property == null) break;
                }
                if (property == null || !property.CanWrite) continue;
                string value = line.Substring(eq + 1).Trim();
                property.SetValue(target, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value, true)
                    : Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
            }
            return true;
        }
    }
}
