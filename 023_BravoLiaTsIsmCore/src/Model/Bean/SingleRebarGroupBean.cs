/*
 * An abstract longitudinal rebar bean that keeps exactly one RebarGroup for a given model object.
 * It exposes that group through the base class's list-based accessor.
 */
using System.Collections.Generic;
using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmCore.Model.Bean
{
    public abstract class SingleRebarGroupBean : LongitudinalRebarBean
    {
        public SingleRebarGroupBean( ModelObject member, IIsmParallelRebar ismRebar )
            : base( ismRebar )
        {
            this.ModelObject = member;
        }

        public RebarGroup Rebars { get; set; }
        public ModelObject ModelObject { get; private set; }

        /// <summary>
        /// Always returns a one-element list. If Rebars was never assigned, that one element is
        /// null, because the constructor does not set Rebars.
        /// </summary>
        public override List<Reinforcement> GetRebarGroups()
        {
            List<Reinforcement> rgs = new List<Reinforcement>()
            {
                this.Rebars
            };
            return rgs;
        }
    }
}
