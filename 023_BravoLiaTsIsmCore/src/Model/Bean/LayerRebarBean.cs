/*
 * Parallel-rebar group bean that adds nothing to SingleRebarGroupBean; it only passes member and
 * rebar on.
 */
using Bentley.Structural.Ism.Api_5_0;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Bean
{
    public class LayerRebarBean : SingleRebarGroupBean
    {
        public LayerRebarBean(ModelObject member, IIsmParallelRebar ismRebar) : base(member, ismRebar) { }
    }
}
