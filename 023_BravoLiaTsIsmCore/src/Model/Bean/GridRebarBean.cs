/*
 * Holds the Tekla rebar groups and the model object built for one ISM parallel rebar, and returns
 * the groups as a new list typed as the base Reinforcement class.
 */
using System.Collections.Generic;
using Tekla.Structures.Model;

using Bentley.Structural.Ism.Api_5_0;
using System.Linq;
namespace BravoLia.TsIsmCore.Model.Bean
{
    public class GridRebarBean : LongitudinalRebarBean
    {
        public GridRebarBean(ModelObject member, IIsmParallelRebar ismRebar)
            : base(ismRebar)
        {
            ModelObject = member;
            Rebars = new List<RebarGroup>();
        }

        public List<RebarGroup> Rebars { get; set; }

        public ModelObject ModelObject { get; private set; }

        public override List<Reinforcement> GetRebarGroups()
        {
            // The result is a new list, so adding to or removing from it leaves Rebars unchanged.
            List<Reinforcement> result = new List<Reinforcement>(Rebars.ToList<Reinforcement>());

            return result;
        }
    }
}
