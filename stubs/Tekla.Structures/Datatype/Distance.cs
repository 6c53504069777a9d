// Stand-in for the host API (see stubs/README.md): a length in millimetres, as dialog attributes
// and grid cells hold it (text in the invariant culture).
using System.Globalization;

namespace Tekla.Structures.Datatype
{
    public struct Distance
    {
        public double Value;

        public Distance(double value) { Value = value; }

        public static bool TryParse(string text, out Distance result)
        {
            bool ok = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double v);
            result = new Distance(v);
            return ok;
        }

        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);
    }
}
