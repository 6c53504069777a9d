/*
    PlateBeamConverter Program
    Tekla Structures 2017i SP2 API Version: 2017.0.0.3
 
	Description
    
    PlateBeamConverter is a program that helps convert models of I, C and U profiles into simplified models that consist of 
    only plates (and bevel plates at intersections) and convert simplified PolyBeam models into I, C and U profiles. 
    It can collect many properties like assemblies (optional), positions, welds between plates (most of its positions) 
    and much more depending on selection in Options tab. Normal Beam is exchanged to Polybeam before conversion.
	
    Preconditions of programs use is to have solid, orto axis and not curved straight beams, that are made of plates
    connected to each other so that they form these kind of profiles.
    Conversion to plates uses profile catalog information.
    If plate's outer shape (not visiting holes) is changed at some stage, this program doesn't work properly anymore,
    because profile size cannot be found by the program. This means that simplified model can cause errors and shouldn't 
    be used anymore.
    Use of this program can cause loss of some connections like holes when simplified model is proccessed again into
    profiles.
    
	File
	Welds.cs
	
	Version
	2.0.0
	
	Comment
	Methods for operations concerning welds

*/
using System;
using System.Windows;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Plugins;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Dialog; 
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Model;
using M = Tekla.Structures.Model;
using W3d = Tekla.Structures.Geometry3d;



namespace PlateBeamConverter
{
    /// <summary>
    /// Contains methods that create and modify different type of welds that are needed in PlateBeamConverter operations.
    /// </summary>
    public static class Welds
    {
        /// <summary>
        /// Structure to get all information needed to create polygon welds 
        /// </summary>
        public struct PolygonWeldInformationStruct
        {
            /// <summary>
            /// MainObject and SecondaryObject are read back as Part, PolygonWeld is the original
            /// weld that gets moved, and PolygonWeldPoints holds Point objects whose coordinates
            /// are treated as global.
            /// </summary>
            public ModelObject MainObject;
            public PolygonWeld PolygonWeld;
            public ArrayList PolygonWeldPoints;
            public ModelObject SecondaryObject;
        }

        /// <summary>
        /// Method to select welds from model view and convert all welds from selected beam to polygon weld. 
        /// </summary>
        /// <param name="allWeldsFromSelectedBeamBeforeConversionToPolygonWeld"> All welds from selected beam
        ///                                  from model before conversion to polygon welds </param>
        public static void RunConvertToPolygonWeldMacro(ModelObjectEnumerator allWeldsFromSelectedBeamBeforeConversionToPolygonWeld)
        {
            // Without a connection to a running Tekla Structures the method returns without
            // selecting or converting anything.
            if (!TeklaStructures.Connect())
            {
                return;
            }

            // Selection comes first, since the conversion command works on the welds selected
            // here.
            PlateBeamConverterTools.SelectJointInModel(allWeldsFromSelectedBeamBeforeConversionToPolygonWeld);

            // Only polygon welds after convertion
            ConvertToPolygonWeld();
        }

        /// <summary>
        /// Method that creates welds between web and flanges depending on the profile type that is under processment. Method
        /// searches attribute file that has the same name than the default attribute chosen from either pluginwindow (in 
        /// automatic conversion) or proppage (in applied operations).
        /// </summary>
        /// <param name="profileType"> Profile type that weld is made for </param>
        /// <param name="platesList"> Plate list that possible weld is made on</param>
        /// <param name="weldAttributeName"> Name of the attribute used with a new weld </param>
        public static void CreateWeldsBetweenWebAndFlangesMainMethod(PlateBeamConverterTools.ProfileTypes profileType, 
                                                                    List<ModelObject> platesList,
                                                                    string weldAttributeName)
        {
		    
            ModelObject webPlate = platesList[0];
            ModelObject upperFlange = platesList[1];
            
		    // Every weld starts as an unattached default Weld, so the attribute calls after the
		    // switch always have objects, even for profiles that use fewer than four welds.
		    Weld weldBetweenWebAndUpperFlange = new Weld();
            Weld weldBetweenWebAndLowerFlange = new Weld();
            Weld weldBetweenWebAndLeftWeb = new Weld();
            Weld weldBetweenWebAndRightWeb = new Weld();

            // Stays false for a profile type with no case in the switch, which leads to the
            // failure message below.
            bool weldMadeSuccessfully = false;
            
            // Welds need to be done to correct place that is different depending on the profile type. Attribute is set to new 
            // welds if attribute file is found with the name of desired attribute. Then message appears.

            switch (profileType)
            {
                case PlateBeamConverterTools.ProfileTypes.ProfileCorU:
                    ModelObject lowerFlange = platesList[2];
                    weldBetweenWebAndUpperFlange = CreateWeldsBetweenWebAndFlanges(weldAttributeName, webPlate, upperFlange);
                    weldBetweenWebAndLowerFlange = CreateWeldsBetweenWebAndFlanges(weldAttributeName, webPlate, lowerFlange);
                    // && short-circuits: if the upper weld fails to insert, the lower one is never
                    // inserted. If only the second fails, the first stays in the model while the
                    // failure message is still shown.
                    weldMadeSuccessfully = weldBetweenWebAndUpperFlange.Insert() && weldBetweenWebAndLowerFlange.Insert();
                    break;
                
                case PlateBeamConverterTools.ProfileTypes.ProfileI:
                    lowerFlange = platesList[2];
                    weldBetweenWebAndUpperFlange = CreateWeldsBetweenWebAndFlanges(weldAttributeName, webPlate, upperFlange);
                    weldBetweenWebAndLowerFlange = CreateWeldsBetweenWebAndFlanges(weldAttributeName, webPlate, lowerFlange);
                    weldMadeSuccessfully = weldBetweenWebAndUpperFlange.Insert() && weldBetweenWebAndLowerFlange.Insert();
                    break;
                
                case PlateBeamConverterTools.ProfileTypes.ProfileT:
                    weldBetweenWebAndUpperFlange = CreateWeldsBetweenWebAndFlanges(weldAttributeName, webPlate, upperFlange);
                    weldMadeSuccessfully = weldBetweenWebAndUpperFlange.Insert();
                    break;

                case PlateBeamConverterTools.ProfileTypes.ProfileRectangularHollowSection:
                    // For these profiles plate 0 is welded to plates 1 and 2, and plate 3 to
                    // plates 1 and 2, so the four welds close the ring of plates 0-1-3-2-0.
                    ModelObject leftWeb = platesList[2];
                    ModelObject rightWeb = platesList[3];
                    weldBetweenWebAndUpperFlange = CreateWeldsBetweenWebAndFlanges(weldAttributeName, webPlate, upperFlange);
                    weldBetweenWebAndLowerFlange = CreateWeldsBetweenWebAndFlanges(weldAttributeName, webPlate, leftWeb);
                    weldBetweenWebAndLeftWeb = CreateWeldsBetweenWebAndFlanges(weldAttributeName, rightWeb, upperFlange);
                    weldBetweenWebAndRightWeb = CreateWeldsBetweenWebAndFlanges(weldAttributeName, rightWeb, leftWeb);
                    // Each insert runs only if every earlier one succeeded; the first failure
                    // stops the rest and skips the attribute step below.
                    weldMadeSuccessfully = weldBetweenWebAndUpperFlange.Insert() && weldBetweenWebAndLowerFlange.Insert() && 
                                            weldBetweenWebAndLeftWeb.Insert() && weldBetweenWebAndRightWeb.Insert();
                    break;

                case PlateBeamConverterTools.ProfileTypes.ProfileBoxGirder:
                    leftWeb = platesList[2];
                    rightWeb = platesList[3];
                    weldBetweenWebAndUpperFlange = CreateWeldsBetweenWebAndFlanges(weldAttributeName, webPlate, upperFlange);
                    weldBetweenWebAndLowerFlange = CreateWeldsBetweenWebAndFlanges(weldAttributeName, webPlate, leftWeb);
                    weldBetweenWebAndLeftWeb = CreateWeldsBetweenWebAndFlanges(weldAttributeName, rightWeb, upperFlange);
                    weldBetweenWebAndRightWeb = CreateWeldsBetweenWebAndFlanges(weldAttributeName, rightWeb, leftWeb);
                    weldMadeSuccessfully = weldBetweenWebAndUpperFlange.Insert() && weldBetweenWebAndLowerFlange.Insert() && 
                                            weldBetweenWebAndLeftWeb.Insert() && weldBetweenWebAndRightWeb.Insert();
                    break;

                // An angle has two plates. Index 1 is welded to the web, and the weld is kept in
                // the upper flange variable so the attribute step below finds it.
                case PlateBeamConverterTools.ProfileTypes.ProfileAngle:
                    leftWeb = platesList[1];
                    weldBetweenWebAndUpperFlange = CreateWeldsBetweenWebAndFlanges(weldAttributeName, webPlate, leftWeb);
                    weldMadeSuccessfully = weldBetweenWebAndUpperFlange.Insert();
                    break;
            }
            if (weldMadeSuccessfully)
            {
                // User-defined attributes are written only after every insert for the profile
                // succeeded. For T and angle profiles the second weld passed here is the default
                // one created above, which was never inserted.
                ApplyUserDefinedAttributesOnWelds(weldAttributeName, 
                                        weldBetweenWebAndUpperFlange, 
                                        weldBetweenWebAndLowerFlange);

                if (profileType == PlateBeamConverterTools.ProfileTypes.ProfileRectangularHollowSection || 
                    profileType == PlateBeamConverterTools.ProfileTypes.ProfileBoxGirder)
                {
                    ApplyUserDefinedAttributesOnWelds(weldAttributeName, weldBetweenWebAndLeftWeb, weldBetweenWebAndRightWeb);
                }
            }
            else
            {
                Utility.MessageList.Add("CreateWeldsBetweenWebAndFlangesMainMethod method fail: Welds between web and flanges not inserted");
                
                const string message = "albl_Welds_between_web_and_flanges_not_inserted";

                // Localized description from resource file as string to be shown.
                string text = TeklaStructures.Environment.Localization.GetText(message);
                Attributes.ShowMessage(text);
            }
            
        }
        
