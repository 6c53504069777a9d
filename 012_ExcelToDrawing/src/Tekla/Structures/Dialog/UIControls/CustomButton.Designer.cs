namespace Tekla.Structures.Dialog.UIControls
{
    partial class CustomButton
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomButton
            // 
            this.ResumeLayout(false);

        }

        #endregion
    }
}
