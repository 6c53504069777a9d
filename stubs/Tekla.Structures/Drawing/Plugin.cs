// Stand-in for the host API (see stubs/README.md): a drawing plug-in placed in a view. The host
// inserts one when it runs a drawing plug-in; its user properties are the values it ran with.
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public class Plugin : DrawingObject
    {
        [JsonConstructor] Plugin() { }

        public Plugin(ViewBase view, string name) : base(view) { Name = name; }

        public string Name { get; set; } = "";

        internal override string Describe() => base.Describe() + " name=" + Name;
    }
}
