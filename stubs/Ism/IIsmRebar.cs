// Stand-in for the ISM SDK's rebars: parallel (longitudinal) and perpendicular (tie) rebars of members.
using System.Collections.Generic;

namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmRebar : IIsmObject
    {
        IIsmRebarMaterial Material { get; set; }
        IsmRebarUse Use { get; set; }
        void CopyShadowProperty(string name);
        void SetCustomProperty(string name, object value);
        void PutInStandardForm();
        void CopyShadowLayoutPath(double sTolerance, double tTolerance, double angleTolerance);
    }

    public interface IIsmParallelRebar : IIsmRebar
    {
        IList<IIsmMember> Members { get; }
        IIsmCurve3D LayoutPath { get; set; }
        IIsmPoint3D TAxis { get; set; }
        void CopyShadowDimensions(double tolerance);
    }

    public interface IIsmPerpendicularRebar : IIsmRebar
    {
        IList<IIsmMember> Members { get; }
        IIsmCurve3D LayoutPath { get; set; }
        IIsmPoint3D TAxis { get; set; }
        IIsmPoint3D SAxis { get; set; }
        double? Spacing { get; set; }
        IIsmCurve3D BarShape { get; set; }
        void SetSAxisTAxis(IIsmPoint3D sAxis, IIsmPoint3D tAxis);
        int? CalculateBarCount();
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

    public enum IsmRebarHook { NinetyDegreeHook, OneThirtyFiveDegreeHook, OneEightyDegreeHook, FortyTwoAngularHook }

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
        public IIsmCurve3D BarShape { get { return Get<IIsmCurve3D>("BarShape"); } set { Set("BarShape", value); } }
        public void SetSAxisTAxis(IIsmPoint3D sAxis, IIsmPoint3D tAxis) { SAxis = sAxis; TAxis = tAxis; }
        /// <summary>The shadow's layout path is kept when no point of this one is further from it than the tolerances.</summary>
        public void CopyShadowLayoutPath(double sTolerance, double tTolerance, double angleTolerance)
        {
            IsmRebar shadow = Shadow() as IsmRebar;
            IIsmCurve3D mine = Get<IIsmCurve3D>("LayoutPath"), theirs = shadow == null ? null : shadow.Get<IIsmCurve3D>("LayoutPath");
            if (mine == null || theirs == null || mine.ControlPointCount != theirs.ControlPointCount) return;
            double tolerance = System.Math.Min(sTolerance, tTolerance);
            for (int i = 0; i < mine.ControlPointCount; i++)
            {
                IIsmPoint3D a = mine.ControlPoints()[i], b = theirs.ControlPoints()[i];
                if (System.Math.Sqrt(System.Math.Pow(a.X - b.X, 2) + System.Math.Pow(a.Y - b.Y, 2) + System.Math.Pow(a.Z - b.Z, 2)) > tolerance) return;
            }
            CopyShadowProperty("LayoutPath");
        }

        /// <summary>Copies the shadow's sizes (width, depth, diameter) that differ from this one's by no more than the tolerance.</summary>
        public void CopyShadowDimensions(double tolerance)
        {
            IsmRebar shadow = Shadow() as IsmRebar;
            if (shadow == null) return;
            foreach (string name in new[] { "Width", "Depth", "Diameter" })
            {
                double? mine = Get<double?>(name), theirs = shadow.Get<double?>(name);
                if (mine.HasValue && theirs.HasValue && System.Math.Abs(mine.Value - theirs.Value) <= tolerance) CopyShadowProperty(name);
            }
        }

        /// <summary>The bars along the layout path at the spacing, both ends included.</summary>
        public int? CalculateBarCount()
        {
            if (LayoutPath == null || Spacing == null || Spacing <= 0) return null;
            double length = 0;
            IList<IIsmPoint3D> p = LayoutPath.ControlPoints();
            for (int i = 1; i < p.Count; i++)
                length += System.Math.Sqrt(System.Math.Pow(p[i].X - p[i - 1].X, 2) + System.Math.Pow(p[i].Y - p[i - 1].Y, 2) + System.Math.Pow(p[i].Z - p[i - 1].Z, 2));
            return (int)System.Math.Floor(length / Spacing.Value + 1e-9) + 1;
        }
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
