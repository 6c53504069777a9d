/*
 * Turns two polybeams into the input of a component. GenerateTrianglePlates looks both objects up
 * in the shared Model and gets their contour points. CreateComponent then merges those points into
 * one polygon, inserts the component with the attribute file named in Data, and overwrites its
 * attributes from Data. Data and Model are static and must be set, as the plugin constructor does,
 * before any method here runs. A failed lookup is added to Utility.MessageList rather than thrown.
 */
namespace SurfaceGenerationBetweenPolybeam
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Tekla.Structures;
    using Tekla.Structures.Model;
    using Tekla.Structures.Geometry3d;

    public partial class TrianglesGenerationTools
    {
        #region Internal constant
        private const int TrianglePlateComponentNumber = 80000019;
        #endregion 

        #region Public Methods
        public static TrianglesGenerationPlugin.TrianglesGenerationData Data { get; set; }
        public static Model Model { get; set; }
        public static double AngularEpsilon = Math.PI / 180.0;
        /// <summary>
        /// These are the values stored in Data.offsetType. GetOffsetType translates them into the
        /// component's position_in_depth10 code.
        /// </summary>
        public enum OffsetType
        {
            Standard = 0,
            Middle,
            Front,
            Behind
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Both identifiers are checked before returning, so one report can list two invalid picks.
        /// A missing object, or one that is not a PolyBeam, counts as invalid and yields false.
        /// </summary>
        public static bool GenerateTrianglePlates(Identifier mainPartIdentifier, Identifier secondPartIdentifier)
        {
            PolyBeam mainPart = GetModelObject(mainPartIdentifier) as PolyBeam;
            PolyBeam secondPart = GetModelObject(secondPartIdentifier) as PolyBeam;
            bool verification = true;
            if (mainPart == null)
            {
                string message = LocalizationTools.Localization.GetText("albl_The_first_selected_polybeam_is_not_valid");
                Utility.MessageList.Add(message);
                verification = false;
            }
            if (secondPart == null)
            {
                string message = LocalizationTools.Localization.GetText("albl_The_second_selected_polybeam_is_not_valid");
                Utility.MessageList.Add(message);
                verification = false;
            }
            if (verification == false)
            {
                return false;
            }
            List<Point> mainPolybeamPoints = GetContourPoints(mainPart);
            List<Point> secondPolybeamPoints = GetContourPoints(secondPart);
            return CreateComponent(mainPolybeamPoints, secondPolybeamPoints);
        }
        #endregion
    
        #region Private Methods
        /// <summary>
        /// Attributes from Data are set only after Insert succeeds, so they replace the values just
        /// loaded from the attribute file. If Insert fails, Modify is not attempted and false is
        /// returned.
        /// </summary>
        private static bool CreateComponent(List<Point> firstList, List<Point> secondList)
        {
            Polygon part = GetPoints(firstList, secondList);
            ComponentInput input = new ComponentInput();
            input.AddInputPolygon(part);
            Component component = new Component()
            {
                Name = string.Empty,
                Number = TrianglePlateComponentNumber
            };
            component.SetComponentInput(input);
            component.LoadAttributesFromFile(Data.attributeFile);
            bool result = component.Insert();
            if (result)
            {
                ModifyComponent(ref component);
                result = component.Modify();
            }
            return result;
        }

        /// <summary>
        /// Values are written as stored in Data, except position_in_depth10, which goes through
        /// GetOffsetType.
        /// </summary>
        private static void ModifyComponent(ref Component component)
        {
            component.SetAttribute("create_pl_pr", 0);
            component.SetAttribute("number_pts", Data.numberExtraPoints);
            component.SetAttribute("meth_calc_extra_pts", Data.methodExtraPoints);
            component.SetAttribute("smoothn_spline", Data.smoothnessSpline);
            component.SetAttribute("coplane_distance", Data.coplanarDistance);
            component.SetAttribute("plate_thickness", Data.profile);
            component.SetAttribute("prefix_pos10", Data.partPrefix);
            component.SetAttribute("startno_pos10", Data.partNo);
            component.SetAttribute("prefix_pos20", Data.assemblyPrefix);
            component.SetAttribute("startno_pos20", Data.assemblyNo);
            component.SetAttribute("mat10", Data.material);
            component.SetAttribute("partname10", Data.name);
            component.SetAttribute("partgroup10", Data.classPart);
            component.SetAttribute("pl_offset", Data.offsetValue);
            component.SetAttribute("join_type", Data.joinPlates);
            component.SetAttribute("position_in_depth10", GetOffsetType());
        }

        /// <summary>
        /// Interleaves the two lists point by point and then appends the leftover points of the
        /// longer list. First A0,A1,A2 with second B0,B1 gives A0,B0,A1,B1,A2. First A0,A1 with
        /// second B0,B1,B2 gives A0,B0,A1,B1,B2. Empty lists add nothing.
        /// </summary>
        private static Polygon GetPoints(List<Point> firstList, List<Point> secondList)
        {
            ArrayList polygonList = new ArrayList();
            int index;
            for (index = 0; index < firstList.Count; index++)
            {
                polygonList.Add(firstList[index]);
                // Once the second list runs out, the remaining first-list points are added one
                // after another.
                if (index < secondList.Count)
                {
                    polygonList.Add(secondList[index]);
                }
            }
            if (firstList.Count < secondList.Count)
            {
                for (index = firstList.Count; index < secondList.Count; index++)
                {
                    polygonList.Add(secondList[index]);
                }
            }
            return new Polygon()
            {
                Points = polygonList
            };
        }

        private static ModelObject GetModelObject(Identifier identifier)
        {
            return Model.SelectModelObject(identifier);
        }

        /// <summary>
        /// Maps Middle, Front and Behind (1, 2, 3) to 0, 1 and 2. Standard and any value outside
        /// the enum return int.MinValue. For example, offsetType 2 is Front and gives 1.
        /// </summary>
        private static int GetOffsetType()
        {
            int componentOffset = int.MinValue;
            switch ((OffsetType)Data.offsetType)
            {
                case OffsetType.Middle:
                    componentOffset = 0;
                    break;
                case OffsetType.Front:
                    componentOffset = 1;
                    break;
                case OffsetType.Behind:
                    componentOffset = 2;
                    break;
                default:
                    break;
            }
            return componentOffset;
        }
        #endregion
    }
}
