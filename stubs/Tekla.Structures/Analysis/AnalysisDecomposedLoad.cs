// Stand-in for the host API (see stubs/README.md): a load of the model decomposed on the analysis model.
using System.Collections.Generic;

namespace Tekla.Structures.Analysis
{
    public abstract class AnalysisDecomposedLoad : AnalysisObject
    {
        public enum AnalysisLoadTypeEnum { POINTFORCE, POINTMOMENT, UNIFORM, TRAPEZOIDAL, TRAPEZOIDAL_DOWN, TRAPEZOIDAL_UP, AREA }
        public enum AnalysisDecomposedLoadDirectionEnum { DECOMPOSED_LOAD_X, DECOMPOSED_LOAD_Y, DECOMPOSED_LOAD_Z, DECOMPOSED_LOAD_MOMENT_X, DECOMPOSED_LOAD_MOMENT_Y, DECOMPOSED_LOAD_MOMENT_Z }
        public enum LoadCoordinateEnum { GLOBAL, LOCAL }

        public Identifier LoadID { get; set; } = new Identifier();
        public Identifier LoadGroupID { get; set; } = new Identifier();
        public AnalysisLoadTypeEnum LoadType { get; set; }
        public AnalysisDecomposedLoadDirectionEnum Direction { get; set; }
        public LoadCoordinateEnum Coordinates { get; set; }
        public List<double> Magnitudes { get; set; } = new List<double>();
    }
}
