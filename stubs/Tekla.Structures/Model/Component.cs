// Stand-in for the host API (see stubs/README.md): a component (a plug-in instance named by Name and
// Number) with its input and its attributes by name. Inserting it runs its plug-in through the host
// (ComponentHost), with its input and attributes. The host records each run of a model plug-in or
// connection as one, with what the run inserted.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Model
{
    public class Component : ModelObject
    {
        public string Name { get; set; } = "";
        public int Number { get; set; }
        public ComponentInput Input { get; set; } = new ComponentInput();
        [JsonProperty] internal Dictionary<string, object> Attributes = new Dictionary<string, object>();
        /// <summary>The ids of what its plug-in's last run inserted (the host deletes them before it runs it again).</summary>
        [JsonProperty] internal List<int> Made = new List<int>();

        public Component() { }
        public Component(ComponentInput input) { Input = input; }

        internal override ModelObjectEnum Kind => ModelObjectEnum.COMPONENT;

        public void SetComponentInput(ComponentInput input) { Input = input; }

        /// <summary>Takes the name=value lines of the saved set attributes/&lt;Name&gt;.&lt;set&gt; (a system component's: &lt;Number&gt;.&lt;set&gt;) as attributes (text); false when there is none.</summary>
        public bool LoadAttributesFromFile(string set)
        {
            string file = ModelFolder.AttributesFolder == null ? null : Path.Combine(ModelFolder.AttributesFolder, (Name == "" ? Number.ToString() : Name) + "." + set);
            if (file == null || !File.Exists(file)) return false;
            foreach (string line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && !line.StartsWith("#")) Attributes[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            return true;
        }

        /// <summary>Stores the component, then the host runs its plug-in. A system component (a number, no plug-in name) is the host's own: it is kept as it is.</summary>
        public override bool Insert() => base.Insert() && (Name == "" || ComponentHost.Run == null || ComponentHost.Run(this));

        /// <summary>Stores the host's record of a plug-in run that has taken place (its plug-in is not run again).</summary>
        internal bool Record() => base.Insert();

        public void SetAttribute(string name, string value) { Attributes[name] = value; }
        public void SetAttribute(string name, double value) { Attributes[name] = value; }
        public void SetAttribute(string name, int value) { Attributes[name] = value; }
        public bool GetAttribute(string name, ref string value) { if (!(Attributes.TryGetValue(name, out object v) && v is string s)) return false; value = s; return true; }
        public bool GetAttribute(string name, ref double value) { if (!Attributes.TryGetValue(name, out object v) || v is string) return false; value = System.Convert.ToDouble(v); return true; }
        public bool GetAttribute(string name, ref int value) { if (!Attributes.TryGetValue(name, out object v) || v is string) return false; value = System.Convert.ToInt32(v); return true; }

        internal override string Describe() => base.Describe() + " name=" + Name + " number=" + Number + " " + Input.Describe()
            + " attributes: " + string.Join(" ", Attributes.Select(a => a.Key + "=" + System.Convert.ToString(a.Value, System.Globalization.CultureInfo.InvariantCulture)));
    }
}