        /// <summary>
        /// Main method that opens polygon welds from polygon weld list and polyplateslist into a platebeam and collects 
        /// information from polygon weld points inside of the plateslist items. Method depends on profile type. Plates lists
        /// boolean value "exists" is set to true for existing profile type plates.
        /// </summary>
        /// <param name="platesList"> polyplate list used in modified plateBeam creation </param>
        /// <param name="polygonWeldInformationList"> List that contains all information of parts polygon welds and points in welds</param>
        /// <param name="partIdentifierGuid">  Guid of the either plate beam or profile beam (only one of these on beams in use)  </param>
        public static void WeldsAndPolygonWeldsToPlateBeams(List<ModelObject> platesList, 
                                                            List<PolygonWeldInformationStruct> polygonWeldInformationList,
                                                            string partIdentifierGuid)
        {
            
            // Save currentworkplane of the model to finally escape this since we are changing work plane while creating polygon welds.
            M.TransformationPlane currentPlane = PlateBeamConverterTools.WorkingModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            
            // If contains items...
	        if (polygonWeldInformationList.Count > 0)
            {
                // Polygon welds are moved only when the conversion collected some; the work plane
                // saved above is restored afterwards in either case.
                CreatePolygonWelds(polygonWeldInformationList, partIdentifierGuid, platesList, currentPlane);
            }

            // Escape the current work plane
            PlateBeamConverterTools.WorkingModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentPlane);

        }

        /// <summary>
        /// Method that creates polygon welds to plate beam from information list. Method checks possible locations of points
        /// by calling plates list polygon welds and compares the locations inside of the polygons. 
        /// </summary>
        /// <param name="weldInformationList"> Polygon weld information for all plates </param>
        /// <param name="partIdentifierGuid"> Guid of the either plate beam or profile beam (only one of these on beams in use) </param>
        /// <param name="platesList"> List of polyplates (or profiles)</param>
        /// <param name="currentPlane"> Current plane of the model </param>
        private static void CreatePolygonWelds(List<PolygonWeldInformationStruct> weldInformationList,
                                                string partIdentifierGuid, 
                                                List<ModelObject> platesList,
                                                M.TransformationPlane currentPlane)
        {
            // Gets plates
            List<FacesOfPart> plateInfoBase = platesList.OfType<Part>().Select(plate => new FacesOfPart(plate)).ToList();

            // Each original polygon weld is tried against every new plate, so one original weld
            // can produce welds on several plates, one for each plate that holds at least two of
            // its points.
            foreach (PolygonWeldInformationStruct weldInformation in weldInformationList)
            {
                // Main or secondary part creates new polygon weld if all conditions are satisfied as well as insertion is successful 
                Part originalMainPart = weldInformation.MainObject as Part;
                // Both casts give null for objects that are not parts.
                Part originalSecondaryPart = weldInformation.SecondaryObject as Part;

                // Information of the current polygon weld
                PolygonWeld originalPolygonWeldOnMainPart = weldInformation.PolygonWeld;

			    // Face contours come from the FacesOfPart list built once per plate above, so the
			    // inner loops only compare points with those contours.
			    foreach (FacesOfPart GetPolygonInfo in plateInfoBase)
			    {

 				   // Possible polyplate
                    PolyBeam polyPlateBeam = GetPolygonInfo.Part as PolyBeam;
                    
                    // Possible beam (when no polybeam)
                    Beam plateBeam = GetPolygonInfo.Part as Beam;

                    // Points that are in current polyplate
                    List<Point> pointList = new List<Point>();

				    // Calling points from current, possibly modified polygon weld point list
                    for (int counter = 0; counter < weldInformation.PolygonWeldPoints.Count; counter++)
				    {
					    
                        // Makes copy of the point in welds local system.
                        Point globalPoint = new Point(weldInformation.PolygonWeldPoints[counter] as Point);

                        // Changes the point into polyplates local system.
                        globalPoint = currentPlane.TransformationMatrixToLocal.Transform(globalPoint);

                        // Checks location of the point where we are at the moment
                        if (polyPlateBeam != null || plateBeam != null)
                        {
                            // Gets info about polygons and faces from current plate. 
                            foreach (Tuple<Vector, List<Point>> plateFaceAndContour in GetPolygonInfo.PolygonAndNormalFace)
                            {
 			                    // Checks if the point is inside of the contour
                                if (IsInsidePolygon(globalPoint, plateFaceAndContour.Item2, plateFaceAndContour.Item1, 
                                        currentPlane) && !pointList.Contains(globalPoint))
                                {
                                    // The stored weld points are taken as global, and what is kept
                                    // here is in the local system of the saved work plane, which
                                    // IsInsidePolygon transforms back to global. The same point
                                    // object is tested against every face, so the Contains check
                                    // adds it once even when it lies on several faces of the
                                    // plate.
                                    pointList.Add(globalPoint);
                                }
                            }
                        }
				    }
				    
                    // If there was more than 1 polygon weld point in current plate...
                    if (pointList.Count >= 2)
                    {
                        // Two points are the least that describe a weld path on the plate; a plate
                        // touched by one point or none gets no weld.
                        CreatePolygonWelds(originalPolygonWeldOnMainPart, pointList, GetPolygonInfo.Part, 
                                        originalMainPart, originalSecondaryPart, partIdentifierGuid);
                    }
                }
            }
            
        }

