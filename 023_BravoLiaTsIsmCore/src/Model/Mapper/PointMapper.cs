/*
 * Converts points between Tekla geometry and ISM geometry by multiplying each coordinate by a
 * scale factor. The Tekla-to-ISM methods default to 0.001 and create points through the ISM
 * geometry API on IsmDataHandler. The ISM-to-Tekla methods default to 1000, the inverse, so a
 * point mapped out and back keeps its coordinates apart from rounding.
 */
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Data.Handler.Impl;
using Tekla.Structures.Geometry3d;
using log4net;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public class PointMapper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof (PointMapper));

        public static IIsmPoint3D TsToIsm(Point tsObj, double convertionFactor = 0.001)
        {
            if (tsObj == null)
            {
                return null;
            }
            // With the default factor, a Tekla point (2500, 0, 1200) becomes (2.5, 0, 1.2).
            IIsmPoint3D ismObj = IsmDataHandler.Api.GeometryApi.NewPoint3D(tsObj.X * convertionFactor, tsObj.Y * convertionFactor, tsObj.Z * convertionFactor);
            return ismObj;
        }

        public static IIsmPoint2D TsToIsm2D(Point tsObj, double convertionFactor = 0.001)
        {
            if (tsObj == null)
            {
                return null;
            }
            // The Z coordinate is dropped; only X and Y are scaled.
            IIsmPoint2D ismObj = IsmDataHandler.Api.GeometryApi.NewPoint2D(tsObj.X * convertionFactor, tsObj.Y * convertionFactor);
            return ismObj;
        }

        public static Point IsmToTs(IIsmPoint3D ismObj, double convertionFactor = 1000)
        {
            if (ismObj == null)
            {
                return null;
            }
            Point tsObj = new Point(ismObj.X * convertionFactor, ismObj.Y * convertionFactor, ismObj.Z * convertionFactor);
            return tsObj;
        }

        public static Point IsmToTs(IIsmPoint2D ismObj, double convertionFactor = 1000)
        {
            if (ismObj == null)
            {
                return null;
            }
            // Only X and Y come from the 2D point; Z is left to the Point constructor.
            Point tsObj = new Point(ismObj.X * convertionFactor, ismObj.Y * convertionFactor);
            return tsObj;
        }

        public static Tekla.Structures.Model.ContourPoint IsmToTsContourPoint(IIsmPoint3D ismObj, double convertionFactor = 1000)
        {
            if (ismObj == null)
            {
                return null;
            }
            // Coordinates are set one by one on a new ContourPoint, so its other members keep
            // their constructor values.
            Tekla.Structures.Model.ContourPoint tsObj = new Tekla.Structures.Model.ContourPoint();
            tsObj.X = ismObj.X * convertionFactor;
            tsObj.Y = ismObj.Y * convertionFactor;
            tsObj.Z = ismObj.Z * convertionFactor;
            return tsObj;
        }

    }
}
