/*
 * Places rows of bent reinforcing bars over a picked contour plate, each bar shaped as two flat
 * feet, a rise, a top span and a drop. StructuresData carries the dialog values. DefineInput
 * collects the part, an optional polygon and an optional pair of direction points in that order,
 * and Run reads them back by position. Run switches the work plane to global and, for a polygon,
 * builds a temporary plate that copies the part's thickness, depth and cuts. It then switches to
 * the part, global or two-point system, cuts the solid's bounding box into rows L1 apart, and
 * places one rebar group on each long enough stretch where a row crosses the solid. The saved work
 * plane is restored and the temporary plate deleted on both the normal and the exception path.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Collections;

using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;

namespace Chair_Reinforcement
{
    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Model;
    using Tekla.Structures.Plugins;
    using Tekla.Structures.Model.UI;
    using Tekla.Structures.Model.Operations;
    using System.IO;
    using System.Windows.Forms;

   
   
    /// <summary>
    /// Holds the dialog values; each StructuresField name matches an attribute name in the form
    /// below, which is how the dialog values reach Run.
    /// </summary>
    public class StructuresData
    {
        /// <summary>
        /// Only the value 1 is tested: it means rows are laid over a picked polygon, and any other
        /// value uses the picked part's own outline.
        /// </summary>
        [StructuresField("Area")]
        public int Area;

        /// <summary>
        /// Run treats 0, 1 and 2 as part, global and two-point systems; any other value leaves the
        /// global work plane set at the start of Run.
        /// </summary>
        [StructuresField("CoordSys")]
        public int CoordSys;

        [StructuresField("dimA")]
        public double dimA;

        [StructuresField("dimB")]
        public double dimB;

        [StructuresField("dimC")]
        public double dimC;
        [StructuresField("dimD")]
        public double dimD;

        /// <summary>
        /// offset1 is the margin from the Y edges to the first row, offset2 the distance along X
        /// from a stretch start to the bar's rise, and offset3 the extra height above the solid's
        /// bottom.
        /// </summary>
        [StructuresField("offset1")]
        public double offset1;
        [StructuresField("offset2")]
        public double offset2;
        [StructuresField("offset3")]
        public double offset3;

        /// <summary>
        /// L1 spaces the rows across Y; L2 spaces the bars along a row.
        /// </summary>
        [StructuresField("L1")]
        public double L1;
        [StructuresField("L2")]
        public double L2;

        [StructuresField("rebarSize")]
        public string rebarSize;
        [StructuresField("rebarGrade")]
        public string rebarGrade;
        [StructuresField("rebarRadius")]
        public double rebarRadius;




    }

  
    [Plugin("ChairReinforcement")]
    [PluginUserInterface(UserInterfaceDefinitions.form)]
    public class Chair_Reinforcement : PluginBase
    {
        public class UserInterfaceDefinitions
        {
            /// <summary>
            /// Run reads Area 1 as the polygon case and CoordSys 0, 1 and 2 as part, global and
            /// user-defined, in the order the options are listed here.
            /// </summary>
            public const string form = @"page(""TeklaStructures"","""")
                {
                    plugin(1, ""et_element_Chair_Reinforcement"")
                    {
                        tab_page("""", ""albl_Picture"", 1)
                        {
                            picture(""ChairReinforcement\\Chair_2"", 200, 200, 100, 110)
                            attribute(""Area"", ""albl_Area"", option, ""%s"", none, none, 0, 0, 400, 5, 160)
                            {
                                value(""albl_By_part_perimeter"", 1)
                                value(""albl_By_polygon"", 0)
                            }
                            attribute(""CoordSys"", ""albl_Coordinate_System"", option, ""%s"", none, none, 0, 0, 400, 30, 160)
                            {
                                value(""albl_Part"", 0)
                                value(""albl_Global"", 0)
                                value(""albl_User_Defined"", 1)
                            }

                            attribute(""L1"", """", distance, ""%d"", none, none, ""0.0"", ""0.0"", 465,205) 
                            {
                                value(""1000"", 1)
                            }
                            attribute(""L2"", """", distance, ""%d"", none, none, ""0.0"", ""0.0"", 300,175) 
                            {
                                value(""1500"", 1)
                            }
                            attribute(""offset1"", """", distance, ""%d"", none, none, ""0.0"", ""0.0"", 230,310) 
                            {
                                value(""500"", 1)
                            }
                            attribute(""offset2"", """", distance, ""%d"", none, none, ""0.0"", ""0.0"", 160,228) 
                            {
                                value(""500"", 1)
                            }

                        }
                        tab_page("""", ""albl_Parameters"", 2)
                        {
                            picture(""ChairReinforcement\\Chair_3"", 200, 200, 100, 50)

                            attribute(""rebarGrade"", """", string, ""%s"", none, none, ""0.0"", ""0.0"", 415, 125, 200)
                            {
                                value(""Undefined"", 1)
                            }                            

                            attribute(""rebarSize"", """", rebar_stirrup, ""%s"", none, none, ""0.0"", ""0.0"", 415, 150)
                            {
                                value(""12"", 1)
                            }

                            attribute(""rebarRadius"", """", distance, ""%d"", none, none, ""0.0"", ""0.0"", 415, 175)
                            {
                                value(""30"", 1)
                            }

                            attribute(""dimA"", """", distance, ""%d"", none, none, ""0.0"", ""0.0"", 250,40) 
                            {
                                value(""150"", 1)
                            }
                            attribute(""dimB"", """", distance, ""%d"", none, none, ""0.0"", ""0.0"", 150,150) 
                            {
                                value(""300"", 1)
                            }
                            attribute(""dimC"", """", distance, ""%d"", none, none, ""0.0"", ""0.0"", 100,250) 
                            {
                                value(""160"", 1)
                            }
                            attribute(""dimD"", """", distance, ""%d"", none, none, ""0.0"", ""0.0"", 415,250) 
                            {
                                value(""160"", 1)
                            }
                            attribute(""offset3"", """", distance, ""%d"", none, none, ""0.0"", ""0.0"", 250,290) 
                            {
                                value(""50"", 1)
                            }

                        }
                        depend(2)
                        modify(1)
                        draw(1, 50.0, 50.0, 0.0, 0.0)      
                    }
                }";
        }

        StructuresData data;
        Tekla.Structures.Dialog.Localization Localization;
       
        /// <summary>
        /// Used for every work plane change and for the final commit in Run.
        /// </summary>
        Tekla.Structures.Model.Model myModel = new Tekla.Structures.Model.Model();
        
        /// <summary>
        /// Tekla passes the dialog values in; the texts for the error prompts in Run are loaded
        /// once here.
        /// </summary>
        public Chair_Reinforcement(StructuresData data)
        {
           
            this.data = data;
            Localization = SetLocalzation("ChairReinforcement.ail");

        }
        /// <summary>
        /// Looks for the .ail file first in the folder named by the XS_MESSAGES advanced option,
        /// then in the application's startup folder. If neither exists, the Localization comes back
        /// with only its language set.
        /// </summary>
        private Localization SetLocalzation(string file)
        {
            Dialogs.SetSettings(string.Empty);

            Localization localization = new Localization();

            localization.Language = (string)Tekla.Structures.Datatype.Settings.GetValue("language");

            string messagesOption = "XS_MESSAGES";
            string aillanguagepath = string.Empty;


            TeklaStructuresSettings.GetAdvancedOption(messagesOption, ref aillanguagepath);


            string fileandpath = Path.Combine(aillanguagepath, file);
            if (File.Exists(fileandpath))
            {
                localization.LoadAilFile(fileandpath);
            }
            else
            {
                fileandpath = Path.Combine(Application.StartupPath, file);
                if (File.Exists(fileandpath))
                {
                    localization.LoadAilFile(fileandpath);
                }
            }

            return localization;
        }

        /// <summary>
        /// Run reads Input[0] as the part and takes the polygon and direction points from the
        /// positions that follow. The picks here must therefore follow the same Area and CoordSys
        /// conditions and the same order.
        /// </summary>
        public override List<InputDefinition> DefineInput()
        {
           
            Picker Picker = new Picker();
            Part pickedpart = null;
            ArrayList picked = null;
            InputDefinition ObjInput = null;
            
            List<InputDefinition> ObjectList = new List<InputDefinition>();
            pickedpart = (Part)Picker.PickObject(Picker.PickObjectEnum.PICK_ONE_PART);

            ObjInput = new InputDefinition(pickedpart.Identifier);
            ObjectList.Add(ObjInput);
            if (data.Area == 1)
            {
                picked = Picker.PickPoints(Picker.PickPointEnum.PICK_POLYGON);
                ObjInput = new InputDefinition(picked);
                ObjectList.Add(ObjInput);
            }
            // When Area is also 1 these points end up at index 2, otherwise at index 1.
            if (data.CoordSys == 2) 
            {
                picked = Picker.PickPoints(Picker.PickPointEnum.PICK_TWO_POINTS);
                ObjInput = new InputDefinition(picked);
                ObjectList.Add(ObjInput);
            }
           
            return ObjectList;
        }

        public override bool Run(List<InputDefinition> Input)
        {
            // Saved so that both exit paths can put the user's work plane back.
            TransformationPlane TempTransformationPlane = (myModel.GetWorkPlaneHandler().GetCurrentTransformationPlane());
            ContourPlate cp = new ContourPlate();
            try
            {
               
               
                CoordinateSystem GlobalCoordinate = new CoordinateSystem();
                // Starting from global makes the temporary plate and the mid-height origin of the
                // global option be worked out in global coordinates.
                myModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(GlobalCoordinate));
                Identifier id = (Identifier)(Input[0]).GetInput();
                   // cp_picked stays bound to the picked part and becomes the father of every
                   // rebar group; cp_temp starts on the same part but may be re-pointed to the
                   // temporary plate.
                   ContourPlate cp_picked = new ContourPlate();
                 cp_picked.Identifier = id;
                 cp_picked.Select();
                 ContourPlate cp_temp = new ContourPlate();
                 cp_temp.Identifier = id;
                 cp_temp.Select();
                 double cp_thickness = 0;
                 // The PROFILE.HEIGHT report value is taken as the plate thickness, both for the
                 // temporary plate's profile and to lower the two-point origin.
                 cp_temp.GetReportProperty("PROFILE.HEIGHT", ref cp_thickness);
                ModelObjectEnumerator BooleanParts;

                if (data.Area == 1)
                {
                  
                    ArrayList picked;
                    // If the polygon entry is missing, the localized prompt is raised as an
                    // exception and handled by the catch below.
                    if (Input.Count < 2)
                    {
                        String text = Localization.GetText("albl_Pick_polygon_points_after_click_Apply_button");
                        throw new System.Exception(text);
                    }
                    
                    picked = (ArrayList)(Input[1]).GetInput();
                    
                    for (int i = 0; i < picked.Count; i++)
                        cp.AddContourPoint(new ContourPoint((Point)picked[i], null));
                     // The temporary plate takes the picked part's thickness (200 gives profile
                     // PLT200) and its depth position, so its solid lies at the part's level.
                     cp.Profile.ProfileString = "PLT" + cp_thickness.ToString() ;
                     cp.Position.Depth = cp_temp.Position.Depth;
                     cp.Insert();
                     // From here on cp_temp is the temporary plate, so the booleans, coordinate
                     // system and solid below all come from it.
                     cp_temp.Identifier = new Identifier(cp.Identifier.ID);
                     cp_temp.Select();
                }
                // With a polygon, each cut of the picked part is inserted again with cp_temp as its
                // father. This lets openings split the row intersections. By the part perimeter,
                // cp_temp is the part itself and already has its cuts.
                BooleanParts = cp_picked.GetBooleans();
                if (data.Area == 1)
                foreach (Tekla.Structures.Model.Boolean boolean in BooleanParts)
                {
                    // Each cut is re-fathered to the temporary plate and inserted as a new object;
                    // Modify then updates the plate so its solid reflects the cut.
                    boolean.Father = cp_temp;
                    boolean.Insert();
                    cp_temp.Modify();
                }
                // With the part system, rows follow the plate's own X and Y axes.
                if (data.CoordSys == 0)
                {
                   
                    CoordinateSystem LocalCoordinate = cp_temp.GetCoordinateSystem();
                    myModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(LocalCoordinate));
                }
                else if (data.CoordSys == 1)
                {
                    
                    // The axes stay global and only the origin moves to the solid's mid-height. A
                    // solid from Z 0 to 200 gives an origin at Z 100, so minP.Z below becomes
                    // -100.
                    Point Origin = new Point(0, 0, (cp_temp.GetSolid().MaximumPoint.Z + cp_temp.GetSolid().MinimumPoint.Z)/2);
                    Vector X_Vector = new Vector(1, 0, 0);
                    Vector Y_Vector = new Vector(0, 1, 0);
                    CoordinateSystem Coordinate1 = new CoordinateSystem(Origin, X_Vector, Y_Vector);
                    myModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(Coordinate1));
                   
                }
                else if (data.CoordSys == 2) 
                {

                    ArrayList picked = null;
                    String text2 = Localization.GetText("albl_Pick_two_points_to_define_X_direction_after_click_Apply_button");
                    if (data.Area == 1)
                    {
                        // The position follows the order of the picks in DefineInput.
                        if (Input.Count < 3) { throw new System.Exception(text2); }
                        
                        picked = (ArrayList)(Input[2]).GetInput();
                    }
                    else {
                        if (Input.Count < 2) { throw new System.Exception(text2); } 
                        picked = (ArrayList)(Input[1]).GetInput();
                    }
                      
                    Point p_1 = (Point)picked[0];
                    Point p_2 = (Point)picked[1];
                    // X runs from p_1 to p_2, and Y is global Z crossed with X, so Y is horizontal
                    // and square to the picked direction. The origin is p_1 lowered by half the
                    // plate thickness.
                    Vector Vector_x = new Vector(p_2.X - p_1.X, p_2.Y - p_1.Y, p_2.Z - p_1.Z);
                    Vector Vector_z = new Vector(0, 0, 1);
                    Vector Vector_y = Vector_z.Cross(Vector_x);
                    CoordinateSystem Coordinate2 = new CoordinateSystem(new Point(p_1.X, p_1.Y, p_1.Z - cp_thickness/2), Vector_x, Vector_y);
                    myModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(Coordinate2));
                }
                // The solid is taken after the work plane change, so the minimum and maximum
                // points bound it along the chosen axes; rows run along X and are spaced along Y.
                Solid cpSolid = cp_temp.GetSolid();
                Point minP = cpSolid.MinimumPoint;
                Point maxP = cpSolid.MaximumPoint;
                double rows_width = Math.Abs(maxP.Y - minP.Y) - (data.offset1 * 2);
                int count = 0;
                // A row goes at offset1 and at every L1 after it that still fits. For example, 5000
                // wide with offset1 500 leaves 4000; with L1 1000 that gives 5 rows, and 4200 wide
                // leaves 3200, which gives 4.
                count = (int)((rows_width + 0.001) / data.L1) + 1;

                for (int i = 0; i < count; i++)
                {
                    // Each row line sits offset3 plus half the bar size above the solid's bottom
                    // and reaches 100 past both X extents so it spans the whole solid. With
                    // rebarSize 12 and offset3 50 it lies 56 above the bottom.
                    Point ls = new Point(minP.X - 100, minP.Y + data.offset1 + i * data.L1, minP.Z + Convert.ToDouble(data.rebarSize) / 2 + data.offset3);
                    Point le = new Point(maxP.X + 100, minP.Y + data.offset1 + i * data.L1, minP.Z + Convert.ToDouble(data.rebarSize) / 2 + data.offset3);
                    LineSegment lines = new LineSegment(ls, le);
                    ArrayList Intersections = new ArrayList();
                    // The returned points are where the row line crosses the solid's faces, so
                    // openings add extra points.
                    ArrayList lines2 = cpSolid.Intersect(lines);
                    System.Collections.IEnumerator myEnumerator = lines2.GetEnumerator();
                    while (myEnumerator.MoveNext())
                    {
                        Point Intersection = (myEnumerator.Current) as Point;
                        Intersections.Add(Intersection);

                    }
                    // A row that misses the solid is skipped, and the later rows still go on.
                    if (Intersections.Count < 2)
                    { continue; }
                    // Points are taken two at a time as the start and end of one stretch inside
                    // the solid; integer division drops an unpaired last point, so 5 points give 2
                    // stretches.
                    double num_length = Intersections.Count / 2;
                    for (int j = 0; j < num_length; j++)
                    {
                        Point Intersection = (Point)Intersections[2 * j];
                        Point Intersection2 = (Point)Intersections[2 * j + 1];
                        double line_length = Math.Abs(Intersection2.X - Intersection.X);
                        // A stretch gets bars only if it is longer than offset2 plus dimC; with
                        // the defaults 500 and 160, a stretch of 660 or less is skipped.
                        double remian_length = line_length - data.offset2 - data.dimC;

                        if (remian_length > 0)
                        {
                            Polygon polygon1 = new Polygon();

                            // The shape is a foot of length dimC back along X, a rise of dimB, a
                            // top span of dimA across Y centred on the row, a drop, and a foot of
                            // dimC forward along X. With dimA 150 and dimC 160, the top spans Y
                            // ±75 and the feet end 160 either side of offset2.
                            polygon1.Points.Add(new Point(Intersection.X + data.offset2 - data.dimC, Intersection.Y + data.dimA / 2, Intersection.Z));
                            polygon1.Points.Add(new Point(Intersection.X + data.offset2, Intersection.Y + data.dimA / 2, Intersection.Z));
                            polygon1.Points.Add(new Point(Intersection.X + data.offset2, Intersection.Y + data.dimA / 2, Intersection.Z + data.dimB));
                            polygon1.Points.Add(new Point(Intersection.X + data.offset2, Intersection.Y - data.dimA / 2, Intersection.Z + data.dimB));
                            polygon1.Points.Add(new Point(Intersection.X + data.offset2, Intersection.Y - data.dimA / 2, Intersection.Z));
                            polygon1.Points.Add(new Point(Intersection.X + data.offset2 + data.dimC, Intersection.Y - data.dimA / 2, Intersection.Z));
                            RebarGroup r2 = new RebarGroup();
                            r2.Polygons.Add(polygon1);
                            // The group runs along X from the first shape point to offset2 before
                            // the stretch end, so copies of the shape repeat along the row.
                            r2.StartPoint = new Point(Intersection.X + data.offset2 - data.dimC, Intersection.Y + data.dimA / 2, Intersection.Z);
                            r2.EndPoint = new Point(Intersection2.X - data.offset2, Intersection.Y + data.dimA / 2, Intersection.Z);
                            // The father is the picked part, not the temporary plate that is
                            // deleted at the end.
                            r2.Father = cp_picked;
                            r2.RadiusValues.Add(data.rebarRadius);
                            // Spacing is exactly L2, and any leftover length falls at the end of
                            // the group.
                            r2.SpacingType = BaseRebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACE_FLEX_AT_END;
                            r2.Spacings.Add(data.L2);
                            // The last bar is kept only when remian_length divides by L2 with no
                            // remainder: 3000 with L2 1500 keeps it, and 3100 excludes it.
                            if (remian_length % data.L2 == 0)
                                r2.ExcludeType = BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_NONE;
                            else
                                r2.ExcludeType = BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_LAST;
                            r2.Name = "RebarGroup";
                            r2.Class = 7;
                            r2.Size = data.rebarSize;
                            r2.NumberingSeries.StartNumber = 0;
                            r2.NumberingSeries.Prefix = "Group";
                            r2.Grade = data.rebarGrade;
                            r2.StartHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                            r2.EndHook.Shape = RebarHookData.RebarHookShapeEnum.NO_HOOK;
                            r2.OnPlaneOffsets.Add(0.0);
                            r2.OnPlaneOffsets.Add(0.0);
                            r2.OnPlaneOffsets.Add(0.0);
                            r2.StartPointOffsetType = Tekla.Structures.Model.Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_LEG_LENGTH;

                            r2.StartPointOffsetValue = 0;

                            r2.EndPointOffsetType = Tekla.Structures.Model.Reinforcement.RebarOffsetTypeEnum.OFFSET_TYPE_LEG_LENGTH;

                            r2.EndPointOffsetValue = 0;

                            r2.FromPlaneOffset = 0;

                            r2.Insert();

                        }

                    }
                }
                // The temporary plate is removed before the work plane is restored and the changes
                // are committed.
                cp.Delete();
                myModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(TempTransformationPlane);
                myModel.CommitChanges();
                return true;
            }
            catch (Exception ex)
            {
                // A failed run removes the temporary plate, restores the work plane and shows why.
                cp.Delete();
                myModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(TempTransformationPlane);
                // The message is either the localized pick prompt raised above or the text of any
                // other error during the run.
                Operation.DisplayPrompt(ex.Message);
            }
            // Reached only after an exception, so the run is reported as failed.
            return false;
        }

       
    }
}
