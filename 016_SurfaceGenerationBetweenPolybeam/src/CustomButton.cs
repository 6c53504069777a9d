/*
 * Swaps a WinForms button's Image among three optional pictures as the pointer presses, releases,
 * moves over and leaves it; a null picture leaves the current Image in place.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SurfaceGenerationBetweenPolybeam
{
    public class CustomButton : Button
    {
        public Image DownImage { get; set; }

        public Image HoverImage { get; set; }

        public Image NormalImage { get; set; }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            if (DownImage != null)
                Image = DownImage;
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            if (NormalImage != null)
                Image = NormalImage;
        }

        /// <summary>
        /// Runs on every pointer move, so if the pointer moves while a press is held, the hover
        /// picture replaces the down picture.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            if (HoverImage != null)
                Image = HoverImage;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            if (NormalImage != null)
                Image = NormalImage;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            ResumeLayout(false);
        }
    }
}
