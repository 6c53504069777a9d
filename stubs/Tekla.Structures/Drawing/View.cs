// Stand-in for the host API (see stubs/README.md): a view of the model in a drawing, drawn at a
// scale (1:Scale): a length in the view is Scale times its length on paper.
using System;
using System.Globalization;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class View : ViewBase
    {
        public class ViewAttributes
        {
            public double Scale { get; set; } = 1;
            /// <summary>How far beyond its restriction box the view shows neighbouring parts (mm).</summary>
            public double ViewExtensionForNeighbourParts { get; set; }
        }

        public ViewAttributes Attributes { get; set; } = new ViewAttributes();

        /// <summary>The view's own system in the model (global coordinates); global by default.</summary>
        public CoordinateSystem ViewCoordinateSystem { get; set; } = new CoordinateSystem();

        /// <summary>The system in which the view is drawn (global coordinates); global by default.</summary>
        public CoordinateSystem DisplayCoordinateSystem { get; set; } = new CoordinateSystem();

        /// <summary>The part of the model that the view shows, in view coordinates.</summary>
        public AABB RestrictionBox { get; set; } = new AABB();

        /// <summary>The objects in the view that are of one of the types (or derive from one); all of them when no type is given.</summary>
        public DrawingObjectEnumerator GetAllObjects(params Type[] types) => new DrawingObjectEnumerator(ModelFolder.Store.All<DrawingObject>()
            .Where(o => o.ViewId == Identifier.ID && (types.Length == 0 || types.Any(t => t.IsInstanceOfType(o)))).OrderBy(o => o.Identifier.ID).ToList());

        public DrawingObjectEnumerator GetAllObjects(Type type) => GetAllObjects(new[] { type });

        /// <summary>The objects in the view that show model objects.</summary>
        public DrawingObjectEnumerator GetModelObjects() => GetObjects(new[] { typeof(ModelObject) });

        internal override string Describe() => base.Describe() + " scale=" + Attributes.Scale.ToString(CultureInfo.InvariantCulture);
    }
}
