/*
 * Geometry and unit helpers that the rebar mapper uses to move between Tekla points and ISM
 * objects. RetrievePerpendicularRebars indexes each kind of ISM perpendicular rebar by its Id. The
 * layout and axis helpers turn a bar's start and end points and its cross-section polygon into an
 * ISM line segment and a unit direction, and the spacing helper measures the gaps between
 * consecutive bar positions. The two length converters read the ISM API's current length unit on
 * every call and scale a value by the matching factor, one multiplying and the other dividing, so
 * each undoes the other.
 */
using System;
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Data.Handler.Impl;
using Tekla.Structures.Model;
using log4net;
using Tekla.Structures.Geometry3d;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public partial class RebarMapper
    {

        /// <summary>
        /// Every ref dictionary is first replaced by a new empty one, so callers always get
        /// non-null dictionaries, which stay empty when ismModel is null. Dictionary.Add throws
        /// ArgumentException if two rebars of the same kind share an Id.
        /// </summary>
        private static void RetrievePerpendicularRebars(IIsmModel ismModel,
            ref Dictionary<String, IIsmRectangleTieRebar> ismRectangleTieRebar,
            ref Dictionary<String, IIsmLappedTopRectangleTieRebar> ismLappedTopRectangleTieRebar,
            ref Dictionary<String, IIsmDiamondTieRebar> ismDiamondTieRebar,
            ref Dictionary<String, IIsmOpenUTieRebar> ismOpenUTieRebar,
            ref Dictionary<String, IIsmCircleTieRebar> ismCircleTieRebar,
            ref Dictionary<String, IIsmSpiralTieRebar> ismSpiralTieRebar,
            ref Dictionary<String, IIsmStraightPerpendicularRebar> ismStraightPerpendicularRebar,
            ref Dictionary<String, IIsmCustomPerpendicularRebar> ismCustomTieRebar)
        {
            ismRectangleTieRebar = new Dictionary<String, IIsmRectangleTieRebar>();
            ismLappedTopRectangleTieRebar = new Dictionary<String, IIsmLappedTopRectangleTieRebar>();
            ismDiamondTieRebar = new Dictionary<String, IIsmDiamondTieRebar>();
            ismOpenUTieRebar = new Dictionary<String, IIsmOpenUTieRebar>();
            ismCircleTieRebar = new Dictionary<String, IIsmCircleTieRebar>();
            ismSpiralTieRebar = new Dictionary<String, IIsmSpiralTieRebar>();
            ismStraightPerpendicularRebar = new Dictionary<String, IIsmStraightPerpendicularRebar>();
            ismCustomTieRebar = new Dictionary<String, IIsmCustomPerpendicularRebar>();

            if (ismModel != null)
            {
                var ismRectangleTieRebars = ismModel.GetRectangleTieRebars();
                var ismLappedTopRectangleTieRebars = ismModel.GetLappedTopRectangleTieRebars();
                var ismDiamondTieRebars = ismModel.GetDiamondTieRebars();
                var ismOpenUTieRebars = ismModel.GetOpenUTieRebars();
                var ismCircleTieBars = ismModel.GetCircleTieRebars();
                var ismSpiralTieBars = ismModel.GetSpiralTieRebars();
                var ismStraightRebars = ismModel.GetStraightPerpendicularRebars();
                var ismCustomRebars = ismModel.GetCustomPerpendicularRebars();

                foreach (var rebar in ismRectangleTieRebars)
                {
                    ismRectangleTieRebar.Add(rebar.Id, rebar);
                }
                foreach (var rebar in ismLappedTopRectangleTieRebars)
                {
                    ismLappedTopRectangleTieRebar.Add(rebar.Id, rebar);
                }
                foreach (var rebar in ismDiamondTieRebars)
                {
                    ismDiamondTieRebar.Add(rebar.Id, rebar);
                }
                foreach (var rebar in ismOpenUTieRebars)
                {
                    ismOpenUTieRebar.Add(rebar.Id, rebar);
                }
                foreach (var rebar in ismCircleTieBars)
                {
                    ismCircleTieRebar.Add(rebar.Id, rebar);
                }
                foreach (var rebar in ismSpiralTieBars)
                {
                    ismSpiralTieRebar.Add(rebar.Id, rebar);
                }
                foreach (var rebar in ismStraightRebars)
                {
                    ismStraightPerpendicularRebar.Add(rebar.Id, rebar);
                }
                foreach (var rebar in ismCustomRebars)
                {
                    ismCustomTieRebar.Add(rebar.Id, rebar);
                }
            }
        }

        private static IIsmCurve3D GetLayoutPath(Tekla.Structures.Geometry3d.Point startPoint,
            Tekla.Structures.Geometry3d.Point endPoint)
        {
            // Both endpoints go through PointMapper.TsToIsm with the same 0.001 factor before the
            // ISM line segment is built.
            return IsmDataHandler.Api.GeometryApi.NewLineSegment3D(PointMapper.TsToIsm(startPoint, 0.001), PointMapper.TsToIsm(endPoint, 0.001));
        }

        /// <summary>
        /// The result is perpendicular both to the bar direction and to the polygon's longest edge.
        /// Example: a longest edge along (1,0,0) and a bar direction startPoint minus endPoint of
        /// (0,0,1) give (1,0,0) × (0,0,1) = (0,-1,0).
        /// </summary>
        private static IIsmPoint3D GetTAxis(Tekla.Structures.Geometry3d.Point startPoint, Tekla.Structures.Geometry3d.Point endPoint, List<Tekla.Structures.Geometry3d.Point> polygon)
        {
            Vector TAxisTS = new Vector(startPoint - endPoint).GetNormal();
            Vector longestVector = GetLongestVector(polygon).GetNormal();
            Vector TAxisISM = longestVector.Cross(TAxisTS);
            TAxisISM = TAxisISM.GetNormal();
            // The factor 1.0 passes the unit vector through without scaling.
            return PointMapper.TsToIsm(TAxisISM, 1.0);
        }

        /// <summary>
        /// Only consecutive pairs are checked, so the edge from the last point back to the first is
        /// never considered, and the strict &gt; keeps the first of several equally long edges.
        /// Example: (0,0,0),(3,0,0),(3,4,0) has edges of length 3 and 4 and returns (0,4,0). With
        /// fewer than two points the loop never runs and the zero vector is returned.
        /// </summary>
        private static Vector GetLongestVector(List<Tekla.Structures.Geometry3d.Point> polygon)
        {
            Vector vector=new Vector();
            double actualDistance = 0;

            for (int j = 0; j < polygon.Count - 1; j++)
            {
                Tekla.Structures.Geometry3d.Point p = polygon[j];
                Tekla.Structures.Geometry3d.Point p2 = polygon[j + 1];
                double lineLength =  Tekla.Structures.Geometry3d.Distance.PointToPoint(p, p2);
                if (lineLength > actualDistance)
                {
                    vector = new Vector(p2 - p);
                    actualDistance = lineLength;
                }                
            }
            return vector;
        }

        /// <summary>
        /// Uses the same scan as GetLongestVector but returns the segment's endpoints. A default
        /// LineSegment comes back when the list has fewer than two points.
        /// </summary>
        private static LineSegment GetLongestSegment(List<Tekla.Structures.Geometry3d.Point> polygon)
        {
            LineSegment segment=new LineSegment();
            double actualDistance=0;

            for (int j = 0; j < polygon.Count - 1; j++)
            {
                Tekla.Structures.Geometry3d.Point p = polygon[j];
                Tekla.Structures.Geometry3d.Point p2 = polygon[j + 1];
                double lineLength = Tekla.Structures.Geometry3d.Distance.PointToPoint(p, p2);
                if (lineLength > actualDistance)
                {
                    segment = new LineSegment(p, p2);
                    actualDistance = lineLength;
                }
                
            }
            return segment;
        }

        /// <summary>
        /// Copies the polygon's points into a typed list so that the list overload can do the scan.
        /// </summary>
        private static LineSegment GetLongestSegment(Polygon polygon)
        {
            List<Tekla.Structures.Geometry3d.Point> points = new List<Tekla.Structures.Geometry3d.Point>();
            foreach (Tekla.Structures.Geometry3d.Point point in polygon.Points)
            {
                points.Add(point);
            }
            return GetLongestSegment(points);
        }

        /// <summary>
        /// Each coordinate starts at 0.0, so a report property that cannot be read leaves that
        /// coordinate at zero.
        /// </summary>
        private static Tekla.Structures.Geometry3d.Point GetReinforcedPartCOG(ModelObject part)
        {
            double x = 0.0, y = 0.0, z = 0.0;
            part.GetReportProperty("COG_X", ref x);
            part.GetReportProperty("COG_Y", ref y);
            part.GetReportProperty("COG_Z", ref z);
            return new Tekla.Structures.Geometry3d.Point(x, y, z);
        }

        /// <summary>
        /// Returns one distance per consecutive pair, so n points give n−1 spacings and zero or one
        /// point gives an empty list. Example: (0,0,0),(100,0,0),(250,0,0) give [100, 150].
        /// </summary>
        private static List<double> GetBarSpacingFromPoints(List<Tekla.Structures.Geometry3d.Point> positions2D)
        {
            List<double> tempSpacings = new List<double>();
            for (int i = 1; i < positions2D.Count; i++)
            {
                Tekla.Structures.Geometry3d.Point firstPoint = positions2D[i - 1];
                Tekla.Structures.Geometry3d.Point secondPoint = positions2D[i];
                tempSpacings.Add(Distance.PointToPoint(firstPoint, secondPoint));
            }
            return tempSpacings;
        }

        /// <summary>
        /// Only the length unit from GetApiUnits is used, and the value is multiplied by the factor
        /// for that unit. Example: 2.5 under LENGTH_UNIT_METER becomes 2500. A unit not listed
        /// keeps the factor 1.0 and returns the value unchanged.
        /// </summary>
        private static double ValueFromIsmToTS(double value)
        {
            IsmLengthUnit x;
            IsmForceUnit y;
            IsmMassUnit z;
            IsmAngleUnit i;
            IsmTemperatureUnit j;
            IsmDataHandler.Api.GetApiUnits(out x, out y, out z, out i, out j);
            double length = 1.0;
            IsmLengthUnit lengthUnit = x;
            switch (lengthUnit)
            {
            case IsmLengthUnit.LENGTH_UNIT_METER:
                length = 1000;
                break;
                            case IsmLengthUnit.LENGTH_UNIT_FEET:
                length = 0.0032808398950131233;
                break;
                            case IsmLengthUnit.LENGTH_UNIT_INCHES:
                length = 0.03937007874015748;
                break;
                            case IsmLengthUnit.LENGTH_UNIT_MILLIMETER:
                length = 1000;
                break;
                            case IsmLengthUnit.LENGTH_UNIT_CENTIMETER:
                length = 1;
                break;
                            case IsmLengthUnit.LENGTH_UNIT_YARD:
                length = 0.0010936013385680384;
                break; 
            }
            return value * length;
        }

        /// <summary>
        /// Uses the same factor table as ValueFromIsmToTS but divides, so for any listed unit
        /// ValueFromTsToISM(ValueFromIsmToTS(v)) returns v up to rounding. Example: 2500 under
        /// LENGTH_UNIT_METER becomes 2.5.
        /// </summary>
        private static double ValueFromTsToISM(double value)
        {
            IsmLengthUnit x;
            IsmForceUnit y;
            IsmMassUnit z;
            IsmAngleUnit i;
            IsmTemperatureUnit j;
            IsmDataHandler.Api.GetApiUnits(out x, out y, out z, out i, out j);
            double length = 1.0;
            IsmLengthUnit lengthUnit = x;
            switch (lengthUnit)
            {
            case IsmLengthUnit.LENGTH_UNIT_METER:
                length = 1000;
                break;
                            case IsmLengthUnit.LENGTH_UNIT_FEET:
                length = 0.0032808398950131233;
                break;
                            case IsmLengthUnit.LENGTH_UNIT_INCHES:
                length = 0.03937007874015748;
                break;
                            case IsmLengthUnit.LENGTH_UNIT_MILLIMETER:
                length = 1000;
                break;
                            case IsmLengthUnit.LENGTH_UNIT_CENTIMETER:
                length = 1;
                break;
                            case IsmLengthUnit.LENGTH_UNIT_YARD:
                length = 0.0010936013385680384;
                break; 
            }
            return value / length;
        }

    }
}
