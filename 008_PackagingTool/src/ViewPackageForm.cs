/*
 * Shows a read-only view of one package and its files. The constructor copies the package's name,
 * source, title and description from the PackageDetails held in the caller's grid row Tag, then
 * fills FilesGrid with one row per packaged file, sorted by folder. Selecting a row previews that
 * file in the embedded WebBrowser, and double-clicking opens it through the shell. The
 * _populatingGrid flag is set in the constructor and cleared in the Shown handler, so selection
 * changes raised while the grid loads do not navigate the preview. The drawing columns stay hidden
 * until the check box is ticked, and the size and date columns sort on values stored in their
 * cells' Tag.
 */
using System;                                          // For DateTime.
using System.ComponentModel;                           // For ListSortDirection.
using System.Diagnostics;                              // For ProcessStartInfo.
using System.IO;                                       // For Path.
using System.Windows.Forms;                            // For Form and other UI stuff.

namespace PackagingTool
{
    public class ViewPackageForm : Form
    {
        /// <summary>
        /// Row from the caller's package list. Its Tag must hold a PackageDetails; every handler
        /// casts it again instead of caching the details.
        /// </summary>
        private DataGridViewRow      _packageRow;
        private PackagingBusinessLogic _packagingLogic;
        /// <summary>
        /// True from construction until the form is first shown. While it is set,
        /// FilesGrid_SelectionChanged ignores selection events, so adding, sorting and clearing
        /// rows never triggers a preview.
        /// </summary>
        private bool _populatingGrid;

        private IContainer components;
        private Panel TopPanel;
        private Panel BottomPanel;
        private Button CloseButton;
        private Button ViewHeaderDetailsButton;
        private Button ViewCoversheetButton;
        private Label PromptLabel;
        private Label DescriptionLabel;
        private Label TitleLabel;
        private TextBox DescriptionTextBox;
        private TextBox TitleTextBox;
        private SplitContainer SplitContainer;
        private DataGridView FilesGrid;
        private WebBrowser WebBrowser;
        private Label SourceLabel;
        private Label NameLabel;
        private TextBox SourceTextBox;
        private TextBox NameTextBox;
        private DataGridViewTextBoxColumn NameColumn;
        private DataGridViewTextBoxColumn TypeColumn;
        private DataGridViewTextBoxColumn SizeColumn;
        private DataGridViewTextBoxColumn LastChangedColumn;
        private DataGridViewTextBoxColumn FolderColumn;
        private DataGridViewTextBoxColumn StatusColumn;
        private DataGridViewTextBoxColumn DrawingTypeColumn;
        private DataGridViewTextBoxColumn DrawingNameColumn;
        private DataGridViewTextBoxColumn DrawingMarkColumn;
        private DataGridViewTextBoxColumn DrawingRevisionColumn;
        private DataGridViewTextBoxColumn DrawingSizeColumn;
        private DataGridViewCheckBoxColumn DrawingIssuedColumn;
        private DataGridViewCheckBoxColumn DrawingLockedColumn;
        private DataGridViewCheckBoxColumn DrawingFrozenColumn;
        private DataGridViewCheckBoxColumn DrawingIsMasterColumn;
        private DataGridViewTextBoxColumn DrawingStatusColumn;
        private DataGridViewTextBoxColumn DrawingTitle1Column;
        private DataGridViewTextBoxColumn DrawingTitle2Column;
        private DataGridViewTextBoxColumn DrawingTitle3Column;
        private CheckBox ShowDrawingDetailsCheckBox;

