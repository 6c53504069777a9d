/*
 * Renders a 30-pixel strip docked to the top of its parent form, with one button that toggles
 * whether that form stays on top of other windows. The Load handler records the parent form, and
 * the click handler and SetTopMost act on that record, so the button works only once a Form has
 * been found. The constructor makes the button's border and pressed and hover backgrounds fully
 * transparent.
 */
namespace PlateBeamConverter
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class CustomPanel : UserControl
    {
        public CustomPanel()
        {
            this.InitializeComponent();
            this.CustomButtonsBorderColor();
            this.CustomButtonsColors();
        }

        /// <summary>
        /// Keeps the button image in step with the form's TopMost value, so the icon always shows
        /// the current state.
        /// </summary>
        private void SetTopMost(bool topMost)
        {
            if (topMost)
            {
                this.parentForm.TopMost = true;
                this.stayOnTopButton.Image = Properties.Resources.TopMostOn;
            }
            else
            {
                this.parentForm.TopMost = false;
                this.stayOnTopButton.Image = Properties.Resources.TopMostOff;
            }
        }

        private void CustomPanelLoad(object sender, EventArgs e)
        {
            // Only a direct Form parent is taken; inside any other container parentForm stays null
            // and clicks do nothing.
            Form form = this.Parent as Form;
            if (form != null)
            {
                this.Location = new Point(0, 0);
                this.Dock = DockStyle.Top;
                this.Size = new Size(this.Size.Width, 30);
                this.parentForm = form;

                string localized = LocalizationTools.Localization.GetText("albl_Stay_on_top");
                this.toolTipStayOnTopOn.SetToolTip(this.stayOnTopButton, localized);
            }
        }

        private void CustomButtonsBorderColor()
        {
            // Alpha 0 makes the colour fully transparent, hiding the flat button border.
            this.stayOnTopButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        private void CustomButtonsColors()
        {
            this.stayOnTopButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(0, 255, 255, 255);
            this.stayOnTopButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(0, 255, 255, 255);
        }

        private void StayOnTopButtonClick(object sender, EventArgs e)
        {
            if (this.parentForm != null)
            {
                // Toggles from the form's live TopMost value rather than a cached flag.
                this.SetTopMost(!this.parentForm.TopMost);
            }
        }
    }
}
