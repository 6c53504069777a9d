// Stand-in for the host API (see stubs/README.md): a model view of the host's window.
namespace Tekla.Structures.Model.UI
{
    public class View
    {
        public double ViewDepthUp { get; set; }
        public double ViewDepthDown { get; set; }

        public bool Select() => true;
        public bool Modify() => true;
    }
}
