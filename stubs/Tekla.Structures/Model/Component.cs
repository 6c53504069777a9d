// Stand-in for the host API (see stubs/README.md): a component (a plug-in instance named by Name and
// Number) with its input and its attributes by name.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tekla.Structures.Model
{
    public class Component : ModelObject
    {
        public string Name { get; set; } = "";
        public int Number { get; set; }
        public ComponentInput Input { get; set; } = new ComponentInput();
        [JsonProperty] internal Dictionary<string, object> Attributes = new Dictionary<string, object>();

        public Component() { }
        public Component(ComponentInput input) { Input = input; }

        internal override ModelObjectEnum Kind => ModelObjectEnum.COMPONENT;

        public void SetAttribute(string name, string value) { Attributes[name] = value; }
        public void SetAttribute(string name, double value) { Attributes[name] = value; }
        public void SetAttribute(string name, int value) { Attributes[name] = value; }
        public bool GetAttribute(string name, ref string value) { if (!(Attributes.TryGetValue(name, out object v) && v is string s)) return false; value = s; return true; }
        public bool GetAttribute(string name, ref double value) { if (!Attributes.TryGetValue(name, out object v) || v is string) return false; value = System.Convert.ToDouble(v); return true; }
        public bool GetAttribute(string name, ref int value) { if (!Attributes.TryGetValue(name, out object v) || v is string) return false; value = System.Convert.ToInt32(v); return true; }

        internal override string Describe() => base.Describe() + " name=" + Name + " number=" + Number;
    }
}
