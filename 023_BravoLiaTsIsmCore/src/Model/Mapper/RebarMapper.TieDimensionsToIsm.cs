/*
 * Converts the geometry of Tekla perpendicular rebar (ties and straight cross bars) into ISM axis
 * vectors and dimensions, and maps between Tekla bean types and ISM rebar interfaces. Each shape
 * reader splits the bar into straight segments and takes the equivalent layout path direction. It
 * derives the ISM axes from one segment crossed with that path, and reads lengths from chosen
 * segments. The shadow lookup goes the other way, rebuilding Tekla vectors from a previously
 * imported ISM rebar found through the GUID map. A final dispatcher picks the longitudinal group
 * builder that matches an ISM parallel rebar's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using BravoLia.TsIsmCore.Util;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore;
using BravoLia.TsIsmCore.Model.Bean;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public partial class RebarMapper
    {
        /// <summary>
        /// Fills the axes and length for a straight perpendicular bar from its first segment only;
        /// returns false and leaves the ref arguments untouched when the bar yields no segments.
        /// </summary>
        private static bool GetPerpendicularStraightRebarAxisAndLength(PerpendicularRebarBean perpendicularRebarBean,
            ref IIsmPoint3D taxis, ref IIsmPoint3D saxis, ref double length)
        {
            List<LineSegment> segment = RebarUtils.GetPerpendicularRebarSegments(perpendicularRebarBean.Rebar);
            LineSegment equaLayoutPath = RebarUtils.GetEquivalentLayoutPathForPerpendicularRebar(perpendicularRebarBean);
            Vector pathDir = new Vector(equaLayoutPath.GetDirectionVector());
            if (segment.Count < 1)
            {
                return false;
            }
            // The segment runs from Point2 towards Point1, so the returned taxis points that way;
            // saxis is perpendicular to both the bar and the layout path, e.g. segment along
            // (1,0,0) and path (0,0,1) give taxis (1,0,0) and saxis (1,0,0)×(0,0,1) = (0,-1,0).
            Vector temSaxis = new Vector(segment[0].Point1 - segment[0].Point2);
            Vector temTaxis = temSaxis.Cross(pathDir);
            taxis = PointMapper.TsToIsm(temSaxis.GetNormal(), 1);
            saxis = PointMapper.TsToIsm(temTaxis.GetNormal(), 1);
            // The Tekla distance between the segment end points is converted to ISM units before
            // it is returned.
            length = ValueFromTsToISM(Distance.PointToPoint(segment[0].Point1, segment[0].Point2));
            return true;
        }

        /// <summary>
        /// Reads a lapped-top rectangle tie, which needs at least three segments; unlike the plain
        /// rectangle it skips segment 0 and measures from segments 1 and 2.
        /// </summary>
        private static bool GetLappedTopRectangleTieRebarAxisAndDimensions(PerpendicularRebarBean perpendicularRebarBean, 
            ref IIsmPoint3D taxis, ref IIsmPoint3D saxis, ref double width, ref double depth)
        {
            List<LineSegment> segment = RebarUtils.GetPerpendicularRebarSegments(perpendicularRebarBean.Rebar);
            LineSegment equaLayoutPath = RebarUtils.GetEquivalentLayoutPathForPerpendicularRebar(perpendicularRebarBean);
            Vector pathDir = new Vector(equaLayoutPath.GetDirectionVector());
            if (segment.Count < 3)
            {
                return false;
            }
            Vector temSaxis = segment[1].GetDirectionVector();
            Vector temTaxis = temSaxis.Cross(pathDir);
            // The segment direction is reversed before export, while saxis is still built from the
            // unreversed direction, so flipping the sign would not change saxis.
            taxis = PointMapper.TsToIsm(temSaxis.GetNormal() * -1, 1);
            saxis = PointMapper.TsToIsm(temTaxis.GetNormal(), 1);
            // Depth comes from segment 1 and width from segment 2, so the result depends on the
            // segment order returned for the tie.
            depth = ValueFromTsToISM(Distance.PointToPoint(segment[1].Point1, segment[1].Point2));
            width = ValueFromTsToISM(Distance.PointToPoint(segment[2].Point1, segment[2].Point2));
            return true;
        }

        /// <summary>
        /// An open U tie is measured exactly like a closed rectangle tie, from its first two
        /// segments.
        /// </summary>
        private static bool GetOpenUTieRebarAxisAndDimensions(PerpendicularRebarBean perpendicularRebarBean,
            ref IIsmPoint3D taxis, ref IIsmPoint3D saxis, ref double width, ref double depth)
        {
            return GetRectangleTieRebarAxisAndDimensions(perpendicularRebarBean, ref taxis, ref saxis, ref width, ref depth);
        }

        /// <summary>
        /// Needs at least three segments, though only segments 0 and 1 are read. For segment 0
        /// along (1,0,0) and a layout path along (0,0,1), taxis becomes (-1,0,0) and saxis
        /// (0,-1,0).
        /// </summary>
        private static bool GetRectangleTieRebarAxisAndDimensions(PerpendicularRebarBean perpendicularRebarBean,
            ref IIsmPoint3D taxis, ref IIsmPoint3D saxis, ref double width, ref double depth)
        {
            List<LineSegment> segment = RebarUtils.GetPerpendicularRebarSegments(perpendicularRebarBean.Rebar);
            LineSegment equaLayoutPath = RebarUtils.GetEquivalentLayoutPathForPerpendicularRebar(perpendicularRebarBean);
            Vector pathDir = new Vector(equaLayoutPath.GetDirectionVector());
            if (segment.Count < 3)
            {
                return false;
            }
            Vector temSaxis = segment[0].GetDirectionVector();
            Vector temTaxis = temSaxis.Cross(pathDir);
            taxis = PointMapper.TsToIsm(temSaxis.GetNormal() * -1, 1);
            saxis = PointMapper.TsToIsm(temTaxis.GetNormal(), 1);
            // Depth is the length of the first leg and width the length of the adjacent leg.
            depth = ValueFromTsToISM(Distance.PointToPoint(segment[0].Point1, segment[0].Point2));
            width = ValueFromTsToISM(Distance.PointToPoint(segment[1].Point1, segment[1].Point2));
            return true;
        }

        /// <summary>
        /// Recovers R, S and T axis vectors from the ISM rebar this Tekla bar was imported from, if
        /// one is recorded; all three outputs are null when no match is found.
        /// </summary>
        private static void GetPerpendicularRebarTaxisSaxisFromShadowSample(IIsmModel ismModel, Reinforcement rebar,
            ref Vector raxis, ref Vector saxis, ref Vector taxis)
        {
            // Outputs are cleared first so callers can test for null instead of relying on what
            // they passed in.
            taxis = null;
            saxis = null;
            raxis = null;
            string rebarGuid = rebar.Identifier.GUID.ToString();
            List<string> shadowrebar = GuidMapper.GetIsmRebarGuidByTeklaGuid(rebarGuid);
            if (ismModel.ShadowModel != null && shadowrebar != null && shadowrebar.Count > 0)
            {
                // Only the first mapped ISM GUID is used, cut at the first "_T" to get the ISM
                // rebar Id.
                string ismGuid = shadowrebar[0].Substring(0, shadowrebar[0].IndexOf("_T"));

                IIsmPerpendicularRebar currentRebar = null;

                IList<IIsmCustomPerpendicularRebar> customPerpendicularRebars = ismModel.ShadowModel.GetCustomPerpendicularRebars();
                IList<IIsmRectangleTieRebar> rectangleTieRebars = ismModel.ShadowModel.GetRectangleTieRebars();
                IList<IIsmOpenUTieRebar> openUTieRebars = ismModel.ShadowModel.GetOpenUTieRebars();
                IList<IIsmLappedTopRectangleTieRebar> lappedTopRectangleTieRebars = ismModel.ShadowModel.GetLappedTopRectangleTieRebars();
                IList<IIsmDiamondTieRebar> diamondTieRebars = ismModel.ShadowModel.GetDiamondTieRebars();
                IList<IIsmCircleTieRebar> circleTieRebars = ismModel.ShadowModel.GetCircleTieRebars();
                IList<IIsmSpiralTieRebar> spiralTieRebars = ismModel.ShadowModel.GetSpiralTieRebars();

                // Every tie collection is searched; if the Id appeared in more than one, the
                // if-chain below sets the precedence: custom, rectangle, open U, lapped top,
                // diamond, circle, then spiral.
                IIsmCustomPerpendicularRebar customPerpendicularRebar = customPerpendicularRebars.Where(o => o.Id == ismGuid).FirstOrDefault();
                IIsmRectangleTieRebar rectangleTieRebar = rectangleTieRebars.Where(o => o.Id == ismGuid).FirstOrDefault();
                IIsmOpenUTieRebar openUTieRebar = openUTieRebars.Where(o => o.Id == ismGuid).FirstOrDefault();
                IIsmLappedTopRectangleTieRebar lappedTopRectangleTieRebar = lappedTopRectangleTieRebars.Where(o => o.Id == ismGuid).FirstOrDefault();
                IIsmDiamondTieRebar diamondTieRebar = diamondTieRebars.Where(o => o.Id == ismGuid).FirstOrDefault();
                IIsmCircleTieRebar circleTieRebar = circleTieRebars.Where(o => o.Id == ismGuid).FirstOrDefault();
                IIsmSpiralTieRebar spiralTieRebar = spiralTieRebars.Where(o => o.Id == ismGuid).FirstOrDefault();

                if (customPerpendicularRebar != null)
                {
                    currentRebar = customPerpendicularRebar;
                }
                else if (rectangleTieRebar != null)
                {
                    currentRebar = rectangleTieRebar;
                }
                else if (openUTieRebar != null)
                {
                    currentRebar = openUTieRebar;
                }
                else if (lappedTopRectangleTieRebar != null)
                {
                    currentRebar = lappedTopRectangleTieRebar;
                }
                else if (diamondTieRebar != null)
                {
                    currentRebar = diamondTieRebar;
                }
                else if (circleTieRebar != null)
                {
                    currentRebar = circleTieRebar;
                }
                else if (spiralTieRebar != null)
                {
                    currentRebar = spiralTieRebar;
                }

                if (currentRebar != null)
                {        
                    // ISM vectors are converted to Tekla coordinates, and the R axis is completed
                    // as S × T so the three axes form one frame.
                    taxis = new Vector(PointMapper.IsmToTs(currentRebar.TAxis, 1));
                    saxis = new Vector(PointMapper.IsmToTs(currentRebar.SAxis, 1));
                    raxis = saxis.Cross(taxis);
                }
            }
        }

        /// <summary>
        /// Returns true only when the Tekla bean subtype and the ISM interface describe the same
        /// tie shape, across eight shape pairs; any other combination, including either argument
        /// being null, gives false.
        /// </summary>
        private static bool IsPerpendicularRebarBenaCompatibleWithIsmPerpendicularRebar(PerpendicularRebarBean perpendicularRebar, IIsmPerpendicularRebar ismRebar)
        {
            if (perpendicularRebar is PerpendicularCircleBean && ismRebar is IIsmCircleTieRebar)
            {
                return true;
            }
            if (perpendicularRebar is PerpendicularCustomBean && ismRebar is IIsmCustomPerpendicularRebar)
            {
                return true;
            }
            if (perpendicularRebar is PerpendicularDiamondBean && ismRebar is IIsmDiamondTieRebar)
            {
                return true;
            }
            if (perpendicularRebar is PerpendicularLappedTopRectangleBean && ismRebar is IIsmLappedTopRectangleTieRebar)
            {
                return true;
            }
            if (perpendicularRebar is PerpendicularOpenUBean && ismRebar is IIsmOpenUTieRebar)
            {
                return true;
            }
            if (perpendicularRebar is PerpendicularRectangleBean && ismRebar is IIsmRectangleTieRebar)
            {
                return true;
            }
            if (perpendicularRebar is PerpendicularSpiralBean && ismRebar is IIsmSpiralTieRebar)
            {
                return true;
            }
            if (perpendicularRebar is PerpendicularStraightRebarBean && ismRebar is IIsmStraightPerpendicularRebar)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Picks the builder for a longitudinal group by the ISM object's runtime type and returns
        /// its result. The first matching interface in this chain wins. Returns null when the
        /// object matches none of the six listed types.
        /// </summary>
        private static LongitudinalRebarBean CreateRebarGroupFromIsmRebar(Tekla.Structures.Model.Model tsModel, 
            ModelObject father, IIsmParallelRebar ismObj)
        {
            LongitudinalRebarBean instanceOfLongitudinalRebar = null;
           
            if (ismObj is IIsmRectangleParallelRebar)
            {
                instanceOfLongitudinalRebar = CreateRectangleRebarGroupFromIsmRebar(tsModel, father, ismObj as IIsmRectangleParallelRebar);
            }
            else if (ismObj is IIsmGridParallelRebar)
            {
                instanceOfLongitudinalRebar = CreateGridRebarGroupFromIsmRebar(tsModel, father, ismObj as IIsmGridParallelRebar);

            }
            else if (ismObj is IIsmLayerParallelRebar)
            {
                instanceOfLongitudinalRebar = CreateLayerRebarGroupFromIsmRebar(tsModel, father, ismObj as IIsmLayerParallelRebar);
            }
            else if (ismObj is IIsmCircleParallelRebar)
            {
                instanceOfLongitudinalRebar = CreateCircleRebarGroupFromIsmRebar(tsModel, father, ismObj as IIsmCircleParallelRebar);
            }
            else if (ismObj is IIsmCustomParallelRebar)
            {
                instanceOfLongitudinalRebar = CreateCustomRebarGroupFromIsmRebar(tsModel, father, ismObj as IIsmCustomParallelRebar);
            }
            else if (ismObj is IIsmSingleRebar)
            {
                instanceOfLongitudinalRebar = CreateSingleRebarFromIsmRebar(tsModel, father, ismObj as IIsmSingleRebar);
            }

            return instanceOfLongitudinalRebar;

        } 
        
    }
}
