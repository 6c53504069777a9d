namespace CompareObjects.Tools
{
    using Tekla.Structures;

    /// <summary>
    /// A user-defined attribute of an object: its name, value and type. Two are equal when all
    /// three are, so a list's Contains finds the same attribute with the same value.
    /// </summary>
    public class SmartProperty
    {
        public SmartProperty(string name, object value, PropertyTypeEnum type)
        {
            Name = name;
            Value = value;
            Type = type;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }

        public PropertyTypeEnum Type { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as SmartProperty;
            return other != null && other.Name == Name && other.Type == Type && Equals(other.Value, Value);
        }

        public override int GetHashCode()
        {
            return (Name ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            return Name + ": " + Value;
        }
    }
}
