namespace OffshoreRingPlateConn
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Tekla.Structures.Catalogs;
    using Tekla.Structures.Datatype;
    using Tekla.Structures.Dialog;
    using Tekla.Structures.Dialog.UIControls;
    using Tekla.Structures.Model;
    using Tekla.Structures.Plugins;

    public partial class OffshoreRingPlate : PluginFormBase
    {
        /// <summary>
        /// Override the default disposable resources <see cref="ContainerControl.Dispose(bool)"/>
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OffshoreRingPlate));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.saveLoad1 = new Tekla.Structures.Dialog.UIControls.SaveLoad();
            this.okApplyModifyGetOnOffCancel1 = new Tekla.Structures.Dialog.UIControls.OkApplyModifyGetOnOffCancel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.Picture = new System.Windows.Forms.TabPage();
            this.labelNote = new System.Windows.Forms.Label();
            this.imageListAlignmentBot = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.checkBoxOffsetBot = new System.Windows.Forms.CheckBox();
            this.checkBoxAlignmentBot = new System.Windows.Forms.CheckBox();
            this.textBoxOffsetBot = new System.Windows.Forms.TextBox();
            this.labelAngle = new System.Windows.Forms.Label();
            this.labelEt = new System.Windows.Forms.Label();
            this.labelEx = new System.Windows.Forms.Label();
            this.labelEy = new System.Windows.Forms.Label();
            this.labelGap = new System.Windows.Forms.Label();
            this.labelEr = new System.Windows.Forms.Label();
            this.labelRadius = new System.Windows.Forms.Label();
            this.imageListAlignmentTop = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.labelBeam2 = new System.Windows.Forms.Label();
            this.labelBeam1 = new System.Windows.Forms.Label();
            this.textBoxDimER = new System.Windows.Forms.TextBox();
            this.checkBoxDimER = new System.Windows.Forms.CheckBox();
            this.textBoxDimEY = new System.Windows.Forms.TextBox();
            this.checkBoxDimEY = new System.Windows.Forms.CheckBox();
            this.textBoxDimEX = new System.Windows.Forms.TextBox();
            this.checkBoxDimEX = new System.Windows.Forms.CheckBox();
            this.textBoxDimET = new System.Windows.Forms.TextBox();
            this.checkBoxDimET = new System.Windows.Forms.CheckBox();
            this.labelCut = new System.Windows.Forms.Label();
            this.textBoxAngleA = new System.Windows.Forms.TextBox();
            this.checkBoxAngleA = new System.Windows.Forms.CheckBox();
            this.checkBoxSplitPlate = new System.Windows.Forms.CheckBox();
            this.labelSplit = new System.Windows.Forms.Label();
            this.comboBoxSplitPlate = new System.Windows.Forms.ComboBox();
            this.checkBoxOffsetTop = new System.Windows.Forms.CheckBox();
            this.checkBoxAlignment = new System.Windows.Forms.CheckBox();
            this.checkBoxGap = new System.Windows.Forms.CheckBox();
            this.checkBoxCut = new System.Windows.Forms.CheckBox();
            this.radiusCheckBox = new System.Windows.Forms.CheckBox();
            this.labelOffset = new System.Windows.Forms.Label();
            this.labelPlatePosition = new System.Windows.Forms.Label();
            this.textBoxOffsetTop = new System.Windows.Forms.TextBox();
            this.textBoxGap = new System.Windows.Forms.TextBox();
            this.comboBoxCut = new System.Windows.Forms.ComboBox();
            this.radiusTextBox = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Parts = new System.Windows.Forms.TabPage();
            this.checkBoxPartsToMake = new System.Windows.Forms.CheckBox();
            this.labelPartsToMake = new System.Windows.Forms.Label();
            this.comboBoxPartsToMake = new System.Windows.Forms.ComboBox();
            this.labelGroupNo = new System.Windows.Forms.Label();
            this.textBoxGroupNo = new System.Windows.Forms.TextBox();
            this.labelClass22 = new System.Windows.Forms.Label();
            this.labelClass2 = new System.Windows.Forms.Label();
            this.textBoxClass2 = new System.Windows.Forms.TextBox();
            this.checkBoxClass2 = new System.Windows.Forms.CheckBox();
            this.textBoxPlateThickness = new System.Windows.Forms.TextBox();
            this.labelT = new System.Windows.Forms.Label();
            this.checkBoxPlateThickness = new System.Windows.Forms.CheckBox();
            this.label1Plate = new System.Windows.Forms.Label();
            this.labelClass = new System.Windows.Forms.Label();
            this.textBoxClass = new System.Windows.Forms.TextBox();
            this.checkBoxClass = new System.Windows.Forms.CheckBox();
            this.labelFinish = new System.Windows.Forms.Label();
            this.textBoxFinish = new System.Windows.Forms.TextBox();
            this.checkBoxFinish = new System.Windows.Forms.CheckBox();
            this.textBoxAssemblyStartNo = new System.Windows.Forms.TextBox();
            this.checkBoxAssemblyStartNo = new System.Windows.Forms.CheckBox();
            this.textBoxAssemblyPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxAssemblyPrefix = new System.Windows.Forms.CheckBox();
            this.labelAssembly = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelMaterial = new System.Windows.Forms.Label();
            this.labelStartNo = new System.Windows.Forms.Label();
            this.labelPrefix = new System.Windows.Forms.Label();
            this.textBoxPlateName = new System.Windows.Forms.TextBox();
            this.checkBoxPlateName = new System.Windows.Forms.CheckBox();
            this.materialCatalog = new Tekla.Structures.Dialog.UIControls.MaterialCatalog();
            this.textBoxMaterial = new System.Windows.Forms.TextBox();
            this.checkBoxMaterial = new System.Windows.Forms.CheckBox();
            this.textBoxPlateStartNo = new System.Windows.Forms.TextBox();
            this.checkBoxPlateStartNo = new System.Windows.Forms.CheckBox();
            this.textBoxFirstPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxFirstPrefix = new System.Windows.Forms.CheckBox();
            this.Beams = new System.Windows.Forms.TabPage();
            this.insertRowButton = new System.Windows.Forms.Button();
            this.labelFl2 = new System.Windows.Forms.Label();
            this.labelFl1 = new System.Windows.Forms.Label();
            this.labelF3 = new System.Windows.Forms.Label();
            this.labelF2 = new System.Windows.Forms.Label();
            this.labelF1 = new System.Windows.Forms.Label();
            this.labelGridNote = new System.Windows.Forms.Label();
            this.labelBeamParams = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.labelFilletShape = new System.Windows.Forms.Label();
            this.labelRalt = new System.Windows.Forms.Label();
            this.labelL = new System.Windows.Forms.Label();
            this.labelE = new System.Windows.Forms.Label();
            this.labelExtT = new System.Windows.Forms.Label();
            this.labelFr = new System.Windows.Forms.Label();
            this.labelFl3 = new System.Windows.Forms.Label();
            this.deleteRowButton = new System.Windows.Forms.Button();
            this.addNewRowButton = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Beam = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.L = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.E = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.T = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Shape = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Ralt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.eventLog1 = new System.Diagnostics.EventLog();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tabControl1.SuspendLayout();
            this.Picture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.Parts.SuspendLayout();
            this.Beams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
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
            this.saveLoad1.Margin = new System.Windows.Forms.Padding(4);
            this.saveLoad1.Name = "saveLoad1";
            this.saveLoad1.SaveAsText = "";
            this.saveLoad1.Size = new System.Drawing.Size(698, 43);
            this.saveLoad1.TabIndex = 4;
            this.saveLoad1.UserDefinedHelpFilePath = null;
            this.saveLoad1.AttributesLoaded += new System.EventHandler(this.OnAttributesLoaded);
            this.saveLoad1.AttributesSaveClicked += new System.EventHandler(this.SaveLoad1AttributesSaveClicked);
            this.saveLoad1.Load += new System.EventHandler(this.SaveLoad1Load);
            // 
            // okApplyModifyGetOnOffCancel1
            // 
            this.structuresExtender.SetAttributeName(this.okApplyModifyGetOnOffCancel1, null);
            this.structuresExtender.SetAttributeTypeName(this.okApplyModifyGetOnOffCancel1, null);
            this.structuresExtender.SetBindPropertyName(this.okApplyModifyGetOnOffCancel1, null);
            this.okApplyModifyGetOnOffCancel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.okApplyModifyGetOnOffCancel1.Location = new System.Drawing.Point(0, 392);
            this.okApplyModifyGetOnOffCancel1.Margin = new System.Windows.Forms.Padding(4);
            this.okApplyModifyGetOnOffCancel1.Name = "okApplyModifyGetOnOffCancel1";
            this.okApplyModifyGetOnOffCancel1.Size = new System.Drawing.Size(698, 29);
            this.okApplyModifyGetOnOffCancel1.TabIndex = 8;
            this.okApplyModifyGetOnOffCancel1.OkClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelOkClicked);
            this.okApplyModifyGetOnOffCancel1.ApplyClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelApplyClicked);
            this.okApplyModifyGetOnOffCancel1.ModifyClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelModifyClicked);
            this.okApplyModifyGetOnOffCancel1.GetClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelGetClicked);
            this.okApplyModifyGetOnOffCancel1.OnOffClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancel_OnOffClicked);
            this.okApplyModifyGetOnOffCancel1.CancelClicked += new System.EventHandler(this.OkApplyModifyGetOnOffCancelCancelClicked);
            // 
            // tabControl1
            // 
            this.structuresExtender.SetAttributeName(this.tabControl1, null);
            this.structuresExtender.SetAttributeTypeName(this.tabControl1, null);
            this.structuresExtender.SetBindPropertyName(this.tabControl1, null);
            this.tabControl1.Controls.Add(this.Picture);
            this.tabControl1.Controls.Add(this.Parts);
            this.tabControl1.Controls.Add(this.Beams);
            this.tabControl1.Location = new System.Drawing.Point(12, 52);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(678, 334);
            this.tabControl1.TabIndex = 9;
            // 
            // Picture
            // 
            this.structuresExtender.SetAttributeName(this.Picture, null);
            this.structuresExtender.SetAttributeTypeName(this.Picture, null);
            this.structuresExtender.SetBindPropertyName(this.Picture, null);
            this.Picture.Controls.Add(this.labelNote);
            this.Picture.Controls.Add(this.imageListAlignmentBot);
            this.Picture.Controls.Add(this.checkBoxOffsetBot);
            this.Picture.Controls.Add(this.checkBoxAlignmentBot);
            this.Picture.Controls.Add(this.textBoxOffsetBot);
            this.Picture.Controls.Add(this.labelAngle);
            this.Picture.Controls.Add(this.labelEt);
            this.Picture.Controls.Add(this.labelEx);
            this.Picture.Controls.Add(this.labelEy);
            this.Picture.Controls.Add(this.labelGap);
            this.Picture.Controls.Add(this.labelEr);
            this.Picture.Controls.Add(this.labelRadius);
            this.Picture.Controls.Add(this.imageListAlignmentTop);
            this.Picture.Controls.Add(this.labelBeam2);
            this.Picture.Controls.Add(this.labelBeam1);
            this.Picture.Controls.Add(this.textBoxDimER);
            this.Picture.Controls.Add(this.checkBoxDimER);
            this.Picture.Controls.Add(this.textBoxDimEY);
            this.Picture.Controls.Add(this.checkBoxDimEY);
            this.Picture.Controls.Add(this.textBoxDimEX);
            this.Picture.Controls.Add(this.checkBoxDimEX);
            this.Picture.Controls.Add(this.textBoxDimET);
            this.Picture.Controls.Add(this.checkBoxDimET);
            this.Picture.Controls.Add(this.labelCut);
            this.Picture.Controls.Add(this.textBoxAngleA);
            this.Picture.Controls.Add(this.checkBoxAngleA);
            this.Picture.Controls.Add(this.checkBoxSplitPlate);
            this.Picture.Controls.Add(this.labelSplit);
            this.Picture.Controls.Add(this.comboBoxSplitPlate);
            this.Picture.Controls.Add(this.checkBoxOffsetTop);
            this.Picture.Controls.Add(this.checkBoxAlignment);
            this.Picture.Controls.Add(this.checkBoxGap);
            this.Picture.Controls.Add(this.checkBoxCut);
            this.Picture.Controls.Add(this.radiusCheckBox);
            this.Picture.Controls.Add(this.labelOffset);
            this.Picture.Controls.Add(this.labelPlatePosition);
            this.Picture.Controls.Add(this.textBoxOffsetTop);
            this.Picture.Controls.Add(this.textBoxGap);
            this.Picture.Controls.Add(this.comboBoxCut);
            this.Picture.Controls.Add(this.radiusTextBox);
            this.Picture.Controls.Add(this.pictureBox1);
            this.Picture.Location = new System.Drawing.Point(4, 22);
            this.Picture.Name = "Picture";
            this.Picture.Padding = new System.Windows.Forms.Padding(3);
            this.Picture.Size = new System.Drawing.Size(670, 308);
            this.Picture.TabIndex = 0;
            this.Picture.Text = "albl_Picture";
            this.Picture.UseVisualStyleBackColor = true;
            // 
            // labelNote
            // 
            this.structuresExtender.SetAttributeName(this.labelNote, null);
            this.structuresExtender.SetAttributeTypeName(this.labelNote, null);
            this.labelNote.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelNote, null);
            this.labelNote.Location = new System.Drawing.Point(398, 278);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(257, 13);
            this.labelNote.TabIndex = 229;
            this.labelNote.Text = "albl_Note_Bottom_plate_with_beam_secondary_only";
            // 
            // imageListAlignmentBot
            // 
            this.structuresExtender.SetAttributeName(this.imageListAlignmentBot, "AlignmentBot");
            this.structuresExtender.SetAttributeTypeName(this.imageListAlignmentBot, "Integer");
            this.imageListAlignmentBot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.imageListAlignmentBot.BackColor = System.Drawing.Color.Transparent;
            this.imageListAlignmentBot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.structuresExtender.SetBindPropertyName(this.imageListAlignmentBot, "SelectedIndex");
            this.imageListAlignmentBot.DefaultValue = "";
            this.imageListAlignmentBot.HoverColor = System.Drawing.Color.DodgerBlue;
            this.imageListAlignmentBot.ImageList = this.imageList2;
            this.imageListAlignmentBot.Location = new System.Drawing.Point(422, 218);
            this.imageListAlignmentBot.Margin = new System.Windows.Forms.Padding(0);
            this.imageListAlignmentBot.MaximumSize = new System.Drawing.Size(5000, 5000);
            this.imageListAlignmentBot.MinimumSize = new System.Drawing.Size(136, 54);
            this.imageListAlignmentBot.Name = "imageListAlignmentBot";
            this.imageListAlignmentBot.SelectedIndex = 0;
            this.imageListAlignmentBot.SelectedItem = ((object)(resources.GetObject("imageListAlignmentBot.SelectedItem")));
            this.imageListAlignmentBot.Size = new System.Drawing.Size(136, 54);
            this.imageListAlignmentBot.TabIndex = 12;
            this.imageListAlignmentBot.ToolTipText = "";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "AlignTopBot.bmp");
            this.imageList2.Images.SetKeyName(1, "AlignCentreBot.bmp");
            this.imageList2.Images.SetKeyName(2, "AlignBotBot.bmp");
            this.imageList2.Images.SetKeyName(3, "AlignNoneBot.bmp");
            // 
            // checkBoxOffsetBot
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxOffsetBot, "VerticalOffsetBot");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxOffsetBot, null);
            this.checkBoxOffsetBot.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxOffsetBot, null);
            this.structuresExtender.SetIsFilter(this.checkBoxOffsetBot, true);
            this.checkBoxOffsetBot.Location = new System.Drawing.Point(567, 255);
            this.checkBoxOffsetBot.Name = "checkBoxOffsetBot";
            this.checkBoxOffsetBot.Size = new System.Drawing.Size(15, 14);
            this.checkBoxOffsetBot.TabIndex = 228;
            this.checkBoxOffsetBot.TabStop = false;
            this.checkBoxOffsetBot.UseVisualStyleBackColor = true;
            // 
            // checkBoxAlignmentBot
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxAlignmentBot, "AlignmentBot");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxAlignmentBot, null);
            this.checkBoxAlignmentBot.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxAlignmentBot, null);
            this.structuresExtender.SetIsFilter(this.checkBoxAlignmentBot, true);
            this.checkBoxAlignmentBot.Location = new System.Drawing.Point(401, 221);
            this.checkBoxAlignmentBot.Name = "checkBoxAlignmentBot";
            this.checkBoxAlignmentBot.Size = new System.Drawing.Size(15, 14);
            this.checkBoxAlignmentBot.TabIndex = 227;
            this.checkBoxAlignmentBot.TabStop = false;
            this.checkBoxAlignmentBot.UseVisualStyleBackColor = true;
            // 
            // textBoxOffsetBot
            // 
            this.structuresExtender.SetAttributeName(this.textBoxOffsetBot, "VerticalOffsetBot");
            this.structuresExtender.SetAttributeTypeName(this.textBoxOffsetBot, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxOffsetBot, null);
            this.textBoxOffsetBot.Location = new System.Drawing.Point(588, 252);
            this.textBoxOffsetBot.Name = "textBoxOffsetBot";
            this.textBoxOffsetBot.Size = new System.Drawing.Size(38, 20);
            this.textBoxOffsetBot.TabIndex = 13;
            // 
            // labelAngle
            // 
            this.structuresExtender.SetAttributeName(this.labelAngle, null);
            this.structuresExtender.SetAttributeTypeName(this.labelAngle, null);
            this.labelAngle.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelAngle, null);
            this.labelAngle.Location = new System.Drawing.Point(318, 166);
            this.labelAngle.Name = "labelAngle";
            this.labelAngle.Size = new System.Drawing.Size(69, 13);
            this.labelAngle.TabIndex = 222;
            this.labelAngle.Text = "albl_Angle_A";
            // 
            // labelEt
            // 
            this.structuresExtender.SetAttributeName(this.labelEt, null);
            this.structuresExtender.SetAttributeTypeName(this.labelEt, null);
            this.labelEt.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelEt, null);
            this.labelEt.Location = new System.Drawing.Point(585, 93);
            this.labelEt.Name = "labelEt";
            this.labelEt.Size = new System.Drawing.Size(42, 13);
            this.labelEt.TabIndex = 221;
            this.labelEt.Text = "albl_eT";
            // 
            // labelEx
            // 
            this.structuresExtender.SetAttributeName(this.labelEx, null);
            this.structuresExtender.SetAttributeTypeName(this.labelEx, null);
            this.labelEx.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelEx, null);
            this.labelEx.Location = new System.Drawing.Point(419, 87);
            this.labelEx.Name = "labelEx";
            this.labelEx.Size = new System.Drawing.Size(42, 13);
            this.labelEx.TabIndex = 220;
            this.labelEx.Text = "albl_eX";
            // 
            // labelEy
            // 
            this.structuresExtender.SetAttributeName(this.labelEy, null);
            this.structuresExtender.SetAttributeTypeName(this.labelEy, null);
            this.labelEy.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelEy, null);
            this.labelEy.Location = new System.Drawing.Point(585, 52);
            this.labelEy.Name = "labelEy";
            this.labelEy.Size = new System.Drawing.Size(42, 13);
            this.labelEy.TabIndex = 219;
            this.labelEy.Text = "albl_eY";
            // 
            // labelGap
            // 
            this.structuresExtender.SetAttributeName(this.labelGap, null);
            this.structuresExtender.SetAttributeTypeName(this.labelGap, null);
            this.labelGap.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelGap, null);
            this.labelGap.Location = new System.Drawing.Point(25, 66);
            this.labelGap.Name = "labelGap";
            this.labelGap.Size = new System.Drawing.Size(49, 13);
            this.labelGap.TabIndex = 218;
            this.labelGap.Text = "albl_Gap";
            // 
            // labelEr
            // 
            this.structuresExtender.SetAttributeName(this.labelEr, null);
            this.structuresExtender.SetAttributeTypeName(this.labelEr, null);
            this.labelEr.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelEr, null);
            this.labelEr.Location = new System.Drawing.Point(588, 8);
            this.labelEr.Name = "labelEr";
            this.labelEr.Size = new System.Drawing.Size(82, 13);
            this.labelEr.TabIndex = 217;
            this.labelEr.Text = "albl_Radius_eR";
            // 
            // labelRadius
            // 
            this.structuresExtender.SetAttributeName(this.labelRadius, null);
            this.structuresExtender.SetAttributeTypeName(this.labelRadius, null);
            this.labelRadius.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelRadius, null);
            this.labelRadius.Location = new System.Drawing.Point(27, 144);
            this.labelRadius.Name = "labelRadius";
            this.labelRadius.Size = new System.Drawing.Size(76, 13);
            this.labelRadius.TabIndex = 216;
            this.labelRadius.Text = "albl_Radius_R";
            // 
            // imageListAlignmentTop
            // 
            this.structuresExtender.SetAttributeName(this.imageListAlignmentTop, "Alignment");
            this.structuresExtender.SetAttributeTypeName(this.imageListAlignmentTop, "Integer");
            this.imageListAlignmentTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.imageListAlignmentTop.BackColor = System.Drawing.Color.Transparent;
            this.imageListAlignmentTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.structuresExtender.SetBindPropertyName(this.imageListAlignmentTop, "SelectedIndex");
            this.imageListAlignmentTop.DefaultValue = "";
            this.imageListAlignmentTop.HoverColor = System.Drawing.Color.DodgerBlue;
            this.imageListAlignmentTop.ImageList = this.imageList1;
            this.imageListAlignmentTop.Location = new System.Drawing.Point(422, 167);
            this.imageListAlignmentTop.Margin = new System.Windows.Forms.Padding(0);
            this.imageListAlignmentTop.MaximumSize = new System.Drawing.Size(5000, 5000);
            this.imageListAlignmentTop.MinimumSize = new System.Drawing.Size(136, 54);
            this.imageListAlignmentTop.Name = "imageListAlignmentTop";
            this.imageListAlignmentTop.SelectedIndex = -1;
            this.imageListAlignmentTop.SelectedItem = null;
            this.imageListAlignmentTop.Size = new System.Drawing.Size(136, 54);
            this.imageListAlignmentTop.TabIndex = 10;
            this.imageListAlignmentTop.ToolTipText = "";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "AlignTop.bmp");
            this.imageList1.Images.SetKeyName(1, "AlignCentre.bmp");
            this.imageList1.Images.SetKeyName(2, "AlignBot.bmp");
            this.imageList1.Images.SetKeyName(3, "AlignNone.bmp");
            // 
            // labelBeam2
            // 
            this.structuresExtender.SetAttributeName(this.labelBeam2, null);
            this.structuresExtender.SetAttributeTypeName(this.labelBeam2, null);
            this.labelBeam2.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelBeam2, null);
            this.labelBeam2.Location = new System.Drawing.Point(325, 23);
            this.labelBeam2.Name = "labelBeam2";
            this.labelBeam2.Size = new System.Drawing.Size(68, 13);
            this.labelBeam2.TabIndex = 215;
            this.labelBeam2.Text = "albl_Beam_2";
            // 
            // labelBeam1
            // 
            this.structuresExtender.SetAttributeName(this.labelBeam1, null);
            this.structuresExtender.SetAttributeTypeName(this.labelBeam1, null);
            this.labelBeam1.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelBeam1, null);
            this.labelBeam1.Location = new System.Drawing.Point(192, 278);
            this.labelBeam1.Name = "labelBeam1";
            this.labelBeam1.Size = new System.Drawing.Size(68, 13);
            this.labelBeam1.TabIndex = 214;
            this.labelBeam1.Text = "albl_Beam_1";
            // 
            // textBoxDimER
            // 
            this.structuresExtender.SetAttributeName(this.textBoxDimER, "DimEr");
            this.structuresExtender.SetAttributeTypeName(this.textBoxDimER, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxDimER, null);
            this.textBoxDimER.Location = new System.Drawing.Point(588, 26);
            this.textBoxDimER.Name = "textBoxDimER";
            this.textBoxDimER.Size = new System.Drawing.Size(46, 20);
            this.textBoxDimER.TabIndex = 7;
            // 
            // checkBoxDimER
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxDimER, "DimEr");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxDimER, null);
            this.checkBoxDimER.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxDimER, null);
            this.structuresExtender.SetIsFilter(this.checkBoxDimER, true);
            this.checkBoxDimER.Location = new System.Drawing.Point(567, 29);
            this.checkBoxDimER.Name = "checkBoxDimER";
            this.checkBoxDimER.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDimER.TabIndex = 213;
            this.checkBoxDimER.TabStop = false;
            this.checkBoxDimER.UseVisualStyleBackColor = true;
            // 
            // textBoxDimEY
            // 
            this.structuresExtender.SetAttributeName(this.textBoxDimEY, "DimEy");
            this.structuresExtender.SetAttributeTypeName(this.textBoxDimEY, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxDimEY, null);
            this.textBoxDimEY.Location = new System.Drawing.Point(588, 70);
            this.textBoxDimEY.Name = "textBoxDimEY";
            this.textBoxDimEY.Size = new System.Drawing.Size(46, 20);
            this.textBoxDimEY.TabIndex = 8;
            // 
            // checkBoxDimEY
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxDimEY, "DimEy");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxDimEY, null);
            this.checkBoxDimEY.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxDimEY, null);
            this.structuresExtender.SetIsFilter(this.checkBoxDimEY, true);
            this.checkBoxDimEY.Location = new System.Drawing.Point(567, 73);
            this.checkBoxDimEY.Name = "checkBoxDimEY";
            this.checkBoxDimEY.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDimEY.TabIndex = 209;
            this.checkBoxDimEY.TabStop = false;
            this.checkBoxDimEY.UseVisualStyleBackColor = true;
            // 
            // textBoxDimEX
            // 
            this.structuresExtender.SetAttributeName(this.textBoxDimEX, "DimEx");
            this.structuresExtender.SetAttributeTypeName(this.textBoxDimEX, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxDimEX, null);
            this.textBoxDimEX.Location = new System.Drawing.Point(422, 105);
            this.textBoxDimEX.Name = "textBoxDimEX";
            this.textBoxDimEX.Size = new System.Drawing.Size(46, 20);
            this.textBoxDimEX.TabIndex = 6;
            // 
            // checkBoxDimEX
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxDimEX, "DimEx");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxDimEX, null);
            this.checkBoxDimEX.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxDimEX, null);
            this.structuresExtender.SetIsFilter(this.checkBoxDimEX, true);
            this.checkBoxDimEX.Location = new System.Drawing.Point(401, 108);
            this.checkBoxDimEX.Name = "checkBoxDimEX";
            this.checkBoxDimEX.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDimEX.TabIndex = 205;
            this.checkBoxDimEX.TabStop = false;
            this.checkBoxDimEX.UseVisualStyleBackColor = true;
            // 
            // textBoxDimET
            // 
            this.structuresExtender.SetAttributeName(this.textBoxDimET, "DimEt");
            this.structuresExtender.SetAttributeTypeName(this.textBoxDimET, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxDimET, null);
            this.textBoxDimET.Location = new System.Drawing.Point(588, 110);
            this.textBoxDimET.Name = "textBoxDimET";
            this.textBoxDimET.Size = new System.Drawing.Size(46, 20);
            this.textBoxDimET.TabIndex = 9;
            // 
            // checkBoxDimET
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxDimET, "DimEt");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxDimET, null);
            this.checkBoxDimET.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxDimET, null);
            this.structuresExtender.SetIsFilter(this.checkBoxDimET, true);
            this.checkBoxDimET.Location = new System.Drawing.Point(567, 113);
            this.checkBoxDimET.Name = "checkBoxDimET";
            this.checkBoxDimET.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDimET.TabIndex = 201;
            this.checkBoxDimET.TabStop = false;
            this.checkBoxDimET.UseVisualStyleBackColor = true;
            // 
            // labelCut
            // 
            this.structuresExtender.SetAttributeName(this.labelCut, null);
            this.structuresExtender.SetAttributeTypeName(this.labelCut, null);
            this.labelCut.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelCut, null);
            this.labelCut.Location = new System.Drawing.Point(27, 21);
            this.labelCut.Name = "labelCut";
            this.labelCut.Size = new System.Drawing.Size(45, 13);
            this.labelCut.TabIndex = 187;
            this.labelCut.Text = "albl_Cut";
            // 
            // textBoxAngleA
            // 
            this.structuresExtender.SetAttributeName(this.textBoxAngleA, "AngleADegrees");
            this.structuresExtender.SetAttributeTypeName(this.textBoxAngleA, "Double");
            this.structuresExtender.SetBindPropertyName(this.textBoxAngleA, null);
            this.textBoxAngleA.Location = new System.Drawing.Point(321, 184);
            this.textBoxAngleA.Name = "textBoxAngleA";
            this.textBoxAngleA.Size = new System.Drawing.Size(46, 20);
            this.textBoxAngleA.TabIndex = 5;
            // 
            // checkBoxAngleA
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxAngleA, "AngleADegrees");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxAngleA, null);
            this.checkBoxAngleA.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxAngleA, null);
            this.structuresExtender.SetIsFilter(this.checkBoxAngleA, true);
            this.checkBoxAngleA.Location = new System.Drawing.Point(300, 187);
            this.checkBoxAngleA.Name = "checkBoxAngleA";
            this.checkBoxAngleA.Size = new System.Drawing.Size(15, 14);
            this.checkBoxAngleA.TabIndex = 186;
            this.checkBoxAngleA.TabStop = false;
            this.checkBoxAngleA.UseVisualStyleBackColor = true;
            // 
            // checkBoxSplitPlate
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxSplitPlate, "SplitPlate");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxSplitPlate, null);
            this.checkBoxSplitPlate.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxSplitPlate, null);
            this.structuresExtender.SetIsFilter(this.checkBoxSplitPlate, true);
            this.checkBoxSplitPlate.Location = new System.Drawing.Point(300, 144);
            this.checkBoxSplitPlate.Name = "checkBoxSplitPlate";
            this.checkBoxSplitPlate.Size = new System.Drawing.Size(15, 14);
            this.checkBoxSplitPlate.TabIndex = 184;
            this.checkBoxSplitPlate.TabStop = false;
            this.checkBoxSplitPlate.UseVisualStyleBackColor = true;
            // 
            // labelSplit
            // 
            this.structuresExtender.SetAttributeName(this.labelSplit, null);
            this.structuresExtender.SetAttributeTypeName(this.labelSplit, null);
            this.labelSplit.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelSplit, null);
            this.labelSplit.Location = new System.Drawing.Point(318, 123);
            this.labelSplit.Name = "labelSplit";
            this.labelSplit.Size = new System.Drawing.Size(78, 13);
            this.labelSplit.TabIndex = 183;
            this.labelSplit.Text = "albl_Split_plate";
            // 
            // comboBoxSplitPlate
            // 
            this.structuresExtender.SetAttributeName(this.comboBoxSplitPlate, "SplitPlate");
            this.structuresExtender.SetAttributeTypeName(this.comboBoxSplitPlate, "Integer");
            this.comboBoxSplitPlate.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxSplitPlate.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.structuresExtender.SetBindPropertyName(this.comboBoxSplitPlate, "SelectedIndex");
            this.comboBoxSplitPlate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSplitPlate.FormattingEnabled = true;
            this.comboBoxSplitPlate.Items.AddRange(new object[] {
            "albl_No",
            "albl_Yes"});
            this.comboBoxSplitPlate.Location = new System.Drawing.Point(321, 141);
            this.comboBoxSplitPlate.Name = "comboBoxSplitPlate";
            this.comboBoxSplitPlate.Size = new System.Drawing.Size(50, 21);
            this.comboBoxSplitPlate.TabIndex = 4;
            this.comboBoxSplitPlate.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSplitPlateSelectedIndexChanged);
            // 
            // checkBoxOffsetTop
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxOffsetTop, "VerticalOffset");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxOffsetTop, null);
            this.checkBoxOffsetTop.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxOffsetTop, null);
            this.structuresExtender.SetIsFilter(this.checkBoxOffsetTop, true);
            this.checkBoxOffsetTop.Location = new System.Drawing.Point(567, 170);
            this.checkBoxOffsetTop.Name = "checkBoxOffsetTop";
            this.checkBoxOffsetTop.Size = new System.Drawing.Size(15, 14);
            this.checkBoxOffsetTop.TabIndex = 14;
            this.checkBoxOffsetTop.TabStop = false;
            this.checkBoxOffsetTop.UseVisualStyleBackColor = true;
            // 
            // checkBoxAlignment
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxAlignment, "Alignment");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxAlignment, null);
            this.checkBoxAlignment.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxAlignment, null);
            this.structuresExtender.SetIsFilter(this.checkBoxAlignment, true);
            this.checkBoxAlignment.Location = new System.Drawing.Point(401, 170);
            this.checkBoxAlignment.Name = "checkBoxAlignment";
            this.checkBoxAlignment.Size = new System.Drawing.Size(15, 14);
            this.checkBoxAlignment.TabIndex = 13;
            this.checkBoxAlignment.TabStop = false;
            this.checkBoxAlignment.UseVisualStyleBackColor = true;
            // 
            // checkBoxGap
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxGap, "Gap");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxGap, null);
            this.checkBoxGap.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxGap, null);
            this.structuresExtender.SetIsFilter(this.checkBoxGap, true);
            this.checkBoxGap.Location = new System.Drawing.Point(7, 87);
            this.checkBoxGap.Name = "checkBoxGap";
            this.checkBoxGap.Size = new System.Drawing.Size(15, 14);
            this.checkBoxGap.TabIndex = 12;
            this.checkBoxGap.TabStop = false;
            this.checkBoxGap.UseVisualStyleBackColor = true;
            // 
            // checkBoxCut
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxCut, "CutAroundColumn");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxCut, null);
            this.checkBoxCut.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxCut, null);
            this.structuresExtender.SetIsFilter(this.checkBoxCut, true);
            this.checkBoxCut.Location = new System.Drawing.Point(7, 42);
            this.checkBoxCut.Name = "checkBoxCut";
            this.checkBoxCut.Size = new System.Drawing.Size(15, 14);
            this.checkBoxCut.TabIndex = 11;
            this.checkBoxCut.TabStop = false;
            this.checkBoxCut.UseVisualStyleBackColor = true;
            // 
            // radiusCheckBox
            // 
            this.structuresExtender.SetAttributeName(this.radiusCheckBox, "PlateRadius");
            this.structuresExtender.SetAttributeTypeName(this.radiusCheckBox, null);
            this.radiusCheckBox.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.radiusCheckBox, null);
            this.structuresExtender.SetIsFilter(this.radiusCheckBox, true);
            this.radiusCheckBox.Location = new System.Drawing.Point(9, 165);
            this.radiusCheckBox.Name = "radiusCheckBox";
            this.radiusCheckBox.Size = new System.Drawing.Size(15, 14);
            this.radiusCheckBox.TabIndex = 10;
            this.radiusCheckBox.TabStop = false;
            this.radiusCheckBox.UseVisualStyleBackColor = true;
            // 
            // labelOffset
            // 
            this.structuresExtender.SetAttributeName(this.labelOffset, null);
            this.structuresExtender.SetAttributeTypeName(this.labelOffset, null);
            this.labelOffset.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelOffset, null);
            this.labelOffset.Location = new System.Drawing.Point(585, 149);
            this.labelOffset.Name = "labelOffset";
            this.labelOffset.Size = new System.Drawing.Size(96, 13);
            this.labelOffset.TabIndex = 9;
            this.labelOffset.Text = "albl_Vertical_offset";
            // 
            // labelPlatePosition
            // 
            this.structuresExtender.SetAttributeName(this.labelPlatePosition, null);
            this.structuresExtender.SetAttributeTypeName(this.labelPlatePosition, null);
            this.labelPlatePosition.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelPlatePosition, null);
            this.labelPlatePosition.Location = new System.Drawing.Point(419, 149);
            this.labelPlatePosition.Name = "labelPlatePosition";
            this.labelPlatePosition.Size = new System.Drawing.Size(95, 13);
            this.labelPlatePosition.TabIndex = 8;
            this.labelPlatePosition.Text = "albl_Plate_position";
            // 
            // textBoxOffsetTop
            // 
            this.structuresExtender.SetAttributeName(this.textBoxOffsetTop, "VerticalOffset");
            this.structuresExtender.SetAttributeTypeName(this.textBoxOffsetTop, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxOffsetTop, null);
            this.textBoxOffsetTop.Location = new System.Drawing.Point(588, 167);
            this.textBoxOffsetTop.Name = "textBoxOffsetTop";
            this.textBoxOffsetTop.Size = new System.Drawing.Size(38, 20);
            this.textBoxOffsetTop.TabIndex = 11;
            // 
            // textBoxGap
            // 
            this.structuresExtender.SetAttributeName(this.textBoxGap, "Gap");
            this.structuresExtender.SetAttributeTypeName(this.textBoxGap, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxGap, null);
            this.textBoxGap.Location = new System.Drawing.Point(28, 84);
            this.textBoxGap.Name = "textBoxGap";
            this.textBoxGap.Size = new System.Drawing.Size(47, 20);
            this.textBoxGap.TabIndex = 2;
            // 
            // comboBoxCut
            // 
            this.structuresExtender.SetAttributeName(this.comboBoxCut, "CutAroundColumn");
            this.structuresExtender.SetAttributeTypeName(this.comboBoxCut, "Integer");
            this.comboBoxCut.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxCut.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.structuresExtender.SetBindPropertyName(this.comboBoxCut, "SelectedIndex");
            this.comboBoxCut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCut.FormattingEnabled = true;
            this.comboBoxCut.Items.AddRange(new object[] {
            "albl_No",
            "albl_Yes"});
            this.comboBoxCut.Location = new System.Drawing.Point(28, 39);
            this.comboBoxCut.Name = "comboBoxCut";
            this.comboBoxCut.Size = new System.Drawing.Size(47, 21);
            this.comboBoxCut.TabIndex = 1;
            this.comboBoxCut.SelectedIndexChanged += new System.EventHandler(this.ComboBoxCutSelectedIndexChanged);
            // 
            // radiusTextBox
            // 
            this.structuresExtender.SetAttributeName(this.radiusTextBox, "PlateRadius");
            this.structuresExtender.SetAttributeTypeName(this.radiusTextBox, "Distance");
            this.structuresExtender.SetBindPropertyName(this.radiusTextBox, null);
            this.radiusTextBox.Location = new System.Drawing.Point(30, 162);
            this.radiusTextBox.Name = "radiusTextBox";
            this.radiusTextBox.Size = new System.Drawing.Size(45, 20);
            this.radiusTextBox.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.structuresExtender.SetAttributeName(this.pictureBox1, null);
            this.structuresExtender.SetAttributeTypeName(this.pictureBox1, null);
            this.pictureBox1.BackgroundImage = global::OffshoreRingPlateConn.Properties.Resources.RingPlate;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.structuresExtender.SetBindPropertyName(this.pictureBox1, null);
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(670, 311);
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // Parts
            // 
            this.structuresExtender.SetAttributeName(this.Parts, null);
            this.structuresExtender.SetAttributeTypeName(this.Parts, null);
            this.structuresExtender.SetBindPropertyName(this.Parts, null);
            this.Parts.Controls.Add(this.checkBoxPartsToMake);
            this.Parts.Controls.Add(this.labelPartsToMake);
            this.Parts.Controls.Add(this.comboBoxPartsToMake);
            this.Parts.Controls.Add(this.labelGroupNo);
            this.Parts.Controls.Add(this.textBoxGroupNo);
            this.Parts.Controls.Add(this.labelClass22);
            this.Parts.Controls.Add(this.labelClass2);
            this.Parts.Controls.Add(this.textBoxClass2);
            this.Parts.Controls.Add(this.checkBoxClass2);
            this.Parts.Controls.Add(this.textBoxPlateThickness);
            this.Parts.Controls.Add(this.labelT);
            this.Parts.Controls.Add(this.checkBoxPlateThickness);
            this.Parts.Controls.Add(this.label1Plate);
            this.Parts.Controls.Add(this.labelClass);
            this.Parts.Controls.Add(this.textBoxClass);
            this.Parts.Controls.Add(this.checkBoxClass);
            this.Parts.Controls.Add(this.labelFinish);
            this.Parts.Controls.Add(this.textBoxFinish);
            this.Parts.Controls.Add(this.checkBoxFinish);
            this.Parts.Controls.Add(this.textBoxAssemblyStartNo);
            this.Parts.Controls.Add(this.checkBoxAssemblyStartNo);
            this.Parts.Controls.Add(this.textBoxAssemblyPrefix);
            this.Parts.Controls.Add(this.checkBoxAssemblyPrefix);
            this.Parts.Controls.Add(this.labelAssembly);
            this.Parts.Controls.Add(this.labelName);
            this.Parts.Controls.Add(this.labelMaterial);
            this.Parts.Controls.Add(this.labelStartNo);
            this.Parts.Controls.Add(this.labelPrefix);
            this.Parts.Controls.Add(this.textBoxPlateName);
            this.Parts.Controls.Add(this.checkBoxPlateName);
            this.Parts.Controls.Add(this.materialCatalog);
            this.Parts.Controls.Add(this.textBoxMaterial);
            this.Parts.Controls.Add(this.checkBoxMaterial);
            this.Parts.Controls.Add(this.textBoxPlateStartNo);
            this.Parts.Controls.Add(this.checkBoxPlateStartNo);
            this.Parts.Controls.Add(this.textBoxFirstPrefix);
            this.Parts.Controls.Add(this.checkBoxFirstPrefix);
            this.Parts.Location = new System.Drawing.Point(4, 22);
            this.Parts.Name = "Parts";
            this.Parts.Padding = new System.Windows.Forms.Padding(3);
            this.Parts.Size = new System.Drawing.Size(670, 308);
            this.Parts.TabIndex = 1;
            this.Parts.Text = "albl_Parts";
            this.Parts.UseVisualStyleBackColor = true;
            // 
            // checkBoxPartsToMake
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxPartsToMake, "PlateHalves");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxPartsToMake, null);
            this.checkBoxPartsToMake.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxPartsToMake, null);
            this.structuresExtender.SetIsFilter(this.checkBoxPartsToMake, true);
            this.checkBoxPartsToMake.Location = new System.Drawing.Point(176, 194);
            this.checkBoxPartsToMake.Name = "checkBoxPartsToMake";
            this.checkBoxPartsToMake.Size = new System.Drawing.Size(15, 14);
            this.checkBoxPartsToMake.TabIndex = 204;
            this.checkBoxPartsToMake.TabStop = false;
            this.checkBoxPartsToMake.UseVisualStyleBackColor = true;
            // 
            // labelPartsToMake
            // 
            this.structuresExtender.SetAttributeName(this.labelPartsToMake, null);
            this.structuresExtender.SetAttributeTypeName(this.labelPartsToMake, null);
            this.labelPartsToMake.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelPartsToMake, null);
            this.labelPartsToMake.Location = new System.Drawing.Point(12, 194);
            this.labelPartsToMake.Name = "labelPartsToMake";
            this.labelPartsToMake.Size = new System.Drawing.Size(158, 13);
            this.labelPartsToMake.TabIndex = 203;
            this.labelPartsToMake.Text = "albl_Split_plate_parts_to_create";
            // 
            // comboBoxPartsToMake
            // 
            this.structuresExtender.SetAttributeName(this.comboBoxPartsToMake, "PlateHalves");
            this.structuresExtender.SetAttributeTypeName(this.comboBoxPartsToMake, "Integer");
            this.comboBoxPartsToMake.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxPartsToMake.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.structuresExtender.SetBindPropertyName(this.comboBoxPartsToMake, "SelectedIndex");
            this.comboBoxPartsToMake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPartsToMake.FormattingEnabled = true;
            this.comboBoxPartsToMake.Items.AddRange(new object[] {
            "albl_Both_parts_of_plate",
            "albl_First_part_of_plate_only",
            "albl_Second_part_of_plate_only"});
            this.comboBoxPartsToMake.Location = new System.Drawing.Point(197, 191);
            this.comboBoxPartsToMake.Name = "comboBoxPartsToMake";
            this.comboBoxPartsToMake.Size = new System.Drawing.Size(196, 21);
            this.comboBoxPartsToMake.TabIndex = 12;
            // 
            // labelGroupNo
            // 
            this.structuresExtender.SetAttributeName(this.labelGroupNo, null);
            this.structuresExtender.SetAttributeTypeName(this.labelGroupNo, null);
            this.labelGroupNo.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelGroupNo, null);
            this.labelGroupNo.Location = new System.Drawing.Point(72, 262);
            this.labelGroupNo.Name = "labelGroupNo";
            this.labelGroupNo.Size = new System.Drawing.Size(352, 13);
            this.labelGroupNo.TabIndex = 201;
            this.labelGroupNo.Text = "NB: This box sets group_no to -1 and is hidden at run time - do not modify";
            // 
            // textBoxGroupNo
            // 
            this.structuresExtender.SetAttributeName(this.textBoxGroupNo, "group_no");
            this.structuresExtender.SetAttributeTypeName(this.textBoxGroupNo, "Integer");
            this.structuresExtender.SetBindPropertyName(this.textBoxGroupNo, null);
            this.textBoxGroupNo.Location = new System.Drawing.Point(20, 259);
            this.textBoxGroupNo.Name = "textBoxGroupNo";
            this.textBoxGroupNo.ReadOnly = true;
            this.textBoxGroupNo.Size = new System.Drawing.Size(46, 20);
            this.textBoxGroupNo.TabIndex = 11;
            this.textBoxGroupNo.TabStop = false;
            this.textBoxGroupNo.Text = "-1";
            // 
            // labelClass22
            // 
            this.structuresExtender.SetAttributeName(this.labelClass22, null);
            this.structuresExtender.SetAttributeTypeName(this.labelClass22, null);
            this.labelClass22.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelClass22, null);
            this.labelClass22.Location = new System.Drawing.Point(162, 129);
            this.labelClass22.Name = "labelClass22";
            this.labelClass22.Size = new System.Drawing.Size(139, 13);
            this.labelClass22.TabIndex = 200;
            this.labelClass22.Text = "albl_Class_of_second_plate";
            // 
            // labelClass2
            // 
            this.structuresExtender.SetAttributeName(this.labelClass2, null);
            this.structuresExtender.SetAttributeTypeName(this.labelClass2, null);
            this.labelClass2.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelClass2, null);
            this.labelClass2.Location = new System.Drawing.Point(12, 128);
            this.labelClass2.Name = "labelClass2";
            this.labelClass2.Size = new System.Drawing.Size(54, 13);
            this.labelClass2.TabIndex = 179;
            this.labelClass2.Text = "albl_Class";
            // 
            // textBoxClass2
            // 
            this.structuresExtender.SetAttributeName(this.textBoxClass2, "Class2");
            this.structuresExtender.SetAttributeTypeName(this.textBoxClass2, "String");
            this.structuresExtender.SetBindPropertyName(this.textBoxClass2, null);
            this.textBoxClass2.Location = new System.Drawing.Point(109, 125);
            this.textBoxClass2.Name = "textBoxClass2";
            this.textBoxClass2.Size = new System.Drawing.Size(46, 20);
            this.textBoxClass2.TabIndex = 11;
            // 
            // checkBoxClass2
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxClass2, "Class2");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxClass2, null);
            this.checkBoxClass2.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxClass2, null);
            this.structuresExtender.SetIsFilter(this.checkBoxClass2, true);
            this.checkBoxClass2.Location = new System.Drawing.Point(89, 128);
            this.checkBoxClass2.Name = "checkBoxClass2";
            this.checkBoxClass2.Size = new System.Drawing.Size(15, 14);
            this.checkBoxClass2.TabIndex = 178;
            this.checkBoxClass2.TabStop = false;
            this.checkBoxClass2.UseVisualStyleBackColor = true;
            // 
            // textBoxPlateThickness
            // 
            this.structuresExtender.SetAttributeName(this.textBoxPlateThickness, "PlateThickness");
            this.structuresExtender.SetAttributeTypeName(this.textBoxPlateThickness, "Distance");
            this.structuresExtender.SetBindPropertyName(this.textBoxPlateThickness, null);
            this.textBoxPlateThickness.Location = new System.Drawing.Point(109, 37);
            this.textBoxPlateThickness.Name = "textBoxPlateThickness";
            this.textBoxPlateThickness.Size = new System.Drawing.Size(40, 20);
            this.textBoxPlateThickness.TabIndex = 1;
            // 
            // labelT
            // 
            this.structuresExtender.SetAttributeName(this.labelT, null);
            this.structuresExtender.SetAttributeTypeName(this.labelT, null);
            this.labelT.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelT, null);
            this.labelT.Location = new System.Drawing.Point(119, 17);
            this.labelT.Name = "labelT";
            this.labelT.Size = new System.Drawing.Size(36, 13);
            this.labelT.TabIndex = 173;
            this.labelT.Text = "albl_T";
            // 
            // checkBoxPlateThickness
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxPlateThickness, "PlateThickness");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxPlateThickness, null);
            this.checkBoxPlateThickness.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxPlateThickness, null);
            this.structuresExtender.SetIsFilter(this.checkBoxPlateThickness, true);
            this.checkBoxPlateThickness.Location = new System.Drawing.Point(88, 40);
            this.checkBoxPlateThickness.Name = "checkBoxPlateThickness";
            this.checkBoxPlateThickness.Size = new System.Drawing.Size(15, 14);
            this.checkBoxPlateThickness.TabIndex = 172;
            this.checkBoxPlateThickness.TabStop = false;
            this.checkBoxPlateThickness.UseVisualStyleBackColor = true;
            // 
            // label1Plate
            // 
            this.structuresExtender.SetAttributeName(this.label1Plate, null);
            this.structuresExtender.SetAttributeTypeName(this.label1Plate, null);
            this.label1Plate.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label1Plate, null);
            this.label1Plate.Location = new System.Drawing.Point(12, 40);
            this.label1Plate.Name = "label1Plate";
            this.label1Plate.Size = new System.Drawing.Size(53, 13);
            this.label1Plate.TabIndex = 170;
            this.label1Plate.Text = "albl_Plate";
            // 
            // labelClass
            // 
            this.structuresExtender.SetAttributeName(this.labelClass, null);
            this.structuresExtender.SetAttributeTypeName(this.labelClass, null);
            this.labelClass.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelClass, null);
            this.labelClass.Location = new System.Drawing.Point(11, 103);
            this.labelClass.Name = "labelClass";
            this.labelClass.Size = new System.Drawing.Size(54, 13);
            this.labelClass.TabIndex = 169;
            this.labelClass.Text = "albl_Class";
            // 
            // textBoxClass
            // 
            this.structuresExtender.SetAttributeName(this.textBoxClass, "Class");
            this.structuresExtender.SetAttributeTypeName(this.textBoxClass, "String");
            this.structuresExtender.SetBindPropertyName(this.textBoxClass, null);
            this.textBoxClass.Location = new System.Drawing.Point(109, 100);
            this.textBoxClass.Name = "textBoxClass";
            this.textBoxClass.Size = new System.Drawing.Size(46, 20);
            this.textBoxClass.TabIndex = 10;
            // 
            // checkBoxClass
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxClass, "Class");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxClass, null);
            this.checkBoxClass.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxClass, null);
            this.structuresExtender.SetIsFilter(this.checkBoxClass, true);
            this.checkBoxClass.Location = new System.Drawing.Point(88, 103);
            this.checkBoxClass.Name = "checkBoxClass";
            this.checkBoxClass.Size = new System.Drawing.Size(15, 14);
            this.checkBoxClass.TabIndex = 168;
            this.checkBoxClass.TabStop = false;
            this.checkBoxClass.UseVisualStyleBackColor = true;
            // 
            // labelFinish
            // 
            this.structuresExtender.SetAttributeName(this.labelFinish, null);
            this.structuresExtender.SetAttributeTypeName(this.labelFinish, null);
            this.labelFinish.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelFinish, null);
            this.labelFinish.Location = new System.Drawing.Point(587, 17);
            this.labelFinish.Name = "labelFinish";
            this.labelFinish.Size = new System.Drawing.Size(56, 13);
            this.labelFinish.TabIndex = 167;
            this.labelFinish.Text = "albl_Finish";
            // 
            // textBoxFinish
            // 
            this.structuresExtender.SetAttributeName(this.textBoxFinish, "Finish");
            this.structuresExtender.SetAttributeTypeName(this.textBoxFinish, "String");
            this.structuresExtender.SetBindPropertyName(this.textBoxFinish, null);
            this.textBoxFinish.Location = new System.Drawing.Point(590, 36);
            this.textBoxFinish.Name = "textBoxFinish";
            this.textBoxFinish.Size = new System.Drawing.Size(46, 20);
            this.textBoxFinish.TabIndex = 7;
            // 
            // checkBoxFinish
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxFinish, "Finish");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxFinish, null);
            this.checkBoxFinish.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxFinish, null);
            this.structuresExtender.SetIsFilter(this.checkBoxFinish, true);
            this.checkBoxFinish.Location = new System.Drawing.Point(569, 39);
            this.checkBoxFinish.Name = "checkBoxFinish";
            this.checkBoxFinish.Size = new System.Drawing.Size(15, 14);
            this.checkBoxFinish.TabIndex = 166;
            this.checkBoxFinish.TabStop = false;
            this.checkBoxFinish.UseVisualStyleBackColor = true;
            // 
            // textBoxAssemblyStartNo
            // 
            this.structuresExtender.SetAttributeName(this.textBoxAssemblyStartNo, "AssemblyStartNo");
            this.structuresExtender.SetAttributeTypeName(this.textBoxAssemblyStartNo, "Integer");
            this.structuresExtender.SetBindPropertyName(this.textBoxAssemblyStartNo, null);
            this.textBoxAssemblyStartNo.Location = new System.Drawing.Point(254, 62);
            this.textBoxAssemblyStartNo.Name = "textBoxAssemblyStartNo";
            this.textBoxAssemblyStartNo.Size = new System.Drawing.Size(40, 20);
            this.textBoxAssemblyStartNo.TabIndex = 9;
            // 
            // checkBoxAssemblyStartNo
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxAssemblyStartNo, "AssemblyStartNo");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxAssemblyStartNo, null);
            this.checkBoxAssemblyStartNo.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxAssemblyStartNo, null);
            this.structuresExtender.SetIsFilter(this.checkBoxAssemblyStartNo, true);
            this.checkBoxAssemblyStartNo.Location = new System.Drawing.Point(233, 64);
            this.checkBoxAssemblyStartNo.Name = "checkBoxAssemblyStartNo";
            this.checkBoxAssemblyStartNo.Size = new System.Drawing.Size(15, 14);
            this.checkBoxAssemblyStartNo.TabIndex = 164;
            this.checkBoxAssemblyStartNo.TabStop = false;
            this.checkBoxAssemblyStartNo.UseVisualStyleBackColor = true;
            // 
            // textBoxAssemblyPrefix
            // 
            this.structuresExtender.SetAttributeName(this.textBoxAssemblyPrefix, "AssemblyPrefix");
            this.structuresExtender.SetAttributeTypeName(this.textBoxAssemblyPrefix, "String");
            this.structuresExtender.SetBindPropertyName(this.textBoxAssemblyPrefix, null);
            this.textBoxAssemblyPrefix.Location = new System.Drawing.Point(181, 62);
            this.textBoxAssemblyPrefix.Name = "textBoxAssemblyPrefix";
            this.textBoxAssemblyPrefix.Size = new System.Drawing.Size(40, 20);
            this.textBoxAssemblyPrefix.TabIndex = 8;
            // 
            // checkBoxAssemblyPrefix
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxAssemblyPrefix, "AssemblyPrefix");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxAssemblyPrefix, null);
            this.checkBoxAssemblyPrefix.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxAssemblyPrefix, null);
            this.structuresExtender.SetIsFilter(this.checkBoxAssemblyPrefix, true);
            this.checkBoxAssemblyPrefix.Location = new System.Drawing.Point(160, 65);
            this.checkBoxAssemblyPrefix.Name = "checkBoxAssemblyPrefix";
            this.checkBoxAssemblyPrefix.Size = new System.Drawing.Size(15, 14);
            this.checkBoxAssemblyPrefix.TabIndex = 163;
            this.checkBoxAssemblyPrefix.TabStop = false;
            this.checkBoxAssemblyPrefix.UseVisualStyleBackColor = true;
            // 
            // labelAssembly
            // 
            this.structuresExtender.SetAttributeName(this.labelAssembly, null);
            this.structuresExtender.SetAttributeTypeName(this.labelAssembly, null);
            this.labelAssembly.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelAssembly, null);
            this.labelAssembly.Location = new System.Drawing.Point(12, 65);
            this.labelAssembly.Name = "labelAssembly";
            this.labelAssembly.Size = new System.Drawing.Size(73, 13);
            this.labelAssembly.TabIndex = 165;
            this.labelAssembly.Text = "albl_Assembly";
            // 
            // labelName
            // 
            this.structuresExtender.SetAttributeName(this.labelName, null);
            this.structuresExtender.SetAttributeTypeName(this.labelName, null);
            this.labelName.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelName, null);
            this.labelName.Location = new System.Drawing.Point(484, 17);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(57, 13);
            this.labelName.TabIndex = 162;
            this.labelName.Text = "albl_Name";
            // 
            // labelMaterial
            // 
            this.structuresExtender.SetAttributeName(this.labelMaterial, null);
            this.structuresExtender.SetAttributeTypeName(this.labelMaterial, null);
            this.labelMaterial.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelMaterial, null);
            this.labelMaterial.Location = new System.Drawing.Point(322, 17);
            this.labelMaterial.Name = "labelMaterial";
            this.labelMaterial.Size = new System.Drawing.Size(66, 13);
            this.labelMaterial.TabIndex = 161;
            this.labelMaterial.Text = "albl_Material";
            // 
            // labelStartNo
            // 
            this.structuresExtender.SetAttributeName(this.labelStartNo, null);
            this.structuresExtender.SetAttributeTypeName(this.labelStartNo, null);
            this.labelStartNo.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelStartNo, null);
            this.labelStartNo.Location = new System.Drawing.Point(234, 17);
            this.labelStartNo.Name = "labelStartNo";
            this.labelStartNo.Size = new System.Drawing.Size(71, 13);
            this.labelStartNo.TabIndex = 160;
            this.labelStartNo.Text = "albl_Start_No";
            // 
            // labelPrefix
            // 
            this.structuresExtender.SetAttributeName(this.labelPrefix, null);
            this.structuresExtender.SetAttributeTypeName(this.labelPrefix, null);
            this.labelPrefix.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelPrefix, null);
            this.labelPrefix.Location = new System.Drawing.Point(170, 17);
            this.labelPrefix.Name = "labelPrefix";
            this.labelPrefix.Size = new System.Drawing.Size(55, 13);
            this.labelPrefix.TabIndex = 159;
            this.labelPrefix.Text = "albl_Prefix";
            // 
            // textBoxPlateName
            // 
            this.structuresExtender.SetAttributeName(this.textBoxPlateName, "PlateName");
            this.structuresExtender.SetAttributeTypeName(this.textBoxPlateName, "String");
            this.structuresExtender.SetBindPropertyName(this.textBoxPlateName, null);
            this.textBoxPlateName.Location = new System.Drawing.Point(487, 37);
            this.textBoxPlateName.Name = "textBoxPlateName";
            this.textBoxPlateName.Size = new System.Drawing.Size(65, 20);
            this.textBoxPlateName.TabIndex = 6;
            // 
            // checkBoxPlateName
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxPlateName, "PlateName");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxPlateName, null);
            this.checkBoxPlateName.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxPlateName, null);
            this.structuresExtender.SetIsFilter(this.checkBoxPlateName, true);
            this.checkBoxPlateName.Location = new System.Drawing.Point(466, 40);
            this.checkBoxPlateName.Name = "checkBoxPlateName";
            this.checkBoxPlateName.Size = new System.Drawing.Size(15, 14);
            this.checkBoxPlateName.TabIndex = 158;
            this.checkBoxPlateName.TabStop = false;
            this.checkBoxPlateName.UseVisualStyleBackColor = true;
            // 
            // materialCatalog
            // 
            this.structuresExtender.SetAttributeName(this.materialCatalog, null);
            this.structuresExtender.SetAttributeTypeName(this.materialCatalog, null);
            this.materialCatalog.BackColor = System.Drawing.Color.Transparent;
            this.structuresExtender.SetBindPropertyName(this.materialCatalog, null);
            this.materialCatalog.Location = new System.Drawing.Point(399, 36);
            this.materialCatalog.Margin = new System.Windows.Forms.Padding(4);
            this.materialCatalog.Name = "materialCatalog";
            this.materialCatalog.SelectedMaterial = "";
            this.materialCatalog.Size = new System.Drawing.Size(50, 20);
            this.materialCatalog.TabIndex = 5;
            this.materialCatalog.SelectClicked += new System.EventHandler(this.MaterialCatalogSelectClicked);
            this.materialCatalog.SelectionDone += new System.EventHandler(this.MaterialCatalogSelectionDone);
            // 
            // textBoxMaterial
            // 
            this.structuresExtender.SetAttributeName(this.textBoxMaterial, "PlateMaterial");
            this.structuresExtender.SetAttributeTypeName(this.textBoxMaterial, "String");
            this.structuresExtender.SetBindPropertyName(this.textBoxMaterial, null);
            this.textBoxMaterial.Location = new System.Drawing.Point(325, 36);
            this.textBoxMaterial.Name = "textBoxMaterial";
            this.textBoxMaterial.Size = new System.Drawing.Size(68, 20);
            this.textBoxMaterial.TabIndex = 4;
            // 
            // checkBoxMaterial
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxMaterial, "PlateMaterial");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxMaterial, null);
            this.checkBoxMaterial.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxMaterial, null);
            this.structuresExtender.SetIsFilter(this.checkBoxMaterial, true);
            this.checkBoxMaterial.Location = new System.Drawing.Point(304, 40);
            this.checkBoxMaterial.Name = "checkBoxMaterial";
            this.checkBoxMaterial.Size = new System.Drawing.Size(15, 14);
            this.checkBoxMaterial.TabIndex = 157;
            this.checkBoxMaterial.TabStop = false;
            this.checkBoxMaterial.UseVisualStyleBackColor = true;
            // 
            // textBoxPlateStartNo
            // 
            this.structuresExtender.SetAttributeName(this.textBoxPlateStartNo, "PlateStartNo");
            this.structuresExtender.SetAttributeTypeName(this.textBoxPlateStartNo, "Integer");
            this.structuresExtender.SetBindPropertyName(this.textBoxPlateStartNo, null);
            this.textBoxPlateStartNo.Location = new System.Drawing.Point(254, 37);
            this.textBoxPlateStartNo.Name = "textBoxPlateStartNo";
            this.textBoxPlateStartNo.Size = new System.Drawing.Size(40, 20);
            this.textBoxPlateStartNo.TabIndex = 3;
            // 
            // checkBoxPlateStartNo
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxPlateStartNo, "PlateStartNo");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxPlateStartNo, null);
            this.checkBoxPlateStartNo.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxPlateStartNo, null);
            this.structuresExtender.SetIsFilter(this.checkBoxPlateStartNo, true);
            this.checkBoxPlateStartNo.Location = new System.Drawing.Point(233, 40);
            this.checkBoxPlateStartNo.Name = "checkBoxPlateStartNo";
            this.checkBoxPlateStartNo.Size = new System.Drawing.Size(15, 14);
            this.checkBoxPlateStartNo.TabIndex = 155;
            this.checkBoxPlateStartNo.TabStop = false;
            this.checkBoxPlateStartNo.UseVisualStyleBackColor = true;
            // 
            // textBoxFirstPrefix
            // 
            this.structuresExtender.SetAttributeName(this.textBoxFirstPrefix, "PlatePrefix");
            this.structuresExtender.SetAttributeTypeName(this.textBoxFirstPrefix, "String");
            this.structuresExtender.SetBindPropertyName(this.textBoxFirstPrefix, null);
            this.textBoxFirstPrefix.Location = new System.Drawing.Point(181, 37);
            this.textBoxFirstPrefix.Name = "textBoxFirstPrefix";
            this.textBoxFirstPrefix.Size = new System.Drawing.Size(40, 20);
            this.textBoxFirstPrefix.TabIndex = 2;
            // 
            // checkBoxFirstPrefix
            // 
            this.structuresExtender.SetAttributeName(this.checkBoxFirstPrefix, "PlatePrefix");
            this.structuresExtender.SetAttributeTypeName(this.checkBoxFirstPrefix, null);
            this.checkBoxFirstPrefix.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.checkBoxFirstPrefix, null);
            this.structuresExtender.SetIsFilter(this.checkBoxFirstPrefix, true);
            this.checkBoxFirstPrefix.Location = new System.Drawing.Point(160, 39);
            this.checkBoxFirstPrefix.Name = "checkBoxFirstPrefix";
            this.checkBoxFirstPrefix.Size = new System.Drawing.Size(15, 14);
            this.checkBoxFirstPrefix.TabIndex = 154;
            this.checkBoxFirstPrefix.TabStop = false;
            this.checkBoxFirstPrefix.UseVisualStyleBackColor = true;
            // 
            // Beams
            // 
            this.structuresExtender.SetAttributeName(this.Beams, null);
            this.structuresExtender.SetAttributeTypeName(this.Beams, null);
            this.structuresExtender.SetBindPropertyName(this.Beams, null);
            this.Beams.Controls.Add(this.insertRowButton);
            this.Beams.Controls.Add(this.labelFl2);
            this.Beams.Controls.Add(this.labelFl1);
            this.Beams.Controls.Add(this.labelF3);
            this.Beams.Controls.Add(this.labelF2);
            this.Beams.Controls.Add(this.labelF1);
            this.Beams.Controls.Add(this.labelGridNote);
            this.Beams.Controls.Add(this.labelBeamParams);
            this.Beams.Controls.Add(this.label18);
            this.Beams.Controls.Add(this.label17);
            this.Beams.Controls.Add(this.label16);
            this.Beams.Controls.Add(this.labelFilletShape);
            this.Beams.Controls.Add(this.labelRalt);
            this.Beams.Controls.Add(this.labelL);
            this.Beams.Controls.Add(this.labelE);
            this.Beams.Controls.Add(this.labelExtT);
            this.Beams.Controls.Add(this.labelFr);
            this.Beams.Controls.Add(this.labelFl3);
            this.Beams.Controls.Add(this.deleteRowButton);
            this.Beams.Controls.Add(this.addNewRowButton);
            this.Beams.Controls.Add(this.dataGridView1);
            this.Beams.Controls.Add(this.pictureBox2);
            this.Beams.Location = new System.Drawing.Point(4, 22);
            this.Beams.Name = "Beams";
            this.Beams.Padding = new System.Windows.Forms.Padding(3);
            this.Beams.Size = new System.Drawing.Size(670, 308);
            this.Beams.TabIndex = 2;
            this.Beams.Text = "albl_Beams";
            this.Beams.UseVisualStyleBackColor = true;
            // 
            // insertRowButton
            // 
            this.insertRowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.insertRowButton, null);
            this.structuresExtender.SetAttributeTypeName(this.insertRowButton, null);
            this.structuresExtender.SetBindPropertyName(this.insertRowButton, null);
            this.insertRowButton.Location = new System.Drawing.Point(475, 89);
            this.insertRowButton.Name = "insertRowButton";
            this.insertRowButton.Size = new System.Drawing.Size(36, 23);
            this.insertRowButton.TabIndex = 47;
            this.insertRowButton.Text = "<";
            this.insertRowButton.UseVisualStyleBackColor = true;
            this.insertRowButton.Click += new System.EventHandler(this.InsertNewRowButtonClick);
            // 
            // labelFl2
            // 
            this.structuresExtender.SetAttributeName(this.labelFl2, null);
            this.structuresExtender.SetAttributeTypeName(this.labelFl2, null);
            this.labelFl2.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelFl2, null);
            this.labelFl2.Location = new System.Drawing.Point(615, 20);
            this.labelFl2.Name = "labelFl2";
            this.labelFl2.Size = new System.Drawing.Size(41, 13);
            this.labelFl2.TabIndex = 46;
            this.labelFl2.Text = "albl_FL";
            // 
            // labelFl1
            // 
            this.structuresExtender.SetAttributeName(this.labelFl1, null);
            this.structuresExtender.SetAttributeTypeName(this.labelFl1, null);
            this.labelFl1.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelFl1, null);
            this.labelFl1.Location = new System.Drawing.Point(570, 19);
            this.labelFl1.Name = "labelFl1";
            this.labelFl1.Size = new System.Drawing.Size(41, 13);
            this.labelFl1.TabIndex = 45;
            this.labelFl1.Text = "albl_FL";
            // 
            // labelF3
            // 
            this.structuresExtender.SetAttributeName(this.labelF3, null);
            this.structuresExtender.SetAttributeTypeName(this.labelF3, null);
            this.labelF3.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelF3, null);
            this.labelF3.Location = new System.Drawing.Point(598, 34);
            this.labelF3.Name = "labelF3";
            this.labelF3.Size = new System.Drawing.Size(21, 13);
            this.labelF3.TabIndex = 43;
            this.labelF3.Text = "FR";
            // 
            // labelF2
            // 
            this.structuresExtender.SetAttributeName(this.labelF2, null);
            this.structuresExtender.SetAttributeTypeName(this.labelF2, null);
            this.labelF2.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelF2, null);
            this.labelF2.Location = new System.Drawing.Point(552, 34);
            this.labelF2.Name = "labelF2";
            this.labelF2.Size = new System.Drawing.Size(43, 13);
            this.labelF2.TabIndex = 42;
            this.labelF2.Text = "albl_FR";
            // 
            // labelF1
            // 
            this.structuresExtender.SetAttributeName(this.labelF1, null);
            this.structuresExtender.SetAttributeTypeName(this.labelF1, null);
            this.labelF1.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelF1, null);
            this.labelF1.Location = new System.Drawing.Point(518, 34);
            this.labelF1.Name = "labelF1";
            this.labelF1.Size = new System.Drawing.Size(43, 13);
            this.labelF1.TabIndex = 41;
            this.labelF1.Text = "albl_FR";
            // 
            // labelGridNote
            // 
            this.structuresExtender.SetAttributeName(this.labelGridNote, null);
            this.structuresExtender.SetAttributeTypeName(this.labelGridNote, null);
            this.labelGridNote.AutoSize = true;
            this.labelGridNote.BackColor = System.Drawing.Color.Transparent;
            this.structuresExtender.SetBindPropertyName(this.labelGridNote, null);
            this.labelGridNote.Location = new System.Drawing.Point(6, 288);
            this.labelGridNote.Name = "labelGridNote";
            this.labelGridNote.Size = new System.Drawing.Size(336, 13);
            this.labelGridNote.TabIndex = 40;
            this.labelGridNote.Text = "albl_If_more_beams_than_grid_rows_then_last_row_values_repeated";
            // 
            // labelBeamParams
            // 
            this.structuresExtender.SetAttributeName(this.labelBeamParams, null);
            this.structuresExtender.SetAttributeTypeName(this.labelBeamParams, null);
            this.labelBeamParams.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelBeamParams, null);
            this.labelBeamParams.Location = new System.Drawing.Point(6, 6);
            this.labelBeamParams.Name = "labelBeamParams";
            this.labelBeamParams.Size = new System.Drawing.Size(399, 13);
            this.labelBeamParams.TabIndex = 39;
            this.labelBeamParams.Text = "albl_Beam_parameters_counting_counterclockwise_from_first_selected_secondary";
            // 
            // label18
            // 
            this.structuresExtender.SetAttributeName(this.label18, null);
            this.structuresExtender.SetAttributeTypeName(this.label18, null);
            this.label18.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label18, null);
            this.label18.Location = new System.Drawing.Point(519, 67);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(61, 13);
            this.label18.TabIndex = 36;
            this.label18.Text = "albl_Round";
            // 
            // label17
            // 
            this.structuresExtender.SetAttributeName(this.label17, null);
            this.structuresExtender.SetAttributeTypeName(this.label17, null);
            this.label17.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label17, null);
            this.label17.Location = new System.Drawing.Point(570, 67);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(50, 13);
            this.label17.TabIndex = 35;
            this.label17.Text = "albl_Fillet";
            // 
            // label16
            // 
            this.structuresExtender.SetAttributeName(this.label16, null);
            this.structuresExtender.SetAttributeTypeName(this.label16, null);
            this.label16.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.label16, null);
            this.label16.Location = new System.Drawing.Point(611, 67);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(65, 13);
            this.label16.TabIndex = 34;
            this.label16.Text = "albl_Straight";
            // 
            // labelFilletShape
            // 
            this.structuresExtender.SetAttributeName(this.labelFilletShape, null);
            this.structuresExtender.SetAttributeTypeName(this.labelFilletShape, null);
            this.labelFilletShape.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelFilletShape, null);
            this.labelFilletShape.Location = new System.Drawing.Point(519, 6);
            this.labelFilletShape.Name = "labelFilletShape";
            this.labelFilletShape.Size = new System.Drawing.Size(87, 13);
            this.labelFilletShape.TabIndex = 33;
            this.labelFilletShape.Text = "albl_Fillet_Shape";
            // 
            // labelRalt
            // 
            this.structuresExtender.SetAttributeName(this.labelRalt, null);
            this.structuresExtender.SetAttributeTypeName(this.labelRalt, null);
            this.labelRalt.AutoSize = true;
            this.labelRalt.BackColor = System.Drawing.Color.Transparent;
            this.structuresExtender.SetBindPropertyName(this.labelRalt, null);
            this.labelRalt.Location = new System.Drawing.Point(500, 137);
            this.labelRalt.Name = "labelRalt";
            this.labelRalt.Size = new System.Drawing.Size(48, 13);
            this.labelRalt.TabIndex = 32;
            this.labelRalt.Text = "albl_Ralt";
            // 
            // labelL
            // 
            this.structuresExtender.SetAttributeName(this.labelL, null);
            this.structuresExtender.SetAttributeTypeName(this.labelL, null);
            this.labelL.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelL, null);
            this.labelL.Location = new System.Drawing.Point(540, 278);
            this.labelL.Name = "labelL";
            this.labelL.Size = new System.Drawing.Size(35, 13);
            this.labelL.TabIndex = 31;
            this.labelL.Text = "albl_L";
            // 
            // labelE
            // 
            this.structuresExtender.SetAttributeName(this.labelE, null);
            this.structuresExtender.SetAttributeTypeName(this.labelE, null);
            this.labelE.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelE, null);
            this.labelE.Location = new System.Drawing.Point(558, 89);
            this.labelE.Name = "labelE";
            this.labelE.Size = new System.Drawing.Size(36, 13);
            this.labelE.TabIndex = 30;
            this.labelE.Text = "albl_E";
            // 
            // labelExtT
            // 
            this.structuresExtender.SetAttributeName(this.labelExtT, null);
            this.structuresExtender.SetAttributeTypeName(this.labelExtT, null);
            this.labelExtT.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelExtT, null);
            this.labelExtT.Location = new System.Drawing.Point(533, 96);
            this.labelExtT.Name = "labelExtT";
            this.labelExtT.Size = new System.Drawing.Size(36, 13);
            this.labelExtT.TabIndex = 29;
            this.labelExtT.Text = "albl_T";
            // 
            // labelFr
            // 
            this.structuresExtender.SetAttributeName(this.labelFr, null);
            this.structuresExtender.SetAttributeTypeName(this.labelFr, null);
            this.labelFr.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelFr, null);
            this.labelFr.Location = new System.Drawing.Point(506, 258);
            this.labelFr.Name = "labelFr";
            this.labelFr.Size = new System.Drawing.Size(43, 13);
            this.labelFr.TabIndex = 28;
            this.labelFr.Text = "albl_FR";
            // 
            // labelFl3
            // 
            this.structuresExtender.SetAttributeName(this.labelFl3, null);
            this.structuresExtender.SetAttributeTypeName(this.labelFl3, null);
            this.labelFl3.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelFl3, null);
            this.labelFl3.Location = new System.Drawing.Point(506, 159);
            this.labelFl3.Name = "labelFl3";
            this.labelFl3.Size = new System.Drawing.Size(41, 13);
            this.labelFl3.TabIndex = 27;
            this.labelFl3.Text = "albl_FL";
            // 
            // deleteRowButton
            // 
            this.deleteRowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.deleteRowButton, null);
            this.structuresExtender.SetAttributeTypeName(this.deleteRowButton, null);
            this.structuresExtender.SetBindPropertyName(this.deleteRowButton, null);
            this.deleteRowButton.Location = new System.Drawing.Point(475, 57);
            this.deleteRowButton.Name = "deleteRowButton";
            this.deleteRowButton.Size = new System.Drawing.Size(36, 23);
            this.deleteRowButton.TabIndex = 3;
            this.deleteRowButton.Text = "-";
            this.deleteRowButton.UseVisualStyleBackColor = true;
            this.deleteRowButton.Click += new System.EventHandler(this.DeleteRowButtonClick);
            // 
            // addNewRowButton
            // 
            this.addNewRowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.addNewRowButton, null);
            this.structuresExtender.SetAttributeTypeName(this.addNewRowButton, null);
            this.structuresExtender.SetBindPropertyName(this.addNewRowButton, null);
            this.addNewRowButton.Location = new System.Drawing.Point(475, 24);
            this.addNewRowButton.Name = "addNewRowButton";
            this.addNewRowButton.Size = new System.Drawing.Size(36, 23);
            this.addNewRowButton.TabIndex = 2;
            this.addNewRowButton.Text = "+";
            this.addNewRowButton.UseVisualStyleBackColor = true;
            this.addNewRowButton.Click += new System.EventHandler(this.AddNewRowButtonClick);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.structuresExtender.SetAttributeName(this.dataGridView1, null);
            this.structuresExtender.SetAttributeTypeName(this.dataGridView1, null);
            this.structuresExtender.SetBindPropertyName(this.dataGridView1, null);
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Beam,
            this.L,
            this.E,
            this.T,
            this.FL,
            this.FR,
            this.Shape,
            this.Ralt});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new System.Drawing.Point(6, 23);
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.Size = new System.Drawing.Size(463, 260);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGridView1DataError);
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.DataGridView1RowsAdded);
            this.dataGridView1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.DataGridView1RowsRemoved);
            // 
            // Beam
            // 
            this.Beam.HeaderText = "Beam";
            this.Beam.Name = "Beam";
            this.Beam.ReadOnly = true;
            this.Beam.Width = 40;
            // 
            // L
            // 
            this.L.HeaderText = "L";
            this.L.Name = "L";
            this.L.Width = 60;
            // 
            // E
            // 
            this.E.HeaderText = "E";
            this.E.Name = "E";
            this.E.Width = 40;
            // 
            // T
            // 
            this.T.HeaderText = "T";
            this.T.Name = "T";
            this.T.Width = 40;
            // 
            // FL
            // 
            this.FL.HeaderText = "FL";
            this.FL.Name = "FL";
            this.FL.Width = 40;
            // 
            // FR
            // 
            this.FR.HeaderText = "FR";
            this.FR.Name = "FR";
            this.FR.Width = 40;
            // 
            // Shape
            // 
            this.Shape.HeaderText = "Shape";
            this.Shape.Name = "Shape";
            this.Shape.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Shape.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Shape.Width = 60;
            // 
            // Ralt
            // 
            this.Ralt.HeaderText = "R-Alt";
            this.Ralt.Name = "Ralt";
            this.Ralt.Width = 60;
            // 
            // pictureBox2
            // 
            this.structuresExtender.SetAttributeName(this.pictureBox2, null);
            this.structuresExtender.SetAttributeTypeName(this.pictureBox2, null);
            this.pictureBox2.BackgroundImage = global::OffshoreRingPlateConn.Properties.Resources.TabDimensions1;
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.structuresExtender.SetBindPropertyName(this.pictureBox2, null);
            this.pictureBox2.Location = new System.Drawing.Point(465, 16);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(205, 285);
            this.pictureBox2.TabIndex = 26;
            this.pictureBox2.TabStop = false;
            // 
            // eventLog1
            // 
            this.eventLog1.SynchronizingObject = this;
            // 
            // OffshoreRingPlate
            // 
            this.structuresExtender.SetAttributeName(this, null);
            this.structuresExtender.SetAttributeTypeName(this, null);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.structuresExtender.SetBindPropertyName(this, null);
            this.ClientSize = new System.Drawing.Size(698, 421);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.okApplyModifyGetOnOffCancel1);
            this.Controls.Add(this.saveLoad1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(714, 459);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(714, 459);
            this.Name = "OffshoreRingPlate";
            this.Text = "albl_Offshore_Ring_Plate";
            this.Shown += new System.EventHandler(this.OnShown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OffshoreRingPlateHelpRequested);
            this.tabControl1.ResumeLayout(false);
            this.Picture.ResumeLayout(false);
            this.Picture.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.Parts.ResumeLayout(false);
            this.Parts.PerformLayout();
            this.Beams.ResumeLayout(false);
            this.Beams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).EndInit();
            this.ResumeLayout(false);
        }

        // NOTE: The following procedure is required by the Tekla Component Designer
        // It can be modified using the Tekla Component Designer.  
        // Do not modify it using the code editor.
        private System.ComponentModel.IContainer components;
        private SaveLoad saveLoad1;
        private OkApplyModifyGetOnOffCancel okApplyModifyGetOnOffCancel1;
        private TabControl tabControl1;
        private TabPage Picture;
        private TabPage Parts;
        private EventLog eventLog1;
        private CheckBox checkBoxOffsetTop;
        private CheckBox checkBoxAlignment;
        private CheckBox checkBoxGap;
        private CheckBox checkBoxCut;
        private CheckBox radiusCheckBox;
        private Label labelOffset;
        private Label labelPlatePosition;
        private TextBox textBoxOffsetTop;
        private TextBox textBoxGap;
        private ComboBox comboBoxCut;
        private TextBox radiusTextBox;
        private TabPage Beams;
        private Button deleteRowButton;
        private Button addNewRowButton;
        private DataGridView dataGridView1;
        private TextBox textBoxPlateThickness;
        private Label labelT;
        private CheckBox checkBoxPlateThickness;
        private Label label1Plate;
        private Label labelClass;
        private TextBox textBoxClass;
        private CheckBox checkBoxClass;
        private Label labelFinish;
        private TextBox textBoxFinish;
        private CheckBox checkBoxFinish;
        private TextBox textBoxAssemblyStartNo;
        private CheckBox checkBoxAssemblyStartNo;
        private TextBox textBoxAssemblyPrefix;
        private CheckBox checkBoxAssemblyPrefix;
        private Label labelAssembly;
        private Label labelName;
        private Label labelMaterial;
        private Label labelStartNo;
        private Label labelPrefix;
        private TextBox textBoxPlateName;
        private CheckBox checkBoxPlateName;
        private MaterialCatalog materialCatalog;
        private TextBox textBoxMaterial;
        private CheckBox checkBoxMaterial;
        private TextBox textBoxPlateStartNo;
        private CheckBox checkBoxPlateStartNo;
        private TextBox textBoxFirstPrefix;
        private CheckBox checkBoxFirstPrefix;
        private Label labelClass22;
        private Label labelClass2;
        private TextBox textBoxClass2;
        private CheckBox checkBoxClass2;
        private TextBox textBoxGroupNo;
        private PictureBox pictureBox1;
        private TextBox textBoxAngleA;
        private CheckBox checkBoxAngleA;
        private CheckBox checkBoxSplitPlate;
        private Label labelSplit;
        private ComboBox comboBoxSplitPlate;
        private Label labelCut;
        private PictureBox pictureBox2;
        private Label labelRalt;
        private Label labelL;
        private Label labelE;
        private Label labelExtT;
        private Label labelFr;
        private Label labelFl3;
        private Label label18;
        private Label label17;
        private Label label16;
        private Label labelFilletShape;
        private TextBox textBoxDimER;
        private CheckBox checkBoxDimER;
        private TextBox textBoxDimEY;
        private CheckBox checkBoxDimEY;
        private TextBox textBoxDimEX;
        private CheckBox checkBoxDimEX;
        private TextBox textBoxDimET;
        private CheckBox checkBoxDimET;
        private Label labelGridNote;
        private Label labelBeamParams;
        private Label labelFl2;
        private Label labelFl1;
        private Label labelF3;
        private Label labelF2;
        private Label labelF1;
        private Label labelBeam2;
        private Label labelBeam1;
        private ImageListComboBox imageListAlignmentTop;
        private ImageList imageList1;
        private Label labelRadius;
        private Label labelEr;
        private Label labelGap;
        private Button insertRowButton;
        private HelpProvider helpProvider1;
        private DataGridViewTextBoxColumn Beam;
        private DataGridViewTextBoxColumn L;
        private DataGridViewTextBoxColumn E;
        private DataGridViewTextBoxColumn T;
        private DataGridViewTextBoxColumn FL;
        private DataGridViewTextBoxColumn FR;
        private DataGridViewComboBoxColumn Shape;
        private DataGridViewTextBoxColumn Ralt;
        private Label labelEt;
        private Label labelEx;
        private Label labelEy;
        private Label labelAngle;
        private Label labelGroupNo;
        private ImageListComboBox imageListAlignmentBot;
        private CheckBox checkBoxOffsetBot;
        private CheckBox checkBoxAlignmentBot;
        private TextBox textBoxOffsetBot;
        private ImageList imageList2;
        private Label labelNote;
        private CheckBox checkBoxPartsToMake;
        private Label labelPartsToMake;
        private ComboBox comboBoxPartsToMake;
    }
}
