using System;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace BravoLia.TsIsmCore.Util
{
    /// <summary>
    /// List of 3d points to contain a point to be used in the model and to use a hashset by it
    /// </summary>
    public class PointList : List<Point>
    {
        /// <summary>
        /// Two lists are equal only when they have the same count and equal points in the same
        /// order.
        /// </summary>
        public override bool Equals(object obj)
        {
            PointList pls = obj as PointList;
            if (pls == null)
            {
                return false;
            }
            if (this.Count != pls.Count)
            {
                return false;
            }
            for (int i = 0; i < this.Count; i++)
            {
                if (!this[i].Equals(pls[i]))
                {
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// The point hashes are combined with OR, which does not depend on order. Lists that are
        /// equal under Equals therefore always get the same hash, as hash sets require.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            for (int i = 0; i < this.Count; i++)
            {
                int hashCode = this[i].GetHashCode();
                hash = hash | hashCode;
            }
            return hash;
        }
    }
}
