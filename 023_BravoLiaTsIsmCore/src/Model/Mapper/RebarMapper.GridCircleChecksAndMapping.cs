/*
 * Validates whether groups of Tekla rebars fit ISM rebar patterns, and maps a member's
 * longitudinal Tekla rebars to rebar beans. The grid check compares spacing, bar count and
 * start-plane offset across groups. The circle check requires the same length, size and grade,
 * plus first points spaced equally on one circle. MapLongitudinalRebars resolves each Tekla
 * rebar's GUID through GuidMapper lookups in a fixed order and collects the linked ISM parallel
 * rebar GUIDs. It then builds beans for rebars without an ISM link, and for the linked ones
 * through CreateValidLongitudinalRebarBeanFromIsmRebars, using dictionaries filled from the ISM
 * shadow model.
 */
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Util;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Distance = Tekla.Structures.Geometry3d.Distance;
using Tekla.Structures.Model;
using TeklaPolygon = Tekla.Structures.Model.Polygon;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public partial class RebarMapper
    {
        /// <summary>
        /// Returns true only when every group in the grid has equal internal spacing and all groups
        /// share the same first spacing (within 0.0001), the same number of bars and exactly the
        /// same FromPlaneOffset. The first group seeds the three common values and later groups are
        /// compared against them. An empty Rebars list returns true.
        /// </summary>
        private static bool CheckGridEqualSpacings(GridRebarBean gridRebarBean)
        {
            // Null here means "not seeded yet"; each value is set from the first group and
            // compared for every later group.
            double? commonSpacing = null;
            int? commonNumberOfRebars = null;
            double? commonFromPlaneOffset = null;

            foreach (RebarGroup rebarGroup in gridRebarBean.Rebars)
            {
                if (!RebarUtils.HasEqualSpacing(rebarGroup))
                    return false;

                // Only the first spacing is compared between groups, once the group has passed the
                // equal-spacing test above.
                List<double> spacings = RebarUtils.GetRebarSpacings(rebarGroup);
                if (commonSpacing == null)
                    commonSpacing = spacings[0];
                else if (Math.Abs(spacings[0] - (double)commonSpacing) > 0.0001)
                    return false;

                if (commonNumberOfRebars == null)
                    commonNumberOfRebars = rebarGroup.GetNumberOfRebars();
                else if (commonNumberOfRebars != rebarGroup.GetNumberOfRebars())
                    return false;

                if (commonFromPlaneOffset == null)
                    commonFromPlaneOffset = rebarGroup.FromPlaneOffset;
                else if (rebarGroup.FromPlaneOffset != commonFromPlaneOffset)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts a circle bean only if it has at least one rebar, all rebars share the same
        /// length, size and grade, and their first points lie on one common circle at equal angular
        /// steps.
        /// </summary>
        private static bool CheckTeklaCircleRebar(CircleRebarBean circleRebarBean)
        {
            if (circleRebarBean.Rebars.Count == 0)
                return false;

            // CheckTeklaRebarCommonProperties returns true when it finds a mismatch, so its result
            // is negated here to mean agreement.
            bool hasCommonProperties = !CheckTeklaRebarCommonProperties(circleRebarBean.Rebars);
            if (!hasCommonProperties)
                return false;
            if (!CheckCircleCommonCenterAndAngles(circleRebarBean))
                return false;

            return true;
        }

        /// <summary>
        /// Takes the first polygon point of each rebar in list order and walks the consecutive
        /// triples. Each triple gives a circle center, which must coincide with the first triple's
        /// center. The two angles the triple spans about that center must be equal, and must match
        /// the first triple's angle within 0.00001. Example: four points at 0°, 90°, 180° and 270°
        /// on one circle give the same center for both triples and equal steps, so the check
        /// passes.
        /// </summary>
        private static bool CheckCircleCommonCenterAndAngles(CircleRebarBean circleRebarBean)
        {
            List<Point> points = new List<Point>();
            foreach (SingleRebar singleRebar in circleRebarBean.Rebars)
            {
                points.Add(singleRebar.Polygon.Points[0] as Point);
            }

            // One point can't define a center, so it is rejected; two points have no triple to
            // test and are accepted as they are.
            if (points.Count == 1)
                return false;
            if (points.Count == 2)
                return true;

            Point center = null;
            double? angle = null;
            // Runs Count - 2 times, once per consecutive triple (p1, p2, p3), so every point
            // except the ends takes part in up to three triples.
            for (int i = 0; i < points.Count - 2; i++)
            {
                Point p1 = points[i];
                Point p2 = points[i + 1];
                Point p3 = points[i + 2];
                Point currentCenter = GeometricUtils.GetCircleCenterFromNotAlignedPoints(p1, p2, p3);
                if (center == null)
                    center = currentCenter;
                else if (!GeometricUtils.ArePointsCoincident(currentCenter, center))
                        return false;

                // angle1 is the step from p1 to p2 and angle2 the step from p2 to p3, both
                // measured at this triple's own center.
                double angle1 = new Vector(p1 - currentCenter).GetAngleBetween(new Vector(p2 - currentCenter));
                double angle2 = new Vector(p2 - currentCenter).GetAngleBetween(new Vector(p3 - currentCenter));
                if (Math.Abs(angle1 - angle2) > 0.00001)
                    return false;

                if (angle == null)
                    angle = angle1;
                else if (Math.Abs(angle1 - angle.Value) > 0.00001)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Compares every group against the first one. The distance between the first and last
        /// point of its first polygon must match within 0.0001, and size and grade strings must be
        /// equal. Returns true as soon as any group differs, and false when all agree or there is
        /// only one group. Index 0 is read without a check, so the list and the first group's
        /// polygon list must not be empty.
        /// </summary>
        private static bool CheckTeklaRebarCommonProperties(List<RebarGroup> rebars)
        {
            // The straight distance between the last and first polygon point is used as the
            // comparison length; for a two-point straight bar this is its length.
            Point p0 = ((TeklaPolygon)rebars[0].Polygons[0]).Points[((TeklaPolygon)rebars[0].Polygons[0]).Points.Count - 1] as Point;
            Point p1 = ((TeklaPolygon)rebars[0].Polygons[0]).Points[0] as Point;
            double maxDistance = Distance.PointToPoint(p0, p1);
            String rebarSize = rebars[0].Size;
            String rebarGrade = rebars[0].Grade;
            bool failed = false;
            for (int i = 1; i < rebars.Count; i++)
            {
                Point p00 = ((TeklaPolygon)rebars[i].Polygons[0]).Points[((TeklaPolygon)rebars[i].Polygons[0]).Points.Count - 1] as Point;
                Point p11 = ((TeklaPolygon)rebars[i].Polygons[0]).Points[0] as Point;
                double distance = Distance.PointToPoint(p00, p11);
                String size1 = rebars[i].Size;
                String grade1 = rebars[i].Grade;
                // A single mismatch in length, size or grade stops the loop; later groups are not
                // examined.
                if (Math.Abs(maxDistance - distance) > 0.0001 || rebarSize.CompareTo(size1) != 0 || rebarGrade.CompareTo(grade1) != 0)
                {
                    failed = true;
                    break;
                }
            }
            return failed;
        }

        /// <summary>
        /// Same check as the group overload, reading each single rebar's own polygon; true again
        /// means a mismatch was found.
        /// </summary>
        private static bool CheckTeklaRebarCommonProperties(List<SingleRebar> rebars)
        {
            Point p0 = rebars[0].Polygon.Points[rebars[0].Polygon.Points.Count - 1] as Point;
            Point p1 = rebars[0].Polygon.Points[0] as Point;
            double maxDistance = Distance.PointToPoint(p0, p1);
            String rebarSize = rebars[0].Size;
            String rebarGrade = rebars[0].Grade;
            bool failed = false;
            for (int i = 1; i < rebars.Count; i++)
            {
                Point p00 = rebars[i].Polygon.Points[rebars[i].Polygon.Points.Count - 1] as Point;
                Point p11 = rebars[i].Polygon.Points[0] as Point;
                double distance = Distance.PointToPoint(p00, p11);
                String size1 = rebars[i].Size;
                String grade1 = rebars[i].Grade;
                if (Math.Abs(maxDistance - distance) > 0.0001 || rebarSize.CompareTo(size1) != 0 || rebarGrade.CompareTo(grade1) != 0)
                {
                    failed = true;
                    break;
                }
            }
            return failed;
        }

        /// <summary>
        /// Splits the member's longitudinal rebars into two sets: those linked through GuidMapper
        /// to an ISM parallel rebar, and those without a link. Unlinked rebars become layer, custom
        /// or single beans directly. Linked ones are passed, with the distinct ISM GUIDs and the
        /// shadow-model dictionaries, to CreateValidLongitudinalRebarBeanFromIsmRebars. In the
        /// returned list, beans for unlinked rebars come before beans built from ISM rebars.
        /// </summary>
        private static List<LongitudinalRebarBean> MapLongitudinalRebars(MemberBean member, Tekla.Structures.Model.Model teklaModel, IIsmModel ismModel)
        {
            //shadowModel contient les ingénierie pour tous les rebars issu de TS (ceux qui n'ont pas été créé dans ISM)
            Dictionary<String, IIsmRectangleParallelRebar> rectangleRebars = new Dictionary<String, IIsmRectangleParallelRebar>();
            Dictionary<String, IIsmGridParallelRebar> gridRebars = new Dictionary<String, IIsmGridParallelRebar>();
            Dictionary<String, IIsmLayerParallelRebar> layerRebars = new Dictionary<String, IIsmLayerParallelRebar>();
            Dictionary<String, IIsmCircleParallelRebar> circleRebars = new Dictionary<String, IIsmCircleParallelRebar>();
            Dictionary<String, IIsmCustomParallelRebar> customRebars = new Dictionary<String, IIsmCustomParallelRebar>();
            Dictionary<String, IIsmSingleRebar> singleRebars = new Dictionary<String, IIsmSingleRebar>();
            // Without a shadow model the six dictionaries stay empty but are still passed on
            // below.
            if (ismModel.ShadowModel != null)
            {

                RetrieveParallelRebars(ismModel.ShadowModel, ref rectangleRebars, ref gridRebars, ref layerRebars, ref circleRebars, ref customRebars, ref singleRebars);
            }

            //Pour chaque rebars TS, si on a ISM, on crée des barres de jeu paralleles associés à des barres TS, sinon on y associe les barres TS
            List<LongitudinalRebarBean> longitudinalRebars = new List<LongitudinalRebarBean>();

            //On attribue d'abord les parallelRebars ISM puis on traite les barres TS non liées à des barres ISM pour la partie mapping
            List<String> ismParallelRebarsGuids = new List<String>();

            List<String> allTeklaRebarsGuids = new List<string>();
            Dictionary<String, Reinforcement> mappedTeklaGuidsToModelRebars = new Dictionary<string, Reinforcement>();
            List<Reinforcement> teklaRebarsWithoutGuids = new List<Reinforcement>();
            foreach (Reinforcement rebar in member.LongitudinalRebars)
            {
                // The rebar's Tekla GUID is the key for every GuidMapper lookup that follows.
                String teklaGuid = teklaModel.GetGUIDByIdentifier(rebar.Identifier);
                allTeklaRebarsGuids.Add(teklaGuid);

                //On cherche si on a des barres dans les parallelRebars correspondants
                bool stillNotFound = false;
                // Lookups run in a fixed order: general parallel, rectangle, grid, circle, then
                // custom. The first one that returns a non-empty list wins, and only its first ISM
                // GUID is kept.
                List<String> parallelRebarsGuids = GuidMapper.GetIsmRebarGuidByTeklaGuid(teklaGuid);
                if (parallelRebarsGuids != null && parallelRebarsGuids.Count > 0)
                {
                    String parallelRebarGuid = parallelRebarsGuids[0];
                    // Several Tekla rebars can link to the same ISM rebar, so each ISM GUID is
                    // added only once.
                    if (!ismParallelRebarsGuids.Contains(parallelRebarGuid))
                        ismParallelRebarsGuids.Add(parallelRebarGuid);
                    // stillNotFound is set to true when a link is found; only rebars where it
                    // stays false go to the unlinked list.
                    stillNotFound = true;
                    mappedTeklaGuidsToModelRebars.Add(teklaGuid, rebar);
                }
                else
                {
                    parallelRebarsGuids = GuidMapper.GetIsmRectangleRebarGuidByTeklaGuid(teklaGuid);
                    if (parallelRebarsGuids != null && parallelRebarsGuids.Count > 0)
                    {
                        String parallelRebarGuid = parallelRebarsGuids[0];
                        if (!ismParallelRebarsGuids.Contains(parallelRebarGuid))
                            ismParallelRebarsGuids.Add(parallelRebarGuid);
                        stillNotFound = true;
                        mappedTeklaGuidsToModelRebars.Add(teklaGuid, rebar);
                    }
                    else
                    {
                        parallelRebarsGuids = GuidMapper.GetIsmGridRebarGuidByTeklaGuid(teklaGuid);
                        if (parallelRebarsGuids != null && parallelRebarsGuids.Count > 0)
                        {
                            String parallelRebarGuid = parallelRebarsGuids[0];
                            if (!ismParallelRebarsGuids.Contains(parallelRebarGuid))
                                ismParallelRebarsGuids.Add(parallelRebarGuid);
                            stillNotFound = true;
                            mappedTeklaGuidsToModelRebars.Add(teklaGuid, rebar);
                        }
                        else
                        {
                            parallelRebarsGuids = GuidMapper.GetIsmCircleRebarGuidByTeklaGuid(teklaGuid);
                            if (parallelRebarsGuids != null && parallelRebarsGuids.Count > 0)
                            {
                                String parallelRebarGuid = parallelRebarsGuids[0];
                                if (!ismParallelRebarsGuids.Contains(parallelRebarGuid))
                                    ismParallelRebarsGuids.Add(parallelRebarGuid);
                                stillNotFound = true;
                                mappedTeklaGuidsToModelRebars.Add(teklaGuid, rebar);
                            }
                            else
                            {
                                parallelRebarsGuids = GuidMapper.GetIsmCustomRebarGuidByTeklaGuid(teklaGuid);
                                if (parallelRebarsGuids != null && parallelRebarsGuids.Count > 0)
                                {
                                    String parallelRebarGuid = parallelRebarsGuids[0];
                                    if (!ismParallelRebarsGuids.Contains(parallelRebarGuid))
                                        ismParallelRebarsGuids.Add(parallelRebarGuid);
                                    stillNotFound = true;
                                    mappedTeklaGuidsToModelRebars.Add(teklaGuid, rebar);
                                }
                                else
                                {
                                    // A rebar that no lookup finds is logged at debug level and
                                    // then handled as unlinked below.
                                    Logger.Debug("Rebar : " + rebar.Identifier.ID.ToString() + " was not mapped");
                                }
                            }
                        }
                    }
                }
                if (!stillNotFound)
                    teklaRebarsWithoutGuids.Add(rebar);
            }

            //On traite les barres TS non associées à des barres ISM
            List<LongitudinalRebarBean> rebarsFromUnmappedIsmRebars = CreateLongitudinalRebarBeanFromUnmappedIsmRebars(member, teklaRebarsWithoutGuids);
            // Beans for unlinked rebars are added first.
            longitudinalRebars.AddRange(rebarsFromUnmappedIsmRebars);

            //Maintenant que l'on a associé les barres ISM à un groupe de barres TS, on parcours
            //les ParallelRebars des shadowModel pour récupérer tous les EsquisseRebars
            //En fonction de leur type, on instancie un ParallelRebarBean correspondant
            List<LongitudinalRebarBean> rebarsFromValidIsmRebars = CreateValidLongitudinalRebarBeanFromIsmRebars(member, ismParallelRebarsGuids, mappedTeklaGuidsToModelRebars, rectangleRebars, gridRebars, layerRebars, circleRebars, customRebars, singleRebars);
            longitudinalRebars.AddRange(rebarsFromValidIsmRebars);

            return longitudinalRebars;
        }

        /// <summary>
        /// Picks the bean type from the rebar's runtime type. An equally spaced RebarGroup becomes
        /// a LayerRebarBean, an unequally spaced one a CustomRebarBean, and a SingleRebar a
        /// SingleBarBean. Each bean gets the member's model part and null as its second argument.
        /// Any other Reinforcement type produces no bean, so the result can be shorter than the
        /// input.
        /// </summary>
        private static List<LongitudinalRebarBean> CreateLongitudinalRebarBeanFromUnmappedIsmRebars(MemberBean member, List<Reinforcement> unmappedRebar)
        {
            List<LongitudinalRebarBean> rebarsFromUnmappedIsmRebars = new List<LongitudinalRebarBean>();
            foreach (Reinforcement rebar in unmappedRebar)
            {
                if (rebar is RebarGroup)
                {
                    if (RebarUtils.HasEqualSpacing(rebar as RebarGroup))
                    {
                        LayerRebarBean layerRebarBean = new LayerRebarBean(member.ModelPart, null);
                        layerRebarBean.Rebars = rebar as RebarGroup;
                        rebarsFromUnmappedIsmRebars.Add(layerRebarBean);
                    }
                    else
                    {
                        CustomRebarBean customRebarBean = new CustomRebarBean(member.ModelPart, null);
                        customRebarBean.Rebars = rebar as RebarGroup;
                        rebarsFromUnmappedIsmRebars.Add(customRebarBean);
                    }
                }
                else if (rebar is SingleRebar)
                {
                    SingleBarBean singleBarBean = new SingleBarBean(member.ModelPart, null);
                    singleBarBean.Rebars = rebar as SingleRebar;
                    rebarsFromUnmappedIsmRebars.Add(singleBarBean);

                }
            }
            return rebarsFromUnmappedIsmRebars;
        }
    }
}
