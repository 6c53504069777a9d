// Stand-in for the host API (see stubs/README.md): the base of model objects, holding the identifier.
namespace Tekla.Structures.Model
{
    public abstract class Object
    {
        public Identifier Identifier { get; set; } = new Identifier();
    }
}
