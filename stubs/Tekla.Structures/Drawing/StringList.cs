// Stand-in for the host API (see stubs/README.md): a list of names.
using System.Collections.Generic;

namespace Tekla.Structures.Drawing
{
    public class StringList : List<string>
    {
    }
}
