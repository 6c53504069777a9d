/*
 * Keeps four mark-item strings (mark, number mark, extra mark in front and extra mark behind,
 * chosen by markNumber 1 to 4) in step with their text boxes, the plugin attributes and the
 * controls that show them. After attributes load, a timer is started, and its single tick copies
 * the attribute values back into the fields and refills the right-hand list boxes. Each mark-item
 * string is a separator-delimited list of entries, each a dot-separated type number plus options.
 * ShowMarkLenghtUnit reads one entry into the unit, format, precision and length combo boxes. The
 * main mark string is stored across three fixed-length attribute boxes through
 * SplitStringToThreeStrings.
 */
namespace RebarGroupDimension
{
    using System;
    using System.Collections.Generic;
    using Tekla.Structures.Dialog;
    using Tekla.Structures.Dialog.UIControls;
    using Tekla.Structures.Drawing;
    using Tekla.Structures.Model;
    using Tekla.Structures.Model.UI;

    public partial class RebarGroupDimensionForm : PluginFormBase
    {
        /// <summary>
        /// Starts the timer instead of reading the attribute boxes here, so the reading happens
        /// later in TimerTick, which stops the timer again so it runs once per start.
        /// </summary>
        private void SaveLoadSaveAsAttributesLoaded(object sender, EventArgs e)
        {
            this.timer.Start();
        }

        /// <summary>
        /// Writes the box text to its attribute and to the field for markNumber 1 to 4; any other
        /// number updates only the attribute.
        /// </summary>
        private void SetMarkItemsProperty(System.Windows.Forms.TextBox textBox, int markNumber)
        {
            this.SetAttributeValue(textBox, textBox.Text);

            switch (markNumber)
            {
                case 1:
                    this.markItems = textBox.Text;
                    break;
                case 2:
                    this.numberMarkItems = textBox.Text;
                    break;
                case 3:
                    this.extraMarkOnFrontItems = textBox.Text;
                    break;
                case 4:
                    this.extraMarkBehindItems = textBox.Text;
                    break;
            }
        }

        /// <summary>
        /// Cuts the full string into at most three chunks of markItemParameterLength characters,
        /// one per part box, while markItems keeps the whole, unsplit string.
        /// </summary>
        private void SetMarkItemsToProperties(string markItemsString)
        {
            // Empty defaults remain for chunks the string is too short to fill, so the later part
            // boxes are cleared rather than keeping old text.
            string first = string.Empty;
            string second = string.Empty;
            string third = string.Empty;
            this.SplitStringToThreeStrings(markItemsString, ref first, ref second, ref third);

            this.SetAttributeValue(this.tBoxMarkItemsFirstPart, first);
            this.SetAttributeValue(this.tBoxMarkItemsSecondPart, second);
            this.SetAttributeValue(this.tBoxMarkItemsThirdPart, third);

            this.markItems = markItemsString;
        }

