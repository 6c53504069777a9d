// Stand-in for the host API (see stubs/README.md): a load group of the model.
namespace Tekla.Structures.Model
{
    public class LoadGroup : ModelObject
    {
        public string GroupName { get; set; } = "";
        internal override ModelObjectEnum Kind => ModelObjectEnum.LOAD_GROUP;
    }
}
