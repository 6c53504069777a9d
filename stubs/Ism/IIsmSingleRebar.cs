// Stand-in for the ISM SDK's single rebar with its end hooks.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmSingleRebar : IIsmParallelRebar
    {
        IsmRebarHook? StartHook { get; set; }
        IsmRebarHook? EndHook { get; set; }
        double? StartHookDirection { get; set; }
        double? EndHookDirection { get; set; }
    }

    internal sealed class IsmSingleRebar : IsmRebar, IIsmSingleRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekSingleRebar; } }
        public IsmRebarHook? StartHook { get { return Get<IsmRebarHook?>("StartHook"); } set { Set("StartHook", value); } }
        public IsmRebarHook? EndHook { get { return Get<IsmRebarHook?>("EndHook"); } set { Set("EndHook", value); } }
        public double? StartHookDirection { get { return Get<double?>("StartHookDirection"); } set { Set("StartHookDirection", value); } }
        public double? EndHookDirection { get { return Get<double?>("EndHookDirection"); } set { Set("EndHookDirection", value); } }
    }
}
