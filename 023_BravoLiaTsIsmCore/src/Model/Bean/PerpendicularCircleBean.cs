/*
 * A perpendicular-rebar bean that keeps only circle-tie ISM rebars in its own list. Set adds to
 * that list, Clear empties it, and Get returns a copy viewed as the base interface.
 */
using Bentley.Structural.Ism.Api_5_0;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Bean
{
    public class PerpendicularCircleBean : PerpendicularRebarBean
    {
        private List<IIsmCircleTieRebar> ismRebars;

        public PerpendicularCircleBean(Reinforcement rebar) : base(rebar)
        {
            this.ismRebars = new List<IIsmCircleTieRebar>();
        }

        public override List<IIsmPerpendicularRebar> GetIsmRebars()
        {
            // ToList builds a new list, so callers that change the result leave the stored rebars
            // untouched.
            return ismRebars.ToList<IIsmPerpendicularRebar>();
        }

        public override void ClearIsmRebars()
        {
            ismRebars.Clear();
        }

        public override void SetIsmRebar(IIsmPerpendicularRebar rebar)
        {
            // A perpendicular rebar that is not a circle tie is dropped without any error, so Get
            // can return fewer items than were set.
            if (rebar is IIsmCircleTieRebar)
            {
                ismRebars.Add(rebar as IIsmCircleTieRebar);
            }
        }
    }
}
