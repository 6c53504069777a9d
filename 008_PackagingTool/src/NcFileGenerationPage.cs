/*
 * Wizard page where the user picks NC settings files with a package subfolder for each, and
 * chooses whether NC files come from parts selected in the model or from drawings selected for
 * packaging, optionally limited by drawing type. The constructor localizes the text, restores
 * earlier choices from the source package and fills the grid. Each activation deletes the package
 * subfolder named in every grid row. Next writes the ticked rows and drawing flags into the
 * package's NcDetails, removes NC entries from the packaged files, and routes to the progress page
 * or the report page. The same leading ".\" trimming is repeated in activation, cell validation
 * and Next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using PackagingTool;

namespace PackagingTool
{
    public class NcFileGenerationPage : Wizard.UI.InternalWizardPage
    {
        /// <summary>
        /// Business logic used for the settings list, numbering checks and error messages.
        /// </summary>
        private PackagingBusinessLogic _packagingLogic;
        /// <summary>
        /// Package being built; supplies the package folder, drawings, packaged files and any
        /// source package.
        /// </summary>
        private PackageDetails _package;
        /// <summary>
        /// The package's own NcDetails object, rewritten on Next and read again by the progress
        /// page through the same package.
        /// </summary>
        private NcGenerationDetails _ncDetails;

        #region Innards



        private System.ComponentModel.IContainer components;

        private Label InstructionsLabel;
        private Label PromptLabel;

        private DataGridView SettingsGrid;
        private DataGridViewCheckBoxColumn SelectColumn;
        private DataGridViewTextBoxColumn NcFileSettingsColumn;
        private DataGridViewTextBoxColumn PackageFolderColumn;


        private GroupBox GenerateForGroupBox;
        private RadioButton PartsSelectedRadioButton;
        private RadioButton DrawingsSelectedRadioButton;

        private GroupBox DrawingTypesGroupBox;
        private RadioButton BothRadioButton;
        private RadioButton AssemblyDrawingsRadioButton;
        private RadioButton SinglePartDrawingsRadioButton;
        private CheckBox SecondaryPartsCheckBox;


        #endregion

        /// <summary>
        /// Localizes labels, restores earlier choices when the package has a source package, then
        /// fills the grid.
        /// </summary>
        public NcFileGenerationPage(PackagingBusinessLogic packagingLogic, PackageDetails package)
        {
            InitializeComponent();

            #region Resource Manager
            Banner.Subtitle = Localizer.GetString("albl_Automatically_generate_and_package_the_NC_files_for_your_selected_parts_drawings_");
            Banner.Title = Localizer.GetString("albl_NC_File_Generation");

            InstructionsLabel.Text = Localizer.GetString("albl_Choose_the_NC_file_settings_you_wish_to_use_by_selecting_the_boxes_in_the__Select__column_etc");
            PromptLabel.Text = Localizer.GetString("albl_Click_Next_to_continue__and_start_the_creation_process_if_settings_have_been_selected_");

            SelectColumn.HeaderText = Localizer.GetString("albl_Select");
            NcFileSettingsColumn.HeaderText = Localizer.GetString("albl_NC_File_Settings");
            PackageFolderColumn.HeaderText = Localizer.GetString("albl_Package_Folder");

            GenerateForGroupBox.Text = Localizer.GetString("albl_Generate_NC_Files_For_");
            PartsSelectedRadioButton.Text = Localizer.GetString("albl_Parts_selected_in_model");
            DrawingsSelectedRadioButton.Text = Localizer.GetString("albl_Drawings_selected_for_packaging");

            DrawingTypesGroupBox.Text = Localizer.GetString("albl_Generate_NC_Files_For_Drawing_Types_");
            BothRadioButton.Text = Localizer.GetString("albl_Both");
            AssemblyDrawingsRadioButton.Text = Localizer.GetString("albl_Assembly_drawings");
            SinglePartDrawingsRadioButton.Text = Localizer.GetString("albl_Single_part_drawings");
            SecondaryPartsCheckBox.Text = Localizer.GetString("albl_Generate_NC_files_for__secondary__parts_in_assembly_drawings");
            #endregion

            _packagingLogic = packagingLogic;
            _package = package;
            _ncDetails = package.NcDetails;

            // Without a source package the designer defaults stay: drawings selected, Both,
            // secondary parts ticked.
            if (_package.SourcePackage != null)
            {
                NcGenerationDetails sourceDetails = _package.SourcePackage.NcDetails;

                // Drawings mode is chosen if either drawing flag was saved; with both flags false
                // the parts option is checked.
                if (sourceDetails.UseSinglePartDrawings || sourceDetails.UseAssemblyDrawings)
                {
                    DrawingsSelectedRadioButton.Checked = true;
                }
                else
                {
                    PartsSelectedRadioButton.Checked = true;
                }

                // Both flags true picks Both, one flag picks its own button; both false leaves the
                // designer's Both checked, which only matters if the user switches to drawings.
                if (sourceDetails.UseSinglePartDrawings && sourceDetails.UseAssemblyDrawings)
                {
                    BothRadioButton.Checked = true;
                }
                else if (sourceDetails.UseSinglePartDrawings)
                {
                    SinglePartDrawingsRadioButton.Checked = true;
                }
                else if (sourceDetails.UseAssemblyDrawings)
                {
                    AssemblyDrawingsRadioButton.Checked = true;
                }

                // Ticked only when assembly drawings were used too, so a saved single-part-only
                // choice clears it.
                SecondaryPartsCheckBox.Checked = sourceDetails.UseAssemblyDrawings &&
                                                 sourceDetails.UseSecondaryPartsInAssemblyDrawings;
            }

            // Must come after _package is set, since the grid reads the source package's settings.
            PopulateSettingsGrid();
        }

        /// <summary>
        /// Adds one unticked row per settings file name with folder ".\" plus that name, e.g. "Std"
        /// gives (false, "Std", ".\Std"). If the source package has a setting whose key matches
        /// case-insensitively, the row is ticked and its folder becomes ".\" plus the saved value.
        /// Rows are then sorted by name.
        /// </summary>
        private void PopulateSettingsGrid()
        {
            SettingsGrid.Rows.Clear();

            foreach (string nextNcFileSettings in _packagingLogic.GetNcSettingsFileNames())
            {
                int newRowIndex = SettingsGrid.Rows.Add(new object[] { false, nextNcFileSettings, @".\" + nextNcFileSettings });

                if (_package.SourcePackage != null)
                {
                    foreach (KeyValuePair<string, string> setting in _package.SourcePackage.NcDetails.Settings)
                    {
                        // Settings are case-insensitive
                        if (string.Compare(setting.Key, nextNcFileSettings, true) == 0)
                        {
                            // Cells are found by the column Name values set in
                            // InitializeComponent, so renaming a column there breaks these
                            // lookups.
                            SettingsGrid.Rows[newRowIndex].Cells["SelectColumn"].Value = true;
                            SettingsGrid.Rows[newRowIndex].Cells["PackageFolderColumn"].Value = @".\" + setting.Value;
                            break;
                        }
                    }
                }
            }

            SettingsGrid.AutoResizeColumns();

            // Sorting after all rows are added fixes the displayed order as ascending settings
            // name, whatever order the logic returned.
            SettingsGrid.Sort(NcFileSettingsColumn, ListSortDirection.Ascending);
        }

        # region StateTransitionEvents

        private void NcFileGenerationPage_WizardBack(object sender, Wizard.UI.WizardPageEventArgs e)
        {
            // Back always returns to the drawing selection page.
            e.NewPage = "DrawingSelectionPage";
        }

        private void NcFileGenerationPage_SetActive(object sender, CancelEventArgs e)
        {
            SetWizardButtons(Wizard.UI.WizardButtons.Next | Wizard.UI.WizardButtons.Back);

            // With no drawings in the package, only parts mode is possible; checking the parts
            // button unchecks the drawings button, whose CheckedChanged handler then disables the
            // drawing types group.
            if (_package.Drawings.Count == 0)
            {
                PartsSelectedRadioButton.Checked = true;
                DrawingsSelectedRadioButton.Checked = false;
                DrawingsSelectedRadioButton.Enabled = false;
            }
            else
            {
                DrawingsSelectedRadioButton.Enabled = true;
            }

            // Runs for every row, ticked or not, and removes the folder with its contents, so a
            // re-entry to this page starts without earlier NC output folders.
            foreach (DataGridViewRow row in SettingsGrid.Rows)
            {
                string subfolderName = (string)row.Cells["PackageFolderColumn"].Value;

                // At most one leading '.' and then one '\' are removed, so ".\Std", "\Std" and
                // "Std" all map to "Std" under the package folder.
                if (subfolderName.StartsWith("."))
                {
                    subfolderName = subfolderName.Remove(0, 1);
                }
                if (subfolderName.StartsWith("\\"))
                {
                    subfolderName = subfolderName.Remove(0, 1);
                }

                subfolderName = Path.Combine(_package.PackageFolder, subfolderName);

                if (Directory.Exists(subfolderName))
                {
                    Directory.Delete(subfolderName, true);
                }
            }
        }

        /// <summary>
        /// Checks only Package Folder cells; setting e.Cancel keeps the user in the cell until the
        /// value passes.
        /// </summary>
        private void SettingsGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (SettingsGrid.Columns[e.ColumnIndex] == PackageFolderColumn)
            {
                string subfolder = (string)e.FormattedValue;

                if (subfolder.StartsWith("."))
                {
                    subfolder = subfolder.Remove(0, 1);
                }
                if (subfolder.StartsWith("\\"))
                {
                    subfolder = subfolder.Remove(0, 1);
                }

                // After trimming, ".\" becomes empty and is rejected, as are names with invalid
                // path characters and rooted paths such as "C:\x".
                if (string.IsNullOrEmpty(subfolder) || subfolder.IndexOfAny(Path.GetInvalidPathChars()) != -1 || Path.IsPathRooted(subfolder))
                {
                    _packagingLogic.ShowErrorMessage(this, Localizer.GetString("albl_Invalid_folder_name"));
                    e.Cancel = true;
                    return;
                }
                // A name whose folder already exists under the package folder is refused.
                if (Directory.Exists(Path.Combine(_package.PackageFolder, subfolder)))
                {
                    _packagingLogic.ShowErrorMessage(this, Localizer.GetString("albl_Folder_already_exists"));
                    e.Cancel = true;
                    return;
                }
            }
        }
        private void DrawingsSelectedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Drawing type options are usable only in drawings mode.
            DrawingTypesGroupBox.Enabled = DrawingsSelectedRadioButton.Checked;
        }

        private void SinglePartDrawingsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Secondary parts only apply to assembly drawings, so the box is disabled when
            // single-part drawings is chosen; Next treats a disabled box as false.
            SecondaryPartsCheckBox.Enabled = !SinglePartDrawingsRadioButton.Checked;
        }

        private void NcFileGenerationPage_WizardNext(object sender, Wizard.UI.WizardPageEventArgs e)
        {
            // Settings are rebuilt from the grid each time, so unticked rows drop earlier entries.
            _ncDetails.Settings.Clear();

            foreach (DataGridViewRow row in SettingsGrid.Rows)
            {
                // The direct bool cast relies on every row being added with a false or true value.
                if ((bool)row.Cells["SelectColumn"].Value)
                {
                    string subfolderName = (string)row.Cells["PackageFolderColumn"].Value;

                    if (subfolderName.StartsWith("."))
                    {
                        subfolderName = subfolderName.Remove(0, 1);
                    }
                    if (subfolderName.StartsWith("\\"))
                    {
                        subfolderName = subfolderName.Remove(0, 1);
                    }

                    // Stored value is the full folder path under the package folder, keyed by the
                    // settings file name.
                    subfolderName = Path.Combine(_package.PackageFolder, subfolderName);

                    _ncDetails.Settings.Add((string)row.Cells["NcFileSettingsColumn"].Value, subfolderName);
                }
            }

            // Only parts mode with at least one setting checks numbering; answering No cancels the
            // move, with Settings already rewritten.
            if ( _ncDetails.Settings.Count > 0 &&
                PartsSelectedRadioButton.Checked && !_packagingLogic.IsNumberingUpToDate( true ) )
            {
                if (System.Windows.Forms.MessageBox.Show(this,
                        Localizer.GetString("albl_Numbering_is_not_up_to_date_for_some_of_the_parts_selected_in_the_model__Do_you_still_want_to_continue_"),
                        Localizer.GetString("albl_Numbering_not_Up_To_Date"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Drawing flags are stored only in drawings mode; parts mode clears all three.
            if (DrawingsSelectedRadioButton.Checked)
            {
                _ncDetails.UseSinglePartDrawings =
                    SinglePartDrawingsRadioButton.Checked || BothRadioButton.Checked;

                _ncDetails.UseAssemblyDrawings =
                    AssemblyDrawingsRadioButton.Checked || BothRadioButton.Checked;

                // Using Enabled stores false for single-part drawings even if the box is still
                // ticked.
                _ncDetails.UseSecondaryPartsInAssemblyDrawings =
                    SecondaryPartsCheckBox.Enabled && SecondaryPartsCheckBox.Checked;
            }
            else
            {
                _ncDetails.UseSinglePartDrawings = false;
                _ncDetails.UseAssemblyDrawings = false;
                _ncDetails.UseSecondaryPartsInAssemblyDrawings = false;
            }

            // Earlier NC entries are removed so the progress page can add the newly generated
            // files without duplicates.
            _package.PackagedFiles.RemoveAll(file => file.FileType == PackagedFileType.NC);

            // With no ticked settings, generation is skipped and the wizard goes straight to
            // report generation.
            if ( _ncDetails.Settings.Count > 0 )
            {
                e.NewPage = "NcFileProgressPage";
            }
            else
            {
                e.NewPage = "ReportGenerationPage";
            }
        }

        #endregion

        #region Wizard page stuff
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are disposed only on an explicit Dispose, not during finalization.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NcFileGenerationPage));
            this.InstructionsLabel = new System.Windows.Forms.Label();
            this.PromptLabel = new System.Windows.Forms.Label();
            this.SettingsGrid = new System.Windows.Forms.DataGridView();
            this.SelectColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.NcFileSettingsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PackageFolderColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GenerateForGroupBox = new System.Windows.Forms.GroupBox();
            this.PartsSelectedRadioButton = new System.Windows.Forms.RadioButton();
            this.DrawingsSelectedRadioButton = new System.Windows.Forms.RadioButton();
            this.DrawingTypesGroupBox = new System.Windows.Forms.GroupBox();
            this.BothRadioButton = new System.Windows.Forms.RadioButton();
            this.AssemblyDrawingsRadioButton = new System.Windows.Forms.RadioButton();
            this.SinglePartDrawingsRadioButton = new System.Windows.Forms.RadioButton();
            this.SecondaryPartsCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsGrid)).BeginInit();
            this.GenerateForGroupBox.SuspendLayout();
            this.DrawingTypesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // Banner
            // 
            this.Banner.Size = new System.Drawing.Size(750, 64);
            this.Banner.Subtitle = "Automatically generate and package the NC files for your selected parts/drawings."+
    "";
            this.Banner.Title = "NC File Generation";
            // 
            // InstructionsLabel
            // 
            this.InstructionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InstructionsLabel.AutoEllipsis = true;
            this.InstructionsLabel.Location = new System.Drawing.Point(20, 80);
            this.InstructionsLabel.Name = "InstructionsLabel";
            this.InstructionsLabel.Size = new System.Drawing.Size(700, 40);
            this.InstructionsLabel.TabIndex = 1;
            this.InstructionsLabel.Text = resources.GetString("InstructionsLabel.Text");
            // 
            // PromptLabel
            // 
            this.PromptLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PromptLabel.AutoSize = true;
            this.PromptLabel.Location = new System.Drawing.Point(20, 470);
            this.PromptLabel.Name = "PromptLabel";
            this.PromptLabel.Size = new System.Drawing.Size(404, 13);
            this.PromptLabel.TabIndex = 5;
            this.PromptLabel.Text = "Click Next to continue, and start the creation process if settings have been sele"+
    "cted.";
            // 
            // SettingsGrid
            // 
            this.SettingsGrid.AllowUserToAddRows = false;
            this.SettingsGrid.AllowUserToDeleteRows = false;
            this.SettingsGrid.AllowUserToResizeRows = false;
            this.SettingsGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.SettingsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SettingsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SelectColumn,
            this.NcFileSettingsColumn,
            this.PackageFolderColumn});
            this.SettingsGrid.Location = new System.Drawing.Point(20, 140);
            this.SettingsGrid.MultiSelect = false;
            this.SettingsGrid.Name = "SettingsGrid";
            this.SettingsGrid.RowHeadersVisible = false;
            this.SettingsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.SettingsGrid.Size = new System.Drawing.Size(390, 310);
            this.SettingsGrid.TabIndex = 2;
            this.SettingsGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.SettingsGrid_CellValidating);
            // 
            // SelectColumn
            // 
            this.SelectColumn.HeaderText = "Select";
            this.SelectColumn.Name = "SelectColumn";
            this.SelectColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // NcFileSettingsColumn
            // 
            this.NcFileSettingsColumn.HeaderText = "NC File Settings";
            this.NcFileSettingsColumn.Name = "NcFileSettingsColumn";
            this.NcFileSettingsColumn.ReadOnly = true;
            // 
            // PackageFolderColumn
            // 
            this.PackageFolderColumn.HeaderText = "Package Folder";
            this.PackageFolderColumn.Name = "PackageFolderColumn";
            // 
            // GenerateForGroupBox
            // 
            this.GenerateForGroupBox.Controls.Add(this.PartsSelectedRadioButton);
            this.GenerateForGroupBox.Controls.Add(this.DrawingsSelectedRadioButton);
            this.GenerateForGroupBox.Location = new System.Drawing.Point(430, 140);
            this.GenerateForGroupBox.Name = "GenerateForGroupBox";
            this.GenerateForGroupBox.Size = new System.Drawing.Size(290, 70);
            this.GenerateForGroupBox.TabIndex = 3;
            this.GenerateForGroupBox.TabStop = false;
            this.GenerateForGroupBox.Text = "Generate NC Files For:";
            // 
            // PartsSelectedRadioButton
            // 
            this.PartsSelectedRadioButton.AutoSize = true;
            this.PartsSelectedRadioButton.Location = new System.Drawing.Point(20, 40);
            this.PartsSelectedRadioButton.Name = "PartsSelectedRadioButton";
            this.PartsSelectedRadioButton.Size = new System.Drawing.Size(134, 17);
            this.PartsSelectedRadioButton.TabIndex = 1;
            this.PartsSelectedRadioButton.Text = "Parts selected in model";
            this.PartsSelectedRadioButton.UseVisualStyleBackColor = true;
            // 
            // DrawingsSelectedRadioButton
            // 
            this.DrawingsSelectedRadioButton.AutoSize = true;
            this.DrawingsSelectedRadioButton.Checked = true;
            this.DrawingsSelectedRadioButton.Location = new System.Drawing.Point(20, 20);
            this.DrawingsSelectedRadioButton.Name = "DrawingsSelectedRadioButton";
            this.DrawingsSelectedRadioButton.Size = new System.Drawing.Size(180, 17);
            this.DrawingsSelectedRadioButton.TabIndex = 0;
            this.DrawingsSelectedRadioButton.TabStop = true;
            this.DrawingsSelectedRadioButton.Text = "Drawings selected for packaging";
            this.DrawingsSelectedRadioButton.UseVisualStyleBackColor = true;
            this.DrawingsSelectedRadioButton.CheckedChanged += new System.EventHandler(this.DrawingsSelectedRadioButton_CheckedChanged);
            // 
            // DrawingTypesGroupBox
            // 
            this.DrawingTypesGroupBox.Controls.Add(this.BothRadioButton);
            this.DrawingTypesGroupBox.Controls.Add(this.AssemblyDrawingsRadioButton);
            this.DrawingTypesGroupBox.Controls.Add(this.SinglePartDrawingsRadioButton);
            this.DrawingTypesGroupBox.Controls.Add(this.SecondaryPartsCheckBox);
            this.DrawingTypesGroupBox.Location = new System.Drawing.Point(430, 315);
            this.DrawingTypesGroupBox.Name = "DrawingTypesGroupBox";
            this.DrawingTypesGroupBox.Size = new System.Drawing.Size(290, 135);
            this.DrawingTypesGroupBox.TabIndex = 4;
            this.DrawingTypesGroupBox.TabStop = false;
            this.DrawingTypesGroupBox.Text = "Generate NC Files For Drawing Types:";
            // 
            // BothRadioButton
            // 
            this.BothRadioButton.AutoSize = true;
            this.BothRadioButton.Checked = true;
            this.BothRadioButton.Location = new System.Drawing.Point(20, 60);
            this.BothRadioButton.Name = "BothRadioButton";
            this.BothRadioButton.Size = new System.Drawing.Size(47, 17);
            this.BothRadioButton.TabIndex = 2;
            this.BothRadioButton.TabStop = true;
            this.BothRadioButton.Text = "Both";
            this.BothRadioButton.UseVisualStyleBackColor = true;
            // 
            // AssemblyDrawingsRadioButton
            // 
            this.AssemblyDrawingsRadioButton.AutoSize = true;
            this.AssemblyDrawingsRadioButton.Location = new System.Drawing.Point(20, 40);
            this.AssemblyDrawingsRadioButton.Name = "AssemblyDrawingsRadioButton";
            this.AssemblyDrawingsRadioButton.Size = new System.Drawing.Size(114, 17);
            this.AssemblyDrawingsRadioButton.TabIndex = 1;
            this.AssemblyDrawingsRadioButton.Text = "Assembly drawings";
            this.AssemblyDrawingsRadioButton.UseVisualStyleBackColor = true;
            // 
            // SinglePartDrawingsRadioButton
            // 
            this.SinglePartDrawingsRadioButton.AutoSize = true;
            this.SinglePartDrawingsRadioButton.Location = new System.Drawing.Point(20, 20);
            this.SinglePartDrawingsRadioButton.Name = "SinglePartDrawingsRadioButton";
            this.SinglePartDrawingsRadioButton.Size = new System.Drawing.Size(120, 17);
            this.SinglePartDrawingsRadioButton.TabIndex = 0;
            this.SinglePartDrawingsRadioButton.Text = "Single-part drawings";
            this.SinglePartDrawingsRadioButton.UseVisualStyleBackColor = true;
            this.SinglePartDrawingsRadioButton.CheckedChanged += new System.EventHandler(this.SinglePartDrawingsRadioButton_CheckedChanged);
            // 
            // SecondaryPartsCheckBox
            // 
            this.SecondaryPartsCheckBox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.SecondaryPartsCheckBox.Checked = true;
            this.SecondaryPartsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SecondaryPartsCheckBox.Location = new System.Drawing.Point(20, 90);
            this.SecondaryPartsCheckBox.Name = "SecondaryPartsCheckBox";
            this.SecondaryPartsCheckBox.Size = new System.Drawing.Size(250, 40);
            this.SecondaryPartsCheckBox.TabIndex = 3;
            this.SecondaryPartsCheckBox.Text = "Generate NC files for \'secondary\' parts in assembly drawings";
            this.SecondaryPartsCheckBox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.SecondaryPartsCheckBox.UseVisualStyleBackColor = true;
            // 
            // NcFileGenerationPage
            // 
            this.Controls.Add(this.SettingsGrid);
            this.Controls.Add(this.PromptLabel);
            this.Controls.Add(this.InstructionsLabel);
            this.Controls.Add(this.DrawingTypesGroupBox);
            this.Controls.Add(this.GenerateForGroupBox);
            this.Name = "NcFileGenerationPage";
            this.Size = new System.Drawing.Size(750, 500);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.NcFileGenerationPage_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.NcFileGenerationPage_WizardNext);
            this.WizardBack += new Wizard.UI.WizardPageEventHandler(this.NcFileGenerationPage_WizardBack);
            this.Controls.SetChildIndex(this.GenerateForGroupBox, 0);
            this.Controls.SetChildIndex(this.DrawingTypesGroupBox, 0);
            this.Controls.SetChildIndex(this.InstructionsLabel, 0);
            this.Controls.SetChildIndex(this.PromptLabel, 0);
            this.Controls.SetChildIndex(this.SettingsGrid, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            ((System.ComponentModel.ISupportInitialize)(this.SettingsGrid)).EndInit();
            this.GenerateForGroupBox.ResumeLayout(false);
            this.GenerateForGroupBox.PerformLayout();
            this.DrawingTypesGroupBox.ResumeLayout(false);
            this.DrawingTypesGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
