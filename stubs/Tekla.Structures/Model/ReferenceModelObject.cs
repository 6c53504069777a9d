// Stand-in for the host API (see stubs/README.md): an object of a reference model; its report
// properties (e.g. BOUNDING_BOX_MIN_X) are its stored user properties.
namespace Tekla.Structures.Model
{
    public class ReferenceModelObject : ModelObject
    {
    }
}