        /// <summary>
        /// This method helps to find out the possible polygon weld points for plates in polyplate lists. Coordinates are
        /// transferred to plates localsystem where point and contour of the polygon are turned.
        /// </summary>
        /// <param name="point"> Point that is currently under process </param>
        /// <param name="contourPolygon"> Polygon contour points </param>
        /// <param name="normalVector"> Plates normal vector </param>
        /// <param name="currentPlane"> Currentplane of the model </param>
        /// <returns> Boolean value of does the point belong to current plates contour or not </returns>
		private static bool IsInsidePolygon(Point point, List<Point> contourPolygon, 
                                            Vector normalVector, M.TransformationPlane currentPlane)
        {
            // This part is pretty complex but in short, coordinates are turned (pointx,pointy) etc. so point and contour
            // polygons are in same coordinate system. Local system is used.

            // Plates move direction vector
            Vector plateMoveDirection = new LineSegment(contourPolygon[0], contourPolygon[1]).GetDirectionVector();

            // Gets the normal for an immaginary plane
            Vector immaginaryNormal = normalVector.Cross(plateMoveDirection).GetNormal();

			// The first contour point becomes the origin and the first edge the X axis. The
			// contour needs at least two points, and the first two must differ, or the direction
			// vector has no length.
			Point centerPoint = contourPolygon [0];
            
            // New coordinate system since we are in global now
            CoordinateSystem currentSystem = new CoordinateSystem(centerPoint, plateMoveDirection, immaginaryNormal);
			// Since the first edge lies in the face, X × Y = d × (n × d) points along
			// normalVector, so the XY plane of this system is the face plane and local Z is the
			// distance from it.
			M.TransformationPlane newPlane = new M.TransformationPlane (currentSystem);

            // If point is not in this plane than not in plates contour
			if (Distance.PointToPlane(point, new GeometricPlane(currentSystem)) > 0.001)
			{
				// A point more than 0.001 model units off the face plane is not on this face, so
				// the 2D test is skipped.
				return false;
			}

            // Transforms point's location from global point to plates local system
            Point transformedOriginalPoint = newPlane.TransformationMatrixToLocal.Transform(currentPlane.TransformationMatrixToGlobal.Transform(point));

            // Empty list for transformed local values
            List<Point> newContour = new List<Point>();

            // Transform points on plates local system Z axis to see if they are inside this systems X and Y.               
            foreach(Point origPoint in contourPolygon)
            {
                // Contour points go through the same global-to-local chain as the point, so after
                // the plane check only X and Y need comparing.
                Point newPoint = newPlane.TransformationMatrixToLocal.Transform(currentPlane.TransformationMatrixToGlobal.Transform(origPoint));
                newContour.Add(newPoint);
            }
            
            // Change the list to arrays to make use of them easier
            double[] coordinateArrayX = new double[1000];
            // Fixed size of 1000: a contour with more than 1000 points makes SetValue throw.
            // Entries past polygonSides stay 0 and are never read.
            double[] coordinateArrayY = new double[1000]; 
            
            // The contour is treated as closed, so the vertex count is also the number of edges.
            int polygonSides = newContour.Count;

            // Loop around the contour
            for(int i=0;i< polygonSides;i++)
            {
                coordinateArrayX.SetValue(newContour[i].X, i);
                coordinateArrayY.SetValue(newContour[i].Y, i);
            }
            // Call method to perform Z comparisons
            bool isInPolygon = PointInPolygon(transformedOriginalPoint.X, transformedOriginalPoint.Y, 
                                                polygonSides, coordinateArrayX, coordinateArrayY);
            
            return isInPolygon;
         }

        /// <summary> 
        /// This method returns true if either point (X,Y) is in local system are inside of the transformed contour, 
        /// or on a border line in it.
        /// </summary>
        /// <param name="x"> Points x-coordinate </param>
        /// <param name="y"> Points y-coordinate </param>
        /// <param name="polygonSides"> How many sides polygon that is compared has </param>
        /// <param name="coordinateArrayX"> Points x-coordinates </param>
        /// <param name="coordinateArrayY"> Points y-coordinates </param>
        /// <returns> Boolean value if point is in shapes contour or not </returns>
        private static bool PointInPolygon(double x, double y, int polygonSides, 
                                            double [] coordinateArrayX, double [] coordinateArrayY)
        {
            
            // "i" is looped from polygonSides "j" is pointsides-1 which makes sides overlap for calculation purpose.
            // Same points and line segments are looked.
            int i;
            // j starts at the last vertex, so the first edge checked is the closing edge from the
            // last point back to the first. After each step j trails i by one.
            int j = polygonSides-1 ;
            bool oddNodes = false;

            // Z is 0, so the edge distance is measured in the XY plane of the face system.
            Point checkablePoint = new Point(x, y);

            // Even-odd ray test: a ray from the point toward +X toggles the flag at each edge it
            // crosses. The half-open test (<= at one end, > at the other) counts a vertex at the
            // ray height once and ensures the two Y values differ, so the division never divides
            // by zero. Example: square (0,0),(10,0),(10,10),(0,10) and point (5,5): only the edge
            // from (10,0) to (10,10) is crossed, at x = 10 > 5, so one crossing and the point is
            // inside.
            for (i = 0 ; i < polygonSides ; i++)
            {
                // Lines between checked pair of points
                LineSegment currentLine = new LineSegment(new Point(coordinateArrayX[i], coordinateArrayY[i]), 
                                                        new Point(coordinateArrayX[j], coordinateArrayY[j]));
                
                // Return true if on a linesegment as well
                if (Distance.PointToLineSegment(checkablePoint, currentLine) < 0.001)
                {
                    // Points within 0.001 of any edge count as inside before any crossings are
                    // counted, so points on the plate outline are accepted.
                    return true;
                }

                // Level up sides so that point xy is compared with two polygons points in one lap
                if ((coordinateArrayY[i] <= y && coordinateArrayY[j] > y) 
                            || (coordinateArrayY[j] <= y && coordinateArrayY[i] > y))
                {
                    // If point x is on the right side boolean is turned so that return true
                    if ((coordinateArrayX[i]+( 
                        y-coordinateArrayY[i])/(coordinateArrayY[j]-coordinateArrayY[i])*(coordinateArrayX[j]-coordinateArrayX[i]))>x)
                    {
                        oddNodes = !oddNodes;
                    }
                }
                j = i;
            }

            // An odd number of crossings means inside.
            return oddNodes; 
        }


