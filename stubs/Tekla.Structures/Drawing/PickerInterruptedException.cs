// Stand-in for the host API (see stubs/README.md): the user cancelled a drawing pick.
using System;

namespace Tekla.Structures.Drawing
{
    public class PickerInterruptedException : Exception
    {
        public PickerInterruptedException() : base("User interrupt") { }
        public PickerInterruptedException(string message) : base(message) { }
    }
}
