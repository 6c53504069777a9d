// Stand-in for the ISM SDK's load case and the point forces it holds.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmLoadCase : IIsmObject
    {
        string Name { get; set; }
        IsmLoadCause LoadCause { get; set; }
        IIsmPointForceMemberLoad AddPointForce(IIsmMember member, string id);
        IIsmCurveForceMemberLoad AddCurveForce(IIsmMember member, string id);
        IIsmSurfaceForceMemberLoad AddSurfaceForce(IIsmMember member, string id);
        void CopyCompatibleShadowLoadCause();
    }

    public interface IIsmPointForceMemberLoad : IIsmObject
    {
        IIsmPoint3D Location { get; set; }
        IIsmPoint3D Force { get; set; }
        IIsmPoint3D Moment { get; set; }
        bool IsNodalLoad { get; set; }
    }

    public enum IsmLoadCause
    {
        LoadCauseNone, LoadCauseSelfWeight, LoadCauseSuperimposedDead, LoadCauseG, LoadCauseQ, LoadCauseQAssembly,
        LoadCauseQOffice, LoadCauseQResidential, LoadCauseQStorage, LoadCauseR, LoadCauseS, LoadCauseT, LoadCauseW,
        LoadCauseIce, LoadCauseFluid, LoadCauseSoil, LoadCausePrestress, LoadCauseAd, LoadCauseUm
    }

    internal sealed class IsmLoadCase : IsmObject, IIsmLoadCase
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmObjectType_LoadCaseStatic; } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        public IsmLoadCause LoadCause { get { return Get<IsmLoadCause>("LoadCause"); } set { Set("LoadCause", value); } }

        public IIsmPointForceMemberLoad AddPointForce(IIsmMember member, string id) { return AddForce(new IsmPointForce(), member, id); }
        public IIsmCurveForceMemberLoad AddCurveForce(IIsmMember member, string id) { return AddForce(new IsmCurveForce(), member, id); }
        public IIsmSurfaceForceMemberLoad AddSurfaceForce(IIsmMember member, string id) { return AddForce(new IsmSurfaceForce(), member, id); }
        public void CopyCompatibleShadowLoadCause() { CopyShadowProperty("LoadCause"); }

        private T AddForce<T>(T force, IIsmMember member, string id) where T : IsmObject
        {
            Owner.Add(force, id);
            force.Properties["LoadCase"] = new IsmRef(Id);
            force.Properties["Member"] = new IsmRef(member.Id);
            return force;
        }
    }

    internal sealed class IsmPointForce : IsmObject, IIsmPointForceMemberLoad
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.IsmManualPointLoadType; } }
        public IIsmPoint3D Location { get { return Get<IIsmPoint3D>("Location"); } set { Set("Location", value); } }
        public IIsmPoint3D Force { get { return Get<IIsmPoint3D>("Force"); } set { Set("Force", value); } }
        public IIsmPoint3D Moment { get { return Get<IIsmPoint3D>("Moment"); } set { Set("Moment", value); } }
        public bool IsNodalLoad { get { return Get<bool>("IsNodalLoad"); } set { Set("IsNodalLoad", value); } }
    }
}
