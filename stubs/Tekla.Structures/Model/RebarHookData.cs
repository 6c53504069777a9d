// Stand-in for the host API (see stubs/README.md): the hook at one end of a bar.
namespace Tekla.Structures.Model
{
    public class RebarHookData
    {
        public enum RebarHookShapeEnum { NO_HOOK, HOOK_90_DEGREES, HOOK_135_DEGREES, HOOK_180_DEGREES, CUSTOM_HOOK, NONE = NO_HOOK }

        public RebarHookShapeEnum Shape { get; set; } = RebarHookShapeEnum.NO_HOOK;
        public double Angle { get; set; }
        public double Length { get; set; }
        public double Radius { get; set; }
    }
}
