// Stand-in for the host API (see stubs/README.md): events of the drawing editor. The stand-in's
// editor never closes while a dialog is open, so DrawingEditorClosed is never raised.
namespace Tekla.Structures.Drawing.UI
{
    public class Events
    {
        public delegate void DrawingEditorClosedDelegate();

        public event DrawingEditorClosedDelegate DrawingEditorClosed;

        public void Register() { }

        public void UnRegister() { DrawingEditorClosed = null; }
    }
}
