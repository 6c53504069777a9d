// Stand-in for the host API (see stubs/README.md): the content of a mark, its text elements in order.
using System.Collections.Generic;
using System.Linq;

namespace Tekla.Structures.Drawing
{
    public class ContainerElement : List<TextElement>
    {
        /// <summary>The elements' texts, one after another.</summary>
        public string GetUnformattedString() => string.Concat(this.Select(e => e.Value));
    }
}
