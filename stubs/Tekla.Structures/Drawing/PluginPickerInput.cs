// Stand-in for the host API (see stubs/README.md): the picks given to a drawing plug-in placed by a program.
using System.Collections.Generic;

namespace Tekla.Structures.Drawing
{
    public class PluginPickerInput : List<PickerInputNPoints>
    {
    }
}