        public ViewPackageForm(
            PackagingBusinessLogic packagingLogic,
            DataGridViewRow  packageRow)
        {
            InitializeComponent();

            // These run after InitializeComponent, so the localized strings replace the English
            // design-time texts assigned there.
            PromptLabel.Text = Localizer.GetString("albl_Select_a_file_to_display_its_contents_in_the_preview_window__or_double_click_the_file_to_open_it_in_the_application_associated_with_its_file_type_");
            DescriptionLabel.Text = Localizer.GetString("albl_Package_Description_");
            TitleLabel.Text = Localizer.GetString("albl_Package_Title_");
            ViewCoversheetButton.Text = Localizer.GetString("albl_View_Coversheet___");
            ViewHeaderDetailsButton.Text = Localizer.GetString("albl_View_Header_Details___");
            CloseButton.Text = Localizer.GetString("albl_Close");
            NameColumn.HeaderText = Localizer.GetString("albl_Name");
            TypeColumn.HeaderText = Localizer.GetString("albl_Type");
            SizeColumn.HeaderText = Localizer.GetString("albl_Size");
            LastChangedColumn.HeaderText = Localizer.GetString("albl_Last_Changed");
            FolderColumn.HeaderText = Localizer.GetString("albl_Folder");
            StatusColumn.HeaderText = Localizer.GetString("albl_Status");
            NameLabel.Text = Localizer.GetString("albl_Package_Name_");
            SourceLabel.Text = Localizer.GetString("albl_Source_Package_");
            Text = Localizer.GetString("albl_View_Package_Form");

            DrawingTypeColumn.HeaderText = Localizer.GetString("albl_Drawing_Type");
            DrawingNameColumn.HeaderText = Localizer.GetString("albl_Drawing_Name");
            DrawingMarkColumn.HeaderText = Localizer.GetString("albl_Drawing_Mark");
            DrawingRevisionColumn.HeaderText = Localizer.GetString("albl_Drawing_Revision");
            DrawingSizeColumn.HeaderText = Localizer.GetString("albl_Drawing_Size");
            DrawingIssuedColumn.HeaderText = Localizer.GetString("albl_Drawing_Issued");
            DrawingLockedColumn.HeaderText = Localizer.GetString("albl_Drawing_Locked");
            DrawingFrozenColumn.HeaderText = Localizer.GetString("albl_Drawing_Frozen");
            DrawingIsMasterColumn.HeaderText = Localizer.GetString("albl_Drawing_Is_Master");
            DrawingStatusColumn.HeaderText = Localizer.GetString("albl_Drawing_Status");
            DrawingTitle1Column.HeaderText = Localizer.GetString("albl_Drawing_Title1");
            DrawingTitle2Column.HeaderText = Localizer.GetString("albl_Drawing_Title2");
            DrawingTitle3Column.HeaderText = Localizer.GetString("albl_Drawing_Title3");

            ShowDrawingDetailsCheckBox.Text = Localizer.GetString("albl_Show_drawing_details_in_grid");

            _packageRow      = packageRow;
            _packagingLogic = packagingLogic;

            // Fill in editable fields (read-only here) from package details.

            var packageDetails = (PackageDetails) _packageRow.Tag;
            // The designer marks these text boxes ReadOnly, so the values are for display only.
            TitleTextBox.Text = packageDetails.Title;
            DescriptionTextBox.Text = packageDetails.Description;
            NameTextBox.Text = packageDetails.PackageName;
            SourceTextBox.Text = packageDetails.SourcePackageName;

            // The drawing columns start hidden to match the check box, which starts unchecked.
            ShowDrawingColumns(false);

            // Fill the files grid.
            _populatingGrid = true;
            // The flag is already set here, so the SelectionChanged events raised by Rows.Clear,
            // Rows.Add and Sort are ignored.
            PopulateFilesGrid();
        }


        /// <summary>
        /// Shows or hides all thirteen drawing columns together. It is called with false from the
        /// constructor and with the check box state on every change.
        /// </summary>
        private void ShowDrawingColumns(bool visible)
        {
            DrawingTypeColumn.Visible = visible;
            DrawingNameColumn.Visible = visible;
            DrawingMarkColumn.Visible = visible;
            DrawingRevisionColumn.Visible = visible;
            DrawingSizeColumn.Visible = visible;
            DrawingIssuedColumn.Visible = visible;
            DrawingLockedColumn.Visible = visible;
            DrawingFrozenColumn.Visible = visible;
            DrawingIsMasterColumn.Visible = visible;
            DrawingStatusColumn.Visible = visible;
            DrawingTitle1Column.Visible = visible;
            DrawingTitle2Column.Visible = visible;
            DrawingTitle3Column.Visible = visible;
        }


