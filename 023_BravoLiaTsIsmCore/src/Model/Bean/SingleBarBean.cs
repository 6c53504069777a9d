/*
 * Holds longitudinal rebar data for one Tekla model object with a single Reinforcement, and
 * GetRebarGroups wraps that one Rebars value in a new list, so the list has exactly one entry,
 * which is null until Rebars is set.
 */
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_5_0;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Bean
{
    public class SingleBarBean : LongitudinalRebarBean
    {
        public Reinforcement Rebars { get; set; }
        public ModelObject ModelObject { get; set; }

        public SingleBarBean(ModelObject member, IIsmParallelRebar ismRebar) : base(ismRebar)
        {
            ModelObject = member;
        }

        public override List<Reinforcement> GetRebarGroups()
        {
            List<Reinforcement> rebars = new List<Reinforcement> { Rebars };
            return rebars;
        }
    }
}
