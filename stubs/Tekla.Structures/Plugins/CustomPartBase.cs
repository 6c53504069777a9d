// Stand-in for the host API (see stubs/README.md): a custom part that the host runs. The host
// takes two picked points, records the instance (a Model.CustomPart that owns what Run inserts),
// sets the work plane to the instance's coordinate system and gives the points in it.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Plugins
{
    public abstract class CustomPartBase
    {
        /// <summary>Set by the host: the picked points, in the custom part's coordinate system.</summary>
        public List<Point> Positions { get; set; } = new List<Point>();

        public abstract bool Run();

        /// <summary>True for the host's empty value of a data field (left empty in the dialog).</summary>
        public bool IsDefaultValue(int value) => value == int.MinValue;
        public bool IsDefaultValue(double value) => value == int.MinValue;
        public bool IsDefaultValue(string value) => value == "";
    }
}
