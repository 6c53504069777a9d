using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using cs_net_lib;

namespace CrankingOfOverlappingRebars
{
    using Tekla.Structures.Model;
    using Tekla.Structures.Geometry3d;
    using TSD = Tekla.Structures.Drawing;
    using Tekla.Structures.Drawing;
    using Polygon = Tekla.Structures.Model.Polygon;
    using StraightEndSymbolTypes = Tekla.Structures.Drawing.ReinforcementBase.StraightEndSymbolTypes;
    using ReinforcementRepresentationTypes = Tekla.Structures.Drawing.ReinforcementBase.ReinforcementRepresentationTypes;

    /// <summary>
    /// Static helpers for drawing-plane geometry, catalog diameter lookups, gum geometry for end
    /// symbols and dimension text. Shared state comes through DataEntities.
    /// </summary>
    static class Tools
    {

        #region Fields

        public const double SquaredZeroLegLenght = 400.0;
        private static DataEntities dataEntities;
        private static double extendedPlaceAreaVerticalValue;
        private static int invisibleGumDrawingColor;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Property for store all data used by this software.
        /// </summary>
        public static DataEntities DataEntities
        {
            get { return dataEntities; }
            set { dataEntities = value; }
        }

        public static double ExtendedPlaceAreaVerticalValue { get => extendedPlaceAreaVerticalValue; set => extendedPlaceAreaVerticalValue = value; }

        /// <summary>
        /// The getter resets the field to 150 on every read. GumTheArea casts that number to both a
        /// line colour and a hatch colour.
        /// </summary>
        public static int InvisibleGumDrawingColor { get { invisibleGumDrawingColor = 150; return invisibleGumDrawingColor; } }

        #endregion Properties

        #region Methods

        
        /// <summary>
        /// Compare two points in left and down direction.
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <returns>Returns true if point1 is not to the left of and not below point2, or if point1 is to the right of and below point2.</returns>
        public static bool ComparePointsLeftToRight(Point point1, Point point2)
        {
            // Example against (3,3): (5,5) gives true, (5,1) gives true through the second clause,
            // and (1,5) gives false.
            return (Compare.GE(point1.X, point2.X) && Compare.GE(point1.Y, point2.Y)) || (Compare.GT(point1.X, point2.X) && Compare.LT(point1.Y, point2.Y));
        }

        /// <summary>
        /// Count border point of rebar on polygon. Rebar is inside of polygon. Border point is first intersection of line extended from rebar end with polygon side. 
        /// </summary>
        /// <param name="rebarVectorFromEndPoint"> Vector direction of the rebar from ending point. Output should be to outside polygon.</param>
        /// <param name="gumArea"> Polygon </param>
        /// <param name="borderPoint"> Point of intersection. </param>
        public static void CountBorderPointOnPolygon(Point startPoint,Vector rebarVectorFromEndPoint,Polygon gumArea,ref Point borderPoint)
        {
            // A null argument, or no intersection, leaves borderPoint as the caller passed it.
            if (rebarVectorFromEndPoint != null && gumArea != null && startPoint != null)
            {
                //crate line from rebar geometry
                Point subEndPoint = startPoint - new Point(rebarVectorFromEndPoint.GetNormal() * 1000);
                // The probe line runs 1000 units back from startPoint against the vector. For
                // start (0,0) and vector (1,0) it spans (-1000,0) to (0,0), so polygon sides
                // farther than that are never found.
                LineSegment rebarLine = new LineSegment(subEndPoint, startPoint);

                //intersecting line and polydon and get intersection segment/segments
                List<LineSegment> intersectingSegments =  Geo.CutLineByPolygon2D(rebarLine, gumArea, true);
                if (intersectingSegments.Count > 0)
                {
                    // Only Point1 of the first returned segment is used, so the result follows the
                    // segment order from Geo.CutLineByPolygon2D.
                    LineSegment intersection = intersectingSegments[0];
                    //Get only intersection point from intersection segment
                    borderPoint = intersection.Point1;
                }
            }
        }

        /// <summary>
        /// Count distance of the bending from the edge point by bending radius and rebar radius.
        /// </summary>
        /// <param name="rebar"> Model rebar.</param>
        /// <param name="rebarSize"> Size of rebar.</param>
        /// <param name="rebarGrade"> Grade of rebar.</param>
        /// <param name="representation"> Representation of rebar in drawing.</param>
        /// <param name="rebarPoints"> Geometry points of rebar.</param>
        /// <param name="fromStart"> Flag is true if distance is counted at start of rebar.</param>
        /// <param name="distance"> Out: Counted distance.</param>
        public static void CountDistanceFromEdgePointByRadius(Reinforcement rebar,string rebarSize, string rebarGrade,
            ReinforcementRepresentationTypes representation, List<Point> rebarPoints, bool fromStart, ref double distance)
        {
            Point p1 = new Point();
            Point p2 = new Point();
            Point p3 = new Point();

            if (rebar != null)
            {
                // The diameter is always looked up as ACTUAL_SIZE. GetRebarActualDiameter returns
                // 0 for CENTER_LINE and ACTUAL_LINE_OUTSIDE without searching the catalog.
                ReinforcementRepresentationTypes representationReal = ReinforcementRepresentationTypes.ACTUAL_SIZE;
                double rebarDiameter = GetRebarActualDiameter(rebarGrade, rebarSize, representationReal);
                double radius = rebarDiameter / 2.0;
                bool isDoubleOutside = true;
                
                // The outside-line representation returns the bar radius alone, and the bend
                // geometry is not used.
                if (representation == ReinforcementRepresentationTypes.ACTUAL_LINE_OUTSIDE)
                {
                    distance = radius;
                    return;
                }

                if (representation == ReinforcementRepresentationTypes.CENTER_LINE || representation == ReinforcementRepresentationTypes.ACTUAL_LINE_OUTSIDE)
                {
                    isDoubleOutside = false;
                }

                bool isCorrect = false;
                double bendingRadius = 0.0;
                int pos = 0;
                distance = 0.0;
                // The bend vertex is the second point from the start or the second-to-last point.
                // Its index is also used as the radius index, and an index outside RadiusValues
                // falls back to the first radius.
                if (fromStart)
                {
                    pos = 1;
                }
                else pos = rebarPoints.Count - 2;

                GetBendingRadiusOnPosition(rebar, pos, ref bendingRadius);
                GetThreePointsOfGeometry(rebarPoints, ref p1, ref p2, ref p3, ref isCorrect, fromStart);

                // With fewer than three points, distance stays at the 0 set above.
                if (isCorrect)
                {
                    double angle = 0;
                    GetAngleBetweenThreePoints(p1, p2, p3, ref angle);
                    // The half angle between the two legs is used. Example: legs at 90° give 45°
                    // and tan 1, so bend radius 20 and bar radius 8 give dis1 28, dis2 36, max 36,
                    // then +8 for a distance of 44.
                    angle *= .5;
                    double angledGrees = angle * Constants.RAD_TO_DEG;

                    // A half angle of 0 (legs folded back) or 90 (straight continuation) returns
                    // 0. Without this, tan would be zero or nearly infinite.
                    if (angledGrees == 0 || Compare.EQ(angledGrees, 90))
                    {
                        distance = 0.0;
                        return;
                    }
                    if (isDoubleOutside)
                    {
                        double dis1 = (bendingRadius + radius) / Math.Tan(angle);
                        double dis2 = (bendingRadius + 2 * radius) / Math.Tan(angle);

                        // Because the half angle lies in 0..90, tan is positive and dis2 is never
                        // smaller than dis1.
                        distance = Math.Max(dis1, dis2);
                    }
                    else
                    {
                        distance = (bendingRadius + radius) / Math.Tan(angle);
                    }
                    distance = distance + radius;
                }
            }
        }

