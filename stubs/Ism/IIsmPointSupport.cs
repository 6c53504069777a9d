// Stand-in for the ISM SDK's point support: a location with spring stiffnesses along its R, S, T axes.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmPointSupport : IIsmObject
    {
        IIsmPoint3D Location { get; set; }
        double? RAxisTranslationStiffness { get; set; }
        double? SAxisTranslationStiffness { get; set; }
        double? TAxisTranslationStiffness { get; set; }
        double? RAxisRotationStiffness { get; set; }
        double? SAxisRotationStiffness { get; set; }
        double? TAxisRotationStiffness { get; set; }
        bool? RAxisTranslationFixed { get; set; }
        bool? RAxisTranslationFullyFixed { get; set; }
        bool? RAxisRotationFixed { get; set; }
        bool? RAxisRotationFullyFixed { get; set; }
        bool? SAxisTranslationFixed { get; set; }
        bool? SAxisTranslationFullyFixed { get; set; }
        bool? SAxisRotationFixed { get; set; }
        bool? SAxisRotationFullyFixed { get; set; }
        bool? TAxisTranslationFixed { get; set; }
        bool? TAxisTranslationFullyFixed { get; set; }
        bool? TAxisRotationFixed { get; set; }
        bool? TAxisRotationFullyFixed { get; set; }
        IIsmPoint3D RAxis { get; }
        IIsmPoint3D SAxis { get; }
        void SetRAxisSAxis(IIsmPoint3D rAxis, IIsmPoint3D sAxis);
    }

    internal sealed class IsmPointSupport : IsmObject, IIsmPointSupport
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekPointSupport; } }
        public IIsmPoint3D Location { get { return Get<IIsmPoint3D>("Location"); } set { Set("Location", value); } }
        public double? RAxisTranslationStiffness { get { return Get<double?>("RAxisTranslationStiffness"); } set { Set("RAxisTranslationStiffness", value); } }
        public double? SAxisTranslationStiffness { get { return Get<double?>("SAxisTranslationStiffness"); } set { Set("SAxisTranslationStiffness", value); } }
        public double? TAxisTranslationStiffness { get { return Get<double?>("TAxisTranslationStiffness"); } set { Set("TAxisTranslationStiffness", value); } }
        public double? RAxisRotationStiffness { get { return Get<double?>("RAxisRotationStiffness"); } set { Set("RAxisRotationStiffness", value); } }
        public double? SAxisRotationStiffness { get { return Get<double?>("SAxisRotationStiffness"); } set { Set("SAxisRotationStiffness", value); } }
        public double? TAxisRotationStiffness { get { return Get<double?>("TAxisRotationStiffness"); } set { Set("TAxisRotationStiffness", value); } }
        public bool? RAxisTranslationFixed { get { return Get<bool?>("RAxisTranslationFixed"); } set { Set("RAxisTranslationFixed", value); } }
        public bool? RAxisTranslationFullyFixed { get { return Get<bool?>("RAxisTranslationFullyFixed"); } set { Set("RAxisTranslationFullyFixed", value); } }
        public bool? RAxisRotationFixed { get { return Get<bool?>("RAxisRotationFixed"); } set { Set("RAxisRotationFixed", value); } }
        public bool? RAxisRotationFullyFixed { get { return Get<bool?>("RAxisRotationFullyFixed"); } set { Set("RAxisRotationFullyFixed", value); } }
        public bool? SAxisTranslationFixed { get { return Get<bool?>("SAxisTranslationFixed"); } set { Set("SAxisTranslationFixed", value); } }
        public bool? SAxisTranslationFullyFixed { get { return Get<bool?>("SAxisTranslationFullyFixed"); } set { Set("SAxisTranslationFullyFixed", value); } }
        public bool? SAxisRotationFixed { get { return Get<bool?>("SAxisRotationFixed"); } set { Set("SAxisRotationFixed", value); } }
        public bool? SAxisRotationFullyFixed { get { return Get<bool?>("SAxisRotationFullyFixed"); } set { Set("SAxisRotationFullyFixed", value); } }
        public bool? TAxisTranslationFixed { get { return Get<bool?>("TAxisTranslationFixed"); } set { Set("TAxisTranslationFixed", value); } }
        public bool? TAxisTranslationFullyFixed { get { return Get<bool?>("TAxisTranslationFullyFixed"); } set { Set("TAxisTranslationFullyFixed", value); } }
        public bool? TAxisRotationFixed { get { return Get<bool?>("TAxisRotationFixed"); } set { Set("TAxisRotationFixed", value); } }
        public bool? TAxisRotationFullyFixed { get { return Get<bool?>("TAxisRotationFullyFixed"); } set { Set("TAxisRotationFullyFixed", value); } }
        public IIsmPoint3D RAxis { get { return Get<IIsmPoint3D>("RAxis"); } }
        public IIsmPoint3D SAxis { get { return Get<IIsmPoint3D>("SAxis"); } }
        public void SetRAxisSAxis(IIsmPoint3D rAxis, IIsmPoint3D sAxis) { Set("RAxis", rAxis); Set("SAxis", sAxis); }
    }
}
