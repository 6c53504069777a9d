/*
 * Gathers the drawing part or parts the dimension styles work on. Input comes from the parts
 * currently selected in the active drawing or, when none are selected, from one part the user
 * picks together with the view it was picked in. IsValidInput accepts either source, with the
 * selection checked first. The handler and active drawing are fetched again on each access rather
 * than cached.
 */
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Drawing.UI;

namespace BraceDimensions.ModelLogic.BraceDims
{
    using View = Tekla.Structures.Drawing.View;

    public class DrawingInput
    {
        public Part PickedDrawingPart { get; set; }

        public static DrawingHandler DwgHandler
        {
            get
            {
                // A new DrawingHandler is created on every access.
                return new DrawingHandler();
            }
        }

        /// <summary>
        /// Shortcut to get the current drawing
        /// </summary>
        public static Drawing ActiveDrawing
        {
            get { return DwgHandler.GetActiveDrawing(); }
        }

        /// <summary>
        /// Active view where objects are picked from
        /// </summary>
        public View ActiveView { get; set; }

        /// <summary>
        /// Collection of all Parts in the current drawing
        /// </summary>
        public List<Part> SelectedDrawingParts
        {
            get
            {
                // Null means there is no active drawing; otherwise the list holds only the Part
                // objects in the current selection and may be empty.
                if (ActiveDrawing == null) return null;

                var parts = new List<Part>();
                var selector = DwgHandler.GetDrawingObjectSelector();
                var en = selector.GetSelected();
                while (en.MoveNext())
                {
                    var part = en.Current as Part;
                    if (part != null)
                    {
                        parts.Add(part);
                    }
                }

                return parts;
            }
        }

        /// <summary>
        /// Check if there is anything in the current input
        /// </summary>
        public bool IsValidInput()
        {
            // Checked first because SelectedDrawingParts returns null without a drawing, and Any
            // on null would throw.
            if (ActiveDrawing == null) return false;
            if (SelectedDrawingParts.Any()) return true;
            if (PickedDrawingPart != null && ActiveView != null) return true;
            return false;

        }

        /// <summary>
        /// Using the Tekla picker will bypass the SelectedDrawingParts when used
        /// </summary>
        public void InitializeInput()
        {
            var selectedParts = SelectedDrawingParts;
            // A null result means no active drawing, so no picking is attempted.
            if (selectedParts == null) return;
            if(!selectedParts.Any())
            {
                GetSingleUserInput();
            }
        }

        private bool GetSingleUserInput()
        {
            var picker = DwgHandler.GetPicker();

            try
            {
                // Blocks until the user picks a Part, using Constants.PickBrace as the prompt.
                picker.PickObject(Constants.PickBrace, new[] { typeof(Part) },
                    out DrawingObject dwgObject, out ViewBase view, out Point clickPoint);

                // If the picked view is not a View, ActiveView becomes null and IsValidInput then
                // depends on the selection alone.
                ActiveView = view as View;
                PickedDrawingPart = dwgObject as Part;

                return true;
            }
            catch (PickerInterruptedException)
            {
                // On cancel, the previously stored part and view are left unchanged.
                return false;
            }
        }
    }
}
