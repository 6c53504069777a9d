// Stand-in for the host API (see stubs/README.md): the drawing editor of the open model.
using System.Linq;

namespace Tekla.Structures.Drawing
{
    public class DrawingHandler
    {
        /// <summary>When drawing edits reach the drawing; the stand-in's edits always reach it at once.</summary>
        public enum MessageExecutionModeEnum { INSTANT, BY_COMMIT }

        static MessageExecutionModeEnum messageExecutionMode;

        public static MessageExecutionModeEnum GetMessageExecutionStatus() => messageExecutionMode;
        public static void SetMessageExecutionStatus(MessageExecutionModeEnum mode) { messageExecutionMode = mode; }

        /// <summary>Saves the open drawing (with the model): false when none is open.</summary>
        public bool SaveActiveDrawing() => GetActiveDrawing()?.CommitChanges() ?? false;

        /// <summary>True while a model folder is open.</summary>
        public bool GetConnectionStatus() => ModelFolder.Path != null;

        /// <summary>The drawing marked "Active" in model.json; null when none is open.</summary>
        public Drawing GetActiveDrawing() => ModelFolder.Store.All<Drawing>().FirstOrDefault(d => d.Active);

        public UI.Picker GetPicker() => new UI.Picker();

        public UI.DrawingObjectSelector GetDrawingObjectSelector() => new UI.DrawingObjectSelector();

        /// <summary>The drawings selected in the drawing list.</summary>
        public UI.DrawingSelector GetDrawingSelector() => new UI.DrawingSelector();

        public DrawingEnumerator GetDrawings() => new DrawingEnumerator(ModelFolder.Store.All<Drawing>().ToList());

        /// <summary>Opens the drawing in the editor (the one open before is closed).</summary>
        public bool SetActiveDrawing(Drawing drawing, bool showInEditor)
        {
            if (!DatabaseObject.Stored(drawing)) return false;
            CloseActiveDrawing(false);
            Drawing stored = (Drawing)DatabaseObject.Load(drawing.GetIdentifier().ID);
            stored.Active = true;
            ModelFolder.Store.Put(stored.GetIdentifier().ID, stored);
            return true;
        }

        /// <summary>Closes the open drawing; false when none is open.</summary>
        public bool CloseActiveDrawing(bool save)
        {
            Drawing active = GetActiveDrawing();
            if (active == null) return false;
            active.Active = false;
            ModelFolder.Store.Put(active.GetIdentifier().ID, active);
            return true;
        }
    }
}
