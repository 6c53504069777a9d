/*
 * Abstract base for longitudinal reinforcement data: it keeps the ISM parallel rebar it was built
 * from, and each subclass supplies its own list of Tekla reinforcement groups.
 */
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_5_0;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Bean
{
    public abstract class LongitudinalRebarBean
    {
        public IIsmParallelRebar IsmRebar { get; private set; }

        public abstract List<Reinforcement> GetRebarGroups();

        public LongitudinalRebarBean(IIsmParallelRebar ismRebar)
        {
            IsmRebar = ismRebar;
        }
    }
}
