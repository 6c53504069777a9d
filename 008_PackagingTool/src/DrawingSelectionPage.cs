/*
 * Shows the model's drawings in a grid as a wizard page, with one extra row for each file of a
 * previous package whose drawing is no longer in the list. The user ticks the drawings to convert
 * and picks PDF, DXF or DWG. The constructor fills the grid through PackagingBusinessLogic and
 * restores the format from the source package. The tick handlers only change rows that hold a
 * PackagedFile or an exportable Drawing. On Next the ticked rows are written into the shared
 * PackageDetails and the caller's row list, and the wizard moves to the conversion page or, when
 * no real drawing is ticked, to the NC page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Wizard.UI;
using Tekla.Structures.Drawing;

namespace PackagingTool
{
    /// <summary>
    /// Each grid row's Tag is either a Drawing from the model or a PackagedFile for a drawing
    /// deleted since the previous package, and every handler below branches on that type.
    /// </summary>
    public class DrawingSelectionPage : InternalWizardPage
    {
        #region Fields

        /// <summary>
        /// Does the loading, row filling, exportability checks and checks of the Tekla Structures
        /// window for this page.
        /// </summary>
        private PackagingBusinessLogic _packagingLogic;

        /// <summary>
        /// The package shared with the rest of the wizard; WizardNext overwrites its Drawings,
        /// DrawingType and EmbedFontsInPdfs, and removes its drawing entries from PackagedFiles.
        /// </summary>
        private PackageDetails _package;
        /// <summary>
        /// Loaded again on each PopulateDrawingsGrid call; only its keys fill grid rows, and the
        /// whole map goes to FindDeletedDrawingFiles and GetDrawingsForSelectedParts.
        /// </summary>
        private Dictionary<Drawing, string> _drawings;
        /// <summary>
        /// Owned by the caller; WizardNext clears it and refills it with every ticked row,
        /// including rows for deleted drawings.
        /// </summary>
        private List<DataGridViewRow> _selectedRows;
        /// <summary>
        /// Makes the column sizing and selection clearing in SetActive happen only on the page's
        /// first activation.
        /// </summary>
        bool _firstSetActive = true;

        #endregion

        public DrawingSelectionPage(PackagingBusinessLogic packagingLogic, PackageDetails package, List<DataGridViewRow> selectedRows)
        {
            InitializeComponent();

            Banner.Subtitle = Localizer.GetString("albl_Select_the_drawings_you_wish_to_convert_to_a_portable_format_for_packaging_by_using_the_check_boxes_in_the__Select__column_");
            Banner.Title = Localizer.GetString("albl_Drawing_Selection");
            AutoSelectButton.Text = Localizer.GetString("albl_Auto_Select_Drawings");
            AutoSelectLabel.Text = Localizer.GetString("albl_Click__Auto_Select_Drawings__to_automatically_select_the_drawings_for_the_parts_etc");
            SelectColumn.HeaderText = Localizer.GetString("albl_Select");
            TypeColumn.HeaderText = Localizer.GetString("albl_Type");
            NameColumn.HeaderText = Localizer.GetString("albl_Name");
            MarkColumn.HeaderText = Localizer.GetString("albl_Mark");
            CreatedColumn.HeaderText = Localizer.GetString("albl_Created");
            ModifiedColumn.HeaderText = Localizer.GetString("albl_Modified");
            PreviouslyPackagedColumn.HeaderText = Localizer.GetString("albl_Previously_Packaged");
            ModifiedSinceColumn.HeaderText = Localizer.GetString("albl_Modified_Since_Previously_Packaged");
            DeletedSinceColumn.HeaderText = Localizer.GetString("albl_Deleted_Since_Previously_Packaged");
            ToggleTicksButton.Text = Localizer.GetString("albl_Select_Deselect_Highlighted_Row_s_");
            PromptLabel.Text = Localizer.GetString("albl_Click_Next_to_continue__and_start_the_conversion_process_if_drawings_have_been_selected_");
            TickAllButton.Text = Localizer.GetString("albl_Select_All");
            UntickAllButton.Text = Localizer.GetString("albl_Deselect_All");
            ConvertToLabel.Text = Localizer.GetString("albl_Convert_To_");
            RevisionColumn.HeaderText = Localizer.GetString("albl_Revision");
            SizeColumn.HeaderText = Localizer.GetString("albl_Size");
            IssueColumn.HeaderText = Localizer.GetString("albl_Issue");
            LockColumn.HeaderText = Localizer.GetString("albl_Lock");
            FreezeColumn.HeaderText = Localizer.GetString("albl_Freeze");
            MasterColumn.HeaderText = Localizer.GetString("albl_Master");
            UpToDateColumn.HeaderText = Localizer.GetString("albl_Up_To_Date");
            Title1Column.HeaderText = Localizer.GetString("albl_Title1");
            Title2Column.HeaderText = Localizer.GetString("albl_Title2");
            Title3Column.HeaderText = Localizer.GetString("albl_Title3");
            EmbedFontsCheckBox.Text = Localizer.GetString("albl_Embed_fonts_as_vectors_in_PDFs___Increases_file_size__but_means_that_fonts_do_not_have_to_be_present_installed_when_viewing_");
            
            _packagingLogic = packagingLogic;
            _package = package;
            _selectedRows = selectedRows;

            // Must run before the Rows.Count checks below, which enable or disable every control
            // from the filled grid.
            PopulateDrawingsGrid();

            // With no earlier package there is nothing to compare against, so the three comparison
            // columns are hidden.
            if (_package.SourcePackage == null)
            {
                DrawingsGrid.Columns["PreviouslyPackagedColumn"].Visible = false;
                DrawingsGrid.Columns["ModifiedSinceColumn"].Visible = false;
                DrawingsGrid.Columns["DeletedSinceColumn"].Visible = false;
            }
            else
            {
                // A DrawingType outside these three cases leaves the designer default, which has
                // PdfRadioButton checked.
                switch (_package.SourcePackage.DrawingType)
                {
                    case DrawingType.PDF:
                        PdfRadioButton.Checked = true;
                        break;
                    case DrawingType.DXF:
                        DxfRadioButton.Checked = true;
                        break;
                    case DrawingType.DWG:
                        DwgRadioButton.Checked = true;
                        break;
                }
                
                // The embed-fonts setting is restored only for PDF; for DXF or DWG,
                // PdfRadioButton_CheckedChanged has already cleared and disabled the box.
                if (PdfRadioButton.Checked)
                {
                    EmbedFontsCheckBox.Checked = _package.SourcePackage.EmbedFontsInPdfs;
                }
            }

            // On an empty grid every selection and format control is disabled, and Next still
            // leads on to the NC page.
            AutoSelectButton.Enabled = (DrawingsGrid.Rows.Count > 0);
            ToggleTicksButton.Enabled = (DrawingsGrid.Rows.Count > 0);
            TickAllButton.Enabled = (DrawingsGrid.Rows.Count > 0);
            UntickAllButton.Enabled = (DrawingsGrid.Rows.Count > 0);
            PdfRadioButton.Enabled = (DrawingsGrid.Rows.Count > 0);
            DxfRadioButton.Enabled = (DrawingsGrid.Rows.Count > 0);
            DwgRadioButton.Enabled = (DrawingsGrid.Rows.Count > 0);

            EmbedFontsCheckBox.Enabled = (DrawingsGrid.Rows.Count > 0) && PdfRadioButton.Checked;
        }

        /// <summary>
        /// Fills the grid: one row per loaded drawing, then one greyed row per file deleted since
        /// the source package, and finally sorts the rows newest-created first.
        /// </summary>
        private void PopulateDrawingsGrid()
        {
            DrawingsGrid.Rows.Clear();

            _drawings = _packagingLogic.LoadDrawingsList();
            foreach (Drawing drawing in _drawings.Keys)
            {
                int rowIndex = DrawingsGrid.Rows.Add();
                _packagingLogic.PopulateDrawingRow(drawing, _package.SourcePackage, DrawingsGrid.Rows[rowIndex]);
                // Drawings that can't be exported stay in the list but are greyed out, and their
                // tick box is drawn in the grid's background colour so it looks empty; the tick
                // handlers also refuse to change them.
                if (!_packagingLogic.IsDrawingExportable(drawing))
                {
                    DrawingsGrid.Rows[rowIndex].DefaultCellStyle.ForeColor = Color.DarkGray;
                    DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)DrawingsGrid.Rows[rowIndex].Cells["SelectColumn"];
                    cell.FlatStyle = FlatStyle.Flat;
                    cell.Style.ForeColor = DrawingsGrid.DefaultCellStyle.BackColor;
                }
            }

            if (_package.SourcePackage != null)
            {
                // Only files of the source package whose drawings are missing from _drawings come
                // back, and each gets a row with a light grey background.
                List<PackagedFile> deletedSinceDrawings = _packagingLogic.FindDeletedDrawingFiles(_drawings, _package.SourcePackage.PackagedFiles);
                foreach (PackagedFile deletedSinceDrawing in deletedSinceDrawings)
                {
                    int rowIndex = DrawingsGrid.Rows.Add();
                    _packagingLogic.PopulateDeletedDrawingRow(deletedSinceDrawing, DrawingsGrid.Rows[rowIndex]);
                    DrawingsGrid.Rows[rowIndex].DefaultCellStyle.BackColor = Color.LightGray;
                }
            }

            // The sort runs through DrawingsGrid_SortCompare, so rows are ordered by the DateTime
            // in each Created cell's Tag, not by its text.
            DrawingsGrid.Sort(CreatedColumn, ListSortDirection.Descending);
        }

        /// <summary>
        /// Next and Back are enabled on every activation; columns are sized and the highlight
        /// cleared only the first time, so returning to the page keeps the user's layout and
        /// highlight.
        /// </summary>
        private void DrawingSelectionPage_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SetWizardButtons(WizardButtons.Back | WizardButtons.Next);

            if (_firstSetActive)
            {
                DrawingsGrid.AutoResizeColumns();
                DrawingsGrid.ClearSelection();
                _firstSetActive = false;
            }
        }

        /// <summary>
        /// For the Created and Modified columns, rows are compared by the DateTime stored in each
        /// cell's Tag; every other column falls back to the grid's own comparison because Handled
        /// stays false.
        /// </summary>
        private void DrawingsGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            e.Handled = false;
            if (e.Column.Name == "CreatedColumn" || e.Column.Name == "ModifiedColumn")
            {
                // Requires that every row, including rows for deleted drawings, carries a DateTime
                // Tag in these two cells, or the cast throws during the sort.
                DateTime d1 = (DateTime)DrawingsGrid.Rows[e.RowIndex1].Cells[e.Column.Name].Tag;
                DateTime d2 = (DateTime)DrawingsGrid.Rows[e.RowIndex2].Cells[e.Column.Name].Tag;
                // Example: a Tag of 10:00 against one of 09:00 gives 1; with the Descending sort
                // the 10:00 row is shown first.
                if (d1 > d2)
                {
                    e.SortResult = 1;
                }
                else if (d1 < d2)
                {
                    e.SortResult = -1;
                }
                else
                {
                    e.SortResult = 0;
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// SelectColumn is read-only, so clicks don't change the tick by themselves; this handler
        /// flips it by hand. A RowIndex of -1 is the header row and is ignored.
        /// </summary>
        private void DrawingsGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex != -1) && (DrawingsGrid.Columns[e.ColumnIndex].Name == "SelectColumn"))
            {
                DataGridViewRow gridRow = DrawingsGrid.Rows[e.RowIndex];

                if ((gridRow.Tag is PackagedFile) || (_packagingLogic.IsDrawingExportable(gridRow.Tag as Drawing)))
                {
                    // Expects PopulateDrawingRow and PopulateDeletedDrawingRow to have set a bool
                    // Value, since the unboxing cast needs one.
                    gridRow.Cells["SelectColumn"].Value = !((Boolean)gridRow.Cells["SelectColumn"].Value);
                }
            }
        }

        /// <summary>
        /// Each highlighted row is flipped on its own, so in a mix of ticked and unticked rows
        /// every tick is reversed rather than all set alike.
        /// </summary>
        private void ToggleTicksButton_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow gridRow in DrawingsGrid.SelectedRows)
            {
                if ((gridRow.Tag is PackagedFile) || (_packagingLogic.IsDrawingExportable(gridRow.Tag as Drawing)))
                {
                    gridRow.Cells["SelectColumn"].Value = !((Boolean)gridRow.Cells["SelectColumn"].Value);
                }
            }
        }

        /// <summary>
        /// The toggle button is only usable while at least one row is highlighted.
        /// </summary>
        private void DrawingsGrid_SelectionChanged(object sender, EventArgs e)
        {
            ToggleTicksButton.Enabled = (DrawingsGrid.SelectedRows.Count > 0);
        }

        /// <summary>
        /// Ticks every row that may be ticked; greyed, non-exportable drawings are skipped.
        /// </summary>
        private void TickAllButton_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow gridRow in DrawingsGrid.Rows)
            {
                if ((gridRow.Tag is PackagedFile) || (_packagingLogic.IsDrawingExportable(gridRow.Tag as Drawing)))
                {
                    gridRow.Cells["SelectColumn"].Value = true;
                }
            }
        }

        /// <summary>
        /// Clears every row that may be changed; AutoSelectButton_Click also calls it to reset the
        /// grid before applying its own choice.
        /// </summary>
        private void UntickAllButton_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow gridRow in DrawingsGrid.Rows)
            {
                if ((gridRow.Tag is PackagedFile) || (_packagingLogic.IsDrawingExportable(gridRow.Tag as Drawing)))
                {
                    gridRow.Cells["SelectColumn"].Value = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the package's drawing list and the caller's row list from scratch, so going
        /// Back and then Next again doesn't add duplicates.
        /// </summary>
        private void DrawingSelectionPage_WizardNext(object sender, WizardPageEventArgs e)
        {
            // Clear the list of selected drawings:
            _package.Drawings.Clear();

            // Clear the list of selected drawing grid rows:
            _selectedRows.Clear();

            // Populate the list of selected drawings:
            foreach (DataGridViewRow dataRow in DrawingsGrid.Rows)
            {
                if ((bool)dataRow.Cells["SelectColumn"].Value)
                {
                    _selectedRows.Add(dataRow);

                    // Only if it's a Drawing, not a (selected) deleted Drawing:
                    if (dataRow.Tag is Drawing)
                    {
                        // Ticked rows for deleted drawings go into _selectedRows but not into
                        // _package.Drawings, since there is no drawing left to convert.
                        _package.Drawings.Add((Drawing)dataRow.Tag);
                    }
                }
            }

            // PDF is the fallback when neither DWG nor DXF is checked.
            if (DwgRadioButton.Checked)
            {
                _package.DrawingType = DrawingType.DWG;
            }
            else if (DxfRadioButton.Checked)
            {
                _package.DrawingType = DrawingType.DXF;
            }
            else
            {
                _package.DrawingType = DrawingType.PDF;
            }

            if (PdfRadioButton.Checked)
            {
                _package.EmbedFontsInPdfs = EmbedFontsCheckBox.Checked;
            }
            else
            {
                _package.EmbedFontsInPdfs = false;
            }

            // Conversion is only needed for real drawings; when only deleted-drawing rows, or
            // nothing, are ticked, the wizard goes straight to the NC file page.
            if (_package.Drawings.Count > 0)
            {
                // Both checks set Cancel and return, which keeps the user on this page and also
                // skips the cleanup of earlier drawing files at the end.
                if (_packagingLogic.IsTeklaStructuresMinimized())
                {
                    MessageBox.Show(this,
                        Localizer.GetString("albl_The_Tekla_Structures_main_window_is_currently_minimized__Please__restore__it__then_click_Next_once_again_to_start_the_conversion_process_"),
                        Localizer.GetString("albl_Tekla_Structures_is_Minimized"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);

                    e.Cancel = true;
                    return;
                }

                if (_packagingLogic.GetActiveDrawing() != null)
                {
                    MessageBox.Show(this,
                        Localizer.GetString("albl_You_currently_have_a_drawing_open_in_Tekla_Structures__Please_close_it__then_click_Next_once_again_to_start_the_conversion_process_"),
                        Localizer.GetString("albl_Close_Drawing"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);

                    e.Cancel = true;
                    return;
                }

                e.NewPage = "DrawingConversionPage";
            }
            else
            {
                e.NewPage = "NcFileGenerationPage";
            }

            // Remove any previously packaged drawings from the list, and delete the drawings folder:
            _package.PackagedFiles.RemoveAll(delegate(PackagedFile file) 
                                                { return file.FileType == PackagedFileType.Drawing; });
            // The drawings folder is deleted recursively for both routes, so no file from an
            // earlier run stays beside the new output.
            if (System.IO.Directory.Exists(_package.DrawingsFolder))
            {
                System.IO.Directory.Delete(_package.DrawingsFolder, true);
            }            
        }

        /// <summary>
        /// Ticks exactly the grid drawings that the business logic links to the parts selected in
        /// the model, after a confirmation if some of those parts' numbering is out of date.
        /// </summary>
        private void AutoSelectButton_Click(object sender, EventArgs e)
        {
            bool isNumberingNotUpToDate;
            List<Drawing> selectedDrawings = _packagingLogic.GetDrawingsForSelectedParts(_drawings, out isNumberingNotUpToDate);

            if (isNumberingNotUpToDate)
            {
                if (MessageBox.Show(this,
                    Localizer.GetString("albl_Numbering_is_not_up_to_date_for_some_of_the_parts_selected_in_the_model__Do_you_still_want_to_Auto_Select_"),
                    Localizer.GetString("albl_Numbering_not_Up_To_Date"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // Answering No leaves every existing tick unchanged.
                    return;
                }
            }

            // All changeable rows are unticked first, including rows for deleted drawings, so the
            // result is only the auto-selected set.
            UntickAllButton_Click(sender, e);

            foreach (Drawing drawing in selectedDrawings)
            {
                foreach (DataGridViewRow gridRow in DrawingsGrid.Rows)
                {
                    // Each returned drawing is checked against every row; for example 3 drawings
                    // and 50 rows make 150 checks. A returned drawing that can't be exported stays
                    // unticked.
                    if ((gridRow.Tag is Drawing) && (drawing == (Drawing)gridRow.Tag) && _packagingLogic.IsDrawingExportable(drawing))
                    {
                        gridRow.Cells["SelectColumn"].Value = true;
                    }
                }
            }
        }

        /// <summary>
        /// Leaving PDF also unchecks the embed-fonts box, so choosing PDF again starts with fonts
        /// not embedded.
        /// </summary>
        private void PdfRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (PdfRadioButton.Checked)
            {
                EmbedFontsCheckBox.Enabled = true;
            }
            else
            {
                EmbedFontsCheckBox.Enabled = false;
                EmbedFontsCheckBox.Checked = false;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds the designer's components so Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose; either way the base
            // class then does its own cleanup.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawingSelectionPage));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.AutoSelectButton = new System.Windows.Forms.Button();
            this.AutoSelectLabel = new System.Windows.Forms.Label();
            this.DrawingsGrid = new System.Windows.Forms.DataGridView();
            this.SelectColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MarkColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RevisionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreatedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ModifiedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PreviouslyPackagedColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ModifiedSinceColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DeletedSinceColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IssueColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.LockColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.FreezeColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.MasterColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.UpToDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Title1Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Title2Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Title3Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToggleTicksButton = new System.Windows.Forms.Button();
            this.PromptLabel = new System.Windows.Forms.Label();
            this.TickAllButton = new System.Windows.Forms.Button();
            this.UntickAllButton = new System.Windows.Forms.Button();
            this.PdfRadioButton = new System.Windows.Forms.RadioButton();
            this.DxfRadioButton = new System.Windows.Forms.RadioButton();
            this.DwgRadioButton = new System.Windows.Forms.RadioButton();
            this.ConvertToLabel = new System.Windows.Forms.Label();
            this.EmbedFontsCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.DrawingsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // _banner
            // 
            this.Banner.Size = new System.Drawing.Size(750, 64);
            this.Banner.Subtitle = "Select the drawings you wish to convert to a portable format for packaging, by pla" +
    "cing ticks in the \'Select\' column.";
            this.Banner.Title = "Drawing Selection";
            // 
            // AutoSelectButton
            // 
            this.AutoSelectButton.Location = new System.Drawing.Point(20, 135);
            this.AutoSelectButton.Name = "AutoSelectButton";
            this.AutoSelectButton.Size = new System.Drawing.Size(180, 23);
            this.AutoSelectButton.TabIndex = 2;
            this.AutoSelectButton.Text = "Auto-Select Drawings";
            this.AutoSelectButton.UseVisualStyleBackColor = true;
            this.AutoSelectButton.Click += new System.EventHandler(this.AutoSelectButton_Click);
            // 
            // AutoSelectLabel
            // 
            this.AutoSelectLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AutoSelectLabel.AutoEllipsis = true;
            this.AutoSelectLabel.Location = new System.Drawing.Point(20, 80);
            this.AutoSelectLabel.Name = "AutoSelectLabel";
            this.AutoSelectLabel.Size = new System.Drawing.Size(700, 50);
            this.AutoSelectLabel.TabIndex = 1;
            this.AutoSelectLabel.Text = resources.GetString("AutoSelectLabel.Text");
            // 
            // DrawingsGrid
            // 
            this.DrawingsGrid.AllowUserToAddRows = false;
            this.DrawingsGrid.AllowUserToDeleteRows = false;
            this.DrawingsGrid.AllowUserToResizeRows = false;
            this.DrawingsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DrawingsGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DrawingsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DrawingsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DrawingsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SelectColumn,
            this.TypeColumn,
            this.NameColumn,
            this.MarkColumn,
            this.RevisionColumn,
            this.SizeColumn,
            this.CreatedColumn,
            this.ModifiedColumn,
            this.PreviouslyPackagedColumn,
            this.ModifiedSinceColumn,
            this.DeletedSinceColumn,
            this.IssueColumn,
            this.LockColumn,
            this.FreezeColumn,
            this.MasterColumn,
            this.UpToDateColumn,
            this.Title1Column,
            this.Title2Column,
            this.Title3Column});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DrawingsGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.DrawingsGrid.Location = new System.Drawing.Point(20, 165);
            this.DrawingsGrid.Name = "DrawingsGrid";
            this.DrawingsGrid.ReadOnly = true;
            this.DrawingsGrid.RowHeadersVisible = false;
            this.DrawingsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DrawingsGrid.Size = new System.Drawing.Size(700, 225);
            this.DrawingsGrid.TabIndex = 6;
            this.DrawingsGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DrawingsGrid_CellContentClick);
            this.DrawingsGrid.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.DrawingsGrid_SortCompare);
            this.DrawingsGrid.SelectionChanged += new System.EventHandler(this.DrawingsGrid_SelectionChanged);
            // 
            // SelectColumn
            // 
            this.SelectColumn.HeaderText = "Select";
            this.SelectColumn.Name = "SelectColumn";
            this.SelectColumn.ReadOnly = true;
            this.SelectColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // TypeColumn
            // 
            this.TypeColumn.HeaderText = "Type";
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.ReadOnly = true;
            // 
            // NameColumn
            // 
            this.NameColumn.HeaderText = "Name";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            // 
            // MarkColumn
            // 
            this.MarkColumn.HeaderText = "Mark";
            this.MarkColumn.Name = "MarkColumn";
            this.MarkColumn.ReadOnly = true;
            // 
            // RevisionColumn
            // 
            this.RevisionColumn.HeaderText = "Revision";
            this.RevisionColumn.Name = "RevisionColumn";
            this.RevisionColumn.ReadOnly = true;
            // 
            // SizeColumn
            // 
            this.SizeColumn.HeaderText = "Size";
            this.SizeColumn.Name = "SizeColumn";
            this.SizeColumn.ReadOnly = true;
            // 
            // CreatedColumn
            // 
            this.CreatedColumn.HeaderText = "Created";
            this.CreatedColumn.Name = "CreatedColumn";
            this.CreatedColumn.ReadOnly = true;
            // 
            // ModifiedColumn
            // 
            this.ModifiedColumn.HeaderText = "Modified";
            this.ModifiedColumn.Name = "ModifiedColumn";
            this.ModifiedColumn.ReadOnly = true;
            // 
            // PreviouslyPackagedColumn
            // 
            this.PreviouslyPackagedColumn.HeaderText = "Previously Packaged";
            this.PreviouslyPackagedColumn.Name = "PreviouslyPackagedColumn";
            this.PreviouslyPackagedColumn.ReadOnly = true;
            this.PreviouslyPackagedColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ModifiedSinceColumn
            // 
            this.ModifiedSinceColumn.HeaderText = "Modified Since Previously Packaged";
            this.ModifiedSinceColumn.Name = "ModifiedSinceColumn";
            this.ModifiedSinceColumn.ReadOnly = true;
            this.ModifiedSinceColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // DeletedSinceColumn
            // 
            this.DeletedSinceColumn.HeaderText = "Deleted Since Previously Packaged";
            this.DeletedSinceColumn.Name = "DeletedSinceColumn";
            this.DeletedSinceColumn.ReadOnly = true;
            this.DeletedSinceColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // IssueColumn
            // 
            this.IssueColumn.HeaderText = "Issue";
            this.IssueColumn.Name = "IssueColumn";
            this.IssueColumn.ReadOnly = true;
            this.IssueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // LockColumn
            // 
            this.LockColumn.HeaderText = "Lock";
            this.LockColumn.Name = "LockColumn";
            this.LockColumn.ReadOnly = true;
            this.LockColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // FreezeColumn
            // 
            this.FreezeColumn.HeaderText = "Freeze";
            this.FreezeColumn.Name = "FreezeColumn";
            this.FreezeColumn.ReadOnly = true;
            this.FreezeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // MasterColumn
            // 
            this.MasterColumn.HeaderText = "Master";
            this.MasterColumn.Name = "MasterColumn";
            this.MasterColumn.ReadOnly = true;
            this.MasterColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // UpToDateColumn
            // 
            this.UpToDateColumn.HeaderText = "Up To Date";
            this.UpToDateColumn.Name = "UpToDateColumn";
            this.UpToDateColumn.ReadOnly = true;
            // 
            // Title1Column
            // 
            this.Title1Column.HeaderText = "Title1";
            this.Title1Column.Name = "Title1Column";
            this.Title1Column.ReadOnly = true;
            // 
            // Title2Column
            // 
            this.Title2Column.HeaderText = "Title2";
            this.Title2Column.Name = "Title2Column";
            this.Title2Column.ReadOnly = true;
            // 
            // Title3Column
            // 
            this.Title3Column.HeaderText = "Title3";
            this.Title3Column.Name = "Title3Column";
            this.Title3Column.ReadOnly = true;
            // 
            // ToggleTicksButton
            // 
            this.ToggleTicksButton.Location = new System.Drawing.Point(205, 135);
            this.ToggleTicksButton.Name = "ToggleTicksButton";
            this.ToggleTicksButton.Size = new System.Drawing.Size(265, 23);
            this.ToggleTicksButton.TabIndex = 3;
            this.ToggleTicksButton.Text = "Select/Deselect Highlighted Row(s)";
            this.ToggleTicksButton.UseVisualStyleBackColor = true;
            this.ToggleTicksButton.Click += new System.EventHandler(this.ToggleTicksButton_Click);
            // 
            // PromptLabel
            // 
            this.PromptLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PromptLabel.AutoSize = true;
            this.PromptLabel.Location = new System.Drawing.Point(20, 465);
            this.PromptLabel.Name = "PromptLabel";
            this.PromptLabel.Size = new System.Drawing.Size(424, 13);
            this.PromptLabel.TabIndex = 12;
            this.PromptLabel.Text = "Click Next to continue, and start the conversion process if drawings have been se" +
    "lected.";
            // 
            // TickAllButton
            // 
            this.TickAllButton.Location = new System.Drawing.Point(475, 135);
            this.TickAllButton.Name = "TickAllButton";
            this.TickAllButton.Size = new System.Drawing.Size(120, 23);
            this.TickAllButton.TabIndex = 4;
            this.TickAllButton.Text = "Select All";
            this.TickAllButton.UseVisualStyleBackColor = true;
            this.TickAllButton.Click += new System.EventHandler(this.TickAllButton_Click);
            // 
            // UntickAllButton
            // 
            this.UntickAllButton.Location = new System.Drawing.Point(600, 135);
            this.UntickAllButton.Name = "UntickAllButton";
            this.UntickAllButton.Size = new System.Drawing.Size(120, 23);
            this.UntickAllButton.TabIndex = 5;
            this.UntickAllButton.Text = "Deselect All";
            this.UntickAllButton.UseVisualStyleBackColor = true;
            this.UntickAllButton.Click += new System.EventHandler(this.UntickAllButton_Click);
            // 
            // PdfRadioButton
            // 
            this.PdfRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PdfRadioButton.AutoSize = true;
            this.PdfRadioButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.PdfRadioButton.Checked = true;
            this.PdfRadioButton.Location = new System.Drawing.Point(120, 400);
            this.PdfRadioButton.Name = "PdfRadioButton";
            this.PdfRadioButton.Size = new System.Drawing.Size(46, 17);
            this.PdfRadioButton.TabIndex = 8;
            this.PdfRadioButton.TabStop = true;
            this.PdfRadioButton.Text = "PDF";
            this.PdfRadioButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.PdfRadioButton.UseVisualStyleBackColor = true;
            this.PdfRadioButton.CheckedChanged += new System.EventHandler(this.PdfRadioButton_CheckedChanged);
            // 
            // DxfRadioButton
            // 
            this.DxfRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DxfRadioButton.AutoSize = true;
            this.DxfRadioButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.DxfRadioButton.Location = new System.Drawing.Point(190, 400);
            this.DxfRadioButton.Name = "DxfRadioButton";
            this.DxfRadioButton.Size = new System.Drawing.Size(46, 17);
            this.DxfRadioButton.TabIndex = 9;
            this.DxfRadioButton.Text = "DXF";
            this.DxfRadioButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.DxfRadioButton.UseVisualStyleBackColor = true;
            // 
            // DwgRadioButton
            // 
            this.DwgRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DwgRadioButton.AutoSize = true;
            this.DwgRadioButton.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.DwgRadioButton.Location = new System.Drawing.Point(260, 400);
            this.DwgRadioButton.Name = "DwgRadioButton";
            this.DwgRadioButton.Size = new System.Drawing.Size(52, 17);
            this.DwgRadioButton.TabIndex = 10;
            this.DwgRadioButton.Text = "DWG";
            this.DwgRadioButton.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.DwgRadioButton.UseVisualStyleBackColor = true;
            // 
            // ConvertToLabel
            // 
            this.ConvertToLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ConvertToLabel.AutoSize = true;
            this.ConvertToLabel.Location = new System.Drawing.Point(20, 402);
            this.ConvertToLabel.Name = "ConvertToLabel";
            this.ConvertToLabel.Size = new System.Drawing.Size(63, 13);
            this.ConvertToLabel.TabIndex = 7;
            this.ConvertToLabel.Text = "Convert To:";
            // 
            // EmbedFontsCheckBox
            // 
            this.EmbedFontsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EmbedFontsCheckBox.AutoEllipsis = true;
            this.EmbedFontsCheckBox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.EmbedFontsCheckBox.Location = new System.Drawing.Point(23, 425);
            this.EmbedFontsCheckBox.Name = "EmbedFontsCheckBox";
            this.EmbedFontsCheckBox.Size = new System.Drawing.Size(697, 35);
            this.EmbedFontsCheckBox.TabIndex = 11;
            this.EmbedFontsCheckBox.Text = "Embed fonts as vectors in PDFs  (Increases file size, but means that fonts do not" +
    " have to be present/installed when viewing)";
            this.EmbedFontsCheckBox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.EmbedFontsCheckBox.UseVisualStyleBackColor = true;
            // 
            // DrawingSelectionPage
            // 
            this.Controls.Add(this.DwgRadioButton);
            this.Controls.Add(this.EmbedFontsCheckBox);
            this.Controls.Add(this.DxfRadioButton);
            this.Controls.Add(this.PromptLabel);
            this.Controls.Add(this.PdfRadioButton);
            this.Controls.Add(this.ConvertToLabel);
            this.Controls.Add(this.DrawingsGrid);
            this.Controls.Add(this.AutoSelectLabel);
            this.Controls.Add(this.TickAllButton);
            this.Controls.Add(this.UntickAllButton);
            this.Controls.Add(this.AutoSelectButton);
            this.Controls.Add(this.ToggleTicksButton);
            this.Name = "DrawingSelectionPage";
            this.Size = new System.Drawing.Size(750, 500);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.DrawingSelectionPage_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.DrawingSelectionPage_WizardNext);
            this.Controls.SetChildIndex(this.ToggleTicksButton, 0);
            this.Controls.SetChildIndex(this.AutoSelectButton, 0);
            this.Controls.SetChildIndex(this.UntickAllButton, 0);
            this.Controls.SetChildIndex(this.TickAllButton, 0);
            this.Controls.SetChildIndex(this.AutoSelectLabel, 0);
            this.Controls.SetChildIndex(this.DrawingsGrid, 0);
            this.Controls.SetChildIndex(this.ConvertToLabel, 0);
            this.Controls.SetChildIndex(this.PdfRadioButton, 0);
            this.Controls.SetChildIndex(this.PromptLabel, 0);
            this.Controls.SetChildIndex(this.DxfRadioButton, 0);
            this.Controls.SetChildIndex(this.EmbedFontsCheckBox, 0);
            this.Controls.SetChildIndex(this.DwgRadioButton, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            ((System.ComponentModel.ISupportInitialize)(this.DrawingsGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        private System.Windows.Forms.Button AutoSelectButton;
        private System.Windows.Forms.Label AutoSelectLabel;
        /// <summary>
        /// Read-only, full-row selection and no row headers; ticks change only through the handlers
        /// in this page.
        /// </summary>
        private DataGridView DrawingsGrid;
        private Button ToggleTicksButton;
        private Label PromptLabel;
        /// <summary>
        /// Read-only with automatic sorting, so clicking its header sorts ticked and unticked rows
        /// while ticking goes through DrawingsGrid_CellContentClick.
        /// </summary>
        private DataGridViewCheckBoxColumn SelectColumn;
        private DataGridViewTextBoxColumn TypeColumn;
        private DataGridViewTextBoxColumn NameColumn;
        private DataGridViewTextBoxColumn MarkColumn;
        private DataGridViewTextBoxColumn RevisionColumn;
        private DataGridViewTextBoxColumn SizeColumn;
        /// <summary>
        /// Sorted through DrawingsGrid_SortCompare by the DateTime in each cell's Tag; the
        /// constructor's initial sort uses this column.
        /// </summary>
        private DataGridViewTextBoxColumn CreatedColumn;
        private DataGridViewTextBoxColumn ModifiedColumn;
        private DataGridViewCheckBoxColumn PreviouslyPackagedColumn;
        private DataGridViewCheckBoxColumn ModifiedSinceColumn;
        private DataGridViewCheckBoxColumn DeletedSinceColumn;
        private DataGridViewCheckBoxColumn IssueColumn;
        private DataGridViewCheckBoxColumn LockColumn;
        private DataGridViewCheckBoxColumn FreezeColumn;
        private DataGridViewCheckBoxColumn MasterColumn;
        private DataGridViewTextBoxColumn UpToDateColumn;
        private DataGridViewTextBoxColumn Title1Column;
        private DataGridViewTextBoxColumn Title2Column;
        private DataGridViewTextBoxColumn Title3Column;
        private Button TickAllButton;
        private Button UntickAllButton;
        /// <summary>
        /// Checked by default in the designer, which makes PDF the format when no source package
        /// sets another.
        /// </summary>
        private RadioButton PdfRadioButton;
        private RadioButton DxfRadioButton;
        private RadioButton DwgRadioButton;
        private Label ConvertToLabel;
        private CheckBox EmbedFontsCheckBox;
        #endregion
    }
}
