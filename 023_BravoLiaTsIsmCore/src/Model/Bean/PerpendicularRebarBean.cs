/*
 * Links one Tekla reinforcement to the ISM perpendicular rebars made from it. The base class holds
 * the reinforcement and defines three list operations. The spiral subclass keeps only spiral tie
 * rebars: SetIsmRebar fills its list and GetIsmRebars hands out a copy.
 */
using System.Collections.Generic;
using System.Linq;

using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmCore.Model.Bean
{
    public abstract class PerpendicularRebarBean
    {
        public PerpendicularRebarBean(Reinforcement rebar)
        {
            this.Rebar = rebar;
        }

        public Reinforcement Rebar { get; private set; }

        public abstract List<IIsmPerpendicularRebar> GetIsmRebars();

        public abstract void SetIsmRebar(IIsmPerpendicularRebar rebar);

        public abstract void ClearIsmRebars();
    }

    public class PerpendicularSpiralBean : PerpendicularRebarBean
    {
        private List<IIsmSpiralTieRebar> ismRebars;

        public PerpendicularSpiralBean(Reinforcement rebar) : base(rebar) 
        {
            this.ismRebars = new List<IIsmSpiralTieRebar>();
        }

        public override List<IIsmPerpendicularRebar> GetIsmRebars()
        {
            // ToList builds a new list, so adding to or clearing the result leaves the stored
            // rebars unchanged.
            return ismRebars.ToList<IIsmPerpendicularRebar>();
        }

        public override void ClearIsmRebars()
        {
            this.ismRebars.Clear();
        }

        public override void SetIsmRebar(IIsmPerpendicularRebar rebar) 
        {
            // A null rebar or one of any other kind fails this test and is dropped without notice,
            // so fewer rebars may come back than were passed in.
            if (rebar is IIsmSpiralTieRebar)
                this.ismRebars.Add(rebar as IIsmSpiralTieRebar);
            // Ignore other types
        }
    }
}
