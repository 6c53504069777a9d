/*
 * Sets up a Tekla Structures plugin dialog. Each value box is bound by attribute name through
 * structuresExtender and paired with an f_ checkbox of the same name. OnLoad localizes the form,
 * fills the type combo and wires the button bar. It then loads stored values with Get, and only
 * after that sets which rows are visible, so the visible rows match the loaded type. The OK,
 * Apply, Modify, Get, On/Off and Cancel buttons call the base form's methods. The catalog buttons
 * copy their picks back into the paired text boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;

namespace CMUTools.CMU.View
{
  public class DiaMain : PluginFormBase
  {
    private IContainer components;
    private OkApplyModifyGetOnOffCancel okApplyModifyGetOnOffCancel1;
    private ComboBox cb_TypeSwitch;
    private CheckBox f_TypeSwitch;
    private GroupBox grp_Attributes;
    private TableLayoutPanel tableLayoutPanel1;
    private CheckBox f_Profile;
    private CheckBox f_Shape;
    private CheckBox f_Material;
    private CheckBox f_Name;
    private CheckBox f_DsnName;
    private CheckBox f_DsnGpMk;
    private CheckBox f_PartClass;
    private TextBox tb_Profile;
    private TextBox tb_Shape;
    private TextBox tb_Material;
    private TextBox tb_Name;
    private TextBox tb_DsnName;
    private TextBox tb_DsnGpMk;
    private TextBox tb_PartClass;
    private ProfileCatalog profileCatalog1;
    private ShapeCatalog shapeCatalog1;
    private MaterialCatalog materialCatalog1;
    private CheckBox f_Height;
    private TextBox tb_Height;
    private SaveLoad saveLoad1;

    public DiaMain()
    {
      this.InitializeComponent();
      // KeyPreview lets the form see F1 before the focused child control handles it.
      this.KeyPreview = true;
      this.KeyDown += new KeyEventHandler(this.KeyDownDelegate);
    }

    protected override void OnLoad(EventArgs e)
    {
      CMUTools.Tools.TxLocalization.Initialize("CMUTools");
      CMUTools.Tools.TxLocalization.LocalizeForm(this);
      this.GetComboboxLists();
      this.SetEvents();
      this.InitializeHelpLink();
      // Get must come after GetComboboxLists so the loaded SelectedIndex has items to point at.
      this.Get();
      // Runs after Get so the visible rows follow the stored type rather than the default index 0.
      this.SetToggleSwitches();
      base.OnLoad(e);
    }

    private void KeyDownDelegate(object sender, KeyEventArgs e)
    {
      // Any key other than F1 is ignored.
      if (e.KeyCode != Keys.F1)
        return;
      HelpViewer.DisplayHelpTopic("ext_cmu");
    }

    private void GetComboboxLists()
    {
      cb_TypeSwitch.Items.AddRange(CMUTools.Common.EnumHelper.GetEnumList(typeof (CMUTools.Common.TypeSwitch)));
      // Starts on the first enum entry until Get loads a stored value.
      cb_TypeSwitch.SelectedIndex = 0;
    }

    private void InitializeHelpLink()
    {
      saveLoad1.HelpFileType = SaveLoad.HelpFileTypeEnum.General;
      saveLoad1.HelpUrl = string.Empty;
      // Replaces the empty keyword that InitializeComponent assigns.
      saveLoad1.HelpKeyword = "ext_cmu_tools";
      saveLoad1.KeyDown += new KeyEventHandler(this.KeyDownDelegate);
    }

    private void SetEvents()
    {
      okApplyModifyGetOnOffCancel1.OkClicked += new EventHandler(this.OkClicked);
      okApplyModifyGetOnOffCancel1.ApplyClicked += new EventHandler(this.ApplyClicked);
      okApplyModifyGetOnOffCancel1.ModifyClicked += new EventHandler(this.ModifyClicked);
      okApplyModifyGetOnOffCancel1.GetClicked += new EventHandler(this.GetClicked);
      okApplyModifyGetOnOffCancel1.OnOffClicked += new EventHandler(this.OnOffClicked);
      okApplyModifyGetOnOffCancel1.CancelClicked += new EventHandler(this.CancelClicked);
      cb_TypeSwitch.SelectedIndexChanged += new EventHandler(this.TypeSwitchComboboxOnSelectedIndexChanged);
    }

    private void TypeSwitchComboboxOnSelectedIndexChanged(object sender, EventArgs e)
    {
      this.SetToggleSwitches();
    }

    /// <summary>
    /// Index 0 shows the profile row, its catalog and the height row, and hides the shape row.
    /// Index 1 does the reverse. Any other index returns and leaves visibility unchanged.
    /// </summary>
    private void SetToggleSwitches()
    {
      if (cb_TypeSwitch.SelectedIndex == 0)
      {
        f_Profile.Visible = true;
        tb_Profile.Visible = true;
        profileCatalog1.Visible = true;
        f_Height.Visible = true;
        tb_Height.Visible = true;
        f_Shape.Visible = false;
        tb_Shape.Visible = false;
        shapeCatalog1.Visible = false;
      }
      else
      {
        if (cb_TypeSwitch.SelectedIndex != 1)
          return;
        f_Profile.Visible = false;
        tb_Profile.Visible = false;
        profileCatalog1.Visible = false;
        f_Height.Visible = false;
        tb_Height.Visible = false;
        f_Shape.Visible = true;
        tb_Shape.Visible = true;
        shapeCatalog1.Visible = true;
      }
    }

    private void OkClicked(object sender, EventArgs e)
    {
      this.Apply();
      // Apply runs before Close, so the values are used while the form is still open.
      this.Close();
    }

    private void ApplyClicked(object sender, EventArgs e)
    {
      this.Apply();
    }

    private void ModifyClicked(object sender, EventArgs e)
    {
      this.Modify();
    }

    private void GetClicked(object sender, EventArgs e)
    {
      this.Get();
    }

    private void OnOffClicked(object sender, EventArgs e)
    {
      this.ToggleSelection();
    }

    private void CancelClicked(object sender, EventArgs e)
    {
      this.Close();
    }

    private void profileCatalog1_SelectClicked(object sender, EventArgs e)
    {
      // Seeds the catalog with the current text so the picker opens on it.
      profileCatalog1.SelectedProfile = tb_Profile.Text;
    }

    private void profileCatalog1_SelectionDone(object sender, EventArgs e)
    {
      // Writes the pick back through the base form's SetAttributeValue rather than setting Text
      // directly.
      this.SetAttributeValue(tb_Profile, profileCatalog1.SelectedProfile);
    }

    private void shapeCatalog1_SelectClicked(object sender, EventArgs e)
    {
      shapeCatalog1.SelectedShape = tb_Shape.Text;
    }

    private void shapeCatalog1_SelectionDone(object sender, EventArgs e)
    {
      this.SetAttributeValue(tb_Shape, shapeCatalog1.SelectedShape);
    }

    private void materialCatalog1_SelectClicked(object sender, EventArgs e)
    {
      materialCatalog1.SelectedMaterial = tb_Material.Text;
    }

    private void materialCatalog1_SelectionDone(object sender, EventArgs e)
    {
      this.SetAttributeValue(tb_Material, materialCatalog1.SelectedMaterial);
    }

    protected override void Dispose(bool disposing)
    {
      // components can be null because InitializeComponent never assigns it.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// For every control, structuresExtender is given an attribute name, a type name and a bound
    /// property. The f_ checkboxes are also marked as filters and start checked. tb_PartClass is
    /// typed Integer and tb_Height Distance, though both bind Text. Labels prefixed albl_ are left
    /// for LocalizeForm. Minimum and maximum size are equal, which fixes the window at 725 by 370.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (DiaMain));
      this.cb_TypeSwitch = new System.Windows.Forms.ComboBox();
      this.f_TypeSwitch = new System.Windows.Forms.CheckBox();
      this.okApplyModifyGetOnOffCancel1 = new Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel();
      this.grp_Attributes = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.f_Profile = new System.Windows.Forms.CheckBox();
      this.f_Shape = new System.Windows.Forms.CheckBox();
      this.f_Material = new System.Windows.Forms.CheckBox();
      this.f_Name = new System.Windows.Forms.CheckBox();
      this.f_DsnName = new System.Windows.Forms.CheckBox();
      this.f_DsnGpMk = new System.Windows.Forms.CheckBox();
      this.f_PartClass = new System.Windows.Forms.CheckBox();
      this.tb_Profile = new System.Windows.Forms.TextBox();
      this.tb_Shape = new System.Windows.Forms.TextBox();
      this.tb_Material = new System.Windows.Forms.TextBox();
      this.tb_Name = new System.Windows.Forms.TextBox();
      this.tb_DsnName = new System.Windows.Forms.TextBox();
      this.tb_DsnGpMk = new System.Windows.Forms.TextBox();
      this.tb_PartClass = new System.Windows.Forms.TextBox();
      this.profileCatalog1 = new Tekla.Structures.Dialog.UIControls.ProfileCatalog();
      this.shapeCatalog1 = new Tekla.Structures.Dialog.UIControls.ShapeCatalog();
      this.materialCatalog1 = new Tekla.Structures.Dialog.UIControls.MaterialCatalog();
      this.f_Height = new System.Windows.Forms.CheckBox();
      this.tb_Height = new System.Windows.Forms.TextBox();
      this.saveLoad1 = new Tekla.Structures.Dialog.UIControls.SaveLoad();
      this.grp_Attributes.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.cb_TypeSwitch, "TypeSwitch");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.cb_TypeSwitch, "Integer");
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.cb_TypeSwitch, "SelectedIndex");
      this.cb_TypeSwitch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cb_TypeSwitch.FormattingEnabled = true;
      this.cb_TypeSwitch.Location = new System.Drawing.Point(38, 49);
      this.cb_TypeSwitch.Name = "cb_TypeSwitch";
      this.cb_TypeSwitch.Size = new System.Drawing.Size(121, 21);
      this.cb_TypeSwitch.TabIndex = 2;
      this.cb_TypeSwitch.SelectedIndexChanged += new System.EventHandler(this.TypeSwitchComboboxOnSelectedIndexChanged);
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.f_TypeSwitch, "TypeSwitch");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.f_TypeSwitch, "Boolean");
      this.f_TypeSwitch.AutoSize = true;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.f_TypeSwitch, "Checked");
      this.f_TypeSwitch.Checked = true;
      this.f_TypeSwitch.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter((System.Windows.Forms.Control) this.f_TypeSwitch, true);
      this.f_TypeSwitch.Location = new System.Drawing.Point(17, 52);
      this.f_TypeSwitch.Name = "f_TypeSwitch";
      this.f_TypeSwitch.Size = new System.Drawing.Size(15, 14);
      this.f_TypeSwitch.TabIndex = 1;
      this.f_TypeSwitch.UseVisualStyleBackColor = true;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.okApplyModifyGetOnOffCancel1, (string) null);
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.okApplyModifyGetOnOffCancel1, (string) null);
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.okApplyModifyGetOnOffCancel1, (string) null);
      this.okApplyModifyGetOnOffCancel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.okApplyModifyGetOnOffCancel1.Location = new System.Drawing.Point(0, 303);
      this.okApplyModifyGetOnOffCancel1.Name = "okApplyModifyGetOnOffCancel1";
      this.okApplyModifyGetOnOffCancel1.Size = new System.Drawing.Size(709, 29);
      this.okApplyModifyGetOnOffCancel1.TabIndex = 2;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.grp_Attributes, (string) null);
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.grp_Attributes, (string) null);
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.grp_Attributes, (string) null);
      this.grp_Attributes.Controls.Add((System.Windows.Forms.Control) this.tableLayoutPanel1);
      this.grp_Attributes.Location = new System.Drawing.Point(12, 86);
      this.grp_Attributes.Name = "grp_Attributes";
      this.grp_Attributes.Size = new System.Drawing.Size(690, 212);
      this.grp_Attributes.TabIndex = 3;
      this.grp_Attributes.TabStop = false;
      this.grp_Attributes.Text = "albl_Attributes";
      this.tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.tableLayoutPanel1, (string) null);
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.tableLayoutPanel1, (string) null);
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.tableLayoutPanel1, (string) null);
      this.tableLayoutPanel1.ColumnCount = 7;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130f));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240f));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60f));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15f));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130f));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90f));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.f_Profile, 0, 0);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.f_Shape, 0, 1);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.f_Material, 0, 3);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.f_Name, 0, 4);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.f_DsnName, 0, 5);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.f_DsnGpMk, 0, 6);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.f_PartClass, 4, 3);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.tb_Profile, 1, 0);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.tb_Shape, 1, 1);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.tb_Material, 1, 3);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.tb_Name, 1, 4);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.tb_DsnName, 1, 5);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.tb_DsnGpMk, 1, 6);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.tb_PartClass, 5, 3);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.profileCatalog1, 2, 0);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.shapeCatalog1, 2, 1);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.materialCatalog1, 2, 3);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.f_Height, 4, 0);
      this.tableLayoutPanel1.Controls.Add((System.Windows.Forms.Control) this.tb_Height, 5, 0);
      this.tableLayoutPanel1.Location = new System.Drawing.Point(11, 22);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 8;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(673, 184);
      this.tableLayoutPanel1.TabIndex = 1;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.f_Profile, "Profile");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.f_Profile, "Boolean");
      this.f_Profile.AutoSize = true;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.f_Profile, "Checked");
      this.f_Profile.Checked = true;
      this.f_Profile.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter((System.Windows.Forms.Control) this.f_Profile, true);
      this.f_Profile.Location = new System.Drawing.Point(3, 3);
      this.f_Profile.Name = "f_Profile";
      this.f_Profile.Size = new System.Drawing.Size(77, 17);
      this.f_Profile.TabIndex = 0;
      this.f_Profile.Text = "albl_Profile";
      this.f_Profile.UseVisualStyleBackColor = true;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.f_Shape, "Shape");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.f_Shape, "Boolean");
      this.f_Shape.AutoSize = true;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.f_Shape, "Checked");
      this.f_Shape.Checked = true;
      this.f_Shape.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter((System.Windows.Forms.Control) this.f_Shape, true);
      this.f_Shape.Location = new System.Drawing.Point(3, 28);
      this.f_Shape.Name = "f_Shape";
      this.f_Shape.Size = new System.Drawing.Size(79, 17);
      this.f_Shape.TabIndex = 1;
      this.f_Shape.Text = "albl_Shape";
      this.f_Shape.UseVisualStyleBackColor = true;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.f_Material, "Material");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.f_Material, "Boolean");
      this.f_Material.AutoSize = true;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.f_Material, "Checked");
      this.f_Material.Checked = true;
      this.f_Material.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter((System.Windows.Forms.Control) this.f_Material, true);
      this.f_Material.Location = new System.Drawing.Point(3, 78);
      this.f_Material.Name = "f_Material";
      this.f_Material.Size = new System.Drawing.Size(85, 17);
      this.f_Material.TabIndex = 2;
      this.f_Material.Text = "albl_Material";
      this.f_Material.UseVisualStyleBackColor = true;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.f_Name, "Name");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.f_Name, "Boolean");
      this.f_Name.AutoSize = true;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.f_Name, "Checked");
      this.f_Name.Checked = true;
      this.f_Name.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter((System.Windows.Forms.Control) this.f_Name, true);
      this.f_Name.Location = new System.Drawing.Point(3, 103);
      this.f_Name.Name = "f_Name";
      this.f_Name.Size = new System.Drawing.Size(76, 17);
      this.f_Name.TabIndex = 3;
      this.f_Name.Text = "albl_Name";
      this.f_Name.UseVisualStyleBackColor = true;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.f_DsnName, "DsnName");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.f_DsnName, "Boolean");
      this.f_DsnName.AutoSize = true;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.f_DsnName, "Checked");
      this.f_DsnName.Checked = true;
      this.f_DsnName.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter((System.Windows.Forms.Control) this.f_DsnName, true);
      this.f_DsnName.Location = new System.Drawing.Point(3, 128);
      this.f_DsnName.Name = "f_DsnName";
      this.f_DsnName.Size = new System.Drawing.Size(115, 17);
      this.f_DsnName.TabIndex = 4;
      this.f_DsnName.Text = "albl_Design_Name";
      this.f_DsnName.UseVisualStyleBackColor = true;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.f_DsnGpMk, "DsnGpMk");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.f_DsnGpMk, "Boolean");
      this.f_DsnGpMk.AutoSize = true;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.f_DsnGpMk, "Checked");
      this.f_DsnGpMk.Checked = true;
      this.f_DsnGpMk.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter((System.Windows.Forms.Control) this.f_DsnGpMk, true);
      this.f_DsnGpMk.Location = new System.Drawing.Point(3, 153);
      this.f_DsnGpMk.Name = "f_DsnGpMk";
      this.f_DsnGpMk.Size = new System.Drawing.Size(124, 17);
      this.f_DsnGpMk.TabIndex = 5;
      this.f_DsnGpMk.Text = "albl_Design_Group_Mark";
      this.f_DsnGpMk.UseVisualStyleBackColor = true;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.f_PartClass, "PartClass");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.f_PartClass, "Boolean");
      this.f_PartClass.AutoSize = true;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.f_PartClass, "Checked");
      this.f_PartClass.Checked = true;
      this.f_PartClass.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter((System.Windows.Forms.Control) this.f_PartClass, true);
      this.f_PartClass.Location = new System.Drawing.Point(448, 78);
      this.f_PartClass.Name = "f_PartClass";
      this.f_PartClass.Size = new System.Drawing.Size(73, 17);
      this.f_PartClass.TabIndex = 8;
      this.f_PartClass.Text = "albl_Class";
      this.f_PartClass.UseVisualStyleBackColor = true;
      this.tb_Profile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.tb_Profile, "Profile");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.tb_Profile, "String");
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.tb_Profile, "Text");
      this.tb_Profile.Location = new System.Drawing.Point(133, 3);
      this.tb_Profile.Name = "tb_Profile";
      this.tb_Profile.Size = new System.Drawing.Size(234, 20);
      this.tb_Profile.TabIndex = 12;
      this.tb_Shape.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.tb_Shape, "Shape");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.tb_Shape, "String");
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.tb_Shape, "Text");
      this.tb_Shape.Location = new System.Drawing.Point(133, 28);
      this.tb_Shape.Name = "tb_Shape";
      this.tb_Shape.Size = new System.Drawing.Size(234, 20);
      this.tb_Shape.TabIndex = 13;
      this.tb_Material.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.tb_Material, "Material");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.tb_Material, "String");
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.tb_Material, "Text");
      this.tb_Material.Location = new System.Drawing.Point(133, 78);
      this.tb_Material.Name = "tb_Material";
      this.tb_Material.Size = new System.Drawing.Size(234, 20);
      this.tb_Material.TabIndex = 14;
      this.tb_Name.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.tb_Name, "Name");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.tb_Name, "String");
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.tb_Name, "Text");
      this.tb_Name.Location = new System.Drawing.Point(133, 103);
      this.tb_Name.Name = "tb_Name";
      this.tb_Name.Size = new System.Drawing.Size(234, 20);
      this.tb_Name.TabIndex = 15;
      this.tb_DsnName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.tb_DsnName, "DsnName");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.tb_DsnName, "String");
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.tb_DsnName, "Text");
      this.tb_DsnName.Location = new System.Drawing.Point(133, 128);
      this.tb_DsnName.Name = "tb_DsnName";
      this.tb_DsnName.Size = new System.Drawing.Size(234, 20);
      this.tb_DsnName.TabIndex = 16;
      this.tb_DsnGpMk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.tb_DsnGpMk, "DsnGpMk");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.tb_DsnGpMk, "String");
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.tb_DsnGpMk, "Text");
      this.tb_DsnGpMk.Location = new System.Drawing.Point(133, 153);
      this.tb_DsnGpMk.Name = "tb_DsnGpMk";
      this.tb_DsnGpMk.Size = new System.Drawing.Size(234, 20);
      this.tb_DsnGpMk.TabIndex = 17;
      this.tb_PartClass.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.tb_PartClass, "PartClass");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.tb_PartClass, "Integer");
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.tb_PartClass, "Text");
      this.tb_PartClass.Location = new System.Drawing.Point(578, 78);
      this.tb_PartClass.Name = "tb_PartClass";
      this.tb_PartClass.Size = new System.Drawing.Size(84, 20);
      this.tb_PartClass.TabIndex = 19;
      this.tb_PartClass.WordWrap = false;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.profileCatalog1, (string) null);
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.profileCatalog1, (string) null);
      this.profileCatalog1.BackColor = System.Drawing.Color.Transparent;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.profileCatalog1, (string) null);
      this.profileCatalog1.Location = new System.Drawing.Point(373, 3);
      this.profileCatalog1.Name = "profileCatalog1";
      this.profileCatalog1.SelectedProfile = "";
      this.profileCatalog1.Size = new System.Drawing.Size(54, 19);
      this.profileCatalog1.TabIndex = 24;
      this.profileCatalog1.SelectClicked += new System.EventHandler(this.profileCatalog1_SelectClicked);
      this.profileCatalog1.SelectionDone += new System.EventHandler(this.profileCatalog1_SelectionDone);
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.shapeCatalog1, (string) null);
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.shapeCatalog1, (string) null);
      this.shapeCatalog1.BackColor = System.Drawing.Color.Transparent;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.shapeCatalog1, (string) null);
      this.shapeCatalog1.Location = new System.Drawing.Point(373, 28);
      this.shapeCatalog1.Name = "shapeCatalog1";
      this.shapeCatalog1.SelectedShape = "";
      this.shapeCatalog1.Size = new System.Drawing.Size(54, 19);
      this.shapeCatalog1.TabIndex = 25;
      this.shapeCatalog1.SelectClicked += new System.EventHandler(this.shapeCatalog1_SelectClicked);
      this.shapeCatalog1.SelectionDone += new System.EventHandler(this.shapeCatalog1_SelectionDone);
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.materialCatalog1, (string) null);
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.materialCatalog1, (string) null);
      this.materialCatalog1.BackColor = System.Drawing.Color.Transparent;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.materialCatalog1, (string) null);
      this.materialCatalog1.Location = new System.Drawing.Point(373, 78);
      this.materialCatalog1.Name = "materialCatalog1";
      this.materialCatalog1.SelectedMaterial = "";
      this.materialCatalog1.Size = new System.Drawing.Size(54, 19);
      this.materialCatalog1.TabIndex = 26;
      this.materialCatalog1.SelectClicked += new System.EventHandler(this.materialCatalog1_SelectClicked);
      this.materialCatalog1.SelectionDone += new System.EventHandler(this.materialCatalog1_SelectionDone);
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.f_Height, "Height");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.f_Height, "Boolean");
      this.f_Height.AutoSize = true;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.f_Height, "Checked");
      this.f_Height.Checked = true;
      this.f_Height.CheckState = System.Windows.Forms.CheckState.Checked;
      this.structuresExtender.SetIsFilter((System.Windows.Forms.Control) this.f_Height, true);
      this.f_Height.Location = new System.Drawing.Point(448, 3);
      this.f_Height.Name = "f_Height";
      this.f_Height.Size = new System.Drawing.Size(79, 17);
      this.f_Height.TabIndex = 27;
      this.f_Height.Text = "albl_Height";
      this.f_Height.UseVisualStyleBackColor = true;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.tb_Height, "Height");
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.tb_Height, "Distance");
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.tb_Height, "Text");
      this.tb_Height.Location = new System.Drawing.Point(578, 3);
      this.tb_Height.Name = "tb_Height";
      this.tb_Height.Size = new System.Drawing.Size(84, 20);
      this.tb_Height.TabIndex = 28;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this.saveLoad1, (string) null);
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this.saveLoad1, (string) null);
      this.saveLoad1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this.saveLoad1, (string) null);
      this.saveLoad1.Dock = System.Windows.Forms.DockStyle.Top;
      this.saveLoad1.HelpFileType = Tekla.Structures.Dialog.UIControls.SaveLoad.HelpFileTypeEnum.General;
      this.saveLoad1.HelpKeyword = "";
      this.saveLoad1.HelpUrl = "";
      this.saveLoad1.Location = new System.Drawing.Point(0, 0);
      this.saveLoad1.Name = "saveLoad1";
      this.saveLoad1.SaveAsText = "";
      this.saveLoad1.Size = new System.Drawing.Size(709, 43);
      this.saveLoad1.TabIndex = 6;
      this.saveLoad1.UserDefinedHelpFilePath = (string) null;
      this.structuresExtender.SetAttributeName((System.Windows.Forms.Control) this, (string) null);
      this.structuresExtender.SetAttributeTypeName((System.Windows.Forms.Control) this, (string) null);
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.structuresExtender.SetBindPropertyName((System.Windows.Forms.Control) this, (string) null);
      this.ClientSize = new System.Drawing.Size(709, 332);
      this.Controls.Add((System.Windows.Forms.Control) this.saveLoad1);
      this.Controls.Add((System.Windows.Forms.Control) this.cb_TypeSwitch);
      this.Controls.Add((System.Windows.Forms.Control) this.f_TypeSwitch);
      this.Controls.Add((System.Windows.Forms.Control) this.grp_Attributes);
      this.Controls.Add((System.Windows.Forms.Control) this.okApplyModifyGetOnOffCancel1);
      this.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
      this.MaximumSize = new System.Drawing.Size(725, 370);
      this.MinimumSize = new System.Drawing.Size(725, 370);
      this.Name = "DiaMain";
      this.Text = "albl_Concrete_Masonry_Unit";
      this.grp_Attributes.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
