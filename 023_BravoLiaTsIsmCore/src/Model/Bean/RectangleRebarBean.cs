/*
 * Holds one ISM parallel rebar together with the Tekla member it belongs to and up to four Tekla
 * rebar groups, one per side. Callers fill the side properties they have, and GetRebarGroups
 * gathers the ones that are set into a single list.
 */
using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;
using System.Collections.Generic;
using BravoLia.TsIsmCore.Data.Handler.Impl;
using BravoLia.TsIsmCore.Model.Mapper;
using log4net;
using BravoLia.TsIsmCore.Util;
using BravoLia.TsIsmCore.Util.Tracker;
using Tekla.Structures.Datatype;
namespace BravoLia.TsIsmCore.Model.Bean
{
    /// <summary>
    /// Rectangle rebar group consists of rebars on Up, Down, Left and Right sides.
    /// </summary>
    public class RectangleRebarBean : LongitudinalRebarBean
    {
        public RectangleRebarBean(Tekla.Structures.Model.ModelObject member, IIsmParallelRebar ismRebar) : base(ismRebar)
        {
            ModelObject = member;
        }

        public RebarGroup TopRebars { get; set; }
        public RebarGroup BottomRebars { get; set; }
        public RebarGroup LeftRebars { get; set; }
        public RebarGroup RightRebars { get; set; }

        /// <summary>
        /// Set only by the constructor, so the member cannot be swapped after creation.
        /// </summary>
        public ModelObject ModelObject { get; private set; }

        public override List<Reinforcement> GetRebarGroups()
        {
            // Each call builds a new list in the fixed order top, bottom, left, right and skips
            // null sides, so with no side set it returns an empty list.
            List<Reinforcement> rebarGroups = new List<Reinforcement>();
            if (TopRebars != null)
            {
                rebarGroups.Add(TopRebars);
            }
            if (BottomRebars != null)
            {
                rebarGroups.Add(BottomRebars);
            }
            if (LeftRebars != null)
            {
                rebarGroups.Add(LeftRebars);
            }
            if (RightRebars != null)
            {
                rebarGroups.Add(RightRebars);
            }

            return rebarGroups;
        }
    }
}
