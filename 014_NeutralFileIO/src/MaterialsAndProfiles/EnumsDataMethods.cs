/*
 * Classification enums: a material category whose default zero value is Unknown, and regular
 * polygon shape types that each carry a Description attribute with their display text.
 */
using System.ComponentModel;
using System.Diagnostics;
using Tekla.Structures.Dialog;
using Tekla.Structures.Geometry3d;
using Process = System.Diagnostics.Process;
using Material = Tekla.Structures.Model.Material;

namespace NeutralFileIO.MaterialsAndProfiles
{
    public enum MaterialTypeEnum
    {
        Unknown,
        Steel,
        Timber,
        Concrete,
        Other
    }
}

namespace NeutralFileIO.Tools
{
    /// <summary>
    /// Shapes with a fixed number of sides use that count as their value (Rectangle 4 up to Octagon
    /// 8), the remaining shapes take 9 to 13, and None is 0.
    /// </summary>
    public enum RegularPolygonType
    {
        [Description("None")]
        None,
        [Description("Rectangle")]
        Rectangle = 4,
        [Description("Pentagon")]
        Pentagon = 5,
        [Description("Hexagon")]
        Hexagon = 6,
        [Description("Octagon")]
        Octagon = 8,
        [Description("Trapezium")]
        Trapezium = 9,
        [Description("Parallelogram")]
        Parallelogram = 10,
        [Description("Elbow")]
        Elbow = 11,
        [Description("Tee")]
        Tee = 12,
        [Description("Cee")]
        Cee = 13
    }
}