        /// <summary>
        /// Rebuilds the grid from scratch. The common cells come from PopulateFileRow, and the
        /// status text comes from GetPackagedStatusString. An empty PackagedFiles list leaves the
        /// grid with no rows.
        /// </summary>
        private void PopulateFilesGrid()
        {
            // Populate grid with Name and Type information for each file in the package.

            FilesGrid.Rows.Clear();

            var packageDetails = (PackageDetails) _packageRow.Tag;

            foreach(PackagedFile packagedFile in packageDetails.PackagedFiles)
            {
                // Rows.Add returns the new row's index. The index stays valid for the rest of this
                // iteration because sorting waits until all rows are added.
                int rowIndex = FilesGrid.Rows.Add();
                _packagingLogic.PopulateFileRow(packagedFile, packageDetails, FilesGrid.Rows[rowIndex]);

                FilesGrid.Rows[rowIndex].Cells[StatusColumn.Name].Value = _packagingLogic.GetPackagedStatusString(packagedFile.Status);
				
                // Only drawing files get drawing cells. For other files those cells keep no value.
                if (packagedFile.FileType == PackagedFileType.Drawing)
                {
                    FilesGrid.Rows[rowIndex].Cells[DrawingTypeColumn.Name].Value = packagedFile.GetAttribute("DrawingType");
                    FilesGrid.Rows[rowIndex].Cells[DrawingNameColumn.Name].Value = packagedFile.GetAttribute("DrawingName");
                    FilesGrid.Rows[rowIndex].Cells[DrawingMarkColumn.Name].Value = packagedFile.GetAttribute("DrawingMark");
                    FilesGrid.Rows[rowIndex].Cells[DrawingRevisionColumn.Name].Value = packagedFile.GetAttribute("DrawingRevision");
                    FilesGrid.Rows[rowIndex].Cells[DrawingSizeColumn.Name].Value = packagedFile.GetAttribute("DrawingSize");
                    // The flag attributes are read as bool because these four are check box
                    // columns.
                    FilesGrid.Rows[rowIndex].Cells[DrawingIssuedColumn.Name].Value = packagedFile.GetAttributeAsBool("DrawingIsIssued");
                    FilesGrid.Rows[rowIndex].Cells[DrawingLockedColumn.Name].Value = packagedFile.GetAttributeAsBool("DrawingIsLocked");
                    FilesGrid.Rows[rowIndex].Cells[DrawingFrozenColumn.Name].Value = packagedFile.GetAttributeAsBool("DrawingIsFrozen");
                    FilesGrid.Rows[rowIndex].Cells[DrawingIsMasterColumn.Name].Value = packagedFile.GetAttributeAsBool("DrawingIsMaster");
                    FilesGrid.Rows[rowIndex].Cells[DrawingStatusColumn.Name].Value = packagedFile.GetAttribute("DrawingUpToDateStatus");
                    FilesGrid.Rows[rowIndex].Cells[DrawingTitle1Column.Name].Value = packagedFile.GetAttribute("DrawingTitle1");
                    FilesGrid.Rows[rowIndex].Cells[DrawingTitle2Column.Name].Value = packagedFile.GetAttribute("DrawingTitle2");
                    FilesGrid.Rows[rowIndex].Cells[DrawingTitle3Column.Name].Value = packagedFile.GetAttribute("DrawingTitle3");
                }
            }

            // Folder sorting uses the grid's default comparison, since FilesGrid_SortCompare
            // handles only the size and last-changed columns. ClearSelection follows so that no
            // file starts out selected.
            FilesGrid.Sort(FolderColumn, ListSortDirection.Ascending);
            FilesGrid.ClearSelection();
        }

        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The dialog is modal, and it is disposed explicitly because a form shown with ShowDialog
        /// is not disposed when it closes.
        /// </summary>
        private void ViewHeaderDetailsButton_Click(object sender, System.EventArgs e)
        {
            var form = new HeaderDetailsForm(_packageRow);
            form.ShowDialog(this);
            form.Dispose();
        }

        /// <summary>
        /// MultiSelect is false, so SelectedRows[0] is the only selected row. The preview path
        /// joins PackageFolder and PackagedName; for example, folder C:\Pkg and name a.pdf give
        /// C:\Pkg\a.pdf. With nothing selected, the browser shows an empty page.
        /// </summary>
        private void FilesGrid_SelectionChanged(object sender, System.EventArgs e)
        {
            if(!_populatingGrid)
            {
                if(FilesGrid.SelectedRows.Count > 0)
                {
                    var packageDetails = (PackageDetails) _packageRow.Tag;
                    // The row Tag is cast to PackagedFile, so every grid row must carry one.
                    var packagedFile   = (PackagedFile) FilesGrid.SelectedRows[0].Tag;
                    string filePath = Path.Combine(packageDetails.PackageFolder, packagedFile.PackagedName);
                    WebBrowser.Navigate(filePath);
                }
                else
                {
                    WebBrowser.DocumentText = "<html></html>";
                }
            }
        }

        /// <summary>
        /// Leaving Handled false keeps the grid's default text comparison for every other column.
        /// The size and date columns compare typed values from the cell Tags. For example, sizes 9
        /// and 10 give -1 here, whereas text order would put "10" before "9".
        /// </summary>
        private void FilesGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            e.Handled = false;

