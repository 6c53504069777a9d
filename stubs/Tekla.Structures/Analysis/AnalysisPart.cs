// Stand-in for the host API (see stubs/README.md): the analysis data of a model part (PartID): bars or areas.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Analysis
{
    public class AnalysisPart : AnalysisObject
    {
        public Identifier PartID { get; set; } = new Identifier();
        public List<AnalysisBar> AnalysisBars { get; set; } = new List<AnalysisBar>();
        public List<AnalysisArea> AnalysisAreas { get; set; } = new List<AnalysisArea>();
        public AnalysisPartAnalysisProperties AnalysisPartAnalysisProperties { get; set; } = new AnalysisPartAnalysisProperties();
        public AnalysisPartBarAttributes AnalysisPartBarAttributes { get; set; } = new AnalysisPartBarAttributes();
        public CoordinateSystem CoordinateSystem { get; set; } = new CoordinateSystem();

        internal override AnalysisObjectEnum Kind => AnalysisObjectEnum.ANALYSISPART;
    }
}
