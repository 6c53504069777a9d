/*
 * Three rebar beans, one for each ISM perpendicular rebar kind (rectangle tie, open U tie and
 * custom), pass a Tekla Reinforcement to their common base and collect the matching ISM rebars in
 * a private typed list. SetIsmRebar adds an item only when its runtime type fits that list.
 * GetIsmRebars hands back the same items as the shared perpendicular-rebar interface, and
 * ClearIsmRebars empties the list. Callers can therefore work with any of the three through the
 * base type.
 */
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Model.Bean;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using BravoLia.TsIsmCore.Settings;
using BravoLia.TsIsmCore.Util;
using log4net;
using System.Linq;
using BravoLia.TsIsmCore.Model.Mapper;

namespace BravoLia.TsIsmCore.Model.Bean {
    public class PerpendicularRectangleBean : PerpendicularRebarBean
    {

        private List<IIsmRectangleTieRebar> ismRebars;

        public PerpendicularRectangleBean(Reinforcement rebar) : base(rebar)
        {
            this.ismRebars = new List<IIsmRectangleTieRebar>();
        }
        
        

        /// <summary>
        /// ToList builds a new list on each call, so adding to or removing from the result leaves
        /// the bean's own list unchanged.
        /// </summary>
        public override List<IIsmPerpendicularRebar> GetIsmRebars()
        {
            return this.ismRebars.ToList<IIsmPerpendicularRebar>();
        }

        public override void ClearIsmRebars()
        {
            ismRebars.Clear();
        }

        public override void SetIsmRebar(IIsmPerpendicularRebar rebar)
        {
            // Items of any other rebar type, and null, fail the type test and are dropped without
            // notice; the same item added twice is stored twice.
            if (rebar is IIsmRectangleTieRebar)
            {
                ismRebars.Add(rebar as IIsmRectangleTieRebar);
            }
        }
    }

    public class PerpendicularOpenUBean : PerpendicularRebarBean
    {
        private List<IIsmOpenUTieRebar> ismRebars;
        public PerpendicularOpenUBean(Reinforcement rebar) : base(rebar)
        {
            this.ismRebars = new List<IIsmOpenUTieRebar>();
        }
        
        public override List<IIsmPerpendicularRebar> GetIsmRebars()
        {
            return this.ismRebars.ToList<IIsmPerpendicularRebar>();
        }

        public override void ClearIsmRebars()
        {
            ismRebars.Clear();
        }

        public override void SetIsmRebar(IIsmPerpendicularRebar rebar)
        {
            if (rebar is IIsmOpenUTieRebar)
            {
                ismRebars.Add(rebar as IIsmOpenUTieRebar);
            }
        }
    }

    public class PerpendicularCustomBean : PerpendicularRebarBean
    {
        private List<IIsmCustomPerpendicularRebar> ismRebars;

        public PerpendicularCustomBean(Reinforcement rebar) : base(rebar)
        {
            this.ismRebars = new List<IIsmCustomPerpendicularRebar>();
        }

        public override List<IIsmPerpendicularRebar> GetIsmRebars()
        {
            return this.ismRebars.ToList<IIsmPerpendicularRebar>();
        }

        public override void ClearIsmRebars()
        {
            ismRebars.Clear(); 
        }


        public override void SetIsmRebar(IIsmPerpendicularRebar rebar)
        {
            if (rebar is IIsmCustomPerpendicularRebar)
            {
                ismRebars.Add(rebar as IIsmCustomPerpendicularRebar);
            }
        }
    }

    
}
