// Stand-in for the host API (see stubs/README.md): a load of the model decomposed on the analysis model.
using System.Collections.Generic;

namespace Tekla.Structures.Analysis
{
    public abstract class AnalysisDecomposedLoad : AnalysisObject
    {
        /// <summary>The load's kind and direction: a constant value along X, Y, Z or about them, or a linear one (_LIN).</summary>
        public enum AnalysisLoadTypeEnum
        {
            DECOMPOSED_LOAD_X, DECOMPOSED_LOAD_Y, DECOMPOSED_LOAD_Z, DECOMPOSED_LOAD_MOMENT_X, DECOMPOSED_LOAD_MOMENT_Y, DECOMPOSED_LOAD_MOMENT_Z,
            DECOMPOSED_LOAD_X_LIN, DECOMPOSED_LOAD_Y_LIN, DECOMPOSED_LOAD_Z_LIN, DECOMPOSED_LOAD_MOMENT_X_LIN, DECOMPOSED_LOAD_MOMENT_Y_LIN, DECOMPOSED_LOAD_MOMENT_Z_LIN,
            POINTFORCE, TRAPEZOIDAL_DOWN
        }
        public enum AnalysisDecomposedLoadDirectionEnum { DECOMPOSED_LOAD_X, DECOMPOSED_LOAD_Y, DECOMPOSED_LOAD_Z, DECOMPOSED_LOAD_MOMENT_X, DECOMPOSED_LOAD_MOMENT_Y, DECOMPOSED_LOAD_MOMENT_Z }
        public enum LoadCoordinateEnum { LOAD_COORD_SYSTEM_GLOBAL, LOAD_COORD_SYSTEM_LOCAL }

        /// <summary>The model load, its load group and the analysis object (member, area or node) it acts on.</summary>
        public Identifier ModelLoadID { get; set; } = new Identifier();
        public Identifier ModelLoadGroupID { get; set; } = new Identifier();
        public Identifier ObjectAttachedToID { get; set; } = new Identifier();
        public AnalysisLoadTypeEnum AnalysisLoadType { get; set; }
        public AnalysisDecomposedLoadDirectionEnum Direction { get; set; }
        public List<double> Magnitudes { get; set; } = new List<double>();
    }
}