        /// <summary>
        /// Count label angle from vector.
        /// </summary>
        /// <param name="direction"> Vector direction. </param>
        /// <param name="labelAngle"> Count angle value. </param>
        public static void CountLabelAngleFromVector(Vector direction,ref double labelAngle)
        {
            if (direction != null)
            {
                Vector vectorX = new Vector(1, 0, 0);
                Vector vectorY = new Vector(0, 1, 0);
                double angleX = GetAngleBetween2Vectors(vectorX, direction);
                double angleY = GetAngleBetween2Vectors(vectorY, direction);

                // For a direction in the XY plane, the cross product in GetAngleBetween2Vectors
                // has zero Y, so angleX and angleY are unsigned 0..180.
                labelAngle = angleX;

                if (Compare.EQ(angleX, 0) && Compare.EQ(angleX, 90))
                {
                    labelAngle = 0;
                }
                else if (Compare.EQ(angleX, 90) && Compare.EQ(angleY, 180))
                {
                    labelAngle = 90;
                }
                else if (Compare.EQ(angleX, 180) && Compare.EQ(angleY, 90))
                {
                    labelAngle = 0;
                }
                else if (Compare.EQ(angleX, 90) && Compare.EQ(angleY, 0))
                {
                    labelAngle = 90;
                }
                else if (Compare.LT(angleX, 90) && Compare.LT(angleY, 90))
                {
                    labelAngle = angleX;
                }
                else if (Compare.GT(angleX, 90) && Compare.LT(angleY, 90))
                {
                    labelAngle = (180 - angleX) * (-1);
                }
                else if (Compare.LT(angleX, 90) && Compare.GT(angleY, 90))
                {
                    labelAngle = (angleX) * (-1);
                }
                else if (Compare.GT(angleX, 90) && Compare.GT(angleY, 90))
                {
                    labelAngle = (180 - angleX);
                }
            }
        }

        /// <summary>
        /// Create gum area polygon and place area polygon.
        /// </summary>
        /// <param name="firSegmColisPt"> Intersectin point of rebar first segment. </param>
        /// <param name="secSegmCollisPt"> Intersection point of second rebar segment with detailing plane. </param>
        /// <param name="hookAtFirst"> Flag if hook is on first rebar. Flag is true if hook is on first side, false if hook is on second side.. </param>
        /// <param name="firSegmDiam"> Diameter of first rebar. </param>
        /// <param name="secSegmDiam"> Diameter of second rebar segement. </param>
        /// <param name="hookSegmentAxis"> Axis vector of hook rebar segment. </param>
        /// <param name="axisY"> Axis vector Y. </param>
        /// <param name="rebarPresentationHalphDimension"> Oveal hook to straight leg from representation point. </param>
        /// <param name="spaceBetweenRebars"> Space between rebar added to gum area. </param>
        /// <param name="gumArea"> Out: Gum area covering intersecting area. </param>
        /// <param name="placeArea"> Out: Large area for placing rebars with.. </param>
        public static void CreateGumAndPlacingAreaPolygon(Point firSegmColisPt, Point secSegmCollisPt, bool hookAtFirst, double firSegmDiam, double secSegmDiam,
             Vector hookSegmentAxis, Vector axisY, bool gumNegativFlag, double rebarPresentationHalphDimension, double spaceBetweenRebars, ref Polygon gumArea,
             ref Polygon placeArea)
        {
            if (firSegmColisPt != null && secSegmCollisPt != null)
            {
                // Between Begin and End, the registered points are handled in the local system at
                // firSegmColisPt with X along hookSegmentAxis. The corners are built in that
                // system and registered so End brings them back.
                SetPlane SP = new SetPlane(new Tekla.Structures.Model.Model());
                SP.AddPoints(new Point[2] { firSegmColisPt, secSegmCollisPt });
                SP.Begin(firSegmColisPt, hookSegmentAxis, axisY);

                // The box spans the two points along local X and adds each bar's half diameter
                // across. Y values 0 and 10 with diameters 12 and 16 give Y from -6 to 18.
                double startPointX = Math.Min(firSegmColisPt.X, secSegmCollisPt.X);
                double startPointY = Math.Min(firSegmColisPt.Y - (firSegmDiam / 2), secSegmCollisPt.Y - (secSegmDiam / 2));
                double endPointX = Math.Max(firSegmColisPt.X, secSegmCollisPt.X);
                double endPointY = Math.Max(firSegmColisPt.Y + (firSegmDiam / 2), secSegmCollisPt.Y + (secSegmDiam / 2));

                // A one-unit margin is added at each X end.
                startPointX--;
                endPointX++;

                double hookSpaceX = 0;
                // The hook allowance is width / tan((180 - HookAngle) / 2). HookAngle 90 with
                // width 16 gives 16, while HookAngle 180 makes tan 0 and the allowance stays 0.
                double angle = 180 - Tools.DataEntities.HookAngle;
                angle /= 2;
                double angleTan = Math.Tan(angle * Constants.DEG_TO_RAD);
                if (angleTan != 0)
                {
                    double width = 0;
                    if (hookAtFirst)
                    {
                        width = firSegmDiam;
                    }
                    else
                    {
                        width = secSegmDiam;
                    }

                    hookSpaceX = width / angleTan;
                }                
                
                // The rebar spacing and the hook allowance widen only the start side.
                startPointX -= spaceBetweenRebars;
                startPointX -= hookSpaceX;

                // A box with almost no height, for example when both diameters are 0, gets 2 units
                // added each side so the polygon keeps an area.
                if (Math.Abs(startPointY-endPointY) < Constants.CS_EPSILON*10)
                {
                    startPointY -= 2;
                    endPointY += 2;
                }

                // The gum area is CS_EPSILON wider than the place area on both X sides and has the
                // same Y range. Points are appended, so both polygons should arrive empty.
                Point point1 = new Point(startPointX - Constants.CS_EPSILON, startPointY, 0);
                Point point2 = new Point(startPointX - Constants.CS_EPSILON, endPointY, 0);

                Point point3 = new Point(endPointX + Constants.CS_EPSILON, endPointY, 0);
                Point point4 = new Point(endPointX + Constants.CS_EPSILON, startPointY, 0);

                Point point5 = new Point(startPointX, startPointY, 0);
                Point point6 = new Point(startPointX, endPointY, 0);

                Point point7 = new Point(endPointX, endPointY, 0);
                Point point8 = new Point(endPointX, startPointY, 0);

                SP.AddPoints(new Point[4] { point1, point2, point3, point4 });
                SP.AddPoints(new Point[4] { point5, point6, point7, point8 });
                SP.End();

                gumArea.Points.Add(point1);
                gumArea.Points.Add(point2);
                gumArea.Points.Add(point3);
                gumArea.Points.Add(point4);

                placeArea.Points.Add(point5);
                placeArea.Points.Add(point6);
                placeArea.Points.Add(point7);
                placeArea.Points.Add(point8);
            }
        }


