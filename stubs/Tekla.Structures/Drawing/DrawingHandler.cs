// Stand-in for the host API (see stubs/README.md): the drawing editor of the open model.
using System.Linq;

namespace Tekla.Structures.Drawing
{
    public class DrawingHandler
    {
        /// <summary>True while a model folder is open.</summary>
        public bool GetConnectionStatus() => ModelFolder.Path != null;

        /// <summary>The drawing marked "Active" in model.json; null when none is open.</summary>
        public Drawing GetActiveDrawing() => ModelFolder.Store.All<Drawing>().FirstOrDefault(d => d.Active);

        public UI.Picker GetPicker() => new UI.Picker();
    }
}