        /// <summary>
        /// Bracket method to finally create polygon welds between plates, profiles or plate and profile (not allowed because cant 
        /// add weld to a polygon weld).
        /// </summary>
        /// <param name="originalPolygonWeldOnMainPart"> Original weld between original parts </param>
        /// <param name="pointslist"> Coordinates of the points </param>
        /// <param name="plateBeam"> Plate, one of the objects polygon weld is to be assigned to </param>
        /// <param name="originalMainPart"> Main part of the original polygon weld </param>
        /// <param name="originalSecondaryPart"> Secondary part of the original polygon weld </param>
        /// <param name="partIdentifierGuid"> PlateBeam identifier guid to prevent poly weld on poly plates beam </param>
        private static void CreatePolygonWelds(PolygonWeld originalPolygonWeldOnMainPart, List<Point> pointslist, 
                                                Part plateBeam, Part originalMainPart, Part originalSecondaryPart, string partIdentifierGuid)
        {
            
            // An empty list inserts nothing.
            if (pointslist.Count > 0)
            {
                // Create and set new Polygon weld
                PolygonWeld newPolygonWeld = originalPolygonWeldOnMainPart;
                // Polygon.Points takes an ArrayList of points, hence the conversion.
                ArrayList newPoints = PolygonWeldPointsArrayList(pointslist);
                newPolygonWeld.Polygon.Points = newPoints;
                
                // New polygon weld is to be set to the parts similarly as the original is set   
                if(originalMainPart.Identifier.GUID.ToString() == partIdentifierGuid)
                {
                    newPolygonWeld.MainObject = plateBeam;
                    newPolygonWeld.SecondaryObject = originalSecondaryPart;
                }
                else if(originalSecondaryPart.Identifier.GUID.ToString() == partIdentifierGuid)
                {
                    newPolygonWeld.SecondaryObject = plateBeam;
                    newPolygonWeld.MainObject = originalMainPart;
                }

                // Try to insert, make change to the actual model; if not successful show message
                if (!newPolygonWeld.Insert())
                {
                    // A failure is logged in English and shown as a localized dialog, once for
                    // each plate whose weld fails to insert.
                    Utility.MessageList.Add("CreatePolygonWelds method fail: Insertion of polygon welds failed");

                    const string message = "albl_Insertion_of_polygon_welds_failed";

                    // Localized description from resource file as string to be shown.
                    string text = TeklaStructures.Environment.Localization.GetText(message);
                    Attributes.ShowMessage(text);
                }
            }
        }

        /// <summary>
        /// This method creates the points of polygons so that  they can be inserted as weld settings by createpolygonwelds
        /// method.
        /// </summary>
        /// <param name="pointslist"> List of coordinates of transformed points </param>
        /// <returns> Arraylist of transformed coordinates for polygon weldind </returns>
        private static ArrayList PolygonWeldPointsArrayList(List<Point> pointslist)
        {
            // Uses point type arraylist. 
            ArrayList pointList = new ArrayList();
            foreach (Point point in pointslist)
            {
                pointList.Add(point);
            }

            return pointList;
        }

        /// <summary>
        /// Creates welds between web and flanges using data from attribute file
        /// </summary>
        /// <param name="weldAttributeName"> Name of the selected weld attribute</param>
        /// <param name="mainObject"> Main object for weld </param>
        /// <param name="secondaryObject"> Secondary object for weld </param>
        /// <returns> Weld </returns>
        private static Weld CreateWeldsBetweenWebAndFlanges(string weldAttributeName,
                                                            ModelObject mainObject, 
                                                            ModelObject secondaryObject)
        {
            // Declaration of welds and attributes
            Weld weld;
            // The weld gets its parts and properties here but is not inserted. The caller inserts
            // it, so all properties from the file reach the model in that single insert.
            Weld newWeld = new Weld { MainObject = mainObject, SecondaryObject = secondaryObject };
            weld = newWeld;

            ApplyWeldProperties(weldAttributeName, weld);
            return weld;
        }
        
        /// <summary> 
        /// Contains separate methods that apply each attribute for the weld
        /// </summary>
        /// <param name="weldAttributeName"> Weld Attribute name chosen in wizard (only for weld, not for welded part</param>
        /// <param name="weld"> Weld that information is set to </param>
        private static void ApplyWeldProperties(string weldAttributeName, Weld weld)
        {
            // Specified attribute from attribute file to be used. GUI can not be used.
            string filePath = ReturnSelectedAttributesPath(weldAttributeName, ".wld");

            Dictionary<string, string> attributeInternalNameAndValue = ReadInformationFromAttributesFile(filePath, weldAttributeName, ".wld");
	        // An empty dictionary, from a missing file or a file without any line of a key and a
	        // value, leaves the weld with the defaults of new Weld().
	        if(attributeInternalNameAndValue.Count > 0)
	        {
			    AboveWeldProperties(attributeInternalNameAndValue, weld);
                BelowWeldProperties(attributeInternalNameAndValue, weld);
			    WeldCommonProperties(attributeInternalNameAndValue, weld);
	        }
        }

        /// <summary> 
        /// Method that applies user defined attributes to the welds. 
        /// </summary>
        /// <param name="attributeInternalNameAndValue"> Attribute and value from attribute file </param>
        /// <param name="weld"> Weld that user defined attribute is set to </param>
        private static void WeldUserDefinedAttributes(Dictionary<string, string> attributeInternalNameAndValue, Weld weld)
        {
            // Attribute value
            string attributeValue;

	        // Keys come from the .wld.more dictionary, so every line of that file that has a value
	        // becomes a user property on the weld.
	        List<string> userDefinedAttributeInternalNames = new List<string>(attributeInternalNameAndValue.Keys);
	        foreach(string internalName in userDefinedAttributeInternalNames)
	        {

		        // Gets attribute name without prefix
		        string attribName = internalName.Replace("welding_attributes.", string.Empty);

		        attributeInternalNameAndValue.TryGetValue(internalName, out attributeValue);
                if (attributeValue != null)
                {
                    
		            // All double quotes are removed but the trailing space from GetValues stays:
		            // the line welding_attributes.NOTE "ABC" sets NOTE to ABC followed by a space.
		            // The string overload stores every value as text, numeric ones included.
		            string attribValue = attributeValue.Replace("\"", string.Empty);

                    // Sets user defined attribute and value

		            weld.SetUserProperty(attribName, attribValue);
                }
	        }
        }