            // This matches the column's Name string, which InitializeComponent sets to
            // "SizeColumn". Renaming that column would silently fall back to text sorting.
            if(e.Column.Name == "SizeColumn")
            {
                // The cast throws if the cell Tag is null or not a long.
                long size1 = (long) FilesGrid.Rows[e.RowIndex1].Cells[e.Column.Name].Tag;
                long size2 = (long) FilesGrid.Rows[e.RowIndex2].Cells[e.Column.Name].Tag;

                if(size1 > size2)
                    e.SortResult = 1;
                else if(size1 < size2)
                    e.SortResult = -1;
                else
                    e.SortResult = 0;

                e.Handled = true;
            }
            else if(e.Column.Name == "LastChangedColumn")
            {
                // Uses the same rule as the size branch: the Tag must hold a DateTime, or the cast
                // throws.
                var date1 = (DateTime) FilesGrid.Rows[e.RowIndex1].Cells[e.Column.Name].Tag;
                var date2 = (DateTime) FilesGrid.Rows[e.RowIndex2].Cells[e.Column.Name].Tag;

                if(date1 > date2)
                    e.SortResult = 1;
                else if(date1 < date2)
                    e.SortResult = -1;
                else
                    e.SortResult = 0;

                e.Handled = true;
            }
        }

        /// <summary>
        /// Acts on the selected row rather than e.RowIndex; with FullRowSelect, the double-clicked
        /// row is normally the selected one.
        /// </summary>
        private void FilesGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Open file with associated application.

