/*
 * Static geometry helpers for importing members into Tekla Structures. They cover point
 * interpolation, vector and distance math, mappings between neutral-file axes and model axes, and
 * checks for zero length, verticality, columns and point equality. GetHoleCenterHeight and
 * SolidHeight read a part's solid from the live model. SolidHeight also switches the current work
 * plane and restores it before returning. The grid helpers scan the raw model's grid lines by
 * index, either to find the plan extents or the first perpendicular pair. The class holds no
 * state: results come back through return values, out and ref parameters, and the error log passed
 * to CheckForZeroLength.
 */
using System;
using System.Collections.Generic;
using NeutralFileIO.Data;
using Tekla.Structures.Dialog;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace NeutralFileIO.Tools
{
    public class GeometryTools
    {
        #region Public Methods

        /// <summary>
        /// Linear interpolation: ratio 0 gives startPoint, 1 gives endPoint and 0.5 the midpoint;
        /// e.g. (0,0,0) to (10,20,0) at 0.25 gives (2.5,5,0). Ratios outside 0..1 extrapolate along
        /// the line.
        /// </summary>
        public static Point PointBetween(Point startPoint, Point endPoint, double ratio)
        {
            var ratio2 = 1.0 - ratio;
            return new Point((startPoint.X*ratio2) + (endPoint.X*ratio),
                             (startPoint.Y*ratio2) + (endPoint.Y*ratio),
                             (startPoint.Z*ratio2) + (endPoint.Z*ratio));
        }

        /// <summary>
        /// Returns the web centre's offset from mid-height, derived from two depth values, and
        /// separately reports through maxY the largest local Y at which a transverse slice crosses
        /// the part's solid. User-defined profiles found in the import's profile table use dTee1 +
        /// dTee2 as height and dTee2 as td2. Other profiles take both from the PROFILE.h and
        /// PROFILE.h2 report properties.
        /// </summary>
        public static double GetHoleCenterHeight(RawModel importModel, Part fatherPart, Matrix memberToGlobal,
                                                 Matrix wcsToMember, out double maxY)
        {
            double height = -1;
            double td1 = -1;
            double td2 = -1;

            // Use center of beam web to determine offset and Y-axis better than overall height
            if (importModel.UserdefinedProfData.ContainsKey(fatherPart.Profile.ProfileString))
            {
                // First, look for user defined profile with data
                var customProfile = importModel.UserdefinedProfData[fatherPart.Profile.ProfileString];
                // Both parameters must be found; if either lookup fails, height stays -1 and the
                // method returns 0.
                if (customProfile.TryGetParValue("dTee1", ref td1) && customProfile.TryGetParValue("dTee2", ref td2))
                {
                    // e.g. dTee1 = 100 and dTee2 = 300 give height 400 and, below, a hole centre
                    // of 300 - 400/2 = 100.
                    height = td1 + td2;
                }
            }
            else
            {
                // Second, look for rolled WIDE FLANGE, CHANNEL, TEE or custom built profile
                fatherPart.GetReportProperty("PROFILE.h", ref height);
                // The results of these two calls are not checked; only positive values of height
                // and td2 are used below.
                fatherPart.GetReportProperty("PROFILE.h2", ref td2);
            }

            var solid = fatherPart.GetSolid(); // in WCS coordinate system
#pragma warning disable 0612
            // The slice lies 100 along the member's local X and spans -2000 to +2000 in local Y;
            // it is built in member coordinates and moved to global, because the solid is global.
            var slicePoint1 = memberToGlobal.Transform(new Point(100, -2000, 0));
            var slicePoint2 = memberToGlobal.Transform(new Point(100, 2000, 0));
#pragma warning restore 0612
            var intersectionPoints = solid.Intersect(slicePoint1, slicePoint2);
            // maxY starts at 0, so it is never negative and stays 0 when the slice misses the
            // solid.
            maxY = 0.0;
            foreach (Point point in intersectionPoints)
            {
                var pointInBeamCs = new Point(wcsToMember.Transform(point));
                maxY = Math.Max(pointInBeamCs.Y, maxY);
            }

            double holeCenter;
            // Only positive values from both sources produce an offset; the -1 start value or a
            // zero leaves the result at 0.0.
            if (height > 0 && td2 > 0)
            {
                holeCenter = td2 - height/2;
            }
            else
            {
                holeCenter = 0.0;
            }

            return holeCenter;
        }

        /// <summary>
        /// Fits an arc through the member points (start, end, arc point, as from GetMemberPoints).
        /// When a centre is found, both matrices are replaced by ones for a local system at the
        /// first point: its Y axis runs from the centre to that point, and its X axis is
        /// perpendicular to both that radius and the normal of the given system's XY plane. Returns
        /// the centre in that local system. When no centre is found it returns null, with the
        /// matrices unchanged and radius as GetArcData set it.
        /// </summary>
        public static Point GetCurvedWestokData(List<Point> memberPoints, CoordinateSystem coordinateSystem,
                                                out double radius, ref Matrix memberToGlobal,
                                                ref Matrix wcsToMember)

        {
            Point arcCenter = null;

            MemberBase.GetArcData(memberPoints, out arcCenter, out radius);

            if (arcCenter != null)
            {
                // Determine the coordinate system for Westok Curved member
                var localX = new Vector(memberPoints[0] - arcCenter);
                // Normal of the supplied system's XY plane.
                var localY = coordinateSystem.AxisX.Cross(coordinateSystem.AxisY);
                var verticalDirection = localY.Cross(localX);
                // Negating localY × localX gives localX × localY, which fixes the handedness of
                // the new system.
                verticalDirection *= -1;

                var coordinateSys = new CoordinateSystem(memberPoints[0], verticalDirection, localX);

                memberToGlobal = MatrixFactory.FromCoordinateSystem(coordinateSys);
                wcsToMember = MatrixFactory.ToCoordinateSystem(coordinateSys);

                // Because the Y axis runs from the centre to the origin, the converted centre lies
                // on the negative side of the local Y axis.
                arcCenter = wcsToMember.Transform(arcCenter);
            }

            return arcCenter;
        }

        /// <summary>
        /// True when arcPoint lies in the XY plane of the part's own coordinate system, within
        /// 0.001 in local Z; any larger offset returns false.
        /// </summary>
        public static bool PointInMajorAxis(Part newPart, Point arcPoint)
        {
            var teklaCoordinateSystem = newPart.GetCoordinateSystem();
            var teklaTransformationMatrix = MatrixFactory.ToCoordinateSystem(teklaCoordinateSystem);

            var pointInLocal = teklaTransformationMatrix.Transform(arcPoint);
            return Math.Abs(pointInLocal.Z) > 0.001 ? false : true;
        }

        /// <summary>
        /// Get member points to check length (Normal Beam/Column or Curved)
        /// </summary>
        /// <param name="linearMember">Linear member to be imported</param>
        /// <returns>List of points</returns>
        public static List<Point> GetMemberPoints(NeutralFileIO.Data.LinearMember linearMember)
        {
            // Order matters: index 0 is the start, 1 the end and 2 the point on the arc.
            // CheckForZeroLength measures only between indices 0 and 1.
            return new List<Point> { linearMember.TsStartPoint, linearMember.TsEndPoint, linearMember.PointOnArc };
        }

        /// <summary>
        /// Check for zero length member 
        /// </summary>
        /// <param name="errLog">Global Import File Error Log</param>
        /// <param name="localization">Resource text language localization</param>
        /// <param name="memberPoints">List of Start End and Arc Points</param>
        /// <param name="uuid">Member UUID</param>
        /// <returns>True if zero length and "not permitted", false for normal member</returns>
        public static bool CheckForZeroLength(List<ReadFileError> errLog, Localization localization,
                                              List<Point> memberPoints, string uuid)
        {
            // Only the straight distance between start and end is measured, so a curved member
            // whose ends coincide also counts as zero length.
            double memberLength = VectorLength(new Vector(memberPoints[1] - memberPoints[0]));
            // Anything shorter than 1.001 is rejected, e.g. a length of 1.0 returns true while
            // 1.01 returns false.
            if (memberLength < 1.001)
            {
                var message = localization.GetText("albl_Member") + " (" + uuid + ") " +
                                       localization.GetText("albl_has_Zero_or_near_zero_length_and_will_no_be_imported");
                // Logged as a warning with code -10000 and an empty second field; acting on the
                // true result is left to the caller.
                errLog.Add(new ReadFileError(-10000, string.Empty, message,
                                             ReadFileError.ErrorTypes.Warning));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Return the Rotation offset value for plates created from Polygon Data from Orion Files
        /// </summary>
        /// <param name="teklaProfileName">Profile name as transformed from Orion file</param>
        /// <returns>The degrees the plate has to be rotated from the rotation value for the polygon end</returns>
        public static double GetPltRotationOffset(string teklaProfileName)
        {
            double result = 0.0;

            // A null name throws before any parsing; names without the PLT prefix return 0.
            if (teklaProfileName == null)
                throw new ArgumentNullException("teklaProfileName");

            // Added code to honor Horizontal Offset for Polygon Plates
            if (teklaProfileName.StartsWith("PLT"))
            {
                var splitCharacters = new[] { '*' };
                // Example: "PLT20*300" becomes "20*300" and splits into "20" and "300"; since 300
                // exceeds 20 the result is -90, while "PLT300*20" stays 0. Any other token count,
                // or a part such as "12.5" that is not an integer, also leaves 0.
                string[] profilePlateSizes = teklaProfileName.Substring(3).Split(splitCharacters,
                                                                                 StringSplitOptions.RemoveEmptyEntries);
                int plateThicknessMM;
                int plateWidthMM;
                if (profilePlateSizes.Length == 2)
                {
                    if (int.TryParse(profilePlateSizes[0], out plateThicknessMM))
                    {
                        if (int.TryParse(profilePlateSizes[1], out plateWidthMM))
                        {
                            if (plateWidthMM > plateThicknessMM)
                            {
                                result = -90.0;
                            }
                        }
                    }
                }
            }
            return result;
        }

        public static double VectorLength(Vector vec1)
        {
            // Euclidean length; e.g. (3,4,0) gives 5.
            return Math.Sqrt(Math.Pow(vec1.X, 2.0) + Math.Pow(vec1.Y, 2.0) + Math.Pow(vec1.Z, 2.0));
        }

        /// <summary>
        /// TSD Specific
        /// </summary>
        public static Point MapFrom3DMemToTsMem(Point p)
        {
            if (p == null)
                throw new ArgumentNullException("p");
            // Maps (x, y, z) to (x, z, -y), e.g. (1, 2, 3) becomes (1, 3, -2): the source Z value
            // becomes Y and the source Y value becomes -Z.
            return new Point(p.X, p.Z, -p.Y);
        }

        public static Point MapFrom3DPanelToWorld(IMemPoly mempoly, Point pnt)
        {
            // The panel system has its origin at UcsOrigin and axes toward UcsPointX and
            // UcsPointY. pnt is read in those panel coordinates and returned in global ones.
            Matrix panelToWorldMatrix = MatrixFactory.FromCoordinateSystem(new CoordinateSystem(
                PointFrom3Dn(mempoly.UcsOrigin), VectorFrom3Dn(mempoly.UcsOrigin, mempoly.UcsPointX),
                VectorFrom3Dn(mempoly.UcsOrigin, mempoly.UcsPointY)));
            return panelToWorldMatrix.Transform(PointFrom3Dn(pnt));
        }

        /// <summary>
        /// Return the Tekla Structures type vector from two points (Start - End) not normalized
        /// </summary>
        /// <param name="start">Start Point</param>
        /// <param name="end">End Point</param>
        /// <returns>Tekla Structures Type Vector from Start to End</returns>
        public static Vector VectorFromPoints(Point start, Point end)
        {
            // Same result as VectorFrom3Dn(start, end).
            return new Vector(end.X - start.X, end.Y - start.Y, end.Z - start.Z);
        }

        public static Vector VectorFrom3Dn(Point from, Point to)
        {
            return new Vector(to.X - from.X, to.Y - from.Y, to.Z - from.Z);
        }

        public static Point PointFrom3Dn(Point point)
        {
            // Returns a new Point, so later edits to the result leave the input untouched.
            return new Point(point.X, point.Y, point.Z);
        }

        public static double SolidHeight(CoordinateSystem coordinateSystem, Part fatherPart)
        {
            // The work plane is shared model state. It is switched to coordinateSystem so the
            // solid's bounding box is reported in that system, and the saved plane is restored
            // before returning.
            var model = new Model();
            var tp = model.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(coordinateSystem));
            // Select re-reads the part under the current plane before its solid is taken; the
            // second Select after restoring re-reads it under the original plane.
            fatherPart.Select();
            var fatherPartSolid = fatherPart.GetSolid();
            // The Y extent of the bounding box in the local system, e.g. a minimum Y of -150 and a
            // maximum of 150 give 300.
            double solidHeightMM = fatherPartSolid.MaximumPoint.Y - fatherPartSolid.MinimumPoint.Y;
            model.GetWorkPlaneHandler().SetCurrentTransformationPlane(tp);
            fatherPart.Select();

            return solidHeightMM;
        }

        /// <summary>
        /// Returns true if locations are within .0001 for tolerance because tekla uses a 1/10,000mm precision have to be less
        /// </summary>
        public static bool PointsAreEqual(Point point1, Point point2)
        {
            bool pointsAreEqual = false;
            if (point1 != null && point2 != null)
            {
                // Each axis is compared separately against a strict 0.0001 limit, so a difference
                // of exactly 0.0001 counts as unequal; null for either point gives false.
                pointsAreEqual = Math.Abs(point1.X - point2.X) < 0.0001 && Math.Abs(point1.Y - point2.Y) < 0.0001 &&
                                 Math.Abs(point1.Z - point2.Z) < 0.0001;
            }
            return pointsAreEqual;
        }

        public static bool IsVertical(Point start, Point end)
        {
            // Only X and Y are compared, each within 1.0, and Z is not checked, so two points at
            // the same plan position count as vertical even if they coincide.
            return (Math.Abs(start.X - end.X) < 1.0) && (Math.Abs(start.Y - end.Y) < 1.0);
        }

        public static int RoundedZLevel(double levelHeight)
        {
            // Rounds half away from zero: 2.5 becomes 3, -2.5 becomes -3, and -2.4 becomes -2
            // because the cast truncates -2.9 toward zero.
            return levelHeight < 0.0 ? (int)(levelHeight - 0.5) : (int)(levelHeight + 0.5);
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Converts a rotation value to +/-360.0 degrees
        /// </summary>
        /// <param name="rotationValue">Rotation Value</param>
        /// <returns>Value</returns>
        internal static double GetValidRotationValue(double rotationValue)
        {
            // At most one 360-degree step is applied in each direction, e.g. 370 becomes 10 and
            // -400 becomes -40; exactly 360 and -360 are kept.
            if (rotationValue > 360.0)
                rotationValue -= 360.0;
            if (rotationValue < -360.0)
                rotationValue += 360.0;

            return rotationValue;
        }

        internal static bool IsColumn(Beam teklaBeam)
        {
            bool isColumn = false;
            if (teklaBeam != null)
            {
                // A column needs a plan position within 1.0 in both X and Y and a Z difference
                // greater than 1.0; a null beam gives false.
                isColumn = (Math.Abs(teklaBeam.StartPoint.X - teklaBeam.EndPoint.X) < 1.0) &&
                    (Math.Abs(teklaBeam.StartPoint.Y - teklaBeam.EndPoint.Y) < 1.0) &&
                    (Math.Abs(teklaBeam.StartPoint.Z - teklaBeam.EndPoint.Z) > 1.0);
            }
            return isColumn;
        }

        internal static bool GetGridExtremes(RawModel model3Dn, out Point minPoint, out Point maxPoint)
        {
            bool success = false;
            // Start from opposite extremes so the first grid line replaces them. Only X and Y are
            // ever updated.
            minPoint = new Point(Double.MaxValue, Double.MaxValue);
            maxPoint = new Point(Double.MinValue, Double.MinValue);

            // With no grid lines the loop never runs: success stays false and the points keep
            // Double.MaxValue and Double.MinValue (the most negative double).
            int censusOfLines = model3Dn.NumberOfGridLines;
            for (int i = 0; i < censusOfLines; i++)
            {
                GridLine line = model3Dn.GridLineI(i);
                Point start = new Point(line.Start.X, line.Start.Y, line.Start.Z);
                Point finish = new Point(line.Finish.X, line.Finish.Y, line.Finish.Z);
                if (start.X < minPoint.X)
                {
                    minPoint.X = start.X;
                }
                if (finish.X < minPoint.X)
                {
                    minPoint.X = finish.X;
                }
                if (start.X > maxPoint.X)
                {
                    maxPoint.X = start.X;
                }
                if (finish.X > maxPoint.X)
                {
                    maxPoint.X = finish.X;
                }
                if (start.Y < minPoint.Y)
                {
                    minPoint.Y = start.Y;
                }
                if (finish.Y < minPoint.Y)
                {
                    minPoint.Y = finish.Y;
                }
                if (start.Y > maxPoint.Y)
                {
                    maxPoint.Y = start.Y;
                }
                if (finish.Y > maxPoint.Y)
                {
                    maxPoint.Y = finish.Y;
                }
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Tries grid line pairs (i, j) with i &lt; j in index order and stops at the first pair
        /// whose direction vectors have a dot product below 0.001 in magnitude. It reports their
        /// indices and their intersection point. When no pair qualifies, both indices stay -1 and
        /// point stays null.
        /// </summary>
        internal static void Find2PerpendicularGridLines(RawModel model3Dn, out int line1Index, out int line2Index, out Point point)
        {
            point = null;
            line1Index = -1;
            line2Index = -1;
            int numberOfGridLines = model3Dn.NumberOfGridLines;
            bool found = false;
            for (int i = 0; !(i >= numberOfGridLines) && !found; i++)
            {
                GridLine line1 = model3Dn.GridLineI(i);
                Point start1 = new Point(line1.Start.X, line1.Start.Y, line1.Start.Z);
                Point finish1 = new Point(line1.Finish.X, line1.Finish.Y, line1.Finish.Z);
                var curLine1 = new Line(start1, finish1);
                var vec1 = new Vector(finish1 - start1);
                for (int j = i + 1; !(j >= numberOfGridLines); j++)
                {
                    GridLine line2 = model3Dn.GridLineI(j);
                    Point start2 = new Point(line2.Start.X, line2.Start.Y, line2.Start.Z);
                    Point finish2 = new Point(line2.Finish.X, line2.Finish.Y, line2.Finish.Z);
                    var curLine2 = new Line(start2, finish2);
                    var vec2 = new Vector(finish2 - start2);
                    // The vectors are not normalized, so this is the product of both line lengths
                    // and the cosine of their angle; the 0.001 limit is therefore tighter in angle
                    // for longer lines.
                    double rad = vec1.Dot(vec2);
                    if (Math.Abs(rad) < 0.001)
                    {
                        // 2 perpendicular lines detected
                        MemberBase.GetIntersectionPoint(curLine1, curLine2, out point);
                        line1Index = i;
                        line2Index = j;
                        found = true;
                        // break leaves the inner loop and found ends the outer one, so only the
                        // first perpendicular pair is reported.
                        break;
                    }
                }
            }
        }
        #endregion
    }
}
