/*
 * Sorts ReinforcementLinkObject items along a given axis by where their reinforcement starts.
 * Compare asks GetReinforcementBorder for a two-point box per item, which chooses a builder by
 * ReinforcementType. It then projects both corners onto the axis and orders the items ascending by
 * the smaller projection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using T3D = Tekla.Structures.Geometry3d;
using T3DM = Tekla.Structures.Model;

namespace RebarGroupDimension
{
    // For sorting ReinforcementLinkObject collection
    public class ReinforcementLinkObjectComparer : IComparer<ReinforcementLinkObject>
    {
        /// <summary>
        /// Not normalized here; a longer axis scales every projection alike, so a positive scale
        /// keeps the order while a reversed axis reverses it.
        /// </summary>
        private readonly Vector axis;

        public ReinforcementLinkObjectComparer(Vector axis)
        {
            this.axis = axis;
        }
        public int Compare(ReinforcementLinkObject itemA, ReinforcementLinkObject itemB)
        {
            AABB bbA = GetReinforcementBorder(itemA);
            AABB bbB = GetReinforcementBorder(itemB);

            // Dot products are compared exactly, with no tolerance. Example: axis (1,0,0) with
            // corners (100,0,0) and (50,0,0) gives min(100, 50) = 50.
            double valueA = Math.Min(axis.Dot(new Vector(bbA.MinPoint)), axis.Dot(new Vector(bbA.MaxPoint)));
            double valueB = Math.Min(axis.Dot(new Vector(bbB.MinPoint)), axis.Dot(new Vector(bbB.MaxPoint)));
            if (valueA > valueB)
            {
                return 1;
            }
            else if (valueB > valueA)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Uses StartPoint and EndPoint as the two corners as they are, without checking which is
        /// smaller; the Math.Min in Compare makes their order irrelevant.
        /// </summary>
        private AABB GetBorderOfRebarGroup(T3DM.RebarGroup rebarGroup)
        {
            AABB boundingBox = new AABB();
            if (rebarGroup != null)
            {
                boundingBox.MinPoint = rebarGroup.StartPoint;
                boundingBox.MaxPoint = rebarGroup.EndPoint;
            }
            return boundingBox;
        }

        private AABB GetBorderOfSingleRebar(T3DM.SingleRebar singleRebar)
        {
            AABB boundingBox = new AABB();
            if (singleRebar != null)
            {
                // Geometry comes from GetRebarGeometries(false), and the first point of the first
                // point list stands for the whole bar, so MinPoint and MaxPoint end up as the same
                // point.
                ArrayList list = singleRebar.GetRebarGeometries(false);
                List<List<Point>> points = Tools.GetRebarGeometryPoints(list);
                if (points != null)
                {
                    Point formingPoint = points[0][0];
                    boundingBox.MinPoint = formingPoint;
                    boundingBox.MaxPoint = formingPoint;
                }
            }
            return boundingBox;
        }

        /// <summary>
        /// A null link, ReinforcementType None, or a missing model object of the chosen kind leaves
        /// a freshly constructed AABB.
        /// </summary>
        private AABB GetReinforcementBorder(ReinforcementLinkObject reinforcementLinkObject)
        {
            AABB boundingBox = new AABB();
            if (reinforcementLinkObject != null)
            {
                if (reinforcementLinkObject.ReinforcementType == ReinforcementType.SingleRebar)
                {
                    if (reinforcementLinkObject.ModelSingleRebar != null)
                    {
                        boundingBox = GetBorderOfSingleRebar(reinforcementLinkObject.ModelSingleRebar);
                    }
                }
                else if (reinforcementLinkObject.ReinforcementType == ReinforcementType.RebarGroup)
                {
                    if (reinforcementLinkObject.ModelRebarGroup != null)
                    {
                        boundingBox = GetBorderOfRebarGroup(reinforcementLinkObject.ModelRebarGroup);
                    }
                }
                else if (reinforcementLinkObject.ReinforcementType == ReinforcementType.RebarSet)
                {
                    if (reinforcementLinkObject.ModelSingleRebarsFromRebarSet != null &&
                        reinforcementLinkObject.ModelSingleRebarsFromRebarSet.Count > 0)
                    {
                        // For a rebar set only the first and last bars in list order are read,
                        // each reduced to its single forming point, so the box spans from the
                        // first bar's point to the last bar's.
                        AABB items1 = GetBorderOfSingleRebar(reinforcementLinkObject.ModelSingleRebarsFromRebarSet[0]);
                        AABB items2 = GetBorderOfSingleRebar(reinforcementLinkObject.ModelSingleRebarsFromRebarSet[reinforcementLinkObject.ModelSingleRebarsFromRebarSet.Count - 1]);
                        boundingBox.MinPoint = items1.MinPoint;
                        boundingBox.MaxPoint = items2.MinPoint;
                    }
                }
            }
            return boundingBox;
        }
    }
}
