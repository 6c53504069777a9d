using Bentley.Structural.Ism.Api_5_0;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Bean
{
    /// <summary>
    /// dữ liệu Ism custom: 
    /// cũng là 1 group rebar nhưng gồm các single rebar
    /// nên ta có thể biết được các bar nào tạo ra nó trong 1 thanh (trong 1 group rebar thì không biết được điều này)
    /// </summary>
    public class CustomRebarBean : SingleRebarGroupBean
    {
        public CustomRebarBean(ModelObject member, IIsmParallelRebar ismRebar) : base(member, ismRebar)
        {
            SingleRebars = new List<SingleRebar>();
        }

        public List<SingleRebar> SingleRebars { get; set; }

        /// <summary>
        /// When Rebars is set, only that group is returned and SingleRebars is ignored. Otherwise
        /// each single bar is returned in a new list.
        /// </summary>
        public override List<Reinforcement> GetRebarGroups()
        {
            if(Rebars != null)
            {
                return new List<Reinforcement>() { Rebars };

            }
            return SingleRebars.ToList<Reinforcement>();

        }
    }
}
