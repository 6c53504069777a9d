// Stand-in for the host API (see stubs/README.md): a view of a drawing (or its sheet); the
// objects in it take their coordinates from it.
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public abstract class ViewBase : DrawingObject
    {
        /// <summary>The id of the drawing the view belongs to.</summary>
        [JsonProperty] internal int DrawingId;

        protected ViewBase() { }

        internal override string Describe() => base.Describe() + " drawing=" + DrawingId;
    }
}
