// Stand-in for the host API (see stubs/README.md): a drawing plug-in placed in a view. The host
// inserts one when it runs a drawing plug-in; its user properties are the values it ran with, and it
// keeps its input and what the run inserted (Modify runs it again). A
// plug-in of the host itself (e.g. "Pattern line") is kept with its input points and attributes.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class Plugin : DrawingObject
    {
        [JsonConstructor] Plugin() { }

        public Plugin(ViewBase view, string name) : base(view) { Name = name; }

        public string Name { get; set; } = "";

        /// <summary>The picked points (view coordinates) and the attribute values (invariant text), by name.</summary>
        [JsonProperty] internal List<Point> InputPoints = new List<Point>();
        [JsonProperty] internal Dictionary<string, string> Values = new Dictionary<string, string>();

        /// <summary>The host's record of its run: each input (a view with a point in its coordinates, or with a drawing
        /// object) and the ids of what the run inserted.</summary>
        [JsonProperty] internal List<Input> Inputs = new List<Input>();
        [JsonProperty] internal List<int> Made = new List<int>();

        internal class Input { public int ViewId; public Point Point; public int ObjectId; }

        public bool SetPickerInput(PluginPickerInput input)
        {
            InputPoints = input.SelectMany(i => i.Points).Select(p => new Point(p)).ToList();
            return true;
        }

        public bool SetAttribute(string name, string value) { Values[name] = value; return true; }
        public bool SetAttribute(string name, int value) => SetAttribute(name, value.ToString(CultureInfo.InvariantCulture));
        public bool SetAttribute(string name, double value) => SetAttribute(name, value.ToString(CultureInfo.InvariantCulture));

        internal override string Describe() => base.Describe() + " name=" + Name
            + (InputPoints.Count > 0 ? " points=" + string.Join("; ", InputPoints.Select(p => p.ToString())) : "")
            + string.Concat(Values.Select(v => " " + v.Key + "=" + v.Value));
    }
}
