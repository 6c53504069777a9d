/*
 * Narrows a perpendicular rebar bean to diamond tie ISM rebars. SetIsmRebar collects only that
 * rebar kind into a private list, GetIsmRebars hands out a fresh copy typed as the base interface,
 * and ClearIsmRebars empties the list.
 */
using Bentley.Structural.Ism.Api_5_0;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Bean
{
    //cắt thêm kiểu khác của rebar
    public class PerpendicularDiamondBean : PerpendicularRebarBean
    {
        private List<IIsmDiamondTieRebar> ismRebars = null;
        public PerpendicularDiamondBean(Reinforcement rebar)
            : base(rebar)
        {
            ismRebars = new List<IIsmDiamondTieRebar>();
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
            // Any other perpendicular rebar kind is dropped without notice.
            if (rebar is IIsmDiamondTieRebar)
            {
                ismRebars.Add(rebar as IIsmDiamondTieRebar);
            }
           
        }
    }
}
