// Stand-in for the host API (see stubs/README.md): the current work plane of the open model.
namespace Tekla.Structures.Model
{
    public class WorkPlaneHandler
    {
        internal static TransformationPlane Current = new TransformationPlane();

        public TransformationPlane GetCurrentTransformationPlane() => Current;

        public bool SetCurrentTransformationPlane(TransformationPlane plane)
        {
            Current = plane ?? new TransformationPlane();
            return true;
        }
    }
}
