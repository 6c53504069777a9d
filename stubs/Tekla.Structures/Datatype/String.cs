// Stand-in for the host API (see stubs/README.md): a text as a dialog attribute holds it.
namespace Tekla.Structures.Datatype
{
    public struct String
    {
        public string Value;

        public String(string value) { Value = value; }

        public static explicit operator String(string value) => new String(value);
        public static explicit operator string(String value) => value.Value;

        public override string ToString() => Value ?? "";

        public static bool operator ==(String a, String b) => a.Value == b.Value;
        public static bool operator !=(String a, String b) => a.Value != b.Value;
        public override bool Equals(object other) => other is String s && s == this;
        public override int GetHashCode() => (Value ?? "").GetHashCode();
    }
}
