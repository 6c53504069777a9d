/*
 * Converts contour geometry between the Tekla model and ISM. TsToIsm maps each Tekla contour point
 * with a factor of 0.001. IsmToTs flattens an ISM curve to its default polyline and maps the
 * control points back with a factor of 1000, so the two directions use reciprocal scales.
 */
using Bentley.Structural.Ism.Api_5_0;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using log4net;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public class ContourMapper
	{
		private static readonly ILog Logger = LogManager.GetLogger(typeof(ContourMapper));

        public static IIsmPoint3D[] TsToIsm(Contour tsObj)
		{
			// A null contour gives null rather than an empty array.
			if(tsObj == null)
			{
				return null;
			}
			var points = tsObj.ContourPoints;
			var results = new List<IIsmPoint3D>();
			foreach(Point point in points)
			{
				results.Add(PointMapper.TsToIsm(point, 0.001));
			}
			return results.ToArray();
		}

        public static Contour IsmToTs(IIsmCurve3D ismObj)
        {
            if (ismObj == null) return null;
            var tsObj = new Contour();
            var ismPolyLine = ismObj.ToDefaultPolyline();
            var cpts = ismPolyLine.ControlPoints();
            foreach (var controlPoint in cpts)
            {
                var isAddNew = true;
                // This holds only on the last control point, because every earlier point was
                // added. If that point exactly equals the first, the polyline is closed and the
                // repeat is skipped: 5 points with the fifth equal to the first give a 4-point
                // contour.
                if ((tsObj.ContourPoints.Count + 1) == cpts.Count && cpts.Count != 1)
                {
                    //check first - last control points is equal
                    var pFirst = cpts.First();
                    if (pFirst.X == controlPoint.X &&
                        pFirst.Y == controlPoint.Y &&
                        pFirst.Z == controlPoint.Z)
                    {
                        isAddNew = false;
                    }
                }
                if (isAddNew)
                {
                    //convert ism point unit 
                    tsObj.AddContourPoint(PointMapper.IsmToTsContourPoint(controlPoint, 1000d));
                }
            }
            return tsObj;
        }

    }
}
