// Stand-in for the host API (see stubs/README.md): a connection that the host runs on a primary
// part and its secondaries; the host sets both (from the picks) before it calls Run.
using System.Collections.Generic;

namespace Tekla.Structures.Plugins
{
    public abstract class ConnectionBase
    {
        public enum SecondaryType { SECONDARY_TYPE_NO, SECONDARY_TYPE_ONE, SECONDARY_TYPE_MULTIPLE }

        /// <summary>Set by the host.</summary>
        public Identifier Primary { get; set; } = new Identifier();
        /// <summary>Set by the host.</summary>
        public List<Identifier> Secondaries { get; set; } = new List<Identifier>();

        public abstract bool Run();

        /// <summary>True for the host's empty value of a data field (left empty in the dialog).</summary>
        public bool IsDefaultValue(int value) => value == int.MinValue;
        public bool IsDefaultValue(double value) => value == int.MinValue;
        public bool IsDefaultValue(string value) => value == "";
    }
}
