// Stand-in for the host API (see stubs/README.md): a pour object of the model; the stand-in keeps
// no geometry for one, so its solid is empty.
using System.Collections.Generic;

namespace Tekla.Structures.Model
{
    public class PourObject : ModelObject
    {
        public Solid GetSolid() => new Solid(new List<Internal.Prism>(), new List<Internal.Prism>());
    }
}