        /// <summary>
        /// Extend input polygon by extend input value. Polygon side direction x and y.
        /// </summary>
        /// <param name="polygon"> Polygon to be extended.</param>
        /// <param name="extendValue"> Value extend length. Value is extended from both sides. First point is extended in opposite direction and second is extended towards
        ///  extended direction</param>
        public static void ExtendPolygonByYDirrectionValueBothSides(ref Polygon polygon, double extendValue)
        {
            // Only four-point polygons change. Corner order must match
            // CreateGumAndPlacingAreaPolygon: points 1 and 4 on the low side, 2 and 3 on the high
            // side. An extend of 5 makes the box 10 taller.
            if ( polygon != null && polygon.Points.Count == 4)
            {
                Point point1 = new Point(polygon.Points[0] as Point);
                Point point2 = new Point(polygon.Points[1] as Point);
                Point point3 = new Point(polygon.Points[2] as Point);
                Point point4 = new Point(polygon.Points[3] as Point);

                Vector direction = new Vector(point4 - point1);
                direction.Z = 0;
                Vector direction2 = new Vector(direction.Y, (-1) * direction.X, 0);

                SetPlane SP = new SetPlane(new Tekla.Structures.Model.Model());
                SP.AddPoints(new Point[4] { point1, point2, point3, point4 });
                SP.Begin(point1, direction, direction2);

                point1.Y -= extendValue;
                point4.Y -= extendValue;
                point2.Y += extendValue;
                point3.Y += extendValue;

                SP.End();

                polygon.Points.Clear();

                polygon.Points.Add(point1);
                polygon.Points.Add(point2);
                polygon.Points.Add(point3);
                polygon.Points.Add(point4);
            }
        }

        /// <summary>
        /// Get angle between tree points. Angle is between vector1(opint1-point) and vector2(point2-point) where point is middle point.
        /// </summary>
        /// <param name="center">Middle point.</param>
        /// <param name="point1"> First point. </param>
        /// <param name="point2"> Second point. </param>
        /// <returns>Returns angle.</returns>
        public static double GetAngle3D(Point center, Point point1, Point point2)
        {
            // The result is in radians, 0..π. A zero-length leg divides by zero, and a cosine
            // rounded past ±1 makes Math.Acos return NaN.
            Vector rebarNormVect = cs_net_lib.Geo.GetVectorLineSegment(point1, center);
            Vector lineNorm = cs_net_lib.Geo.GetVectorLineSegment(point2, center);
            double value = Math.Sqrt(rebarNormVect.X * rebarNormVect.X + rebarNormVect.Y * rebarNormVect.Y +
                rebarNormVect.Z * rebarNormVect.Z);
            value *= Math.Sqrt(lineNorm.X * lineNorm.X + lineNorm.Y * lineNorm.Y + lineNorm.Z * lineNorm.Z);
            double cosValue = (rebarNormVect.X * lineNorm.X + rebarNormVect.Y * lineNorm.Y + rebarNormVect.Z * lineNorm.Z) / value;
            return Math.Acos(cosValue);
        }

        /// <summary>
        /// Get angle in degree from vector1 to vector 2 in clock wise direction in plane xy.
        /// </summary>
        /// <param name="vector1"> First vectors. It is direction of x.</param>
        /// <param name="vector2"> Second vector. It is vector to count angle from first vector.</param>
        /// <returns></returns>
        public static double GetAngleBetween2Vectors(Vector vector1, Vector vector2)
        {
            // The result is in degrees. The 360 flip happens only when the normalized cross
            // product has positive Y, which two XY-plane vectors never give.
            double angle = 0.0;
            angle = vector1.GetAngleBetween(vector2) * Constants.RAD_TO_DEG;

            Vector dot = vector1.GetNormal().Cross(vector2.GetNormal()).GetNormal();

            if (Compare.GT(dot.Y, 0))
            {
                angle = 360 - angle;                
            }
            return angle;
        }

        /// <summary>
        /// Calculate angle between tree input points.
        /// </summary>
        /// <param name="p1"> Point one </param>
        /// <param name="p2"> Point 2</param>
        /// <param name="p3"> Point 3</param>
        /// <param name="angle"> Out: Angle counted from input points. </param>
        public static void GetAngleBetweenThreePoints(Point p1,Point p2, Point p3,ref double angle)
        {
            // p2 is the vertex, and the result is unsigned radians: (1,0), (0,0), (0,1) give π/2.
            // Any null point leaves angle unchanged.
            if (p1 != null && p2 != null && p3 != null)
            {
                Vector vector1 = new Vector(p1-p2); 
                Vector vector2 = new Vector(p3 - p2);

                angle = vector1.GetAngleBetween(vector2);
            }
        }