        /// <summary> 
        /// Method that chooses weld properties depending on the value from attribute file
        /// </summary>
        /// <param name="attributeInternalNameAndValue"> Attribute and value from attribute file </param>
        /// <param name="weld"> Weld that information is set to </param>
        private static void WeldCommonProperties(Dictionary<string, string> attributeInternalNameAndValue, Weld weld)
        {
            // "Around weld or not" (already localized from weld.def)
	        int aroundIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_AroundWeld");
            // The file stores list selections as indexes. Each Get and Is method below maps an
            // index to the API value and sends unknown indexes to a default.
            weld.AroundWeld = IsWeldAround(aroundIndex);

            // Possible electrode class value and string from w_ElectrodeClassification listbox w_ElectrodeClassLabel
	        int electrodeClassificationIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_ElectrodeClass");
            weld.ElectrodeClassification = GetWeldElectrodeClassification(electrodeClassificationIndex);

            // Possible weld electrode and strength tabpage values
            weld.ElectrodeCoefficient = GetValueAsDouble(attributeInternalNameAndValue, "w_ElectrodeCoefficient");
            weld.ElectrodeStrength = GetValueAsDouble(attributeInternalNameAndValue, "w_ElectrodeStrength");
            
            // Possible weld intermittent type value and string from w_Shape listbox w_Shape
	        int shapeIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_Shape");
            weld.IntermittentType = GetWeldIntermittentType(shapeIndex);

            // Possible NDT inspection and string combo w_NDTInspection
	        int ndtInspection = GetValueAsInteger(attributeInternalNameAndValue, "w_NDTInspection");
            weld.NDTInspection = GetWeldNdtInspection(ndtInspection);
            
            // Possible shop weld placement and string from combo w_Placement
	        int placementIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_Placement");
            weld.Placement = GetWeldPlacement(placementIndex);
            
            // Possible weld position and string from combo w_Position
	        int positionIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_Position");
            weld.Position = GetWeldPosition(positionIndex);
            
            // Possible process type value and string from combo w_WeldingProcessType
	        int processTypeIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_WeldingProcessType");
            weld.ProcessType = GetWeldProcessType(processTypeIndex);

            // Reference prefix to weld.
            weld.ReferenceText = GetValueAsString(attributeInternalNameAndValue, "w_ReferenceText");
         
            // Possible workshop welding value boolean and string from w_WorkshopWeld listbox w_WorkShopWeldingLabel
	        int workshopWeldIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_WorkshopWeld");
            weld.ShopWeld = IsWeldWorkshopWeld(workshopWeldIndex);
            
            // Possible Weld preparation and string from combo w_Preparation
	        int prepIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_Preparation");
	        weld.Preparation = GetWeldPreparation(prepIndex);
        }

        private static BaseWeld.WeldPreparationTypeEnum GetWeldPreparation(int weldPreparation)
        {
            // Indexes 0..3 map to NONE, MAIN, SECONDARY and AUTO; any other value gives NONE.
            switch (weldPreparation)
            {
                case 0:
                    return BaseWeld.WeldPreparationTypeEnum.PREPARATION_NONE;
                case 1:
                    return BaseWeld.WeldPreparationTypeEnum.PREPARATION_MAIN;
                case 2:
                    return BaseWeld.WeldPreparationTypeEnum.PREPARATION_SECONDARY;
                case 3:
                    return BaseWeld.WeldPreparationTypeEnum.PREPARATION_AUTO;
            }

            return BaseWeld.WeldPreparationTypeEnum.PREPARATION_NONE;
        }

        /// <summary>
        /// This method sets weld properties below line to the weld
        /// </summary>
        /// <param name="weld"> Weld that information is set to </param>
        /// <param name="attributeInternalNameAndValue"> Attribute and value from attribute file </param>
        private static void BelowWeldProperties(Dictionary<string, string> attributeInternalNameAndValue, Weld weld)
        {
            // Down angle value from Angle2 edit box
            weld.AngleBelow = GetValueAsDouble(attributeInternalNameAndValue, "w_Angle2");

            // Downside weld contour value and string from Contour2 listbox "w_ContourLabel2"
	        int contourIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_Contour2");
	        weld.ContourBelow = GetWeldContour(contourIndex);

            // Effective throat for downside weld
            weld.EffectiveThroatBelow = GetValueAsDouble(attributeInternalNameAndValue, "w_EffectiveThroat2");

            // Possible downside weld finish value and string in listbox Finish2 w_FinishLabel2
	        int finishIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_Finish2");
            weld.FinishBelow = GetWeldFinish(finishIndex);

            // How many increments to be used with weld (if intermittent weld and there is two amounts in itself (one can be left odd)
	        weld.IncrementAmountBelow = GetValueAsInteger(attributeInternalNameAndValue, "w_Increments2");

            // Length of the downside weld so that it can be continues or spot, if right attribute values in use dont confuse this with
            // "Around" parameter
            weld.LengthBelow = GetValueAsDouble(attributeInternalNameAndValue, "w_Length2");

            // Pitch value of the intermittent weld bottom side
	        weld.PitchBelow = GetValueAsDouble(attributeInternalNameAndValue, "w_Pitch2");

            // Downside weld size prefix. For example "SP"
            weld.PrefixBelowLine = GetValueAsString(attributeInternalNameAndValue, "SizePrefix2");

            // Possible bevel or groove root face value for downside weld
            weld.RootFaceBelow = GetValueAsDouble(attributeInternalNameAndValue, "w_RootFace2");
            
            // Possible bevel or groove root opening value for downside weld
            weld.RootOpeningBelow = GetValueAsDouble(attributeInternalNameAndValue, "w_RootOpening2");

            // Downside weld size value
	        weld.SizeBelow = GetValueAsDouble(attributeInternalNameAndValue, "w_Size2");
            
            // Downside weld type value and string from "w_TypeLabel2" listbox
	        int typeIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_Type2");
            weld.TypeBelow = GetWeldType(typeIndex);
        }
        
        /// <summary> 
        /// Method that sets weld properties above line to the weld
        /// </summary>
        /// <param name="weld"> Weld that information is set to </param>
        /// <param name="attributeInternalNameAndValue"> Attribute and value from attribute file </param>
        private static void AboveWeldProperties(Dictionary<string, string> attributeInternalNameAndValue, Weld weld)
        {
            // Top angle value
            weld.AngleAbove = GetValueAsDouble(attributeInternalNameAndValue, "w_Angle");
            
            // Topside weld contour value and string from Contour listbox
	        int contourIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_Contour");
	        weld.ContourAbove = GetWeldContour(contourIndex);

            // Effective throat for topside weld
            weld.EffectiveThroatAbove = GetValueAsDouble(attributeInternalNameAndValue, "w_EffectiveThroat");
            
            // Possible topside weld finish value and string in listbox Finish w_FinishLabel
	        int finishIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_Finish");
	        weld.FinishAbove = GetWeldFinish(finishIndex);
            
            // How many increments to be used with weld (if intermittent weld and there is two amounts in itself (one can be left odd)
	        weld.IncrementAmountAbove = GetValueAsInteger(attributeInternalNameAndValue, "w_Increments");

            // Length of the topside weld so that it can be continues or spot, if right attribute values are in use dont confuse 
            // this with "Around" parameter
            weld.LengthAbove = GetValueAsDouble(attributeInternalNameAndValue, "w_Length");
            
            // Pitch value of the intermittent weld top side
	        weld.PitchAbove = GetValueAsDouble(attributeInternalNameAndValue, "w_Pitch");
            
            // Topside weld size prefix
            weld.PrefixAboveLine = GetValueAsString(attributeInternalNameAndValue, "SizePrefix");
            
            // Possible bevel or groove root face value for topside weld
            weld.RootFaceAbove = GetValueAsDouble(attributeInternalNameAndValue, "w_RootFace");

            // Possible bevel or groove root opening value for topside weld
            weld.RootOpeningAbove = GetValueAsDouble(attributeInternalNameAndValue, "w_RootOpening");

            // Topside weld size value
	        weld.SizeAbove = GetValueAsDouble(attributeInternalNameAndValue, "w_Size");

            // Topside weld type value and string from "w_TypeLabel" listbox
	        int typeIndex = GetValueAsInteger(attributeInternalNameAndValue, "w_Type");
            weld.TypeAbove = GetWeldType(typeIndex);
        }