        /// <summary>
        /// Replaces the combo box items with fileNames and keeps the current text only if it equals
        /// one of the names; otherwise the text is blanked, and a null list leaves the box empty.
        /// Exceptions are caught and not rethrown.
        /// </summary>
        private void SetPropertyFileList(System.Windows.Forms.ComboBox comboBox, List<string> fileNames)
        {
            string text = comboBox.Text;

            comboBox.Items.Clear();
            try
            {
                if (fileNames != null)
                {
                    foreach (string fileName in fileNames)
                    {
                        comboBox.Items.Add(fileName);
                        if (text != null)
                        {
                            if (text == fileName)
                            {
                                // Null here is the flag for "current text was found among the
                                // files", which stops further comparisons and skips the blanking
                                // below.
                                text = null;
                            }
                        }
                    }
                }

                if (text != null)
                {
                    comboBox.Text = string.Empty;
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// Shows the field for markNumber in the box; marks 1 and 2 first pass through
        /// ControlMarkItems and keep its result in the field, while the extra marks are shown
        /// unchanged.
        /// </summary>
        private void SetTextBox(System.Windows.Forms.TextBox textBox, int markNumber)
        {
            switch (markNumber)
            {
                case 1:
                    this.markItems = this.ControlMarkItems(this.markItems);
                    textBox.Text = this.markItems;
                    break;
                case 2:
                    this.numberMarkItems = this.ControlMarkItems(this.numberMarkItems);
                    textBox.Text = this.numberMarkItems;
                    break;
                case 3:
                    textBox.Text = this.extraMarkOnFrontItems;
                    break;
                case 4:
                    textBox.Text = this.extraMarkBehindItems;
                    break;
            }
        }

        /// <summary>
        /// Reads entry number index of text and sets the combo boxes of the group chosen by
        /// markNumber. Example: entry "4.1.0.2.3" selects unit 1, format 0, precision 2, Length1
        /// index 3 and Length2 0; "19.1.0.2.3" instead puts 3 in Length2 and 0 in Length1.
        /// </summary>
        private void ShowMarkLenghtUnit(string text, int index, int markNumber)
        {
            bool visible = false;

            // Defaults to the main mark group, so a markNumber outside 1 to 4 still changes the
            // mark 1 combo boxes.
            System.Windows.Forms.ComboBox markUnitComboBox = this.cBoxMarkUnits;
            System.Windows.Forms.ComboBox formatComboBox = this.cBoxMarkFormat;
            System.Windows.Forms.ComboBox precissionComboBox = this.cBoxMarkPrecision;
            System.Windows.Forms.ComboBox lengthComboBox1 = this.cBoxMarkLength1;
            System.Windows.Forms.ComboBox lengthComboBox2 = this.cBoxMarkLength2;

            switch (markNumber)
            {
                case 1:
                    markUnitComboBox = this.cBoxMarkUnits;
                    formatComboBox = this.cBoxMarkFormat;
                    precissionComboBox = this.cBoxMarkPrecision;
                    lengthComboBox1 = this.cBoxMarkLength1;
                    lengthComboBox2 = this.cBoxMarkLength2;
                    break;
                case 2:
                    markUnitComboBox = this.cBoxNumberMarkUnits;
                    formatComboBox = this.cBoxNumberMarkFormat;
                    precissionComboBox = this.cBoxNumberMarkPrecision;
                    lengthComboBox1 = this.cBoxNumberMarkLength1;
                    lengthComboBox2 = this.cBoxNumberMarkLength2;
                    break;
                case 3:
                    markUnitComboBox = this.cBoxExtraMarkFrontUnits;
                    formatComboBox = this.cBoxExtraMarkFrontFormat;
                    precissionComboBox = this.cBoxExtraMarkFrontPrecission;
                    lengthComboBox1 = this.cBoxExtraMarkFrontLength1;
                    lengthComboBox2 = this.cBoxExtraMarkFrontLength2;
                    break;
                case 4:
                    markUnitComboBox = this.cBoxExtraMarkBehindUnits;
                    formatComboBox = this.cBoxExtraMarkBehindFormat;
                    precissionComboBox = this.cBoxExtraMarkBehindPrecission;
                    lengthComboBox1 = this.cBoxExtraMarkBehindLength1;
                    lengthComboBox2 = this.cBoxExtraMarkBehindLength2;
                    break;
            }

            // index must fall within the non-empty entries, or the lookup below throws.
            string[] splitStrings = text.Split(this.separator, StringSplitOptions.RemoveEmptyEntries);

            int mType = 0;
            int mLenghtUnit = 0;
            int mFormat = 0;
            int mPrecission = 0;
            int mLength0 = 0;
            int mLength1 = 0;
            string[] markSplit = splitStrings[index].Split('.');

            // A non-numeric type leaves mType at 0, so visible stays false and the components are
            // hidden.
            if (int.TryParse(markSplit[0], out mType))
            {
                // Only these types carry unit, format and precision values and make the length
                // controls visible.
                if (mType == 4 || mType == 18 || mType == 19 || (mType >= 9 && mType <= 13))
                {
                    if (markSplit.Length == 4)
                    {
                        // A part that fails to parse gives 0, selecting the first item.
                        int.TryParse(markSplit[1], out mLenghtUnit);
                        int.TryParse(markSplit[2], out mFormat);
                        int.TryParse(markSplit[3], out mPrecission);
                        markUnitComboBox.SelectedIndex = mLenghtUnit;
                        formatComboBox.SelectedIndex = mFormat;
                        precissionComboBox.SelectedIndex = mPrecission;
                        lengthComboBox1.SelectedIndex = 0;
                        lengthComboBox2.SelectedIndex = 0;
                    }
                    else if (markSplit.Length == 5)
                    {
                        int.TryParse(markSplit[1], out mLenghtUnit);
                        int.TryParse(markSplit[2], out mFormat);
                        int.TryParse(markSplit[3], out mPrecission);
                        int.TryParse(markSplit[4], out mLength0);
                        markUnitComboBox.SelectedIndex = mLenghtUnit;
                        formatComboBox.SelectedIndex = mFormat;
                        precissionComboBox.SelectedIndex = mPrecission;
                        if (mType == 4)
                        {
                            lengthComboBox1.SelectedIndex = mLength0;
                            lengthComboBox2.SelectedIndex = 0;
                        }
                        else if (mType == 19 || mType == 18)
                        {
                            lengthComboBox1.SelectedIndex = 0;
                            lengthComboBox2.SelectedIndex = mLength0;
                        }
                    }
                    else
                    {
                        markUnitComboBox.SelectedIndex = 0;
                        formatComboBox.SelectedIndex = 0;
                        precissionComboBox.SelectedIndex = 0;
                        lengthComboBox1.SelectedIndex = 0;
                        lengthComboBox2.SelectedIndex = 0;
                    }

                    visible = true;
                }
                else if (mType == 5)
                {
                    if (markSplit.Length == 2)
                    {
                        int.TryParse(markSplit[1], out mLength1);
                    }
                }
            }

            // Called for every entry, visible or not, with the parsed type.
            this.HideMarkComponents(markNumber, visible, mType);

            if (visible == true)
            {
               // Each mark number refreshes its own items box.
               System.Windows.Forms.TextBox[] boxes = { this.tBoxMarkItemsFirstPart, this.tBoxNumberMarkItemsFirstPart, this.textBoxExtraMarksFrontTextBox, this.textBoxExtraMarksBehindTextBox };
               // The array is indexed by markNumber - 1, so this step only works for mark numbers
               // 1 to 4.
               this.SetTextBox(boxes[markNumber - 1], markNumber);
            }
        }

        /// <summary>
        /// Fills the three refs with consecutive chunks of markItemParameterLength characters; text
        /// beyond three chunks is dropped. Example with a length of 3: "abcdefghij" gives "abc",
        /// "def" and "ghi", and "j" is lost. A failure is caught, leaving the remaining refs as
        /// they were.
        /// </summary>
        private void SplitStringToThreeStrings(string stringToSplit, ref string string0, ref string string1, ref string string2)
        {
            try
            {
                int length0 = 0;
                int length1 = 0;
                int length2 = 0;

                length0 = Math.Min(stringToSplit.Length, this.markItemParameterLength);
                string0 = stringToSplit.Substring(0, length0);

                // The second and third chunks start at fixed offsets of one and two chunk lengths,
                // not at the end of the previous chunk.
                if (stringToSplit.Length > this.markItemParameterLength)
                {
                    length1 = Math.Min(stringToSplit.Length - length0, this.markItemParameterLength);
                    string1 = stringToSplit.Substring(this.markItemParameterLength, length1);
                }

                if (stringToSplit.Length > (this.markItemParameterLength * 2))
                {
                    length2 = Math.Min((stringToSplit.Length - (length0 + length1)), this.markItemParameterLength);
                    string2 = stringToSplit.Substring(this.markItemParameterLength * 2, length2);
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// Lists the model's attribute files ending in .dim for the dimension settings box and
        /// .drtxt for the three mark text property boxes.
        /// </summary>
        private void StirrupDimensionFormLoad(object sender, EventArgs e)
        {
            // Get plugin file list
            Model model = new Model();
            List<string> dimPropFiles = GetAttributeFilesByWildcard(model, ".dim");
            List<string> dimPosPropFiles = GetAttributeFilesByWildcard(model, ".drtxt");
            
            // Set files in combo boxes
            this.SetPropertyFileList(this.comboBoxDimSettings, dimPropFiles);
            this.SetPropertyFileList(this.comboBoxPosSettings, dimPosPropFiles);
            this.SetPropertyFileList(this.extraMarksFrontPosPropComboBox, dimPosPropFiles);
            this.SetPropertyFileList(this.extraMarksBehindPosPropComboBox, dimPosPropFiles);
        }

        /// <summary>
        /// Swaps two entries of markItems and stores the result through SetMarkItemsToProperties,
        /// updating the three part boxes. Empty entries vanish in the split, and the entries are
        /// rejoined with separator[0] only; indices outside the entry count change nothing.
        /// </summary>
        private void SwapTextInMarkItems(int index1, int index2)
        {
            string[] splitStrings = this.markItems.Split(this.separator, StringSplitOptions.RemoveEmptyEntries);
            if (splitStrings.Length > index1 && splitStrings.Length > index2)
            {
                string swaper = splitStrings[index1];
                splitStrings[index1] = splitStrings[index2];
                splitStrings[index2] = swaper;

                string joinString = string.Join(this.separator[0], splitStrings);
                this.SetMarkItemsToProperties(joinString);
            }
        }

        /// <summary>
        /// An empty box is first filled from its field so there is something to swap. Example:
        /// entries A, B, C with indices 0 and 2 become C, B, A, which is written to the box, its
        /// attribute and its field.
        /// </summary>
        private void SwapTextInTBox(System.Windows.Forms.TextBox textBox, int index1, int index2, int markNumber )
        {
            if (textBox.Text == null || textBox.Text == string.Empty)
            {
                this.SetTextBox(textBox, markNumber);
            }

            // Rechecked because SetTextBox may still leave the box empty.
            if (textBox.Text != string.Empty)
            {
                string[] splitStrings = textBox.Text.Split(this.separator, StringSplitOptions.RemoveEmptyEntries);
                if (splitStrings.Length > index1 && splitStrings.Length > index2)
                {
                    string swaper = splitStrings[index1];
                    splitStrings[index1] = splitStrings[index2];
                    splitStrings[index2] = swaper;

                    string joinString = string.Join(this.separator[0], splitStrings);
                    textBox.Text = joinString;
                    this.SetMarkItemsProperty(textBox, markNumber);
                }
            }
        }

        /// <summary>
        /// Stopping first makes this run once per Start. For each group the field is reloaded from
        /// its attribute before the list box for the same group is filled.
        /// </summary>
        private void TimerTick(object sender, EventArgs e)
        {
            this.timer.Stop();
            this.markItems = this.GetAttributeValue<string>(this.tBoxMarkItemsFirstPart);
            this.FillRightListBox(this.listBoxMarkRight, this.tBoxMarkItemsFirstPart, 1);

            this.numberMarkItems = this.GetAttributeValue<string>(this.tBoxNumberMarkItemsFirstPart);
            this.FillRightListBox(this.listBoxNumberMarkRight, this.tBoxNumberMarkItemsFirstPart, 2);

            this.extraMarkOnFrontItems = this.GetAttributeValue<string>(this.textBoxExtraMarksFrontTextBox);
            this.FillRightListBox(this.listBoxExtraMarksFrontRight, this.textBoxExtraMarksFrontTextBox, 3);

            this.extraMarkBehindItems = this.GetAttributeValue<string>(this.textBoxExtraMarksBehindTextBox);
            this.FillRightListBox(this.listBoxExtraMarksBehindRight, this.textBoxExtraMarksBehindTextBox, 4);
        }

        /// <summary>
        /// The first four image choices disable the group number box; any later choice enables it.
        /// </summary>
        private void VLinesImageListComboBoxImageListComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.vLinesImageListComboBox.SelectedIndex == 0 || this.vLinesImageListComboBox.SelectedIndex == 1 || this.vLinesImageListComboBox.SelectedIndex == 2 || this.vLinesImageListComboBox.SelectedIndex == 3)
            {
                this.textBoxVLinesGroupNumber.Enabled = false;
            }
            else
            {
                this.textBoxVLinesGroupNumber.Enabled = true;
            }
        }

        /// <summary>
        /// Disposes the designer components only when disposing is true, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
