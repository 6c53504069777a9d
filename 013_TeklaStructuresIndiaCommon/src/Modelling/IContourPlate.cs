namespace Tekla.Structures.India.Common.Modelling
{
    /// <summary>
    /// A plate given by its contour.
    /// </summary>
    public interface IContourPlate : IModelObject
    {
    }
}