        /// <summary> 
        /// Method that applies all user defined attributes to defined welds
        /// </summary>
        /// <param name="weldAttributeName"> Weld Attribute name chosen </param>
        /// <param name="weldBetweenWebAndUpperFlange"> Weld between web and upper flange </param>
        /// <param name="weldBetweenWebAndLowerFlange"> Weld between web and lower flange </param>
        private static void ApplyUserDefinedAttributesOnWelds(string weldAttributeName, 
                                Weld weldBetweenWebAndUpperFlange, Weld weldBetweenWebAndLowerFlange)
        {
		    // User-defined attributes are in a separate .wld.more file that is searched for on its
		    // own. It can come from a different directory than the .wld file of the same name, and
		    // if it is missing the welds get no user properties.
		    string weldAttributeMoreFilePath = ReturnSelectedAttributesPath(weldAttributeName, ".wld.more");
		    
            Dictionary<string, string> userDefinedInternalNameAndValue
                         = ReadInformationFromAttributesFile(weldAttributeMoreFilePath, weldAttributeName, ".wld.more");

		    if(userDefinedInternalNameAndValue.Count > 0)
		    {
			    // The same dictionary is applied to both welds; WeldUserDefinedAttributes does not
			    // change it.
			    WeldUserDefinedAttributes(userDefinedInternalNameAndValue, weldBetweenWebAndUpperFlange);
			    WeldUserDefinedAttributes(userDefinedInternalNameAndValue, weldBetweenWebAndLowerFlange);
            }		    
        }
         
        /// <summary>
        /// Finds user defined attribute value from attribute file using regular expressions
        /// </summary>
        /// <param name="attributeInternalNameAndValue"> Attribute and value from attribute file </param>
        /// <param name="key"> Key of the attribute </param>
        /// <returns> String attribute value</returns>
        private static string GetValueFromAttribute(Dictionary<string, string> attributeInternalNameAndValue, string key)
        {
            foreach (string name in attributeInternalNameAndValue.Keys)
	        {
                // Regular expression for the value. Value string is taken as such from attribute file since it is understood
                // to be in units of international system (kN, m, m2 etc. if weld length and teta is changed the values are
                // changed to default unit internally even though decimal count is different and decimal sign no "." no ","
                // This can't be changed on default) since that is how units are in .weldAttributeName files wld files which 
                // have same name as weld attributes.

		        var r = new Regex(@"[A-Za-z0-9_.]*" + key + "\\z");

		        Match m = r.Match(name);
                if (m.Success)
                {
			        // The first matching key in enumeration order wins, so of two keys ending in
			        // the same text (for example weld.w_Size and w_Size) only one value is used.
			        return attributeInternalNameAndValue[name];
                }
	        }
            // A missing key gives an empty string, which the GetValueAs methods pass on to their
            // parsers unchanged.
            return string.Empty;
        }

