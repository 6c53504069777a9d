namespace SurfaceGenerationBetweenPolybeam
{
    using System.Collections.Generic;
    using Tekla.Structures.Model;
    using Tekla.Structures.Geometry3d;

    public partial class TrianglesGenerationTools
    {
        #region Private Methods
        /// <summary>
        /// The polybeam's contour points, in their order along the polybeam, in the current work
        /// plane.
        /// </summary>
        private static List<Point> GetContourPoints(PolyBeam polyBeam)
        {
            List<Point> points = new List<Point>();
            foreach (ContourPoint contourPoint in polyBeam.Contour.ContourPoints)
            {
                points.Add(new Point(contourPoint));
            }
            return points;
        }
        #endregion
    }
}
