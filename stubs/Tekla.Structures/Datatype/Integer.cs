// Stand-in for the host API (see stubs/README.md): a whole number as a dialog attribute holds it.
using System.Globalization;

namespace Tekla.Structures.Datatype
{
    public struct Integer
    {
        public int Value;

        public Integer(int value) { Value = value; }

        public static implicit operator Integer(int value) => new Integer(value);
        public static explicit operator int(Integer value) => value.Value;

        public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);
    }
}
