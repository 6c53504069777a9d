/*
 * Pairs a Tekla reinforcement, handed to the base class, with the straight perpendicular ISM
 * rebars collected for it. They are kept in a typed list and exposed through the base class's
 * perpendicular rebar interface.
 */
using System.Linq;
using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;
using System.Collections.Generic;
using BravoLia.TsIsmCore.Data.Handler.Impl;
using BravoLia.TsIsmCore.Model.Mapper;
using log4net;
using BravoLia.TsIsmCore.Util;
namespace BravoLia.TsIsmCore.Model.Bean
{
    public class PerpendicularStraightRebarBean : PerpendicularRebarBean
    {
        private List<IIsmStraightPerpendicularRebar> ismRebars;

        public PerpendicularStraightRebarBean(Reinforcement rebar) : base(rebar)
        {
            ismRebars = new List<IIsmStraightPerpendicularRebar>();
        }

        public override List<IIsmPerpendicularRebar> GetIsmRebars()
        {
            return ismRebars.ToList<IIsmPerpendicularRebar>();
        }

        public override void ClearIsmRebars()
        {
            ismRebars.Clear();
        }

        public override void SetIsmRebar(IIsmPerpendicularRebar rebar)
        {
            // Rebars of any other perpendicular type are ignored without an error, so the list
            // only ever holds straight ones.
            if (rebar is IIsmStraightPerpendicularRebar)
            {
                this.ismRebars.Add(rebar as IIsmStraightPerpendicularRebar);
            }
        }
    }
}
