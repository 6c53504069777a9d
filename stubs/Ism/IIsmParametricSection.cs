// Stand-in for the ISM SDK's parametric sections: a shape kind and its dimensions, kept under the
// dimension names.
namespace Bentley.Structural.Ism.Api_5_0
{
    public enum IsmParametricShapeKind
    {
        Ism_psk_IShape, ISectionShape = Ism_psk_IShape, Ism_psk_CShape, Ism_psk_TShape, Ism_psk_LShape,
        Ism_psk_HollowCircle, Ism_psk_HollowRectangle, Ism_psk_SolidCircle, Ism_psk_SolidRectangle, Shallow_C, Shallow_Z
    }

    public interface IIsmConstantSection : IIsmSection
    {
        IIsmPoint2D PlacementPointLocation(IsmSectionPlacementPoint point);
    }

    public interface IIsmParametricSection : IIsmSection
    {
        IsmParametricShapeKind? ParametricShapeKind();
        void SetIShapeDimensions(double depth, double flangeThickness, double flangeWidth, double webThickness);
        void SetCShapeDimensions(double depth, double flangeThickness, double flangeWidth, double webThickness);
        void SetTShapeDimensions(double depth, double flangeThickness, double flangeWidth, double webThickness);
        void SetLShapeDimensions(double depth, double flangeWidth, double flangeThickness);
        void SetHollowCircleDimensions(double diameter, double thickness);
        void SetHollowRectangleDimensions(double depth, double width, double thickness);
        void SetSolidCircleDimensions(double diameter);
        void SetSolidRectangleDimensions(double depth, double width);
    }

    public interface IIsmFixedParametricSection : IIsmParametricSection, IIsmConstantSection
    {
        void GetIShapeDimensions(out double depth, out double flangeThickness, out double flangeWidth, out double webThickness);
        void GetCShapeDimensions(out double depth, out double flangeThickness, out double flangeWidth, out double webThickness);
        void GetTShapeDimensions(out double depth, out double flangeThickness, out double flangeWidth, out double webThickness);
        void GetLShapeDimensions(out double depth, out double flangeWidth, out double flangeThickness);
        void GetHollowCircleDimensions(out double diameter, out double thickness);
        void GetHollowRectangleDimensions(out double depth, out double width, out double thickness);
        void GetSolidCircleDimensions(out double diameter);
        void GetSolidRectangleDimensions(out double depth, out double width);
    }

    internal sealed class IsmParametricSection : IsmObject, IIsmFixedParametricSection
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.StructuralShapeProperties; } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }

        /// <summary>The point on the box of the section (width by depth), its centre at the origin.</summary>
        public IIsmPoint2D PlacementPointLocation(IsmSectionPlacementPoint point)
        {
            double depth = Get<double?>("Depth") ?? Get<double?>("Diameter") ?? 0;
            double width = Get<double?>("FlangeWidth") ?? Get<double?>("Width") ?? Get<double?>("Diameter") ?? 0;
            string name = point.ToString();
            double x = name.Contains("LEFT") ? -width / 2 : name.Contains("RIGHT") ? width / 2 : 0;
            double y = name.StartsWith("TOP") ? depth / 2 : name.StartsWith("BOTTOM") ? -depth / 2 : 0;
            return new IsmPoint2D(x, y);
        }
        public IsmParametricShapeKind? ParametricShapeKind() { return Get<IsmParametricShapeKind?>("ParametricShapeKind"); }
        internal void SetKind(IsmParametricShapeKind kind) { Set("ParametricShapeKind", kind); }

        private void Dimensions(string names, params double[] values)
        {
            string[] keys = names.Split(' ');
            for (int i = 0; i < keys.Length; i++) Set(keys[i], values[i]);
        }

        private double D(string name) { return Get<double>(name); }

        public void SetIShapeDimensions(double depth, double flangeThickness, double flangeWidth, double webThickness) { Dimensions("Depth FlangeThickness FlangeWidth WebThickness", depth, flangeThickness, flangeWidth, webThickness); }
        public void SetCShapeDimensions(double depth, double flangeThickness, double flangeWidth, double webThickness) { SetIShapeDimensions(depth, flangeThickness, flangeWidth, webThickness); }
        public void SetTShapeDimensions(double depth, double flangeThickness, double flangeWidth, double webThickness) { SetIShapeDimensions(depth, flangeThickness, flangeWidth, webThickness); }
        public void SetLShapeDimensions(double depth, double flangeWidth, double flangeThickness) { Dimensions("Depth FlangeWidth FlangeThickness", depth, flangeWidth, flangeThickness); }
        public void SetHollowCircleDimensions(double diameter, double thickness) { Dimensions("Diameter Thickness", diameter, thickness); }
        public void SetHollowRectangleDimensions(double depth, double width, double thickness) { Dimensions("Depth Width Thickness", depth, width, thickness); }
        public void SetSolidCircleDimensions(double diameter) { Dimensions("Diameter", diameter); }
        public void SetSolidRectangleDimensions(double depth, double width) { Dimensions("Depth Width", depth, width); }

        public void GetIShapeDimensions(out double depth, out double flangeThickness, out double flangeWidth, out double webThickness) { depth = D("Depth"); flangeThickness = D("FlangeThickness"); flangeWidth = D("FlangeWidth"); webThickness = D("WebThickness"); }
        public void GetCShapeDimensions(out double depth, out double flangeThickness, out double flangeWidth, out double webThickness) { GetIShapeDimensions(out depth, out flangeThickness, out flangeWidth, out webThickness); }
        public void GetTShapeDimensions(out double depth, out double flangeThickness, out double flangeWidth, out double webThickness) { GetIShapeDimensions(out depth, out flangeThickness, out flangeWidth, out webThickness); }
        public void GetLShapeDimensions(out double depth, out double flangeWidth, out double flangeThickness) { depth = D("Depth"); flangeWidth = D("FlangeWidth"); flangeThickness = D("FlangeThickness"); }
        public void GetHollowCircleDimensions(out double diameter, out double thickness) { diameter = D("Diameter"); thickness = D("Thickness"); }
        public void GetHollowRectangleDimensions(out double depth, out double width, out double thickness) { depth = D("Depth"); width = D("Width"); thickness = D("Thickness"); }
        public void GetSolidCircleDimensions(out double diameter) { diameter = D("Diameter"); }
        public void GetSolidRectangleDimensions(out double depth, out double width) { depth = D("Depth"); width = D("Width"); }
    }
}
