namespace CMUTools.CMUWall.View
{
  partial class DiaMain
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiaMain));
      this.saveLoad1 = new Tekla.Structures.Dialog.UIControls.SaveLoad();
      this.okApplyModifyGetOnOffCancel1 = new Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.f_WallHeight = new System.Windows.Forms.CheckBox();
      this.ilcb_AltRowOption = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
      this.il_AltRowOption = new System.Windows.Forms.ImageList(this.components);
      this.tb_WallHeight = new System.Windows.Forms.TextBox();
      this.f_AltRowOption = new System.Windows.Forms.CheckBox();
      this.tb_GroutDim = new System.Windows.Forms.TextBox();
      this.tbx_AltRowOffset = new System.Windows.Forms.TextBox();
      this.f_GroutDim = new System.Windows.Forms.CheckBox();
      this.f_AltRowOffset = new System.Windows.Forms.CheckBox();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.cb_TypeSwitch = new System.Windows.Forms.ComboBox();
      this.f_TypeSwitch = new System.Windows.Forms.CheckBox();
      this.grp_Attributes = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.f_Profile = new System.Windows.Forms.CheckBox();
      this.f_Shape = new System.Windows.Forms.CheckBox();
      this.f_Material = new System.Windows.Forms.CheckBox();
      this.f_Name = new System.Windows.Forms.CheckBox();
      this.f_PartClass = new System.Windows.Forms.CheckBox();
      this.tb_Profile = new System.Windows.Forms.TextBox();
      this.tb_Shape = new System.Windows.Forms.TextBox();
      this.tb_Material = new System.Windows.Forms.TextBox();
      this.tb_Name = new System.Windows.Forms.TextBox();
      this.tb_PartClass = new System.Windows.Forms.TextBox();
      this.f_Height = new System.Windows.Forms.CheckBox();
      this.tb_Height = new System.Windows.Forms.TextBox();
      this.profileCatalog1 = new Tekla.Structures.Dialog.UIControls.ProfileCatalog();
      this.shapeCatalog1 = new Tekla.Structures.Dialog.UIControls.ShapeCatalog();
      this.materialCatalog1 = new Tekla.Structures.Dialog.UIControls.MaterialCatalog();
      this.f_DsnGpMk = new System.Windows.Forms.CheckBox();
      this.tb_DsnGpMk = new System.Windows.Forms.TextBox();
      this.tb_DsnName = new System.Windows.Forms.TextBox();
      this.f_DsnName = new System.Windows.Forms.CheckBox();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.ilcb_EndClosureOpt = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
      this.il_EndClosureOpt = new System.Windows.Forms.ImageList(this.components);
      this.f_EndClosureOpt = new System.Windows.Forms.CheckBox();
      this.cb_TypeSwitchEnd = new System.Windows.Forms.ComboBox();
      this.f_TypeSwitchEnd = new System.Windows.Forms.CheckBox();
      this.gb_EndAttributes = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.f_ProfileEnd = new System.Windows.Forms.CheckBox();
      this.f_ShapeEnd = new System.Windows.Forms.CheckBox();
      this.f_MaterialEnd = new System.Windows.Forms.CheckBox();
      this.f_NameEnd = new System.Windows.Forms.CheckBox();
      this.tb_ShapeEnd = new System.Windows.Forms.TextBox();
      this.tb_MaterialEnd = new System.Windows.Forms.TextBox();
      this.tb_NameEnd = new System.Windows.Forms.TextBox();
      this.profileCatalog2 = new Tekla.Structures.Dialog.UIControls.ProfileCatalog();
      this.shapeCatalog2 = new Tekla.Structures.Dialog.UIControls.ShapeCatalog();
      this.materialCatalog2 = new Tekla.Structures.Dialog.UIControls.MaterialCatalog();
      this.f_PartClassEnd = new System.Windows.Forms.CheckBox();
      this.tb_PartClassEnd = new System.Windows.Forms.TextBox();
      this.tb_ProfileEnd = new System.Windows.Forms.TextBox();
      this.tabPage5 = new System.Windows.Forms.TabPage();
      this.f_AtDepth = new System.Windows.Forms.CheckBox();
      this.f_Rotation = new System.Windows.Forms.CheckBox();
      this.f_OnPlane = new System.Windows.Forms.CheckBox();
      this.cb_AtDepth = new System.Windows.Forms.ComboBox();
      this.cb_Rotation = new System.Windows.Forms.ComboBox();
      this.cb_onPlane = new System.Windows.Forms.ComboBox();
      this.tb_AtDepth = new System.Windows.Forms.TextBox();
      this.tb_Rotation = new System.Windows.Forms.TextBox();
      this.tb_OnPlaneValue = new System.Windows.Forms.TextBox();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.grp_Attributes.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.tabPage3.SuspendLayout();
      this.gb_EndAttributes.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.tabPage5.SuspendLayout();
      this.SuspendLayout();
      // 
      // saveLoad1
      // 
      this.structuresExtender.SetAttributeName(this.saveLoad1, null);
      this.structuresExtender.SetAttributeTypeName(this.saveLoad1, null);
      this.saveLoad1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.structuresExtender.SetBindPropertyName(this.saveLoad1, null);
      this.saveLoad1.Dock = System.Windows.Forms.DockStyle.Top;
      this.saveLoad1.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.General;
      this.saveLoad1.HelpKeyword = "";
      this.saveLoad1.HelpUrl = "";
      this.saveLoad1.Location = new System.Drawing.Point(0, 0);
      this.saveLoad1.Name = "saveLoad1";
      this.saveLoad1.SaveAsText = "";
      this.saveLoad1.Size = new System.Drawing.Size(612, 43);
      this.saveLoad1.TabIndex = 0;
      this.saveLoad1.UserDefinedHelpFilePath = null;
      // 
      // okApplyModifyGetOnOffCancel1
      // 
      this.structuresExtender.SetAttributeName(this.okApplyModifyGetOnOffCancel1, null);
      this.structuresExtender.SetAttributeTypeName(this.okApplyModifyGetOnOffCancel1, null);
      this.structuresExtender.SetBindPropertyName(this.okApplyModifyGetOnOffCancel1, null);
      this.okApplyModifyGetOnOffCancel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.okApplyModifyGetOnOffCancel1.Location = new System.Drawing.Point(0, 354);
      this.okApplyModifyGetOnOffCancel1.Name = "okApplyModifyGetOnOffCancel1";
      this.okApplyModifyGetOnOffCancel1.Size = new System.Drawing.Size(612, 29);
      this.okApplyModifyGetOnOffCancel1.TabIndex = 1;
      // 
      // tabControl1
      // 
      this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tabControl1, null);
      this.structuresExtender.SetAttributeTypeName(this.tabControl1, null);
      this.structuresExtender.SetBindPropertyName(this.tabControl1, null);
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Controls.Add(this.tabPage3);
      this.tabControl1.Controls.Add(this.tabPage5);
      this.tabControl1.Location = new System.Drawing.Point(7, 49);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(600, 302);
      this.tabControl1.TabIndex = 2;
      // 
      // tabPage1
      // 
      this.structuresExtender.SetAttributeName(this.tabPage1, null);
      this.structuresExtender.SetAttributeTypeName(this.tabPage1, null);
      this.structuresExtender.SetBindPropertyName(this.tabPage1, null);
      this.tabPage1.Controls.Add(this.f_WallHeight);
      this.tabPage1.Controls.Add(this.ilcb_AltRowOption);
      this.tabPage1.Controls.Add(this.tb_WallHeight);
      this.tabPage1.Controls.Add(this.f_AltRowOption);
      this.tabPage1.Controls.Add(this.tb_GroutDim);
      this.tabPage1.Controls.Add(this.tbx_AltRowOffset);
      this.tabPage1.Controls.Add(this.f_GroutDim);
      this.tabPage1.Controls.Add(this.f_AltRowOffset);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(592, 276);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "albl_Wall_Parameters";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // f_WallHeight
      // 
      this.structuresExtender.SetAttributeName(this.f_WallHeight, "WallHeight");
      this.structuresExtender.SetAttributeTypeName(this.f_WallHeight, "Boolean");
      this.f_WallHeight.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_WallHeight, "Checked");
      this.f_WallHeight.Checked = true;
      this.f_WallHeight.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_WallHeight, true);
      this.f_WallHeight.Location = new System.Drawing.Point(20, 152);
      this.f_WallHeight.Name = "f_WallHeight";
      this.f_WallHeight.Size = new System.Drawing.Size(15, 14);
      this.f_WallHeight.TabIndex = 0;
      this.f_WallHeight.UseVisualStyleBackColor = true;
      // 
      // ilcb_AltRowOption
      // 
      this.structuresExtender.SetAttributeName(this.ilcb_AltRowOption, "AltRowOption");
      this.structuresExtender.SetAttributeTypeName(this.ilcb_AltRowOption, "Integer");
      this.ilcb_AltRowOption.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ilcb_AltRowOption.BackColor = System.Drawing.Color.Transparent;
      this.ilcb_AltRowOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.structuresExtender.SetBindPropertyName(this.ilcb_AltRowOption, "SelectedIndex");
      this.ilcb_AltRowOption.DefaultValue = "";
      this.ilcb_AltRowOption.HoverColor = System.Drawing.Color.DodgerBlue;
      this.ilcb_AltRowOption.ImageList = this.il_AltRowOption;
      this.ilcb_AltRowOption.Location = new System.Drawing.Point(152, 46);
      this.ilcb_AltRowOption.MaximumSize = new System.Drawing.Size(5000, 5000);
      this.ilcb_AltRowOption.MinimumSize = new System.Drawing.Size(274, 220);
      this.ilcb_AltRowOption.Name = "ilcb_AltRowOption";
      this.ilcb_AltRowOption.SelectedIndex = 0;
      this.ilcb_AltRowOption.SelectedItem = ((object)(resources.GetObject("ilcb_AltRowOption.SelectedItem")));
      this.ilcb_AltRowOption.Size = new System.Drawing.Size(274, 220);
      this.ilcb_AltRowOption.TabIndex = 14;
      this.ilcb_AltRowOption.ToolTipText = "";
      // 
      // il_AltRowOption
      // 
      this.il_AltRowOption.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il_AltRowOption.ImageStream")));
      this.il_AltRowOption.TransparentColor = System.Drawing.Color.Transparent;
      this.il_AltRowOption.Images.SetKeyName(0, "EvenRowOption.png");
      this.il_AltRowOption.Images.SetKeyName(1, "OddRowOption.png");
      // 
      // tb_WallHeight
      // 
      this.structuresExtender.SetAttributeName(this.tb_WallHeight, "WallHeight");
      this.structuresExtender.SetAttributeTypeName(this.tb_WallHeight, "Distance");
      this.structuresExtender.SetBindPropertyName(this.tb_WallHeight, "Text");
      this.tb_WallHeight.Location = new System.Drawing.Point(41, 149);
      this.tb_WallHeight.Name = "tb_WallHeight";
      this.tb_WallHeight.Size = new System.Drawing.Size(98, 20);
      this.tb_WallHeight.TabIndex = 1;
      // 
      // f_AltRowOption
      // 
      this.structuresExtender.SetAttributeName(this.f_AltRowOption, "AltRowOption");
      this.structuresExtender.SetAttributeTypeName(this.f_AltRowOption, "Boolean");
      this.f_AltRowOption.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_AltRowOption, "Checked");
      this.f_AltRowOption.Checked = true;
      this.f_AltRowOption.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_AltRowOption, true);
      this.f_AltRowOption.Location = new System.Drawing.Point(440, 152);
      this.f_AltRowOption.Name = "f_AltRowOption";
      this.f_AltRowOption.Size = new System.Drawing.Size(15, 14);
      this.f_AltRowOption.TabIndex = 5;
      this.f_AltRowOption.UseVisualStyleBackColor = true;
      // 
      // tb_GroutDim
      // 
      this.structuresExtender.SetAttributeName(this.tb_GroutDim, "GroutDim");
      this.structuresExtender.SetAttributeTypeName(this.tb_GroutDim, "Distance");
      this.structuresExtender.SetBindPropertyName(this.tb_GroutDim, "Text");
      this.tb_GroutDim.Location = new System.Drawing.Point(307, 20);
      this.tb_GroutDim.Name = "tb_GroutDim";
      this.tb_GroutDim.Size = new System.Drawing.Size(115, 20);
      this.tb_GroutDim.TabIndex = 3;
      // 
      // tbx_AltRowOffset
      // 
      this.structuresExtender.SetAttributeName(this.tbx_AltRowOffset, "AltRowOffset");
      this.structuresExtender.SetAttributeTypeName(this.tbx_AltRowOffset, "Distance");
      this.structuresExtender.SetBindPropertyName(this.tbx_AltRowOffset, "Text");
      this.tbx_AltRowOffset.Location = new System.Drawing.Point(140, 20);
      this.tbx_AltRowOffset.Name = "tbx_AltRowOffset";
      this.tbx_AltRowOffset.Size = new System.Drawing.Size(115, 20);
      this.tbx_AltRowOffset.TabIndex = 7;
      // 
      // f_GroutDim
      // 
      this.structuresExtender.SetAttributeName(this.f_GroutDim, "GroutDim");
      this.structuresExtender.SetAttributeTypeName(this.f_GroutDim, "Boolean");
      this.f_GroutDim.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_GroutDim, "Checked");
      this.f_GroutDim.Checked = true;
      this.f_GroutDim.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_GroutDim, true);
      this.f_GroutDim.Location = new System.Drawing.Point(286, 23);
      this.f_GroutDim.Name = "f_GroutDim";
      this.f_GroutDim.Size = new System.Drawing.Size(15, 14);
      this.f_GroutDim.TabIndex = 2;
      this.f_GroutDim.UseVisualStyleBackColor = true;
      // 
      // f_AltRowOffset
      // 
      this.structuresExtender.SetAttributeName(this.f_AltRowOffset, "AltRowOffset");
      this.structuresExtender.SetAttributeTypeName(this.f_AltRowOffset, "Boolean");
      this.f_AltRowOffset.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_AltRowOffset, "Checked");
      this.f_AltRowOffset.Checked = true;
      this.f_AltRowOffset.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_AltRowOffset, true);
      this.f_AltRowOffset.Location = new System.Drawing.Point(119, 23);
      this.f_AltRowOffset.Name = "f_AltRowOffset";
      this.f_AltRowOffset.Size = new System.Drawing.Size(15, 14);
      this.f_AltRowOffset.TabIndex = 6;
      this.f_AltRowOffset.UseVisualStyleBackColor = true;
      // 
      // tabPage2
      // 
      this.structuresExtender.SetAttributeName(this.tabPage2, null);
      this.structuresExtender.SetAttributeTypeName(this.tabPage2, null);
      this.structuresExtender.SetBindPropertyName(this.tabPage2, null);
      this.tabPage2.Controls.Add(this.cb_TypeSwitch);
      this.tabPage2.Controls.Add(this.f_TypeSwitch);
      this.tabPage2.Controls.Add(this.grp_Attributes);
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(592, 276);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "albl_Block_Parameters";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // cb_TypeSwitch
      // 
      this.structuresExtender.SetAttributeName(this.cb_TypeSwitch, "TypeSwitch");
      this.structuresExtender.SetAttributeTypeName(this.cb_TypeSwitch, "Integer");
      this.structuresExtender.SetBindPropertyName(this.cb_TypeSwitch, "SelectedIndex");
      this.cb_TypeSwitch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cb_TypeSwitch.FormattingEnabled = true;
      this.cb_TypeSwitch.Location = new System.Drawing.Point(31, 15);
      this.cb_TypeSwitch.Name = "cb_TypeSwitch";
      this.cb_TypeSwitch.Size = new System.Drawing.Size(121, 21);
      this.cb_TypeSwitch.TabIndex = 5;
      // 
      // f_TypeSwitch
      // 
      this.structuresExtender.SetAttributeName(this.f_TypeSwitch, "TypeSwitch");
      this.structuresExtender.SetAttributeTypeName(this.f_TypeSwitch, "Boolean");
      this.f_TypeSwitch.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_TypeSwitch, "Checked");
      this.f_TypeSwitch.Checked = true;
      this.f_TypeSwitch.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_TypeSwitch, true);
      this.f_TypeSwitch.Location = new System.Drawing.Point(10, 18);
      this.f_TypeSwitch.Name = "f_TypeSwitch";
      this.f_TypeSwitch.Size = new System.Drawing.Size(15, 14);
      this.f_TypeSwitch.TabIndex = 4;
      this.f_TypeSwitch.UseVisualStyleBackColor = true;
      // 
      // grp_Attributes
      // 
      this.grp_Attributes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.grp_Attributes, null);
      this.structuresExtender.SetAttributeTypeName(this.grp_Attributes, null);
      this.structuresExtender.SetBindPropertyName(this.grp_Attributes, null);
      this.grp_Attributes.Controls.Add(this.tableLayoutPanel1);
      this.grp_Attributes.Location = new System.Drawing.Point(5, 52);
      this.grp_Attributes.Name = "grp_Attributes";
      this.grp_Attributes.Size = new System.Drawing.Size(582, 218);
      this.grp_Attributes.TabIndex = 6;
      this.grp_Attributes.TabStop = false;
      this.grp_Attributes.Text = "albl_Attributes";
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tableLayoutPanel1, null);
      this.structuresExtender.SetAttributeTypeName(this.tableLayoutPanel1, null);
      this.structuresExtender.SetBindPropertyName(this.tableLayoutPanel1, null);
      this.tableLayoutPanel1.ColumnCount = 6;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel1.Controls.Add(this.f_Profile, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.f_Shape, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.f_Material, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.f_Name, 0, 4);
      this.tableLayoutPanel1.Controls.Add(this.f_PartClass, 4, 3);
      this.tableLayoutPanel1.Controls.Add(this.tb_Profile, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.tb_Shape, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.tb_Material, 1, 3);
      this.tableLayoutPanel1.Controls.Add(this.tb_Name, 1, 4);
      this.tableLayoutPanel1.Controls.Add(this.tb_PartClass, 5, 3);
      this.tableLayoutPanel1.Controls.Add(this.f_Height, 4, 0);
      this.tableLayoutPanel1.Controls.Add(this.tb_Height, 5, 0);
      this.tableLayoutPanel1.Controls.Add(this.profileCatalog1, 2, 0);
      this.tableLayoutPanel1.Controls.Add(this.shapeCatalog1, 2, 1);
      this.tableLayoutPanel1.Controls.Add(this.materialCatalog1, 2, 3);
      this.tableLayoutPanel1.Controls.Add(this.f_DsnGpMk, 4, 5);
      this.tableLayoutPanel1.Controls.Add(this.tb_DsnGpMk, 5, 5);
      this.tableLayoutPanel1.Controls.Add(this.tb_DsnName, 5, 4);
      this.tableLayoutPanel1.Controls.Add(this.f_DsnName, 4, 4);
      this.tableLayoutPanel1.Location = new System.Drawing.Point(11, 22);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 8;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(565, 190);
      this.tableLayoutPanel1.TabIndex = 1;
      // 
      // f_Profile
      // 
      this.f_Profile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.f_Profile, "Profile");
      this.structuresExtender.SetAttributeTypeName(this.f_Profile, "Boolean");
      this.f_Profile.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_Profile, "Checked");
      this.f_Profile.Checked = true;
      this.f_Profile.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_Profile, true);
      this.f_Profile.Location = new System.Drawing.Point(3, 4);
      this.f_Profile.Name = "f_Profile";
      this.f_Profile.Size = new System.Drawing.Size(124, 17);
      this.f_Profile.TabIndex = 0;
      this.f_Profile.Text = "albl_Profile";
      this.f_Profile.UseVisualStyleBackColor = true;
      // 
      // f_Shape
      // 
      this.f_Shape.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.f_Shape, "Shape");
      this.structuresExtender.SetAttributeTypeName(this.f_Shape, "Boolean");
      this.f_Shape.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_Shape, "Checked");
      this.f_Shape.Checked = true;
      this.f_Shape.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_Shape, true);
      this.f_Shape.Location = new System.Drawing.Point(3, 29);
      this.f_Shape.Name = "f_Shape";
      this.f_Shape.Size = new System.Drawing.Size(124, 17);
      this.f_Shape.TabIndex = 1;
      this.f_Shape.Text = "albl_Shape";
      this.f_Shape.UseVisualStyleBackColor = true;
      // 
      // f_Material
      // 
      this.f_Material.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.f_Material, "Material");
      this.structuresExtender.SetAttributeTypeName(this.f_Material, "Boolean");
      this.f_Material.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_Material, "Checked");
      this.f_Material.Checked = true;
      this.f_Material.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_Material, true);
      this.f_Material.Location = new System.Drawing.Point(3, 79);
      this.f_Material.Name = "f_Material";
      this.f_Material.Size = new System.Drawing.Size(124, 17);
      this.f_Material.TabIndex = 2;
      this.f_Material.Text = "albl_Material";
      this.f_Material.UseVisualStyleBackColor = true;
      // 
      // f_Name
      // 
      this.f_Name.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.f_Name, "Name");
      this.structuresExtender.SetAttributeTypeName(this.f_Name, "Boolean");
      this.f_Name.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_Name, "Checked");
      this.f_Name.Checked = true;
      this.f_Name.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_Name, true);
      this.f_Name.Location = new System.Drawing.Point(3, 104);
      this.f_Name.Name = "f_Name";
      this.f_Name.Size = new System.Drawing.Size(124, 17);
      this.f_Name.TabIndex = 3;
      this.f_Name.Text = "albl_Name";
      this.f_Name.UseVisualStyleBackColor = true;
      // 
      // f_PartClass
      // 
      this.f_PartClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.f_PartClass, "PartClass");
      this.structuresExtender.SetAttributeTypeName(this.f_PartClass, "Boolean");
      this.f_PartClass.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_PartClass, "Checked");
      this.f_PartClass.Checked = true;
      this.f_PartClass.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_PartClass, true);
      this.f_PartClass.Location = new System.Drawing.Point(323, 79);
      this.f_PartClass.Name = "f_PartClass";
      this.f_PartClass.Size = new System.Drawing.Size(124, 17);
      this.f_PartClass.TabIndex = 8;
      this.f_PartClass.Text = "albl_Class";
      this.f_PartClass.UseVisualStyleBackColor = true;
      // 
      // tb_Profile
      // 
      this.tb_Profile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tb_Profile, "Profile");
      this.structuresExtender.SetAttributeTypeName(this.tb_Profile, "String");
      this.structuresExtender.SetBindPropertyName(this.tb_Profile, "Text");
      this.tb_Profile.Location = new System.Drawing.Point(133, 3);
      this.tb_Profile.Name = "tb_Profile";
      this.tb_Profile.Size = new System.Drawing.Size(109, 20);
      this.tb_Profile.TabIndex = 12;
      // 
      // tb_Shape
      // 
      this.tb_Shape.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tb_Shape, "Shape");
      this.structuresExtender.SetAttributeTypeName(this.tb_Shape, "String");
      this.structuresExtender.SetBindPropertyName(this.tb_Shape, "Text");
      this.tb_Shape.Location = new System.Drawing.Point(133, 28);
      this.tb_Shape.Name = "tb_Shape";
      this.tb_Shape.Size = new System.Drawing.Size(109, 20);
      this.tb_Shape.TabIndex = 13;
      // 
      // tb_Material
      // 
      this.tb_Material.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tb_Material, "Material");
      this.structuresExtender.SetAttributeTypeName(this.tb_Material, "String");
      this.structuresExtender.SetBindPropertyName(this.tb_Material, "Text");
      this.tb_Material.Location = new System.Drawing.Point(133, 78);
      this.tb_Material.Name = "tb_Material";
      this.tb_Material.Size = new System.Drawing.Size(109, 20);
      this.tb_Material.TabIndex = 14;
      // 
      // tb_Name
      // 
      this.tb_Name.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tb_Name, "Name");
      this.structuresExtender.SetAttributeTypeName(this.tb_Name, "String");
      this.structuresExtender.SetBindPropertyName(this.tb_Name, "Text");
      this.tb_Name.Location = new System.Drawing.Point(133, 103);
      this.tb_Name.Name = "tb_Name";
      this.tb_Name.Size = new System.Drawing.Size(109, 20);
      this.tb_Name.TabIndex = 15;
      // 
      // tb_PartClass
      // 
      this.tb_PartClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tb_PartClass, "PartClass");
      this.structuresExtender.SetAttributeTypeName(this.tb_PartClass, "Integer");
      this.structuresExtender.SetBindPropertyName(this.tb_PartClass, "Text");
      this.tb_PartClass.Location = new System.Drawing.Point(453, 78);
      this.tb_PartClass.Name = "tb_PartClass";
      this.tb_PartClass.Size = new System.Drawing.Size(109, 20);
      this.tb_PartClass.TabIndex = 19;
      this.tb_PartClass.WordWrap = false;
      // 
      // f_Height
      // 
      this.f_Height.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.f_Height, "Height");
      this.structuresExtender.SetAttributeTypeName(this.f_Height, "Boolean");
      this.f_Height.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_Height, "Checked");
      this.f_Height.Checked = true;
      this.f_Height.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_Height, true);
      this.f_Height.Location = new System.Drawing.Point(323, 4);
      this.f_Height.Name = "f_Height";
      this.f_Height.Size = new System.Drawing.Size(124, 17);
      this.f_Height.TabIndex = 27;
      this.f_Height.Text = "albl_Height";
      this.f_Height.UseVisualStyleBackColor = true;
      // 
      // tb_Height
      // 
      this.tb_Height.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tb_Height, "Height");
      this.structuresExtender.SetAttributeTypeName(this.tb_Height, "Distance");
      this.structuresExtender.SetBindPropertyName(this.tb_Height, "Text");
      this.tb_Height.Location = new System.Drawing.Point(453, 3);
      this.tb_Height.Name = "tb_Height";
      this.tb_Height.Size = new System.Drawing.Size(109, 20);
      this.tb_Height.TabIndex = 28;
      // 
      // profileCatalog1
      // 
      this.profileCatalog1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.profileCatalog1, null);
      this.structuresExtender.SetAttributeTypeName(this.profileCatalog1, null);
      this.profileCatalog1.BackColor = System.Drawing.Color.Transparent;
      this.structuresExtender.SetBindPropertyName(this.profileCatalog1, null);
      this.profileCatalog1.Location = new System.Drawing.Point(248, 3);
      this.profileCatalog1.Name = "profileCatalog1";
      this.profileCatalog1.SelectedProfile = "";
      this.profileCatalog1.Size = new System.Drawing.Size(54, 19);
      this.profileCatalog1.TabIndex = 29;
      this.profileCatalog1.SelectClicked += new System.EventHandler(this.profileCatalog1_SelectClicked);
      this.profileCatalog1.SelectionDone += new System.EventHandler(this.profileCatalog1_SelectionDone);
      // 
      // shapeCatalog1
      // 
      this.shapeCatalog1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.shapeCatalog1, null);
      this.structuresExtender.SetAttributeTypeName(this.shapeCatalog1, null);
      this.shapeCatalog1.BackColor = System.Drawing.Color.Transparent;
      this.structuresExtender.SetBindPropertyName(this.shapeCatalog1, null);
      this.shapeCatalog1.Location = new System.Drawing.Point(248, 28);
      this.shapeCatalog1.Name = "shapeCatalog1";
      this.shapeCatalog1.SelectedShape = "";
      this.shapeCatalog1.Size = new System.Drawing.Size(54, 19);
      this.shapeCatalog1.TabIndex = 30;
      this.shapeCatalog1.SelectClicked += new System.EventHandler(this.shapeCatalog1_SelectClicked);
      this.shapeCatalog1.SelectionDone += new System.EventHandler(this.shapeCatalog1_SelectionDone);
      // 
      // materialCatalog1
      // 
      this.materialCatalog1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.materialCatalog1, null);
      this.structuresExtender.SetAttributeTypeName(this.materialCatalog1, null);
      this.materialCatalog1.BackColor = System.Drawing.Color.Transparent;
      this.structuresExtender.SetBindPropertyName(this.materialCatalog1, null);
      this.materialCatalog1.Location = new System.Drawing.Point(248, 78);
      this.materialCatalog1.Name = "materialCatalog1";
      this.materialCatalog1.SelectedMaterial = "";
      this.materialCatalog1.Size = new System.Drawing.Size(54, 19);
      this.materialCatalog1.TabIndex = 31;
      this.materialCatalog1.SelectClicked += new System.EventHandler(this.materialCatalog1_SelectClicked);
      this.materialCatalog1.SelectionDone += new System.EventHandler(this.materialCatalog1_SelectionDone);
      // 
      // f_DsnGpMk
      // 
      this.f_DsnGpMk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.f_DsnGpMk, "DsnGpMk");
      this.structuresExtender.SetAttributeTypeName(this.f_DsnGpMk, "Boolean");
      this.f_DsnGpMk.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_DsnGpMk, "Checked");
      this.f_DsnGpMk.Checked = true;
      this.f_DsnGpMk.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_DsnGpMk, true);
      this.f_DsnGpMk.Location = new System.Drawing.Point(323, 129);
      this.f_DsnGpMk.Name = "f_DsnGpMk";
      this.f_DsnGpMk.Size = new System.Drawing.Size(124, 17);
      this.f_DsnGpMk.TabIndex = 5;
      this.f_DsnGpMk.Text = "albl_Design_Group_Mark";
      this.f_DsnGpMk.UseVisualStyleBackColor = true;
      // 
      // tb_DsnGpMk
      // 
      this.tb_DsnGpMk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tb_DsnGpMk, "DsnGpMk");
      this.structuresExtender.SetAttributeTypeName(this.tb_DsnGpMk, "String");
      this.structuresExtender.SetBindPropertyName(this.tb_DsnGpMk, "Text");
      this.tb_DsnGpMk.Location = new System.Drawing.Point(453, 128);
      this.tb_DsnGpMk.Name = "tb_DsnGpMk";
      this.tb_DsnGpMk.Size = new System.Drawing.Size(109, 20);
      this.tb_DsnGpMk.TabIndex = 17;
      // 
      // tb_DsnName
      // 
      this.tb_DsnName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tb_DsnName, "DsnName");
      this.structuresExtender.SetAttributeTypeName(this.tb_DsnName, "String");
      this.structuresExtender.SetBindPropertyName(this.tb_DsnName, "Text");
      this.tb_DsnName.Location = new System.Drawing.Point(453, 103);
      this.tb_DsnName.Name = "tb_DsnName";
      this.tb_DsnName.Size = new System.Drawing.Size(109, 20);
      this.tb_DsnName.TabIndex = 16;
      // 
      // f_DsnName
      // 
      this.f_DsnName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.f_DsnName, "DsnName");
      this.structuresExtender.SetAttributeTypeName(this.f_DsnName, "Boolean");
      this.f_DsnName.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_DsnName, "Checked");
      this.f_DsnName.Checked = true;
      this.f_DsnName.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_DsnName, true);
      this.f_DsnName.Location = new System.Drawing.Point(323, 104);
      this.f_DsnName.Name = "f_DsnName";
      this.f_DsnName.Size = new System.Drawing.Size(124, 17);
      this.f_DsnName.TabIndex = 4;
      this.f_DsnName.Text = "albl_Design_Name";
      this.f_DsnName.UseVisualStyleBackColor = true;
      // 
      // tabPage3
      // 
      this.structuresExtender.SetAttributeName(this.tabPage3, null);
      this.structuresExtender.SetAttributeTypeName(this.tabPage3, null);
      this.structuresExtender.SetBindPropertyName(this.tabPage3, null);
      this.tabPage3.Controls.Add(this.ilcb_EndClosureOpt);
      this.tabPage3.Controls.Add(this.f_EndClosureOpt);
      this.tabPage3.Controls.Add(this.cb_TypeSwitchEnd);
      this.tabPage3.Controls.Add(this.f_TypeSwitchEnd);
      this.tabPage3.Controls.Add(this.gb_EndAttributes);
      this.tabPage3.Location = new System.Drawing.Point(4, 22);
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.Size = new System.Drawing.Size(592, 276);
      this.tabPage3.TabIndex = 2;
      this.tabPage3.Text = "albl_End_Conditions";
      this.tabPage3.UseVisualStyleBackColor = true;
      // 
      // ilcb_EndClosureOpt
      // 
      this.structuresExtender.SetAttributeName(this.ilcb_EndClosureOpt, "EndClosureOpt");
      this.structuresExtender.SetAttributeTypeName(this.ilcb_EndClosureOpt, "Integer");
      this.ilcb_EndClosureOpt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ilcb_EndClosureOpt.BackColor = System.Drawing.Color.Transparent;
      this.ilcb_EndClosureOpt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.structuresExtender.SetBindPropertyName(this.ilcb_EndClosureOpt, "SelectedIndex");
      this.ilcb_EndClosureOpt.DefaultValue = "";
      this.ilcb_EndClosureOpt.HoverColor = System.Drawing.Color.DodgerBlue;
      this.ilcb_EndClosureOpt.ImageList = this.il_EndClosureOpt;
      this.ilcb_EndClosureOpt.Location = new System.Drawing.Point(30, 31);
      this.ilcb_EndClosureOpt.MaximumSize = new System.Drawing.Size(5000, 5000);
      this.ilcb_EndClosureOpt.MinimumSize = new System.Drawing.Size(271, 211);
      this.ilcb_EndClosureOpt.Name = "ilcb_EndClosureOpt";
      this.ilcb_EndClosureOpt.SelectedIndex = 0;
      this.ilcb_EndClosureOpt.SelectedItem = ((object)(resources.GetObject("ilcb_EndClosureOpt.SelectedItem")));
      this.ilcb_EndClosureOpt.Size = new System.Drawing.Size(271, 211);
      this.ilcb_EndClosureOpt.TabIndex = 12;
      this.ilcb_EndClosureOpt.ToolTipText = "";
      // 
      // il_EndClosureOpt
      // 
      this.il_EndClosureOpt.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("il_EndClosureOpt.ImageStream")));
      this.il_EndClosureOpt.TransparentColor = System.Drawing.Color.Transparent;
      this.il_EndClosureOpt.Images.SetKeyName(0, "CloseNone.png");
      this.il_EndClosureOpt.Images.SetKeyName(1, "CloseStart.png");
      this.il_EndClosureOpt.Images.SetKeyName(2, "CloseEnd.png");
      this.il_EndClosureOpt.Images.SetKeyName(3, "CloseBoth.png");
      // 
      // f_EndClosureOpt
      // 
      this.structuresExtender.SetAttributeName(this.f_EndClosureOpt, "EndClosureOpt");
      this.structuresExtender.SetAttributeTypeName(this.f_EndClosureOpt, "Boolean");
      this.f_EndClosureOpt.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_EndClosureOpt, "Checked");
      this.f_EndClosureOpt.Checked = true;
      this.f_EndClosureOpt.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_EndClosureOpt, true);
      this.f_EndClosureOpt.Location = new System.Drawing.Point(9, 31);
      this.f_EndClosureOpt.Name = "f_EndClosureOpt";
      this.f_EndClosureOpt.Size = new System.Drawing.Size(15, 14);
      this.f_EndClosureOpt.TabIndex = 10;
      this.f_EndClosureOpt.UseVisualStyleBackColor = true;
      // 
      // cb_TypeSwitchEnd
      // 
      this.structuresExtender.SetAttributeName(this.cb_TypeSwitchEnd, "TypeSwitchEnd");
      this.structuresExtender.SetAttributeTypeName(this.cb_TypeSwitchEnd, "Integer");
      this.structuresExtender.SetBindPropertyName(this.cb_TypeSwitchEnd, "SelectedIndex");
      this.cb_TypeSwitchEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cb_TypeSwitchEnd.FormattingEnabled = true;
      this.cb_TypeSwitchEnd.Location = new System.Drawing.Point(359, 28);
      this.cb_TypeSwitchEnd.Name = "cb_TypeSwitchEnd";
      this.cb_TypeSwitchEnd.Size = new System.Drawing.Size(121, 21);
      this.cb_TypeSwitchEnd.TabIndex = 8;
      // 
      // f_TypeSwitchEnd
      // 
      this.structuresExtender.SetAttributeName(this.f_TypeSwitchEnd, "TypeSwitchEnd");
      this.structuresExtender.SetAttributeTypeName(this.f_TypeSwitchEnd, "Boolean");
      this.f_TypeSwitchEnd.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_TypeSwitchEnd, "Checked");
      this.f_TypeSwitchEnd.Checked = true;
      this.f_TypeSwitchEnd.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_TypeSwitchEnd, true);
      this.f_TypeSwitchEnd.Location = new System.Drawing.Point(338, 31);
      this.f_TypeSwitchEnd.Name = "f_TypeSwitchEnd";
      this.f_TypeSwitchEnd.Size = new System.Drawing.Size(15, 14);
      this.f_TypeSwitchEnd.TabIndex = 7;
      this.f_TypeSwitchEnd.UseVisualStyleBackColor = true;
      // 
      // gb_EndAttributes
      // 
      this.gb_EndAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.gb_EndAttributes, null);
      this.structuresExtender.SetAttributeTypeName(this.gb_EndAttributes, null);
      this.structuresExtender.SetBindPropertyName(this.gb_EndAttributes, null);
      this.gb_EndAttributes.Controls.Add(this.tableLayoutPanel3);
      this.gb_EndAttributes.Location = new System.Drawing.Point(325, 59);
      this.gb_EndAttributes.Name = "gb_EndAttributes";
      this.gb_EndAttributes.Size = new System.Drawing.Size(262, 187);
      this.gb_EndAttributes.TabIndex = 9;
      this.gb_EndAttributes.TabStop = false;
      this.gb_EndAttributes.Text = "albl_Attributes";
      // 
      // tableLayoutPanel3
      // 
      this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tableLayoutPanel3, null);
      this.structuresExtender.SetAttributeTypeName(this.tableLayoutPanel3, null);
      this.structuresExtender.SetBindPropertyName(this.tableLayoutPanel3, null);
      this.tableLayoutPanel3.ColumnCount = 4;
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
      this.tableLayoutPanel3.Controls.Add(this.f_ProfileEnd, 0, 0);
      this.tableLayoutPanel3.Controls.Add(this.f_ShapeEnd, 0, 1);
      this.tableLayoutPanel3.Controls.Add(this.f_MaterialEnd, 0, 3);
      this.tableLayoutPanel3.Controls.Add(this.f_NameEnd, 0, 4);
      this.tableLayoutPanel3.Controls.Add(this.tb_ShapeEnd, 1, 1);
      this.tableLayoutPanel3.Controls.Add(this.tb_MaterialEnd, 1, 3);
      this.tableLayoutPanel3.Controls.Add(this.tb_NameEnd, 1, 4);
      this.tableLayoutPanel3.Controls.Add(this.profileCatalog2, 2, 0);
      this.tableLayoutPanel3.Controls.Add(this.shapeCatalog2, 2, 1);
      this.tableLayoutPanel3.Controls.Add(this.materialCatalog2, 2, 3);
      this.tableLayoutPanel3.Controls.Add(this.f_PartClassEnd, 0, 5);
      this.tableLayoutPanel3.Controls.Add(this.tb_PartClassEnd, 1, 5);
      this.tableLayoutPanel3.Controls.Add(this.tb_ProfileEnd, 1, 0);
      this.tableLayoutPanel3.Location = new System.Drawing.Point(11, 22);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      this.tableLayoutPanel3.RowCount = 7;
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel3.Size = new System.Drawing.Size(245, 159);
      this.tableLayoutPanel3.TabIndex = 1;
      // 
      // f_ProfileEnd
      // 
      this.structuresExtender.SetAttributeName(this.f_ProfileEnd, "ProfileEnd");
      this.structuresExtender.SetAttributeTypeName(this.f_ProfileEnd, "Boolean");
      this.f_ProfileEnd.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_ProfileEnd, "Checked");
      this.f_ProfileEnd.Checked = true;
      this.f_ProfileEnd.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_ProfileEnd, true);
      this.f_ProfileEnd.Location = new System.Drawing.Point(3, 3);
      this.f_ProfileEnd.Name = "f_ProfileEnd";
      this.f_ProfileEnd.Size = new System.Drawing.Size(77, 17);
      this.f_ProfileEnd.TabIndex = 0;
      this.f_ProfileEnd.Text = "albl_Profile";
      this.f_ProfileEnd.UseVisualStyleBackColor = true;
      // 
      // f_ShapeEnd
      // 
      this.structuresExtender.SetAttributeName(this.f_ShapeEnd, "ShapeEnd");
      this.structuresExtender.SetAttributeTypeName(this.f_ShapeEnd, "Boolean");
      this.f_ShapeEnd.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_ShapeEnd, "Checked");
      this.f_ShapeEnd.Checked = true;
      this.f_ShapeEnd.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_ShapeEnd, true);
      this.f_ShapeEnd.Location = new System.Drawing.Point(3, 28);
      this.f_ShapeEnd.Name = "f_ShapeEnd";
      this.f_ShapeEnd.Size = new System.Drawing.Size(79, 17);
      this.f_ShapeEnd.TabIndex = 1;
      this.f_ShapeEnd.Text = "albl_Shape";
      this.f_ShapeEnd.UseVisualStyleBackColor = true;
      // 
      // f_MaterialEnd
      // 
      this.structuresExtender.SetAttributeName(this.f_MaterialEnd, "MaterialEnd");
      this.structuresExtender.SetAttributeTypeName(this.f_MaterialEnd, "Boolean");
      this.f_MaterialEnd.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_MaterialEnd, "Checked");
      this.f_MaterialEnd.Checked = true;
      this.f_MaterialEnd.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_MaterialEnd, true);
      this.f_MaterialEnd.Location = new System.Drawing.Point(3, 78);
      this.f_MaterialEnd.Name = "f_MaterialEnd";
      this.f_MaterialEnd.Size = new System.Drawing.Size(85, 17);
      this.f_MaterialEnd.TabIndex = 2;
      this.f_MaterialEnd.Text = "albl_Material";
      this.f_MaterialEnd.UseVisualStyleBackColor = true;
      // 
      // f_NameEnd
      // 
      this.structuresExtender.SetAttributeName(this.f_NameEnd, "NameEnd");
      this.structuresExtender.SetAttributeTypeName(this.f_NameEnd, "Boolean");
      this.f_NameEnd.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_NameEnd, "Checked");
      this.f_NameEnd.Checked = true;
      this.f_NameEnd.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_NameEnd, true);
      this.f_NameEnd.Location = new System.Drawing.Point(3, 103);
      this.f_NameEnd.Name = "f_NameEnd";
      this.f_NameEnd.Size = new System.Drawing.Size(76, 17);
      this.f_NameEnd.TabIndex = 3;
      this.f_NameEnd.Text = "albl_Name";
      this.f_NameEnd.UseVisualStyleBackColor = true;
      // 
      // tb_ShapeEnd
      // 
      this.tb_ShapeEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tb_ShapeEnd, "ShapeEnd");
      this.structuresExtender.SetAttributeTypeName(this.tb_ShapeEnd, "String");
      this.structuresExtender.SetBindPropertyName(this.tb_ShapeEnd, "Text");
      this.tb_ShapeEnd.Location = new System.Drawing.Point(133, 28);
      this.tb_ShapeEnd.Name = "tb_ShapeEnd";
      this.tb_ShapeEnd.Size = new System.Drawing.Size(44, 20);
      this.tb_ShapeEnd.TabIndex = 13;
      // 
      // tb_MaterialEnd
      // 
      this.tb_MaterialEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tb_MaterialEnd, "MaterialEnd");
      this.structuresExtender.SetAttributeTypeName(this.tb_MaterialEnd, "String");
      this.structuresExtender.SetBindPropertyName(this.tb_MaterialEnd, "Text");
      this.tb_MaterialEnd.Location = new System.Drawing.Point(133, 78);
      this.tb_MaterialEnd.Name = "tb_MaterialEnd";
      this.tb_MaterialEnd.Size = new System.Drawing.Size(44, 20);
      this.tb_MaterialEnd.TabIndex = 14;
      // 
      // tb_NameEnd
      // 
      this.tb_NameEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tb_NameEnd, "NameEnd");
      this.structuresExtender.SetAttributeTypeName(this.tb_NameEnd, "String");
      this.structuresExtender.SetBindPropertyName(this.tb_NameEnd, "Text");
      this.tb_NameEnd.Location = new System.Drawing.Point(133, 103);
      this.tb_NameEnd.Name = "tb_NameEnd";
      this.tb_NameEnd.Size = new System.Drawing.Size(44, 20);
      this.tb_NameEnd.TabIndex = 15;
      // 
      // profileCatalog2
      // 
      this.structuresExtender.SetAttributeName(this.profileCatalog2, null);
      this.structuresExtender.SetAttributeTypeName(this.profileCatalog2, null);
      this.profileCatalog2.BackColor = System.Drawing.Color.Transparent;
      this.structuresExtender.SetBindPropertyName(this.profileCatalog2, null);
      this.profileCatalog2.Location = new System.Drawing.Point(183, 3);
      this.profileCatalog2.Name = "profileCatalog2";
      this.profileCatalog2.SelectedProfile = "";
      this.profileCatalog2.Size = new System.Drawing.Size(54, 19);
      this.profileCatalog2.TabIndex = 29;
      this.profileCatalog2.SelectClicked += new System.EventHandler(this.profileCatalog2_SelectClicked);
      this.profileCatalog2.SelectionDone += new System.EventHandler(this.profileCatalog2_SelectionDone);
      // 
      // shapeCatalog2
      // 
      this.structuresExtender.SetAttributeName(this.shapeCatalog2, null);
      this.structuresExtender.SetAttributeTypeName(this.shapeCatalog2, null);
      this.shapeCatalog2.BackColor = System.Drawing.Color.Transparent;
      this.structuresExtender.SetBindPropertyName(this.shapeCatalog2, null);
      this.shapeCatalog2.Location = new System.Drawing.Point(183, 28);
      this.shapeCatalog2.Name = "shapeCatalog2";
      this.shapeCatalog2.SelectedShape = "";
      this.shapeCatalog2.Size = new System.Drawing.Size(54, 19);
      this.shapeCatalog2.TabIndex = 30;
      this.shapeCatalog2.SelectClicked += new System.EventHandler(this.shapeCatalog2_SelectClicked);
      this.shapeCatalog2.SelectionDone += new System.EventHandler(this.shapeCatalog2_SelectionDone);
      // 
      // materialCatalog2
      // 
      this.structuresExtender.SetAttributeName(this.materialCatalog2, null);
      this.structuresExtender.SetAttributeTypeName(this.materialCatalog2, null);
      this.materialCatalog2.BackColor = System.Drawing.Color.Transparent;
      this.structuresExtender.SetBindPropertyName(this.materialCatalog2, null);
      this.materialCatalog2.Location = new System.Drawing.Point(183, 78);
      this.materialCatalog2.Name = "materialCatalog2";
      this.materialCatalog2.SelectedMaterial = "";
      this.materialCatalog2.Size = new System.Drawing.Size(54, 19);
      this.materialCatalog2.TabIndex = 31;
      this.materialCatalog2.SelectClicked += new System.EventHandler(this.materialCatalog2_SelectClicked);
      this.materialCatalog2.SelectionDone += new System.EventHandler(this.materialCatalog2_SelectionDone);
      // 
      // f_PartClassEnd
      // 
      this.structuresExtender.SetAttributeName(this.f_PartClassEnd, "PartClassEnd");
      this.structuresExtender.SetAttributeTypeName(this.f_PartClassEnd, "Boolean");
      this.f_PartClassEnd.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_PartClassEnd, "Checked");
      this.f_PartClassEnd.Checked = true;
      this.f_PartClassEnd.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_PartClassEnd, true);
      this.f_PartClassEnd.Location = new System.Drawing.Point(3, 128);
      this.f_PartClassEnd.Name = "f_PartClassEnd";
      this.f_PartClassEnd.Size = new System.Drawing.Size(73, 17);
      this.f_PartClassEnd.TabIndex = 8;
      this.f_PartClassEnd.Text = "albl_Class";
      this.f_PartClassEnd.UseVisualStyleBackColor = true;
      // 
      // tb_PartClassEnd
      // 
      this.tb_PartClassEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tb_PartClassEnd, "PartClassEnd");
      this.structuresExtender.SetAttributeTypeName(this.tb_PartClassEnd, "Integer");
      this.structuresExtender.SetBindPropertyName(this.tb_PartClassEnd, "Text");
      this.tb_PartClassEnd.Location = new System.Drawing.Point(133, 128);
      this.tb_PartClassEnd.Name = "tb_PartClassEnd";
      this.tb_PartClassEnd.Size = new System.Drawing.Size(44, 20);
      this.tb_PartClassEnd.TabIndex = 19;
      this.tb_PartClassEnd.WordWrap = false;
      // 
      // tb_ProfileEnd
      // 
      this.tb_ProfileEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.structuresExtender.SetAttributeName(this.tb_ProfileEnd, "ProfileEnd");
      this.structuresExtender.SetAttributeTypeName(this.tb_ProfileEnd, "String");
      this.structuresExtender.SetBindPropertyName(this.tb_ProfileEnd, "Text");
      this.tb_ProfileEnd.Location = new System.Drawing.Point(133, 3);
      this.tb_ProfileEnd.Name = "tb_ProfileEnd";
      this.tb_ProfileEnd.Size = new System.Drawing.Size(44, 20);
      this.tb_ProfileEnd.TabIndex = 12;
      // 
      // tabPage5
      // 
      this.structuresExtender.SetAttributeName(this.tabPage5, null);
      this.structuresExtender.SetAttributeTypeName(this.tabPage5, null);
      this.structuresExtender.SetBindPropertyName(this.tabPage5, null);
      this.tabPage5.Controls.Add(this.f_AtDepth);
      this.tabPage5.Controls.Add(this.f_Rotation);
      this.tabPage5.Controls.Add(this.f_OnPlane);
      this.tabPage5.Controls.Add(this.cb_AtDepth);
      this.tabPage5.Controls.Add(this.cb_Rotation);
      this.tabPage5.Controls.Add(this.cb_onPlane);
      this.tabPage5.Controls.Add(this.tb_AtDepth);
      this.tabPage5.Controls.Add(this.tb_Rotation);
      this.tabPage5.Controls.Add(this.tb_OnPlaneValue);
      this.tabPage5.Location = new System.Drawing.Point(4, 22);
      this.tabPage5.Name = "tabPage5";
      this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage5.Size = new System.Drawing.Size(592, 276);
      this.tabPage5.TabIndex = 4;
      this.tabPage5.Text = "albl_Position";
      this.tabPage5.UseVisualStyleBackColor = true;
      // 
      // f_AtDepth
      // 
      this.structuresExtender.SetAttributeName(this.f_AtDepth, "AtDepth");
      this.structuresExtender.SetAttributeTypeName(this.f_AtDepth, "Boolean");
      this.f_AtDepth.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_AtDepth, "Checked");
      this.f_AtDepth.Checked = true;
      this.f_AtDepth.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_AtDepth, true);
      this.f_AtDepth.Location = new System.Drawing.Point(19, 86);
      this.f_AtDepth.Name = "f_AtDepth";
      this.f_AtDepth.Size = new System.Drawing.Size(93, 17);
      this.f_AtDepth.TabIndex = 33;
      this.f_AtDepth.Text = "albl_At_Depth";
      this.f_AtDepth.UseVisualStyleBackColor = true;
      // 
      // f_Rotation
      // 
      this.structuresExtender.SetAttributeName(this.f_Rotation, "Rotation");
      this.structuresExtender.SetAttributeTypeName(this.f_Rotation, "Boolean");
      this.f_Rotation.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_Rotation, "Checked");
      this.f_Rotation.Checked = true;
      this.f_Rotation.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_Rotation, true);
      this.f_Rotation.Location = new System.Drawing.Point(19, 61);
      this.f_Rotation.Name = "f_Rotation";
      this.f_Rotation.Size = new System.Drawing.Size(88, 17);
      this.f_Rotation.TabIndex = 32;
      this.f_Rotation.Text = "albl_Rotation";
      this.f_Rotation.UseVisualStyleBackColor = true;
      // 
      // f_OnPlane
      // 
      this.structuresExtender.SetAttributeName(this.f_OnPlane, "OnPlane");
      this.structuresExtender.SetAttributeTypeName(this.f_OnPlane, "Boolean");
      this.f_OnPlane.AutoSize = true;
      this.structuresExtender.SetBindPropertyName(this.f_OnPlane, "Checked");
      this.f_OnPlane.Checked = true;
      this.f_OnPlane.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter(this.f_OnPlane, true);
      this.f_OnPlane.Location = new System.Drawing.Point(19, 36);
      this.f_OnPlane.Name = "f_OnPlane";
      this.f_OnPlane.Size = new System.Drawing.Size(95, 17);
      this.f_OnPlane.TabIndex = 31;
      this.f_OnPlane.Text = "albl_On_Plane";
      this.f_OnPlane.UseVisualStyleBackColor = true;
      // 
      // cb_AtDepth
      // 
      this.structuresExtender.SetAttributeName(this.cb_AtDepth, "AtDepth");
      this.structuresExtender.SetAttributeTypeName(this.cb_AtDepth, "Integer");
      this.structuresExtender.SetBindPropertyName(this.cb_AtDepth, "SelectedIndex");
      this.cb_AtDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cb_AtDepth.FormattingEnabled = true;
      this.cb_AtDepth.Items.AddRange(new object[] {
            "Middle",
            "Front",
            "Behind"});
      this.cb_AtDepth.Location = new System.Drawing.Point(171, 84);
      this.cb_AtDepth.Name = "cb_AtDepth";
      this.cb_AtDepth.Size = new System.Drawing.Size(88, 21);
      this.cb_AtDepth.TabIndex = 30;
      // 
      // cb_Rotation
      // 
      this.structuresExtender.SetAttributeName(this.cb_Rotation, "Rotation");
      this.structuresExtender.SetAttributeTypeName(this.cb_Rotation, "Integer");
      this.structuresExtender.SetBindPropertyName(this.cb_Rotation, "SelectedIndex");
      this.cb_Rotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cb_Rotation.FormattingEnabled = true;
      this.cb_Rotation.Items.AddRange(new object[] {
            "Front",
            "Top",
            "Back",
            "Below"});
      this.cb_Rotation.Location = new System.Drawing.Point(171, 58);
      this.cb_Rotation.Name = "cb_Rotation";
      this.cb_Rotation.Size = new System.Drawing.Size(88, 21);
      this.cb_Rotation.TabIndex = 29;
      // 
      // cb_onPlane
      // 
      this.structuresExtender.SetAttributeName(this.cb_onPlane, "OnPlane");
      this.structuresExtender.SetAttributeTypeName(this.cb_onPlane, "Integer");
      this.structuresExtender.SetBindPropertyName(this.cb_onPlane, "SelectedIndex");
      this.cb_onPlane.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cb_onPlane.FormattingEnabled = true;
      this.cb_onPlane.Items.AddRange(new object[] {
            "Middle",
            "Left",
            "Right"});
      this.cb_onPlane.Location = new System.Drawing.Point(171, 32);
      this.cb_onPlane.Name = "cb_onPlane";
      this.cb_onPlane.Size = new System.Drawing.Size(88, 21);
      this.cb_onPlane.TabIndex = 28;
      // 
      // tb_AtDepth
      // 
      this.structuresExtender.SetAttributeName(this.tb_AtDepth, "AtDepthValue");
      this.structuresExtender.SetAttributeTypeName(this.tb_AtDepth, "Distance");
      this.structuresExtender.SetBindPropertyName(this.tb_AtDepth, "Text");
      this.tb_AtDepth.Location = new System.Drawing.Point(265, 84);
      this.tb_AtDepth.Name = "tb_AtDepth";
      this.tb_AtDepth.Size = new System.Drawing.Size(167, 20);
      this.tb_AtDepth.TabIndex = 27;
      // 
      // tb_Rotation
      // 
      this.structuresExtender.SetAttributeName(this.tb_Rotation, "RotationValue");
      this.structuresExtender.SetAttributeTypeName(this.tb_Rotation, "Double");
      this.structuresExtender.SetBindPropertyName(this.tb_Rotation, "Text");
      this.tb_Rotation.Location = new System.Drawing.Point(265, 58);
      this.tb_Rotation.Name = "tb_Rotation";
      this.tb_Rotation.Size = new System.Drawing.Size(167, 20);
      this.tb_Rotation.TabIndex = 26;
      // 
      // tb_OnPlaneValue
      // 
      this.structuresExtender.SetAttributeName(this.tb_OnPlaneValue, "OnPlaneValue");
      this.structuresExtender.SetAttributeTypeName(this.tb_OnPlaneValue, "Distance");
      this.structuresExtender.SetBindPropertyName(this.tb_OnPlaneValue, "Text");
      this.tb_OnPlaneValue.Location = new System.Drawing.Point(265, 32);
      this.tb_OnPlaneValue.Name = "tb_OnPlaneValue";
      this.tb_OnPlaneValue.Size = new System.Drawing.Size(167, 20);
      this.tb_OnPlaneValue.TabIndex = 25;
      // 
      // DiaMain
      // 
      this.structuresExtender.SetAttributeName(this, null);
      this.structuresExtender.SetAttributeTypeName(this, null);
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.structuresExtender.SetBindPropertyName(this, null);
      this.ClientSize = new System.Drawing.Size(612, 383);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.okApplyModifyGetOnOffCancel1);
      this.Controls.Add(this.saveLoad1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(628, 400);
      this.Name = "DiaMain";
      this.Text = "CMU Wall";
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage1.PerformLayout();
      this.tabPage2.ResumeLayout(false);
      this.tabPage2.PerformLayout();
      this.grp_Attributes.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.tabPage3.ResumeLayout(false);
      this.tabPage3.PerformLayout();
      this.gb_EndAttributes.ResumeLayout(false);
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      this.tabPage5.ResumeLayout(false);
      this.tabPage5.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private Tekla.Structures.Dialog.UIControls.SaveLoad saveLoad1;
    private Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel okApplyModifyGetOnOffCancel1;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.ComboBox cb_TypeSwitch;
    private System.Windows.Forms.CheckBox f_TypeSwitch;
    private System.Windows.Forms.GroupBox grp_Attributes;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.CheckBox f_Profile;
    private System.Windows.Forms.CheckBox f_Shape;
    private System.Windows.Forms.CheckBox f_Material;
    private System.Windows.Forms.CheckBox f_Name;
    private System.Windows.Forms.CheckBox f_DsnName;
    private System.Windows.Forms.CheckBox f_DsnGpMk;
    private System.Windows.Forms.CheckBox f_PartClass;
    private System.Windows.Forms.TextBox tb_Profile;
    private System.Windows.Forms.TextBox tb_Shape;
    private System.Windows.Forms.TextBox tb_Material;
    private System.Windows.Forms.TextBox tb_Name;
    private System.Windows.Forms.TextBox tb_DsnName;
    private System.Windows.Forms.TextBox tb_DsnGpMk;
    private System.Windows.Forms.TextBox tb_PartClass;
    private System.Windows.Forms.CheckBox f_Height;
    private System.Windows.Forms.TextBox tb_Height;
    private System.Windows.Forms.TextBox tbx_AltRowOffset;
    private System.Windows.Forms.CheckBox f_AltRowOffset;
    private System.Windows.Forms.CheckBox f_AltRowOption;
    private System.Windows.Forms.TextBox tb_GroutDim;
    private System.Windows.Forms.CheckBox f_GroutDim;
    private System.Windows.Forms.TextBox tb_WallHeight;
    private System.Windows.Forms.CheckBox f_WallHeight;
    private Tekla.Structures.Dialog.UIControls.ProfileCatalog profileCatalog1;
    private Tekla.Structures.Dialog.UIControls.ShapeCatalog shapeCatalog1;
    private Tekla.Structures.Dialog.UIControls.MaterialCatalog materialCatalog1;
    private System.Windows.Forms.ComboBox cb_TypeSwitchEnd;
    private System.Windows.Forms.CheckBox f_TypeSwitchEnd;
    private System.Windows.Forms.GroupBox gb_EndAttributes;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.CheckBox f_ProfileEnd;
    private System.Windows.Forms.CheckBox f_ShapeEnd;
    private System.Windows.Forms.CheckBox f_MaterialEnd;
    private System.Windows.Forms.CheckBox f_PartClassEnd;
    private System.Windows.Forms.TextBox tb_ProfileEnd;
    private System.Windows.Forms.TextBox tb_ShapeEnd;
    private System.Windows.Forms.TextBox tb_MaterialEnd;
    private System.Windows.Forms.TextBox tb_NameEnd;
    private System.Windows.Forms.TextBox tb_PartClassEnd;
    private Tekla.Structures.Dialog.UIControls.ProfileCatalog profileCatalog2;
    private Tekla.Structures.Dialog.UIControls.ShapeCatalog shapeCatalog2;
    private Tekla.Structures.Dialog.UIControls.MaterialCatalog materialCatalog2;
    private System.Windows.Forms.TabPage tabPage5;
    private System.Windows.Forms.CheckBox f_AtDepth;
    private System.Windows.Forms.CheckBox f_Rotation;
    private System.Windows.Forms.CheckBox f_OnPlane;
    private System.Windows.Forms.ComboBox cb_AtDepth;
    private System.Windows.Forms.ComboBox cb_Rotation;
    private System.Windows.Forms.ComboBox cb_onPlane;
    private System.Windows.Forms.TextBox tb_AtDepth;
    private System.Windows.Forms.TextBox tb_Rotation;
    private System.Windows.Forms.TextBox tb_OnPlaneValue;
    private System.Windows.Forms.CheckBox f_EndClosureOpt;
    private System.Windows.Forms.CheckBox f_NameEnd;
    private Tekla.Structures.Dialog.UIControls.ImageListComboBox ilcb_AltRowOption;
    private System.Windows.Forms.ImageList il_AltRowOption;
    private System.Windows.Forms.ImageList il_EndClosureOpt;
    private Tekla.Structures.Dialog.UIControls.ImageListComboBox ilcb_EndClosureOpt;
  }
}
