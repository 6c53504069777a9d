// Stand-in for the host API (see stubs/README.md): a view of a drawing (or its sheet); the
// objects in it take their coordinates from it.
using System;
using System.Linq;
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public abstract class ViewBase : DrawingObject
    {
        /// <summary>The id of the drawing the view belongs to.</summary>
        [JsonProperty] internal int DrawingId;

        protected ViewBase() { }

        /// <summary>The objects in the view, in id order.</summary>
        public DrawingObjectEnumerator GetObjects() => GetObjects(new[] { typeof(DrawingObject) });

        /// <summary>The objects in the view that are of one of the types (or derive from one).</summary>
        public DrawingObjectEnumerator GetObjects(Type[] types) => new DrawingObjectEnumerator(ModelFolder.Store.All<DrawingObject>()
            .Where(o => o.ViewId == Identifier.ID && types.Any(t => t.IsInstanceOfType(o))).OrderBy(o => o.Identifier.ID).ToList());

        /// <summary>The objects in the view that are of one of the types (the stand-in's views are not nested: as GetObjects).</summary>
        public DrawingObjectEnumerator GetAllObjects(params Type[] types) => GetObjects(types);

        internal override string Describe() => base.Describe() + " drawing=" + DrawingId;
    }
}
