/*
 * Reconciles the Tekla side of a custom rebar bean with its ISM counterpart, and checks whether
 * Tekla rebar groups can be read as a rectangle or grid layout. The update path compares which of
 * the two sides has a group and which has single bars, then deletes, inserts or modifies Tekla
 * objects to match. Each insert or delete is reflected in GuidMapper, keyed by the Tekla GUID
 * string and pointing to the ISM rebar id. Failed Tekla calls are logged through Logger instead of
 * stopping the run. The rectangle and grid checks run a fixed chain of geometric and property
 * predicates and return false at the first one that fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;
using Microsoft.Win32;
using Tekla.Structures.Model.UI;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Model;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public partial class RebarMapper
    {
        /// <summary>
        /// Makes fromTS match fromISM. Four independent flags pick the work: a group appearing only
        /// on the ISM side, single bars appearing only on the ISM side, a group on both sides, or
        /// single bars on both sides. The flags are all computed before any Tekla object is
        /// touched, and the four blocks then run in that order. If ISM has neither a group nor
        /// single bars, nothing is changed.
        /// </summary>
        private static void UpdateCustomBean(CustomRebarBean fromTS, CustomRebarBean fromISM)
        {
            // Set when Tekla has no group but ISM has one: the Tekla single bars are replaced by a
            // new group.
            bool rebarsModified = false;
            // Set when Tekla has no single bars but ISM has some: the Tekla group is replaced by
            // new single bars.
            bool singleRebarsModified = false;
            // Despite its name, this is set when both sides have a group, so the existing Tekla
            // group is updated in place.
            bool deletedRebarsModified = false;
            // Set when both sides have single bars, so they are matched index by index.
            bool deletedSingleRebarsModified = false;

            //si on ajoute/retire des rebars, alors on redefinit tout
            if (fromTS.Rebars == null)
            {
                if (fromISM.Rebars != null)
                {
                    rebarsModified = true;
                }
            }
            else
            {
                if (fromISM.Rebars != null)
                {
                    deletedRebarsModified = true;
                }
            }
            // A null list and an empty list are handled the same way on both sides.
            if (fromTS.SingleRebars == null || fromTS.SingleRebars.Count == 0)
            {
                if (fromISM.SingleRebars != null && fromISM.SingleRebars.Count > 0)
                {
                    singleRebarsModified = true;
                }
            }
            else
            {
                if (fromISM.SingleRebars != null && fromISM.SingleRebars.Count > 0)
                {
                    deletedSingleRebarsModified = true;
                }
            }

            // Switching from single bars to a group: every Tekla single bar goes first, then one
            // new group is built from the ISM group.
            if (rebarsModified)
            {
                //3) on efface de TS tout ce qui a ete defini par le rebar de Tekla
                if (fromTS.SingleRebars != null)
                {
                    foreach (SingleRebar tsSingleRebar in fromTS.SingleRebars)
                    {
                        if (!tsSingleRebar.Delete())
                        {
                            Logger.Error("cannot delete TS rebar " + ((Tekla.Structures.Model.Object)tsSingleRebar).Identifier.GUID);
                        }
                        // The GUID entry is removed even when Delete failed, so the mapping no
                        // longer points at that bar either way.
                        GuidMapper.RemoveRebarTeklaEntry(((Tekla.Structures.Model.Object)tsSingleRebar).Identifier.GUID.ToString());
                    }
                }

                //9) on cree et met a jour les rebars a partir de ISM
                fromTS.Rebars = new RebarGroup();
                // Every listed property is taken from the ISM-side group. The two ArrayLists are
                // rebuilt, so the Tekla group gets its own list objects. Polygons is assigned
                // directly.
                fromTS.Rebars.Class = fromISM.Rebars.Class;
                fromTS.Rebars.EndPointOffsetType = fromISM.Rebars.EndPointOffsetType;
                fromTS.Rebars.EndPointOffsetValue = fromISM.Rebars.EndPointOffsetValue;
                fromTS.Rebars.Father = fromISM.Rebars.Father;
                fromTS.Rebars.FromPlaneOffset = fromISM.Rebars.FromPlaneOffset;
                fromTS.Rebars.Grade = fromISM.Rebars.Grade;
                fromTS.Rebars.OnPlaneOffsets = new ArrayList(fromISM.Rebars.OnPlaneOffsets);
                fromTS.Rebars.Polygons = fromISM.Rebars.Polygons;
                fromTS.Rebars.RadiusValues = new ArrayList(fromISM.Rebars.RadiusValues);
                fromTS.Rebars.Size = fromISM.Rebars.Size;
                fromTS.Rebars.StartPointOffsetType = fromISM.Rebars.StartPointOffsetType;
                fromTS.Rebars.StartPointOffsetValue = fromISM.Rebars.StartPointOffsetValue;
                // The GUID-to-ISM mapping is recorded only when Insert succeeds. A failed insert
                // leaves fromTS.Rebars set to an object that is not in the model.
                if (fromTS.Rebars.Insert())
                {
                    GuidMapper.AddRebarMapping(((Tekla.Structures.Model.Object)fromTS.Rebars).Identifier.GUID.ToString(), fromISM.IsmRebar.Id);
                }
                else
                {
                    Logger.Error("cannot insert rebar for ISM rebar " + fromISM.IsmRebar.Id);
                }
            }
            // Switching from a group to single bars: the Tekla group, if any, is deleted and
            // unmapped, then one new Tekla bar is inserted per ISM single bar.
            if (singleRebarsModified)
            {
                //3) on efface de TS tout ce qui a ete defini par le rebar de Tekla
                if (fromTS.Rebars != null)
                {
                    if (!fromTS.Rebars.Delete())
                    {
                        Logger.Error("cannot delete TS rebar " + ((Tekla.Structures.Model.Object)fromTS.Rebars).Identifier.GUID);
                    }
                    GuidMapper.RemoveRebarTeklaEntry(((Tekla.Structures.Model.Object)fromTS.Rebars).Identifier.GUID.ToString());
                }

                //9) on cree et met a jour les rebars a partir de ISM
                foreach (SingleRebar ismSingleRebar in fromISM.SingleRebars)
                {
                    // A fresh SingleRebar is filled from the ISM bar rather than reusing the ISM
                    // object, so the ISM-side bean keeps its own instance.
                    SingleRebar tsSingleRebar = new SingleRebar();
                    tsSingleRebar.Class = ismSingleRebar.Class;
                    tsSingleRebar.EndPointOffsetType = ismSingleRebar.EndPointOffsetType;
                    tsSingleRebar.EndPointOffsetValue = ismSingleRebar.EndPointOffsetValue;
                    tsSingleRebar.Father = ismSingleRebar.Father;
                    tsSingleRebar.FromPlaneOffset = ismSingleRebar.FromPlaneOffset;
                    tsSingleRebar.Grade = ismSingleRebar.Grade;
                    tsSingleRebar.OnPlaneOffsets = new ArrayList(ismSingleRebar.OnPlaneOffsets);
                    tsSingleRebar.Polygon = ismSingleRebar.Polygon;
                    tsSingleRebar.RadiusValues = new ArrayList(ismSingleRebar.RadiusValues);
                    tsSingleRebar.Size = ismSingleRebar.Size;
                    tsSingleRebar.StartPointOffsetType = ismSingleRebar.StartPointOffsetType;
                    tsSingleRebar.StartPointOffsetValue = ismSingleRebar.StartPointOffsetValue;
                    if (tsSingleRebar.Insert())
                    {
                        // Every inserted single bar maps to the same ISM rebar id, so one ISM
                        // rebar can own several Tekla GUIDs.
                        GuidMapper.AddRebarMapping(((Tekla.Structures.Model.Object)tsSingleRebar).Identifier.GUID.ToString(), fromISM.IsmRebar.Id);
                    }
                    else
                    {
                        Logger.Error("cannot insert TS single rebar for ISM custom rebar " + fromISM.IsmRebar.Id);
                    }
                }
            }
            // Both sides have a group. The existing Tekla group keeps its identity and GUID, and
            // only its properties are overwritten and saved with Modify, so the mapping stays as
            // it is.
            if (deletedRebarsModified)
            {
                fromTS.Rebars.Class = fromISM.Rebars.Class;
                fromTS.Rebars.EndPointOffsetType = fromISM.Rebars.EndPointOffsetType;
                fromTS.Rebars.EndPointOffsetValue = fromISM.Rebars.EndPointOffsetValue;
                fromTS.Rebars.Father = fromISM.Rebars.Father;
                fromTS.Rebars.FromPlaneOffset = fromISM.Rebars.FromPlaneOffset;
                fromTS.Rebars.Grade = fromISM.Rebars.Grade;
                fromTS.Rebars.OnPlaneOffsets = new ArrayList(fromISM.Rebars.OnPlaneOffsets);
                fromTS.Rebars.Polygons = fromISM.Rebars.Polygons;
                fromTS.Rebars.RadiusValues = new ArrayList(fromISM.Rebars.RadiusValues);
                fromTS.Rebars.Size = fromISM.Rebars.Size;
                fromTS.Rebars.StartPointOffsetType = fromISM.Rebars.StartPointOffsetType;
                fromTS.Rebars.StartPointOffsetValue = fromISM.Rebars.StartPointOffsetValue;
                if (!fromTS.Rebars.Modify())
                {
                    Logger.Error("cannot modify rebar " + ((Tekla.Structures.Model.Object)fromTS.Rebars).Identifier.GUID);
                }
            }
            if (deletedSingleRebarsModified)
            {
                //9) on cree et met a jour les rebars a partir de ISM
                //9.1) in a first approach, add new rebars and remove useless ones
                int countTS = fromTS.SingleRebars.Count;
                // Bars are paired by position, not by any identifier. Example: with 3 Tekla bars
                // and 5 ISM bars, max is 5; indices 0 to 2 are modified and 3 to 4 are inserted.
                // With 5 Tekla bars and 2 ISM bars, indices 0 to 1 are modified and 2 to 4 are
                // deleted.
                int countISM = fromISM.SingleRebars.Count;
                int max = Math.Max(countTS, countISM);
                List<SingleRebar> barsToDelete = new List<SingleRebar>();
                for (int i = 0; i < max; i++)
                {
                    // Past the end of the Tekla list: the ISM bar has no partner, so a new Tekla
                    // bar is created and mapped.
                    if (i >= countTS)
                    {
                        SingleRebar ismSingleRebar = fromISM.SingleRebars[i];
                        SingleRebar tsSingleRebar = new SingleRebar();
                        tsSingleRebar.Class = ismSingleRebar.Class;
                        tsSingleRebar.EndPointOffsetType = ismSingleRebar.EndPointOffsetType;
                        tsSingleRebar.EndPointOffsetValue = ismSingleRebar.EndPointOffsetValue;
                        tsSingleRebar.Father = ismSingleRebar.Father;
                        tsSingleRebar.FromPlaneOffset = ismSingleRebar.FromPlaneOffset;
                        tsSingleRebar.Grade = ismSingleRebar.Grade;
                        tsSingleRebar.OnPlaneOffsets = new ArrayList(ismSingleRebar.OnPlaneOffsets);
                        tsSingleRebar.Polygon = ismSingleRebar.Polygon;
                        tsSingleRebar.RadiusValues = new ArrayList(ismSingleRebar.RadiusValues);
                        tsSingleRebar.Size = ismSingleRebar.Size;
                        tsSingleRebar.StartPointOffsetType = ismSingleRebar.StartPointOffsetType;
                        tsSingleRebar.StartPointOffsetValue = ismSingleRebar.StartPointOffsetValue;
                        if (tsSingleRebar.Insert())
                        {
                            GuidMapper.AddRebarMapping(((Tekla.Structures.Model.Object)tsSingleRebar).Identifier.GUID.ToString(), fromISM.IsmRebar.Id);
                        }
                        else
                        {
                            Logger.Error("cannot insert TS single rebar for ISM custom rebar " + fromISM.IsmRebar.Id);
                        }
                    }
                    else if (i >= countISM)
                    {
                        // Past the end of the ISM list: the surplus Tekla bar is only collected
                        // here and deleted after the loop.
                        barsToDelete.Add(fromTS.SingleRebars[i]);
                    }
                    else
                    {
                        // Both sides have a bar at this index: the Tekla bar is overwritten from
                        // the ISM bar and saved with Modify, keeping its GUID.
                        SingleRebar ismSingleRebar = fromISM.SingleRebars[i];
                        SingleRebar tsSingleRebar = fromTS.SingleRebars[i];
                        tsSingleRebar.Class = ismSingleRebar.Class;
                        tsSingleRebar.EndPointOffsetType = ismSingleRebar.EndPointOffsetType;
                        tsSingleRebar.EndPointOffsetValue = ismSingleRebar.EndPointOffsetValue;
                        tsSingleRebar.Father = ismSingleRebar.Father;
                        tsSingleRebar.FromPlaneOffset = ismSingleRebar.FromPlaneOffset;
                        tsSingleRebar.Grade = ismSingleRebar.Grade;
                        tsSingleRebar.OnPlaneOffsets = new ArrayList(ismSingleRebar.OnPlaneOffsets);
                        tsSingleRebar.Polygon = ismSingleRebar.Polygon;
                        tsSingleRebar.RadiusValues = new ArrayList(ismSingleRebar.RadiusValues);
                        tsSingleRebar.Size = ismSingleRebar.Size;
                        tsSingleRebar.StartPointOffsetType = ismSingleRebar.StartPointOffsetType;
                        tsSingleRebar.StartPointOffsetValue = ismSingleRebar.StartPointOffsetValue;
                        if (!tsSingleRebar.Modify())
                        {
                            Logger.Error("cannot modify TS single rebar " + ((Tekla.Structures.Model.Object)tsSingleRebar).Identifier.GUID);
                        }
                    }
                }
                // Surplus bars are deleted only after all inserts and modifies at lower indices
                // are done. Their GuidMapper entries are left as they are.
                foreach (SingleRebar barToDelete in barsToDelete)
                {
                    if (!barToDelete.Delete())
                    {
                        Logger.Error("cannot delete rebar " + ((Tekla.Structures.Model.Object)barToDelete).Identifier.GUID);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the phase of the owning object to a rebar group. Objects that are not a
        /// RebarGroup are left unchanged. The model and ISM arguments are not read.
        /// </summary>
        private static void SetPhase(Tekla.Structures.Model.Model tsModel, Tekla.Structures.Model.ModelObject tsObj, IIsmRebar ismObj)
        {
            RebarGroup rebarGroup = tsObj as RebarGroup;
            if (rebarGroup != null)
            {
                Phase phase = null;
                // GetPhase fills the out parameter and reports success. The phase is applied only
                // on success, so a father without a readable phase leaves the rebar's phase as it
                // is.
                if (rebarGroup.Father.GetPhase(out phase))
                {
                    tsObj.SetPhase(phase);
                }
            }
        }

        /// <summary>
        /// Sets the ISM rebar's Use. When the ISM model has a shadow model, the value comes from
        /// that shadow's "Use" property. Otherwise it defaults to construction use.
        /// </summary>
        private static void TsToIsmManageUse(IIsmModel ismModel, IIsmRebar ismObj, ModelObject modelObject)
        {
            if (ismModel.ShadowModel != null)
            {
                // Use is read only after the copy so that the debug line logs the copied value.
                ismObj.CopyShadowProperty("Use");
                Logger.Debug("assigning use " + ismObj.Use.ToString() + " to rebar " + ismObj.Id);
            }
            else
            {
                ismObj.Use = IsmRebarUse.Construction;
            }
        }

        private static void TsToIsmManagePhase()
        {

        }

        /// <summary>
        /// Accepts the four side groups of a rectangle bean only if five checks pass in order:
        /// common properties, corner bars, equal spacing, alignment and end connection. Evaluation
        /// stops at the first failure. Spacing requires all four sides, so a bean with any side
        /// missing is rejected even though the other checks tolerate missing sides.
        /// </summary>
        private static bool CheckTeklaRectangleRebar(RectangleRebarBean rectangleRebarBean)
        {
            //partie 1: verification des proprietes communes
            List<RebarGroup> rebarGroupList = new List<RebarGroup>();
            // Only the sides that exist are handed to the common-property check. With just top and
            // left present, the list holds two groups.
            if (rectangleRebarBean.TopRebars != null)
            {
                rebarGroupList.Add(rectangleRebarBean.TopRebars);
            }
            if (rectangleRebarBean.BottomRebars != null)
            {
                rebarGroupList.Add(rectangleRebarBean.BottomRebars);
            }
            if (rectangleRebarBean.LeftRebars != null)
            {
                rebarGroupList.Add(rectangleRebarBean.LeftRebars);
            }
            if (rectangleRebarBean.RightRebars != null)
            {
                rebarGroupList.Add(rectangleRebarBean.RightRebars);
            }
            // A true result from the common-property check is treated as a failure.
            bool propertiesAreNotCoherent = CheckTeklaRebarCommonProperties(rebarGroupList);
            if (propertiesAreNotCoherent)
            {
                return false;
            }
            //partie 2: verification des proprietes des barres d angle
            if (!CheckCornerBarsCoherence(rectangleRebarBean))
            {
                return false;
            }
            //partie 3: verification de l'equidistance
            if (!CheckRectangleEqualSpacings(rectangleRebarBean))
            {
                return false;
            }
            //privee 4: verification de l'alignement
            if (!CheckRectangleAlignments(rectangleRebarBean))
            {
                return false;
            }
            //privee 5: verification que les barres sont connectees, i.e. qu'elles sont scindees a leur extremities
            if (!CheckBarEdgesConnection(rectangleRebarBean))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Projects every shape point of every bar in the group onto the line. The result keeps bar
        /// order, then point order, so the first and last entries come from the first and last bar.
        /// A group with no geometries gives an empty list.
        /// </summary>
        private static List<Point> ProjectRebarGeometryOnLine(RebarGroup rebarGroup, Line line)
        {
            List<Point> listOfProjections = new List<Point>();
            ArrayList rebarGeometries = rebarGroup.GetRebarGeometries(false);
            foreach (RebarGeometry rebarGeometry in rebarGeometries)
            {
                foreach (Point p in rebarGeometry.Shape.Points)
                {
                    listOfProjections.Add(Projection.PointToLine(p, line));
                }
            }
            return listOfProjections;
        }

        /// <summary>
        /// Same as the line projection above, but onto a plane, and it accepts any Reinforcement,
        /// not only a RebarGroup.
        /// </summary>
        private static List<Point> ProjectRebarGeometryOnPlane(Reinforcement reinforcement, GeometricPlane plane)
        {
            List<Point> listOfProjections = new List<Point>();
            ArrayList rebarGeometries = reinforcement.GetRebarGeometries(false);
            foreach (RebarGeometry rebarGeometry in rebarGeometries)
            {
                foreach (Point p in rebarGeometry.Shape.Points)
                {
                    listOfProjections.Add(Projection.PointToPlane(p, plane));
                }
            }
            return listOfProjections;
        }

        /// <summary>
        /// Checks corner-bar rules. IsmRebar is expected to be an IIsmRectangleParallelRebar.
        /// </summary>
        private static bool CheckCornerBarsCoherence(RectangleRebarBean rectangleRebarBean)
        {
            //1) if there are corner bars, there is top and bottom rebars
            if ((rectangleRebarBean.IsmRebar as IIsmRectangleParallelRebar).CornerBarCount != 0 ||
                !(rectangleRebarBean.IsmRebar as IIsmRectangleParallelRebar).CornerBarCount.HasValue)
            {
                // A non-zero corner count needs both top and bottom groups. An unset count also
                // takes this branch, because a null nullable int compares unequal to 0.
                if (rectangleRebarBean.TopRebars == null || rectangleRebarBean.BottomRebars == null)
                {
                    return false;
                }
            }
            //2) top and bottom RebarGroup have the same ExcludeType
            if (rectangleRebarBean.TopRebars != null && rectangleRebarBean.BottomRebars != null && rectangleRebarBean.TopRebars.ExcludeType != rectangleRebarBean.BottomRebars.ExcludeType)
            {
                // Top and bottom have differing ExcludeType values. A bean with only one of them
                // present skips this rule.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every side must exist and each must pass RebarUtils.HasEqualSpacing. A null side fails
        /// immediately, before spacing is looked at.
        /// </summary>
        private static bool CheckRectangleEqualSpacings(RectangleRebarBean rectangleRebarBean)
        {
            if (rectangleRebarBean.TopRebars == null || !Util.RebarUtils.HasEqualSpacing(rectangleRebarBean.TopRebars))
            {
                return false;
            }
            if (rectangleRebarBean.BottomRebars == null || !Util.RebarUtils.HasEqualSpacing(rectangleRebarBean.BottomRebars))
            {
                return false;
            }
            if (rectangleRebarBean.LeftRebars == null || !Util.RebarUtils.HasEqualSpacing(rectangleRebarBean.LeftRebars))
            {
                return false;
            }
            if (rectangleRebarBean.RightRebars == null || !Util.RebarUtils.HasEqualSpacing(rectangleRebarBean.RightRebars))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Directions are taken as EndPoint minus StartPoint of each group. Opposite sides must be
        /// parallel when both exist, and one top/bottom direction must be perpendicular to one
        /// left/right direction.
        /// </summary>
        private static bool CheckRectangleAlignments(RectangleRebarBean rectangleRebarBean)
        {
            //1) vertical RebarGroups are parallel
            if (rectangleRebarBean.TopRebars != null && rectangleRebarBean.BottomRebars != null)
            {
                // Each opposite-side test runs only when both sides of the pair exist, so a single
                // top group passes rule 1.
                Vector topParallelDir = new Vector(rectangleRebarBean.TopRebars.EndPoint - rectangleRebarBean.TopRebars.StartPoint);
                Vector bottomParallelDir = new Vector(rectangleRebarBean.BottomRebars.EndPoint - rectangleRebarBean.BottomRebars.StartPoint);
                if (!Util.GeometricUtils.AreVectorParallel(topParallelDir, bottomParallelDir))
                {
                    return false;
                }
            }
            //2) horizontal RebarGroups are parallel
            if (rectangleRebarBean.LeftRebars != null && rectangleRebarBean.RightRebars != null)
            {
                Vector leftParallelDir = new Vector(rectangleRebarBean.LeftRebars.EndPoint - rectangleRebarBean.LeftRebars.StartPoint);
                Vector rightParallelDir = new Vector(rectangleRebarBean.RightRebars.EndPoint - rectangleRebarBean.RightRebars.StartPoint);
                if (!Util.GeometricUtils.AreVectorParallel(leftParallelDir, rightParallelDir))
                {
                    return false;
                }
            }
            //3) verticals and horizontal are perpendicular
            if (rectangleRebarBean.TopRebars != null || rectangleRebarBean.BottomRebars != null)
            {
                if (rectangleRebarBean.LeftRebars != null || rectangleRebarBean.RightRebars != null)
                {
                    // Top is preferred over bottom and left over right, so with all four present
                    // only top and left are compared for perpendicularity. Parallelism from the
                    // earlier rules carries the result to the other pair.
                    Vector horVector = (rectangleRebarBean.TopRebars != null) ? new Vector(rectangleRebarBean.TopRebars.EndPoint - rectangleRebarBean.TopRebars.StartPoint) :
                        new Vector(rectangleRebarBean.BottomRebars.EndPoint - rectangleRebarBean.BottomRebars.StartPoint);
                    Vector verVector = (rectangleRebarBean.LeftRebars != null) ? new Vector(rectangleRebarBean.LeftRebars.EndPoint - rectangleRebarBean.LeftRebars.StartPoint) :
                        new Vector(rectangleRebarBean.RightRebars.EndPoint - rectangleRebarBean.RightRebars.StartPoint);
                    if (!Util.GeometricUtils.AreVectorPerpendicular(horVector, verVector))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks that each left or right group reaches an end of the top and bottom groups. The
        /// test runs along the line through a group's StartPoint and EndPoint. A side group whose
        /// projection is empty is not checked.
        /// </summary>
        private static bool CheckBarEdgesConnection(RectangleRebarBean rectangleRebarBean)
        {
            //1) vertical RebarGroup are connected with horizontal RebarGroup
            if (rectangleRebarBean.TopRebars != null) //top
            {
                // The check line runs through the top group's StartPoint and EndPoint, and the top
                // group's own bars are projected onto it to find where they start and end along
                // it.
                Line topLine = new Line(rectangleRebarBean.TopRebars.EndPoint, rectangleRebarBean.TopRebars.StartPoint);
                List<Point> topProjectedPoints = ProjectRebarGeometryOnLine(rectangleRebarBean.TopRebars, topLine);
                if (rectangleRebarBean.LeftRebars != null)
                {
                    //top left
                    List<Point> leftProjectedPoints = ProjectRebarGeometryOnLine(rectangleRebarBean.LeftRebars, topLine);
                    if (leftProjectedPoints.Count != 0)
                    {
                        // Only the left group's first projected point is tested, against the first
                        // and the last top projection. Example: top projections run from (0,0,0)
                        // to (1000,0,0). A left bar point at (0,-500,0) projects to (0,0,0) and
                        // matches the first end, so the pair passes.
                        bool topLeftPointsAreCoincident = Util.GeometricUtils.ArePointsCoincident(topProjectedPoints[0], leftProjectedPoints[0]);
                        // Matching either end is enough, so the left group may sit at either end
                        // of the top line.
                        bool topRightPointsAreCoincident = Util.GeometricUtils.ArePointsCoincident(topProjectedPoints[topProjectedPoints.Count - 1], leftProjectedPoints[0]);
                        if (!topLeftPointsAreCoincident && !topRightPointsAreCoincident)
                        {
                            return false;
                        }
                    }
                }
                if (rectangleRebarBean.RightRebars != null)
                {
                    //top right
                    List<Point> rightProjectedPoints = ProjectRebarGeometryOnLine(rectangleRebarBean.RightRebars, topLine);
                    if (rightProjectedPoints.Count != 0)
                    {
                        bool topLeftPointsAreCoincident = Util.GeometricUtils.ArePointsCoincident(topProjectedPoints[0], rightProjectedPoints[0]);
                        bool topRightPointsAreCoincident = Util.GeometricUtils.ArePointsCoincident(topProjectedPoints[topProjectedPoints.Count - 1], rightProjectedPoints[0]);
                        if (!topLeftPointsAreCoincident && !topRightPointsAreCoincident)
                        {
                            return false;
                        }
                    }
                }
            }
            if (rectangleRebarBean.BottomRebars != null) //bottom
            {
                // Same test as for the top group, repeated along the bottom group's line for the
                // left and right groups.
                Line bottomLine = new Line(rectangleRebarBean.BottomRebars.EndPoint, rectangleRebarBean.BottomRebars.StartPoint);
                List<Point> bottomProjectedPoints = ProjectRebarGeometryOnLine(rectangleRebarBean.BottomRebars, bottomLine);
                if (rectangleRebarBean.LeftRebars != null)
                {
                    //bottom left
                    List<Point> leftProjectedPoints = ProjectRebarGeometryOnLine(rectangleRebarBean.LeftRebars, bottomLine);
                    if (leftProjectedPoints.Count != 0)
                    {
                        bool bottomLeftPointsAreCoincident = Util.GeometricUtils.ArePointsCoincident(bottomProjectedPoints[0], leftProjectedPoints[0]);
                        bool bottomRightPointsAreCoincident = Util.GeometricUtils.ArePointsCoincident(bottomProjectedPoints[bottomProjectedPoints.Count - 1], leftProjectedPoints[0]);
                        if (!bottomLeftPointsAreCoincident && !bottomRightPointsAreCoincident)
                        {
                            return false;
                        }
                    }
                }
                if (rectangleRebarBean.RightRebars != null)
                {
                    //bottom right
                    List<Point> rightProjectedPoints = ProjectRebarGeometryOnLine(rectangleRebarBean.RightRebars, bottomLine);
                    if (rightProjectedPoints.Count != 0)
                    {
                        bool bottomLeftPointsAreCoincident = Util.GeometricUtils.ArePointsCoincident(bottomProjectedPoints[0], rightProjectedPoints[0]);
                        bool bottomRightPointsAreCoincident = Util.GeometricUtils.ArePointsCoincident(bottomProjectedPoints[bottomProjectedPoints.Count - 1], rightProjectedPoints[0]);
                        if (!bottomLeftPointsAreCoincident && !bottomRightPointsAreCoincident)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts a grid bean when it has at least one group, its groups pass the common-property
        /// check, their spacing is equal and all of them are parallel.
        /// </summary>
        private static bool CheckTeklaGridRebar(GridRebarBean gridRebarBean)
        {
            //partie 1: verification des proprietes communes
            List<RebarGroup> rebarGroupList = gridRebarBean.Rebars;
            // An empty group list is rejected here, before any geometric check.
            if (rebarGroupList.Count == 0)
            {
                return false;
            }
            // As with rectangles, true from the common-property check means rejection.
            bool propertiesAreNotCoherent = CheckTeklaRebarCommonProperties(rebarGroupList);
            if (propertiesAreNotCoherent)
            {
                return false;
            }
            if (!propertiesAreNotCoherent)
            {
                //partie 2: verification de l'equidistance
                if (!CheckGridEqualSpacings(gridRebarBean))
                {
                    return false;
                }
                //partie 3: verification des alignements
                if (!CheckGridParallelism(gridRebarBean))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Every group's EndPoint minus StartPoint must be parallel to the first group's direction.
        /// Each group is compared with the first, not with its neighbour.
        /// </summary>
        private static bool CheckGridParallelism(GridRebarBean gridRebarBean)
        {
            // An empty list passes here. CheckTeklaGridRebar has already rejected that case before
            // calling.
            if (gridRebarBean.Rebars.Count < 1)
            {
                return true;
            }
            RebarGroup firstBar = gridRebarBean.Rebars[0];
            Vector firstDir = new Vector(firstBar.EndPoint - firstBar.StartPoint);
            // Starting at 0 also compares the first group with itself.
            for (int i = 0; i < gridRebarBean.Rebars.Count; i++)
            {
                RebarGroup rebarGroup = gridRebarBean.Rebars[i];
                Vector parallelDir = new Vector(rebarGroup.EndPoint - rebarGroup.StartPoint);
                if (!Util.GeometricUtils.AreVectorParallel(firstDir, parallelDir))
                {
                    return false;
                }
            }
            return true;
        }

    }

}
