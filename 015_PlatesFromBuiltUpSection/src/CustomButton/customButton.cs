/*
 * Swaps the button's Image to match the mouse: the down image on press, the hover image on each
 * move, and the normal image on release and on leave. A swap is skipped when its image property is
 * null, so the button keeps whatever Image it last showed.
 */
namespace CustomButton
{
    using System.Windows.Forms;
    public class CustomButton : Button
    {
        public System.Drawing.Image DownImage { get; set; }
        public System.Drawing.Image HoverImage { get; set; }
        public System.Drawing.Image NormalImage { get; set; }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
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

        /// <summary>
        /// Moves also arrive while the button is held down, so the hover image replaces the down
        /// image as soon as the mouse moves.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);

            if (HoverImage != null)
            {
                this.Image = HoverImage;
            }
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);

            if (NormalImage != null)
            {
                this.Image = NormalImage;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // CustomButton
            this.ResumeLayout(false);

        }
    }
}