        /// <summary>
        /// Opens .weldAttributeName file and finds each line and part of it reads and saves key-value pairs into dictionary
        /// </summary>
        /// <param name="filePath"> Location where the attributes file is found </param>
        /// <param name="fileName"> Name of chosen attributes file </param>
        /// <param name="fileExtension">  Extension of reddable file </param> 
        /// <returns> Dictionary </returns>
        private static Dictionary<string, string> ReadInformationFromAttributesFile(string filePath, string fileName, string fileExtension)
        {
            var keyValues = new Dictionary<string, string>();

            // Combine directory, file name and extension
            string file = filePath + fileName + fileExtension;
            // filePath is empty when no standard directory holds the file, and the bare file name
            // is then resolved against the process's current directory. A missing file gives an
            // empty dictionary.
            if (File.Exists(file))
            {
                using (var reader = new StreamReader(file))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // units and decimals of the values set to default (international)
                        string[] tokens = line.Split(' ');
                        // Split(' ') splits on every single space, so runs of spaces give empty
                        // tokens and tabs are not separators.
                        int numberOfValues = tokens.Length;
                        StringBuilder valueString = GetValues(tokens);
                        // The condition reduces to at least two tokens, since Split never returns
                        // an empty array: an empty line (one empty token) or a key alone is
                        // skipped, but a key followed by one space gives the value " ". Example:
                        // "w_Size 6.0" gives key w_Size and value "6.0 ". A key repeated in the
                        // file makes Add throw ArgumentException.
                        if (numberOfValues != 0 && numberOfValues != 1 && numberOfValues > 0)
                        {
                            // Add keys and values to dictionary
                            keyValues.Add(tokens[0], valueString.ToString());
                        }
                    }
                }
            }
            return keyValues; 
        }

        /// <summary>
        /// Creates the string of key-value pairs saved in dictionary using numberOfValues
        /// </summary>
        /// <param name="tokens">  Tokens of all digits </param>
        /// <returns> Numberofvalues StringBuilder </returns>
        private static StringBuilder GetValues(string[] tokens)
        {
            var str = new StringBuilder();
            for (int i = 1; i < tokens.Length; i++)
            {
                // Each token gets a trailing space, the last one included. The tokens
                // w_ReferenceText, "A and B" give "A B" in quotes followed by one space, so the
                // value keeps its inner spaces.
                str.Append(tokens[i] + " ");
	        }
            return str;
        }

        /// <summary> 
        /// Method that returns string for the path selected in propertypainelist (from attributes values directory)
        /// </summary>
        /// <param name="attributeName"> Name of the combo with attributes.weldAttributeName </param>
        /// <param name="extension"> Extension of the attributename file </param>
        /// <returns> Selected Attribute path as string</returns>
        private static string ReturnSelectedAttributesPath(string attributeName, string extension)
        {
            // Standard global attribute filepath.
		    List< string > attributePaths = EnvironmentFiles.GetStandardPropertyFileDirectories();

            // Chosen attribute path
            string customPropertiesFileDirectory = string.Empty;
            
            bool attributeFileFound = false;
            foreach (string attributePath in attributePaths)
            {
                // Directories are checked in the order GetStandardPropertyFileDirectories returns
                // them, and the first that holds the file wins; the flag keeps later matches from
                // overriding it. The name is appended to the directory string directly, so a match
                // depends on the directory ending in a path separator.
                if(!attributeFileFound && File.Exists(attributePath + attributeName + extension))
                {
                    customPropertiesFileDirectory = attributePath; 
                    attributeFileFound = true;
                }
            }
            // Empty when no directory holds the file.
            return customPropertiesFileDirectory;
        }

        /// <summary> 
        /// Method that changes and returns the value of the weld distance type decimal as string
        /// </summary>
        /// <param name="attributeInternalNameAndValue"> Attribute and value from attribute file </param>
        /// <param name="nameKey"> Name key of the attribute </param>
        /// <returns> Double value of the weld attribute </returns>
        private static double GetValueAsDouble(Dictionary<string, string> attributeInternalNameAndValue, string nameKey)
        {
            // See comments from previous method, units are expected (as in units,binaries.weldAttributeName)
            string value = GetValueFromAttribute(attributeInternalNameAndValue, nameKey);

            // Change value to double if possible
            double doubleValue = Parsers.ParseDouble(value); 
            return doubleValue;
        }

        /// <summary> 
        /// Gets the attribute value as integer to be cased onward if that is needed
        /// </summary>
        /// <param name="attributeInternalNameAndValue"> Attribute and value from attribute file </param>
        /// <param name="nameKey"> Name key of the attribute </param>
        /// <returns> Int value of the weld attribute </returns>
        private static int GetValueAsInteger(Dictionary<string, string> attributeInternalNameAndValue, string nameKey)
        {
            string value = GetValueFromAttribute(attributeInternalNameAndValue, nameKey);
            
            // Change value to integer if possible
            int integerValue = Parsers.ParseInt(value); 
            return integerValue;
        }

        /// <summary> 
        /// Gets the attribute settings value as a string (used for prefix as example)
        /// </summary>
        /// <param name="attributeInternalNameAndValue"> Attribute and value from attribute file </param>
        /// <param name="nameKey"> Name key of the attribute </param>
        /// <returns> String value of the weld attribute </returns>
        private static string GetValueAsString(Dictionary<string, string> attributeInternalNameAndValue, string nameKey)
        {
            string value = GetValueFromAttribute(attributeInternalNameAndValue, nameKey);
            // Quotes are removed but the trailing space from GetValues is kept, so "SP" in the
            // file comes back as SP followed by a space.
            string attribValue = value.Replace("\"", string.Empty);
            return attribValue;
        }

        #region String to value or boolean methods
        /// <summary> 
        /// Chose the weld contour type. Combo is settable to both upper and lower part of the weld symbol in C#.NET program
        /// </summary>
        /// <param name="contourIndex"> Value of either Above or Below weld Contour attribute that has index in it (0..3)</param>
        /// <returns> Weld contour enum </returns>
        private static Weld.WeldContourEnum GetWeldContour(int contourIndex)
        {
            // One index table serves both above and below contours; indexes outside 0..3 give
            // CONTOUR_NONE.
            switch (contourIndex)
            {
                case 0:
                    return Weld.WeldContourEnum.CONTOUR_NONE;
                case 1:
                    return Weld.WeldContourEnum.CONTOUR_FLUSH;
                case 2:
                    return Weld.WeldContourEnum.CONTOUR_CONVEX;
                case 3:
                    return Weld.WeldContourEnum.CONTOUR_CONCAVE;
                default:
                    return Weld.WeldContourEnum.CONTOUR_NONE;
            }
        }

        /// <summary> 
        /// Chose Either Above or Below Weld Finish from combo
        /// </summary>
        /// <param name="finishIndex"> Above or Below weld Finish value that has index in it (0..5)</param>
        /// <returns> Weld finish enum </returns>
        private static Weld.WeldFinishEnum GetWeldFinish(int finishIndex)
        {
            switch (finishIndex)
            {
                case 0:
                    return Weld.WeldFinishEnum.FINISH_NONE;
                case 1:
                    return Weld.WeldFinishEnum.FINISH_GRIND;
                case 2:
                    return Weld.WeldFinishEnum.FINISH_MACHINE;
                case 3:
                    return Weld.WeldFinishEnum.FINISH_CHIP;
                case 4:
                    return Weld.WeldFinishEnum.FINISH_FLUSH;
                case 5:
                    return Weld.WeldFinishEnum.FINISH_SMOOTH_BLENDED;
                default:
                    return Weld.WeldFinishEnum.FINISH_NONE;
            }
        }
        
        /// <summary> 
        /// Chose Either Above or Below Weld Type from combo
        /// </summary>
        /// <param name="finishIndex"> Above or Below weld type value that has index in it (0..26)</param>
        /// <returns> Weld type enum </returns>
        private static Weld.WeldTypeEnum GetWeldType(int finishIndex)
        {
            switch (finishIndex)
            {
                case 0:
                    return Weld.WeldTypeEnum.WELD_TYPE_NONE;
                case 1:
                    return Weld.WeldTypeEnum.WELD_TYPE_EDGE_FLANGE;
                case 2:
                    return Weld.WeldTypeEnum.WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT;
                case 3:
                    return Weld.WeldTypeEnum.WELD_TYPE_BEVEL_GROOVE_SINGLE_V_BUTT;
                case 4:
                    return Weld.WeldTypeEnum.WELD_TYPE_BEVEL_GROOVE_SINGLE_BEVEL_BUTT;
                case 5:
                    return Weld.WeldTypeEnum.WELD_TYPE_SINGLE_V_BUTT_WITH_BROAD_ROOT_FACE;
                case 6:
                    return Weld.WeldTypeEnum.WELD_TYPE_SINGLE_BEVEL_BUTT_WITH_BROAD_ROOT_FACE;
                case 7:
                    return Weld.WeldTypeEnum.WELD_TYPE_U_GROOVE_SINGLE_U_BUTT;
                case 8:
                    return Weld.WeldTypeEnum.WELD_TYPE_J_GROOVE_J_BUTT;
                case 9:
                    return Weld.WeldTypeEnum.WELD_TYPE_BEVEL_BACKING;
                case 10:
                    return Weld.WeldTypeEnum.WELD_TYPE_FILLET;
                case 11:
                    return Weld.WeldTypeEnum.WELD_TYPE_PLUG;
                case 12:
                    return Weld.WeldTypeEnum.WELD_TYPE_SPOT;
                case 13:
                    return Weld.WeldTypeEnum.WELD_TYPE_SEAM;
                case 14:
                    return Weld.WeldTypeEnum.WELD_TYPE_SLOT;
                case 15:
                    return Weld.WeldTypeEnum.WELD_TYPE_FLARE_BEVEL_GROOVE;
                case 16:
                    return Weld.WeldTypeEnum.WELD_TYPE_FLARE_V_GROOVE;
                case 17:
                    return Weld.WeldTypeEnum.WELD_TYPE_CORNER_FLANGE;
                case 18:
                    return Weld.WeldTypeEnum.WELD_TYPE_PARTIAL_PENETRATION_SINGLE_BEVEL_BUTT_PLUS_FILLET;
                case 19:
                    return Weld.WeldTypeEnum.WELD_TYPE_PARTIAL_PENETRATION_SQUARE_GROOVE_PLUS_FILLET;
                case 20:
                    return Weld.WeldTypeEnum.WELD_TYPE_MELT_THROUGH;
                case 21:
                    return Weld.WeldTypeEnum.WELD_TYPE_STEEP_FLANKED_BEVEL_GROOVE_SINGLE_V_BUTT;
                case 22:
                    return Weld.WeldTypeEnum.WELD_TYPE_STEEP_FLANKED_BEVEL_GROOVE_SINGLE_BEVEL_BUTT;
                case 23:
                    return Weld.WeldTypeEnum.WELD_TYPE_EDGE;
                case 24:
                    return Weld.WeldTypeEnum.WELD_TYPE_ISO_SURFACING;
                case 25:
                    return Weld.WeldTypeEnum.WELD_TYPE_FOLD;
                case 26:
                    return Weld.WeldTypeEnum.WELD_TYPE_INCLINED;
                default:
                    return Weld.WeldTypeEnum.WELD_TYPE_NONE;
            }
        }
        #endregion

        #region Select Boolean and Integer values based on selection in listboxes
        /// <summary> 
        /// Chose true or false based on the is weld around or not selection in combo
        /// </summary>
        /// <param name="aroundIndex"> Around value that is in (0..1)</param>
        /// <returns> Bool value of is weld around or not </returns>
        private static bool IsWeldAround(int aroundIndex)
        {
            // Only 1 gives true.
            switch (aroundIndex)
            {
                case 0:
                    return false;
                case 1:
                    return true;
                default:
                    return false;
            }
        }
        
        /// <summary> 
        /// Chose the electrode classification from combo
        /// </summary>
        /// <param name="electrodeClassificationIndex"> Electrode calssification value (0..7)</param>
        /// <returns> Weld ElectrodeClassification enum </returns>
        private static BaseWeld.WeldElectrodeClassificationEnum GetWeldElectrodeClassification(int electrodeClassificationIndex)
        {
            switch (electrodeClassificationIndex)
            {
                case 0:
                    return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTROD_CLASSIFICATION_NONE;
                case 1:
                    return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTROD_CLASSIFICATION_E60;
                case 2:
                    return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTROD_CLASSIFICATION_E70;
                case 3:
                    return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTROD_CLASSIFICATION_E80;
                case 4:
                    return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTROD_CLASSIFICATION_E90;
                case 5:
                    return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTROD_CLASSIFICATION_E100;
                case 6:
                    return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTROD_CLASSIFICATION_E110;
                case 7:
                    return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTROD_CLASSIFICATION_E120;
                default:
                    return BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTROD_CLASSIFICATION_NONE;
            }
        }

        /// <summary> 
        /// Chose the weld intermittent shape from combo
        /// </summary>
        /// <param name="shapeIndex"> Weld shape value (0..2)</param>
        /// <returns> Weld Shape enum </returns>
        private static BaseWeld.WeldIntermittentTypeEnum GetWeldIntermittentType(int shapeIndex)
        {
            switch (shapeIndex)
            {
                case 0:
                    return BaseWeld.WeldIntermittentTypeEnum.CONTINUOUS;
                case 1:
                    return BaseWeld.WeldIntermittentTypeEnum.CHAIN_INTERMITTENT;
                case 2:
                    return BaseWeld.WeldIntermittentTypeEnum.STAGGERED_INTERMITTENT;
                default:
                    return BaseWeld.WeldIntermittentTypeEnum.CONTINUOUS;
            }
        }

        /// <summary> 
        /// Chose the ndt inspection
        /// </summary>
        /// <param name="index"> Weld ndt inspection value (0..5)</param>
        /// <returns> Weld ndt inspection enum </returns>
        private static BaseWeld.WeldNDTInspectionEnum GetWeldNdtInspection(int index)
        {
            switch (index)
            {
                case 0:
                    return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE;
                case 1:
                    return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_A;
                case 2:
                    return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_B;
                case 3:
                    return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_C;
                case 4:
                    return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_D;
                case 5:
                    return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_E;
                default:
                    return BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE;
            }
        }
        
        /// <summary> 
        /// Chose the shop welding placement value
        /// </summary>
        /// <param name="index"> Weld placement value (0..2)</param>
        /// <returns> Weld placement type enum </returns>
        private static BaseWeld.WeldPlacementTypeEnum GetWeldPlacement(int index)
        {
            // 0 is AUTO, and unknown indexes fall back to AUTO as well.
            switch (index)
            {
                case 0:
                    return BaseWeld.WeldPlacementTypeEnum.PLACEMENT_AUTO;
                case 1:
                    return BaseWeld.WeldPlacementTypeEnum.PLACEMENT_MAIN;
                case 2:
                    return BaseWeld.WeldPlacementTypeEnum.PLACEMENT_SECONDARY;
                default:
                    return BaseWeld.WeldPlacementTypeEnum.PLACEMENT_AUTO;
            }
        }

        /// <summary> 
        /// Chose the weld position from combo
        /// </summary>
        /// <param name="index"> Weld position value (1..6)</param>
        /// <returns> Weld position enum </returns>
        private static Weld.WeldPositionEnum GetWeldPosition(int index)
        {
            // Position indexes start at 1, so 0 and any value outside 1..6 give
            // WELD_POSITION_PLUS_Z.
            switch (index)
            {
                case 1:
                    return Weld.WeldPositionEnum.WELD_POSITION_PLUS_X;
                case 2:
                    return Weld.WeldPositionEnum.WELD_POSITION_MINUS_X;
                case 3:
                    return Weld.WeldPositionEnum.WELD_POSITION_PLUS_Y;
                case 4:
                    return Weld.WeldPositionEnum.WELD_POSITION_MINUS_Y;
                case 5:
                    return Weld.WeldPositionEnum.WELD_POSITION_PLUS_Z;
                case 6:
                    return Weld.WeldPositionEnum.WELD_POSITION_MINUS_Z;
                default:
                    return Weld.WeldPositionEnum.WELD_POSITION_PLUS_Z;
            }
        }

        /// <summary> 
        /// Chose the weld process type from combo
        /// </summary>
        /// <param name="index"> Weld process type value (0..6)</param>
        /// <returns> Weld process type enum </returns>
        private static BaseWeld.WeldProcessTypeEnum GetWeldProcessType(int index)
        {
            switch (index)
            {
                case 0:
                    return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE;
                case 1:
                    return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_SMAW;
                case 2:
                    return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_SAW;
                case 3:
                    return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_GMAW;
                case 4:
                    return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_FCAW;
                case 5:
                    return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_ESW;
                case 6:
                    return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_EGW;
                default:
                    return BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_NONE;
            }
        }

        /// <summary> 
        /// Chose shop welding on or off
        /// </summary>
        /// <param name="index"> Workshop welding value (0..1) </param>
        /// <returns> Bool value of true if workshopwelding is in use or false if its not </returns>
        private static bool IsWeldWorkshopWeld(int index)
        {
            // Only 1 gives true.
            switch (index)
            {
                case 0:
                    return false;
                case 1:
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        // Method that opens select tool from menubar clearing selection and selects all welds connected to the selected beam 
        // using convert_to_polygon_weld command. Just calls macro until it is stopped and selects all welds of the beam.
        private static void ConvertToPolygonWeld()
	    {
            // Makes Macro to convert to polygon welds.
		    var convertMacro = new Tekla.Structures.MacroBuilder();

            // Ends any running command before starting the conversion
            convertMacro.CommandEnd();
	
            // Makes selection and marks all welds using selected beam.
		    convertMacro.CommandStart("ail_convert_to_polygon_weld", string.Empty, "View_01 window_1");
		    convertMacro.Run();

            // Polybeam can be added only after welds have been fully created to prevent problems, so waits for a while
            // before polybeam is showed as finished in platebeamconverter.cs
            PlateBeamConverterTools.WaitForMacro(10);
	    }

  
    }
}
