// Stand-in for the ISM SDK's rebars: parallel (longitudinal) and perpendicular (tie) rebars of members.
using System.Collections.Generic;

namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmRebar : IIsmObject
    {
        IIsmRebarMaterial Material { get; set; }
        IsmRebarUse Use { get; set; }
    }

    public interface IIsmParallelRebar : IIsmRebar
    {
        IList<IIsmMember> Members { get; }
        IIsmCurve3D LayoutPath { get; set; }
        IIsmPoint3D TAxis { get; set; }
    }

    public interface IIsmPerpendicularRebar : IIsmRebar
    {
        IList<IIsmMember> Members { get; }
        IIsmCurve3D LayoutPath { get; set; }
        IIsmPoint3D TAxis { get; set; }
        IIsmPoint3D SAxis { get; set; }
        double? Spacing { get; set; }
    }

    public interface IIsmRectangleParallelRebar : IIsmParallelRebar
    {
        double? Width { get; set; }
        double? Depth { get; set; }
        int? TopBarCount { get; set; }
        int? BottomBarCount { get; set; }
        int? LeftBarCount { get; set; }
        int? RightBarCount { get; set; }
        int? CornerBarCount { get; set; }
    }

    public interface IIsmRectangleTieRebar : IIsmPerpendicularRebar
    {
        double? Width { get; set; }
        double? Depth { get; set; }
    }

    public interface IIsmCircleTieRebar : IIsmPerpendicularRebar
    {
        double? Diameter { get; set; }
    }

    public enum IsmRebarUse { Construction }

    internal abstract class IsmRebar : IsmObject, IIsmRebar
    {
        public IIsmRebarMaterial Material { get { return GetObject<IIsmRebarMaterial>("Material"); } set { SetObject("Material", value); } }
        public IsmRebarUse Use { get { return Get<IsmRebarUse>("Use"); } set { Set("Use", value); } }
        public IList<IIsmMember> Members { get { return GetObjects<IIsmMember>("Members"); } }
        public IIsmCurve3D LayoutPath { get { return Get<IIsmCurve3D>("LayoutPath"); } set { Set("LayoutPath", value); } }
        public IIsmPoint3D TAxis { get { return Get<IIsmPoint3D>("TAxis"); } set { Set("TAxis", value); } }
        public IIsmPoint3D SAxis { get { return Get<IIsmPoint3D>("SAxis"); } set { Set("SAxis", value); } }
        public double? Spacing { get { return Get<double?>("Spacing"); } set { Set("Spacing", value); } }
        public double? Width { get { return Get<double?>("Width"); } set { Set("Width", value); } }
        public double? Depth { get { return Get<double?>("Depth"); } set { Set("Depth", value); } }
        public double? Diameter { get { return Get<double?>("Diameter"); } set { Set("Diameter", value); } }
    }

    internal sealed class IsmRectangleParallelRebar : IsmRebar, IIsmRectangleParallelRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekRectangleParallelRebar; } }
        public int? TopBarCount { get { return Get<int?>("TopBarCount"); } set { Set("TopBarCount", value); } }
        public int? BottomBarCount { get { return Get<int?>("BottomBarCount"); } set { Set("BottomBarCount", value); } }
        public int? LeftBarCount { get { return Get<int?>("LeftBarCount"); } set { Set("LeftBarCount", value); } }
        public int? RightBarCount { get { return Get<int?>("RightBarCount"); } set { Set("RightBarCount", value); } }
        public int? CornerBarCount { get { return Get<int?>("CornerBarCount"); } set { Set("CornerBarCount", value); } }
    }

    internal sealed class IsmRectangleTieRebar : IsmRebar, IIsmRectangleTieRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekRectangleTieRebar; } }
    }

    internal sealed class IsmCircleTieRebar : IsmRebar, IIsmCircleTieRebar
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.ekCircleTieRebar; } }
    }
}
