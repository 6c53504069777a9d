// Stand-in for the host API (see stubs/README.md): a reference model inserted into the model; its
// report properties (e.g. BOUNDING_BOX_MIN_X) are its stored user properties.
namespace Tekla.Structures.Model
{
    public class ReferenceModel : ModelObject
    {
    }
}
