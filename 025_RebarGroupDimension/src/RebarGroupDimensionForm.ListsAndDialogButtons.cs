namespace RebarGroupDimension
{
    using System;
    using static cs_net_lib.Drawings;
    using Tekla.Structures.Dialog;

    /// <summary>
    /// Main plugin form.
    /// </summary>
    public partial class RebarGroupDimensionForm : PluginFormBase
    {
        /// <summary>
        /// Modifies the UI when the selection is changed for the extra marks behind.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void ExtraMarksBehindActiveComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first entry (index 0) counts as active; no selection (-1) counts as
            // inactive. Both flags are read on every change so the two halves of the tab are
            // always set together.
            bool enableFront = this.extraMarksFrontActiveComboBox.SelectedIndex == 0;
            bool enableBehind = this.extraMarksBehindActiveComboBox.SelectedIndex == 0;
            this.ChangeVisibilityControlsOnExtraMarkTabpage(enableFront, enableBehind);
        }

        /// <summary>
        /// Modifies the UI when the selection is changed for the extra marks in the front.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void ExtraMarksFrontActiveComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule as the behind handler: index 0 means active for either side.
            bool enableFront = this.extraMarksFrontActiveComboBox.SelectedIndex == 0;
            bool enableBehind = this.extraMarksBehindActiveComboBox.SelectedIndex == 0;
            this.ChangeVisibilityControlsOnExtraMarkTabpage(enableFront, enableBehind);
        }

        /// <summary>
        /// Fill the left listbox.
        /// </summary>
        /// <param name="listBox">join the controls listbox to use the method.</param>
        private void FillLeftListBox(System.Windows.Forms.ListBox listBox)
        {
            // Cleared first so reloading does not duplicate rows. Rows follow Enum.GetValues order
            // with PulloutPicture left out, so from that member on, a row index is one less than
            // its position in the enum.
            listBox.Items.Clear();

            // Fill the left listbox
            foreach (DrawingMark.AttributeTypes attributesValue in Enum.GetValues(typeof(DrawingMark.AttributeTypes)))
            {
                // Skip the unused translation
                if (attributesValue != DrawingMark.AttributeTypes.PulloutPicture)
                {
                    listBox.Items.Add(this.Localization.GetText(attributesValue.GetTranslationValue()));
                }
            }
        }
        
        /// <summary>
        /// Fill the right listbox based on string and attributes for the specific listbox.
        /// </summary>
        /// <param name="listBox">join the controls listbox to use the method.</param>
        /// <param name="textBox">join the controls textbox to use the method.</param>
        /// <param name="markNumber">join the controls markNumber to use the method.</param>
        private void FillRightListBox(System.Windows.Forms.ListBox listBox, System.Windows.Forms.TextBox textBox, int markNumber)
        {
            // Codes in this list are shown by their translated attribute name even when the token
            // carries text after the dot; tokens with any other code show that text instead.
            System.Collections.Generic.List<int> properties = new System.Collections.Generic.List<int>();
            properties.Add(DrawingMark.AttributeTypes.Length.GetCodeValue());
            properties.Add(DrawingMark.AttributeTypes.Number.GetCodeValue());
            properties.Add(DrawingMark.AttributeTypes.CC.GetCodeValue());
            properties.Add(DrawingMark.AttributeTypes.CCMin.GetCodeValue());
            properties.Add(DrawingMark.AttributeTypes.CCMax.GetCodeValue());
            properties.Add(DrawingMark.AttributeTypes.CCExact.GetCodeValue());
            properties.Add(DrawingMark.AttributeTypes.CCTarget.GetCodeValue());
            properties.Add(DrawingMark.AttributeTypes.LengthItemized1.GetCodeValue());
            properties.Add(DrawingMark.AttributeTypes.LengthItemized2.GetCodeValue());

            // The system.String variable used for comparison with value
            string attributesValue = string.Empty;
            listBox.Items.Clear();

            // If the string is empty, the program add "Not Used" automatically in the textbox
            if (textBox.Text == null || textBox.Text == string.Empty)
            {
                this.SetTextBox(textBox, markNumber);
            }

            // Going thru all the attributes value in the string
            if (textBox.Text != null && textBox.Text != string.Empty)
            {
                // Empty entries are dropped, so doubled or trailing separators produce no row.
                // RemoveTextFromTBox and the swap helpers split the same text the same way, so
                // token positions are counted alike there.
                string[] values = textBox.Text.Split(this.separator, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < values.Length; i++)
                {
                    int convertedNumber = 0;
                    // A token that is a whole integer is a plain attribute code. Casting any
                    // integer to the enum compiles and runs even when no member has that value.
                    if (int.TryParse(values[i], out convertedNumber))
                    {
                        // NewLine is the only plain code whose key is shown without passing
                        // through Localization.GetText.
                        if (convertedNumber != DrawingMark.AttributeTypes.NewLine.GetCodeValue())
                        {
                            attributesValue = this.Localization.GetText(((DrawingMark.AttributeTypes)convertedNumber).GetTranslationValue());
                        }
                        else
                        {
                            // "NewLine" is added to the right listbox without translation
                            attributesValue = ((DrawingMark.AttributeTypes)convertedNumber).GetTranslationValue();
                        }

                        listBox.Items.Add(attributesValue);
                    }
                    else
                    {                        
                        // Splitting the "attributesValue" by decimal ex. "4.CEP:C_Name" to "04" and "CEP:C_Name"
                        string[] tempValue = values[i].Split(new char[] { '.' });

                        // Skip NEW Field ex "12."
                        if (values[i].Length > 3)
                        {
                            attributesValue = values[i].Substring(3);
                        }

                        // If the first number in the "tempValue" index are numbers the following actions are taken:
                        if (int.TryParse(tempValue[0], out convertedNumber))
                        {
                            // A NewLine code with suffix text is rewritten to the PulloutPicture
                            // code. This changes the saved text as well as the row shown.
                            if (convertedNumber == DrawingMark.AttributeTypes.NewLine.GetCodeValue())
                            {
                                // Change "NewLine" to "Pull-out picture" for this and rejoin
                                convertedNumber = DrawingMark.AttributeTypes.PulloutPicture.GetCodeValue();
                                tempValue[0] = convertedNumber.ToString();
                                // Rejoining with "." puts back every dot the split removed, so a
                                // suffix such as "a.b" survives unchanged.
                                values[i] = string.Join(".", tempValue);

                                // Update the textBox for the rightlistbox and markitems
                                textBox.Text = string.Join(this.separator[0], values);
                                // The mark items must be updated with the rewritten text so they
                                // and the textbox stay in step.
                                this.SetMarkItemsProperty(textBox, markNumber);
                            }

                            if (properties.Contains(convertedNumber))
                            {
                                // The text is added after ex. Area:25
                                attributesValue = ((DrawingMark.AttributeTypes)convertedNumber).GetTranslationValue();
                                attributesValue = this.Localization.GetText(attributesValue);
                            }

                            // The attributesValue (convertedNumber) is added to the right listbox
                            listBox.Items.Add(attributesValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hide marks components.
        /// </summary>
        /// <param name="markNumber">the markNumber for identifying the correct components to hide</param>
        /// <param name="enable">display components or not</param>
        /// <param name="indexNumber">the index number for the specific component</param>
        private void HideMarkComponents(int markNumber, bool enable, int indexNumber)
        {
            // markNumber 1 to 4 selects the main, number, front or behind group; any other value
            // changes nothing.
            switch (markNumber)
            {
                case 1:

                    // Mark components display / not display
                    this.lblMark1Units.Visible = enable;
                    this.cBoxMarkUnits.Visible = enable;

                    this.lblMark1Format.Visible = enable;
                    this.cBoxMarkFormat.Visible = enable;

                    this.lblMark1Precision.Visible = enable;
                    this.cBoxMarkPrecision.Visible = enable;

                    // Length1 appears only for index 4, and Length2 only for index 18 or 19, each
                    // of them only while the group is shown.
                    this.cBoxMarkLength1.Visible = enable && indexNumber == 4;
                    this.cBoxMarkLength2.Visible = enable && (indexNumber == 18 || indexNumber == 19);                   
                    break;
                case 2:

                    // Number mark components display / not display
                    this.lblNumberMark1Units.Visible = enable;
                    this.cBoxNumberMarkUnits.Visible = enable;

                    this.lblNumberMark1Format.Visible = enable;
                    this.cBoxNumberMarkFormat.Visible = enable;

                    this.lblNumberMark1Precision.Visible = enable;
                    this.cBoxNumberMarkPrecision.Visible = enable;

                    this.cBoxNumberMarkLength1.Visible = enable && indexNumber == 4;
                    this.cBoxNumberMarkLength2.Visible = enable && (indexNumber == 18 || indexNumber == 19);
                    break;
                case 3:

                    // Extra Mark In-front components display / not display
                    this.lbExtraMarkFrontUnit.Visible = enable;
                    this.cBoxExtraMarkFrontUnits.Visible = enable;

                    this.lbExtraMarkFrontFormat.Visible = enable;
                    this.cBoxExtraMarkFrontFormat.Visible = enable;

                    this.lbExtraMarkFrontPrecision.Visible = enable;
                    this.cBoxExtraMarkFrontPrecission.Visible = enable;

                    this.cBoxExtraMarkFrontLength1.Visible = enable && indexNumber == 4;
                    this.cBoxExtraMarkFrontLength2.Visible = enable && (indexNumber == 18 || indexNumber == 19);
                    break;
                case 4:
                    
                    // Extra Mark In-back components display / not display
                    this.lbExtraMarkBehindUnit.Visible = enable;
                    this.cBoxExtraMarkBehindUnits.Visible = enable;
                    
                    this.lbExtraMarkBehindFormat.Visible = enable;
                    this.cBoxExtraMarkBehindFormat.Visible = enable;
                    
                    this.lbExtraMarkBehindPrecision.Visible = enable;
                    this.cBoxExtraMarkBehindPrecission.Visible = enable;

                    this.cBoxExtraMarkBehindLength1.Visible = enable && indexNumber == 4;
                    this.cBoxExtraMarkBehindLength2.Visible = enable && (indexNumber == 18 || indexNumber == 19);
                    break;
            }
        }

        /// <summary>
        /// Change visibility same time for al controls on "Extra Mark" tabpage.
        /// </summary>
        /// <param name="activeExtraMarksAtBegin">The front containers active or not - True or False</param>
        /// <param name="activeExtraMarksBehind">The back containers active or not - True or False</param>
        private void ChangeVisibilityControlsOnExtraMarkTabpage(bool activeExtraMarksAtBegin, bool activeExtraMarksBehind)
        {
            // In-Front components display / not display
            this.listBoxExtraMarksFrontLeft.Enabled = activeExtraMarksAtBegin;
            this.butAddExtraMarkFront.Enabled = activeExtraMarksAtBegin;
            this.butRemoveExtraMarkFront.Enabled = activeExtraMarksAtBegin;
            this.listBoxExtraMarksFrontRight.Enabled = activeExtraMarksAtBegin;
            this.butUpExtraMarkFront.Enabled = activeExtraMarksAtBegin;
            this.butDownExtraMarkFront.Enabled = activeExtraMarksAtBegin;
            this.extraMarksFrontTextPropComboBox.Enabled = activeExtraMarksAtBegin;
            this.textBoxExtraMarksFrontTextBox.Enabled = activeExtraMarksAtBegin;
            this.extraMarksFrontPosPlaceComboBox.Enabled = activeExtraMarksAtBegin;
            this.extraMarksFrontPosPropComboBox.Enabled = activeExtraMarksAtBegin;
            this.cBoxExtraMarkFrontUnits.Enabled = activeExtraMarksAtBegin;
            this.cBoxExtraMarkFrontPrecission.Enabled = activeExtraMarksAtBegin;
            this.cBoxExtraMarkFrontFormat.Enabled = activeExtraMarksAtBegin;
            this.cBoxExtraMarkFrontLength2.Enabled = activeExtraMarksAtBegin;
            this.extraMarksParamaterC1_ComboBox.Enabled = activeExtraMarksAtBegin;
            this.extraMarksInFrontImageListComboBox.Enabled = activeExtraMarksAtBegin;
            
            // In-Back components display / not display
            this.listBoxExtraMarksBehindLeft.Enabled = activeExtraMarksBehind;
            this.butAddExtraMarkBehind.Enabled = activeExtraMarksBehind;
            this.butRemoveExtraMarkBehind.Enabled = activeExtraMarksBehind;
            this.listBoxExtraMarksBehindRight.Enabled = activeExtraMarksBehind;
            this.butUpExtraMarkBehind.Enabled = activeExtraMarksBehind;
            this.butDownExtraMarkBehind.Enabled = activeExtraMarksBehind;
            this.extraMarksBehindTextPropComboBox.Enabled = activeExtraMarksBehind;
            this.textBoxExtraMarksBehindTextBox.Enabled = activeExtraMarksBehind;
            this.extraMarksBehindPosPlaceComboBox.Enabled = activeExtraMarksBehind;
            this.textBoxExtraMarksBehindTextBox.Enabled = activeExtraMarksBehind;
            this.extraMarksBehindPosPropComboBox.Enabled = activeExtraMarksBehind;
            this.cBoxExtraMarkBehindUnits.Enabled = activeExtraMarksBehind;
            this.cBoxExtraMarkBehindPrecission.Enabled = activeExtraMarksBehind;
            this.cBoxExtraMarkBehindFormat.Enabled = activeExtraMarksBehind;
            this.cBoxExtraMarkBehindLength2.Enabled = activeExtraMarksBehind;
            this.extraMarksParamaterC2_ComboBox.Enabled = activeExtraMarksBehind;
            this.extraMarksBehindImageListComboBox.Enabled = activeExtraMarksBehind;

            // If all marks behind or in front are set to NotActive, then disable the parameterA and B
            if (activeExtraMarksAtBegin || activeExtraMarksBehind)
            {
                this.extraMarksParamaterA_ChomboBox.Enabled = true;
                this.extraMarksParamaterB_ComboBox.Enabled = true;
            }
            else
            {
                this.extraMarksParamaterA_ChomboBox.Enabled = false;
                this.extraMarksParamaterB_ComboBox.Enabled = false;
            }
        }

        /// <summary>
        /// Initialize frame color comboboxes
        /// </summary>
        private void InitializeFrameColorComboBoxes()
        {
            // Items are added before the style and selection are set. SelectedIndex 3 needs at
            // least four color names, or it is out of range. MaxDropDownItems accepts only 1 to
            // 100, so the name array must fit that range.
            this.comboBoxPositionNumberFrameColour.Items.AddRange(symbolColorComboboxColorNames);
            this.comboBoxPositionNumberFrameColour.MaxDropDownItems = symbolColorComboboxColorNames.Length;
            // With OwnerDrawFixed the rows are painted only by a DrawItem handler; the control
            // draws no text on its own.
            this.comboBoxPositionNumberFrameColour.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxPositionNumberFrameColour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPositionNumberFrameColour.Text = string.Empty;
            this.comboBoxPositionNumberFrameColour.SelectedIndex = 3;
        }

        /// <summary>
        /// Yes is index 0 and No is index 1; clearing first keeps repeated calls from duplicating
        /// them. No selection is made here.
        /// </summary>
        private void InitializeIrregularSpacesComboBox()
        {
            this.comboBoxConsiderIrregularSpaces.Items.Clear();
            this.comboBoxConsiderIrregularSpaces.Items.Add(this.Localization.GetText("albl_Yes"));
            this.comboBoxConsiderIrregularSpaces.Items.Add(this.Localization.GetText("albl_No"));
        }

        /// <summary>
        /// Initialize line color comboboxes
        /// </summary>
        private void InitializeLineColorComboBoxes()
        {
            // ConsiderRebarNotVisualized
            this.comboBoxLineColorRebarNotVisualized.Items.AddRange(symbolColorComboboxColorNames);
            this.comboBoxLineColorRebarNotVisualized.MaxDropDownItems = symbolColorComboboxColorNames.Length;
            this.comboBoxLineColorRebarNotVisualized.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxLineColorRebarNotVisualized.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLineColorRebarNotVisualized.Text = string.Empty;
            this.comboBoxLineColorRebarNotVisualized.SelectedIndex = 3;

            // Rebar
            this.comboBoxLineColorRebar.Items.AddRange(symbolColorComboboxColorNames);
            this.comboBoxLineColorRebar.MaxDropDownItems = symbolColorComboboxColorNames.Length;
            this.comboBoxLineColorRebar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxLineColorRebar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLineColorRebar.Text = string.Empty;
            this.comboBoxLineColorRebar.SelectedIndex = 3;

            // RebarGroup
            this.comboBoxLineColorGroup.Items.AddRange(symbolColorComboboxColorNames);
            this.comboBoxLineColorGroup.MaxDropDownItems = symbolColorComboboxColorNames.Length;
            this.comboBoxLineColorGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxLineColorGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLineColorGroup.Text = string.Empty;
            this.comboBoxLineColorGroup.SelectedIndex = 3;

            // Concrete
            this.comboBoxLineColorConcrete.Items.AddRange(symbolColorComboboxColorNames);
            this.comboBoxLineColorConcrete.MaxDropDownItems = symbolColorComboboxColorNames.Length;
            this.comboBoxLineColorConcrete.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxLineColorConcrete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLineColorConcrete.Text = string.Empty;
            this.comboBoxLineColorConcrete.SelectedIndex = 3;
        }

        /// <summary>
        /// The entry order fixes which SelectedIndex stands for each placement. Clearing first
        /// prevents duplicate entries.
        /// </summary>
        private void InitializePlacePositionAssemblyNumberComboBox()
        {
            this.placePosNrComboBox.Items.Clear();
            this.placePosNrComboBox.Items.Add(this.Localization.GetText("albl_Not"));
            this.placePosNrComboBox.Items.Add(this.Localization.GetText("albl_Before_main_mark"));
            this.placePosNrComboBox.Items.Add(this.Localization.GetText("albl_Behind_main_mark"));
            this.placePosNrComboBox.Items.Add(this.Localization.GetText("albl_Above_main_mark"));
            this.placePosNrComboBox.Items.Add(this.Localization.GetText("albl_Below_main_mark"));
        }

        /// <summary>
        /// Same Yes/No order as the irregular spaces box: Yes is 0 and No is 1. Clearing first
        /// prevents duplicates.
        /// </summary>
        private void InitializeRebarPositionsToDimlineComboBox()
        {
            this.comboBoxCCdistance.Items.Clear();
            this.comboBoxCCdistance.Items.Add(this.Localization.GetText("albl_Yes"));
            this.comboBoxCCdistance.Items.Add(this.Localization.GetText("albl_No"));
        }

        /// <summary>
        /// Initialize symbol color comboboxes
        /// </summary>
        private void InitializeSymbolColorComboBoxes()
        {
            // ConsiderRebarNotVisualized
            this.comboBoxSymbolColorRebarNotVisualized.Items.AddRange(symbolColorComboboxColorNames);
            this.comboBoxSymbolColorRebarNotVisualized.MaxDropDownItems = symbolColorComboboxColorNames.Length;
            this.comboBoxSymbolColorRebarNotVisualized.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSymbolColorRebarNotVisualized.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSymbolColorRebarNotVisualized.Text = string.Empty;
            this.comboBoxSymbolColorRebarNotVisualized.SelectedIndex = 3;

            // Rebar
            this.comboBoxSymbolColorRebar.Items.AddRange(symbolColorComboboxColorNames);
            this.comboBoxSymbolColorRebar.MaxDropDownItems = symbolColorComboboxColorNames.Length;
            this.comboBoxSymbolColorRebar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSymbolColorRebar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSymbolColorRebar.Text = string.Empty;
            this.comboBoxSymbolColorRebar.SelectedIndex = 3;

            // RebarGroup
            this.comboBoxSymbolColorGroup.Items.AddRange(symbolColorComboboxColorNames);
            this.comboBoxSymbolColorGroup.MaxDropDownItems = symbolColorComboboxColorNames.Length;
            this.comboBoxSymbolColorGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSymbolColorGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSymbolColorGroup.Text = string.Empty;
            this.comboBoxSymbolColorGroup.SelectedIndex = 3;

            // Concrete
            this.comboBoxSymbolColorConcrete.Items.AddRange(symbolColorComboboxColorNames);
            this.comboBoxSymbolColorConcrete.MaxDropDownItems = symbolColorComboboxColorNames.Length;
            this.comboBoxSymbolColorConcrete.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxSymbolColorConcrete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSymbolColorConcrete.Text = string.Empty;
            this.comboBoxSymbolColorConcrete.SelectedIndex = 3;
        }

        /// <summary>
        /// Fill symbol file comboboxes
        /// </summary>
        private void InitializeSymbolFileComboboxes()
        {
            // Fill list of symbols
            object[] items = new object[256];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = i;
            }

            this.comboBoxSymbolSymbolRebarNotVisualized.Items.AddRange(items);
            this.comboBoxSymbolSymbolRebar.Items.AddRange(items);
            this.comboBoxSymbolSymbolGroup.Items.AddRange(items);
            this.comboBoxSymbolSymbolConcrete.Items.AddRange(items);

            this.comboBoxSymbolSymbolRebarNotVisualized.SelectedIndex = 84;
            this.comboBoxSymbolSymbolRebar.SelectedIndex = 84;
            this.comboBoxSymbolSymbolGroup.SelectedIndex = 0;
            this.comboBoxSymbolSymbolConcrete.SelectedIndex = 0;

            // Fill list of symbol files
            Tekla.Structures.Drawing.StringList symbolFiles = Tekla.Structures.Drawing.SymbolLibrary.GetSymbolLibraries(true);

            // When no libraries are returned, the four symbol file boxes stay empty with no
            // selection.
            if (symbolFiles != null)
            {
                // Get files and put to drop down list
                string[] fileNames = symbolFiles.ToArray();

                this.comboBoxSymbolFileRebarNotVisualized.Items.AddRange(fileNames);
                this.comboBoxSymbolFileRebar.Items.AddRange(fileNames);
                this.comboBoxSymbolFileGroup.Items.AddRange(fileNames);
                this.comboBoxSymbolFileConcrete.Items.AddRange(fileNames);

                // Pre-select Xsteel
                int preSelectedIndex = symbolFiles.Contains("xsteel") ? symbolFiles.IndexOf("xsteel") : 0;
                this.comboBoxSymbolFileRebarNotVisualized.SelectedIndex = preSelectedIndex;
                this.comboBoxSymbolFileRebar.SelectedIndex = preSelectedIndex;
                this.comboBoxSymbolFileGroup.SelectedIndex = preSelectedIndex;
                this.comboBoxSymbolFileConcrete.SelectedIndex = preSelectedIndex;
            }
        }

        /// <summary>
        /// Change visibility when changing items in comboBox
        /// </summary>
        /// <param name="sender">Object activating event</param>
        /// <param name="e">Triggered event</param>
        private void LabelOrietnationTypesNormalImageListComboBoxImageListComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Label orientation Radial Normal components display / not display
            if (this.annotationTypeImageListComboBox.SelectedIndex >= 0 && this.annotationTypeImageListComboBox.SelectedIndex <= 5)
            {
                if ((this.labelOrietnationTypesNormalImageListComboBox.SelectedIndex == 2) || (this.labelOrietnationTypesNormalImageListComboBox.SelectedIndex == 3))
                {
                    this.textBoxNoteAngle.Enabled = true;
                }
                else
                {
                    this.textBoxNoteAngle.Enabled = false;
                }

                this.placePosNrComboBox.Enabled = true;
                // For the normal types the frame type box is always disabled, while the position
                // number and first line spacing boxes are always enabled.
                this.comboBoxPositionNumberFrameType.Enabled = false;
                this.textBoxFirstLineSpacingAbove.Enabled = true;
            }
        }

        /// <summary>
        /// Change visibility when changing items in comboBox
        /// </summary>
        /// <param name="sender">Object activating event</param>
        /// <param name="e">Triggered event</param>
        private void LabelOrietnationTypesRadialImageListComboBoxImageListComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Label orientation Radial 
            if (this.annotationTypeImageListComboBox.SelectedIndex >= 6 && this.annotationTypeImageListComboBox.SelectedIndex <= 10)
            {
                // The note angle is editable for radial orientations 4, 5, 10 and 11.
                if ((this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 11) || (this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 10) || (this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 4) || (this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 5))
                {
                    this.textBoxNoteAngle.Enabled = true;
                }
                else
                {
                    this.textBoxNoteAngle.Enabled = false;
                }

                // The position number placement is enabled only for orientations 8 to 11.
                if ((this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 10) || (this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 11) || (this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 8) || (this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 9))
                {
                    this.placePosNrComboBox.Enabled = true;
                }
                else
                {
                    this.placePosNrComboBox.Enabled = false;
                }

                // Taken together, the frame type is enabled for orientations 0 to 7 and disabled
                // for 8 and above and for no selection.
                bool visible = false;
                
                visible |= this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 4;
                visible |= this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 5;
                visible |= this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 6;
                visible |= this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 2;
                visible |= this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 1;
                visible |= this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 0;
                visible |= this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 3;
                visible |= this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 7;

                if (visible)
                {
                    this.comboBoxPositionNumberFrameType.Enabled = true;
                }
                else
                {
                    this.comboBoxPositionNumberFrameType.Enabled = false;
                }

                // First line spacing is disabled for 1 to 7 and enabled for 0, for 8 and above,
                // and for no selection.
                if ((this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 1) ||
                    (this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 2) ||
                    (this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 3) ||
                    (this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 4) ||
                    (this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 5) ||
                    (this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 6) ||
                    (this.labelOrietnationTypesRadialImageListComboBox.SelectedIndex == 7))
                {
                    this.textBoxFirstLineSpacingAbove.Enabled = false;
                }
                else
                {
                    this.textBoxFirstLineSpacingAbove.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Show unit and lenght for the extraMarks behind.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void ListBoxExtraMarksBehindRightSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Show unit, lenght for extraMarks behind
            if (this.extraMarkBehindItems != null && this.extraMarkBehindItems.Length > 0 && this.listBoxExtraMarksBehindRight.SelectedIndex > -1)
            {
#pragma warning disable SA1114 // Parameter list must follow declaration
                this.ShowMarkLenghtUnit(
                    this.extraMarkBehindItems,
                    this.listBoxExtraMarksBehindRight.SelectedIndex,
                    (int)MarkSelected.ExtraMarkBehindSelected);
#pragma warning restore SA1114 // Parameter list must follow declaration
            }
        }

        /// <summary>
        /// Show unit and lenght for the extraMarks front.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void ListBoxExtraMarksFrontRightSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Show unit, lenght for extraMarks front
            if (this.extraMarkOnFrontItems != null && this.extraMarkOnFrontItems.Length > 0 && this.listBoxExtraMarksFrontRight.SelectedIndex > -1)
            {
#pragma warning disable SA1114 // Parameter list must follow declaration
                this.ShowMarkLenghtUnit(
                    this.extraMarkOnFrontItems,
                    this.listBoxExtraMarksFrontRight.SelectedIndex,
                    (int)MarkSelected.ExtraMarkFrontSelected);
#pragma warning restore SA1114 // Parameter list must follow declaration
            }
        }

        /// <summary>
        /// Show unit and lenght for the mark.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void ListBoxMarkRightSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Show unit, lenght for mark
            if (this.markItems != null && this.markItems.Length > 0 && this.listBoxMarkRight.SelectedIndex > -1)
            {
#pragma warning disable SA1114 // Parameter list must follow declaration
                this.ShowMarkLenghtUnit(
                    this.markItems,
                    this.listBoxMarkRight.SelectedIndex,
                    (int)MarkSelected.MarkSelected);
#pragma warning restore SA1114 // Parameter list must follow declaration
            }
        }

        /// <summary>
        /// Show unit and lenght fotr the numbermark.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void ListBoxNumberMarkRightSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Show unit, lenght for NumberMark
            if (this.numberMarkItems != null && this.numberMarkItems.Length > 0 && this.listBoxNumberMarkRight.SelectedIndex > -1)
            {
#pragma warning disable SA1114 // Parameter list must follow declaration
                this.ShowMarkLenghtUnit(
                    this.numberMarkItems,
                    this.listBoxNumberMarkRight.SelectedIndex,
                    (int)MarkSelected.NumberMarkSelected);
#pragma warning restore SA1114 // Parameter list must follow declaration
            }
        }

        /// <summary>
        /// Load all attributes from the env and filling drop down list.
        /// </summary>
        private void LoadAttributes()
        {
            // Get a list of file paths to model and standard property files from environment.ini
            System.Collections.Generic.List<string> directories = Tekla.Structures.Dialog.UIControls.EnvironmentFiles.GetStandardPropertyFileDirectories();

            // Search all drtxt files from the list of directories
            System.Collections.Generic.List<string> files = Tekla.Structures.Dialog.UIControls.EnvironmentFiles.GetMultiDirectoryFileList(directories, "drtxt");

            // Fill the left listbox
            this.FillLeftListBox(this.listBoxMarkLeft);
            // All four left lists get the same content in the same order.
            this.FillLeftListBox(this.listBoxNumberMarkLeft);

            // Extra marks front and behind
            this.FillLeftListBox(this.listBoxExtraMarksFrontLeft);
            this.FillLeftListBox(this.listBoxExtraMarksBehindLeft);

            this.cBoxMarkText.Items.Clear();
            this.extraMarksFrontTextPropComboBox.Items.Clear();
            this.extraMarksBehindTextPropComboBox.Items.Clear();

            // The same file list fills all three text property boxes, so their indices agree with
            // one another.
            foreach (string filename in files)
            {
                this.cBoxMarkText.Items.Add(filename);
                this.extraMarksFrontTextPropComboBox.Items.Add(filename);
                this.extraMarksBehindTextPropComboBox.Items.Add(filename);
            }

            // Select first item
            if (this.cBoxMarkText.Items.Count > 0)
            {
                this.cBoxMarkText.SelectedIndex = 0;
            }
            else
            {
                this.cBoxMarkText.Text = string.Empty;
            }

            // Extra marks front and behind
            if (this.extraMarksFrontTextPropComboBox.Items.Count > 0)
            {
                this.extraMarksFrontTextPropComboBox.SelectedIndex = 0;
            }
            else
            {
                this.extraMarksFrontTextPropComboBox.Text = string.Empty;
            }

            if (this.extraMarksBehindTextPropComboBox.Items.Count > 0)
            {
                this.extraMarksBehindTextPropComboBox.SelectedIndex = 0;
            }
            else
            {
                this.extraMarksBehindTextPropComboBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Method which moves down the mark property in the list boxes and updates the textbox properly
        /// </summary>
        /// <param name="listBox">join the controls listbox to use the method.</param>
        private void MoveDownMarkProperty(System.Windows.Forms.ListBox listBox)
        {
            if (listBox.SelectedIndex < (listBox.Items.Count - 1))
            {
                // SWAPPING!
                this.SwapTextInMarkItems(listBox.SelectedIndex, listBox.SelectedIndex + 1);
                object helpObject = listBox.Items[listBox.SelectedIndex];
                listBox.Items[listBox.SelectedIndex] = listBox.Items[listBox.SelectedIndex + 1];
                listBox.Items[listBox.SelectedIndex + 1] = helpObject;

                // And refresh!
                listBox.Refresh();
                listBox.SelectedIndex += 1;
            }
        }

        /// <summary>
        /// Method which moves down the mark property in the list boxes and updates the textbox properly
        /// </summary>
        /// <param name="listBox">join the controls listbox to use the method.</param>
        /// <param name="textBox">textbox where information is fetched from.</param>
        /// <param name="markNumber">what mark should be edited, using the MarkNumberSelected enum.</param>
        private void MoveDownMarkProperty(System.Windows.Forms.ListBox listBox, System.Windows.Forms.TextBox textBox, int markNumber)
        {
            // The last row cannot move down.
            if (listBox.SelectedIndex < (listBox.Items.Count - 1))
            {
                // SWAPPING!
                this.SwapTextInTBox(textBox, listBox.SelectedIndex, listBox.SelectedIndex + 1, markNumber);
                object helpObject = listBox.Items[listBox.SelectedIndex];
                listBox.Items[listBox.SelectedIndex] = listBox.Items[listBox.SelectedIndex + 1];
                listBox.Items[listBox.SelectedIndex + 1] = helpObject;

                // And refresh!
                listBox.Refresh();
                // Moving the selection with the item raises SelectedIndexChanged, so the unit and
                // length controls update for the moved entry.
                listBox.SelectedIndex += 1;
            }
        }

        /// <summary>
        /// Method which moves up the mark property in the list boxes and updates the textbox properly
        /// </summary>
        /// <param name="listBox">join the controls listbox to use the method.</param>
        /// <param name="textBox">textbox where information is fetched from.</param>
        /// <param name="markNumber">what mark should be edited, using the MarkNumberSelected enum.</param>
        private void MoveUpMarkProperty(System.Windows.Forms.ListBox listBox, System.Windows.Forms.TextBox textBox, int markNumber)
        {
            // Row 0 cannot move up, and with no selection (-1) nothing happens.
            if (listBox.SelectedIndex > 0)
            {
                // SWAPPING!
                this.SwapTextInTBox(textBox, listBox.SelectedIndex, listBox.SelectedIndex - 1, markNumber);
                object helpObject = listBox.Items[listBox.SelectedIndex];
                listBox.Items[listBox.SelectedIndex] = listBox.Items[listBox.SelectedIndex - 1];
                listBox.Items[listBox.SelectedIndex - 1] = helpObject;

                // And refresh!
                listBox.Refresh();
                listBox.SelectedIndex -= 1;
            }
        }

        /// <summary>
        /// Change visibility when changing items in comboBox
        /// </summary>
        /// <param name="sender">Object activating event</param>
        /// <param name="e">Triggered event</param>
        private void NotVisibleImageListComboBoxImageListComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Consider rebar not visualize
            this.comboBoxLineColorRebarNotVisualized.Enabled = false;
            this.rebarLineImageListComboBoxNotVisualized.Enabled = false;
            this.comboBoxSymbolFileRebarNotVisualized.Enabled = false;
            this.comboBoxSymbolSymbolRebarNotVisualized.Enabled = false;
            this.comboBoxSymbolColorRebarNotVisualized.Enabled = false;
            this.textBoxSymbolHeightRebarNotVisualized.Enabled = false;

            // Choices 1, 3 and 5 enable only the line settings.
            if (this.linesSymbolsRnvImageListComboBox.SelectedIndex == 3 || this.linesSymbolsRnvImageListComboBox.SelectedIndex == 1 || this.linesSymbolsRnvImageListComboBox.SelectedIndex == 5)
            {
                this.comboBoxLineColorRebarNotVisualized.Enabled = true;
                this.rebarLineImageListComboBoxNotVisualized.Enabled = true;
            }

            // Choices 2, 4 and 6 enable both the line and the symbol settings.
            if (this.linesSymbolsRnvImageListComboBox.SelectedIndex == 4 || this.linesSymbolsRnvImageListComboBox.SelectedIndex == 2 || this.linesSymbolsRnvImageListComboBox.SelectedIndex == 6)
            {
                this.comboBoxLineColorRebarNotVisualized.Enabled = true;
                this.rebarLineImageListComboBoxNotVisualized.Enabled = true;
                this.comboBoxSymbolFileRebarNotVisualized.Enabled = true;
                this.comboBoxSymbolSymbolRebarNotVisualized.Enabled = true;
                this.comboBoxSymbolColorRebarNotVisualized.Enabled = true;
                this.textBoxSymbolHeightRebarNotVisualized.Enabled = true;
            }

            // Choice 7 enables the symbol settings without the line settings.
            if (this.linesSymbolsRnvImageListComboBox.SelectedIndex == 7)
            {
                this.comboBoxSymbolFileRebarNotVisualized.Enabled = true;
                this.comboBoxSymbolSymbolRebarNotVisualized.Enabled = true;
                this.comboBoxSymbolColorRebarNotVisualized.Enabled = true;
                this.textBoxSymbolHeightRebarNotVisualized.Enabled = true;
            }
        }

        /// <summary>
        /// Click event to run the Apply method.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void OkApplyModifyGetOnOffCancelApplyClicked(object sender, System.EventArgs e)
        {
            this.Apply();
        }

        /// <summary>
        /// Click event to close the plugin.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void OkApplyModifyGetOnOffCancelCancelClicked(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Click event that takes information from the selected rebar.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void OkApplyModifyGetOnOffCancelGetClicked(object sender, System.EventArgs e)
        {
            this.Get();
        }

        /// <summary>
        /// Click event that runs the modify method.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void OkApplyModifyGetOnOffCancelModifyClicked(object sender, System.EventArgs e)
        {
            this.Modify();
        }

        /// <summary>
        /// Click event that does both the apply method and close the plugin.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void OkApplyModifyGetOnOffCancelOkClicked(object sender, System.EventArgs e)
        {
            // Apply runs before Close, so it reads the controls while the form is still open.
            this.Apply();
            this.Close();
        }

        /// <summary>
        /// Click event that toggles the selection.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void OkApplyModifyGetOnOffCancelOnOffClicked(object sender, System.EventArgs e)
        {
            this.ToggleSelection();
        }

        /// <summary>
        /// Dialog help tool opens the help file.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="hlpevent">Information about the help event.</param>
        private void RebarGroupDimensionFormHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            Tekla.Structures.Dialog.HelpViewer.DisplayHelpTopic("ext_rebargroupdimension");
        }

        /// <summary>
        /// Starts an extra timer to take care of events when initializing the form.
        /// </summary>
        /// <param name="sender">Object that has triggered the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void RebarGroupDimensionFormShown(object sender, System.EventArgs e)
        {
            // The timer starts only once the form is shown, so its tick runs after the controls
            // exist and are on screen.
            this.timer.Start();
        }

        /// <summary>
        /// Remove text from the mark in the property list boxes and updates the marks Textproperties
        /// </summary>
        /// <param name="textBox">textbox where information is fetched from.</param>
        /// <param name="index">what string should be removed.</param>
        /// <param name="markNumber">what mark should be edited, using the MarkNumberSelected enum.</param>
        private void RemoveTextFromTBox(System.Windows.Forms.TextBox textBox, int index, int markNumber)
        {
            // If the string is empty, the program add "Not Used" automatically in the textbox
            if (textBox.Text == null || textBox.Text == string.Empty)
            {
                this.SetTextBox(textBox, markNumber);
            }

            // Removing the text, and when done updates the values of the Mark
            if (textBox.Text != string.Empty)
            {
                // Empty entries are dropped exactly as in FillRightListBox, so index counts the
                // same tokens as the right listbox rows built from this text.
                string[] values = textBox.Text.Split(this.separator, System.StringSplitOptions.RemoveEmptyEntries);
                string tempString = string.Empty;
                // An index of -1 or one past the end matches no token. The text is still rebuilt,
                // which only normalizes the separators.
                for (int i = 0; i < values.Length; i++)
                {
                    if (i != index)
                    {
                        if (tempString != string.Empty)
                        {
                            // Rebuilt with separator[0]: removing index 1 from tokens A, B, C
                            // leaves "A", separator[0], "C".
                            tempString = tempString + this.separator[0] + values[i];
                        }
                        else
                        {
                            tempString = values[i];
                        }
                    }
                }

                // Update the textBox and the marks
                textBox.Text = tempString;
                // Runs after every rebuild so the mark items never lag behind the textbox.
                this.SetMarkItemsProperty(textBox, markNumber);
            }
        }
    }
}
