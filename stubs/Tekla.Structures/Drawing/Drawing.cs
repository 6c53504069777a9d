// Stand-in for the host API (see stubs/README.md): a drawing of the open model; "Active" in
// model.json marks the drawing open in the editor.
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public abstract class Drawing : DatabaseObject
    {
        public string Name { get; set; } = "";

        [JsonProperty] internal bool Active;

        /// <summary>Saves the drawings and the model to the open model folder.</summary>
        public bool CommitChanges() => new Model.Model().CommitChanges();

        internal override string Describe() => base.Describe() + " name=" + Name;
    }
}
