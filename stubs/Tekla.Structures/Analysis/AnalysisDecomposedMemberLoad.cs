// Stand-in for the host API (see stubs/README.md): a decomposed load on an analysis member.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Analysis
{
    public class AnalysisDecomposedMemberLoad : AnalysisDecomposedLoad
    {
        public LoadCoordinateEnum CSCode { get; set; }
        /// <summary>The member's model part, and the second part of a connected member.</summary>
        public Identifier FatherObjectID { get; set; } = new Identifier();
        public Identifier FatherObject2ID { get; set; } = new Identifier();
        /// <summary>Distances of the load's ends from the member's start and end, and its values there.</summary>
        public double StartDistance { get; set; }
        public double EndDistance { get; set; }
        public double StartValue { get; set; }
        public double EndValue { get; set; }

        internal override AnalysisObjectEnum Kind => AnalysisObjectEnum.ANALYSISDECOMPOSEDMEMBERLOAD;
    }
}
