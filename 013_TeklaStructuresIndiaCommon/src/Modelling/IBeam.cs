using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.India.Common.Modelling
{
    /// <summary>
    /// A part given by its start and end points.
    /// </summary>
    public interface IBeam : IModelObject
    {
        Point StartPoint { get; set; }
        Point EndPoint { get; set; }
    }
}
