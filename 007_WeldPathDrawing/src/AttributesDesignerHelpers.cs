/*
 * Builds the dialog's controls and stacks them in a nine-row table: the save/load bar, weld-path
 * target, pattern-line deletion, line options, collapse button, weld-symbol group, buttons and
 * status strip. Each setting control is bound to a named plugin attribute through
 * structuresExtender. Combo boxes holding option indices bind "SelectedIndex" as Integer, the
 * symbol combo boxes bind "Text" as String, and the line size binds "Text" as Distance. Designer
 * events route clicks, validation, load, show and closing to the handlers in Attributes.
 */
namespace WeldPathDrawing
{
    partial class Attributes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal touches the container, and the check skips it while components
            // is still null.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Base disposal runs whether or not the container existed.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Attributes));
            this.saveLoad1 = new Tekla.Structures.Dialog.UIControls.SaveLoad();
            this.colapseButton = new System.Windows.Forms.Button();
            this.lineSpacingOptionsComboBox = new System.Windows.Forms.ComboBox();
            this.sizeLabel = new System.Windows.Forms.Label();
            this.lineSizeTextBox = new System.Windows.Forms.TextBox();
            this.spacingOptionLabel = new System.Windows.Forms.Label();
            this.lineTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.sizeOptionComboBox = new System.Windows.Forms.ComboBox();
            this.weldPathLineOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.generalTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.createWeldpathsGroupBox = new System.Windows.Forms.GroupBox();
            this.weldPathTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.createWeldPathLabel = new System.Windows.Forms.Label();
            this.createWeldPathComboBox = new System.Windows.Forms.ComboBox();
            this.bottomTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.createButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.weldSymbolGroupBox = new System.Windows.Forms.GroupBox();
            this.weldSymbolTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.teeInvisibleSiteComboBox = new System.Windows.Forms.ComboBox();
            this.teeInvisibleShopComboBox = new System.Windows.Forms.ComboBox();
            this.teeVisibleSiteComboBox = new System.Windows.Forms.ComboBox();
            this.teeVisibleShopComboBox = new System.Windows.Forms.ComboBox();
            this.seamLabel = new System.Windows.Forms.Label();
            this.seamInvisibleSiteComboBox = new System.Windows.Forms.ComboBox();
            this.seamInvisibleShopComboBox = new System.Windows.Forms.ComboBox();
            this.seamVisibleShopComboBox = new System.Windows.Forms.ComboBox();
            this.seamVisibleSiteComboBox = new System.Windows.Forms.ComboBox();
            this.siteLabel = new System.Windows.Forms.Label();
            this.shopLabel = new System.Windows.Forms.Label();
            this.teeInvisibleLabel = new System.Windows.Forms.Label();
            this.teeVisibleLabel = new System.Windows.Forms.Label();
            this.seamInvisibleLabel = new System.Windows.Forms.Label();
            this.seamVisibleLabel = new System.Windows.Forms.Label();
            this.teeLabel = new System.Windows.Forms.Label();
            this.deletePatternLineGroupBox = new System.Windows.Forms.GroupBox();
            this.deletePatternLineTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.deletePatternLineComboBox = new System.Windows.Forms.ComboBox();
            this.deleteButton = new System.Windows.Forms.Button();
            this.deletePatternLineLabel = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.lineTableLayoutPanel.SuspendLayout();
            this.weldPathLineOptionsGroupBox.SuspendLayout();
            this.generalTableLayoutPanel.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.createWeldpathsGroupBox.SuspendLayout();
            this.weldPathTableLayoutPanel.SuspendLayout();
            this.bottomTableLayout.SuspendLayout();
            this.weldSymbolGroupBox.SuspendLayout();
            this.weldSymbolTableLayoutPanel.SuspendLayout();
            this.deletePatternLineGroupBox.SuspendLayout();
            this.deletePatternLineTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveLoad1
            // 
            this.saveLoad1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.structuresExtender.SetAttributeName(this.saveLoad1, null);
            this.structuresExtender.SetAttributeTypeName(this.saveLoad1, null);
            this.saveLoad1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.saveLoad1, null);
            this.saveLoad1.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.Default;
            this.saveLoad1.HelpKeyword = "";
            this.saveLoad1.HelpUrl = "";
            this.saveLoad1.Location = new System.Drawing.Point(3, 3);
            this.saveLoad1.Name = "saveLoad1";
            this.saveLoad1.SaveAsText = "";
            this.saveLoad1.Size = new System.Drawing.Size(651, 43);
            this.saveLoad1.TabIndex = 0;
            this.saveLoad1.UserDefinedHelpFilePath = null;
            this.saveLoad1.AttributesLoaded += new System.EventHandler(this.SaveLoad1AttributesLoaded);
            // 
            // colapseButton
            // 
            this.colapseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.colapseButton, null);
            this.structuresExtender.SetAttributeTypeName(this.colapseButton, null);
            this.structuresExtender.SetBindPropertyName(this.colapseButton, null);
            this.colapseButton.Location = new System.Drawing.Point(600, 251);
            this.colapseButton.Margin = new System.Windows.Forms.Padding(3, 3, 7, 3);
            this.colapseButton.Name = "colapseButton";
            this.colapseButton.Size = new System.Drawing.Size(50, 23);
            this.colapseButton.TabIndex = 3;
            this.colapseButton.UseVisualStyleBackColor = true;
            this.colapseButton.Click += new System.EventHandler(this.ColapseButtonClick);
            // 
            // lineSpacingOptionsComboBox
            // 
            this.lineSpacingOptionsComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.lineSpacingOptionsComboBox, "lineSpacingOptions");
            this.structuresExtender.SetAttributeTypeName(this.lineSpacingOptionsComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.lineSpacingOptionsComboBox, "SelectedIndex");
            this.lineSpacingOptionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lineSpacingOptionsComboBox.DropDownWidth = 111;
            this.lineSpacingOptionsComboBox.FormattingEnabled = true;
            this.lineSpacingOptionsComboBox.Items.AddRange(new object[] {
            "albl_Default",
            "albl_Left",
            "albl_Right",
            "albl_Centered",
            "albl_Distributed",
            "albl_Best_Fit"});
            this.lineSpacingOptionsComboBox.Location = new System.Drawing.Point(123, 6);
            this.lineSpacingOptionsComboBox.Name = "lineSpacingOptionsComboBox";
            this.lineSpacingOptionsComboBox.Size = new System.Drawing.Size(139, 21);
            this.lineSpacingOptionsComboBox.TabIndex = 1;
            // 
            // sizeLabel
            // 
            this.sizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.sizeLabel, null);
            this.structuresExtender.SetAttributeTypeName(this.sizeLabel, null);
            this.sizeLabel.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.sizeLabel, null);
            this.sizeLabel.Location = new System.Drawing.Point(3, 43);
            this.sizeLabel.Name = "sizeLabel";
            this.sizeLabel.Size = new System.Drawing.Size(114, 13);
            this.sizeLabel.TabIndex = 2;
            this.sizeLabel.Text = "albl_Size::";
            // 
            // lineSizeTextBox
            // 
            this.lineSizeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.lineSizeTextBox, "lineSize");
            this.structuresExtender.SetAttributeTypeName(this.lineSizeTextBox, "Distance");
            this.structuresExtender.SetBindPropertyName(this.lineSizeTextBox, "Text");
            this.lineSizeTextBox.Location = new System.Drawing.Point(268, 39);
            this.lineSizeTextBox.Name = "lineSizeTextBox";
            this.lineSizeTextBox.Size = new System.Drawing.Size(139, 20);
            this.lineSizeTextBox.TabIndex = 4;
            this.lineSizeTextBox.Text = "1";
            this.lineSizeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.LineSizeTextBoxValidating);
            // 
            // spacingOptionLabel
            // 
            this.spacingOptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.spacingOptionLabel, null);
            this.structuresExtender.SetAttributeTypeName(this.spacingOptionLabel, null);
            this.spacingOptionLabel.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.spacingOptionLabel, null);
            this.spacingOptionLabel.Location = new System.Drawing.Point(3, 10);
            this.spacingOptionLabel.Name = "spacingOptionLabel";
            this.spacingOptionLabel.Size = new System.Drawing.Size(114, 13);
            this.spacingOptionLabel.TabIndex = 0;
            this.spacingOptionLabel.Text = "albl_Spacing_options::";
            // 
            // lineTableLayoutPanel
            // 
            this.structuresExtender.SetAttributeName(this.lineTableLayoutPanel, null);
            this.structuresExtender.SetAttributeTypeName(this.lineTableLayoutPanel, null);
            this.lineTableLayoutPanel.AutoSize = true;
            this.lineTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.lineTableLayoutPanel, null);
            this.lineTableLayoutPanel.ColumnCount = 4;
            this.lineTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.lineTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.lineTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.lineTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.lineTableLayoutPanel.Controls.Add(this.spacingOptionLabel, 0, 0);
            this.lineTableLayoutPanel.Controls.Add(this.sizeLabel, 0, 1);
            this.lineTableLayoutPanel.Controls.Add(this.lineSpacingOptionsComboBox, 1, 0);
            this.lineTableLayoutPanel.Controls.Add(this.lineSizeTextBox, 2, 1);
            this.lineTableLayoutPanel.Controls.Add(this.sizeOptionComboBox, 1, 1);
            this.lineTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineTableLayoutPanel.Location = new System.Drawing.Point(3, 16);
            this.lineTableLayoutPanel.Name = "lineTableLayoutPanel";
            this.lineTableLayoutPanel.RowCount = 2;
            this.lineTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.lineTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.lineTableLayoutPanel.Size = new System.Drawing.Size(645, 66);
            this.lineTableLayoutPanel.TabIndex = 82;
            // 
            // sizeOptionComboBox
            // 
            this.sizeOptionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.sizeOptionComboBox, "sizeOption");
            this.structuresExtender.SetAttributeTypeName(this.sizeOptionComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.sizeOptionComboBox, "SelectedIndex");
            this.sizeOptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sizeOptionComboBox.FormattingEnabled = true;
            this.sizeOptionComboBox.Items.AddRange(new object[] {
            "albl_Same_as_weld",
            "albl_Custom__"});
            this.sizeOptionComboBox.Location = new System.Drawing.Point(123, 39);
            this.sizeOptionComboBox.Name = "sizeOptionComboBox";
            this.sizeOptionComboBox.Size = new System.Drawing.Size(139, 21);
            this.sizeOptionComboBox.TabIndex = 3;
            this.sizeOptionComboBox.SelectionChangeCommitted += new System.EventHandler(this.SizeOptionComboBoxSelectionChangeCommitted);
            // 
            // weldPathLineOptionsGroupBox
            // 
            this.weldPathLineOptionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.weldPathLineOptionsGroupBox, null);
            this.structuresExtender.SetAttributeTypeName(this.weldPathLineOptionsGroupBox, null);
            this.structuresExtender.SetBindPropertyName(this.weldPathLineOptionsGroupBox, null);
            this.weldPathLineOptionsGroupBox.Controls.Add(this.lineTableLayoutPanel);
            this.weldPathLineOptionsGroupBox.Location = new System.Drawing.Point(3, 160);
            this.weldPathLineOptionsGroupBox.Name = "weldPathLineOptionsGroupBox";
            this.weldPathLineOptionsGroupBox.Size = new System.Drawing.Size(651, 85);
            this.weldPathLineOptionsGroupBox.TabIndex = 3;
            this.weldPathLineOptionsGroupBox.TabStop = false;
            this.weldPathLineOptionsGroupBox.Text = "albl_Weld_path_line_options";
            // 
            // generalTableLayoutPanel
            // 
            this.structuresExtender.SetAttributeName(this.generalTableLayoutPanel, null);
            this.structuresExtender.SetAttributeTypeName(this.generalTableLayoutPanel, null);
            this.generalTableLayoutPanel.AutoSize = true;
            this.generalTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.generalTableLayoutPanel, null);
            this.generalTableLayoutPanel.ColumnCount = 1;
            this.generalTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.generalTableLayoutPanel.Controls.Add(this.saveLoad1, 0, 0);
            this.generalTableLayoutPanel.Controls.Add(this.statusStrip1, 0, 8);
            this.generalTableLayoutPanel.Controls.Add(this.createWeldpathsGroupBox, 0, 1);
            this.generalTableLayoutPanel.Controls.Add(this.weldPathLineOptionsGroupBox, 0, 3);
            this.generalTableLayoutPanel.Controls.Add(this.bottomTableLayout, 0, 7);
            this.generalTableLayoutPanel.Controls.Add(this.weldSymbolGroupBox, 0, 6);
            this.generalTableLayoutPanel.Controls.Add(this.colapseButton, 0, 4);
            this.generalTableLayoutPanel.Controls.Add(this.deletePatternLineGroupBox, 0, 2);
            this.generalTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generalTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.generalTableLayoutPanel.Name = "generalTableLayoutPanel";
            this.generalTableLayoutPanel.RowCount = 9;
            this.generalTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.generalTableLayoutPanel.Size = new System.Drawing.Size(657, 482);
            this.generalTableLayoutPanel.TabIndex = 88;
            // 
            // statusStrip1
            // 
            this.structuresExtender.SetAttributeName(this.statusStrip1, null);
            this.structuresExtender.SetAttributeTypeName(this.statusStrip1, null);
            this.structuresExtender.SetBindPropertyName(this.statusStrip1, null);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 460);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.statusStrip1.Size = new System.Drawing.Size(657, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar.Visible = false;
            // 
            // createWeldpathsGroupBox
            // 
            this.createWeldpathsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.createWeldpathsGroupBox, null);
            this.structuresExtender.SetAttributeTypeName(this.createWeldpathsGroupBox, null);
            this.structuresExtender.SetBindPropertyName(this.createWeldpathsGroupBox, null);
            this.createWeldpathsGroupBox.Controls.Add(this.weldPathTableLayoutPanel);
            this.createWeldpathsGroupBox.Location = new System.Drawing.Point(3, 52);
            this.createWeldpathsGroupBox.Name = "createWeldpathsGroupBox";
            this.createWeldpathsGroupBox.Size = new System.Drawing.Size(651, 48);
            this.createWeldpathsGroupBox.TabIndex = 1;
            this.createWeldpathsGroupBox.TabStop = false;
            this.createWeldpathsGroupBox.Text = "albl_Create_weld_path";
            // 
            // weldPathTableLayoutPanel
            // 
            this.structuresExtender.SetAttributeName(this.weldPathTableLayoutPanel, null);
            this.structuresExtender.SetAttributeTypeName(this.weldPathTableLayoutPanel, null);
            this.weldPathTableLayoutPanel.AutoSize = true;
            this.weldPathTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.weldPathTableLayoutPanel, null);
            this.weldPathTableLayoutPanel.ColumnCount = 3;
            this.weldPathTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.weldPathTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.weldPathTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.weldPathTableLayoutPanel.Controls.Add(this.createWeldPathLabel, 0, 0);
            this.weldPathTableLayoutPanel.Controls.Add(this.createWeldPathComboBox, 1, 0);
            this.weldPathTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weldPathTableLayoutPanel.Location = new System.Drawing.Point(3, 16);
            this.weldPathTableLayoutPanel.Name = "weldPathTableLayoutPanel";
            this.weldPathTableLayoutPanel.RowCount = 1;
            this.weldPathTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.weldPathTableLayoutPanel.Size = new System.Drawing.Size(645, 29);
            this.weldPathTableLayoutPanel.TabIndex = 0;
            // 
            // createWeldPathLabel
            // 
            this.createWeldPathLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.createWeldPathLabel, null);
            this.structuresExtender.SetAttributeTypeName(this.createWeldPathLabel, null);
            this.createWeldPathLabel.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.createWeldPathLabel, null);
            this.createWeldPathLabel.Location = new System.Drawing.Point(3, 8);
            this.createWeldPathLabel.Name = "createWeldPathLabel";
            this.createWeldPathLabel.Size = new System.Drawing.Size(136, 13);
            this.createWeldPathLabel.TabIndex = 0;
            this.createWeldPathLabel.Text = "albl_Create_weld_path_for:";
            // 
            // createWeldPathComboBox
            // 
            this.createWeldPathComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.createWeldPathComboBox, "createWeldPath");
            this.structuresExtender.SetAttributeTypeName(this.createWeldPathComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.createWeldPathComboBox, "SelectedIndex");
            this.createWeldPathComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.createWeldPathComboBox.DropDownWidth = 105;
            this.createWeldPathComboBox.FormattingEnabled = true;
            this.createWeldPathComboBox.Items.AddRange(new object[] {
            "albl_Part",
            "albl_View",
            "albl_Drawing",
            "albl_Drawing_List"});
            this.createWeldPathComboBox.Location = new System.Drawing.Point(145, 3);
            this.createWeldPathComboBox.Name = "createWeldPathComboBox";
            this.createWeldPathComboBox.Size = new System.Drawing.Size(168, 21);
            this.createWeldPathComboBox.TabIndex = 1;
            // 
            // bottomTableLayout
            // 
            this.bottomTableLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.bottomTableLayout, null);
            this.structuresExtender.SetAttributeTypeName(this.bottomTableLayout, null);
            this.bottomTableLayout.AutoSize = true;
            this.bottomTableLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.bottomTableLayout, null);
            this.bottomTableLayout.ColumnCount = 4;
            this.bottomTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomTableLayout.Controls.Add(this.createButton, 0, 0);
            this.bottomTableLayout.Controls.Add(this.cancelButton, 3, 0);
            this.bottomTableLayout.Location = new System.Drawing.Point(3, 427);
            this.bottomTableLayout.Name = "bottomTableLayout";
            this.bottomTableLayout.RowCount = 1;
            this.bottomTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bottomTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.bottomTableLayout.Size = new System.Drawing.Size(651, 29);
            this.bottomTableLayout.TabIndex = 86;
            // 
            // createButton
            // 
            this.createButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.structuresExtender.SetAttributeName(this.createButton, null);
            this.structuresExtender.SetAttributeTypeName(this.createButton, null);
            this.structuresExtender.SetBindPropertyName(this.createButton, null);
            this.createButton.Location = new System.Drawing.Point(3, 3);
            this.createButton.Name = "createButton";
            this.createButton.Size = new System.Drawing.Size(83, 23);
            this.createButton.TabIndex = 0;
            this.createButton.Text = "albl_Create";
            this.createButton.UseVisualStyleBackColor = true;
            this.createButton.Click += new System.EventHandler(this.CreateButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom))); 
            this.structuresExtender.SetAttributeName(this.cancelButton, null);
            this.structuresExtender.SetAttributeTypeName(this.cancelButton, null);
            this.structuresExtender.SetBindPropertyName(this.cancelButton, null);
            this.cancelButton.Location = new System.Drawing.Point(565, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(83, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "albl_Close";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // weldSymbolGroupBox
            // 
            this.weldSymbolGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.weldSymbolGroupBox, null);
            this.structuresExtender.SetAttributeTypeName(this.weldSymbolGroupBox, null);
            this.structuresExtender.SetBindPropertyName(this.weldSymbolGroupBox, null);
            this.weldSymbolGroupBox.Controls.Add(this.weldSymbolTableLayoutPanel);
            this.weldSymbolGroupBox.Location = new System.Drawing.Point(3, 280);
            this.weldSymbolGroupBox.Name = "weldSymbolGroupBox";
            this.weldSymbolGroupBox.Size = new System.Drawing.Size(651, 141);
            this.weldSymbolGroupBox.TabIndex = 4;
            this.weldSymbolGroupBox.TabStop = false;
            this.weldSymbolGroupBox.Text = "albl_Weld_symbol";
            this.weldSymbolGroupBox.Visible = false;
            // 
            // weldSymbolTableLayoutPanel
            // 
            this.structuresExtender.SetAttributeName(this.weldSymbolTableLayoutPanel, null);
            this.structuresExtender.SetAttributeTypeName(this.weldSymbolTableLayoutPanel, null);
            this.weldSymbolTableLayoutPanel.AutoSize = true;
            this.weldSymbolTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.weldSymbolTableLayoutPanel, null);
            this.weldSymbolTableLayoutPanel.ColumnCount = 5;
            this.weldSymbolTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.weldSymbolTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.weldSymbolTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.weldSymbolTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.weldSymbolTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.weldSymbolTableLayoutPanel.Controls.Add(this.teeInvisibleSiteComboBox, 3, 5);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.teeInvisibleShopComboBox, 2, 5);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.teeVisibleSiteComboBox, 3, 4);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.teeVisibleShopComboBox, 2, 4);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.seamLabel, 0, 2);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.seamInvisibleSiteComboBox, 3, 3);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.seamInvisibleShopComboBox, 2, 3);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.seamVisibleShopComboBox, 2, 2);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.seamVisibleSiteComboBox, 3, 2);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.siteLabel, 3, 1);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.shopLabel, 2, 1);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.teeInvisibleLabel, 1, 5);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.teeVisibleLabel, 1, 4);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.seamInvisibleLabel, 1, 3);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.seamVisibleLabel, 1, 2);
            this.weldSymbolTableLayoutPanel.Controls.Add(this.teeLabel, 0, 4);
            this.weldSymbolTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weldSymbolTableLayoutPanel.Location = new System.Drawing.Point(3, 16);
            this.weldSymbolTableLayoutPanel.Name = "weldSymbolTableLayoutPanel";
            this.weldSymbolTableLayoutPanel.RowCount = 6;
            this.weldSymbolTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.weldSymbolTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.weldSymbolTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.weldSymbolTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.weldSymbolTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.weldSymbolTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.weldSymbolTableLayoutPanel.Size = new System.Drawing.Size(645, 122);
            this.weldSymbolTableLayoutPanel.TabIndex = 0;
            // 
            // teeInvisibleSiteComboBox
            // 
            this.structuresExtender.SetAttributeName(this.teeInvisibleSiteComboBox, "teeInvisibleSite");
            this.structuresExtender.SetAttributeTypeName(this.teeInvisibleSiteComboBox, "String");
            this.structuresExtender.SetBindPropertyName(this.teeInvisibleSiteComboBox, "Text");
            this.teeInvisibleSiteComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.teeInvisibleSiteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.teeInvisibleSiteComboBox.DropDownWidth = 260;
            this.teeInvisibleSiteComboBox.FormattingEnabled = true;
            this.teeInvisibleSiteComboBox.Location = new System.Drawing.Point(451, 97);
            this.teeInvisibleSiteComboBox.Name = "teeInvisibleSiteComboBox";
            this.teeInvisibleSiteComboBox.Size = new System.Drawing.Size(191, 21);
            this.teeInvisibleSiteComboBox.TabIndex = 15;
            // 
            // teeInvisibleShopComboBox
            // 
            this.structuresExtender.SetAttributeName(this.teeInvisibleShopComboBox, "teeInvisibleShop");
            this.structuresExtender.SetAttributeTypeName(this.teeInvisibleShopComboBox, "String");
            this.structuresExtender.SetBindPropertyName(this.teeInvisibleShopComboBox, "Text");
            this.teeInvisibleShopComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.teeInvisibleShopComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.teeInvisibleShopComboBox.DropDownWidth = 260;
            this.teeInvisibleShopComboBox.FormattingEnabled = true;
            this.teeInvisibleShopComboBox.Location = new System.Drawing.Point(254, 97);
            this.teeInvisibleShopComboBox.Name = "teeInvisibleShopComboBox";
            this.teeInvisibleShopComboBox.Size = new System.Drawing.Size(191, 21);
            this.teeInvisibleShopComboBox.TabIndex = 10;
            // 
            // teeVisibleSiteComboBox
            // 
            this.structuresExtender.SetAttributeName(this.teeVisibleSiteComboBox, "teeVisibleSite");
            this.structuresExtender.SetAttributeTypeName(this.teeVisibleSiteComboBox, "String");
            this.structuresExtender.SetBindPropertyName(this.teeVisibleSiteComboBox, "Text");
            this.teeVisibleSiteComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.teeVisibleSiteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.teeVisibleSiteComboBox.DropDownWidth = 260;
            this.teeVisibleSiteComboBox.FormattingEnabled = true;
            this.teeVisibleSiteComboBox.Location = new System.Drawing.Point(451, 70);
            this.teeVisibleSiteComboBox.Name = "teeVisibleSiteComboBox";
            this.teeVisibleSiteComboBox.Size = new System.Drawing.Size(191, 21);
            this.teeVisibleSiteComboBox.TabIndex = 14;
            // 
            // teeVisibleShopComboBox
            // 
            this.structuresExtender.SetAttributeName(this.teeVisibleShopComboBox, "teeVisibleShop");
            this.structuresExtender.SetAttributeTypeName(this.teeVisibleShopComboBox, "String");
            this.structuresExtender.SetBindPropertyName(this.teeVisibleShopComboBox, "Text");
            this.teeVisibleShopComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.teeVisibleShopComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.teeVisibleShopComboBox.DropDownWidth = 260;
            this.teeVisibleShopComboBox.FormattingEnabled = true;
            this.teeVisibleShopComboBox.Location = new System.Drawing.Point(254, 70);
            this.teeVisibleShopComboBox.Name = "teeVisibleShopComboBox";
            this.teeVisibleShopComboBox.Size = new System.Drawing.Size(191, 21);
            this.teeVisibleShopComboBox.TabIndex = 8;
            // 
            // seamLabel
            // 
            this.seamLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
            this.structuresExtender.SetAttributeName(this.seamLabel, null);
            this.structuresExtender.SetAttributeTypeName(this.seamLabel, null);
            this.seamLabel.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.seamLabel, null);
            this.seamLabel.Location = new System.Drawing.Point(3, 27);
            this.seamLabel.Name = "seamLabel";
            this.seamLabel.Size = new System.Drawing.Size(65, 13);
            this.seamLabel.TabIndex = 0;
            this.seamLabel.Text = "albl_Seam_r";
            // 
            // seamInvisibleSiteComboBox
            // 
            this.structuresExtender.SetAttributeName(this.seamInvisibleSiteComboBox, "seamInvisibleSite");
            this.structuresExtender.SetAttributeTypeName(this.seamInvisibleSiteComboBox, "String");
            this.structuresExtender.SetBindPropertyName(this.seamInvisibleSiteComboBox, "Text");
            this.seamInvisibleSiteComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.seamInvisibleSiteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.seamInvisibleSiteComboBox.DropDownWidth = 260;
            this.seamInvisibleSiteComboBox.FormattingEnabled = true;
            this.seamInvisibleSiteComboBox.Location = new System.Drawing.Point(451, 43);
            this.seamInvisibleSiteComboBox.Name = "seamInvisibleSiteComboBox";
            this.seamInvisibleSiteComboBox.Size = new System.Drawing.Size(191, 21);
            this.seamInvisibleSiteComboBox.TabIndex = 13;
            // 
            // seamInvisibleShopComboBox
            // 
            this.structuresExtender.SetAttributeName(this.seamInvisibleShopComboBox, "seamInvisibleShop");
            this.structuresExtender.SetAttributeTypeName(this.seamInvisibleShopComboBox, "String");
            this.structuresExtender.SetBindPropertyName(this.seamInvisibleShopComboBox, "Text");
            this.seamInvisibleShopComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.seamInvisibleShopComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.seamInvisibleShopComboBox.DropDownWidth = 260;
            this.seamInvisibleShopComboBox.FormattingEnabled = true;
            this.seamInvisibleShopComboBox.Location = new System.Drawing.Point(254, 43);
            this.seamInvisibleShopComboBox.Name = "seamInvisibleShopComboBox";
            this.seamInvisibleShopComboBox.Size = new System.Drawing.Size(191, 21);
            this.seamInvisibleShopComboBox.TabIndex = 5;
            // 
            // seamVisibleShopComboBox
            // 
            this.structuresExtender.SetAttributeName(this.seamVisibleShopComboBox, "seamVisibleShop");
            this.structuresExtender.SetAttributeTypeName(this.seamVisibleShopComboBox, "String");
            this.structuresExtender.SetBindPropertyName(this.seamVisibleShopComboBox, "Text");
            this.seamVisibleShopComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.seamVisibleShopComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.seamVisibleShopComboBox.DropDownWidth = 260;
            this.seamVisibleShopComboBox.FormattingEnabled = true;
            this.seamVisibleShopComboBox.Location = new System.Drawing.Point(254, 16);
            this.seamVisibleShopComboBox.Name = "seamVisibleShopComboBox";
            this.seamVisibleShopComboBox.Size = new System.Drawing.Size(191, 21);
            this.seamVisibleShopComboBox.TabIndex = 3;
            // 
            // seamVisibleSiteComboBox
            // 
            this.structuresExtender.SetAttributeName(this.seamVisibleSiteComboBox, "seamVisibleSite");
            this.structuresExtender.SetAttributeTypeName(this.seamVisibleSiteComboBox, "String");
            this.structuresExtender.SetBindPropertyName(this.seamVisibleSiteComboBox, "Text");
            this.seamVisibleSiteComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.seamVisibleSiteComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.seamVisibleSiteComboBox.DropDownWidth = 260;
            this.seamVisibleSiteComboBox.FormattingEnabled = true;
            this.seamVisibleSiteComboBox.Location = new System.Drawing.Point(451, 16);
            this.seamVisibleSiteComboBox.Name = "seamVisibleSiteComboBox";
            this.seamVisibleSiteComboBox.Size = new System.Drawing.Size(191, 21);
            this.seamVisibleSiteComboBox.TabIndex = 12;
            // 
            // siteLabel
            // 
            this.structuresExtender.SetAttributeName(this.siteLabel, null);
            this.structuresExtender.SetAttributeTypeName(this.siteLabel, null);
            this.siteLabel.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.siteLabel, null);
            this.siteLabel.Location = new System.Drawing.Point(451, 0);
            this.siteLabel.Name = "siteLabel";
            this.siteLabel.Size = new System.Drawing.Size(56, 13);
            this.siteLabel.TabIndex = 11;
            this.siteLabel.Text = "albl_Site_r";
            // 
            // shopLabel
            // 
            this.structuresExtender.SetAttributeName(this.shopLabel, null);
            this.structuresExtender.SetAttributeTypeName(this.shopLabel, null);
            this.shopLabel.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.shopLabel, null);
            this.shopLabel.Location = new System.Drawing.Point(254, 0);
            this.shopLabel.Name = "shopLabel";
            this.shopLabel.Size = new System.Drawing.Size(54, 13);
            this.shopLabel.TabIndex = 2;
            this.shopLabel.Text = "albl_Shop";
            // 
            // teeInvisibleLabel
            // 
            this.teeInvisibleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.teeInvisibleLabel, null);
            this.structuresExtender.SetAttributeTypeName(this.teeInvisibleLabel, null);
            this.teeInvisibleLabel.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.teeInvisibleLabel, null);
            this.teeInvisibleLabel.Location = new System.Drawing.Point(156, 101);
            this.teeInvisibleLabel.Name = "teeInvisibleLabel";
            this.teeInvisibleLabel.Size = new System.Drawing.Size(92, 13);
            this.teeInvisibleLabel.TabIndex = 9;
            this.teeInvisibleLabel.Text = "albl_Invisible_side";
            // 
            // teeVisibleLabel
            // 
            this.teeVisibleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.teeVisibleLabel, null);
            this.structuresExtender.SetAttributeTypeName(this.teeVisibleLabel, null);
            this.teeVisibleLabel.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.teeVisibleLabel, null);
            this.teeVisibleLabel.Location = new System.Drawing.Point(156, 74);
            this.teeVisibleLabel.Name = "teeVisibleLabel";
            this.teeVisibleLabel.Size = new System.Drawing.Size(92, 13);
            this.teeVisibleLabel.TabIndex = 7;
            this.teeVisibleLabel.Text = "albl_Visible_side";
            // 
            // seamInvisibleLabel
            // 
            this.seamInvisibleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.seamInvisibleLabel, null);
            this.structuresExtender.SetAttributeTypeName(this.seamInvisibleLabel, null);
            this.seamInvisibleLabel.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.seamInvisibleLabel, null);
            this.seamInvisibleLabel.Location = new System.Drawing.Point(156, 47);
            this.seamInvisibleLabel.Name = "seamInvisibleLabel";
            this.seamInvisibleLabel.Size = new System.Drawing.Size(92, 13);
            this.seamInvisibleLabel.TabIndex = 4;
            this.seamInvisibleLabel.Text = "albl_Invisible_side";
            // 
            // seamVisibleLabel
            // 
            this.seamVisibleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.seamVisibleLabel, null);
            this.structuresExtender.SetAttributeTypeName(this.seamVisibleLabel, null);
            this.seamVisibleLabel.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.seamVisibleLabel, null);
            this.seamVisibleLabel.Location = new System.Drawing.Point(156, 20);
            this.seamVisibleLabel.Name = "seamVisibleLabel";
            this.seamVisibleLabel.Size = new System.Drawing.Size(92, 13);
            this.seamVisibleLabel.TabIndex = 1;
            this.seamVisibleLabel.Text = "albl_Visible_side";
            // 
            // teeLabel
            // 
            this.teeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.structuresExtender.SetAttributeName(this.teeLabel, null);
            this.structuresExtender.SetAttributeTypeName(this.teeLabel, null);
            this.teeLabel.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.teeLabel, null);
            this.teeLabel.Location = new System.Drawing.Point(3, 81);
            this.teeLabel.Name = "teeLabel";
            this.teeLabel.Size = new System.Drawing.Size(147, 13);
            this.teeLabel.TabIndex = 6;
            this.teeLabel.Text = "albl_Seam_tee_or_in_overlap";
            // 
            // deletePatternLineGroupBox
            // 
            this.deletePatternLineGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.deletePatternLineGroupBox, null);
            this.structuresExtender.SetAttributeTypeName(this.deletePatternLineGroupBox, null);
            this.structuresExtender.SetBindPropertyName(this.deletePatternLineGroupBox, null);
            this.deletePatternLineGroupBox.Controls.Add(this.deletePatternLineTableLayoutPanel);
            this.deletePatternLineGroupBox.Location = new System.Drawing.Point(3, 106);
            this.deletePatternLineGroupBox.Name = "deletePatternLineGroupBox";
            this.deletePatternLineGroupBox.Size = new System.Drawing.Size(651, 48);
            this.deletePatternLineGroupBox.TabIndex = 2;
            this.deletePatternLineGroupBox.TabStop = false;
            this.deletePatternLineGroupBox.Text = "albl_Delete_pattern_line";
            // 
            // deletePatternLineTableLayoutPanel
            // 
            this.structuresExtender.SetAttributeName(this.deletePatternLineTableLayoutPanel, null);
            this.structuresExtender.SetAttributeTypeName(this.deletePatternLineTableLayoutPanel, null);
            this.deletePatternLineTableLayoutPanel.AutoSize = true;
            this.deletePatternLineTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this.deletePatternLineTableLayoutPanel, null);
            this.deletePatternLineTableLayoutPanel.ColumnCount = 4;
            this.deletePatternLineTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.deletePatternLineTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.deletePatternLineTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.deletePatternLineTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.deletePatternLineTableLayoutPanel.Controls.Add(this.deletePatternLineComboBox, 1, 0);
            this.deletePatternLineTableLayoutPanel.Controls.Add(this.deleteButton, 2, 0);
            this.deletePatternLineTableLayoutPanel.Controls.Add(this.deletePatternLineLabel, 0, 0);
            this.deletePatternLineTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deletePatternLineTableLayoutPanel.Location = new System.Drawing.Point(3, 16);
            this.deletePatternLineTableLayoutPanel.Name = "deletePatternLineTableLayoutPanel";
            this.deletePatternLineTableLayoutPanel.RowCount = 1;
            this.deletePatternLineTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.deletePatternLineTableLayoutPanel.Size = new System.Drawing.Size(645, 29);
            this.deletePatternLineTableLayoutPanel.TabIndex = 0;
            // 
            // deletePatternLineComboBox
            // 
            this.deletePatternLineComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.deletePatternLineComboBox, "deletePatternLine");
            this.structuresExtender.SetAttributeTypeName(this.deletePatternLineComboBox, "Integer");
            this.structuresExtender.SetBindPropertyName(this.deletePatternLineComboBox, "SelectedIndex");
            this.deletePatternLineComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deletePatternLineComboBox.FormattingEnabled = true;
            this.deletePatternLineComboBox.Items.AddRange(new object[] {
            "albl_Both",
            "albl_Pattern_line",
            "albl_Weld_path"});
            this.deletePatternLineComboBox.Location = new System.Drawing.Point(161, 4);
            this.deletePatternLineComboBox.Name = "deletePatternLineComboBox";
            this.deletePatternLineComboBox.Size = new System.Drawing.Size(155, 21);
            this.deletePatternLineComboBox.TabIndex = 1;
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))); 
            this.structuresExtender.SetAttributeName(this.deleteButton, null);
            this.structuresExtender.SetAttributeTypeName(this.deleteButton, null);
            this.structuresExtender.SetBindPropertyName(this.deleteButton, null);
            this.deleteButton.Location = new System.Drawing.Point(322, 3);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(90, 23);
            this.deleteButton.TabIndex = 2;
            this.deleteButton.Text = "albl_Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.DeleteButtonClick);
            // 
            // deletePatternLineLabel
            // 
            this.deletePatternLineLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))); 
            this.structuresExtender.SetAttributeName(this.deletePatternLineLabel, null);
            this.structuresExtender.SetAttributeTypeName(this.deletePatternLineLabel, null);
            this.deletePatternLineLabel.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.deletePatternLineLabel, null);
            this.deletePatternLineLabel.Location = new System.Drawing.Point(3, 8);
            this.deletePatternLineLabel.Name = "deletePatternLineLabel";
            this.deletePatternLineLabel.Size = new System.Drawing.Size(152, 13);
            this.deletePatternLineLabel.TabIndex = 0;
            this.deletePatternLineLabel.Text = "albl_Pattern_line_created_with";
            // 
            // Attributes
            // 
            this.structuresExtender.SetAttributeName(this, null);
            this.structuresExtender.SetAttributeTypeName(this, null);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.structuresExtender.SetBindPropertyName(this, null);
            this.ClientSize = new System.Drawing.Size(657, 482);
            this.Controls.Add(this.generalTableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(610, 315);
            this.Name = "Attributes";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "albl_WeldPathDrawing";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WeldPathDrawingFormFormClosing);
            this.Load += new System.EventHandler(this.WeldPathDrawingFormLoad);
            this.Shown += new System.EventHandler(this.WeldPathDrawingFormShown);
            this.lineTableLayoutPanel.ResumeLayout(false);
            this.lineTableLayoutPanel.PerformLayout();
            this.weldPathLineOptionsGroupBox.ResumeLayout(false);
            this.weldPathLineOptionsGroupBox.PerformLayout();
            this.generalTableLayoutPanel.ResumeLayout(false);
            this.generalTableLayoutPanel.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.createWeldpathsGroupBox.ResumeLayout(false);
            this.createWeldpathsGroupBox.PerformLayout();
            this.weldPathTableLayoutPanel.ResumeLayout(false);
            this.weldPathTableLayoutPanel.PerformLayout();
            this.bottomTableLayout.ResumeLayout(false);
            this.weldSymbolGroupBox.ResumeLayout(false);
            this.weldSymbolGroupBox.PerformLayout();
            this.weldSymbolTableLayoutPanel.ResumeLayout(false);
            this.weldSymbolTableLayoutPanel.PerformLayout();
            this.deletePatternLineGroupBox.ResumeLayout(false);
            this.deletePatternLineGroupBox.PerformLayout();
            this.deletePatternLineTableLayoutPanel.ResumeLayout(false);
            this.deletePatternLineTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Tekla.Structures.Dialog.UIControls.SaveLoad saveLoad1;
        private System.Windows.Forms.Button colapseButton;
        private System.Windows.Forms.ComboBox lineSpacingOptionsComboBox;
        private System.Windows.Forms.Label sizeLabel;
        private System.Windows.Forms.TextBox lineSizeTextBox;
        private System.Windows.Forms.Label spacingOptionLabel;
        private System.Windows.Forms.TableLayoutPanel lineTableLayoutPanel;
        private System.Windows.Forms.GroupBox weldPathLineOptionsGroupBox;
        private System.Windows.Forms.TableLayoutPanel generalTableLayoutPanel;
        private System.Windows.Forms.GroupBox createWeldpathsGroupBox;
        private System.Windows.Forms.TableLayoutPanel weldPathTableLayoutPanel;
        /// <summary>
        /// Item order Part, View, Drawing, Drawing list gives the SelectedIndex values that the
        /// create and delete workers compare against the Part, View and Drawing options before
        /// opening a drawing connection.
        /// </summary>
        private System.Windows.Forms.ComboBox createWeldPathComboBox;
        private System.Windows.Forms.Label createWeldPathLabel;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Starts hidden and is shown only while a background create or delete run is active.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.TableLayoutPanel bottomTableLayout;
        private System.Windows.Forms.Button createButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button deleteButton;
        /// <summary>
        /// Starts hidden, and the collapse button toggles its visibility.
        /// </summary>
        private System.Windows.Forms.GroupBox weldSymbolGroupBox;
        private System.Windows.Forms.TableLayoutPanel weldSymbolTableLayoutPanel;
        private System.Windows.Forms.ComboBox teeInvisibleSiteComboBox;
        private System.Windows.Forms.ComboBox teeInvisibleShopComboBox;
        private System.Windows.Forms.ComboBox teeVisibleSiteComboBox;
        private System.Windows.Forms.ComboBox teeVisibleShopComboBox;
        private System.Windows.Forms.Label seamLabel;
        private System.Windows.Forms.ComboBox seamInvisibleSiteComboBox;
        private System.Windows.Forms.ComboBox seamInvisibleShopComboBox;
        private System.Windows.Forms.ComboBox seamVisibleShopComboBox;
        private System.Windows.Forms.ComboBox seamVisibleSiteComboBox;
        private System.Windows.Forms.Label siteLabel;
        private System.Windows.Forms.Label shopLabel;
        private System.Windows.Forms.Label teeInvisibleLabel;
        private System.Windows.Forms.Label teeVisibleLabel;
        private System.Windows.Forms.Label seamInvisibleLabel;
        private System.Windows.Forms.Label seamVisibleLabel;
        private System.Windows.Forms.Label teeLabel;
        private System.Windows.Forms.HelpProvider helpProvider1;
        /// <summary>
        /// Index 0 is the same-as-weld entry, which disables lineSizeTextBox.
        /// </summary>
        private System.Windows.Forms.ComboBox sizeOptionComboBox;
        private System.Windows.Forms.GroupBox deletePatternLineGroupBox;
        private System.Windows.Forms.TableLayoutPanel deletePatternLineTableLayoutPanel;
        private System.Windows.Forms.Label deletePatternLineLabel;
        /// <summary>
        /// Item order Both, Pattern line, Weld path matches the first three
        /// PatternLineDeleteOptions values, so the delete handler casts SelectedIndex directly to
        /// that enum.
        /// </summary>
        private System.Windows.Forms.ComboBox deletePatternLineComboBox;
    }
}
