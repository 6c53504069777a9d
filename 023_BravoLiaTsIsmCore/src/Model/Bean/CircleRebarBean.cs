/*
 * Keeps a list of SingleRebar objects for a member and its ISM parallel rebar, starting empty, and
 * returns them as Reinforcement groups.
 */
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.Ism.Api_5_0;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Bean
{
    public class CircleRebarBean : SingleRebarGroupBean
    {
        public CircleRebarBean(ModelObject member, IIsmParallelRebar ismRebar)
            : base(member, ismRebar)
        {
            Rebars = new List<SingleRebar>();
        }

        public List<SingleRebar> Rebars { get; set; }

        public override List<Reinforcement> GetRebarGroups()
        {
            // ToList builds a new list, so changing the returned list leaves Rebars unchanged,
            // though the rebar objects are shared.
            return Rebars.ToList<Reinforcement>();
        }

    }
}
