/*
 * Wires the controls of the rebar group dimension plug-in form to their effects. Selection
 * handlers enable, disable, show or hide the controls that depend on a combo, and button handlers
 * edit four mark groups. Each group pairs a right-hand list box with a text box and a position
 * number: 1 for the first mark line, 2 for the number mark, 3 for the extra front marks and 4 for
 * the extra behind marks. The same number goes to AddMarkProperty, MoveUpMarkProperty,
 * MoveDownMarkProperty, RemoveTextFromTBox, HideMarkComponents and ChangeMarkLenghtUnit for that
 * group. Two DrawItem handlers share DrawSymbolColorComboBox to paint one color swatch per item.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Tekla.Structures.Drawing;
using Tekla.Structures.Plugins;
using cs_net_lib;
using Rectangle = System.Drawing.Rectangle;

namespace RebarGroupDimension
{    
    public partial class RebarGroupDimensionForm : Tekla.Structures.Dialog.PluginFormBase
    {
        //===============================================================================================================================
       private void AnnotationTypeImageListComboBoxImageListComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Indices 0 to 5 select the normal orientation controls and 6 to 10 the radial ones,
            // and each branch swaps the two sets through both Enabled and Visible. A SelectedIndex
            // of -1 or above 10 matches neither branch, so whichever set was shown before stays
            // shown.
            if (annotationTypeImageListComboBox.SelectedIndex >= 0 && annotationTypeImageListComboBox.SelectedIndex <= 5)
            {
                labelOrietnationTypesRadialImageListComboBox.Enabled = false;
                labelOrietnationTypesRadialImageListComboBox.Visible = false;
                checkBoxOrientation.Enabled = false;
                checkBoxOrientation.Visible = false;
                labelOrietnationTypesNormalImageListComboBox.Enabled = true;
                labelOrietnationTypesNormalImageListComboBox.Visible = true;
                checkBoxVlinesOrientation.Enabled = true;
                checkBoxVlinesOrientation.Visible = true;
                // Calls the normal orientation combo's own handler directly. Making that combo
                // visible does not change its index and so raises no event of its own, and without
                // this call its current selection would not be applied after the switch.
                LabelOrietnationTypesNormalImageListComboBoxImageListComboBoxSelectedIndexChanged(sender, e);
            }
            else if (annotationTypeImageListComboBox.SelectedIndex >= 6 && annotationTypeImageListComboBox.SelectedIndex <= 10)
            {
                labelOrietnationTypesRadialImageListComboBox.Enabled = true;
                labelOrietnationTypesRadialImageListComboBox.Visible = true;
                checkBoxOrientation.Enabled = true;
                checkBoxOrientation.Visible = true;
                labelOrietnationTypesNormalImageListComboBox.Enabled = false;
                labelOrietnationTypesNormalImageListComboBox.Visible = false;
                checkBoxVlinesOrientation.Enabled = false;
                checkBoxVlinesOrientation.Visible = false;
                // Same direct call for the radial orientation combo, so its current selection is
                // applied as soon as the radial set becomes visible.
                LabelOrietnationTypesRadialImageListComboBoxImageListComboBoxSelectedIndexChanged(sender, e);
            }

            // The vertical lines combo follows the same 6 to 10 range as the radial branch. Its
            // group number text box is only ever disabled in this handler, so choosing a radial
            // type leaves that text box in whatever state it already had.
            if (annotationTypeImageListComboBox.SelectedIndex == 6 || annotationTypeImageListComboBox.SelectedIndex == 7 ||
                annotationTypeImageListComboBox.SelectedIndex == 8 || annotationTypeImageListComboBox.SelectedIndex == 9 ||
                annotationTypeImageListComboBox.SelectedIndex == 10)
            {
                vLinesImageListComboBox.Enabled = true;
            }
            else
            {
                vLinesImageListComboBox.Enabled = false;
                this.textBoxVLinesGroupNumber.Enabled = false;
            }

            // comboBoxCCdistance is enabled only for indices 1 to 5. Index 0 also takes the normal
            // branch above, but here it keeps this combo disabled, as do all radial types and -1.
            if (annotationTypeImageListComboBox.SelectedIndex == 1 ||
                annotationTypeImageListComboBox.SelectedIndex == 2 ||
                annotationTypeImageListComboBox.SelectedIndex == 3 ||
                annotationTypeImageListComboBox.SelectedIndex == 4 ||
                annotationTypeImageListComboBox.SelectedIndex == 5)
            {
                comboBoxCCdistance.Enabled = true;
            }
            else
            {
                comboBoxCCdistance.Enabled = false;
            }
        }

        #region Dimensioning Marks
        //ButAddMark_Click
        private void ButAddMarkClick(object sender, EventArgs e)
        {
            // Both checks are needed because a list can hold items with none selected, and the
            // cast below relies on SelectedIndex being a real row rather than -1.
            if (listBoxMarkLeft.Items.Count > 0 && listBoxMarkLeft.SelectedItems.Count > 0)
            {
                //which item is selected in left box?
                cs_net_lib.Drawings.DrawingMark.AttributeTypes component = (cs_net_lib.Drawings.DrawingMark.AttributeTypes)this.listBoxMarkLeft.SelectedIndex;

                // if the text is taken from text box, zero is taken as a selected item
                if (cs_net_lib.Drawings.GetCodeValue(component) >=
                    cs_net_lib.Drawings.GetCodeValue(cs_net_lib.Drawings.DrawingMark.AttributeTypes.PulloutPicture))
                {
                    //select CustomText item
                    component = (cs_net_lib.Drawings.DrawingMark.AttributeTypes)(this.listBoxMarkLeft.SelectedIndex + 1);
                }
                // Left-list rows map onto AttributeTypes by position until the code value reaches
                // PulloutPicture's. From there on, the row index is raised by one before the cast,
                // so the row whose index casts to PulloutPicture is added as the next enum value
                // instead. Position 1 ties this entry to the first mark line and its text box.
                AddMarkProperty(this.listBoxMarkRight, this.tBoxMarkItemsFirstPart, component, 1);
            }
        }
        //ButDownMark1_Click
        private void ButDownMark1Click(object sender, EventArgs e)
        {
            // sth in right side exist
            if (listBoxMarkRight.Items.Count > 0 && listBoxMarkRight.SelectedItems.Count > 0)
            {
                // Passes the same list, text box and position 1 that the add and remove handlers
                // use for this group, so every operation on this group addresses the same line.
                MoveDownMarkProperty(listBoxMarkRight, tBoxMarkItemsFirstPart, 1);
            }
        }
        //ButRemoveMark_Click
        private void ButRemoveMarkClick(object sender, EventArgs e)
        {
            // something in right side of listbox exist
            if (listBoxMarkRight.Items.Count != 0 && listBoxMarkRight.SelectedItems.Count > 0)
            {
                //mark is placed at 1-st line
                int pos = 1;
                // The text is removed before the list row because RemoveTextFromTBox is given the
                // row's SelectedIndex. After Items.RemoveAt the selection moves or clears, and
                // that index would no longer refer to the removed entry.
                RemoveTextFromTBox(tBoxMarkItemsFirstPart, listBoxMarkRight.SelectedIndex, pos);
                // Removes the list row only after its text has been taken out, so the list and the
                // text box stay in the same order.
                listBoxMarkRight.Items.RemoveAt(listBoxMarkRight.SelectedIndex);
                // HideMarkComponents runs last, with this group's position, false and 0, after
                // both the text and the list row for the entry are gone.
                HideMarkComponents(pos, false, 0);
            }
        }
        #endregion //Dimensioning Marks

        #region Main Marks
        //ButtonAddExtraMarkBehind_Click
        private void ButtonAddExtraMarkBehindClick(object sender, EventArgs e)
        {
            // Uses the same guard and the same AttributeTypes shift at PulloutPicture as the
            // first-line add button, but reads from the extra behind left list.
            if (listBoxExtraMarksBehindLeft.Items.Count > 0 && listBoxExtraMarksBehindLeft.SelectedItems.Count > 0)
            {
                cs_net_lib.Drawings.DrawingMark.AttributeTypes component = (cs_net_lib.Drawings.DrawingMark.AttributeTypes)this.listBoxExtraMarksBehindLeft.SelectedIndex;

                // if the text is taken from text box, zero is taken as a selected item
                if (cs_net_lib.Drawings.GetCodeValue(component) >=
                    cs_net_lib.Drawings.GetCodeValue(cs_net_lib.Drawings.DrawingMark.AttributeTypes.PulloutPicture))
                {
                    //select CustomText item
                    component = (cs_net_lib.Drawings.DrawingMark.AttributeTypes)(this.listBoxExtraMarksBehindLeft.SelectedIndex + 1);
                }
                // Position 4 ties this list and text box to the extra behind marks. The up, down,
                // remove and format handlers for this pair pass 4 as well, and any new handler for
                // it must use the same number.
                AddMarkProperty(this.listBoxExtraMarksBehindRight, this.textBoxExtraMarksBehindTextBox, component, 4);
            }
        }
        //ButtonAddExtraMarkFront_Click
        private void ButtonAddExtraMarkFrontClick(object sender, EventArgs e)
        {
            if (listBoxExtraMarksFrontLeft.Items.Count > 0 && listBoxExtraMarksFrontLeft.SelectedItems.Count > 0)
            {
                cs_net_lib.Drawings.DrawingMark.AttributeTypes component = (cs_net_lib.Drawings.DrawingMark.AttributeTypes)this.listBoxExtraMarksFrontLeft.SelectedIndex;

                // if the text is taken from text box, zero is taken as a selected item
                if (cs_net_lib.Drawings.GetCodeValue(component) >=
                    cs_net_lib.Drawings.GetCodeValue(cs_net_lib.Drawings.DrawingMark.AttributeTypes.PulloutPicture))
                {
                    //select CustomText item
                    component = (cs_net_lib.Drawings.DrawingMark.AttributeTypes)(this.listBoxExtraMarksFrontLeft.SelectedIndex + 1);
                }

                // Position 3 is the extra front group. It is passed with the front right list and
                // front text box here, and in every other handler of this pair.
                AddMarkProperty(this.listBoxExtraMarksFrontRight, this.textBoxExtraMarksFrontTextBox, component, 3);
            }
        }

        //ButtonAddNumberMark_Click
        private void ButtonAddNumberMarkClick(object sender, EventArgs e)
        {
            if (listBoxNumberMarkLeft.Items.Count > 0 && listBoxNumberMarkLeft.SelectedItems.Count > 0)
            {
                cs_net_lib.Drawings.DrawingMark.AttributeTypes component = (cs_net_lib.Drawings.DrawingMark.AttributeTypes)this.listBoxNumberMarkLeft.SelectedIndex;

                //if the text is taken from text box, zero is taken as a selected item
                if (cs_net_lib.Drawings.GetCodeValue(component) >=
                    cs_net_lib.Drawings.GetCodeValue(cs_net_lib.Drawings.DrawingMark.AttributeTypes.PulloutPicture))
                {
                    //select CustomText item
                    component = (cs_net_lib.Drawings.DrawingMark.AttributeTypes)(this.listBoxNumberMarkLeft.SelectedIndex + 1);
                }

                // Position 2 is the number mark group, matching the "2-nd line" position used by
                // its remove handler and by its format handlers.
                AddMarkProperty(this.listBoxNumberMarkRight, this.tBoxNumberMarkItemsFirstPart, component, 2);

            }
        }
        #endregion //Main Marks

        #region Down and Up Move Button and Combo Boxes
        //ButtonDownExtraMarkBehind_Click
        private void ButtonDownExtraMarkBehindClick(object sender, EventArgs e)
        {
            // something in right box exist
            if (listBoxExtraMarksBehindRight.Items.Count > 0 && listBoxExtraMarksBehindRight.SelectedItems.Count > 0)
            {
                // Moves the selected extra behind entry down with the same list, text box and
                // position 4 used when it was added.
                MoveDownMarkProperty(listBoxExtraMarksBehindRight, textBoxExtraMarksBehindTextBox, 4);
            }
        }
        //ButtonDownExtraMarkFront_Click
        private void ButtonDownExtraMarkFrontClick(object sender, EventArgs e)
        {
            // something in right box exist
            if (listBoxExtraMarksFrontRight.Items.Count > 0 && listBoxExtraMarksFrontRight.SelectedItems.Count > 0)
            {
                // Down move for the extra front group, passing position 3 with the front list and
                // front text box.
                MoveDownMarkProperty(listBoxExtraMarksFrontRight, textBoxExtraMarksFrontTextBox, 3);
            }
        }
        //ButtonDownNumberMark_Click
        private void ButtonDownNumberMarkClick(object sender, EventArgs e)
        {
            // something in right box exist
            if (listBoxNumberMarkRight.Items.Count > 0 && listBoxNumberMarkRight.SelectedItems.Count > 0)
            {
                // Down move for the number mark group, passing position 2 with its list and text
                // box.
                MoveDownMarkProperty(listBoxNumberMarkRight, this.tBoxNumberMarkItemsFirstPart, 2);
             
            }
        }
        //ButtonRemoveExtraMarkBehind_Click
        private void ButtonRemoveExtraMarkBehindClick(object sender, EventArgs e)
        {
            //something in right box exist
            if (listBoxExtraMarksBehindRight.Items.Count != 0 && listBoxExtraMarksBehindRight.SelectedItems.Count > 0)
            {
                // The extra behind removal follows the same order as the first-line one: text
                // first while SelectedIndex is still valid, then the row, then HideMarkComponents
                // for position 4.
                int pos = 4;
                // Takes the text out of textBoxExtraMarksBehindTextBox using the row index before
                // the row itself is removed.
                RemoveTextFromTBox(textBoxExtraMarksBehindTextBox, listBoxExtraMarksBehindRight.SelectedIndex, pos);
                listBoxExtraMarksBehindRight.Items.RemoveAt(listBoxExtraMarksBehindRight.SelectedIndex);
                HideMarkComponents(pos, false, 0);
            }
        }
        //ButtonRemoveExtraMarkFront_Click
        private void ButtonRemoveExtraMarkFrontClick(object sender, EventArgs e)
        {
            //something in right box exist
            if (listBoxExtraMarksFrontRight.Items.Count != 0 && listBoxExtraMarksFrontRight.SelectedItems.Count > 0)
            {
                // Extra front removal with position 3, keeping the text-then-row-then-hide order.
                int pos = 3;
                RemoveTextFromTBox(textBoxExtraMarksFrontTextBox, listBoxExtraMarksFrontRight.SelectedIndex, pos);
                listBoxExtraMarksFrontRight.Items.RemoveAt(listBoxExtraMarksFrontRight.SelectedIndex);
                HideMarkComponents(pos, false, 0);
            }
        }
        //ButtonRemoveNumberMark_Click
        private void ButtonRemoveNumberMarkClick(object sender, EventArgs e)
        {
            // Uses the same two-part guard as the other remove buttons, so RemoveAt is never given
            // -1.
            if (listBoxNumberMarkRight.Items.Count != 0 && listBoxNumberMarkRight.SelectedItems.Count > 0)
            {
                //number mark is placed at 2-nd line
                int pos = 2;
                // Removes the number mark text before the row for the same reason as in the other
                // remove handlers: the index must still point at the entry being deleted.
                RemoveTextFromTBox(tBoxNumberMarkItemsFirstPart, listBoxNumberMarkRight.SelectedIndex, pos);
                listBoxNumberMarkRight.Items.RemoveAt(listBoxNumberMarkRight.SelectedIndex);
                HideMarkComponents(pos, false, 0);
            }
        }
        //ButtonUpExtraMarkBehind_Click
        private void ButtonUpExtraMarkBehindClick(object sender, EventArgs e)
        {
            //  sth in right box exist
            if (listBoxExtraMarksBehindRight.Items.Count > 0 && listBoxExtraMarksBehindRight.SelectedItems.Count > 0)
            {
                // Moves the selected extra behind entry up. The call takes the same list, text box
                // and position triple as the down move, so up and down act on the same text.
                MoveUpMarkProperty(listBoxExtraMarksBehindRight, textBoxExtraMarksBehindTextBox, 4);
            }
        }
        //ButtonUpExtraMarkFront_Click
        private void ButtonUpExtraMarkFrontClick(object sender, EventArgs e)
        {
            // sth in right box exist
            if (listBoxExtraMarksFrontRight.Items.Count > 0 && listBoxExtraMarksFrontRight.SelectedItems.Count > 0)
            {
                // Up move for the extra front group, using position 3.
                MoveUpMarkProperty(listBoxExtraMarksFrontRight, textBoxExtraMarksFrontTextBox, 3);
            }
        }
        //ButtonUpMark_Click
        private void ButtonUpMarkClick(object sender, EventArgs e)
        {
            // sth in right listbox exists
            if (listBoxMarkRight.Items.Count > 0 && listBoxMarkRight.SelectedItems.Count > 0)
            {
                // Up move for the first mark line, using position 1.
                MoveUpMarkProperty(listBoxMarkRight, tBoxMarkItemsFirstPart, 1);
            }
        }
        //ButtonUpNumberMark_Click
        private void ButtonUpNumberMarkClick(object sender, EventArgs e)
        {
            // sth in right side listbox exists
            if (listBoxNumberMarkRight.Items.Count > 0 && listBoxNumberMarkRight.SelectedItems.Count > 0)
            {
                // Up move for the number mark group, using position 2.
                MoveUpMarkProperty(listBoxNumberMarkRight, tBoxNumberMarkItemsFirstPart, 2);
            }
        }
        #endregion //Down and Up Move Button and Combo Boxes

        #region Visualization of Rebar Components
        //============================================
        private void CB1ImageListComboBoxImageListComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // zero option - not visible - parameters disappear
            comboBoxLineColorRebar.Enabled = false;
            // Together with the line above, this resets every rebar line and symbol control to
            // disabled, so the ifs below only ever need to enable. Index 0 and -1 match none of
            // them and leave everything off.
            rebarLineImageListComboBox.Enabled = false;
            comboBoxSymbolFileRebar.Enabled = false;
            comboBoxSymbolSymbolRebar.Enabled = false;
            comboBoxSymbolColorRebar.Enabled = false;
            textBoxSymbolHeightRebar.Enabled = false;

            // 3, 1 or 5 selected, only lines visible
            if (linesSymbolsRImageListComboBox.SelectedIndex == 3 || linesSymbolsRImageListComboBox.SelectedIndex == 1 ||
                linesSymbolsRImageListComboBox.SelectedIndex == 5)
            {
                // Indices 1, 3 and 5 enable only the two line controls, line color and line type.
                // The symbol controls stay off from the reset.
                comboBoxLineColorRebar.Enabled = true;
                rebarLineImageListComboBox.Enabled = true;
            }
            // 4, 2 or 6 selected, lines and symbols visible
            if (linesSymbolsRImageListComboBox.SelectedIndex == 4 || linesSymbolsRImageListComboBox.SelectedIndex == 2 ||
                linesSymbolsRImageListComboBox.SelectedIndex == 6)
            {
                // Indices 2, 4 and 6 enable the two line controls and all four symbol controls
                // together.
                comboBoxLineColorRebar.Enabled = true;
                rebarLineImageListComboBox.Enabled = true;
                comboBoxSymbolFileRebar.Enabled = true;
                comboBoxSymbolSymbolRebar.Enabled = true;
                comboBoxSymbolColorRebar.Enabled = true;
                textBoxSymbolHeightRebar.Enabled = true;
            }
            //7 only symbols visible
            if (linesSymbolsRImageListComboBox.SelectedIndex == 7)
            {
                // Index 7 enables only the four symbol controls. Any index above 7 matches no
                // branch and leaves every control disabled.
                comboBoxSymbolFileRebar.Enabled = true;
                comboBoxSymbolSymbolRebar.Enabled = true;
                comboBoxSymbolColorRebar.Enabled = true;
                textBoxSymbolHeightRebar.Enabled = true;
            }
        } // end of CB1_SelectedIndexChanged

        /// <summary>
        /// Drives the group controls with the same scheme as the rebar handler. All six are reset
        /// to disabled, then 1, 3 and 5 enable the line controls, 2, 4 and 6 enable lines and
        /// symbols, and 7 enables symbols only.
        /// </summary>
        private void CB2ImageListComboBoxImageListComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            //zero option - not visible - parameters disappear
            comboBoxLineColorGroup.Enabled = false;
            groupLineImageListComboBox.Enabled = false;
            comboBoxSymbolFileGroup.Enabled = false;
            comboBoxSymbolSymbolGroup.Enabled = false;
            comboBoxSymbolColorGroup.Enabled = false;
            textBoxSymbolHeightGroup.Enabled = false;

            //3, 1 or 5 selected only lines visible
            if (linesSymbolsGImageListComboBox.SelectedIndex == 3 || linesSymbolsGImageListComboBox.SelectedIndex == 1 ||
                linesSymbolsGImageListComboBox.SelectedIndex == 5)
            {
                comboBoxLineColorGroup.Enabled = true;
                groupLineImageListComboBox.Enabled = true;
            }
            // 4, 2 or 6 selected lines and symbols visible
            if (linesSymbolsGImageListComboBox.SelectedIndex == 4 || linesSymbolsGImageListComboBox.SelectedIndex == 2 ||
                linesSymbolsGImageListComboBox.SelectedIndex == 6)
            {
                comboBoxLineColorGroup.Enabled = true;
                groupLineImageListComboBox.Enabled = true;
                comboBoxSymbolFileGroup.Enabled = true;
                comboBoxSymbolSymbolGroup.Enabled = true;
                comboBoxSymbolColorGroup.Enabled = true;
                textBoxSymbolHeightGroup.Enabled = true;
            }
            //7 only symbols visible
            if (linesSymbolsGImageListComboBox.SelectedIndex == 7)
            {
                comboBoxSymbolFileGroup.Enabled = true;
                comboBoxSymbolSymbolGroup.Enabled = true;
                comboBoxSymbolColorGroup.Enabled = true;
                textBoxSymbolHeightGroup.Enabled = true;
            }
        } // end of CB2_SelectedIndexChanged

        /// <summary>
        /// Concrete uses a shorter scale than the rebar and group combos: 1 and 3 enable lines, 2
        /// and 4 enable lines and symbols, and 5 enables symbols only. Indices 6 and 7, which
        /// enable controls in the other two handlers, leave every concrete control disabled here.
        /// </summary>
        private void CB3ImageListComboBoxImageListComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            //zero option - not visible - parameters disappear
            comboBoxLineColorConcrete.Enabled = false;
            concreteLineImageListComboBox.Enabled = false;
            comboBoxSymbolFileConcrete.Enabled = false;
            comboBoxSymbolSymbolConcrete.Enabled = false;
            comboBoxSymbolColorConcrete.Enabled = false;
            textBoxSymbolHeightConcrete.Enabled = false;

            // 3 or 1 selected, only lines visible
            if (linesSymbolsCImageListComboBox.SelectedIndex == 3 || linesSymbolsCImageListComboBox.SelectedIndex == 1)
            {
                comboBoxLineColorConcrete.Enabled = true;
                concreteLineImageListComboBox.Enabled = true;
            }
            // 4 or 2 selected, lines and symbols visible
            if (linesSymbolsCImageListComboBox.SelectedIndex == 4 || linesSymbolsCImageListComboBox.SelectedIndex == 2)
            {
                comboBoxLineColorConcrete.Enabled = true;
                concreteLineImageListComboBox.Enabled = true;
                comboBoxSymbolFileConcrete.Enabled = true;
                comboBoxSymbolSymbolConcrete.Enabled = true;
                comboBoxSymbolColorConcrete.Enabled = true;
                textBoxSymbolHeightConcrete.Enabled = true;
            }
            //5 only symbols visible
            if (linesSymbolsCImageListComboBox.SelectedIndex == 5)
            {
                comboBoxSymbolFileConcrete.Enabled = true;
                comboBoxSymbolSymbolConcrete.Enabled = true;
                comboBoxSymbolColorConcrete.Enabled = true;
                textBoxSymbolHeightConcrete.Enabled = true;
            }
        } //end of CB3_SelectedIndexChanged

        /// <summary>
        /// Only index 0 of visibilityLinesToGroupsImageListComboBox makes the not-visualized rebar
        /// settings editable. All nine controls are enabled together, whatever
        /// linesSymbolsRnvImageListComboBox currently selects. Any other index, including -1,
        /// disables all nine.
        /// </summary>
        private void CB4ImageListComboBoxImageListComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // Not visualised rebar base on concrete face is visible
            if (this.visibilityLinesToGroupsImageListComboBox.SelectedIndex == 0)
            {
                textBoxOverviewDistanceNotVisualized.Enabled = true;
                textBoxUnderDistanceNotVisualized.Enabled = true;
                linesSymbolsRnvImageListComboBox.Enabled = true;
                comboBoxLineColorRebarNotVisualized.Enabled = true;
                rebarLineImageListComboBoxNotVisualized.Enabled = true;
                comboBoxSymbolFileRebarNotVisualized.Enabled = true;
                comboBoxSymbolSymbolRebarNotVisualized.Enabled = true;
                comboBoxSymbolColorRebarNotVisualized.Enabled = true;
                textBoxSymbolHeightRebarNotVisualized.Enabled = true;
            }
            else // for all other cases text box and combo boxes are grayed
            {
                textBoxOverviewDistanceNotVisualized.Enabled = false;
                textBoxUnderDistanceNotVisualized.Enabled = false;
                linesSymbolsRnvImageListComboBox.Enabled = false;
                comboBoxLineColorRebarNotVisualized.Enabled = false;
                rebarLineImageListComboBoxNotVisualized.Enabled = false;
                comboBoxSymbolFileRebarNotVisualized.Enabled = false;
                comboBoxSymbolSymbolRebarNotVisualized.Enabled = false;
                comboBoxSymbolColorRebarNotVisualized.Enabled = false;
                textBoxSymbolHeightRebarNotVisualized.Enabled = false;
            }
        } //end of CB4_SelectedIndexChanged
        #endregion
        //Draw of combo-box with possible color used for symbols in each combo-box (left side)
        private void ComboBoxLineColorRebarNotVisualizedDrawItem(object sender, DrawItemEventArgs e)
        {
            // Paints with the shared swatch routine, so this combo shows the same colors as the
            // other symbol color combo.
            DrawSymbolColorComboBox(e);
        }

        #region Changes of formular for markes
        //=============================================
        //CBoxMarkLength1_SelectedIndexChanged
        private void CBoxMarkLength1SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the update when the first-line text box is empty. The right list's
            // SelectedIndex is passed unchecked, so it is -1 when no row is selected. Position 1
            // and flag 4 tell ChangeMarkLenghtUnit which text and which setting changed.
            if (tBoxMarkItemsFirstPart.Text != null && tBoxMarkItemsFirstPart.Text.Length > 0)
            {
                //first length format parameters are changed
                ChangeMarkLenghtUnit(tBoxMarkItemsFirstPart, listBoxMarkRight.SelectedIndex,
                    1, cBoxMarkLength1.SelectedIndex,
                     4); //flag for length1
            }
        }

        //CBoxMarkLength2_SelectedIndexChanged
        private void CBoxMarkLength2SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tBoxMarkItemsFirstPart.Text != null && tBoxMarkItemsFirstPart.Text.Length > 0)
            {
                // Length2 passes the same flag 4 as Length1. The two combos differ only in which
                // combo's SelectedIndex is sent.
                ChangeMarkLenghtUnit(tBoxMarkItemsFirstPart, listBoxMarkRight.SelectedIndex,
                    1, cBoxMarkLength2.SelectedIndex,
                     4); //flag for length
            }
        }

        //ComboBoxExtraMarkBehindFormat_SelectedIndexChanged

        private void ComboBoxExtraMarkBehindFormat_SelectedIndexChanged(object sender, EventArgs e)
        {

            // For the extra behind group, flag 2 marks a format change, sent with position 4 and
            // this group's text box and list.
            if (textBoxExtraMarksBehindTextBox.Text != null && textBoxExtraMarksBehindTextBox.Text.Length > 0)
            {
                ChangeMarkLenghtUnit(textBoxExtraMarksBehindTextBox, listBoxExtraMarksBehindRight.SelectedIndex,
                    4, cBoxExtraMarkBehindFormat.SelectedIndex,
                     2); //flag for format
            }
        }

        //ComboBoxExtraMarkBehindLength1_SelectedIndexChanged
        private void ComboBoxExtraMarkBehindLength1SelectedIndexChanged(object sender, EventArgs e)
        {
            if (textBoxExtraMarksBehindTextBox.Text != null && textBoxExtraMarksBehindTextBox.Text.Length > 0)
            {
                // Flag 4 again marks a length setting, here the first length combo of the extra
                // behind group.
                ChangeMarkLenghtUnit(textBoxExtraMarksBehindTextBox, listBoxExtraMarksBehindRight.SelectedIndex,
                    4, cBoxExtraMarkBehindLength1.SelectedIndex,
                     4); //flag for length1
            }
        }

        //ComboBoxExtraMarkBehindLength2_SelectedIndexChanged
        private void ComboBoxExtraMarkBehindLength2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (textBoxExtraMarksBehindTextBox.Text != null && textBoxExtraMarksBehindTextBox.Text.Length > 0)
            {
                ChangeMarkLenghtUnit(textBoxExtraMarksBehindTextBox, listBoxExtraMarksBehindRight.SelectedIndex,
                    4, cBoxExtraMarkBehindLength2.SelectedIndex,
                     4); //flag for length
            }
        }

        //ComboBoxExtraMarkBehindPrecission_SelectedIndexChanged
        private void ComboBoxExtraMarkBehindPrecissionSelectedIndexChanged(object sender, EventArgs e)
        {
            if (textBoxExtraMarksBehindTextBox.Text != null && textBoxExtraMarksBehindTextBox.Text.Length > 0)
            {
                // Flag 3 marks a precision change. Across all these handlers the flags are 1 for
                // units, 2 for format, 3 for precision and 4 for either length combo.
                ChangeMarkLenghtUnit(textBoxExtraMarksBehindTextBox, listBoxExtraMarksBehindRight.SelectedIndex,
                    4, cBoxExtraMarkBehindPrecission.SelectedIndex,
                     3); //flag for precission
            }
        }

        //ComboBoxExtraMarkBehindUnits_SelectedIndexChanged
        private void ComboBoxExtraMarkBehindUnitsSelectedIndexChanged(object sender, EventArgs e)
        {
            if (textBoxExtraMarksBehindTextBox.Text != null && textBoxExtraMarksBehindTextBox.Text.Length > 0)
            {
                // Units change for the extra behind group: flag 1 with position 4.
                ChangeMarkLenghtUnit(textBoxExtraMarksBehindTextBox, listBoxExtraMarksBehindRight.SelectedIndex,
                    4, cBoxExtraMarkBehindUnits.SelectedIndex,
                     1); //flag for units
            }
        }

        //ComboBoxExtraMarkFrontFormat_SelectedIndexChanged
        private void ComboBoxExtraMarkFrontFormatSelectedIndexChanged(object sender, EventArgs e)
        {
            if (textBoxExtraMarksFrontTextBox.Text != null && textBoxExtraMarksFrontTextBox.Text.Length > 0)
            {
                // The extra front handlers mirror the extra behind ones, with position 3 and the
                // front text box and list in place of the behind pair.
                ChangeMarkLenghtUnit(textBoxExtraMarksFrontTextBox, listBoxExtraMarksFrontRight.SelectedIndex,
                    3, cBoxExtraMarkFrontFormat.SelectedIndex,
                     2); //flag for format
            }
        }

        //ComboBoxExtraMarkFrontLength1_SelectedIndexChanged
        private void ComboBoxExtraMarkFrontLength1SelectedIndexChanged(object sender, EventArgs e)
        {
            if (textBoxExtraMarksFrontTextBox.Text != null && textBoxExtraMarksFrontTextBox.Text.Length > 0)
            {
                // Front Length1 with flag 4 and position 3. The guard first checks that the front
                // text box has content.
                ChangeMarkLenghtUnit(textBoxExtraMarksFrontTextBox, listBoxExtraMarksFrontRight.SelectedIndex,
                    3, cBoxExtraMarkFrontLength1.SelectedIndex,
                     4); //flag for length1
            }
        }

        //ComboBoxExtraMarkFrontLength2_SelectedIndexChanged
        private void ComboBoxExtraMarkFrontLength2SelectedIndexChanged(object sender, EventArgs e)
        {
            if (textBoxExtraMarksFrontTextBox.Text != null && textBoxExtraMarksFrontTextBox.Text.Length > 0)
            {
                ChangeMarkLenghtUnit(textBoxExtraMarksFrontTextBox, listBoxExtraMarksFrontRight.SelectedIndex,
                   3, cBoxExtraMarkFrontLength2.SelectedIndex,
                     4); //flag for length
            }
        }

        //ComboBoxExtraMarkFrontPrecission_SelectedIndexChanged
        private void ComboBoxExtraMarkFrontPrecissionSelectedIndexChanged(object sender, EventArgs e)
        {
            if (textBoxExtraMarksFrontTextBox.Text != null && textBoxExtraMarksFrontTextBox.Text.Length > 0)
            {
                ChangeMarkLenghtUnit(textBoxExtraMarksFrontTextBox, listBoxExtraMarksFrontRight.SelectedIndex,
                    3, cBoxExtraMarkFrontPrecission.SelectedIndex,
                     3); //flag for precission
            }
        }

        //ComboBoxExtraMarkFrontUnits_SelectedIndexChanged
        private void ComboBoxExtraMarkFrontUnitsSelectedIndexChanged(object sender, EventArgs e)
        {
            if (textBoxExtraMarksFrontTextBox.Text != null && textBoxExtraMarksFrontTextBox.Text.Length > 0)
            {
                // Units change for the extra front group: flag 1 with position 3.
                ChangeMarkLenghtUnit(textBoxExtraMarksFrontTextBox, listBoxExtraMarksFrontRight.SelectedIndex,
                    3, cBoxExtraMarkFrontUnits.SelectedIndex,
                     1); //flag for units
            }
        }

        //ComboBoxMark1Format_SelectedIndexChanged
        private void ComboBoxMark1FormatSelectedIndexChanged(object sender, EventArgs e)
        {
            if (tBoxMarkItemsFirstPart.Text != null && tBoxMarkItemsFirstPart.Text.Length > 0)
            {
                // First-line format change with flag 2. Like every handler in this region, it does
                // nothing while the text box is empty.
                ChangeMarkLenghtUnit(tBoxMarkItemsFirstPart, listBoxMarkRight.SelectedIndex,
                    1, cBoxMarkFormat.SelectedIndex,
                     2); //flag for format
            }
        }

        //ComboBoxMark1Precision_SelectedIndexChange
        private void ComboBoxMark1PrecisionSelectedIndexChanged(object sender, EventArgs e)
        {
            if (tBoxMarkItemsFirstPart.Text != null && tBoxMarkItemsFirstPart.Text.Length > 0)
            {
                // First-line precision change, sent with flag 3 and position 1.
                ChangeMarkLenghtUnit(tBoxMarkItemsFirstPart, listBoxMarkRight.SelectedIndex,
                    1, cBoxMarkPrecision.SelectedIndex,
                     3); //flag for precission
            }
        }

        //ComboBoxMark1Units_SelectedIndexChanged
        private void ComboBoxMark1UnitsSelectedIndexChanged(object sender, EventArgs e)
        {
            if (tBoxMarkItemsFirstPart.Text != null && tBoxMarkItemsFirstPart.Text.Length > 0)
            {
                // First-line units change, sent with flag 1 and position 1.
                ChangeMarkLenghtUnit(tBoxMarkItemsFirstPart, listBoxMarkRight.SelectedIndex,
                    1, cBoxMarkUnits.SelectedIndex,
                     1); //flag for units
            }
        }

        //ComboBoxNumberMarkFormat_SelectedIndexChanged
        private void ComboBoxNumberMarkFormatSelectedIndexChanged(object sender, EventArgs e)
        {
            if (tBoxNumberMarkItemsFirstPart.Text != null && tBoxNumberMarkItemsFirstPart.Text.Length > 0)
            {
                // The number mark handlers use position 2 and tBoxNumberMarkItemsFirstPart, with
                // the same flag meanings as the other groups.
                ChangeMarkLenghtUnit(tBoxNumberMarkItemsFirstPart, listBoxNumberMarkRight.SelectedIndex,
                    2, cBoxNumberMarkFormat.SelectedIndex,
                     2); //flag for format
            }

        }

        //ComboBoxNumberMarkLength1_SelectedIndexChanged
        private void ComboBoxNumberMarkLength1SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tBoxNumberMarkItemsFirstPart.Text != null && tBoxNumberMarkItemsFirstPart.Text.Length > 0)
            {
                // Number mark Length1, sent with flag 4 and position 2.
                ChangeMarkLenghtUnit(tBoxNumberMarkItemsFirstPart, listBoxNumberMarkRight.SelectedIndex,
                    2, cBoxNumberMarkLength1.SelectedIndex,
                     4); //flag for length1
            }

        }

        //ComboBoxNumberMarkLength2_SelectedIndexChanged
        private void ComboBoxNumberMarkLength2SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tBoxNumberMarkItemsFirstPart.Text != null && tBoxNumberMarkItemsFirstPart.Text.Length > 0)
            {
                ChangeMarkLenghtUnit(tBoxNumberMarkItemsFirstPart, listBoxNumberMarkRight.SelectedIndex,
                    2, cBoxNumberMarkLength2.SelectedIndex,
                     4); //flag for length
            }
        }

        //ComboBoxNumberMarkPrecision_SelectedIndexChanged
        private void ComboBoxNumberMarkPrecisionSelectedIndexChanged(object sender, EventArgs e)
        {
            if (tBoxNumberMarkItemsFirstPart.Text != null && tBoxNumberMarkItemsFirstPart.Text.Length > 0)
            {
                // Number mark precision change, sent with flag 3.
                ChangeMarkLenghtUnit(tBoxNumberMarkItemsFirstPart, listBoxNumberMarkRight.SelectedIndex,
                    2, cBoxNumberMarkPrecision.SelectedIndex,
                     3); //flag for precission
            }
        }

        //ComboBoxNumberMarkUnits_SelectedIndexChanged
        private void ComboBoxNumberMarkUnitsSelectedIndexChanged(object sender, EventArgs e)
        {
            if (tBoxNumberMarkItemsFirstPart.Text != null && tBoxNumberMarkItemsFirstPart.Text.Length > 0)
            {
                // Number mark units change, sent with flag 1.
                ChangeMarkLenghtUnit(tBoxNumberMarkItemsFirstPart, listBoxNumberMarkRight.SelectedIndex,
                   2, cBoxNumberMarkUnits.SelectedIndex,
                     1); //flag for units
            }
        }
        #endregion

        //Draw of combo-box with possible color used for symbols in each combo-box (left side)
        private void ComboBoxSymbolColorRebarNotVisualizedDrawItem(object sender, DrawItemEventArgs e)
        {
            // Delegates to the shared painter, so both symbol color combos draw their items the
            // same way.
            DrawSymbolColorComboBox(e);
        }

        //Draw combo box with possible color - types : Symbol color combo box
        private void DrawSymbolColorComboBox(DrawItemEventArgs drawEvent)
            {
                // Items outside the color name array's range are not painted at all, including the
                // -1 index a combo passes when it has no item to draw.
                if (drawEvent.Index >= 0 && drawEvent.Index < symbolColorComboboxColorNames.Length)
                {
                    //remember that the right side of the rectangle
                    //needs to be one pixel inside bounds
                    Rectangle rect = new Rectangle();

                    // Insets the swatch 5 pixels from the item's left edge.
                    rect.X = drawEvent.Bounds.X + 5;
                    // Centers the swatch vertically. With Bounds.Y 20, Bounds.Height 18 and a
                    // swatch height of 10, Y is 20 + (18 - 10) / 2 = 24; when the difference is
                    // odd, integer division drops the half pixel.
                    rect.Y = drawEvent.Bounds.Y +
                        (drawEvent.Bounds.Height - colorComboboxItemSize.Height) / 2;
                    rect.Size = colorComboboxItemSize;

                     // The first branch handles a disabled combo and the edit area of the closed
                     // combo, and only this branch draws a focus rectangle. The second branch
                     // handles rows of the open list and also draws a border in the item's
                     // BackColor.
                     if ((drawEvent.State & DrawItemState.Disabled) == DrawItemState.Disabled ||
                     (drawEvent.State & DrawItemState.ComboBoxEdit) == DrawItemState.ComboBoxEdit)
                    {
                        // Fills the swatch with the color at the item's index, so the order of the
                        // color array must match the order of the combo's items.
                        drawEvent.Graphics.FillRectangle(new SolidBrush(symbolColorComboboxColors[drawEvent.Index]), rect);

                        // Index 0 gets a dotted frame in addition to its fill, which sets it apart
                        // from the other colors.
                        if (drawEvent.Index == 0) // No symbol becomes with darsh line as frame
                        {
                            Pen penDash = new Pen(Color.Black, 1);
                            penDash.DashStyle = DashStyle.Custom;
                            // The pattern {1, 3} draws 1 pixel on and 3 off, because dash lengths
                            // scale with the 1-pixel pen width. For a 10 by 10 swatch at (5, 24),
                            // the fill covers pixels 5 to 14 and 24 to 33. The frame corners (4,
                            // 23), (15, 23), (15, 34) and (4, 34) then sit just outside it, since
                            // Right and Bottom already lie one past the last filled pixel.
                            penDash.DashPattern = new float[] { 1.0F, 3.0F };

                        //this code is used to draw rectagle aroud 
                        Point[] pt = {
                                            new Point(rect.Left-1, rect.Top-1),
                                            new Point(rect.Right, rect.Top-1),
                                            new Point(rect.Right, rect.Bottom),
                                            new Point(rect.Left-1, rect.Bottom)};

                            // 0->1
                            drawEvent.Graphics.DrawLine(penDash, pt[0], pt[1]);
                            // 1->2
                            drawEvent.Graphics.DrawLine(penDash, pt[1], pt[2]);
                            // 2->3
                            drawEvent.Graphics.DrawLine(penDash, pt[2], pt[3]);
                            // 3->0
                            drawEvent.Graphics.DrawLine(penDash, pt[3], pt[0]);
                        }
                        // Only the disabled and edit-area branch checks for focus, so rows of the
                        // open list never get a focus rectangle from this routine.
                        if ((drawEvent.State & DrawItemState.Focus) == DrawItemState.Focus)
                        {
                            // DrawFocusRectangle outlines the whole item bounds, not just the
                            // swatch.
                            drawEvent.DrawFocusRectangle();
                        }
                    }
                    else
                    {
                        //draw big colored background
                        drawEvent.Graphics.FillRectangle(new SolidBrush(symbolColorComboboxColors[drawEvent.Index]), rect);

                        //draw border
                        drawEvent.Graphics.DrawRectangle(
                            new Pen(drawEvent.BackColor),
                            drawEvent.Bounds.X, drawEvent.Bounds.Y,
                            drawEvent.Bounds.Width - 1, drawEvent.Bounds.Height - 1);

                        // Rows of the open list get the same dotted frame for index 0. The border
                        // drawn just above uses Width - 1 and Height - 1 so that it stays inside
                        // Bounds.
                        if (drawEvent.Index == 0)// No symbol becomes with darsh line as frame
                        {
                            Pen penDash = new Pen(Color.Black, 1);
                            penDash.DashStyle = DashStyle.Custom;
                            penDash.DashPattern = new float[] { 1.0F, 3.0F };

                        //this code is used to draw rectagle aroud 
                        Point[] pt = {
                                            new Point(rect.Left-1, rect.Top-1),
                                            new Point(rect.Right, rect.Top-1),
                                            new Point(rect.Right, rect.Bottom),
                                            new Point(rect.Left-1, rect.Bottom)};
                            // 0->1
                            drawEvent.Graphics.DrawLine(penDash, pt[0], pt[1]);
                            // 1->2
                            drawEvent.Graphics.DrawLine(penDash, pt[1], pt[2]);
                            // 2->3
                            drawEvent.Graphics.DrawLine(penDash, pt[2], pt[3]);
                            // 3->0
                            drawEvent.Graphics.DrawLine(penDash, pt[3], pt[0]);
                        }
                    }
                }
            } //end of Draw combo box with possible color - types : Symbol color combo box
        // end of DrawSymbolColorComboBox
    } // end of class RebarGroupDimensionForm
} //end of RebarGroupDimension
