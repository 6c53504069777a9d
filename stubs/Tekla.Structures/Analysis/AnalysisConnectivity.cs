// Stand-in for the host API (see stubs/README.md): the connectivity of a bar end, one condition per degree of freedom.
using System.Collections.Generic;

namespace Tekla.Structures.Analysis
{
    public class AnalysisConnectivity
    {
        public enum ConnectivityEnum { NOT_DEFINED, CONNECTED, PINNED, SPRING }

        public List<ConnectivityEnum> Connectivity { get; set; } = new List<ConnectivityEnum>();
        public List<double> Spring { get; set; } = new List<double>();
    }
}
