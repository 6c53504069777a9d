// Stand-in for the host API (see stubs/README.md): an area of an analysis part: outline and holes.
using System.Collections.Generic;

namespace Tekla.Structures.Analysis
{
    public class AnalysisArea
    {
        public Identifier ID { get; set; } = new Identifier();
        /// <summary>The model part the area comes from.</summary>
        public Identifier FatherObjectID { get; set; } = new Identifier();
        public AnalysisAreaPolygon Area { get; set; } = new AnalysisAreaPolygon();
        public List<AnalysisAreaPolygon> AreaHoles { get; set; } = new List<AnalysisAreaPolygon>();
    }
}
