namespace Tekla.Structures.India.Common.Modelling
{
    /// <summary>
    /// An object that the modelling classes insert into the model.
    /// </summary>
    public interface IModelObject
    {
        bool Insert();
        void SetLabel(string label);
    }
}
