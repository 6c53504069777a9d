/*
 * A WinForms button that swaps its Image on mouse down, up, move and leave, using DownImage,
 * NormalImage and HoverImage. A null image leaves the current Image unchanged for that event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace Tekla.Structures.Dialog.UIControls
{
    public partial class CustomButton : Button
    {
        public Image DownImage { get; set; }
        public Image HoverImage { get; set; }
        public Image NormalImage { get; set; }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // The base handler runs first, so normal Button behavior and events happen before the
            // swap.
            base.OnMouseDown(mevent);
            if (DownImage != null)
            {
                this.Image = DownImage;
            }
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            if (NormalImage != null)
            {
                this.Image = NormalImage;
            }
        }

        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            // Moves also fire while the button is held down, so HoverImage then replaces
            // DownImage.
            if (HoverImage != null)
            {
                this.Image = HoverImage;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (NormalImage != null)
            {
                this.Image = NormalImage;
            }
        }

    }
}
