// Stand-in for the host API (see stubs/README.md): an operation on a part (cut, fitting, ...);
// Father is the part it works on.
namespace Tekla.Structures.Model
{
    public abstract class Boolean : ModelObject
    {
        ModelObject father;

        public ModelObject Father
        {
            get => father ?? (FatherId != 0 ? Load(FatherId) : null);
            set { father = value; FatherId = value?.Identifier.ID ?? 0; }
        }

        internal override void BeforeStore() { if (father != null) FatherId = father.Identifier.ID; }
    }
}
