/*
 * Drives the main window that lists a model's packages and launches every package action from its
 * toolbar. Load creates the shared business-logic object, localizes the labels, sets up help and
 * fills the grid, where each row keeps its PackageDetails in Row.Tag and typed sort keys in cell
 * Tags. Toolbar handlers read the single selected row, open modal child forms that receive the
 * same business-logic instance, and then refresh, resort or remove rows to match what changed on
 * disk. Selection changes highlight rows sharing a PackageID, and closing the form saves settings
 * and unregisters events.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Tekla.Structures.Dialog;

namespace PackagingTool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Created in MainForm_Load rather than the constructor, so it is null until Load runs;
        /// every handler and child form uses this one instance.
        /// </summary>
        private PackagingBusinessLogic _packagingLogic;
        /// <summary>
        /// Bold variant of the grid's default cell font, used for overdue response statuses and for
        /// the source/revision highlights on selection.
        /// </summary>
        private Font _boldFont;

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Must come first: the model-name label, the dialog's initial folder and the grid
            // population below all read from this object.
            _packagingLogic = new PackagingBusinessLogic();

            // Localize the UI
            ViewSelectedPackageButton.Text = Localizer.GetString("albl_View_Selected_Package");
            ViewSelectedPackageButton.ToolTipText = Localizer.GetString("albl_View_the_contents_of_the_selected_package_");
            ViewExternalPackageButton.Text = Localizer.GetString("albl_View_External_Package");
            ViewExternalPackageButton.ToolTipText = Localizer.GetString("albl_View_the_contents_of_a_tsp_zip_format_package_external_to_this_model_");
            CreateNewPackageButton.Text = Localizer.GetString("albl_Create_New_Package");
            CreateNewPackageButton.ToolTipText = Localizer.GetString("albl_Launches_the_Package_Creation_Wizard_to_guide_you_through_the_steps_required_to_create_a_new_package_");
            CreateNewPackageFromSelectedButton.Text = Localizer.GetString("albl_Create_Revised_Package");
            CreateNewPackageFromSelectedButton.ToolTipText = Localizer.GetString("albl_Launches_the_Package_Creation_Wizard_with_all_the_files_in_the_selected_package_already_pre_selected_");
            ResendSelectedPackageButton.Text = Localizer.GetString("albl_Send_Resend_Selected_Package");
            ResendSelectedPackageButton.ToolTipText = Localizer.GetString("albl_Send_Resend_the_selected_package_to_the_same__or_new__recipients_");
            DeletePackageButton.Text = Localizer.GetString("albl_Delete_Selected_Package");
            DeletePackageButton.ToolTipText = Localizer.GetString("albl_Delete_the_selected_package__and_optionally_related_packages_");
            EditContactsButton.Text = Localizer.GetString("albl_Edit_Contacts");
            EditContactsButton.ToolTipText = Localizer.GetString("albl_Add__modify_and_delete_individual_contacts_and_distribution_lists_");
            EditSettingsButton.Text = Localizer.GetString("albl_Edit_Settings");
            EditSettingsButton.ToolTipText = Localizer.GetString("albl_Edit_Packaging_Tool_settings_");
            AboutButton.Text = Localizer.GetString("albl_About");
            AboutButton.ToolTipText = Localizer.GetString("albl_About_Packaging_Tool_");

            HintLabel.Text = Localizer.GetString("albl_Use_the_package_s_Response_Received_check_box_to_indicate_whether_a_response_has_been_received");
            PackageID.HeaderText = Localizer.GetString("albl_ID");
            PackageName.HeaderText = Localizer.GetString("albl_Name");
            SourcePackage.HeaderText = Localizer.GetString("albl_Source_Package");
            PackageTitle.HeaderText = Localizer.GetString("albl_Title");
            PackageDescription.HeaderText = Localizer.GetString("albl_Description");
            Purpose.HeaderText = Localizer.GetString("albl_Purpose");
            Recipients.HeaderText = Localizer.GetString("albl_Recipients");
            CreatedBy.HeaderText = Localizer.GetString("albl_Created_By");
            PackageCreated.HeaderText = Localizer.GetString("albl_Created");
            PackageSent.HeaderText = Localizer.GetString("albl_Sent");
            PackageSize.HeaderText = Localizer.GetString("albl_Size");
            ResponseReqdBy.HeaderText = Localizer.GetString("albl_Response_Required_By");
            ResponseStatus.HeaderText = Localizer.GetString("albl_Response_Status");
            ResponseRecd.HeaderText = Localizer.GetString("albl_Response_Received");
            // Only the description part is localized; the " (*.tsp)|*.tsp" tail keeps the
            // description|pattern form the file dialog needs.
            OpenExternalPackageDialog.Filter = Localizer.GetString("albl_Tekla_Structures_Packages") + " (*.tsp)|*.tsp";
            OpenExternalPackageDialog.Title = Localizer.GetString("albl_Open_External_Package");
            Text = Localizer.GetString("albl_Packaging_Tool");
            ExplorePackagesFolderButton.Text = Localizer.GetString("albl_Explore_Packages_Folder");
            ExplorePackagesFolderButton.ToolTipText = Localizer.GetString("albl_Open_the_packages_folder_in_Windows_Explorer_");
            HelpButton1.Text = Localizer.GetString("albl_Help");
            HelpButton1.ToolTipText = Localizer.GetString("albl_Help_on_Packaging_Tool_");

            // The label is looked up by name in the status strip's items and shows the localized
            // prefix, a space, then the model name.
            StatusStrip.Items["ModelNameLabel"].Text = Localizer.GetString("albl_Packages_for_model_") + " " + _packagingLogic.ModelName;

            // The Tekla Structures HelpViewer does not give a specific error message or exception when wrong help topic is given
            // so in order to prevent giving wrong help topic, check first for existence of the help file
            string helpFile = GetHelpFile();
            // File.Exists resolves this relative name against the process's current directory, so
            // F1 help is enabled only when a file of exactly that name is found there.
            if (helpFile != null && File.Exists(helpFile))
            {
                HelpProvider.HelpNamespace = helpFile;
                HelpProvider.SetShowHelp(this, true);
            }
            else
            {
                // do not show help
                HelpProvider.SetShowHelp(this, false);
            }

            // Built before PopulatePackagesGrid because that method applies it to overdue rows.
            _boldFont = new Font(PackagesGrid.DefaultCellStyle.Font, FontStyle.Bold);
            PopulatePackagesGrid();
        }

        /// <summary>
        /// Returns the help topic name used both for the existence check in Load and for
        /// HelpViewer.DisplayHelpTopic.
        /// </summary>
        private static string GetHelpFile()
        {
            return "ext_Packaging_Tool";
        }

        /// <summary>
        /// Maps an upper-case language name to a three-letter code by exact match; any other input,
        /// including different casing such as "English", falls through to "enu".
        /// </summary>
        private static string GetShortLanguage(string inLanguage)
        {
            switch (inLanguage)
            {
                case "ENGLISH":
                    return "enu";
                case "DUTCH":
                    return "nld";
                case "FRENCH":
                    return "fra";
                case "GERMAN":
                    return "deu";
                case "ITALIAN":
                    return "ita";
                case "SPANISH":
                    return "esp";
                case "JAPANESE":
                    return "jpn";
                case "CHINESE SIMPLIFIED":
                    return "chs";
                case "CHINESE TRADITIONAL":
                    return "cht";
                case "CZECH":
                    return "csy";
                case "PORTUGUESE BRAZILIAN":
                    return "ptb";
                case "HUNGARIAN":
                    return "hun";
                case "POLISH":
                    return "plk";
                case "RUSSIAN":
                    return "rus";
                default:
                    return "enu";
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch: each PackageDetails loaded by the business logic becomes
        /// one row filled by PopulatePackageRow, which is expected to set the Row.Tag and the cell
        /// Tags that sorting, styling and deletion depend on.
        /// </summary>
        private void PopulatePackagesGrid()
        {
            PackagesGrid.Rows.Clear();

            foreach (PackageDetails package in _packagingLogic.LoadAllPackageDetails())
            {
                int rowIndex = PackagesGrid.Rows.Add();
                DataGridViewRow row = PackagesGrid.Rows[rowIndex];

                _packagingLogic.PopulatePackageRow(package, row);

                // The status cell's Tag is unboxed to ResponseStatusValue, so PopulatePackageRow
                // must store that enum there; only Overdue is shown bold.
                if ((ResponseStatusValue)row.Cells["ResponseStatus"].Tag == ResponseStatusValue.Overdue)
                {
                    row.Cells["ResponseStatus"].Style.Font = _boldFont;
                }
            }

            // Columns are sized after all rows exist so widths fit the loaded content.
            ResizePackagesGrid();
            // Newest packages first; this sort goes through PackagesGrid_SortCompare, which
            // compares the DateTime Tags rather than the displayed text.
            PackagesGrid.Sort(PackagesGrid.Columns["PackageCreated"], System.ComponentModel.ListSortDirection.Descending);
            // Clearing the selection before ToggleTools leaves the four selection-dependent
            // buttons disabled on start.
            PackagesGrid.ClearSelection();
            ToggleTools();
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected; the four buttons that act on a
        /// selected package are enabled only when there is one.
        /// </summary>
        private void ToggleTools()
        {
            bool isSelectedRow = (PackagesGrid.SelectedRows.Count > 0);
            ToolStrip.Items["ViewSelectedPackageButton"].Enabled = isSelectedRow;
            ToolStrip.Items["CreateNewPackageFromSelectedButton"].Enabled = isSelectedRow;
            ToolStrip.Items["ResendSelectedPackageButton"].Enabled = isSelectedRow;
            ToolStrip.Items["DeletePackageButton"].Enabled = isSelectedRow;
        }

        /// <summary>
        /// Reapplies the user's current sort column and direction so a row added or refreshed since
        /// the last sort is moved to its place; when the grid has never been sorted or has no sort
        /// order, nothing changes.
        /// </summary>
        private void ResortPackagesGrid()
        {
            if (PackagesGrid.SortedColumn != null && PackagesGrid.SortOrder != SortOrder.None)
            {
                // resort the grid
                PackagesGrid.Sort(PackagesGrid.SortedColumn,
                    (PackagesGrid.SortOrder == SortOrder.Ascending ?
                        System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending));
            }
        }

        /// <summary>
        /// Auto-sizes every column to its content except Recipients, PackageDescription and
        /// PackageID, which keep their current widths.
        /// </summary>
        private void ResizePackagesGrid()
        {
            for (int i = 0; i < PackagesGrid.Columns.Count; i++)
            {
                // these columns always display all the text
                if (PackagesGrid.Columns[i].Name != "Recipients" &&
                    PackagesGrid.Columns[i].Name != "PackageDescription" &&
                    PackagesGrid.Columns[i].Name != "PackageID")
                {
                    PackagesGrid.AutoResizeColumn(i);
                }
            }
        }

        /// <summary>
        /// Opens the viewer modally on the selected row; the form is disposed explicitly because a
        /// form shown with ShowDialog is not disposed when it closes.
        /// </summary>
        private void ShowViewPackageForm()
        {
            if (PackagesGrid.SelectedRows.Count > 0)
            {
                ViewPackageForm form = new ViewPackageForm(_packagingLogic, PackagesGrid.SelectedRows[0]);
                form.ShowDialog(this);
                form.Dispose();
            }
        }

        /// <summary>
        /// Leaving Handled false lets the grid apply its default comparison of displayed values for
        /// every column not matched below.
        /// </summary>
        private void PackagesGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            e.Handled = false;
            // Example: Tags of 2048 and 512 bytes give SortResult 1, so the 2048-byte row follows
            // in ascending order even if its displayed text would sort first as a string.
            if (e.Column.Name == "PackageSize")
            {
                // sort the cells by the underlying Tag (number of bytes) rather than by the string displayed (1 KB, 1 GB etc)
                long value1 = (long)PackagesGrid.Rows[e.RowIndex1].Cells[e.Column.Name].Tag;
                // The Tag must hold a boxed long; any other type, or null, makes this unboxing
                // cast throw during the sort.
                long value2 = (long)PackagesGrid.Rows[e.RowIndex2].Cells[e.Column.Name].Tag;
                if (value1 > value2)
                {
                    e.SortResult = 1;
                }
                else if (value1 < value2)
                {
                    e.SortResult = -1;
                }
                else
                {
                    e.SortResult = 0;
                }
                e.Handled = true;
                return;
            }
            else if (e.Column.Name == "PackageCreated" || e.Column.Name == "PackageSent" || e.Column.Name == "ResponseReqdBy")
            {
                // sort the cells by the underlying Tag (datetime) rather than by the plain string displayed
                DateTime value1 = (DateTime)PackagesGrid.Rows[e.RowIndex1].Cells[e.Column.Name].Tag;
                // These three date columns need a DateTime in every row's Tag for the unboxing
                // casts to succeed, including rows whose date is not shown.
                DateTime value2 = (DateTime)PackagesGrid.Rows[e.RowIndex2].Cells[e.Column.Name].Tag;
                if (value1 > value2)
                {
                    e.SortResult = 1;
                }
                else if (value1 < value2)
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

        private void PackagesGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row; only clicks on the Response Received check box cells
            // are handled here.
            if (e.RowIndex != -1 &&
                PackagesGrid.Columns[e.ColumnIndex].Name == "ResponseRecd")
            {
                // The column is read-only, so the click does not flip the check box on its own;
                // the change is applied through the business logic below.
                DataGridViewRow row = PackagesGrid.Rows[e.RowIndex];
                PackageDetails package = (PackageDetails)row.Tag;
                // Packages that do not require a response ignore the click, so their check box
                // stays as it is.
                if (package.ResponseReqd)
                {
                    // Order matters: the received flag is toggled first, the status is recomputed
                    // from it, and only then is the header written, so the saved header holds both
                    // new values.
                    _packagingLogic.ToggleResponseRecd(row);
                    _packagingLogic.SetResponseStatus(row);
                    _packagingLogic.WritePackageHeader(package);

                    // The font is set in both branches so that a status moving out of Overdue
                    // loses its bold style.
                    if ((ResponseStatusValue)row.Cells["ResponseStatus"].Tag == ResponseStatusValue.Overdue)
                    {
                        row.Cells["ResponseStatus"].Style.Font = _boldFont;
                    }
                    else
                    {
                        row.Cells["ResponseStatus"].Style.Font = PackagesGrid.DefaultCellStyle.Font;
                    }
                }
            }
        }

        /// <summary>
        /// Restyles every row on each selection change: rows sharing the selected row's PackageID
        /// form one related group and are shaded.
        /// </summary>
        private void PackagesGrid_SelectionChanged(object sender, EventArgs e)
        {
            ToggleTools();

            DataGridViewRow selectedRow = null;
            string selectedRowId = string.Empty;
            string sourcePackage = string.Empty;

            // The PackageID null check guards the ToString calls below; when nothing valid is
            // selected, every row is only reset to the default style.
            if (PackagesGrid.SelectedRows.Count > 0 && PackagesGrid.SelectedRows[0].Cells["PackageID"].Value != null)
            {
                selectedRow = PackagesGrid.SelectedRows[0];
                selectedRowId = PackagesGrid.SelectedRows[0].Cells["PackageID"].Value.ToString();
                sourcePackage = PackagesGrid.SelectedRows[0].Cells["SourcePackage"].Value.ToString();
            }

            foreach (DataGridViewRow row in PackagesGrid.Rows)
            {
                // Every row is reset first so highlights from the previous selection do not
                // remain.
                row.DefaultCellStyle.BackColor = PackagesGrid.DefaultCellStyle.BackColor;
                row.Cells["PackageName"].Style.Font = PackagesGrid.DefaultCellStyle.Font;
                row.Cells["SourcePackage"].Style.Font = PackagesGrid.DefaultCellStyle.Font;

                // all related packages have a common PackageID and are highlighted

                if (selectedRow != null)
                {
                    // The selected row itself is not shaded; its Source Package cell is made bold
                    // instead.
                    if (row == selectedRow)
                    {
                        row.Cells["SourcePackage"].Style.Font = _boldFont;
                    }
                    else if (!string.IsNullOrEmpty(selectedRowId) && row.Cells["PackageID"].Value.ToString() == selectedRowId)
                    {
                        row.DefaultCellStyle.BackColor = Color.Plum;

                        // Example: if the selected row's Source Package reads "pkg1", then a
                        // related row named "PKG1" gets a bold name, because the comparison
                        // ignores case.
                        if (!string.IsNullOrEmpty(sourcePackage) && string.Compare(row.Cells["PackageName"].Value.ToString(), sourcePackage, true) == 0)
                        {
                            row.Cells["PackageName"].Style.Font = _boldFont;
                        }
                    }
                }
            }
        }

        private void ViewSelectedPackageButton_Click(object sender, EventArgs e)
        {
            ShowViewPackageForm();
        }

        private void PackagesGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                ShowViewPackageForm();
            }
        }

        private void ViewExternalPackageButton_Click(object sender, EventArgs e)
        {
            // The first time, the dialog opens in the model folder; after a successful pick the
            // chosen file's folder is kept instead.
            if (string.IsNullOrEmpty(OpenExternalPackageDialog.InitialDirectory))
            {
                OpenExternalPackageDialog.InitialDirectory = _packagingLogic.ModelPath;
            }

            if (OpenExternalPackageDialog.ShowDialog(this) == DialogResult.OK)
            {
                // remember this folder for the next time the user wants to open a package
                OpenExternalPackageDialog.InitialDirectory = Path.GetDirectoryName(OpenExternalPackageDialog.FileName);

                string packageFileName = OpenExternalPackageDialog.FileName;
                string tempPackageFolder = string.Empty;
                int addedRow = -1;

                // The package is unzipped to a temporary folder, checked with IsPackageFolder, and
                // its header is read from that folder.
                try
                {
                    tempPackageFolder = _packagingLogic.UnzipPackageToTempFolder(packageFileName);
                    if (_packagingLogic.IsPackageFolder(tempPackageFolder))
                    {
                        PackageDetails package = _packagingLogic.ReadPackageHeader(tempPackageFolder);

                        // now that we know it is a valid package, add it temporarily to the end of the grid
                        package.PackageFile = packageFileName;
                        // The size comes from the external file itself, so the Size column and its
                        // long Tag hold that file's byte count.
                        FileInfo fileInfo = new FileInfo(packageFileName);
                        package.SizeInBytes = fileInfo.Length;

                        // ViewPackageForm takes a grid row, so the external package gets a
                        // temporary row that is removed again in the finally block.
                        addedRow = PackagesGrid.Rows.Add();
                        DataGridViewRow row = PackagesGrid.Rows[addedRow];
                        _packagingLogic.PopulatePackageRow(package, row);

                        ViewPackageForm form = new ViewPackageForm(_packagingLogic, row);
                        form.ShowDialog(this);
                        form.Dispose();
                    }
                    else
                    {
                        _packagingLogic.ShowErrorMessage(this, string.Format(Localizer.GetString("albl__0__is_not_a_valid_package_file"), Path.GetFileName(packageFileName)));
                    }
                }
                catch (Exception exc)
                {
                    // Any failure while unzipping, reading or viewing is reported with the
                    // exception text, and the finally block still cleans up.
                    _packagingLogic.ShowErrorMessage(this, Localizer.GetString("albl_Error_loading_package__") + Path.GetFileName(packageFileName) + "\n" + exc.ToString());
                }
                finally
                {
                    // -1 means no row was added; otherwise the temporary row is removed so
                    // external packages never stay in the model's list.
                    if (addedRow != -1)
                    {
                        PackagesGrid.Rows.RemoveAt(addedRow);
                    }

                    if (!string.IsNullOrEmpty(tempPackageFolder) && Directory.Exists(tempPackageFolder))
                    {
                        try
                        {
                            // Failure to delete the temporary folder is ignored, so cleanup never
                            // raises an error of its own.
                            Directory.Delete(tempPackageFolder, true);
                        }
                        catch
                        {
                            // leave it
                        }
                    }
                }
            }
        }

        private void CreateNewPackageButton_Click(object sender, EventArgs e)
        {
            CreateNewPackage(null);
        }

        /// <summary>
        /// Used for both new and revised packages: a null source starts a fresh package, while a
        /// non-null one adds the new package to the source's group.
        /// </summary>
        private void CreateNewPackage(PackageDetails sourcePackage)
        {
            // The package exists in the business logic before the wizard opens, which is why a
            // cancelled wizard must delete it below.
            PackageDetails package = _packagingLogic.CreatePackage();

            package.SourcePackage = sourcePackage;

            // if this package is a resend, or revision of an existing package
            if (sourcePackage != null)
            {
                // allocate the new package to the same package group
                package.PackageID = sourcePackage.PackageID;
                package.SourcePackageName = sourcePackage.PackageName;
            }

            // The wizard opens at the size saved in settings, and its final size is written back
            // on both the OK and cancel paths.
            PackageCreationWizard wizard = new PackageCreationWizard(_packagingLogic, package, _packagingLogic.Settings.WizardSize);
            if (wizard.ShowDialog(this) == DialogResult.OK)
            {
                int addedRow = PackagesGrid.Rows.Add();
                _packagingLogic.PopulatePackageRow(package, PackagesGrid.Rows[addedRow]);
                PackagesGrid.Rows[addedRow].Selected = true;

                // When the grid was empty, columns are sized now from this first row's content.
                if (PackagesGrid.Rows.Count == 1)
                {
                    ResizePackagesGrid();
                }

                ResortPackagesGrid();
            }
            else
            {
                // Cancelling discards the package created above, so nothing is left behind for an
                // unfinished wizard.
                _packagingLogic.DeletePackage(package);
            }

            _packagingLogic.Settings.WizardSize = wizard.Size;
            wizard.Dispose();
        }

        /// <summary>
        /// Sends the selected package again, possibly to new recipients; the package file is
        /// created only when it does not yet exist.
        /// </summary>
        private void ResendSelectedPackageButton_Click(object sender, EventArgs e)
        {
            if (PackagesGrid.SelectedRows.Count > 0)
            {
                DataGridViewRow row = PackagesGrid.SelectedRows[0];
                PackageDetails package = (PackageDetails)row.Tag;

                SendPackageForm form = new SendPackageForm(_packagingLogic, package);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    package.SentDate = DateTime.Now;

                    // Shows a wait cursor while the coversheet and package file or header are
                    // written; sending happens after the using block ends.
                    using (new UtilLib.WinHourGlass())
                    {
                        _packagingLogic.CreateCoversheet(package);

                        // A package without a file on disk has its file built now; an existing
                        // file only gets its header updated with the latest recipients and sent
                        // time.
                        if (!File.Exists(package.PackageFile))
                        {
                            _packagingLogic.CreatePackageFile(package);
                        }
                        else
                        {
                            // update the package header with the latest recipients/sent
                            _packagingLogic.UpdatePackageHeader(package);
                        }
                    }

                    _packagingLogic.SendPackage(package);

                    // The row is refilled from the updated package, then resorted, since columns
                    // such as Sent may have changed.
                    _packagingLogic.PopulatePackageRow(package, row);
                    ResortPackagesGrid();
                }
                form.Dispose();
            }
        }

        /// <summary>
        /// The null checks cover a close before Load has created the business-logic object.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_packagingLogic != null && _packagingLogic.Settings != null)
            {
                _packagingLogic.SaveSettings(_packagingLogic.Settings);
            }

            if (_packagingLogic != null)
            {
                _packagingLogic.UnregisterEvents();
            }
        }

        private void EditContactsButton_Click(object sender, EventArgs e)
        {
            ContactsForm form = new ContactsForm(_packagingLogic);
            form.ShowDialog(this);
            form.Dispose();
        }

        private void CreateNewPackageFromSelectedButton_Click(object sender, EventArgs e)
        {
            if (PackagesGrid.SelectedRows.Count > 0)
            {
                PackageDetails package = (PackageDetails)PackagesGrid.SelectedRows[0].Tag;
                CreateNewPackage(package);
            }
        }

        private void AboutButton_Click(object sender, EventArgs e)
        {
            AboutForm form = new AboutForm();
            form.ShowDialog(this);
            form.Dispose();
        }

        /// <summary>
        /// Deletes the selected package and, depending on the mode chosen in the dialog, other
        /// packages of its group; related rows are found by equal PackageID text.
        /// </summary>
        private void DeletePackageButton_Click(object sender, EventArgs e)
        {
            if (PackagesGrid.SelectedRows.Count > 0)
            {
                DeletePackageForm form = new DeletePackageForm();
                if (form.ShowDialog(this) == DialogResult.Yes)
                {
                    // work out which rows in the grid we are to delete
                    System.Collections.Generic.List<DataGridViewRow> rowsToDelete = new System.Collections.Generic.List<DataGridViewRow>();

                    // in any case, the selected package must go
                    DataGridViewRow selectedRow = PackagesGrid.SelectedRows[0];
                    rowsToDelete.Add(selectedRow);

                    // which other rows of the grid are to go?
                    // only the rows that have the same PackageID as the selected package
                    if (form.DeletionMode != PackageDeletionMode.SelectedOnly)
                    {
                        foreach (DataGridViewRow row in PackagesGrid.Rows)
                        {
                            // don't process the row that is being deleted again
                            if (row != selectedRow)
                            {
                                if (row.Cells["PackageID"].Value.ToString() == selectedRow.Cells["PackageID"].Value.ToString())
                                {
                                    if (form.DeletionMode == PackageDeletionMode.SelectedAndAllRelated)
                                    {
                                        rowsToDelete.Add(row);
                                    }
                                    else if (form.DeletionMode == PackageDeletionMode.SelectedAndEarlier)
                                    {
                                        // Example: in a group created in the order A, B, C with B
                                        // selected, SelectedAndEarlier deletes B and A, while
                                        // SelectedAndAllRelated deletes all three.
                                        if (((DateTime)row.Cells["PackageCreated"].Tag < (DateTime)selectedRow.Cells["PackageCreated"].Tag))
                                        {
                                            rowsToDelete.Add(row);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // delete it from the grid
                    foreach (DataGridViewRow rowToDelete in rowsToDelete)
                    {
                        // Each row leaves the grid before its package is deleted; the package
                        // comes from the row's Tag.
                        PackagesGrid.Rows.Remove(rowToDelete);
                        _packagingLogic.DeletePackage(rowToDelete.Tag as PackageDetails);
                    }

                }
                form.Dispose();
            }
        }

        private void EditSettingsButton_Click(object sender, EventArgs e)
        {
            SettingsForm form = new SettingsForm(_packagingLogic);
            form.ShowDialog(this);
            form.Dispose();
        }

        /// <summary>
        /// Opens Windows Explorer at the packages root folder when it exists, or with the selected
        /// package file highlighted when that file exists; with neither, explorer starts with no
        /// arguments.
        /// </summary>
        private void ExplorePackagesFolderButton_Click(object sender, EventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("explorer");

            if (Directory.Exists(_packagingLogic.PackagesRootFolder))
            {
                // The path is quoted so folders containing spaces are passed as a single argument.
                startInfo.Arguments = "\"" + _packagingLogic.PackagesRootFolder + "\"";
            }

            if (PackagesGrid.SelectedRows.Count > 0)
            {
                PackageDetails package = (PackageDetails)PackagesGrid.SelectedRows[0].Tag;
                if (File.Exists(package.PackageFile))
                {
                    // /select option, highlight the package file
                    startInfo.Arguments = "/select, \"" + package.PackageFile + "\"";
                }
            }

            Process.Start(startInfo);
        }

        /// <summary>
        /// Shows the same topic as F1, with no existence check here, so the toolbar Help button
        /// calls the viewer even when Load disabled F1 help.
        /// </summary>
        private void HelpButtonClick(object sender, EventArgs e)
        {
            string helpFile = GetHelpFile();
            HelpViewer.DisplayHelpTopic(helpFile);
        }

        /// <summary>
        /// Raised when the user presses F1 on the form; shows the same topic as the toolbar Help
        /// button.
        /// </summary>
        private void MainFormHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpViewer.DisplayHelpTopic(GetHelpFile());
        }

    }
}
