/*
 * Pairs a Tekla reinforcement, handed to the base class, with the lapped top rectangle tie rebars
 * collected for it on the ISM side. Rebars are added one at a time through SetIsmRebar, read back
 * through GetIsmRebars and dropped with ClearIsmRebars.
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
    public class PerpendicularLappedTopRectangleBean : PerpendicularRebarBean
    {
        private List<IIsmLappedTopRectangleTieRebar> ismRebars;

        public PerpendicularLappedTopRectangleBean(Reinforcement rebar) : base(rebar)
        {
            ismRebars = new List<IIsmLappedTopRectangleTieRebar>();
        }

        public override List<IIsmPerpendicularRebar> GetIsmRebars()
        {
            // ToList builds a new list, so callers that add to or clear the result leave ismRebars
            // unchanged.
            return ismRebars.ToList<IIsmPerpendicularRebar>();
        }

        public override void ClearIsmRebars()
        {
            ismRebars.Clear();
        }
        
        public override void SetIsmRebar(IIsmPerpendicularRebar rebar)
        {
            if (rebar is IIsmLappedTopRectangleTieRebar)
            {
                this.ismRebars.Add(rebar as IIsmLappedTopRectangleTieRebar);
            }
        }
    }
}
