/*
 * Swaps the button's Image among three optional pictures as the mouse presses, releases, moves
 * over and leaves it; each handler runs the base handler first and leaves Image unchanged when the
 * matching picture is null.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CustomButton
{
	public class CustomButton : System.Windows.Forms.Button
	{
		public System.Drawing.Image DownImage
		{
			get;
			set;
		}

		public System.Drawing.Image HoverImage
		{
			get;
			set;
		}

		public System.Drawing.Image NormalImage
		{
			get;
			set;
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs mevent)
		{
			base.OnMouseDown(mevent);
			if (this.DownImage != null)
			{
				this.Image = this.DownImage;
			}
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs mevent)
		{
			base.OnMouseUp(mevent);
			if (this.NormalImage != null)
			{
				this.Image = this.NormalImage;
			}
		}

		/// <summary>
		/// Runs on every move, also while a button is held, so the hover picture replaces the
		/// pressed one as soon as the pointer moves.
		/// </summary>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs mevent)
		{
			base.OnMouseMove(mevent);
			if (this.HoverImage != null)
			{
				this.Image = this.HoverImage;
			}
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			if (this.NormalImage != null)
			{
				this.Image = this.NormalImage;
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
	}
}