        /// <summary>
        /// Get bending radius of rebar on input position.
        /// </summary>
        /// <param name="reinforcement"> Rebar to be measured. </param>
        /// <param name="position"> Bending position. </param>
        public static void GetBendingRadiusOnPosition(Reinforcement reinforcement,int position,ref double radius)
        {
            if (reinforcement != null)
            {
                ArrayList bendings = reinforcement.RadiusValues;

                // A bar with no radius values leaves radius unchanged.
                if (bendings.Count > 0)
                {
                    if (position < bendings.Count && position >= 0)
                    {
                        radius = (double)bendings[position];
                    }
                    else
                    {
                        radius = (double)bendings[0];
                    }
                }                
            }
        }

        /// <summary>
        /// Return a gum polygon for gumming the symbols which are configurated to the end of rebar
        /// </summary>
        /// <param name="linePoint">End point of rebar</param>
        /// <param name="linePtWithSymb">Symbol point</param>
        /// <returns>Returns a gum polygon</returns>
        public static Polygon GetGumPolygonOfTheSymbolsOnEndOfRebars(Point linePoint, Point linePtWithSymb)
        {
            Polygon polygonGumSymbs = new Polygon();

            Vector vectLine = new Vector(linePtWithSymb - linePoint);
            Vector vectPerpend90 = new Vector(vectLine.Y, (-1) * vectLine.X, 0);

            // The size is fixed at 45 along the bar and 25 to each side, whatever the symbol size.
            // For line (0,0) to (100,0) the corners are (55,25), (100,25), (100,-25), (55,-25).
            // Coincident points give zero normals.
            double shiftsValueLine = 45;
            double shiftsValuePerp = 25;

            Point pointLeftDown = linePtWithSymb - new Point(vectLine.GetNormal() * shiftsValueLine);
            pointLeftDown -= new Point(vectPerpend90.GetNormal() * shiftsValuePerp);
            Point pointRigthUp = linePtWithSymb + new Point(vectPerpend90.GetNormal() * shiftsValuePerp);

            polygonGumSymbs.Points.Add(pointLeftDown);
            polygonGumSymbs.Points.Add(pointLeftDown + new Point(vectLine.GetNormal() * shiftsValueLine));

            polygonGumSymbs.Points.Add(pointRigthUp);
            polygonGumSymbs.Points.Add(pointRigthUp - new Point(vectLine.GetNormal() * shiftsValueLine));

            return polygonGumSymbs;
        }

        /// <summary>
        /// Get line segmetn lemght.
        /// </summary>
        /// <param name="ls"> Input segment. </param>
        /// <returns> Returns segment lenght. </returns>
        public static double GetLineSegmentLength(LineSegment ls)
        {
            return Distance.PointToPoint(ls.Point1, ls.Point2);
        }

        /// <summary>
        /// Get rebar diameter by catalog. Sizes are imperial or metric.
        /// </summary>
        /// <param name="reinforcementGrade">Grade of rebar.</param>
        /// <param name="reinforcementSize">Size of rebar.</param>
        /// <param name="representation">Representation of rebar.</param>
        /// <returns> Returns rebar size diameter.</returns>
        public static double GetRebarActualDiameter(string reinforcementGrade, string reinforcementSize, ReinforcementRepresentationTypes representation)
        {
            double value = 0;

            Tekla.Structures.Catalogs.CatalogHandler CH = new Tekla.Structures.Catalogs.CatalogHandler();
            Tekla.Structures.Catalogs.RebarItemEnumerator rie = CH.GetRebarItems();
            rie.Reset();

            // For other representations, the first catalog item whose size and grade strings match
            // exactly wins. No match gives 0.
            switch (representation)
            {                    
                case ReinforcementRepresentationTypes.CENTER_LINE:
                    break;
                case ReinforcementRepresentationTypes.ACTUAL_LINE_OUTSIDE:
                    break;
                default:
                    while (rie.MoveNext())
                    {
                        if (rie.Current != null && rie.Current.Size == reinforcementSize && rie.Current.Grade == reinforcementGrade)
                        {
                            value = rie.Current.ActualDiameter;
                            break;
                        }
                    }
                    break;
            }

            return value;
        }

