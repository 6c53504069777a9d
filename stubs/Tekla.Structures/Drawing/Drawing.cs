// Stand-in for the host API (see stubs/README.md): a drawing of the open model; "Active" in
// model.json marks the drawing open in the editor.
using System;
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public abstract class Drawing : DatabaseObject
    {
        public string Name { get; set; } = "";

        [JsonProperty] internal bool Active;

        [JsonProperty] public string Mark { get; internal set; } = "";
        [JsonProperty] public DateTime CreationDate { get; internal set; }
        [JsonProperty] public DateTime ModificationDate { get; internal set; }
        public string Title1 { get; set; } = "";
        public string Title2 { get; set; } = "";
        public string Title3 { get; set; } = "";
        [JsonProperty] public bool IsIssued { get; internal set; }
        [JsonProperty] public bool IsLocked { get; internal set; }
        [JsonProperty] public bool IsFrozen { get; internal set; }
        [JsonProperty] public bool IsMasterDrawing { get; internal set; }
        [JsonProperty] public DrawingUpToDateStatus UpToDateStatus { get; internal set; } = DrawingUpToDateStatus.DrawingIsUpToDate;

        /// <summary>The sheet size (mm) and the revision mark (the REVISION.MARK report property).</summary>
        [JsonProperty] internal double SheetWidth = 420, SheetHeight = 297;
        [JsonProperty] internal string RevisionMark = "";

        public ContainerView GetSheet() => new ContainerView(this);

        /// <summary>Saves the drawings and the model to the open model folder.</summary>
        public bool CommitChanges() => new Model.Model().CommitChanges();

        internal override string Describe() => base.Describe() + " name=" + Name;
    }
}
