// Stand-in for the host API (see stubs/README.md): the support of a node, one condition per degree of freedom (X, Y, Z, RX, RY, RZ).
using System.Collections.Generic;

namespace Tekla.Structures.Analysis
{
    public class AnalysisSupport
    {
        public enum SupportEnum { NOT_DEFINED, FREE, FIXED, SPRING }
        public enum SupportDirection { DIRECTION_X, DIRECTION_Y, DIRECTION_Z, DIRECTION_RX, DIRECTION_RY, DIRECTION_RZ }

        public List<SupportEnum> Support { get; set; } = new List<SupportEnum> { SupportEnum.NOT_DEFINED, SupportEnum.NOT_DEFINED, SupportEnum.NOT_DEFINED, SupportEnum.NOT_DEFINED, SupportEnum.NOT_DEFINED, SupportEnum.NOT_DEFINED };
        public List<double> Spring { get; set; } = new List<double> { 0, 0, 0, 0, 0, 0 };
    }
}
