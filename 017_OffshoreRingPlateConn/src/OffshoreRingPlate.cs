/*
 * Dialog for a ring plate plugin. The designer binds ordinary controls to plugin attributes, but
 * the per-beam grid has no binding. The code therefore registers its own attributes, one per cell
 * named column name plus zero-based row index (for example "L0", "Shape3"), plus "RowCount".
 * SetDataGridViewValues copies the grid into those attributes and must run before Apply, Modify or
 * Save. GetDataGridViewValues copies them back into the grid after creation, attribute load, Get
 * and when the form is shown. Column names, types, defaults and the row limit all come from
 * ColumnData, whose arrays must share one column order with the grid.
 */
namespace OffshoreRingPlateConn
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;
    using Tekla.Structures.Catalogs;
    using Tekla.Structures.Datatype;
    using Tekla.Structures.Dialog;
    using Tekla.Structures.Dialog.UIControls;
    using Tekla.Structures.Model;
    using Tekla.Structures.Plugins;

    /// <summary>
    /// The Offshore Ring Plate dialogue
    /// </summary>
    public partial class OffshoreRingPlate : PluginFormBase
    {
        /// <summary>
        /// Used both as the keyword for the SaveLoad help button and as the topic opened by F1.
        /// </summary>
        private const string HelpFile = "ext_offshore_ring_plate"; // name of html file with this dialog's documentation

        /// <summary>
        /// Initializes a new instance of the <see cref="OffshoreRingPlate"/> class.
        /// </summary>
        public OffshoreRingPlate()
        {
            // Creates the designer controls, including designer-defined grid columns that
            // InitializeDatagrid then discards.
            this.InitializeComponent();
            // Must precede attribute registration, because attribute names are built from the
            // column Name values set here.
            this.InitializeDatagrid();
            // Registration must come before GetDataGridViewValues, which reads these attributes;
            // it sets RowCount to 0, so the following call leaves the grid empty until real values
            // arrive.
            this.InitializeDatagridAttributes();
            this.GetDataGridViewValues();
            this.SetToolTips();
            // Enable or disable dependent controls from the designer's initial combo selections.
            this.SetStateOfSplitParameters();
            this.SetStateOfGapParameters();
            this.SetAddInsertButtonState();
            this.textBoxGroupNo.Visible = false; // always on run these properties are set for an on-plate plate
            this.labelGroupNo.Visible = false;
            this.SetHelpProvider();
        }

        /// <summary>
        /// Rewrites a cell as the canonical string of its column type, looked up by column index in
        /// ColumnData.ColumnTypes; cells of any other type are left untouched.
        /// </summary>
        private static void RefreshCellValue(DataGridViewCell cell)
        {
            if ((Type)ColumnData.ColumnTypes[cell.OwningColumn.Index] == typeof(Distance))
            {
                Distance result; // blank values and text are not valid

                if (cell.Value == null)
                {
                    // An empty Distance cell becomes 0 so the later parse and attribute write
                    // always have a value.
                    result = new Distance(0.0);

                    // set to default 0 mm
                }
                else
                {
                    Distance.TryParse(cell.Value.ToString(), out result); // convert the entered value, or the default returned from ToString() above, to a Distance
                }

                cell.Value = result.ToString(); // cell only accepts a valid string value, does the invariant conversion automatically
            }
            else if ((Type)ColumnData.ColumnTypes[cell.OwningColumn.Index] == typeof(Integer))
            {
                Integer result; // blank values and text are not valid

                if (cell.Value == null)
                {
                    result = new Integer(0); // set to default 0
                }
                else
                {
                    int location;
                    // int.TryParse leaves 0 on failure, so "12abc" or "3.5" becomes "0" while "7"
                    // stays "7".
                    int.TryParse(cell.Value.ToString(), out location);
                    // Relies on the implicit int to Integer conversion.
                    result = location;
                }

                cell.Value = result.ToString(); // cell only accepts a valid string value
            }
        }

        private static void SetToolTip(Control theControl, string thestring)
        {
            // A separate ToolTip object is created for each control.
            ToolTip toolTip = new ToolTip(); // http://msdn.microsoft.com/en-us/library/system.windows.forms.tooltip_members.aspx
            // Delays are in milliseconds: the tip appears after 1 s, stays 5 s, and reappears
            // after 0.5 s when moving between controls; ShowAlways shows it even when the form is
            // not active.
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;
            toolTip.SetToolTip(theControl, thestring);
        }

        /// <summary>
        /// Builds the grid columns entirely from ColumnData, so grid column j always corresponds to
        /// ColumnData index j in every other method here.
        /// </summary>
        private void InitializeDatagrid()
        {
            // set up the grid columns
            this.dataGridView1.Columns.Clear();

            for (int j = 0; j < ColumnData.ColumnNames.Length; j++)
            {
                if (ColumnData.ColumnNames[j] == "Shape")
                {
                    // this column is a combobox
                    DataGridViewComboBoxColumn comboBoxColumn = new DataGridViewComboBoxColumn();
                    // Only the first three fillet types are offered; the stored Shape attribute is
                    // an index into this same list.
                    comboBoxColumn.Items.AddRange(ColumnData.FilletTypes[0], ColumnData.FilletTypes[1], ColumnData.FilletTypes[2]);
                    comboBoxColumn.ValueType = typeof(Tekla.Structures.Datatype.String);
                    this.dataGridView1.Columns.Add(comboBoxColumn);
                }
                else
                {
                    // this column is a textbox
                    this.dataGridView1.Columns.Add(new DataGridViewColumn());
                    this.dataGridView1.Columns[j].CellTemplate = new DataGridViewTextBoxCell();
                }

                this.dataGridView1.Columns[j].Name = ColumnData.ColumnNames[j];
                this.dataGridView1.Columns[j].HeaderText = Translator.Translate(ColumnData.ColumnHeaderText[j]);
                // Widths: 30 for the row-number column, 60 for column 1, 70 for column 6 (the
                // Shape combo in the tooltip order), 50 for the rest.
                this.dataGridView1.Columns[j].Width = j == 0 ? 30 : j == 1 ? 60 : j == 6 ? 70 : 50;
                this.dataGridView1.Columns[j].ReadOnly = j == 0; // the first column is a row number, it is not editable
            }
        }

        /// <summary>
        /// Registers "RowCount" and one attribute for every cell of every possible row up to
        /// ColumnData.Maxrows, not just the rows in use.
        /// </summary>
        private void InitializeDatagridAttributes()
        {
            // Store the row count using an Integer attribute
            this.RegisterAttribute("RowCount", typeof(Integer));
            this.SetAttributeValue("RowCount", new Integer(0));

            // Store attributes for 10 rows
            // This will allow the plugin to turn backwards compatible if more rows added in a future version
            for (int i = 0; i < ColumnData.Maxrows; i++)
            {
                // The loop bound comes from ColumnTypes while the type comes from AttributeTypes,
                // so both arrays must have one entry per grid column in the same order.
                for (int j = 0; j < ColumnData.ColumnTypes.Length; j++)
                {
                    // the types come from the lookup arrays
                    this.RegisterAttribute(this.dataGridView1.Columns[j].Name + i, ColumnData.AttributeTypes[j]);
                }
            }

            // Row 0 onward means every registered cell attribute starts with its unused marker.
            this.SetDefaultAttributeValues(0); // set the default values for all unused rows
        }

        /// <summary>
        /// Resets the cell attributes of rows rowToStartFrom up to Maxrows; for example, after
        /// shrinking to 3 rows, call with 3 to blank rows 3 onward.
        /// </summary>
        private void SetDefaultAttributeValues(int rowToStartFrom)
        {
            // set default values for unused rows
            for (int i = rowToStartFrom; i < ColumnData.Maxrows; i++)
            {
                for (int j = 0; j < ColumnData.AttributeTypes.Length; j++)
                {
                    // the types come from the lookup arrays
                    if (ColumnData.AttributeTypes[j] == typeof(Tekla.Structures.Datatype.String))
                    {
                        this.SetAttributeValue(this.dataGridView1.Columns[j].Name + i, default(Tekla.Structures.Datatype.String)); // these will get overwritten by the user anyway
                    }
                    else if (ColumnData.AttributeTypes[j] == typeof(Integer))
                    {
                        // Numeric attributes of unused rows are marked with int.MinValue rather
                        // than 0, which keeps them distinct from a value of 0 that a user entered.
                        this.SetAttributeValue(this.dataGridView1.Columns[j].Name + i, new Integer(int.MinValue));
                    }
                    else if (ColumnData.AttributeTypes[j] == typeof(Distance))
                    {
                        this.SetAttributeValue(this.dataGridView1.Columns[j].Name + i, new Distance(int.MinValue));
                    }
                }
            }
        }

        private void GetDataGridViewValues()
        {
            // Any exception while reading or converting attributes ends in the message box and the
            // dialog closing.
            try // this will throw an exception when Tekla changes the version and rebuilds the component, presenting the old parameters to an updated plugin
            {
                // get values back from the data grid attributes and fill the grid
                int rowCount = System.Math.Min((int)this.GetAttributeValue<Integer>("RowCount"), ColumnData.Maxrows);
                // Rebuilds the grid from scratch so rows from a previously shown component do not
                // linger.
                this.dataGridView1.Rows.Clear();

                for (int j = 0; j < rowCount; j++)
                {
                    this.dataGridView1.Rows.Add();

                    for (int k = 0; k < ColumnData.ColumnTypes.Length; k++)
                    {
                        if (ColumnData.ColumnNames[k] == "Shape")
                        {
                            // The Shape attribute holds an index into FilletTypes; it is turned
                            // back into its display text for the combo cell.
                            int temp = (int)this.GetAttributeValue<Integer>(this.dataGridView1.Columns[k].Name + j);
                            Tekla.Structures.Datatype.String shape = new Tekla.Structures.Datatype.String((string)ColumnData.FilletTypes[temp]);
                            this.dataGridView1.Rows[j].Cells[k].Value = shape;
                        }
                        else if (ColumnData.ColumnTypes[k] == typeof(Tekla.Structures.Datatype.String))
                        {
                            // String and Integer cells receive the Datatype objects themselves;
                            // Distance cells below receive a formatted string instead.
                            this.dataGridView1.Rows[j].Cells[k].Value = this.GetAttributeValue<Tekla.Structures.Datatype.String>(this.dataGridView1.Columns[k].Name + j);
                        }
                        else if (ColumnData.ColumnTypes[k] == typeof(Integer))
                        {
                            this.dataGridView1.Rows[j].Cells[k].Value = this.GetAttributeValue<Integer>(this.dataGridView1.Columns[k].Name + j);
                        }
                        else if (ColumnData.ColumnTypes[k] == typeof(Distance))
                        {
                            this.dataGridView1.Rows[j].Cells[k].Value = this.GetAttributeValue<Distance>(this.dataGridView1.Columns[k].Name + j).ToString();
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("The component selected is an incompatible pre-release version of the plugin - please delete and re-apply.");
                this.Close();
            }
        }

        /// <summary>
        /// Writes RowCount and then every cell of the first rowCount rows back into attributes.
        /// Rows beyond the grid keep whatever they held, so row deletion resets them separately.
        /// </summary>
        private void SetDataGridViewValues()
        {
            // store the values the user has entered back into the attributes for the datagrid
            int rowCount = System.Math.Min(this.dataGridView1.Rows.Count, ColumnData.Maxrows);
            this.SetAttributeValue("RowCount", new Integer(rowCount));

            for (int j = 0; j < rowCount; j++)
            {
                for (int k = 0; k < ColumnData.ColumnTypes.Length; k++)
                {
                    if ((Type)ColumnData.ColumnTypes[k] == typeof(Tekla.Structures.Datatype.String))
                    {
                        // Every String-typed column, including the Shape combo, is read as text
                        // first.
                        Tekla.Structures.Datatype.String theValue = new Tekla.Structures.Datatype.String(this.dataGridView1.Rows[j].Cells[k].Value.ToString());

                        if (ColumnData.ColumnNames[k] == "Shape")
                        {
                            // in this column, the value should be converted into an integer
                            Integer finalValue = 0;

                            // Matches the displayed text against FilletTypes; text that matches
                            // nothing is stored as index 0.
                            for (int m = 0; m < ColumnData.FilletTypes.Count; m++)
                            {
                                if ((string)theValue == (string)ColumnData.FilletTypes[m])
                                {
                                    finalValue = m;
                                    break;
                                }
                            }

                            this.SetAttributeValue(this.dataGridView1.Columns[k].Name + j, finalValue);
                        }
                        else
                        {
                            // String data type
                            this.SetAttributeValue(this.dataGridView1.Columns[k].Name + j, theValue);
                        }
                    }
                    else if ((Type)ColumnData.ColumnTypes[k] == typeof(Distance))
                    {
                        Distance theValue; // blank values and text are not valid

                        if (this.dataGridView1.Rows[j].Cells[k].Value != null)
                        {
                            // Only empty cells are normalised in the grid; text that fails to
                            // parse is stored as whatever TryParse yields, while the cell keeps
                            // the typed text.
                            Distance.TryParse(this.dataGridView1.Rows[j].Cells[k].Value.ToString(), out theValue); // convert the entered value
                        }
                        else
                        {
                            // Sets the stored value to 0 mm, then rewrites the empty cell so the
                            // grid shows the same 0.
                            theValue = new Distance(0.0);

                            // set to default 0 mm
                            RefreshCellValue(this.dataGridView1.Rows[j].Cells[k]);
                        }

                        this.SetAttributeValue(this.dataGridView1.Columns[k].Name + j, theValue);
                    }
                    else if ((Type)ColumnData.ColumnTypes[k] == typeof(Integer))
                    {
                        Integer theValue; // blank values and text are not valid

                        if (this.dataGridView1.Rows[j].Cells[k].Value != null)
                        {
                            int location;
                            // Same rule as RefreshCellValue: unparsable text is stored as 0.
                            int.TryParse(this.dataGridView1.Rows[j].Cells[k].Value.ToString(), out location);
                            theValue = location;
                        }
                        else
                        {
                            // Stores 0 and rewrites the empty cell to "0" so the grid agrees with
                            // the attribute.
                            theValue = 0; // set to default 0
                            RefreshCellValue(this.dataGridView1.Rows[j].Cells[k]);
                        }

                        this.SetAttributeValue(this.dataGridView1.Columns[k].Name + j, theValue);
                    }
                }
            }
        }

        /// <summary>
        /// Appends one row when below Maxrows, then always resynchronises the attributes and cell
        /// tooltips.
        /// </summary>
        private void AddNewRowButtonClick(object sender, EventArgs e)
        {
            if (this.dataGridView1.Rows.Count < ColumnData.Maxrows)
            {
                // add the new row
                this.dataGridView1.Rows.Add();
                // The new row is last, so with 2 existing rows newIndex is 2, its label is "3",
                // and its values are copied from row index 1.
                int newIndex = this.dataGridView1.Rows.Count - 1;

                // its values are the same as the previous one, except the row number
                this.dataGridView1.Rows[newIndex].Cells[0].Value = (newIndex + 1).ToString(CultureInfo.InvariantCulture);

                // Column 0 is skipped because it holds the row number, not a beam value.
                for (int j = 1; j < ColumnData.ColumnTypes.Length; j++)
                {
                    // copy the value back from the DataGridView
                    this.dataGridView1.Rows[newIndex].Cells[j].Value = newIndex == 0
                                                              ? ColumnData.RowDefaults[j]
                                                              : this.dataGridView1.Rows[newIndex - 1].Cells[j].Value;

                    // Normalises the copied or default value to the column's string form.
                    RefreshCellValue(this.dataGridView1.Rows[newIndex].Cells[j]);
                }

                int rowCount = System.Math.Min(this.dataGridView1.Rows.Count, ColumnData.Maxrows);
                this.SetAttributeValue("RowCount", new Integer(rowCount));
            }

            // Runs even when the row limit blocked the add, which simply rewrites the current
            // values.
            this.SetDataGridViewValues();
            this.SetCellToolTips();
        }

        /// <summary>
        /// Inserts a copy of each selected row directly below it, renumbering the rows after the
        /// insertion point.
        /// </summary>
        private void InsertNewRowButtonClick(object sender, EventArgs e)
        {
            if (this.dataGridView1.Rows.Count < ColumnData.Maxrows)
            {
                if (this.dataGridView1.SelectedRows.Count <= 0)
                {
                    return; // no rows selected
                }

                // With the selection already on the last allowed row, an insertion would fall at
                // index Maxrows and is refused.
                if (this.dataGridView1.SelectedRows[0].Index + 1 >= ColumnData.Maxrows)
                {
                    return; // the selected row is number 10, which is the maximum, so a new row cannot be added after this row
                }

                // Stops when the selection is exhausted, after nine insertions, or once the grid
                // reaches Maxrows.
                for (int j = 0; (j < this.dataGridView1.SelectedRows.Count) && (j < 9) && (this.dataGridView1.Rows.Count < ColumnData.Maxrows); j++)
                {
                    // there are spare rows - add another

                    // insert the row (insert the copy of the selected row)
                    int base1 = this.dataGridView1.SelectedRows[j].Index;
                    int newIndex = base1 + 1;
                    // InsertCopy creates the new row from the source row, but the cell values are
                    // copied explicitly in the loop below.
                    this.dataGridView1.Rows.InsertCopy(base1, newIndex);

                    // copy the row values into the attributes
                    this.dataGridView1.Rows[newIndex].Cells[0].Value = (newIndex + 1).ToString(CultureInfo.InvariantCulture);

                    // Example: with 4 rows and row index 1 selected, the new row lands at index 2
                    // labelled "3", takes row 1's values, and old rows become "4" and "5".
                    for (int k = 1; k < ColumnData.ColumnTypes.Length; k++)
                    {
                        // copy the value back from the DataGridView
                        this.dataGridView1.Rows[newIndex].Cells[k].Value = this.dataGridView1.Rows[newIndex - 1].Cells[k].Value;
                        RefreshCellValue(this.dataGridView1.Rows[newIndex].Cells[k]);
                    }

                    int rowCount = System.Math.Min(this.dataGridView1.Rows.Count, ColumnData.Maxrows);
                    this.SetAttributeValue("RowCount", new Integer(rowCount));

                    // now change all the row numbers
                    for (int l = newIndex + 1; l < rowCount; l++)
                    {
                        // none of the above rows were changed, so start from the one underneath the one just added
                        this.dataGridView1.Rows[l].Cells[0].Value = (l + 1).ToString(CultureInfo.InvariantCulture);
                    }
                }
            }

            this.SetDataGridViewValues();
            this.SetCellToolTips();
        }
        
        /// <summary>
        /// Removes every selected row, one at a time, keeping attributes, RowCount and row numbers
        /// consistent after each removal.
        /// </summary>
        private void DeleteRowButtonClick(object sender, EventArgs e)
        {
            if (this.dataGridView1.SelectedRows.Count <= 0)
            {
                return;
            }

            // delete the row (delete all selected rows)
            while (this.dataGridView1.SelectedRows.Count > 0)
            {
                // SelectedRows shrinks with each removal, so taking element 0 each pass eventually
                // empties it and ends the loop.
                this.dataGridView1.Rows.RemoveAt(this.dataGridView1.SelectedRows[0].Index);
                // Blanks the attributes of the slot just vacated and every later slot; for
                // example, going from 5 rows to 4 resets row 4 onward.
                this.SetDefaultAttributeValues(this.dataGridView1.Rows.Count);
                int rowCount = System.Math.Min(this.dataGridView1.Rows.Count, ColumnData.Maxrows);
                this.SetAttributeValue("RowCount", new Integer(rowCount));

                // now change all the row numbers

                // none of the above rows were changed, so start from the first
                for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                {
                    // Renumbers from 1 because the removed row may have been anywhere in the grid.
                    this.dataGridView1.Rows[j].Cells[0].Value = (j + 1).ToString(CultureInfo.InvariantCulture);
                }

                this.SetDataGridViewValues();
            }
        }

        /// <summary>
        /// Reloads the grid from attributes once, half a second after the form appears; the Windows
        /// Forms timer ticks on the UI thread, so touching the grid from the lambda is allowed.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer modifyTimer = new System.Windows.Forms.Timer {Interval = 500};
            modifyTimer.Tick += (param0, param1) =>
                {
                    this.GetDataGridViewValues();
                    // Stopping inside the first tick makes this a one-shot delay.
                    modifyTimer.Stop();
                };
            modifyTimer.Start();
            // Runs at once on the rows present now, before the delayed reload.
            this.SetCellToolTips();
        }

        private void OnAttributesLoaded(object sender, EventArgs e)
        {
            // the data grid is being populated using the txt file on creation.
            // sounds obvious but since there is no attribute directly connected to a datagrid in the plugin
            // the component manager does not know that it is modified.
            this.GetDataGridViewValues();
        }

        private void OkApplyModifyGetOnOffCancelOkClicked(object sender, EventArgs e)
        {
            // The grid has no bound attribute, so its edits must be pushed into attributes before
            // Apply, or they would be lost.
            this.SetDataGridViewValues();
            this.Apply();
            this.Close();
        }

        private void OkApplyModifyGetOnOffCancelApplyClicked(object sender, EventArgs e)
        {
            this.SetDataGridViewValues();
            this.Apply();
        }

        private void OkApplyModifyGetOnOffCancelModifyClicked(object sender, EventArgs e)
        {
            // Same ordering as Apply: store the grid first, then modify the selected component.
            this.SetDataGridViewValues();
            this.Modify();
        }

        private void OkApplyModifyGetOnOffCancelGetClicked(object sender, EventArgs e)
        {
            // Get loads the selected component's attributes; the grid is refilled from them half a
            // second later by the same one-shot timer pattern as OnShown.
            this.Get();

            System.Windows.Forms.Timer modifyTimer = new System.Windows.Forms.Timer {Interval = 500};
            modifyTimer.Tick += (param0, param1) =>
                {
                    this.GetDataGridViewValues();
                    modifyTimer.Stop();
                };
            modifyTimer.Start();
        }

        private void OkApplyModifyGetOnOffCancel_OnOffClicked(object sender, EventArgs e)
        {
            this.ToggleSelection();
        }

        private void OkApplyModifyGetOnOffCancelCancelClicked(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SetToolTips()
        {
            // Every tooltip string is passed through the translator before it is attached.
            SetToolTip(this.radiusTextBox, Translator.Translate("albl_The_default_outer_radius_of_the_basic_ring_plate"));
            SetToolTip(this.comboBoxCut, Translator.Translate("albl_Select_Yes_to_cut_the_plate_around_the_column"));
            SetToolTip(this.textBoxGap, Translator.Translate("albl_The_gap_between_the_column_and_the_cut_edge"));
            SetToolTip(this.comboBoxSplitPlate, Translator.Translate("albl_Select_Yes_to_create_a_plate_in_two_parts"));
            SetToolTip(this.textBoxAngleA, Translator.Translate("albl_The_counterclockwise_angle_between_the_first_secondary_and_the_cut_centreline"));
            SetToolTip(this.imageListAlignmentTop, Translator.Translate("albl_The_plate_position_relative_to_the_beam_top_flange"));
            SetToolTip(this.imageListAlignmentBot, Translator.Translate("albl_The_plate_position_relative_to_the_beam_bottom_flange"));
            SetToolTip(this.textBoxOffsetTop, Translator.Translate("albl_Additional_offset_where_a_positive_value_is_up"));
            SetToolTip(this.textBoxOffsetBot, Translator.Translate("albl_Additional_offset_where_a_positive_value_is_up"));
            SetToolTip(this.addNewRowButton, Translator.Translate("albl_Add_a_new_row_at_the_bottom_of_the_grid"));
            SetToolTip(this.deleteRowButton, Translator.Translate("albl_Delete_the_selected_row_from_the_grid"));
            SetToolTip(this.insertRowButton, Translator.Translate("albl_Insert_a_new_row_into_the_grid_below_the_selected_row"));
            // Column tooltips are assigned by position 0 to 7, so they rely on the grid having
            // eight columns in ColumnData order.
            this.dataGridView1.Columns[0].ToolTipText = Translator.Translate("albl_The_beam_number_counted_counterclockwise_around_the_primary_starting_from_the_first_secondary");
            this.dataGridView1.Columns[1].ToolTipText = Translator.Translate("albl_The_length_from_the_center_of_the_column_to_the_edge_of_the_flange_plate_along_the_axis_of_the_beam");
            this.dataGridView1.Columns[2].ToolTipText = Translator.Translate("albl_The_extra_plate_width_on_each_side_of_the_beam");
            this.dataGridView1.Columns[3].ToolTipText = Translator.Translate("albl_The_length_of_the_chamfer_on_the_beam_or_0_for_no_chamfer");
            this.dataGridView1.Columns[4].ToolTipText = Translator.Translate("albl_The_radius_of_the_chamfer_on_the_left_side_of_the_beam");
            this.dataGridView1.Columns[5].ToolTipText = Translator.Translate("albl_The_radius_of_the_chamfer_on_the_right_side_of_the_beam");
            this.dataGridView1.Columns[6].ToolTipText = Translator.Translate("albl_The_shape_of_the_plate_segment_between_the_beams");
            this.dataGridView1.Columns[7].ToolTipText = Translator.Translate("albl_An_alternative_outer_radius_for_this_segment_that_overrides_the_default_radius");
            // Cells do not inherit these texts here, so they are copied onto the existing cells.
            this.SetCellToolTips();
        }

        /// <summary>
        /// Copies each column's tooltip onto every existing cell; rows added later need another
        /// call, which the row buttons make.
        /// </summary>
        private void SetCellToolTips()
        {
            for (int j = 0; j < this.dataGridView1.Columns.Count; j++)
            {
                // i runs from 1 to the row count, and i - 1 gives the zero-based row index.
                for (int i = 1; i <= this.dataGridView1.Rows.Count; i++)
                {
                    DataGridViewCell cell = this.dataGridView1.Rows[i - 1].Cells[j]; // +1 since this is a 1-indexed row
                    cell.ToolTipText = this.dataGridView1.Columns[j].ToolTipText;
                }
            }
        }

        private void MaterialCatalogSelectClicked(object sender, EventArgs e)
        {
            // Opens the catalog with the material currently typed so it starts from that
            // selection.
            this.materialCatalog.SelectedMaterial = this.textBoxMaterial.Text;
        }

        private void MaterialCatalogSelectionDone(object sender, EventArgs e)
        {
            // Writing through SetAttributeValue with the control updates both the bound text box
            // and its PlateMaterial attribute.
            this.SetAttributeValue(this.textBoxMaterial, this.materialCatalog.SelectedMaterial);
        }

        private void SetStateOfSplitParameters()
        {
            // Index 1 is the "albl_Yes" item of the split combo; any other index, including -1 for
            // no selection, disables the split controls.
            bool enabled = this.comboBoxSplitPlate.SelectedIndex == 1;

            // enable/disable split parameters
            this.checkBoxAngleA.Enabled = enabled;
            this.textBoxAngleA.Enabled = enabled;
            this.labelAngle.Enabled = enabled;

            this.checkBoxDimET.Enabled = enabled;
            this.textBoxDimET.Enabled = enabled;
            this.labelEt.Enabled = enabled;

            this.checkBoxDimEX.Enabled = enabled;
            this.textBoxDimEX.Enabled = enabled;
            this.labelEx.Enabled = enabled;

            this.checkBoxDimEY.Enabled = enabled;
            this.textBoxDimEY.Enabled = enabled;
            this.labelEy.Enabled = enabled;

            this.checkBoxDimER.Enabled = enabled;
            this.textBoxDimER.Enabled = enabled;
            this.labelEr.Enabled = enabled;

            this.labelClass2.Enabled = enabled;
            this.checkBoxClass2.Enabled = enabled;
            this.textBoxClass2.Enabled = enabled;
            this.labelClass22.Enabled = enabled;

            this.checkBoxPartsToMake.Enabled = enabled;
            this.comboBoxPartsToMake.Enabled = enabled;
            this.labelPartsToMake.Enabled = enabled;
        }

        private void SetStateOfGapParameters()
        {
            // Gap settings only apply when the cut combo is on "albl_Yes", index 1.
            bool enabled = this.comboBoxCut.SelectedIndex == 1;

            this.checkBoxGap.Enabled = enabled;
            this.textBoxGap.Enabled = enabled;
            this.labelGap.Enabled = enabled;
        }

        /// <summary>
        /// After a saved attribute set loads, the combo indices may have changed, so the dependent
        /// enabled states are recomputed.
        /// </summary>
        private void SaveLoad1Load(object sender, EventArgs e)
        {
            this.SetStateOfSplitParameters();
            this.SetStateOfGapParameters();
        }

        private void ComboBoxCutSelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetStateOfGapParameters();
        }

        private void ComboBoxSplitPlateSelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetStateOfSplitParameters();
        }

        private void DataGridView1RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            this.SetAddInsertButtonState();
        }

        private void DataGridView1RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            this.SetAddInsertButtonState();
        }

        /// <summary>
        /// Add and insert are disabled once the grid holds Maxrows rows; delete stays enabled.
        /// </summary>
        private void SetAddInsertButtonState()
        {
            this.addNewRowButton.Enabled = this.dataGridView1.Rows.Count < ColumnData.Maxrows;
            this.insertRowButton.Enabled = this.dataGridView1.Rows.Count < ColumnData.Maxrows;
        }

        private void SetHelpProvider()
        {
            this.saveLoad1.HelpKeyword = HelpFile;
        }

        /// <summary>
        /// With a handler attached, the grid does not show its own error dialog for bad cell values
        /// such as an unknown combo entry.
        /// </summary>
        private void DataGridView1DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // do not remove this function
            // this event is subscribed so that cell validation does not
            // raise exceptions
        }

        private void SaveLoad1AttributesSaveClicked(object sender, EventArgs e)
        {
            // Pushes the grid into attributes before the save writes them out; otherwise the saved
            // file would hold the previous grid values.
            this.SetDataGridViewValues();
        }

        private void OffshoreRingPlateHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Handles F1 on the form, using the same topic as the SaveLoad help keyword.
            HelpViewer.DisplayHelpTopic(HelpFile); // launch the HTML help file associated with this dialog
        }
    }
}
