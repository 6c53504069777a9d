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
    }
}
