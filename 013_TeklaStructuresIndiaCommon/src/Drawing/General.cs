namespace Tekla.Structures.India.Common.Drawing
{
    using Tekla.Structures.Drawing;
    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Model;

    /// <summary>
    /// Class to provide general utility functions for drawings
    /// </summary>
    public static class General
    {
        /// <summary>
        /// Interface to get the corresponding modelpart for a given drawing part
        /// </summary>
        /// <param name="drawingPart">Drawing part</param>
        /// <returns>Model part/null</returns>
        public static Tekla.Structures.Model.Part GetModelPart(Tekla.Structures.Drawing.Part drawingPart)
        {
            drawingPart.Select();
            // A new Model connection is created on every call; the part is resolved through its
            // ModelIdentifier.
            Model model = new Model();
            // Returns null when the identifier does not resolve to a model Part.
            Tekla.Structures.Model.Part modelPart = model.SelectModelObject(drawingPart.ModelIdentifier) as Tekla.Structures.Model.Part;
            return modelPart;
        }

        /// <summary>
        /// Gets the dimension vector to be used for dimension
        /// </summary>
        /// <param name="side"></param>
        /// <returns></returns>
        public static Tekla.Structures.Geometry3d.Vector GetDimensionVectorBasedOnSide(Side side)
        {
            // Top is +Y and Right is +X; any other Side value returns the zero vector.
            Tekla.Structures.Geometry3d.Vector vector = new Tekla.Structures.Geometry3d.Vector();
            switch (side)
            {
                case Side.Top:
                    vector = new Tekla.Structures.Geometry3d.Vector(0,1,0);
                    break;
                case Side.Left:
                    vector = new Tekla.Structures.Geometry3d.Vector(-1, 0, 0);
                    break;
                case Side.Bottom:
                    vector = new Tekla.Structures.Geometry3d.Vector(0, -1, 0);
                    break;
                case Side.Right:
                    vector = new Tekla.Structures.Geometry3d.Vector(1, 0, 0);
                    break;
            }
            return vector;
        }
    }
}
