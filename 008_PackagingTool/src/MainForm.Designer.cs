namespace PackagingTool
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle columnHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle packageSizeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ToolStrip = new System.Windows.Forms.ToolStrip();
            this.ViewSelectedPackageButton = new System.Windows.Forms.ToolStripButton();
            this.ViewExternalPackageButton = new System.Windows.Forms.ToolStripButton();
            this.ExplorePackagesFolderButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.CreateNewPackageButton = new System.Windows.Forms.ToolStripButton();
            this.CreateNewPackageFromSelectedButton = new System.Windows.Forms.ToolStripButton();
            this.ResendSelectedPackageButton = new System.Windows.Forms.ToolStripButton();
            this.DeletePackageButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.EditContactsButton = new System.Windows.Forms.ToolStripButton();
            this.EditSettingsButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.HelpButton1 = new System.Windows.Forms.ToolStripButton();
            this.AboutButton = new System.Windows.Forms.ToolStripButton();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.HintLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ModelNameLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.PackagesGrid = new System.Windows.Forms.DataGridView();
            this.PackageID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PackageName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SourcePackage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PackageTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PackageDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Purpose = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Recipients = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CreatedBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PackageCreated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PackageSent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PackageSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResponseReqdBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResponseStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResponseRecd = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.OpenExternalPackageDialog = new System.Windows.Forms.OpenFileDialog();
            this.HelpProvider = new System.Windows.Forms.HelpProvider();
            this.ToolStrip.SuspendLayout();
            this.StatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PackagesGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolStrip
            // 
            this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewSelectedPackageButton,
            this.ViewExternalPackageButton,
            this.ExplorePackagesFolderButton,
            this.toolStripSeparator1,
            this.CreateNewPackageButton,
            this.CreateNewPackageFromSelectedButton,
            this.ResendSelectedPackageButton,
            this.DeletePackageButton,
            this.toolStripSeparator2,
            this.EditContactsButton,
            this.EditSettingsButton,
            this.toolStripSeparator3,
            this.HelpButton1,
            this.AboutButton});
            this.ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip.Name = "ToolStrip";
            this.ToolStrip.Size = new System.Drawing.Size(1284, 46);
            this.ToolStrip.TabIndex = 0;
            this.ToolStrip.Text = "toolStrip1";
            // 
            // ViewSelectedPackageButton
            // 
            this.ViewSelectedPackageButton.Image = global::PackagingTool.Properties.Resources.ViewSelectedPackage;
            this.ViewSelectedPackageButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ViewSelectedPackageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ViewSelectedPackageButton.Name = "ViewSelectedPackageButton";
            this.ViewSelectedPackageButton.Size = new System.Drawing.Size(130, 43);
            this.ViewSelectedPackageButton.Text = "View Selected Package";
            this.ViewSelectedPackageButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ViewSelectedPackageButton.ToolTipText = "View the contents of the selected package.";
            this.ViewSelectedPackageButton.Click += new System.EventHandler(this.ViewSelectedPackageButton_Click);
            // 
            // ViewExternalPackageButton
            // 
            this.ViewExternalPackageButton.Image = global::PackagingTool.Properties.Resources.ViewExternalPackage;
            this.ViewExternalPackageButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ViewExternalPackageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ViewExternalPackageButton.Name = "ViewExternalPackageButton";
            this.ViewExternalPackageButton.Size = new System.Drawing.Size(127, 43);
            this.ViewExternalPackageButton.Text = "View External Package";
            this.ViewExternalPackageButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ViewExternalPackageButton.ToolTipText = "View the contents of a tsp/zip-format package external to this model.";
            this.ViewExternalPackageButton.Click += new System.EventHandler(this.ViewExternalPackageButton_Click);
            // 
            // ExplorePackagesFolderButton
            // 
            this.ExplorePackagesFolderButton.Image = global::PackagingTool.Properties.Resources.ExploreFolder;
            this.ExplorePackagesFolderButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ExplorePackagesFolderButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExplorePackagesFolderButton.Name = "ExplorePackagesFolderButton";
            this.ExplorePackagesFolderButton.Size = new System.Drawing.Size(137, 43);
            this.ExplorePackagesFolderButton.Text = "Explore Packages Folder";
            this.ExplorePackagesFolderButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ExplorePackagesFolderButton.ToolTipText = "Open the packages folder in Windows Explorer.";
            this.ExplorePackagesFolderButton.Click += new System.EventHandler(this.ExplorePackagesFolderButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 46);
            // 
            // CreateNewPackageButton
            // 
            this.CreateNewPackageButton.Image = global::PackagingTool.Properties.Resources.CreateNewPackage;
            this.CreateNewPackageButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.CreateNewPackageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CreateNewPackageButton.Name = "CreateNewPackageButton";
            this.CreateNewPackageButton.Size = new System.Drawing.Size(119, 43);
            this.CreateNewPackageButton.Text = "Create New Package";
            this.CreateNewPackageButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CreateNewPackageButton.ToolTipText = "Launches the Package Creation Wizard to guide you through the steps required to create a new package.";
            this.CreateNewPackageButton.Click += new System.EventHandler(this.CreateNewPackageButton_Click);
            // 
            // CreateNewPackageFromSelectedButton
            // 
            this.CreateNewPackageFromSelectedButton.Image = global::PackagingTool.Properties.Resources.CreateNewPackageFromSelected;
            this.CreateNewPackageFromSelectedButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.CreateNewPackageFromSelectedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CreateNewPackageFromSelectedButton.Name = "CreateNewPackageFromSelectedButton";
            this.CreateNewPackageFromSelectedButton.Size = new System.Drawing.Size(135, 43);
            this.CreateNewPackageFromSelectedButton.Text = "Create Revised Package";
            this.CreateNewPackageFromSelectedButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CreateNewPackageFromSelectedButton.ToolTipText = "Launches the Package Creation Wizard with all the files in the selected package already pre-selected.";
            this.CreateNewPackageFromSelectedButton.Click += new System.EventHandler(this.CreateNewPackageFromSelectedButton_Click);
            // 
            // ResendSelectedPackageButton
            // 
            this.ResendSelectedPackageButton.Image = global::PackagingTool.Properties.Resources.ResendSelectedPackage;
            this.ResendSelectedPackageButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ResendSelectedPackageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ResendSelectedPackageButton.Name = "ResendSelectedPackageButton";
            this.ResendSelectedPackageButton.Size = new System.Drawing.Size(174, 43);
            this.ResendSelectedPackageButton.Text = "Send/Resend Selected Package";
            this.ResendSelectedPackageButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ResendSelectedPackageButton.ToolTipText = "Send/Resend the selected package to the same, or new, recipients.";
            this.ResendSelectedPackageButton.Click += new System.EventHandler(this.ResendSelectedPackageButton_Click);
            // 
            // DeletePackageButton
            // 
            this.DeletePackageButton.Image = global::PackagingTool.Properties.Resources.Delete;
            this.DeletePackageButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DeletePackageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeletePackageButton.Name = "DeletePackageButton";
            this.DeletePackageButton.Size = new System.Drawing.Size(138, 43);
            this.DeletePackageButton.Text = "Delete Selected Package";
            this.DeletePackageButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.DeletePackageButton.ToolTipText = "Delete the selected package, and optionally related packages.";
            this.DeletePackageButton.Click += new System.EventHandler(this.DeletePackageButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 46);
            // 
            // EditContactsButton
            // 
            this.EditContactsButton.Image = global::PackagingTool.Properties.Resources.EditContacts;
            this.EditContactsButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.EditContactsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EditContactsButton.Name = "EditContactsButton";
            this.EditContactsButton.Size = new System.Drawing.Size(81, 43);
            this.EditContactsButton.Text = "Edit Contacts";
            this.EditContactsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.EditContactsButton.ToolTipText = "Add, modify and delete individual contacts and distribution lists.";
            this.EditContactsButton.Click += new System.EventHandler(this.EditContactsButton_Click);
            // 
            // EditSettingsButton
            // 
            this.EditSettingsButton.Image = global::PackagingTool.Properties.Resources.Settings;
            this.EditSettingsButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.EditSettingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.EditSettingsButton.Name = "EditSettingsButton";
            this.EditSettingsButton.Size = new System.Drawing.Size(76, 43);
            this.EditSettingsButton.Text = "Edit Settings";
            this.EditSettingsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.EditSettingsButton.ToolTipText = "Edit Packaging Tool settings.";
            this.EditSettingsButton.Click += new System.EventHandler(this.EditSettingsButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 46);
            // 
            // HelpButton1
            // 
            this.HelpButton1.Image = global::PackagingTool.Properties.Resources.Help24;
            this.HelpButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.HelpButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HelpButton1.Name = "HelpButton1";
            this.HelpButton1.Size = new System.Drawing.Size(36, 43);
            this.HelpButton1.Text = "Help";
            this.HelpButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.HelpButton1.ToolTipText = "Help on Packaging Tool.";
            this.HelpButton1.Click += new System.EventHandler(this.HelpButtonClick);
            // 
            // AboutButton
            // 
            this.AboutButton.Image = global::PackagingTool.Properties.Resources.About;
            this.AboutButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AboutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AboutButton.Name = "AboutButton";
            this.AboutButton.Size = new System.Drawing.Size(44, 43);
            this.AboutButton.Text = "About";
            this.AboutButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.AboutButton.ToolTipText = "About Packaging Tool.";
            this.AboutButton.Click += new System.EventHandler(this.AboutButton_Click);
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HintLabel,
            this.ModelNameLabel});
            this.StatusStrip.Location = new System.Drawing.Point(0, 542);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(1284, 22);
            this.StatusStrip.TabIndex = 1;
            // 
            // HintLabel
            // 
            this.HintLabel.Name = "HintLabel";
            this.HintLabel.Size = new System.Drawing.Size(1269, 17);
            this.HintLabel.Spring = true;
            this.HintLabel.Text = "Use the package's Response Received check box to indicate whether a response has been received";
            this.HintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ModelNameLabel
            // 
            this.ModelNameLabel.Name = "ModelNameLabel";
            this.ModelNameLabel.Size = new System.Drawing.Size(0, 17);
            this.ModelNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PackagesGrid
            // 
            this.PackagesGrid.AllowUserToAddRows = false;
            this.PackagesGrid.AllowUserToDeleteRows = false;
            this.PackagesGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            columnHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PackagesGrid.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.PackagesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PackagesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PackageID,
            this.PackageName,
            this.SourcePackage,
            this.PackageTitle,
            this.PackageDescription,
            this.Purpose,
            this.Recipients,
            this.CreatedBy,
            this.PackageCreated,
            this.PackageSent,
            this.PackageSize,
            this.ResponseReqdBy,
            this.ResponseStatus,
            this.ResponseRecd});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.PackagesGrid.DefaultCellStyle = defaultCellStyle;
            this.PackagesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PackagesGrid.Location = new System.Drawing.Point(0, 46);
            this.PackagesGrid.MultiSelect = false;
            this.PackagesGrid.Name = "PackagesGrid";
            this.PackagesGrid.ReadOnly = true;
            this.PackagesGrid.RowHeadersVisible = false;
            this.PackagesGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.PackagesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.PackagesGrid.Size = new System.Drawing.Size(1284, 496);
            this.PackagesGrid.TabIndex = 2;
            this.PackagesGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.PackagesGrid_CellContentClick);
            this.PackagesGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.PackagesGrid_CellDoubleClick);
            this.PackagesGrid.SelectionChanged += new System.EventHandler(this.PackagesGrid_SelectionChanged);
            this.PackagesGrid.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.PackagesGrid_SortCompare);
            // 
            // PackageID
            // 
            this.PackageID.HeaderText = "ID";
            this.PackageID.Name = "PackageID";
            this.PackageID.ReadOnly = true;
            // 
            // PackageName
            // 
            this.PackageName.HeaderText = "Name";
            this.PackageName.Name = "PackageName";
            this.PackageName.ReadOnly = true;
            // 
            // SourcePackage
            // 
            this.SourcePackage.HeaderText = "Source Package";
            this.SourcePackage.Name = "SourcePackage";
            this.SourcePackage.ReadOnly = true;
            // 
            // PackageTitle
            // 
            this.PackageTitle.HeaderText = "Title";
            this.PackageTitle.Name = "PackageTitle";
            this.PackageTitle.ReadOnly = true;
            // 
            // PackageDescription
            // 
            this.PackageDescription.HeaderText = "Description";
            this.PackageDescription.Name = "PackageDescription";
            this.PackageDescription.ReadOnly = true;
            // 
            // Purpose
            // 
            this.Purpose.HeaderText = "Purpose";
            this.Purpose.Name = "Purpose";
            this.Purpose.ReadOnly = true;
            // 
            // Recipients
            // 
            this.Recipients.HeaderText = "Recipients";
            this.Recipients.Name = "Recipients";
            this.Recipients.ReadOnly = true;
            // 
            // CreatedBy
            // 
            this.CreatedBy.HeaderText = "Created By";
            this.CreatedBy.Name = "CreatedBy";
            this.CreatedBy.ReadOnly = true;
            // 
            // PackageCreated
            // 
            this.PackageCreated.HeaderText = "Created";
            this.PackageCreated.Name = "PackageCreated";
            this.PackageCreated.ReadOnly = true;
            // 
            // PackageSent
            // 
            this.PackageSent.HeaderText = "Sent";
            this.PackageSent.Name = "PackageSent";
            this.PackageSent.ReadOnly = true;
            // 
            // PackageSize
            // 
            packageSizeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.PackageSize.DefaultCellStyle = packageSizeCellStyle;
            this.PackageSize.HeaderText = "Size";
            this.PackageSize.Name = "PackageSize";
            this.PackageSize.ReadOnly = true;
            // 
            // ResponseReqdBy
            // 
            this.ResponseReqdBy.HeaderText = "Response Required By";
            this.ResponseReqdBy.Name = "ResponseReqdBy";
            this.ResponseReqdBy.ReadOnly = true;
            // 
            // ResponseStatus
            // 
            this.ResponseStatus.HeaderText = "Response Status";
            this.ResponseStatus.Name = "ResponseStatus";
            this.ResponseStatus.ReadOnly = true;
            // 
            // ResponseRecd
            // 
            this.ResponseRecd.HeaderText = "Response Received";
            this.ResponseRecd.Name = "ResponseRecd";
            this.ResponseRecd.ReadOnly = true;
            this.ResponseRecd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // OpenExternalPackageDialog
            // 
            this.OpenExternalPackageDialog.DefaultExt = "tsp";
            this.OpenExternalPackageDialog.Filter = "Tekla Structures Packages (*.tsp)|*.tsp";
            this.OpenExternalPackageDialog.RestoreDirectory = true;
            this.OpenExternalPackageDialog.Title = "Open External Package";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1284, 564);
            this.Controls.Add(this.PackagesGrid);
            this.Controls.Add(this.StatusStrip);
            this.Controls.Add(this.ToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.Text = "Packaging Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainFormHelpRequested);
            this.ToolStrip.ResumeLayout(false);
            this.ToolStrip.PerformLayout();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PackagesGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip ToolStrip;
        private System.Windows.Forms.ToolStripButton CreateNewPackageButton;
        private System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel ModelNameLabel;
        private System.Windows.Forms.DataGridView PackagesGrid;
        private System.Windows.Forms.ToolStripStatusLabel HintLabel;
        private System.Windows.Forms.ToolStripButton ViewSelectedPackageButton;
        private System.Windows.Forms.ToolStripButton ViewExternalPackageButton;
        private System.Windows.Forms.ToolStripButton CreateNewPackageFromSelectedButton;
        private System.Windows.Forms.ToolStripButton ResendSelectedPackageButton;
        private System.Windows.Forms.ToolStripButton EditContactsButton;
        private System.Windows.Forms.OpenFileDialog OpenExternalPackageDialog;
        private System.Windows.Forms.ToolStripButton AboutButton;
        private System.Windows.Forms.ToolStripButton DeletePackageButton;
        private System.Windows.Forms.ToolStripButton EditSettingsButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackageID;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackageName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SourcePackage;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackageTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackageDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn Purpose;
        private System.Windows.Forms.DataGridViewTextBoxColumn Recipients;
        private System.Windows.Forms.DataGridViewTextBoxColumn CreatedBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackageCreated;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackageSent;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackageSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResponseReqdBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn ResponseStatus;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ResponseRecd;
        private System.Windows.Forms.ToolStripButton ExplorePackagesFolderButton;
        private System.Windows.Forms.ToolStripButton HelpButton1;
        private System.Windows.Forms.HelpProvider HelpProvider;
    }
}
