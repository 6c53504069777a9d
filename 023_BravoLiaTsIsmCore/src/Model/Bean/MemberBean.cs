/*
 * Groups a model object with its longitudinal and perpendicular reinforcement and its analysis
 * part.
 */
using System.Collections.Generic;
using Tekla.Structures.Model;
using Tekla.Structures.Analysis;

namespace BravoLia.TsIsmCore.Model.Bean
{
    public class MemberBean
    {
        public MemberBean( ModelObject modelPart )
        {
            this.ModelPart = modelPart;

            // Both lists start empty so callers can add rebars at once. AnalysisPart is not set
            // here and stays null until it is assigned.
            LongitudinalRebars = new List<Reinforcement>();
            PerpendicularRebars = new List<Reinforcement>();
        }

        public ModelObject ModelPart { get; set; }
        public List<Reinforcement> LongitudinalRebars { get; set; }
        public List<Reinforcement> PerpendicularRebars { get; set; }
        public AnalysisPart AnalysisPart { get; set; }
    }
}
