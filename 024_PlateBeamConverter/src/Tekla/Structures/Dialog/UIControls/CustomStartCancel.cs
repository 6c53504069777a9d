namespace Tekla.Structures.Dialog.UIControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using LocalizeForm;
    using Tekla.Structures.Dialog;
    using Localization = LocalizeForm.Localization;

    /// <summary>
    /// CustomStartCancel user control.
    /// </summary>
    public sealed partial class CustomStartCancel : UserControl
    {
        #region Variables

        #region Events

        /// <summary>
        /// Backing delegates for the public events. Each stays null until something subscribes,
        /// which is why the click handlers test it before invoking.
        /// </summary>
        private EventHandler okEventHandler;
        private EventHandler cancelEventHandler;

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public CustomStartCancel()
        {
            // Must run first, because the lines below change the buttons it creates.
            this.InitializeComponent();

            // Dock the user control to the bottom of its parent control.
            this.Dock = DockStyle.Bottom;

            // Initialize the temporary model representation.
            Model = new Model.Model();

            // Writes to okButton and cancelButton, so it can only run after InitializeComponent.
            InvisibleBorderForCustomButtons();
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised when the start button is clicked.
        /// </summary>
        public event EventHandler OkButtonClick
        {
            // Handlers are kept in the private field so OkClicked can raise them; += on a null
            // delegate simply starts the list.
            add { this.okEventHandler += value; }
            remove { this.okEventHandler -= value; }
        }

        /// <summary>
        /// Raised when the cancel button is clicked.
        /// </summary>
        public event EventHandler CancelButtonClick
        {
            add { this.cancelEventHandler += value; }
            remove { this.cancelEventHandler -= value; }
        }

        /// <summary>
        /// OkButton Click event.
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">EventArgs</param>
        private void OkClicked(object sender, EventArgs e)
        {
            // Raise the registered OkButtonClick event.
            if (this.okEventHandler != null)
            {
                // Subscribers receive a null sender and null EventArgs, so they must not use
                // either.
                this.okEventHandler.Invoke(null, null);
            }

            // Close the dialog window.
            try // Temporary, until the dialog modifications are resolved.
            {
                // Any exception thrown here is shown in an error dialog instead of leaving the
                // click handler.
                this.FindForm();
            }
            catch (Exception exception)
            {
                // Can be thrown if the parent control could not be found.
                var text = Localization.GetText("albl_Ok_failed");
                // The title is the localized text followed by the fixed word "Error"; the
                // exception message is the detail.
                ErrorDialog.Show(String.Format("{0} {1}", text, "Error"), exception.Message, ErrorDialog.Severity.ERROR);
            }
        }

        /// <summary>
        /// CancelButton Click event.
        /// </summary>
        /// <param name="sender">Control</param>
        /// <param name="e">EventArgs</param>
        private void CancelClicked(object sender, EventArgs e)
        {
            // Raise the registered CancelButtonClick event.
            if (this.cancelEventHandler != null)
            {
                this.cancelEventHandler.Invoke(null, null);
            }

            // Close the dialog window.
            try // Temporary, until the dialog modifications are resolved.
            {
                this.FindForm();
            }
            catch (Exception exception)
            {
                // Can be thrown if the parent control could not be found.
                var text = Localization.GetText("albl_Cancel_failed");
                ErrorDialog.Show(String.Format("{0} {1}", text, "Error"), exception.Message, ErrorDialog.Severity.ERROR);
            }
        }

        /// <summary>
        /// Perform open events at recurring dialog openings.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            // Perform the base events.
            base.OnLoad(e);

            // Prepare the dialog window.
            this.FindForm();

            // Localize the dialog. (The designer mode localization will be reversed after restart.)
            if (!this.DesignMode)
            {
                // Runs after base.OnLoad, so handlers of the Load event have already run before
                // the texts are translated.
                Localization.Localize(this);
            }
        }

        #region Methods

        /// <summary>
        /// Localize the UserControl's ToolTips.
        /// </summary>
        private void LocalizeToolTips()
        {
            // Localize the strings used by the UserControl's ToolTips.
            var startToolTip = Localization.GetText("albl_Start");
            // Both buttons share the one ToolTip component created by the designer.
            this.buttonsToolTip.SetToolTip(this.okButton, startToolTip);

            var cancelToolTip = Localization.GetText("albl_Cancel");
            this.buttonsToolTip.SetToolTip(this.cancelButton, cancelToolTip);
        }
        /// <summary>
        /// Makes the borders of the custom buttons transparent.
        /// </summary>
        private void InvisibleBorderForCustomButtons()
        {
            // Alpha 0 makes the border colour fully transparent, so no frame is drawn around the
            // button images.
            this.okButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            this.cancelButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }
        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// Temporary model representation
        /// </summary>
        public static Model.Model Model { get; set; }
        #endregion
    }

}
