/*
 * Diagnostic routines that read the open Tekla model and draw temporary graphics over it. The
 * constructor is where this class configures log4net, from a file path stored in the registry.
 * shearHead pairs contour plates and selects the larger plate of each qualifying pair. an1 draws
 * decomposed member loads for one analysis model, and xxx and xxx_old1 draw beam axes and offset
 * reference points. The drawing helpers each create their own GraphicsDrawer, and getColor cycles
 * a fixed palette so that successive loads get different colours.
 */
using log4net;
using Microsoft.Win32;
using System;
using System.Collections;
using System.IO;
using Tekla.Structures.Analysis;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;

using M = Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Util
{
    public class Debug
    {
        /// <summary>
        /// One static logger named after this type, shared by every instance.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(typeof(Debug));

        
        public Debug()
        {
            // The key is opened read-only under HKLM at TsIsmConstants.RegistryKey. If the key is
            // absent, nothing is configured here.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(TsIsmConstants.RegistryKey, false);
            
            if (regKey != null )
            {
                // The LoggerConfigFile value is read as a string path to a log4net XML
                // configuration file.
                string logFile = regKey.GetValue(TsIsmConstants.LoggerConfigFile) as string;
                log4net.Config.XmlConfigurator.Configure(new FileInfo(logFile));
            }
            
        }


        /// <summary>
        /// Tests every pair of contour plates against three conditions: the plates are parallel,
        /// the plane-distance check passes, and the larger plate's projection passes the inclusion
        /// check. It collects the larger plate of each pair that passes all three, then selects
        /// those plates in the model UI.
        /// </summary>
        public void shearHead()
        {
            logger.Debug("====================================================== start");
            // A plate that qualifies with several partners is added once for each pair, so the
            // list can hold duplicates.
            ArrayList modifers = new ArrayList();

            M.Model tsModel = new M.Model();

            ModelObjectEnumerator cpEnum = tsModel.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.CONTOURPLATE);

            // The array is sized from GetSize before enumerating and is filled in enumeration
            // order.
            ContourPlate[] contours = new ContourPlate[cpEnum.GetSize()];
            int ii = 0;
            while (cpEnum.MoveNext())
            {
                ContourPlate cp = cpEnum.Current as ContourPlate;
                contours[ii++] = cp;
            }
            for (ii = 0; ii < contours.Length; ii++)
            {
                ContourPlate cp1 = contours[ii];
                // Starting jj at ii + 1 checks each unordered pair once and never pairs a plate
                // with itself. For example, 4 plates give 6 pairs.
                for (int jj = ii + 1; jj < contours.Length; jj++)
                {
                    ContourPlate cp2 = contours[jj];

                    logger.Debug("shearHead check - cp1:" + cp1.Identifier.ID + " cp2:" + cp2.Identifier.ID);

                    // The checks run in a fixed order. The first one that fails logs its reason
                    // and skips to the next pair.
                    bool parrallel = GeometricUtils.AreCpParallel(cp1, cp2);

                    if (!parrallel)
                    {
                        logger.Debug("shearHead check - cp1:" + cp1.Identifier.ID + " cp2:" + cp2.Identifier.ID + " are not parallel");
                        continue;
                    }

                    bool equalDistance = GeometricUtils.IsCpPlaneDistanceEqualToZero(cp1, cp2);
                    if (!equalDistance)
                    {
                        logger.Debug("shearHead check - cp1:" + cp1.Identifier.ID + " cp2:" + cp2.Identifier.ID + " are too distant");
                        continue;
                    }



                    double area1 = 0;
                    // The plate area comes from the AREA report property and stays 0 if the
                    // property is not read.
                    cp1.GetReportProperty("AREA", ref area1);

                    double area2 = 0;
                    cp2.GetReportProperty("AREA", ref area2);

                    ContourPlate biger = cp1;
                    ContourPlate smaller = cp2;

                    // The comparison is strict, so when the areas are equal cp1 is treated as the
                    // larger plate.
                    if (area2 < area1)
                    {
                        biger = cp2;
                        smaller = cp1;
                    }

                    // The larger plate is passed as the first argument.
                    bool included = GeometricUtils.IsCp1ProjectionFullyIncludedInCp2(biger, smaller);
                    if (!included)
                    {
                        logger.Debug("shearHead check - cp1:" + cp1.Identifier.ID + " cp2:" + cp2.Identifier.ID + " projection in not included");
                        continue;
                    }

                    modifers.Add(biger);

                    logger.Debug("shearHead check - cp1:" + cp1.Identifier.ID + " cp2:" + cp2.Identifier.ID + " MODIFIER case !");
                }
            }




            // Every collected plate, duplicates included, is handed to the UI selector in a single
            // call.
            Tekla.Structures.Model.UI.ModelObjectSelector selector = new Tekla.Structures.Model.UI.ModelObjectSelector();
            selector.Select(modifers);

            logger.Debug("====================================================== end");
        }


        /// <summary>
        /// For analysis model "Model 1", walks every member of every bar and draws the decomposed
        /// member loads attached to it. Trapezoidal-down loads are drawn as outlines and point
        /// forces as lines, each in the next palette colour and over the member's local axes.
        /// </summary>
        public void an1()
        {
            logger.Debug("======================================================");
            string analysisModelName = "Model 1";
            AnalysisModel analysisModel = new AnalysisModel();
            analysisModel.AnalysisModelName = analysisModelName;
            analysisModel.Select();
            Analysis analysis = new Analysis();
            M.Model tsModel = new M.Model();

            int colorInd = 0;
            AnalysisObjectEnumerator analysisParts = analysis.GetAnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.PART, analysisModel.AnalysisModelName);
            while (analysisParts.MoveNext())
            {
                AnalysisPart analysisPart = analysisParts.Current as AnalysisPart;
                foreach (AnalysisBar analysisBar in analysisPart.AnalysisBars)
                {
                    // en indexes bar positions: member en runs from Positions[en] to Positions[en
                    // + 1], so a bar with k members needs k + 1 positions.
                    int en = 0;
                    foreach (AnalysisMember analysisMember in analysisBar.Members)
                    {
                        AnalysisNode startNode = analysisBar.Positions[en].Node;
                        AnalysisNode endNode = analysisBar.Positions[en + 1].Node;

                        // All decomposed member loads are enumerated again for each member and
                        // filtered by attached object ID. The cost therefore grows as members
                        // times loads.
                        AnalysisObjectEnumerator analysisLoads = analysis.GetAnalysisObjectSelector().GetAllObjectsWithType(AnalysisObject.AnalysisObjectEnum.DECOMPOSEDMEMBERLOAD, analysisModel.AnalysisModelName);
                        while (analysisLoads.MoveNext())
                        {
                            AnalysisDecomposedMemberLoad analysisDecomposedMemberLoad = analysisLoads.Current as AnalysisDecomposedMemberLoad;



                            int objetLoadId = analysisDecomposedMemberLoad.ObjectAttachedToID.ID;
                            int modelLoadId = analysisDecomposedMemberLoad.ModelLoadID.ID;

                            if (objetLoadId == analysisMember.ID.ID)
                            {
                                // The colour index advances only when a load matches, so the ninth
                                // matched load reuses the first colour.
                                M.UI.Color color = getColor(colorInd++);

                                logger.Debug(
                                   ">>>>> LOAD:" + analysisDecomposedMemberLoad.ID + " MODELLOAD:" + modelLoadId +
                                   " MEMBER:" + objetLoadId + " PART:" + analysisMember.FatherObjectID +
                                   " Type:" + analysisDecomposedMemberLoad.AnalysisLoadType +
                                   " StartDistance:" + analysisDecomposedMemberLoad.StartDistance +
                                   " EndDistance:" + analysisDecomposedMemberLoad.EndDistance +
                                   " StartValue:" + analysisDecomposedMemberLoad.StartValue +
                                   " EndValue:" + analysisDecomposedMemberLoad.EndValue +
                                   " color:" + color.Red + "," + color.Green + "," + color.Blue
                                );

                                Vector vector1 = new Vector(endNode.Position.X - startNode.Position.X, endNode.Position.Y - startNode.Position.Y, endNode.Position.Z - startNode.Position.Z);
                                Vector vector2 = new Vector(0, 0, 1);
                                // The local X axis runs from the start node to the end node, and
                                // global Z is given as the second axis.
                                CoordinateSystem sistemCoord = new CoordinateSystem(startNode.Position, vector1, vector2);


                                DrawCoordinateSytem(sistemCoord, color);


                                TransformationPlane currentTransform = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
                                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(sistemCoord));
                                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentTransform);

                                Matrix toLocalMatrix = MatrixFactory.ToCoordinateSystem(sistemCoord);


                                // In local coordinates the start node sits at the origin and the
                                // end node at X equal to the member length.
                                Point localStartPoint = toLocalMatrix.Transform(startNode.Position);
                                Point localEndPoint = toLocalMatrix.Transform(endNode.Position);

                                // The load span is trimmed inward and flattened onto the local X
                                // axis. For example, with length 6000, StartDistance 500 and
                                // EndDistance 1000, the span runs from X 500 to X 5000.
                                localStartPoint = new Point(localStartPoint.X + analysisDecomposedMemberLoad.StartDistance, 0, 0);
                                localEndPoint = new Point(localEndPoint.X - analysisDecomposedMemberLoad.EndDistance, 0, 0);

                                
                                Matrix fromLocalMatrix = MatrixFactory.FromCoordinateSystem(sistemCoord);

                                Point newStartPoint = fromLocalMatrix.Transform(localStartPoint);
                                Point newEndPoint = fromLocalMatrix.Transform(localEndPoint);


                                // Only TRAPEZOIDAL_DOWN draws a quadrilateral. Start and end
                                // values are subtracted from global Z, so the outline hangs below
                                // the member at heights equal to the load values.
                                switch (analysisDecomposedMemberLoad.AnalysisLoadType)
                                {
                                
                                    case AnalysisDecomposedLoad.AnalysisLoadTypeEnum.TRAPEZOIDAL_DOWN:
                                        {
                                            Point qPointMin = new Point(newStartPoint.X, newStartPoint.Y, newStartPoint.Z - analysisDecomposedMemberLoad.StartValue);
                                            Point qPointMax = new Point(newEndPoint.X, newEndPoint.Y, newEndPoint.Z - analysisDecomposedMemberLoad.EndValue);

                                            drawSurface(newStartPoint, newEndPoint, qPointMax, qPointMin, color);
                                        }
                                        break;
                                }


                                switch (analysisDecomposedMemberLoad.AnalysisLoadType)
                                {
                                    // A point force is drawn as a vertical line from StartValue
                                    // below the load position up to that position. Other load
                                    // types draw only the coordinate system.
                                    case AnalysisDecomposedLoad.AnalysisLoadTypeEnum.POINTFORCE:
                                        {
                                            Point qPoint = new Point(newStartPoint.X, newStartPoint.Y, newStartPoint.Z - analysisDecomposedMemberLoad.StartValue);
                                            drawLine(qPoint, newStartPoint, color);
                                            break;
                                        }
                                }

                            }
                        }
                        en++;
                    }
                }
            }

        }




        /// <summary>
        /// Draws the local coordinate system of every beam in the model.
        /// </summary>
        public void xxx()
        {
            logger.Debug("======================================================");
            M.Model tsModel = new M.Model();


            ModelObjectEnumerator beamsEnum = tsModel.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.BEAM);
            while (beamsEnum.MoveNext())
            {
                Beam beam = beamsEnum.Current as Beam;
                DrawCoordinateSytem(beam.GetCoordinateSystem());
            }
        }


        /// <summary>
        /// For every beam, marks the start and end points in yellow. It then marks two red points
        /// offset from the axis by the beam's depth and plane positions, at local X 0 and at X
        /// equal to the beam length.
        /// </summary>
        public void xxx_old1()
        {

            logger.Debug("======================================================");
            M.Model tsModel = new M.Model();

            ModelObjectEnumerator beamsEnum = tsModel.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.BEAM);
            while (beamsEnum.MoveNext())
            {
                Beam beam = beamsEnum.Current as Beam;
                drawPoint(beam.StartPoint, new Color(1, 1, 0));
                drawPoint(beam.EndPoint, new Color(1, 1, 0));


                TransformationPlane currentTransform = tsModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(beam.GetCoordinateSystem()));

                double length = 0;
                beam.GetReportProperty("LENGTH", ref length);
                double height = 0;
                beam.GetReportProperty("PROFILE.HEIGHT", ref height);
                double width = 0;
                beam.GetReportProperty("PROFILE.WIDTH", ref width);


                double wVal = 0;
                // The depth offset is half the profile height. BEHIND gives minus, FRONT gives
                // plus, and any other depth gives 0; for example, height 300 with FRONT gives 150.
                if (beam.Position.Depth == M.Position.DepthEnum.BEHIND)
                {
                    wVal = (-height / 2);
                }
                if (beam.Position.Depth == M.Position.DepthEnum.FRONT)
                {
                    wVal = (height / 2);
                }

                // The plane offset is half the profile width. LEFT gives minus, RIGHT gives plus,
                // and any other plane gives 0.
                double vPloka = 0;
                if (beam.Position.Plane == M.Position.PlaneEnum.LEFT)
                {
                    vPloka = (-width / 2);
                }
                if (beam.Position.Plane == M.Position.PlaneEnum.RIGHT)
                {
                    vPloka = (width / 2);
                }




                // The depth offset goes into local Y and the plane offset into local Z.
                Point oldStart1 = new Point(0, wVal, vPloka);
                Point oldStart2 = new Point(length, wVal, vPloka);


                tsModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentTransform);


                // The local points are mapped back to global coordinates after the original work
                // plane is restored.
                Matrix fromLocalMatrix = MatrixFactory.FromCoordinateSystem(beam.GetCoordinateSystem());
                Point start1 = fromLocalMatrix.Transform(oldStart1);
                Point start2 = fromLocalMatrix.Transform(oldStart2);


                drawPoint(start1, new Color(1, 0, 0));
                drawPoint(start2, new Color(1, 0, 0));
            }
        }


        /// <summary>
        /// Marks a point with three axis-aligned segments, each 200 long and centred on the point,
        /// and four body diagonals reaching 50 along each axis. It labels the point with its
        /// coordinates; a null colour means red.
        /// </summary>
        public void drawPoint(Point point, Color color = null)
        {
            if (color == null)
            {
                color = new Color(1, 0, 0);
            }
            double length = 100;
            double lengthOverlined = 50;
            GraphicsDrawer drawer = new GraphicsDrawer();

            drawer.DrawLineSegment(point + new Point(0 - length, 0, 0), point + new Point(0 + length, 0, 0), color);
            drawer.DrawLineSegment(point + new Point(0, 0 - length, 0), point + new Point(0, 0 + length, 0), color);
            drawer.DrawLineSegment(point + new Point(0, 0, 0 - length), point + new Point(0, 0, 0 + length), color);


            drawer.DrawLineSegment(point + new Point(0 - lengthOverlined, 0 - lengthOverlined, 0 - lengthOverlined), point + new Point(0 + lengthOverlined, 0 + lengthOverlined, 0 + lengthOverlined), color);
            drawer.DrawLineSegment(point + new Point(0 + lengthOverlined, 0 - lengthOverlined, 0 - lengthOverlined), point + new Point(0 - lengthOverlined, 0 + lengthOverlined, 0 + lengthOverlined), color);
            drawer.DrawLineSegment(point + new Point(0 - lengthOverlined, 0 + lengthOverlined, 0 - lengthOverlined), point + new Point(0 + lengthOverlined, 0 - lengthOverlined, 0 + lengthOverlined), color);
            drawer.DrawLineSegment(point + new Point(0 + lengthOverlined, 0 + lengthOverlined, 0 - lengthOverlined), point + new Point(0 - lengthOverlined, 0 - lengthOverlined, 0 + lengthOverlined), color);

            drawer.DrawText(point, FormatPointCoordinates(point), color);

        }


        /// <summary>
        /// Draws a single segment; a null colour means red.
        /// </summary>
        public void drawLine(Point startPoint, Point endPoint, Color color = null)
        {
            if (color == null)
            {
                color = new Color(1, 0, 0);
            }
            GraphicsDrawer drawer = new GraphicsDrawer();
            drawer.DrawLineSegment(startPoint, endPoint, color);
        }

        /// <summary>
        /// Draws the closed outline a-b-c-d-a as four segments. The shape is not filled.
        /// </summary>
        public void drawSurface(Point a, Point b, Point c, Point d, Color color = null)
        {
            if (color == null)
            {
                color = new Color(1, 0, 0);
            }
            GraphicsDrawer drawer = new GraphicsDrawer();
            drawer.DrawLineSegment(a,b, color);
            drawer.DrawLineSegment(b, c, color);
            drawer.DrawLineSegment(c, d, color);
            drawer.DrawLineSegment(d, a, color);
        }


        /// <summary>
        /// Only the X and Y axes are drawn, labelled "X" and "Y", both from the origin.
        /// </summary>
        public static void DrawCoordinateSytem(CoordinateSystem CoordinateSystem, Color color = null)
        {
            DrawVector(CoordinateSystem.Origin, CoordinateSystem.AxisX, "X", color);
            DrawVector(CoordinateSystem.Origin, CoordinateSystem.AxisY, "Y", color);
        }

        /// <summary>
        /// Draws an arrow 500 long from StartPoint along Vector, labels its tip with Text, and adds
        /// two head strokes. A null colour means cyan.
        /// </summary>
        public static void DrawVector(Point StartPoint, Vector Vector, string Text, Color Color = null)
        {
            if (Color == null)
            {
                Color = new Color(0, 1, 1);
            }
            GraphicsDrawer drawer = new GraphicsDrawer();
            Vector = Vector.GetNormal();
            // Arrow copies the unit direction before Vector is rescaled, so the head is built from
            // the direction alone.
            Vector Arrow = new Vector((Point)Vector);

            Vector.Normalize(500);

            Point EndPoint = new Point(StartPoint);
            EndPoint.Translate(Vector.X, Vector.Y, Vector.Z);

            drawer.DrawLineSegment(StartPoint, EndPoint, Color);
            drawer.DrawText(EndPoint, Text, Color);

            // The head strokes point back from the tip with length 100 and are turned by plus and
            // minus 0.43 rad, about 24.6 degrees each way.
            Arrow.Normalize(-100);
            Vector arrowVector = ArrowVector(Arrow, 0.43);
            Point EndArrow = new Point(EndPoint);
            EndArrow.Translate(arrowVector.X, arrowVector.Y, arrowVector.Z);
            drawer.DrawLineSegment(EndPoint, EndArrow, Color);
            arrowVector = ArrowVector(Arrow, -0.43);
            EndArrow = new Point(EndPoint);
            EndArrow.Translate(arrowVector.X, arrowVector.Y, arrowVector.Z);
            drawer.DrawLineSegment(EndPoint, EndArrow, Color);
        }

        /// <summary>
        /// Rotates a vector by Radians about global Z. A vector with no X or Y component is
        /// unchanged by that rotation, so it is rotated about global X instead.
        /// </summary>
        public static Vector ArrowVector(Vector Vector, double Radians)
        {
            double x;
            double y;
            double z;

            // Example: (0, 0, -100) at 0.43 rad becomes about (0, 41.7, -90.9).
            if (Vector.X == 0 && Vector.Y == 0)
            {
                x = Vector.X;
                y = Vector.Y * Math.Cos(Radians) - Vector.Z * Math.Sin(Radians);
                z = Vector.Y * Math.Sin(Radians) + Vector.Z * Math.Cos(Radians);
            }
            else
            {
                x = Vector.X * Math.Cos(Radians) - Vector.Y * Math.Sin(Radians);
                y = Vector.X * Math.Sin(Radians) + Vector.Y * Math.Cos(Radians);
                z = Vector.Z;
            }
            return new Vector(x, y, z);
        }

        /// <summary>
        /// Formats with two decimals in invariant culture, so (1.5, -2, 0) gives "(1.50, -2.00,
        /// 0.00)" whatever the machine's locale.
        /// </summary>
        public static string FormatPointCoordinates(Point Point)
        {
            string PointString = string.Empty;

            PointString = "(" + Point.X.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)
                        + ", " + Point.Y.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)
                        + ", " + Point.Z.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + ")";

            return PointString;
        }

        /// <summary>
        /// Cycles an eight-colour palette by i % 8, so index 9 returns the entry at index 1.
        /// Because C# keeps the sign of %, i must not be negative.
        /// </summary>
        public static Color getColor(int i)
        {
            Color[] colors = {  new Color(0, 0, 0),
                                new Color(1, 0, 0),
                                new Color(0, 1, 0),
                                new Color(0, 0, 1),
                                new Color(1, 1, 0),
                                new Color(1, 0, 1),
                                new Color(0, 1, 1),  
                                new Color(1, 1, 1),
                            };
            return colors[i % 8];
        }





    }
}
