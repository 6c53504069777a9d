/*
 * Wizard page that lets the user add extra files of type Other to a package by copying them into
 * folders under the package folder and listing them in a grid. Each tree node's Name holds a full
 * directory path and its Text the shown label; selecting a node makes that path `_currentFolder`,
 * the destination for copies. Each grid row's Tag holds its PackagedFile, and folder rename and
 * delete rewrite or drop the rows whose PackagedName lies under that folder. When repackaging, the
 * constructor imports the source package's Other files and rebuilds their tree branches from the
 * Folder column. On Next, the grid rows replace every Other entry in the package's file list.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

namespace PackagingTool
{
    public class AdditionalFilesPage : Wizard.UI.InternalWizardPage
    {
        /// <summary>
        /// Localized name of the subfolder created under the package folder and selected when the
        /// page opens.
        /// </summary>
        private readonly string DefaultSubFolder;
        private PackagingBusinessLogic _packagingLogic;
        private PackageDetails _package;
        /// <summary>
        /// Full path of the directory that new files are copied into. It follows the selected tree
        /// node's Name and is updated when that folder is renamed.
        /// </summary>
        private string _currentFolder;
        /// <summary>
        /// Limits the initial resize and sort to the first time the page is shown, so a later visit
        /// keeps the user's own sort.
        /// </summary>
        private bool _firstSetActive = true;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView FilesGrid;
        private System.Windows.Forms.Label PromptLabel;
        private System.Windows.Forms.Button SelectFilesButton;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog;
        private System.Windows.Forms.TreeView FolderTree;
        private System.Windows.Forms.Button CreateFolderButton;
        private System.Windows.Forms.Button DeleteFolderButton;
        private System.Windows.Forms.Button RenameFolderButton;
        private System.Windows.Forms.ImageList FolderImageList;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SizeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastChangedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FolderColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PreviouslyPackagedColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ModifiedSinceColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DeletedSinceColumn;

        /// <summary>
        /// Replaces the designer's texts with localized strings, then builds a root node for the
        /// package folder with the default subfolder beneath it. It also imports earlier files when
        /// the package has a source package.
        /// </summary>
        public AdditionalFilesPage(PackagingBusinessLogic packagingLogic, PackageDetails package)
        {
            InitializeComponent();

            Banner.Subtitle = Localizer.GetString("albl_Select_any_additional_files_you_wish_to_add_to_the_package_");
            Banner.Title = Localizer.GetString("albl_Select_Additional_Files");
            PromptLabel.Text = Localizer.GetString("albl_First_select_create_a_package_folder__then_select_files_to_add_to_the_folder__The_etc");
            SelectFilesButton.Text = Localizer.GetString("albl_Add_Files_to_the_Selected_Folder___");
            OpenFileDialog.Filter = Localizer.GetString("albl_All_files____");
            OpenFileDialog.Title = Localizer.GetString("albl_Select_Files_to_Add_to_the_Package");
            CreateFolderButton.Text = Localizer.GetString("albl_Create_New_Folder");
            DeleteFolderButton.Text = Localizer.GetString("albl_Delete_Selected_Folder");
            RenameFolderButton.Text = Localizer.GetString("albl_Rename_Selected_Folder");

            NameColumn.HeaderText = Localizer.GetString("albl_Name");
            TypeColumn.HeaderText = Localizer.GetString("albl_Type");
            SizeColumn.HeaderText = Localizer.GetString("albl_Size");
            LastChangedColumn.HeaderText = Localizer.GetString("albl_Last_Changed");
            FolderColumn.HeaderText = Localizer.GetString("albl_Folder");
            PreviouslyPackagedColumn.HeaderText = Localizer.GetString("albl_Previously_Packaged");
            ModifiedSinceColumn.HeaderText = Localizer.GetString("albl_Modified_Since_Previously_Packaged");
            DeletedSinceColumn.HeaderText = Localizer.GetString("albl_Deleted_Since_Previously_Packaged");

            _packagingLogic = packagingLogic;
            _package = package;

            // folder structure

            DefaultSubFolder = Localizer.GetString("albl_AdditionalFiles");
            _currentFolder = System.IO.Path.Combine(_package.PackageFolder, DefaultSubFolder);
            // The default subfolder is created at once, so it exists on disk even before any file
            // is added or it is renamed.
            if (!System.IO.Directory.Exists(_currentFolder))
            {
                System.IO.Directory.CreateDirectory(_currentFolder);
            }
            // The dialog starts in the model path. After each successful pick it moves to the
            // folder of the first chosen file.
            OpenFileDialog.InitialDirectory = _packagingLogic.ModelPath;

            // The node key (Name) is the package folder path. The rest of the page treats every
            // node's Name as a real directory path.
            TreeNode rootNode = FolderTree.Nodes.Add(_package.PackageFolder, Localizer.GetString("albl_Package_Root_Folder"));
            // Selecting the default subfolder node makes it the first target folder, matching the
            // value given to `_currentFolder` above.
            FolderTree.SelectedNode = rootNode.Nodes.Add(_currentFolder, DefaultSubFolder);

            // partial or full repackage

            if (_package.SourcePackage != null)
            {
                ImportSourcePackage(_package.SourcePackage);
            }
            else
            {
                // With no source package, every row would be false in these comparison columns, so
                // they are hidden.
                PreviouslyPackagedColumn.Visible = false;
                ModifiedSinceColumn.Visible = false;
                DeletedSinceColumn.Visible = false;
            }
        }

        /// <summary>
        /// Re-adds each Other-type file of the source package. RepackageFile produces the new
        /// PackagedFile, and PopulateFileRow fills the row, including the Folder column read below.
        /// </summary>
        private void ImportSourcePackage(PackageDetails sourcePackage)
        {
            foreach (PackagedFile file in sourcePackage.PackagedFiles.FindAll(delegate(PackagedFile candidate) { return candidate.FileType == PackagedFileType.Other; }))
            {
                PackagedFile newFile = _packagingLogic.RepackageFile(_package, sourcePackage, file);
                int rowIndex = FilesGrid.Rows.Add();
                DataGridViewRow row = FilesGrid.Rows[rowIndex];
                _packagingLogic.PopulateFileRow(newFile, _package, row);
                // A file whose original path no longer exists is flagged as deleted since the last
                // packaging and greyed out.
                bool originalExists = System.IO.File.Exists(newFile.OriginalName);
                row.Cells["PreviouslyPackagedColumn"].Value = true;
                row.Cells["ModifiedSinceColumn"].Value = (newFile.Status == PackagedStatus.Modified);
                row.Cells["DeletedSinceColumn"].Value = (!originalExists);
                if (!originalExists)
                {
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                }
                // Stripping leading dots and separators leaves a path relative to the root node,
                // e.g. ".\A\B" becomes "A\B". An empty result means the file sits in the package
                // root.
                string folder = row.Cells["FolderColumn"].Value.ToString().TrimStart('.', System.IO.Path.DirectorySeparatorChar);
                // Makes sure the file's folder appears in the tree, so the user can see and manage
                // it.
                AddFolderToTree(folder);
            }
        }

        /// <summary>
        /// Walks down from the root node one path segment at a time. It matches a child by Text,
        /// ignoring case, and creates it when missing, with a Name built from the parent's Name.
        /// For "A\B", it finds or adds "A" with Name root\A, then "B" with Name root\A\B. An empty
        /// folder adds nothing, because the file sits in the root.
        /// </summary>
        private void AddFolderToTree(string folder)
        {
            if (!string.IsNullOrEmpty(folder))
            {
                TreeNode node = FolderTree.Nodes[0];
                foreach (string subfolder in folder.Split(System.IO.Path.DirectorySeparatorChar))
                {
                    TreeNode subnode = null;
                    foreach (TreeNode child in node.Nodes)
                    {
                        if (string.Compare(child.Text, subfolder, true) == 0)
                        {
                            subnode = child;
                            break;
                        }
                    }
                    if (subnode == null)
                    {
                        subnode = node.Nodes.Add(System.IO.Path.Combine(node.Name, subfolder), subfolder);
                    }
                    node = subnode;
                }
            }
        }

        /// <summary>
        /// Copies each chosen file into the current folder and adds a row for it. Added rows end up
        /// selected, and the grid's current sort is then applied again.
        /// </summary>
        private void SelectFilesButton_Click(object sender, System.EventArgs e)
        {
            if ((OpenFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                && (OpenFileDialog.FileNames.Length > 0))
            {
                OpenFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(OpenFileDialog.FileNames[0]);
                // The copy needs its destination directory, so that directory is created again if
                // it is missing at this point.
                if (!System.IO.Directory.Exists(_currentFolder))
                {
                    System.IO.Directory.CreateDirectory(_currentFolder);
                }
                // Clearing the selection first means only the rows added by this pick end up
                // selected.
                FilesGrid.ClearSelection();
                foreach (string path in OpenFileDialog.FileNames)
                {
                    string newPath = System.IO.Path.Combine(_currentFolder, System.IO.Path.GetFileName(path));
                    // When a file of the same name already exists in the destination, the user is
                    // asked what to do. No skips just this file. Cancel stops the remaining files,
                    // but those already copied stay. Yes overwrites the file.
                    if (System.IO.File.Exists(newPath))
                    {
                        System.Windows.Forms.DialogResult result =
                            System.Windows.Forms.MessageBox.Show(this, string.Format(Localizer.GetString("albl__0__already_exists_in_the_destination_folder__nOverwrite_it_"), System.IO.Path.GetFileName(path)),
                            Localizer.GetString("albl_Overwrite_"), System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                            System.Windows.Forms.MessageBoxIcon.Question);
                        if (result == System.Windows.Forms.DialogResult.No)
                        {
                            continue;
                        }
                        else if (result == System.Windows.Forms.DialogResult.Cancel)
                        {
                            break;
                        }
                        else
                        {
                            // On overwrite, the existing row with the same PackagedName (compared
                            // ignoring case) is removed, so the re-added file does not appear
                            // twice. Every row Tag is expected to be a PackagedFile.
                            DataGridViewRow rowToRemove = null;
                            foreach (DataGridViewRow row in FilesGrid.Rows)
                            {
                                if (string.Compare(newPath, (row.Tag as PackagedFile).PackagedName, true) == 0)
                                {
                                    rowToRemove = row;
                                    break;
                                }
                            }
                            if (rowToRemove != null)
                            {
                                FilesGrid.Rows.Remove(rowToRemove);
                            }
                        }
                    }
                    _packagingLogic.CopyFilePreservingDates(path, newPath);
                    int rowIndex = FilesGrid.Rows.Add();
                    // The packaged name is the destination path and the original name is the
                    // source path. New rows are marked as not previously packaged, not modified
                    // and not deleted.
                    _packagingLogic.PopulateFileRow(new PackagedFile(newPath, path, PackagedFileType.Other), _package, FilesGrid.Rows[rowIndex]);
                    FilesGrid.Rows[rowIndex].Cells["PreviouslyPackagedColumn"].Value = false;
                    FilesGrid.Rows[rowIndex].Cells["ModifiedSinceColumn"].Value = false;
                    FilesGrid.Rows[rowIndex].Cells["DeletedSinceColumn"].Value = false;
                    FilesGrid.Rows[rowIndex].Selected = true;
                }
                FilesGrid.AutoResizeColumns();
                // New rows are appended at the end, so the active column and direction are applied
                // again to put them in order.
                if ((FilesGrid.SortedColumn != null) && (FilesGrid.SortOrder != System.Windows.Forms.SortOrder.None))
                {
                    FilesGrid.Sort(FilesGrid.SortedColumn, (FilesGrid.SortOrder == System.Windows.Forms.SortOrder.Ascending) ?
                        System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);
                }
            }
        }

        /// <summary>
        /// Removing a row from the grid also deletes the copied file from the package folder, if it
        /// is still there.
        /// </summary>
        private void FilesGrid_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            string packagedName = (e.Row.Tag as PackagedFile).PackagedName;
            if (System.IO.File.Exists(packagedName))
            {
                System.IO.File.Delete(packagedName);
            }
        }

        private void AdditionalFilesPage_WizardBack(object sender, Wizard.UI.WizardPageEventArgs e)
        {
            // Back always goes to the page named "ReportGenerationPage" rather than the wizard's
            // default previous page.
            e.NewPage = "ReportGenerationPage";
        }

        /// <summary>
        /// Size and Last Changed are compared by their cell Tags rather than the shown text, so
        /// sizes sort numerically and dates chronologically. Each Tag in those columns must hold a
        /// long and a DateTime, or the cast throws. Other columns fall back to the default
        /// comparison because Handled stays false.
        /// </summary>
        private void FilesGrid_SortCompare(object sender, System.Windows.Forms.DataGridViewSortCompareEventArgs e)
        {
            e.Handled = false;

            // To improve our fixed columns' sorting speed, we create and access
            // strongly typed object which each cell in the entire grid contains!

            if (e.Column.Name == "SizeColumn")
            {
                long firstNumericValue = (long)FilesGrid.Rows[e.RowIndex1].Cells[e.Column.Name].Tag;
                long secondNumericValue = (long)FilesGrid.Rows[e.RowIndex2].Cells[e.Column.Name].Tag;

                if (firstNumericValue > secondNumericValue)
                {
                    e.SortResult = 1;
                }
                else if (firstNumericValue < secondNumericValue)
                {
                    e.SortResult = -1;
                }
                else
                {
                    e.SortResult = 0;
                }

                // We've successfully handled the SortCompare event.
                e.Handled = true;
            }
            else if (e.Column.Name == "LastChangedColumn")
            {
                System.DateTime firstDateValue = (System.DateTime)FilesGrid.Rows[e.RowIndex1].Cells[e.Column.Name].Tag;
                System.DateTime secondDateValue = (System.DateTime)FilesGrid.Rows[e.RowIndex2].Cells[e.Column.Name].Tag;

                if (firstDateValue > secondDateValue)
                {
                    e.SortResult = 1;
                }
                else if (firstDateValue < secondDateValue)
                {
                    e.SortResult = -1;
                }
                else
                {
                    e.SortResult = 0;
                }

                // We've successfully handled the SortCompare event.
                e.Handled = true;
            }
        }

        /// <summary>
        /// The root node stands for the package folder itself, so Delete and Rename are disabled
        /// while it is selected.
        /// </summary>
        private void FolderTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            _currentFolder = e.Node.Name;
            DeleteFolderButton.Enabled = (e.Node != FolderTree.Nodes[0]);
            RenameFolderButton.Enabled = (e.Node != FolderTree.Nodes[0]);
        }

        /// <summary>
        /// Creates a folder under the selected node with the first unused name: "New Folder", then
        /// "New Folder 2", "New Folder 3" and so on. If "New Folder" and "New Folder 2" exist, i
        /// goes 2→3 and "New Folder 3" is created. The new node is selected and put into label
        /// edit, so the user's rename goes through AfterLabelEdit.
        /// </summary>
        private void CreateFolderButton_Click(object sender, System.EventArgs e)
        {
            TreeNode selectedNode = FolderTree.SelectedNode;
            if (selectedNode != null)
            {
                string newFolder = System.IO.Path.Combine(selectedNode.Name, Localizer.GetString("albl_New_Folder"));
                int i = 2;
                while (System.IO.Directory.Exists(newFolder))
                {
                    newFolder = System.IO.Path.Combine(selectedNode.Name, Localizer.GetString("albl_New_Folder") + " " + i.ToString());
                    i++;
                }
                System.IO.Directory.CreateDirectory(newFolder);
                FolderTree.SelectedNode = selectedNode.Nodes.Add(newFolder, System.IO.Path.GetFileName(newFolder));
                FolderTree.SelectedNode.BeginEdit();
            }
        }

        private void FolderTree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit produced no new text. The comparison ignores case, so a
            // change only in letter case is also ignored.
            if ((e.Label != null) && (string.Compare(e.Label, e.Node.Text, true) != 0))
            {
                if (e.Label.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1)
                {
                    _packagingLogic.ShowErrorMessage(this, Localizer.GetString("albl_Folder_name_contains_invalid_characters"));
                    e.CancelEdit = true;
                    return;
                }
                string currentPath = e.Node.Name;
                // The renamed folder stays beside its current path, under the same parent
                // directory.
                string newPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(currentPath), e.Label);
                if (System.IO.Directory.Exists(newPath))
                {
                    _packagingLogic.ShowErrorMessage(this, Localizer.GetString("albl_Folder_already_exists__or_folder_name_is_reserved_"));
                    e.CancelEdit = true;
                    return;
                }
                // If the folder exists, it is moved to the new name. Otherwise only the new
                // directory is created.
                if (System.IO.Directory.Exists(currentPath)) // folder already exists
                {
                    System.IO.Directory.Move(currentPath, newPath);
                }
                else
                {
                    System.IO.Directory.CreateDirectory(newPath);
                }

                // rename contained files in the grid

                foreach (DataGridViewRow row in FilesGrid.Rows)
                {
                    string packagedName = (row.Tag as PackagedFile).PackagedName;
                    // The separator is appended to the prefix so that folder "A" does not match
                    // files under "AB". For example, with C:\P\A renamed to C:\P\B, C:\P\A\x\f.txt
                    // becomes C:\P\B\x\f.txt, and its Folder column is recomputed relative to the
                    // package.
                    if (packagedName.StartsWith(currentPath + System.IO.Path.DirectorySeparatorChar, System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        packagedName = System.IO.Path.Combine(newPath, packagedName.Substring(currentPath.Length + 1));
                        row.Cells["FolderColumn"].Value = _packagingLogic.GetPathRelativeToPackageFolder(System.IO.Path.GetDirectoryName(packagedName), _package);
                        (row.Tag as PackagedFile).PackagedName = packagedName;
                    }
                }

                // rename subnodes in the FolderTree, including rename the parent node

                foreach (TreeNode subnode in e.Node.Nodes)
                {
                    // Child node Names still start with the old path and are rebased recursively.
                    // The edited node's own Name is set last, together with `_currentFolder`.
                    RenameFolderTreeNode(subnode, currentPath, newPath);
                }
                _currentFolder = e.Node.Name = newPath;
            }
        }

        /// <summary>
        /// Replaces the oldFolder prefix and its following separator with newFolder, in this node
        /// and all its descendants. This needs each Name to start with oldFolder plus a separator,
        /// which holds because child Names are built with Path.Combine from the parent's Name.
        /// </summary>
        private void RenameFolderTreeNode(TreeNode node, string oldFolder, string newFolder)
        {
            node.Name = System.IO.Path.Combine(newFolder, node.Name.Substring(oldFolder.Length + 1));
            foreach (TreeNode subnode in node.Nodes)
            {
                RenameFolderTreeNode(subnode, oldFolder, newFolder);
            }
        }

        private void FolderTree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // The root node stands for the package folder and cannot be renamed.
            if (e.Node == FolderTree.Nodes[0])
            {
                e.CancelEdit = true;
            }
        }

        private void RenameFolderButton_Click(object sender, System.EventArgs e)
        {
            if ((FolderTree.SelectedNode != null) && (FolderTree.SelectedNode != FolderTree.Nodes[0]))
            {
                FolderTree.SelectedNode.BeginEdit();
            }
        }

        /// <summary>
        /// Deletes the selected folder and everything in it from disk, then drops every grid row
        /// whose file lay beneath it. The tree node is removed even when the directory is already
        /// gone.
        /// </summary>
        private void DeleteFolderButton_Click(object sender, System.EventArgs e)
        {
            if ((FolderTree.SelectedNode != null) && (FolderTree.SelectedNode != FolderTree.Nodes[0]))
            {
                TreeNode nodeToRemove = FolderTree.SelectedNode;
                if (System.IO.Directory.Exists(nodeToRemove.Name))
                {
                    System.IO.Directory.Delete(nodeToRemove.Name, true);

                    // remove contained files from grid

                    List<DataGridViewRow> rowsToRemove = new List<DataGridViewRow>();
                    // Matching rows are collected first and removed afterwards, since the Rows
                    // collection is being enumerated.
                    foreach (DataGridViewRow row in FilesGrid.Rows)
                    {
                        string packagedName = (row.Tag as PackagedFile).PackagedName;
                        if (packagedName.StartsWith(nodeToRemove.Name + System.IO.Path.DirectorySeparatorChar, System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            rowsToRemove.Add(row);
                        }
                    }
                    foreach (DataGridViewRow row in rowsToRemove)
                    {
                        FilesGrid.Rows.Remove(row);
                    }
                }
                FolderTree.Nodes.Remove(nodeToRemove);
            }
        }

        private void AdditionalFilesPage_WizardNext(object sender, Wizard.UI.WizardPageEventArgs e)
        {
            // The grid is the authoritative list of Other files. Removing them all before
            // re-adding the row Tags keeps repeated Back and Next visits from adding the same file
            // twice.
            _package.PackagedFiles.RemoveAll(delegate(PackagedFile file) { return file.FileType == PackagedFileType.Other; });
            foreach (DataGridViewRow row in FilesGrid.Rows)
            {
                _package.PackagedFiles.Add(row.Tag as PackagedFile);
            }
        }

        private void AdditionalFilesPage_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_firstSetActive)
            {
                // On first display only, columns are sized to existing rows and the grid is sorted
                // by folder.
                if (FilesGrid.Rows.Count > 0)
                {
                    FilesGrid.AutoResizeColumns();
                }
                FilesGrid.Sort(FolderColumn, ListSortDirection.Ascending);
                _firstSetActive = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of the grid, tree, buttons and file dialog, and wiring of their events.
        /// The texts set here are replaced by localized strings in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle gridCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle sizeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdditionalFilesPage));
            this.FilesGrid = new System.Windows.Forms.DataGridView();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastChangedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FolderColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PreviouslyPackagedColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ModifiedSinceColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DeletedSinceColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PromptLabel = new System.Windows.Forms.Label();
            this.SelectFilesButton = new System.Windows.Forms.Button();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.FolderTree = new System.Windows.Forms.TreeView();
            this.FolderImageList = new System.Windows.Forms.ImageList(this.components);
            this.CreateFolderButton = new System.Windows.Forms.Button();
            this.DeleteFolderButton = new System.Windows.Forms.Button();
            this.RenameFolderButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.FilesGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // Banner
            // 
            this.Banner.Size = new System.Drawing.Size(750, 64);
            this.Banner.Subtitle = "Select any additional files you wish to add to the package.";
            this.Banner.Title = "Select Additional Files";
            // 
            // FilesGrid
            // 
            this.FilesGrid.AllowUserToAddRows = false;
            this.FilesGrid.AllowUserToResizeRows = false;
            this.FilesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.FilesGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.FilesGrid.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.FilesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FilesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.TypeColumn,
            this.SizeColumn,
            this.LastChangedColumn,
            this.FolderColumn,
            this.PreviouslyPackagedColumn,
            this.ModifiedSinceColumn,
            this.DeletedSinceColumn});
            gridCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = System.Drawing.SystemColors.Window;
            gridCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            gridCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            gridCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.FilesGrid.DefaultCellStyle = gridCellStyle;
            this.FilesGrid.Location = new System.Drawing.Point(20, 280);
            this.FilesGrid.Name = "FilesGrid";
            this.FilesGrid.ReadOnly = true;
            this.FilesGrid.RowHeadersVisible = false;
            this.FilesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FilesGrid.Size = new System.Drawing.Size(700, 200);
            this.FilesGrid.TabIndex = 7;
            this.FilesGrid.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.FilesGrid_SortCompare);
            this.FilesGrid.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.FilesGrid_UserDeletedRow);
            // 
            // NameColumn
            // 
            this.NameColumn.HeaderText = "Name";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            this.NameColumn.Width = 60;
            // 
            // TypeColumn
            // 
            this.TypeColumn.HeaderText = "Type";
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.ReadOnly = true;
            this.TypeColumn.Width = 56;
            // 
            // SizeColumn
            // 
            sizeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.SizeColumn.DefaultCellStyle = sizeCellStyle;
            this.SizeColumn.HeaderText = "Size";
            this.SizeColumn.Name = "SizeColumn";
            this.SizeColumn.ReadOnly = true;
            this.SizeColumn.Width = 52;
            // 
            // LastChangedColumn
            // 
            this.LastChangedColumn.HeaderText = "Last Changed";
            this.LastChangedColumn.Name = "LastChangedColumn";
            this.LastChangedColumn.ReadOnly = true;
            this.LastChangedColumn.Width = 69;
            // 
            // FolderColumn
            // 
            this.FolderColumn.HeaderText = "Folder";
            this.FolderColumn.Name = "FolderColumn";
            this.FolderColumn.ReadOnly = true;
            this.FolderColumn.Width = 61;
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
            // PromptLabel
            // 
            this.PromptLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PromptLabel.AutoEllipsis = true;
            this.PromptLabel.Location = new System.Drawing.Point(20, 80);
            this.PromptLabel.Name = "PromptLabel";
            this.PromptLabel.Size = new System.Drawing.Size(700, 40);
            this.PromptLabel.TabIndex = 1;
            this.PromptLabel.Text = resources.GetString("PromptLabel.Text");
            // 
            // SelectFilesButton
            // 
            this.SelectFilesButton.Location = new System.Drawing.Point(270, 247);
            this.SelectFilesButton.Name = "SelectFilesButton";
            this.SelectFilesButton.Size = new System.Drawing.Size(450, 23);
            this.SelectFilesButton.TabIndex = 6;
            this.SelectFilesButton.Text = "Add Files to the Selected Folder...";
            this.SelectFilesButton.UseVisualStyleBackColor = true;
            this.SelectFilesButton.Click += new System.EventHandler(this.SelectFilesButton_Click);
            // 
            // OpenFileDialog
            // 
            this.OpenFileDialog.Filter = "All files|*.*";
            this.OpenFileDialog.Multiselect = true;
            this.OpenFileDialog.RestoreDirectory = true;
            this.OpenFileDialog.Title = "Select Files to Add to the Package";
            // 
            // FolderTree
            // 
            this.FolderTree.HideSelection = false;
            this.FolderTree.ImageIndex = 0;
            this.FolderTree.ImageList = this.FolderImageList;
            this.FolderTree.LabelEdit = true;
            this.FolderTree.Location = new System.Drawing.Point(20, 130);
            this.FolderTree.Name = "FolderTree";
            this.FolderTree.SelectedImageIndex = 1;
            this.FolderTree.Size = new System.Drawing.Size(240, 140);
            this.FolderTree.TabIndex = 2;
            this.FolderTree.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.FolderTree_BeforeLabelEdit);
            this.FolderTree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.FolderTree_AfterLabelEdit);
            this.FolderTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FolderTree_AfterSelect);
            // 
            // FolderImageList
            // 
            this.FolderImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FolderImageList.ImageStream")));
            this.FolderImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.FolderImageList.Images.SetKeyName(0, "FolderClosed.png");
            this.FolderImageList.Images.SetKeyName(1, "FolderOpen.png");
            // 
            // CreateFolderButton
            // 
            this.CreateFolderButton.Location = new System.Drawing.Point(270, 130);
            this.CreateFolderButton.Name = "CreateFolderButton";
            this.CreateFolderButton.Size = new System.Drawing.Size(200, 23);
            this.CreateFolderButton.TabIndex = 3;
            this.CreateFolderButton.Text = "Create New Folder";
            this.CreateFolderButton.UseVisualStyleBackColor = true;
            this.CreateFolderButton.Click += new System.EventHandler(this.CreateFolderButton_Click);
            // 
            // DeleteFolderButton
            // 
            this.DeleteFolderButton.Location = new System.Drawing.Point(270, 160);
            this.DeleteFolderButton.Name = "DeleteFolderButton";
            this.DeleteFolderButton.Size = new System.Drawing.Size(200, 23);
            this.DeleteFolderButton.TabIndex = 4;
            this.DeleteFolderButton.Text = "Delete Selected Folder";
            this.DeleteFolderButton.UseVisualStyleBackColor = true;
            this.DeleteFolderButton.Click += new System.EventHandler(this.DeleteFolderButton_Click);
            // 
            // RenameFolderButton
            // 
            this.RenameFolderButton.Location = new System.Drawing.Point(270, 190);
            this.RenameFolderButton.Name = "RenameFolderButton";
            this.RenameFolderButton.Size = new System.Drawing.Size(200, 23);
            this.RenameFolderButton.TabIndex = 5;
            this.RenameFolderButton.Text = "Rename Selected Folder";
            this.RenameFolderButton.UseVisualStyleBackColor = true;
            this.RenameFolderButton.Click += new System.EventHandler(this.RenameFolderButton_Click);
            // 
            // AdditionalFilesPage
            // 
            this.Controls.Add(this.RenameFolderButton);
            this.Controls.Add(this.DeleteFolderButton);
            this.Controls.Add(this.CreateFolderButton);
            this.Controls.Add(this.FolderTree);
            this.Controls.Add(this.SelectFilesButton);
            this.Controls.Add(this.PromptLabel);
            this.Controls.Add(this.FilesGrid);
            this.Name = "AdditionalFilesPage";
            this.Size = new System.Drawing.Size(750, 500);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.AdditionalFilesPage_SetActive);
            this.WizardNext += new Wizard.UI.WizardPageEventHandler(this.AdditionalFilesPage_WizardNext);
            this.WizardBack += new Wizard.UI.WizardPageEventHandler(this.AdditionalFilesPage_WizardBack);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.Controls.SetChildIndex(this.FilesGrid, 0);
            this.Controls.SetChildIndex(this.PromptLabel, 0);
            this.Controls.SetChildIndex(this.SelectFilesButton, 0);
            this.Controls.SetChildIndex(this.FolderTree, 0);
            this.Controls.SetChildIndex(this.CreateFolderButton, 0);
            this.Controls.SetChildIndex(this.DeleteFolderButton, 0);
            this.Controls.SetChildIndex(this.RenameFolderButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this.FilesGrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
