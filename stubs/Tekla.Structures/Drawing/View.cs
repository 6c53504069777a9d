// Stand-in for the host API (see stubs/README.md): a view of the model in a drawing, drawn at a
// scale (1:Scale): a length in the view is Scale times its length on paper.
using System.Globalization;

namespace Tekla.Structures.Drawing
{
    public class View : ViewBase
    {
        public class ViewAttributes
        {
            public double Scale { get; set; } = 1;
        }

        public ViewAttributes Attributes { get; set; } = new ViewAttributes();

        internal override string Describe() => base.Describe() + " scale=" + Attributes.Scale.ToString(CultureInfo.InvariantCulture);
    }
}
