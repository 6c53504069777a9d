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

        public static bool GetAdvancedOption(string variableName, ref double value)
        {
            string v = ModelFolder.Option(variableName);
            return v != null && double.TryParse(v.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
