// Stand-in for the host API (see stubs/README.md): the attributes of an angle dimension, by the
// name of their file (the defaults here, and the name).
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public class AngleDimensionAttributes : DimensionSetBaseAttributes
    {
        [JsonConstructor] AngleDimensionAttributes() { }

        public AngleDimensionAttributes(string attributesFile) { AttributesFile = attributesFile; }

        public string AttributesFile { get; set; } = "standard";
    }
}
