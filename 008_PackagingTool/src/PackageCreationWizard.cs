/*
 * Builds the package creation wizard dialog. The constructor localizes the caption and the four
 * navigation buttons, then adds twelve pages. Every page gets the same business-logic object and
 * package details. The drawing selection and conversion pages also share one list of grid rows, so
 * rows held there by the selection page are the ones the conversion page sees. A saved size passed
 * to the constructor is applied when the form loads.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PackagingTool;

namespace PackagingTool
{
    public class PackageCreationWizard : Wizard.UI.WizardSheet
    {
        private IContainer components = null;
        /// <summary>
        /// Created once in the constructor and handed by reference to two pages; assigning a new
        /// list later would not reach either page.
        /// </summary>
        private List<System.Windows.Forms.DataGridViewRow> _selectedDrawingRows;
        private Size _initialSize;

        public PackageCreationWizard(PackagingBusinessLogic packagingLogic, PackageDetails package, Size initialSize)
        {
            this.InitializeComponent();
            this.Text = Localizer.GetString("albl_Package_Creation_Wizard");
            this.nextButton.Text = Localizer.GetString("albl_Next") + " >";
            this.backButton.Text = "< " + Localizer.GetString("albl_Back");
            this.finishButton.Text = Localizer.GetString("albl_Finish");
            this.cancelButton.Text = Localizer.GetString("albl_Cancel");
            this._initialSize = initialSize;
            this._selectedDrawingRows = new List<DataGridViewRow>();

            this.Pages.Add(new WelcomePage(packagingLogic, package));

            this.Pages.Add(new SelectionFilterPage(packagingLogic, package));
            // The same list instance goes to this page and the next one.
            this.Pages.Add(new DrawingSelectionPage(packagingLogic, package, this._selectedDrawingRows));
            this.Pages.Add(new DrawingConversionPage(packagingLogic, package, this._selectedDrawingRows));
            this.Pages.Add(new NcFileGenerationPage(packagingLogic, package));
            this.Pages.Add(new NcFileProgressPage(packagingLogic, package));
            this.Pages.Add(new ReportGenerationPage(packagingLogic, package));
            this.Pages.Add(new ReportProgressPage(packagingLogic, package));
            this.Pages.Add(new AdditionalFilesPage(packagingLogic, package));
            this.Pages.Add(new TransmittalDetailsPage(packagingLogic, package));
            this.Pages.Add(new SummaryPage(packagingLogic, package));
            this.Pages.Add(new FinishPage(packagingLogic, package));
        }

        /// <summary>
        /// The size kept from the last run replaces the size that fits the pages; an empty size
        /// (the first run) keeps it.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (!this._initialSize.IsEmpty)
                this.Size = this._initialSize;
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null unless set elsewhere;
            // the check guards that case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageCreationWizard));
            this.SuspendLayout();
            // 
            // PackageCreationWizard
            // 
            this.ClientSize = new System.Drawing.Size(384, 141);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PackageCreationWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Package Creation Wizard";
            this.ResumeLayout(false);

        }
    }
}
