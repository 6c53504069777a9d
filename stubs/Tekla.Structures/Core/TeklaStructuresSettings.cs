// Stand-in for the host API (see stubs/README.md): advanced options, read from the open model
// folder's options.txt (name=value lines).
using System.Globalization;

namespace Tekla.Structures
{
    public static class TeklaStructuresSettings
    {
        public static bool GetAdvancedOption(string variableName, ref string value)
        {
            string v = ModelFolder.Option(variableName);
            if (v == null) return false;
            value = v;
            return true;
        }

        public static bool GetAdvancedOption(string variableName, ref bool value)
        {
            string v = ModelFolder.Option(variableName);
            if (v == null) return false;
            value = v.Trim().ToUpperInvariant() == "TRUE" || v.Trim() == "1";
            return true;
        }

        public static bool GetAdvancedOption(string variableName, ref int value)
        {
            string v = ModelFolder.Option(variableName);
            return v != null && int.TryParse(v.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>Each option named like a property in options.txt replaces its value.</summary>
        public static bool GetOptions(ref ComponentOptions options)
        {
            foreach (var property in typeof(ComponentOptions).GetProperties())
            {
                string v = ModelFolder.Option(property.Name);
                if (v != null) property.SetValue(options, System.Convert.ChangeType(v.Trim(), property.PropertyType, CultureInfo.InvariantCulture));
            }
            return true;
        }

        public static bool GetAdvancedOption(string variableName, ref double value)
        {
            string v = ModelFolder.Option(variableName);
            return v != null && double.TryParse(v.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