            if(FilesGrid.SelectedRows.Count > 0)
            {
                var packageDetails = (PackageDetails) _packageRow.Tag;
                var packagedFile   = (PackagedFile) FilesGrid.SelectedRows[0].Tag;
                string filePath = Path.Combine(packageDetails.PackageFolder, packagedFile.PackagedName);

                // UseShellExecute lets Windows choose the application associated with the file's
                // extension. ErrorDialog lets the shell show its own dialog when that fails.
                var startInfo = new ProcessStartInfo(filePath);
                startInfo.ErrorDialog = true;
                startInfo.UseShellExecute = true;

                // Any exception from Process.Start is reported with only the file name, not the
                // full path.
                try
                {
                    Process.Start(startInfo);
                }
                catch
                {
                    _packagingLogic.ShowErrorMessage(this, string.Format(Localizer.GetString("albl_Couldn_t_open__0_"), Path.GetFileName(filePath)));
                }
            }
        }

        /// <summary>
        /// Skipped when the application itself is exiting. Otherwise the browser loads an empty
        /// page, and DoEvents pumps messages until ReadyState reaches Complete, so the form
        /// finishes closing only after that load has completed.
        /// </summary>
        private void ViewPackageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(e.CloseReason != CloseReason.ApplicationExitCall)
            {
                // Close web browser.

                WebBrowser.DocumentText = "<html></html>";

                while(WebBrowser.ReadyState != WebBrowserReadyState.Complete)
                    Application.DoEvents();   // Wait.
            }
        }

        /// <summary>
        /// The columns are sized to their content only now that the rows exist. The selection is
        /// cleared once more before the flag is dropped, so from here on each user selection shows
        /// a preview. Until then, the browser shows a localized hint.
        /// </summary>
        private void ViewPackageForm_Shown(object sender, System.EventArgs e)
        {
            FilesGrid.AutoResizeColumns();
            FilesGrid.ClearSelection();
            _populatingGrid = false;
            WebBrowser.DocumentText = "<html><p>" + Localizer.GetString("albl_Select_a_file_in_the_grid_to_display_a_preview_of_it_here_") + "</p></html>";
        }

        /// <summary>
        /// GetCoversheetFileName returns null or empty when the package has no coversheet, which
        /// leads to an error message instead of the dialog.
        /// </summary>
        private void ViewCoversheetButton_Click(object sender, System.EventArgs e)
        {
            // Choose the coversheet, whether it's in the main disk view folder or in the details folder.

            string coversheetPath = _packagingLogic.GetCoversheetFileName((PackageDetails) _packageRow.Tag);

            if(string.IsNullOrEmpty(coversheetPath))
            {
                _packagingLogic.ShowErrorMessage(this, Localizer.GetString("albl_No_coversheet_found_for_this_package"));
            }
            else
            {
                // Open dialog to display coversheet.

                var form = new ViewCoversheetForm(coversheetPath);
                // The coversheet dialog is modal and is disposed after it closes, as with the
                // header details dialog.
                form.ShowDialog(this);
                form.Dispose();
            }
        }

        private void ShowDrawingDetailsCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ShowDrawingColumns(ShowDrawingDetailsCheckBox.Checked);
        }

        /// <summary>
        /// Disposes the designer's component container when it exists, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the read-only fields sit at the top, the buttons at the bottom, and a
        /// splitter between the files grid and the browser. The column Name strings set here are
        /// the keys used by PopulateFilesGrid and FilesGrid_SortCompare. CloseButton is both
        /// AcceptButton and CancelButton, so Enter and Esc close the form, and every event handler
        /// in the class is wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            var headerCellStyle = new DataGridViewCellStyle();
            var defaultCellStyle = new DataGridViewCellStyle();
            var sizeCellStyle = new DataGridViewCellStyle();
            var resources = new ComponentResourceManager(typeof(ViewPackageForm));
            TopPanel = new Panel();
            SourceLabel = new Label();
            NameLabel = new Label();
            SourceTextBox = new TextBox();
            NameTextBox = new TextBox();
            PromptLabel = new Label();
            DescriptionLabel = new Label();
            TitleLabel = new Label();
            DescriptionTextBox = new TextBox();
            TitleTextBox = new TextBox();
            BottomPanel = new Panel();
            ShowDrawingDetailsCheckBox = new CheckBox();
            ViewCoversheetButton = new Button();
            ViewHeaderDetailsButton = new Button();
            CloseButton = new Button();
            SplitContainer = new SplitContainer();
            FilesGrid = new DataGridView();
            NameColumn = new DataGridViewTextBoxColumn();
            TypeColumn = new DataGridViewTextBoxColumn();
            SizeColumn = new DataGridViewTextBoxColumn();
            LastChangedColumn = new DataGridViewTextBoxColumn();
            FolderColumn = new DataGridViewTextBoxColumn();
            StatusColumn = new DataGridViewTextBoxColumn();
            DrawingTypeColumn = new DataGridViewTextBoxColumn();
            DrawingNameColumn = new DataGridViewTextBoxColumn();
            DrawingMarkColumn = new DataGridViewTextBoxColumn();
            DrawingRevisionColumn = new DataGridViewTextBoxColumn();
            DrawingSizeColumn = new DataGridViewTextBoxColumn();
            DrawingIssuedColumn = new DataGridViewCheckBoxColumn();
            DrawingLockedColumn = new DataGridViewCheckBoxColumn();
            DrawingFrozenColumn = new DataGridViewCheckBoxColumn();
            DrawingIsMasterColumn = new DataGridViewCheckBoxColumn();
            DrawingStatusColumn = new DataGridViewTextBoxColumn();
            DrawingTitle1Column = new DataGridViewTextBoxColumn();
            DrawingTitle2Column = new DataGridViewTextBoxColumn();
            DrawingTitle3Column = new DataGridViewTextBoxColumn();
            WebBrowser = new WebBrowser();
            TopPanel.SuspendLayout();
            BottomPanel.SuspendLayout();
            ((ISupportInitialize) SplitContainer).BeginInit();
            SplitContainer.Panel1.SuspendLayout();
            SplitContainer.Panel2.SuspendLayout();
            SplitContainer.SuspendLayout();
            ((ISupportInitialize) FilesGrid).BeginInit();
            SuspendLayout();
            //
            // TopPanel
            //
            TopPanel.Controls.Add(SourceLabel);
            TopPanel.Controls.Add(NameLabel);
            TopPanel.Controls.Add(SourceTextBox);
            TopPanel.Controls.Add(NameTextBox);
            TopPanel.Controls.Add(PromptLabel);
            TopPanel.Controls.Add(DescriptionLabel);
            TopPanel.Controls.Add(TitleLabel);
            TopPanel.Controls.Add(DescriptionTextBox);
            TopPanel.Controls.Add(TitleTextBox);
            TopPanel.Dock = DockStyle.Top;
            TopPanel.Location = new System.Drawing.Point(0, 0);
            TopPanel.Name = "TopPanel";
            TopPanel.Size = new System.Drawing.Size(984, 100);
            TopPanel.TabIndex = 1;
            //
            // SourceLabel
            //
            SourceLabel.AutoSize = true;
            SourceLabel.Location = new System.Drawing.Point(10, 43);
            SourceLabel.Name = "SourceLabel";
            SourceLabel.Size = new System.Drawing.Size(90, 13);
            SourceLabel.TabIndex = 2;
            SourceLabel.Text = "Source Package:";
            //
            // NameLabel
            //
            NameLabel.AutoSize = true;
            NameLabel.Location = new System.Drawing.Point(10, 16);
            NameLabel.Name = "NameLabel";
            NameLabel.Size = new System.Drawing.Size(84, 13);
            NameLabel.TabIndex = 0;
            NameLabel.Text = "Package Name:";
            //
            // SourceTextBox
            //
            SourceTextBox.Location = new System.Drawing.Point(150, 40);
            SourceTextBox.Name = "SourceTextBox";
            SourceTextBox.ReadOnly = true;
            SourceTextBox.Size = new System.Drawing.Size(300, 20);
            SourceTextBox.TabIndex = 3;
            //
            // NameTextBox
            //
            NameTextBox.Location = new System.Drawing.Point(150, 13);
            NameTextBox.Name = "NameTextBox";
            NameTextBox.ReadOnly = true;
            NameTextBox.Size = new System.Drawing.Size(300, 20);
            NameTextBox.TabIndex = 1;
            //
            // PromptLabel
            //
            PromptLabel.AutoSize = true;
            PromptLabel.Location = new System.Drawing.Point(13, 70);
            PromptLabel.Name = "PromptLabel";
            PromptLabel.Size = new System.Drawing.Size(644, 13);
            PromptLabel.TabIndex = 8;
            PromptLabel.Text = "Select a file to display its contents in the preview window, or double-click the file to open it in the application associated with its file type.";
            //
            // DescriptionLabel
            //
            DescriptionLabel.AutoSize = true;
            DescriptionLabel.Location = new System.Drawing.Point(480, 43);
            DescriptionLabel.Name = "DescriptionLabel";
            DescriptionLabel.Size = new System.Drawing.Size(109, 13);
            DescriptionLabel.TabIndex = 6;
            DescriptionLabel.Text = "Package Description:";
            //
            // TitleLabel
            //
            TitleLabel.AutoSize = true;
            TitleLabel.Location = new System.Drawing.Point(480, 16);
            TitleLabel.Name = "TitleLabel";
            TitleLabel.Size = new System.Drawing.Size(76, 13);
            TitleLabel.TabIndex = 4;
            TitleLabel.Text = "Package Title:";
            //
            // DescriptionTextBox
            //
            DescriptionTextBox.Location = new System.Drawing.Point(620, 40);
            DescriptionTextBox.Name = "DescriptionTextBox";
            DescriptionTextBox.ReadOnly = true;
            DescriptionTextBox.Size = new System.Drawing.Size(350, 20);
            DescriptionTextBox.TabIndex = 7;
            //
            // TitleTextBox
            //
            TitleTextBox.Location = new System.Drawing.Point(620, 13);
            TitleTextBox.Name = "TitleTextBox";
            TitleTextBox.ReadOnly = true;
            TitleTextBox.Size = new System.Drawing.Size(350, 20);
            TitleTextBox.TabIndex = 5;
            //
            // BottomPanel
            //
            BottomPanel.Controls.Add(ShowDrawingDetailsCheckBox);
            BottomPanel.Controls.Add(ViewCoversheetButton);
            BottomPanel.Controls.Add(ViewHeaderDetailsButton);
            BottomPanel.Controls.Add(CloseButton);
            BottomPanel.Dock = DockStyle.Bottom;
            BottomPanel.Location = new System.Drawing.Point(0, 484);
            BottomPanel.Name = "BottomPanel";
            BottomPanel.Size = new System.Drawing.Size(984, 80);
            BottomPanel.TabIndex = 0;
            //
            // ShowDrawingDetailsCheckBox
            //
            ShowDrawingDetailsCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ShowDrawingDetailsCheckBox.AutoSize = true;
            ShowDrawingDetailsCheckBox.Location = new System.Drawing.Point(15, 15);
            ShowDrawingDetailsCheckBox.Name = "ShowDrawingDetailsCheckBox";
            ShowDrawingDetailsCheckBox.Size = new System.Drawing.Size(157, 17);
            ShowDrawingDetailsCheckBox.TabIndex = 3;
            ShowDrawingDetailsCheckBox.Text = "Show drawing details in grid";
            ShowDrawingDetailsCheckBox.UseVisualStyleBackColor = true;
            ShowDrawingDetailsCheckBox.CheckedChanged += new EventHandler(ShowDrawingDetailsCheckBox_CheckedChanged);
            //
            // ViewCoversheetButton
            //
            ViewCoversheetButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ViewCoversheetButton.Location = new System.Drawing.Point(220, 43);
            ViewCoversheetButton.Name = "ViewCoversheetButton";
            ViewCoversheetButton.Size = new System.Drawing.Size(200, 23);
            ViewCoversheetButton.TabIndex = 1;
            ViewCoversheetButton.Text = "View Coversheet...";
            ViewCoversheetButton.UseVisualStyleBackColor = true;
            ViewCoversheetButton.Click += new EventHandler(ViewCoversheetButton_Click);
            //
            // ViewHeaderDetailsButton
            //
            ViewHeaderDetailsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ViewHeaderDetailsButton.Location = new System.Drawing.Point(13, 44);
            ViewHeaderDetailsButton.Name = "ViewHeaderDetailsButton";
            ViewHeaderDetailsButton.Size = new System.Drawing.Size(200, 23);
            ViewHeaderDetailsButton.TabIndex = 0;
            ViewHeaderDetailsButton.Text = "View Header Details...";
            ViewHeaderDetailsButton.UseVisualStyleBackColor = true;
            ViewHeaderDetailsButton.Click += new EventHandler(ViewHeaderDetailsButton_Click);
            //
            // CloseButton
            //
            CloseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CloseButton.DialogResult = DialogResult.Cancel;
            CloseButton.Location = new System.Drawing.Point(872, 45);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new System.Drawing.Size(100, 23);
            CloseButton.TabIndex = 2;
            CloseButton.Text = "Close";
            CloseButton.UseVisualStyleBackColor = true;
            CloseButton.Click += new EventHandler(CloseButton_Click);
            //
            // SplitContainer
            //
            SplitContainer.Dock = DockStyle.Fill;
            SplitContainer.Location = new System.Drawing.Point(0, 100);
            SplitContainer.Name = "SplitContainer";
            SplitContainer.Panel1.Controls.Add(FilesGrid);
            SplitContainer.Panel2.Controls.Add(WebBrowser);
            SplitContainer.Size = new System.Drawing.Size(984, 384);
            SplitContainer.SplitterDistance = 328;
            SplitContainer.TabIndex = 2;
            //
            // FilesGrid
            //
            FilesGrid.AllowUserToAddRows = false;
            FilesGrid.AllowUserToDeleteRows = false;
            FilesGrid.AllowUserToResizeRows = false;
            FilesGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            FilesGrid.ColumnHeadersDefaultCellStyle = headerCellStyle;
            FilesGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            FilesGrid.Columns.AddRange(new DataGridViewColumn[]
            {
                NameColumn,
                TypeColumn,
                SizeColumn,
                LastChangedColumn,
                FolderColumn,
                StatusColumn,
                DrawingTypeColumn,
                DrawingNameColumn,
                DrawingMarkColumn,
                DrawingRevisionColumn,
                DrawingSizeColumn,
                DrawingIssuedColumn,
                DrawingLockedColumn,
                DrawingFrozenColumn,
                DrawingIsMasterColumn,
                DrawingStatusColumn,
                DrawingTitle1Column,
                DrawingTitle2Column,
                DrawingTitle3Column
            });
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            FilesGrid.DefaultCellStyle = defaultCellStyle;
            FilesGrid.Dock = DockStyle.Fill;
            FilesGrid.Location = new System.Drawing.Point(0, 0);
            FilesGrid.MultiSelect = false;
            FilesGrid.Name = "FilesGrid";
            FilesGrid.ReadOnly = true;
            FilesGrid.RowHeadersVisible = false;
            FilesGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            FilesGrid.Size = new System.Drawing.Size(328, 384);
            FilesGrid.TabIndex = 0;
            FilesGrid.CellDoubleClick += new DataGridViewCellEventHandler(FilesGrid_CellDoubleClick);
            FilesGrid.SelectionChanged += new EventHandler(FilesGrid_SelectionChanged);
            FilesGrid.SortCompare += new DataGridViewSortCompareEventHandler(FilesGrid_SortCompare);
            //
            // NameColumn
            //
            NameColumn.HeaderText = "Name";
            NameColumn.Name = "NameColumn";
            NameColumn.ReadOnly = true;
            NameColumn.Width = 60;
            //
            // TypeColumn
            //
            TypeColumn.HeaderText = "Type";
            TypeColumn.Name = "TypeColumn";
            TypeColumn.ReadOnly = true;
            TypeColumn.Width = 56;
            //
            // SizeColumn
            //
            sizeCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            SizeColumn.DefaultCellStyle = sizeCellStyle;
            SizeColumn.HeaderText = "Size";
            SizeColumn.Name = "SizeColumn";
            SizeColumn.ReadOnly = true;
            SizeColumn.Width = 52;
            //
            // LastChangedColumn
            //
            LastChangedColumn.HeaderText = "Last Changed";
            LastChangedColumn.Name = "LastChangedColumn";
            LastChangedColumn.ReadOnly = true;
            LastChangedColumn.Width = 69;
            //
            // FolderColumn
            //
            FolderColumn.HeaderText = "Folder";
            FolderColumn.Name = "FolderColumn";
            FolderColumn.ReadOnly = true;
            FolderColumn.Width = 61;
            //
            // StatusColumn
            //
            StatusColumn.HeaderText = "Status";
            StatusColumn.Name = "StatusColumn";
            StatusColumn.ReadOnly = true;
            //
            // DrawingTypeColumn
            //
            DrawingTypeColumn.HeaderText = "Drawing Type";
            DrawingTypeColumn.Name = "DrawingTypeColumn";
            DrawingTypeColumn.ReadOnly = true;
            //
            // DrawingNameColumn
            //
            DrawingNameColumn.HeaderText = "Drawing Name";
            DrawingNameColumn.Name = "DrawingNameColumn";
            DrawingNameColumn.ReadOnly = true;
            //
            // DrawingMarkColumn
            //
            DrawingMarkColumn.HeaderText = "Drawing Mark";
            DrawingMarkColumn.Name = "DrawingMarkColumn";
            DrawingMarkColumn.ReadOnly = true;
            //
            // DrawingRevisionColumn
            //
            DrawingRevisionColumn.HeaderText = "Drawing Revision";
            DrawingRevisionColumn.Name = "DrawingRevisionColumn";
            DrawingRevisionColumn.ReadOnly = true;
            //
            // DrawingSizeColumn
            //
            DrawingSizeColumn.HeaderText = "Drawing Size";
            DrawingSizeColumn.Name = "DrawingSizeColumn";
            DrawingSizeColumn.ReadOnly = true;
            //
            // DrawingIssuedColumn
            //
            DrawingIssuedColumn.HeaderText = "Drawing Issued";
            DrawingIssuedColumn.Name = "DrawingIssuedColumn";
            DrawingIssuedColumn.ReadOnly = true;
            DrawingIssuedColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            //
            // DrawingLockedColumn
            //
            DrawingLockedColumn.HeaderText = "Drawing Locked";
            DrawingLockedColumn.Name = "DrawingLockedColumn";
            DrawingLockedColumn.ReadOnly = true;
            DrawingLockedColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            //
            // DrawingFrozenColumn
            //
            DrawingFrozenColumn.HeaderText = "Drawing Frozen";
            DrawingFrozenColumn.Name = "DrawingFrozenColumn";
            DrawingFrozenColumn.ReadOnly = true;
            DrawingFrozenColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            //
            // DrawingIsMasterColumn
            //
            DrawingIsMasterColumn.HeaderText = "Drawing Is Master";
            DrawingIsMasterColumn.Name = "DrawingIsMasterColumn";
            DrawingIsMasterColumn.ReadOnly = true;
            DrawingIsMasterColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            //
            // DrawingStatusColumn
            //
            DrawingStatusColumn.HeaderText = "Drawing Status";
            DrawingStatusColumn.Name = "DrawingStatusColumn";
            DrawingStatusColumn.ReadOnly = true;
            //
            // DrawingTitle1Column
            //
            DrawingTitle1Column.HeaderText = "Drawing Title1";
            DrawingTitle1Column.Name = "DrawingTitle1Column";
            DrawingTitle1Column.ReadOnly = true;
            //
            // DrawingTitle2Column
            //
            DrawingTitle2Column.HeaderText = "Drawing Title2";
            DrawingTitle2Column.Name = "DrawingTitle2Column";
            DrawingTitle2Column.ReadOnly = true;
            //
            // DrawingTitle3Column
            //
            DrawingTitle3Column.HeaderText = "Drawing Title3";
            DrawingTitle3Column.Name = "DrawingTitle3Column";
            DrawingTitle3Column.ReadOnly = true;
            //
            // WebBrowser
            //
            WebBrowser.AllowWebBrowserDrop = false;
            WebBrowser.Dock = DockStyle.Fill;
            WebBrowser.Location = new System.Drawing.Point(0, 0);
            WebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            WebBrowser.Name = "WebBrowser";
            WebBrowser.Size = new System.Drawing.Size(652, 384);
            WebBrowser.TabIndex = 0;
            //
            // ViewPackageForm
            //
            AcceptButton = CloseButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = CloseButton;
            ClientSize = new System.Drawing.Size(984, 564);
            Controls.Add(SplitContainer);
            Controls.Add(BottomPanel);
            Controls.Add(TopPanel);
            Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(800, 400);
            Name = "ViewPackageForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "View Package Form";
            FormClosing += new FormClosingEventHandler(ViewPackageForm_FormClosing);
            Shown += new EventHandler(ViewPackageForm_Shown);
            TopPanel.ResumeLayout(false);
            TopPanel.PerformLayout();
            BottomPanel.ResumeLayout(false);
            BottomPanel.PerformLayout();
            SplitContainer.Panel1.ResumeLayout(false);
            SplitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize) SplitContainer).EndInit();
            SplitContainer.ResumeLayout(false);
            ((ISupportInitialize) FilesGrid).EndInit();
            ResumeLayout(false);
        }
    }
}