        /// <summary>
        /// Get rebar diameter by catalog. Sizes are imperial or metric.
        /// </summary>
        /// <param name="reinforcement">Rebar to be measured.</param>
        /// <returns> Returns rebar size diameter.</returns>
        public static double GetReinforcementDiameter(Reinforcement reinforcement)
        {
            double value = 0;

            if (reinforcement != null)
            {
                // Only SingleRebar and RebarGroup supply a size here.
                string rebarSize = string.Empty;
                SingleRebar sr = reinforcement as SingleRebar;
                if (sr != null)
                {
                    rebarSize = sr.Size;
                }
                RebarGroup rb = reinforcement as RebarGroup;
                if (rb != null)
                {
                    rebarSize = rb.Size;
                }

                Tekla.Structures.Catalogs.CatalogHandler CH = new Tekla.Structures.Catalogs.CatalogHandler();
                Tekla.Structures.Catalogs.RebarItemEnumerator rie = CH.GetRebarItems();
                while (rie.MoveNext())
                {
                    if (rie.Current != null && rie.Current.Size == rebarSize && rie.Current.Grade == reinforcement.Grade)
                    {
                        value = rie.Current.ActualDiameter;
                        break;
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Get value of symbol at straight ends.
        /// </summary>
        /// <param name="reinforcement"> Input reinforcement. From dravingObject. </param>
        /// <returns> Return type of symbol. </returns>
        public static StraightEndSymbolTypes GetSymbolAtStraightEnd(Tekla.Structures.Drawing.ReinforcementBase reinforcement)
        {
            StraightEndSymbolTypes symbol = StraightEndSymbolTypes.NO_SYMBOL;
            // Only exact types match, so subclasses and every other object return NO_SYMBOL.
            if (reinforcement != null && reinforcement.GetType().Equals(typeof(ReinforcementGroup)))
            {
                ReinforcementGroup sr = reinforcement as ReinforcementGroup;
                symbol = sr.Attributes.StraightEndSymbolType;
            }
            else if (reinforcement != null && reinforcement.GetType().Equals(typeof(ReinforcementSingle)))
            {
                ReinforcementSingle sr = reinforcement as ReinforcementSingle;
                symbol = sr.Attributes.StraightEndSymbolType;
            }

            return symbol;
        }

        /// <summary>
        /// Returns a list of geometrical fields defined by symbol on rebar endings
        /// </summary>
        /// <param name="rebarGeometry">Geometry of rebar</param>
        /// <param name="segmPt">End point of the rebar, where insert simbol</param>
        /// <param name="segmVect">Dirrection vector to the symbol</param>
        /// <param name="isAtStart">Flag is true if it is on start of rebar</param>
        /// <param name="rebSymbType">Symbol type to be inserted</param>
        /// <param name="width">Symbol with dimension</param>
        /// <param name="height">Symbol height dimension</param>
        /// <returns>Returns geometry for gumming the symbol</returns>
        public static List<LineSegment> GetSymbolHookOnRebarEndType(List<Point> rebarGeometry, Point segmPt, Vector segmVect, bool isAtStart,
            StraightEndSymbolTypes rebSymbType, double width, double height)
        {
            List<LineSegment> gumGeomeric = new List<LineSegment>();

            // The caller's list is reversed in place, so after an end call the caller sees it
            // reversed. Index 0 is always the end that carries the symbol.
            if (!isAtStart)
            {
                rebarGeometry.Reverse();
            }
            int perpendFactor = 1;

            //find dirrection value
            if (rebarGeometry.Count > 2)
            {
                // For a bent bar, the side comes from where the end point lies against the next
                // leg. A negative local Y gives -1 and a positive one keeps +1, and isAtStart
                // plays no part in this branch.
                Vector rebarVector1 = new Vector(rebarGeometry[0] - rebarGeometry[1]);
                Vector rebarVector2 = new Vector(rebarGeometry[1] - rebarGeometry[2]);

                Vector axisZ = new Vector(0, 0, 1);
                Vector axisY = rebarVector2.GetNormal().Cross(axisZ.GetNormal());
                Vector segmentAxis2 = rebarVector1.GetNormal().Cross(axisZ.GetNormal());


                Point computedPoint = new Point(rebarGeometry[0]);
                SetPlane SP = new SetPlane(new Tekla.Structures.Model.Model());
                SP.AddPoints(new Point[1] { computedPoint });
                SP.Begin(rebarGeometry[1], rebarVector2, axisY);

                if (Compare.LT(computedPoint.Y, 0))
                {
                    perpendFactor = -1;
                }

                SP.End();

                gumGeomeric = GetSymbolHookOnRebarEndType(segmPt, segmVect, perpendFactor, rebSymbType, width, height);
            }
            else
            {
                // A straight bar has no next leg, so the side falls back to the symbol type and
                // the end.
                gumGeomeric = GetSymbolHookOnRebarEndType(segmPt, segmVect, isAtStart, rebSymbType, width, height);
            }

            return gumGeomeric;
        }

        /// <summary>
        /// Returns a list of geometrical fields defined by symbol on rebar endings
        /// </summary>
        /// <param name="segmPt">Point on which symbol is inserted</param>
        /// <param name="dirrection">Direction of the symbol</param>
        /// <param name="isAtStart">Flag is true if symbol is at start of rebar</param>
        /// <param name="rebSymbType">Symbol type</param>
        /// <param name="hookWidth">Symbol width</param>
        /// <param name="hookHeight">Symbol height</param>
        /// <returns>Returns geometry fields for gumming the symbol</returns>
        public static List<LineSegment> GetSymbolHookOnRebarEndType(Point segmPt, Vector dirrection, bool isAtStart,
           StraightEndSymbolTypes rebSymbType, double hookWidth, double hookHeight)
        {
            List<LineSegment> gumGeomeric = new List<LineSegment>();

            int perpendFactor = -1;

            if (rebSymbType != StraightEndSymbolTypes.NO_SYMBOL)
            {
                Vector axisZ = new Vector(0, 0, 1);
                Vector axisY = dirrection.GetNormal().Cross(axisZ.GetNormal());

                Point hookPoint = new Point();
                Point hookPoint2 = new Point();

                SetPlane SP = new SetPlane(new Tekla.Structures.Model.Model());
                SP.Begin(new CoordinateSystem(segmPt, dirrection, axisY));
                // Right hooks get -1 at the start and +1 at the end. Left hooks always get +1, and
                // any other symbol keeps -1.
                if (rebSymbType == StraightEndSymbolTypes.RIGHT_HOOK_UP || rebSymbType == StraightEndSymbolTypes.RIGHT_HOOK_DOWN)
                {
                    if (isAtStart)
                    {
                        perpendFactor = -1;
                    }
                    else
                    {
                        perpendFactor = 1;
                    }
                }
                else if (rebSymbType == StraightEndSymbolTypes.LEFT_HOOK_DOWN)
                {
                    perpendFactor = 1;
                }
                else if (rebSymbType == StraightEndSymbolTypes.LEFT_HOOK_UP)
                {
                    perpendFactor = 1;
                }

                SP.AddPoints(new Point[1] { hookPoint });
                SP.AddPoints(new Point[1] { hookPoint2 });
                SP.End();
            }

            return GetSymbolHookOnRebarEndType(segmPt, dirrection, perpendFactor, rebSymbType, hookWidth, hookHeight);
        }

        /// <summary>
        /// Returns a list of fields for gumming the symbol
        /// </summary>
        /// <param name="segmentPoint">End Rebar Point</param>
        /// <param name="dirrection">Segment direction</param>
        /// <param name="perpendFactor">Indicate if symbol is above or below the rebar</param>
        /// <param name="rebarSymbolType">Symbol type</param>
        /// <param name="hookWidth">Symbol width</param>
        /// <param name="hookHeight">Symbol height</param>
        /// <returns>Returns a list of fields for gumming the symbol</returns>
        public static List<LineSegment> GetSymbolHookOnRebarEndType(Point segmentPoint, Vector dirrection, int perpendFactor,
            StraightEndSymbolTypes rebarSymbolType, double hookWidth, double hookHeight)
        {
            List<LineSegment> gumGeomeric = new List<LineSegment>();

            // NO_SYMBOL returns an empty list. Up hooks flip the factor, so up and down hooks on
            // the same side point opposite ways.
            switch (rebarSymbolType)
            {
                case StraightEndSymbolTypes.NO_SYMBOL:
                    return gumGeomeric;
                case StraightEndSymbolTypes.RIGHT_HOOK_UP:
                case StraightEndSymbolTypes.LEFT_HOOK_UP:
                    perpendFactor *= -1;
                    break;
            }

            Vector axisZ = new Vector(0, 0, 1);
            Vector axisY = dirrection.GetNormal().Cross(axisZ.GetNormal());

            Point hookPoint = new Point();
            Point hookPoint2 = new Point();
            SetPlane SP = new SetPlane(new Tekla.Structures.Model.Model());
            // The local X axis runs along dirrection, with Y = dirrection × Z.
            SP.Begin(new CoordinateSystem(segmentPoint, dirrection, axisY));
            // The hook end lies hookWidth back along the bar and hookHeight to the side chosen by
            // the factor. Width 10, height 6 and factor 1 give local (-10,6), and the mirrored
            // (-10,-6) is added only for BOTH_SIDE_HOOK_DOWN.
            hookPoint = new Vector(1, 0, 0) * (-1) * hookWidth;
            hookPoint += new Point(new Vector(0, 1, 0) * perpendFactor * hookHeight);
            if (rebarSymbolType == StraightEndSymbolTypes.BOTH_SIDE_HOOK_DOWN)
            {
                hookPoint2 = new Vector(1, 0, 0) * (-1) * hookWidth;
                hookPoint2 += new Point(new Vector(0, 1, 0) * (-1) * perpendFactor * hookHeight);
            }
            SP.AddPoints(new Point[1] { hookPoint });
            SP.AddPoints(new Point[1] { hookPoint2 });
            SP.End();

            LineSegment computedLine = new LineSegment(segmentPoint, hookPoint);
            gumGeomeric.Add(computedLine);

            if (rebarSymbolType == StraightEndSymbolTypes.BOTH_SIDE_HOOK_DOWN)
            {
                LineSegment computedLine2 = new LineSegment(segmentPoint, hookPoint2);
                gumGeomeric.Add(computedLine2);
            }

            return gumGeomeric;
        }

        /// <summary>
        /// Returns the indication type pups upon the hook sides due to the symbol type
        /// </summary>
        /// <param name="segment">Segment on which the hook is inserted</param>
        /// <param name="symbolAtStart">Flag that symbol is on start of rebar</param>
        /// <param name="rebSymbType">Symbol type</param>
        /// <returns>Returns indication type where the hook is located.</returns>
        public static CrackingConstants.SymbolHooksOnRebarEndsTypes GetSymbolHookOnRebarEndType(LineSegment segment, bool symbolAtStart, StraightEndSymbolTypes rebSymbType)
        {
            // Upper is the default, so a null segment returns Upper. LEFT_HOOK_DOWN at the start
            // and LEFT_HOOK_UP at the end also stay Upper, and unlisted symbol types give
            // BothSides.
            CrackingConstants.SymbolHooksOnRebarEndsTypes value = CrackingConstants.SymbolHooksOnRebarEndsTypes.Upper;

            if (segment != null)
            {
                if (rebSymbType == Tekla.Structures.Drawing.ReinforcementBase.StraightEndSymbolTypes.NO_SYMBOL)
                {
                    value = CrackingConstants.SymbolHooksOnRebarEndsTypes.None;
                }
                else if (rebSymbType == Tekla.Structures.Drawing.ReinforcementBase.StraightEndSymbolTypes.RIGHT_HOOK_DOWN)
                {
                    value = CrackingConstants.SymbolHooksOnRebarEndsTypes.Lower;
                }
                else if (rebSymbType == Tekla.Structures.Drawing.ReinforcementBase.StraightEndSymbolTypes.RIGHT_HOOK_UP)
                {
                    value = CrackingConstants.SymbolHooksOnRebarEndsTypes.Upper;
                }
                else if (rebSymbType == Tekla.Structures.Drawing.ReinforcementBase.StraightEndSymbolTypes.LEFT_HOOK_DOWN)
                {
                    if (!symbolAtStart)
                    {
                        value = CrackingConstants.SymbolHooksOnRebarEndsTypes.Lower;
                    }
                }
                else if (rebSymbType == Tekla.Structures.Drawing.ReinforcementBase.StraightEndSymbolTypes.LEFT_HOOK_UP)
                {
                    if (symbolAtStart)
                    {
                        value = CrackingConstants.SymbolHooksOnRebarEndsTypes.Lower;
                    }
                }
                else
                {
                    value = CrackingConstants.SymbolHooksOnRebarEndsTypes.BothSides;
                }
            }
            
            return value;
        }

        /// <summary>
        /// Set the points from 3 points from input list.
        /// </summary>
        /// <param name="list"> Input list with all points.</param>
        /// <param name="point1"> First point set as the point where bending start.</param>
        /// <param name="point2"> Second point</param>
        /// <param name="point3"> Third point where bending ends.</param>
        /// <param name="isCorrect"> Flag isCorrect. Is true if the operation is correctly done.</param>
        public static void GetThreePointsOfGeometry(List<Point> list,ref Point point1,ref Point point2,ref Point point3,ref bool isCorrect,bool fromStart)
        {
            isCorrect = false;
            // With fewer than three points the outputs are left as passed. From the end the order
            // is reversed, so point1 is always the bar end and point2 the bend vertex.
            if (list.Count >= 3)
            {
                if (fromStart)
                {
                    point1 = list[0];
                    point2 = list[1];
                    point3 = list[2];
                }
                else
                {
                    point1 = list[list.Count - 1];
                    point2 = list[list.Count - 2];
                    point3 = list[list.Count-3];
                }
                
                isCorrect = true;
            }
        }

        /// <summary>
        /// Evaluates the point position of the line segment defined by the two points: lineSegmentPoint1 and lineSegmentPoint2 relative to the coordinate system described by
        /// the base Vector and its origin point baseVectorOrigin. If the line segment is positioned in the direction of the negative coordinates of the coordinate system
        /// based vector is multiplied by -1 to reverse the composition.
        /// </summary>
        /// <param name="baseVect">Base vector</param>
        /// <param name="baseVectorOrigin">The origin point of the base vector</param>
        /// <param name="lineSegmentPoint1">Line segment first point</param>
        /// <param name="lineSegmentPoint2">Line segment second point</param>
        /// <returns>>Returns the vector of the line segment. If the line segment is positioned in the direction of the negative coordinates of the coordinate system
        /// based vector is multiplied by -1 to reverse the composition.</returns>
        public static Vector GetVectorToLineSegment(Vector baseVect, Point baseVectorOrigin, Point lineSegmentPoint1, Point lineSegmentPoint2)
        {
            Vector vectReturned = baseVect;

            double x = 0;
            double y = 0;

            SetPlane SPlocal = new SetPlane(new Tekla.Structures.Model.Model());
            SPlocal.AddPoints(new Point[2] { lineSegmentPoint1, lineSegmentPoint2 });

            Vector axisPerpend = new Vector(baseVect.Y, (-1) * baseVect.X, 0);
            SPlocal.Begin(baseVectorOrigin, baseVect, axisPerpend);

            // A dot product with the unit X axis reads the local X of each point. If either point
            // lies behind the origin along baseVect, the vector is reversed.
            x = new Vector(1, 0, 0).GetNormal().Dot(new Vector(lineSegmentPoint1));
            y = new Vector(1, 0, 0).GetNormal().Dot(new Vector(lineSegmentPoint2));
            SPlocal.End();

            if (Compare.LT(x, 0) || Compare.LT(y, 0))
            {
                vectReturned *= -1;
            }

            return vectReturned;
        }

        /// <summary>
        /// Graphically displays edges and invisible area polygon
        /// </summary>
        /// <param name="view">View in which the polygon is displayed</param>
        /// <param name="polygonArea">Invisible area</param>
        public static void GumTheArea(View view, Tekla.Structures.Model.Polygon polygonArea)
        {
            TSD.PointList listPoints = new TSD.PointList();
            foreach (Point point in polygonArea.Points)
            {
                listPoints.Add(point);
            }
            // Fill, hatch background and line all use the same colour number. The polygon goes
            // into the view at once.
            TSD.Polygon computedPoly = new TSD.Polygon(view, listPoints);
            computedPoly.Attributes.Line.Color = (TSD.DrawingColors)(InvisibleGumDrawingColor);
            computedPoly.Attributes.Line.Type = LineTypes.SolidLine;
            computedPoly.Attributes.Hatch.Angle = 0;
            computedPoly.Attributes.Hatch.Name = "hardware_SOLID";
            computedPoly.Attributes.Hatch.Color = (TSD.DrawingHatchColors)(InvisibleGumDrawingColor);
            computedPoly.Attributes.Hatch.BackgroundColor = (TSD.DrawingHatchColors)(InvisibleGumDrawingColor);
            computedPoly.Attributes.Hatch.ScaleX = 1.0;
            computedPoly.Attributes.Hatch.ScaleY = 1.0;
            computedPoly.Insert();
        }

        /// <summary>
        /// Return value of true if symbol is on end of straight rebar
        /// </summary>
        /// <param name="reinforcement"> Input reinforcement. From dravingObject. </param>
        /// <returns> Return true if the symbol is on the end of straight rebar </returns>
        public static bool IsSymbolAtStraightEnd(Tekla.Structures.Drawing.ReinforcementBase reinforcement)
        {
            // Null and other types count as having a symbol. Only an exact group or single bar set
            // to NO_SYMBOL returns false, while GetSymbolAtStraightEnd returns NO_SYMBOL for those
            // other cases.
            bool result = true;

            if (reinforcement != null && reinforcement.GetType().Equals(typeof(ReinforcementGroup)))
            {
                ReinforcementGroup sr = reinforcement as ReinforcementGroup;
                if (sr.Attributes.StraightEndSymbolType == StraightEndSymbolTypes.NO_SYMBOL)
                {
                    result = false;
                }
            }
            else if (reinforcement != null && reinforcement.GetType().Equals(typeof(ReinforcementSingle)))
            {
                ReinforcementSingle sr = reinforcement as ReinforcementSingle;
                if (sr.Attributes.StraightEndSymbolType == StraightEndSymbolTypes.NO_SYMBOL)
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a string with the dimension text of the input distance formatted by the input settings in the view
        /// </summary>
        /// <param name="distance">Distance to be dimensioned</param>
        /// <param name="format">Dimension format</param>
        /// <param name="precision">Dimension precision</param>
        /// <param name="units">Dimension units</param>
        /// <param name="view">View in which to be indicated</param>
        /// <returns>Returns the dimension text</returns>
        public static string ReturnDimensionValue(double distance, int format, int precision, int units, Tekla.Structures.Drawing.View view)
        {
            string result = string.Empty;

            StraightDimension symDimension = null;

            DimensionSetBaseAttributes.DimensionValueFormats da = DimensionSetBaseAttributes.DimensionValueFormats.NoDecimals;
            DimensionSetBaseAttributes.DimensionValuePrecisions dp = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerOne;
            DimensionSetBaseAttributes.DimensionValueUnits du = DimensionSetBaseAttributes.DimensionValueUnits.Automatic;

            // Codes 1..n map to the drawing enums, while 0 or an unknown code keeps NoDecimals,
            // OnePerOne or Automatic. Codes 4 and 5 both select Inch, and 5 is also rewritten by
            // ReturnInches.
            switch (format)
            {
                case 1:
                    da = DimensionSetBaseAttributes.DimensionValueFormats.OneOptionalDecimal;
                    break;
                case 2:
                    da = DimensionSetBaseAttributes.DimensionValueFormats.TwoOptionalDecimals;
                    break;
                case 3:
                    da = DimensionSetBaseAttributes.DimensionValueFormats.OneDecimal;
                    break;
                case 4:
                    da = DimensionSetBaseAttributes.DimensionValueFormats.TwoDecimals;
                    break;
                case 5:
                    da = DimensionSetBaseAttributes.DimensionValueFormats.ThreeDecimals;
                    break;
                case 6:
                    da = DimensionSetBaseAttributes.DimensionValueFormats.ThreeOptionalDecimals;
                    break;
                case 7:
                    da = DimensionSetBaseAttributes.DimensionValueFormats.Fractions;
                    break;
            }

            switch (precision)
            {
                case 1:
                    dp = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerTwo;
                    break;
                case 2:
                    dp = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerThree;
                    break;
                case 3:
                    dp = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerFour;
                    break;
                case 4:
                    dp = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerEight;
                    break;
                case 5:
                    dp = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerSixteen;
                    break;
                case 6:
                    dp = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerThirtyTwo;
                    break;
                case 7:
                    dp = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerTen;
                    break;
                case 8:
                    dp = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerHundred;
                    break;
                case 9:
                    dp = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerThousand;
                    break;
            }

            switch (units)
            {
                case 1:
                    du = DimensionSetBaseAttributes.DimensionValueUnits.Millimeter;
                    break;
                case 2:
                    du = DimensionSetBaseAttributes.DimensionValueUnits.Centimeter;
                    break;
                case 3:
                    du = DimensionSetBaseAttributes.DimensionValueUnits.Meter;
                    break;
                case 4:
                    du = DimensionSetBaseAttributes.DimensionValueUnits.Inch;
                    break;
                case 5:
                    du = DimensionSetBaseAttributes.DimensionValueUnits.Inch;
                    break;
            }

            TSD.ModelObject model = null;
            // The text is produced by inserting a temporary straight dimension set into the view,
            // reading it and deleting it. The view must accept insertions.
            StraightDimensionSet.StraightDimensionSetAttributes sa = new StraightDimensionSet.StraightDimensionSetAttributes(model);
            sa.Format = new DimensionSetBaseAttributes.DimensionFormatAttributes(dp, da, du);

            StraightDimensionSetHandler sh = new StraightDimensionSetHandler();

            PointList points = new PointList();
            points.Add(new Point(0, 0, 0));
            points.Add(new Point(distance, 0, 0));

            StraightDimensionSet sds = sh.CreateDimensionSet(view, points, new Vector(0, 1, 0), 0, sa);
            // The sign is taken from the input distance.
            bool isNegativ = Compare.GT(0, distance);
            DrawingObjectEnumerator doe = sds.GetObjects();

            bool isFind = true;
            while (doe.MoveNext() && isFind != false)
            {
                if (doe.Current is StraightDimension)
                {
                    symDimension = doe.Current as StraightDimension;
                    isFind = false;
                }
            }

            result = symDimension.Value.GetUnformattedString();
            if (result.Length > 4)
            {
                // The first two and last two characters of the unformatted string are dropped.
                // Strings of four characters or fewer become "0".
                result = result.Substring(2, result.Length - 4);
                if (isNegativ)
                {
                    result = "-" + result;
                }

            }
            else
            {
                result = "0";
            }

            if (units == 5)
            {
                result = ReturnInches(result);
            }
            else if (units == 4 && !result.Contains('"'))
            {
                // With code 4, an inch mark is added unless the text contains a feet mark and
                // neither '-' nor '\'.
                if (result.Contains('-') || result.Contains('\\') || !result.Contains('\''))
                {
                    result = result + "\"";
                }
            }

            // The set is deleted before the dimension it contains.
            sds.Delete();

            if (symDimension != null)
            {
                symDimension.Delete();                
            }

            return result;
        }

        /// <summary>
        /// Method to Return a value of the string set in Format feet_inch as $(ftFrac)'$(inFrac:scaleTo=16)" and suppressed inch sign. 
        /// </summary>
        /// <param name="value">String set in Format feet_inch</param>
        /// <returns>Returns a value of the string set in Format feet_inch as $(ftFrac)'$(inFrac:scaleTo=16)" and suppressed inch sign</returns>
        public static string ReturnInches(string value)
        {
            string result = string.Empty;

            int feetValue = 0;
            int inchValue = 0;
            char literal = (Char)Convert.ToUInt16('"');
            // An empty input returns an empty string.
            if (value != string.Empty)
            {
                string[] numberDivision = value.Split('\\');
                string[] numberDivision2 = numberDivision[0].Split('\'');
                if (int.TryParse(numberDivision2[0], out feetValue) && numberDivision[0].Contains('\''))
                {
                    // Feet become inches, and the part after '-' is added. "1'-6"" gives 18",
                    // "1'-6,5"" gives 18,5", and "2'" gives 24".
                    feetValue *= 12;

                    if (numberDivision2.Length>1 && numberDivision2[1].Contains('-'))
                    {
                        result = numberDivision2[1].Substring(numberDivision2[1].IndexOf('-') + 1);
                    }

                    if (numberDivision2.Length == 1)
                    {
                        result = numberDivision2[0];
                    }

                    if (result.Contains(literal))
                    {
                        int length = result.Length;
                        result = result.Substring(0, length - 1);
                    }
                   
                    string[] numberDivision3 = result.Split(',');
                    if (int.TryParse(numberDivision3[0], out inchValue))
                    {
                        feetValue += inchValue;
                    }

                    if (numberDivision3.Length > 1)
                    {
                        result = feetValue + "," + numberDivision3[1];
                    }
                    else
                    {
                        result = feetValue.ToString();
                    }
                }

                // Text without a feet mark passes through with an inch mark added, so "7" gives
                // 7".
                if (numberDivision2.Length == 1 && !numberDivision[0].Contains('\''))
                {
                    result = numberDivision2[0];
                }

                // Only the part before the first '\' is rewritten. The remaining parts are
                // rejoined with spaces.
                numberDivision[0] = result;
                result = string.Join(" ", numberDivision);

                if (!result.Contains('"'))
                {
                    result = result + "\"";
                }
            }

            return result;
        }

        /// <summary>
        /// Shorter polygon by X direction value. Function will shorter only first and second points of polygon side X dirrection. Third and fourth side of polygon will be unchanged.
        /// </summary>
        /// <param name="polygon"> Polygon to be extended.</param>
        /// <param name="shortValue"> Short value of input polygon.</param>
        public static void ShortPolygonByXDirrectionValue(ref Polygon polygon, double shortValue)
        {
            // Only points 1 and 2, the start side built by CreateGumAndPlacingAreaPolygon, move
            // along local X toward points 3 and 4. A box 100 wide shortened by 10 becomes 90 wide.
            if ( polygon != null && polygon.Points.Count == 4)
            {
                Point point1 = new Point(polygon.Points[0] as Point);
                Point point2 = new Point(polygon.Points[1] as Point);
                Point point3 = new Point(polygon.Points[2] as Point);
                Point point4 = new Point(polygon.Points[3] as Point);

                Vector direction = new Vector(point4 - point1);
                direction.Z = 0;
                Vector direction2 = new Vector(direction.Y, (-1) * direction.X, 0);

                SetPlane SP = new SetPlane(new Tekla.Structures.Model.Model());
                SP.AddPoints(new Point[4] { point1, point2, point3, point4 });
                SP.Begin(point1, direction, direction2);

                point1.X += shortValue;
                point2.X += shortValue;              

                SP.End();

                polygon.Points.Clear();

                polygon.Points.Add(point1);
                polygon.Points.Add(point2);
                polygon.Points.Add(point3);
                polygon.Points.Add(point4);
            }

        }
        #endregion
    }


}
