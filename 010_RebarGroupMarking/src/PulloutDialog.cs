/*
 * Provides a modal Windows Forms dialog whose settings are written to and read back from one
 * dot-delimited string. The constructor builds the controls, localizes them, then applies defaults
 * through LoadAttributes. GetText packs the scale mode, two scale factors, the rotation and
 * end-mark selections and four check boxes into that string. SetText parses the same field layout
 * back into the controls, passing each integer field to SetTextProperties. The radio-button
 * handlers keep the factor text boxes enabled only for the chosen scale mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;

namespace RebarGroupMarking
{
    public class PulloutDialog : ApplicationFormBase
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;

        private Button okButton;
        private Button cancelButton;
        private Label labelRotation;
        private Label labelEndMarks;
        private GroupBox scaleBy;
        private Label labelY;
        private Label labelX;
        private TextBox tBoxTwoFy;
        private TextBox tBoxTwoFx;
        /// <summary>
        /// Read by GetText both in Auto mode and in one-factor mode, so its text is still written
        /// out when Auto is selected.
        /// </summary>
        private TextBox tBoxOneF;
        private RadioButton radioButTwoF;
        private RadioButton radioButOneF;
        private RadioButton radioButAuto;
        private ImageList imageListEndMarks;
        private ImageListComboBox imgListCBoxEndMarks;
        private CheckBox chkBoxBendAngle;
        private CheckBox chkBoxBendRadius;
        private CheckBox chkBoxExaggeration;
        private CheckBox chkBoxDimensions;
        private ComboBox cBoxRotation;
        private GroupBox groupBoxWithCheckBoxes;

        #endregion

        #region Constructors

        public PulloutDialog(RebarGroupMarkingForm parent, Localization localization)
        {
            InitializeComponent();

            // Localization runs before LoadAttributes, so the defaults set there replace the
            // designer values.
            localization.Localize(this);

            LoadAttributes();
        }

        #endregion

        #region Public methods


        /// <summary>
        /// Produces ".mode.x.y.rotation.endMarks.dims.exag.radius.angle", for example
        /// ".0.0,0.0,0.1.0.1.1.0.0" with the defaults from LoadAttributes. Mode is 0 for Auto, 1
        /// for one factor and 2 for two factors.
        /// </summary>
        public string GetText()
        {
            int counter = 0;
            string temxtX = string.Empty;
            string temxtY;
            string result = string.Empty;

            if (radioButAuto.Checked)
            {
                counter = 0;
                // Dots become commas because '.' is the field delimiter; a decimal point left in
                // the text would split the number into two fields.
                temxtX = tBoxOneF.Text.Replace('.', ',');
            }
            else
            {
                if (radioButOneF.Checked)
                {
                    counter = 1;
                    temxtX = tBoxOneF.Text.Replace('.', ',');
                }
                else
                {
                    counter = 2;
                    temxtX = tBoxTwoFx.Text.Replace('.', ',');
                }
            }
            double tempDouble = 0.0;
            temxtY = tBoxTwoFy.Text.Replace('.', ',');

            // Whether the text parses depends on the current culture. Text that does not parse is
            // written as "0,0", so the x and y fields are never empty.
            if (!double.TryParse(temxtX, out tempDouble))
            {
                temxtX = "0,0";
            }
            if (!double.TryParse(temxtY, out tempDouble))
            {
                temxtY = "0,0";
            }

            result += "." + counter + ".";

            result += temxtX;
            result += ".";
            result += temxtY;

            result += ".";
            result += cBoxRotation.SelectedIndex;

            result += ".";
            result += imgListCBoxEndMarks.SelectedIndex;

            if (chkBoxDimensions.Checked)
            {
                result += ".1";
            }
            else
            {
                result += ".0";
            }

            if (chkBoxExaggeration.Checked)
            {
                result += ".1";
            }
            else
            {
                result += ".0";
            }

            if (chkBoxBendRadius.Checked)
            {
                result += ".1";
            }
            else
            {
                result += ".0";

            }

            if (chkBoxBendAngle.Checked)
            {
                result += ".1";
            }
            else
            {
                result += ".0";

            }

            return result;
        }


        public void LoadAttributes()
        {
            // The text boxes are disabled explicitly because CheckedChanged only fires when a
            // radio button's state actually changes.
            radioButAuto.Checked = true;
            tBoxOneF.Text = "0.0";
            tBoxOneF.Enabled = false;
            tBoxTwoFx.Text = "0.0";
            tBoxTwoFx.Enabled = false;
            tBoxTwoFy.Text = "0.0";
            tBoxTwoFy.Enabled = false;
            cBoxRotation.SelectedIndex = 1;
            imgListCBoxEndMarks.SelectedIndex = 0;
            chkBoxDimensions.Checked = true;
            chkBoxExaggeration.Checked = true;
            chkBoxBendRadius.Checked = false;
            chkBoxBendAngle.Checked = false;
        }


        /// <summary>
        /// Expects GetText's layout: the first character is dropped, and at least nine
        /// dot-separated fields must follow, or indexing throws. Fields 1 and 2 are copied as text
        /// with commas turned back into dots. Every other field that parses as an integer goes to
        /// SetTextProperties, and a field that does not parse leaves its control unchanged.
        /// </summary>
        public void SetText(string allText)
        {
            string tempN;
            string txt = allText.Substring(1);

            string[] txtSubstrings = txt.Split('.');
            int nPropN = 0;
            bool dimensionsOn = true;
            // Auto is selected first, so a mode field other than 1 or 2 leaves Auto checked.
            radioButAuto.Checked = true;

            for (int i = 0; i < 9; i++)
            {
                if (i == 1 || i == 2)
                {
                    tempN = txtSubstrings[i].Replace(',', '.');
                    if (i == 1)
                    {
                        tBoxOneF.Text = tempN;
                        // The single x value fills both the one-factor and the two-factor x boxes,
                        // whichever mode is restored.
                        tBoxTwoFx.Text = tempN;
                    }
                    else
                    {
                        tBoxTwoFy.Text = tempN;
                    }

                }
                else
                {
                    if (Int32.TryParse(txtSubstrings[i], out nPropN))
                    {
                        // Fields 5 to 8 are check-box flags: 0 clears the box and any other
                        // integer, such as 2, checks it.
                        if (i > 4)
                        {
                            dimensionsOn = true;
                            if (nPropN == 0) dimensionsOn = false;
                        }
                        SetTextProperties(i, nPropN, dimensionsOn);
                    }
                }
            }
        }


        /// <summary>
        /// Maps a field index to its control. Indices 1 and 2 never arrive here, and unknown
        /// indices are ignored.
        /// </summary>
        private void SetTextProperties(int propertyNumber, int textNumber, bool state)
        {
            switch (propertyNumber)
            {
                case 0:
                    if (textNumber == 1)
                    {
                        radioButOneF.Checked = true;
                    }
                    else
                    {
                        if (textNumber == 2)
                        {
                            radioButTwoF.Checked = true;
                        }
                    }
                    break;
                case 3:
                    // Only 0 to 2 are accepted, matching the three rotation items and the three
                    // end-mark images added in InitializeComponent.
                    if (textNumber < 3 && textNumber > -1)
                    {
                        cBoxRotation.SelectedIndex = textNumber;
                    }
                    break;
                case 4:

                    if (textNumber < 3 && textNumber > -1)
                    {
                        imgListCBoxEndMarks.SelectedIndex = textNumber;
                    }
                    break;
                case 5:
                    chkBoxDimensions.Checked = state;
                    break;
                case 6:
                    chkBoxExaggeration.Checked = state;
                    break;
                case 7:
                    chkBoxBendRadius.Checked = state;
                    break;
                case 8:
                    chkBoxBendAngle.Checked = state;
                    break;
            }
        }


        #endregion

        #region Event handlers


        private void OkButtonClick(object sender, EventArgs e)
        {
            // Setting the form's DialogResult to OK closes the modal dialog with an OK result.
            DialogResult = DialogResult.OK;
        }

        private void RadioButOneFCheckedChanged(object sender, EventArgs e)
        {
            // The one-factor box is editable only while its radio button is checked.
            tBoxOneF.Enabled = radioButOneF.Checked;
        }

        private void RadioButTwoFCheckedChanged(object sender, EventArgs e)
        {
            tBoxTwoFx.Enabled = radioButTwoF.Checked;
            tBoxTwoFy.Enabled = radioButTwoF.Checked;
        }

        #endregion

        #region Dispose and InitializeComponent()

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Item order in cBoxRotation and in imageListEndMarks fixes the indices 0 to 2 that
        /// GetText writes and SetTextProperties accepts. Reordering them changes what stored
        /// strings mean.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(PulloutDialog));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.labelRotation = new System.Windows.Forms.Label();
            this.labelEndMarks = new System.Windows.Forms.Label();
            this.scaleBy = new System.Windows.Forms.GroupBox();
            this.labelY = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.tBoxTwoFy = new System.Windows.Forms.TextBox();
            this.tBoxTwoFx = new System.Windows.Forms.TextBox();
            this.tBoxOneF = new System.Windows.Forms.TextBox();
            this.radioButTwoF = new System.Windows.Forms.RadioButton();
            this.radioButOneF = new System.Windows.Forms.RadioButton();
            this.radioButAuto = new System.Windows.Forms.RadioButton();
            this.chkBoxBendAngle = new System.Windows.Forms.CheckBox();
            this.chkBoxBendRadius = new System.Windows.Forms.CheckBox();
            this.chkBoxExaggeration = new System.Windows.Forms.CheckBox();
            this.chkBoxDimensions = new System.Windows.Forms.CheckBox();
            this.imageListEndMarks = new System.Windows.Forms.ImageList(this.components);
            this.imgListCBoxEndMarks = new Tekla.Structures.Dialog.UIControls.ImageListComboBox();
            this.cBoxRotation = new System.Windows.Forms.ComboBox();
            this.groupBoxWithCheckBoxes = new System.Windows.Forms.GroupBox();
            this.scaleBy.SuspendLayout();
            this.groupBoxWithCheckBoxes.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.structuresExtender.SetAttributeName(this.okButton, null);
            this.structuresExtender.SetAttributeTypeName(this.okButton, null);
            this.structuresExtender.SetBindPropertyName(this.okButton, null);
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(3, 110);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(92, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "albl_OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // cancelButton
            // 
            this.structuresExtender.SetAttributeName(this.cancelButton, null);
            this.structuresExtender.SetAttributeTypeName(this.cancelButton, null);
            this.structuresExtender.SetBindPropertyName(this.cancelButton, null);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(127, 110);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(92, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "albl_Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // labelRotation
            // 
            this.structuresExtender.SetAttributeName(this.labelRotation, null);
            this.structuresExtender.SetAttributeTypeName(this.labelRotation, null);
            this.labelRotation.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelRotation, null);
            this.labelRotation.Location = new System.Drawing.Point(3, 140);
            this.labelRotation.Name = "labelRotation";
            this.labelRotation.Size = new System.Drawing.Size(69, 13);
            this.labelRotation.TabIndex = 62;
            this.labelRotation.Text = "albl_Rotation";
            // 
            // labelEndMarks
            // 
            this.structuresExtender.SetAttributeName(this.labelEndMarks, null);
            this.structuresExtender.SetAttributeTypeName(this.labelEndMarks, null);
            this.labelEndMarks.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelEndMarks, null);
            this.labelEndMarks.Location = new System.Drawing.Point(3, 164);
            this.labelEndMarks.Name = "labelEndMarks";
            this.labelEndMarks.Size = new System.Drawing.Size(83, 13);
            this.labelEndMarks.TabIndex = 76;
            this.labelEndMarks.Text = "albl_End_Marks";
            // 
            // scaleBy
            // 
            this.structuresExtender.SetAttributeName(this.scaleBy, null);
            this.structuresExtender.SetAttributeTypeName(this.scaleBy, null);
            this.structuresExtender.SetBindPropertyName(this.scaleBy, null);
            this.scaleBy.Controls.Add(this.labelY);
            this.scaleBy.Controls.Add(this.labelX);
            this.scaleBy.Controls.Add(this.tBoxTwoFy);
            this.scaleBy.Controls.Add(this.tBoxTwoFx);
            this.scaleBy.Controls.Add(this.tBoxOneF);
            this.scaleBy.Controls.Add(this.radioButTwoF);
            this.scaleBy.Controls.Add(this.radioButOneF);
            this.scaleBy.Controls.Add(this.radioButAuto);
            this.scaleBy.Location = new System.Drawing.Point(1, 8);
            this.scaleBy.Name = "scaleBy";
            this.scaleBy.Size = new System.Drawing.Size(237, 120);
            this.scaleBy.TabIndex = 1;
            this.scaleBy.TabStop = false;
            this.scaleBy.Text = "albl_Scale_by";
            // 
            // labelY
            // 
            this.structuresExtender.SetAttributeName(this.labelY, null);
            this.structuresExtender.SetAttributeTypeName(this.labelY, null);
            this.labelY.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelY, null);
            this.labelY.Location = new System.Drawing.Point(110, 92);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(15, 13);
            this.labelY.TabIndex = 7;
            this.labelY.Text = "y:";
            // 
            // labelX
            // 
            this.structuresExtender.SetAttributeName(this.labelX, null);
            this.structuresExtender.SetAttributeTypeName(this.labelX, null);
            this.labelX.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.labelX, null);
            this.labelX.Location = new System.Drawing.Point(110, 69);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(15, 13);
            this.labelX.TabIndex = 6;
            this.labelX.Text = "x:";
            // 
            // tBoxTwoFy
            // 
            this.structuresExtender.SetAttributeName(this.tBoxTwoFy, null);
            this.structuresExtender.SetAttributeTypeName(this.tBoxTwoFy, null);
            this.structuresExtender.SetBindPropertyName(this.tBoxTwoFy, null);
            this.tBoxTwoFy.Location = new System.Drawing.Point(130, 89);
            this.tBoxTwoFy.Name = "tBoxTwoFy";
            this.tBoxTwoFy.Size = new System.Drawing.Size(100, 20);
            this.tBoxTwoFy.TabIndex = 6;
            // 
            // tBoxTwoFx
            // 
            this.structuresExtender.SetAttributeName(this.tBoxTwoFx, null);
            this.structuresExtender.SetAttributeTypeName(this.tBoxTwoFx, null);
            this.structuresExtender.SetBindPropertyName(this.tBoxTwoFx, null);
            this.tBoxTwoFx.Location = new System.Drawing.Point(130, 64);
            this.tBoxTwoFx.Name = "tBoxTwoFx";
            this.tBoxTwoFx.Size = new System.Drawing.Size(100, 20);
            this.tBoxTwoFx.TabIndex = 5;
            // 
            // tBoxOneF
            // 
            this.structuresExtender.SetAttributeName(this.tBoxOneF, null);
            this.structuresExtender.SetAttributeTypeName(this.tBoxOneF, "Double");
            this.structuresExtender.SetBindPropertyName(this.tBoxOneF, null);
            this.tBoxOneF.Location = new System.Drawing.Point(130, 39);
            this.tBoxOneF.Name = "tBoxOneF";
            this.tBoxOneF.Size = new System.Drawing.Size(100, 20);
            this.tBoxOneF.TabIndex = 4;
            // 
            // radioButTwoF
            // 
            this.structuresExtender.SetAttributeName(this.radioButTwoF, null);
            this.structuresExtender.SetAttributeTypeName(this.radioButTwoF, null);
            this.radioButTwoF.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.radioButTwoF, null);
            this.radioButTwoF.Location = new System.Drawing.Point(3, 67);
            this.radioButTwoF.Name = "radioButTwoF";
            this.radioButTwoF.Size = new System.Drawing.Size(106, 17);
            this.radioButTwoF.TabIndex = 3;
            this.radioButTwoF.TabStop = true;
            this.radioButTwoF.Text = "albl_Two_factors";
            this.radioButTwoF.UseVisualStyleBackColor = true;
            this.radioButTwoF.CheckedChanged += new System.EventHandler(this.RadioButTwoFCheckedChanged);
            // 
            // radioButOneF
            // 
            this.structuresExtender.SetAttributeName(this.radioButOneF, null);
            this.structuresExtender.SetAttributeTypeName(this.radioButOneF, null);
            this.radioButOneF.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.radioButOneF, null);
            this.radioButOneF.Location = new System.Drawing.Point(3, 43);
            this.radioButOneF.Name = "radioButOneF";
            this.radioButOneF.Size = new System.Drawing.Size(100, 17);
            this.radioButOneF.TabIndex = 2;
            this.radioButOneF.TabStop = true;
            this.radioButOneF.Text = "albl_One_factor";
            this.radioButOneF.UseVisualStyleBackColor = true;
            this.radioButOneF.CheckedChanged += new System.EventHandler(this.RadioButOneFCheckedChanged);
            // 
            // radioButAuto
            // 
            this.structuresExtender.SetAttributeName(this.radioButAuto, null);
            this.structuresExtender.SetAttributeTypeName(this.radioButAuto, null);
            this.radioButAuto.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.radioButAuto, null);
            this.radioButAuto.Checked = true;
            this.radioButAuto.Location = new System.Drawing.Point(3, 19);
            this.radioButAuto.Name = "radioButAuto";
            this.radioButAuto.Size = new System.Drawing.Size(69, 17);
            this.radioButAuto.TabIndex = 1;
            this.radioButAuto.TabStop = true;
            this.radioButAuto.Text = "albl_Auto";
            this.radioButAuto.UseVisualStyleBackColor = true;
            // 
            // chkBoxBendAngle
            // 
            this.structuresExtender.SetAttributeName(this.chkBoxBendAngle, null);
            this.structuresExtender.SetAttributeTypeName(this.chkBoxBendAngle, null);
            this.chkBoxBendAngle.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.chkBoxBendAngle, null);
            this.chkBoxBendAngle.Location = new System.Drawing.Point(3, 86);
            this.chkBoxBendAngle.Name = "chkBoxBendAngle";
            this.chkBoxBendAngle.Size = new System.Drawing.Size(119, 17);
            this.chkBoxBendAngle.TabIndex = 4;
            this.chkBoxBendAngle.Text = "albl_Bending_angle";
            this.chkBoxBendAngle.UseVisualStyleBackColor = true;
            // 
            // chkBoxBendRadius
            // 
            this.structuresExtender.SetAttributeName(this.chkBoxBendRadius, null);
            this.structuresExtender.SetAttributeTypeName(this.chkBoxBendRadius, null);
            this.chkBoxBendRadius.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.chkBoxBendRadius, null);
            this.chkBoxBendRadius.Location = new System.Drawing.Point(3, 63);
            this.chkBoxBendRadius.Name = "chkBoxBendRadius";
            this.chkBoxBendRadius.Size = new System.Drawing.Size(121, 17);
            this.chkBoxBendRadius.TabIndex = 3;
            this.chkBoxBendRadius.Text = "albl_Bending_radius";
            this.chkBoxBendRadius.UseVisualStyleBackColor = true;
            // 
            // chkBoxExaggeration
            // 
            this.structuresExtender.SetAttributeName(this.chkBoxExaggeration, null);
            this.structuresExtender.SetAttributeTypeName(this.chkBoxExaggeration, null);
            this.chkBoxExaggeration.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.chkBoxExaggeration, null);
            this.chkBoxExaggeration.Checked = true;
            this.chkBoxExaggeration.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxExaggeration.Location = new System.Drawing.Point(3, 40);
            this.chkBoxExaggeration.Name = "chkBoxExaggeration";
            this.chkBoxExaggeration.Size = new System.Drawing.Size(110, 17);
            this.chkBoxExaggeration.TabIndex = 2;
            this.chkBoxExaggeration.Text = "albl_Exaggeration";
            this.chkBoxExaggeration.UseVisualStyleBackColor = true;
            // 
            // chkBoxDimensions
            // 
            this.structuresExtender.SetAttributeName(this.chkBoxDimensions, null);
            this.structuresExtender.SetAttributeTypeName(this.chkBoxDimensions, null);
            this.chkBoxDimensions.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.chkBoxDimensions, null);
            this.chkBoxDimensions.Checked = true;
            this.chkBoxDimensions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxDimensions.Location = new System.Drawing.Point(3, 17);
            this.chkBoxDimensions.Name = "chkBoxDimensions";
            this.chkBoxDimensions.Size = new System.Drawing.Size(102, 17);
            this.chkBoxDimensions.TabIndex = 1;
            this.chkBoxDimensions.Text = "albl_Dimensions";
            this.chkBoxDimensions.UseVisualStyleBackColor = true;
            // 
            // imageListEndMarks
            // 
            this.imageListEndMarks.ImageStream =
                ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEndMarks.ImageStream")));
            this.imageListEndMarks.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListEndMarks.Images.SetKeyName(0, "noneEnd.png");
            this.imageListEndMarks.Images.SetKeyName(1, "singleEnd.png");
            this.imageListEndMarks.Images.SetKeyName(2, "bothEnd.png");
            // 
            // imgListCBoxEndMarks
            // 
            this.structuresExtender.SetAttributeName(this.imgListCBoxEndMarks, null);
            this.structuresExtender.SetAttributeTypeName(this.imgListCBoxEndMarks, null);
            this.imgListCBoxEndMarks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.imgListCBoxEndMarks.BackColor = System.Drawing.Color.Transparent;
            this.imgListCBoxEndMarks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.structuresExtender.SetBindPropertyName(this.imgListCBoxEndMarks, null);
            this.imgListCBoxEndMarks.DefaultValue = "";
            this.imgListCBoxEndMarks.HoverColor = System.Drawing.Color.DodgerBlue;
            this.imgListCBoxEndMarks.ImageList = this.imageListEndMarks;
            this.imgListCBoxEndMarks.Location = new System.Drawing.Point(130, 158);
            this.imgListCBoxEndMarks.MaximumSize = new System.Drawing.Size(100, 21);
            this.imgListCBoxEndMarks.MinimumSize = new System.Drawing.Size(100, 21);
            this.imgListCBoxEndMarks.Name = "imgListCBoxEndMarks";
            this.imgListCBoxEndMarks.SelectedIndex = 0;
            this.imgListCBoxEndMarks.SelectedItem = ((object)(resources.GetObject("imgListCBoxEndMarks.SelectedItem")));
            this.imgListCBoxEndMarks.Size = new System.Drawing.Size(100, 21);
            this.imgListCBoxEndMarks.TabIndex = 3;
            this.imgListCBoxEndMarks.ToolTipText = "";
            // 
            // cBoxRotation
            // 
            this.structuresExtender.SetAttributeName(this.cBoxRotation, null);
            this.structuresExtender.SetAttributeTypeName(this.cBoxRotation, null);
            this.structuresExtender.SetBindPropertyName(this.cBoxRotation, null);
            this.cBoxRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBoxRotation.FormattingEnabled = true;
            this.cBoxRotation.Items.AddRange(new object[] {
            "albl_Automatic",
            "albl_Plane",
            "albl_3D"});
            this.cBoxRotation.Location = new System.Drawing.Point(130, 134);
            this.cBoxRotation.Name = "cBoxRotation";
            this.cBoxRotation.Size = new System.Drawing.Size(102, 21);
            this.cBoxRotation.TabIndex = 2;
            // 
            // groupBoxWithCheckBoxes
            // 
            this.structuresExtender.SetAttributeName(this.groupBoxWithCheckBoxes, null);
            this.structuresExtender.SetAttributeTypeName(this.groupBoxWithCheckBoxes, null);
            this.structuresExtender.SetBindPropertyName(this.groupBoxWithCheckBoxes, null);
            this.groupBoxWithCheckBoxes.Controls.Add(this.chkBoxBendAngle);
            this.groupBoxWithCheckBoxes.Controls.Add(this.chkBoxBendRadius);
            this.groupBoxWithCheckBoxes.Controls.Add(this.cancelButton);
            this.groupBoxWithCheckBoxes.Controls.Add(this.chkBoxExaggeration);
            this.groupBoxWithCheckBoxes.Controls.Add(this.okButton);
            this.groupBoxWithCheckBoxes.Controls.Add(this.chkBoxDimensions);
            this.groupBoxWithCheckBoxes.Location = new System.Drawing.Point(1, 180);
            this.groupBoxWithCheckBoxes.Name = "groupBoxWithCheckBoxes";
            this.groupBoxWithCheckBoxes.Size = new System.Drawing.Size(237, 141);
            this.groupBoxWithCheckBoxes.TabIndex = 4;
            this.groupBoxWithCheckBoxes.TabStop = false;
            // 
            // PulloutDialog
            // 
            this.AcceptButton = this.okButton;
            this.structuresExtender.SetAttributeName(this, null);
            this.structuresExtender.SetAttributeTypeName(this, null);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.structuresExtender.SetBindPropertyName(this, null);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(235, 322);
            this.Controls.Add(this.groupBoxWithCheckBoxes);
            this.Controls.Add(this.cBoxRotation);
            this.Controls.Add(this.imgListCBoxEndMarks);
            this.Controls.Add(this.labelRotation);
            this.Controls.Add(this.labelEndMarks);
            this.Controls.Add(this.scaleBy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PulloutDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "albl_Pullout_picture";
            this.scaleBy.ResumeLayout(false);
            this.scaleBy.PerformLayout();
            this.groupBoxWithCheckBoxes.ResumeLayout(false);
            this.groupBoxWithCheckBoxes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
