/*
 * Shows the result of comparing imported neutral-file members against the open Tekla Structures
 * model and lets the user decide, per member and per property, what will be created, deleted or
 * updated. The caller fills four tabbed lists (new, updated, deleted, unchanged) through AddItem,
 * shows the form, and then reads ContinueExport and GetItems. Selecting list entries selects the
 * matching model objects, optionally zooms the visible views, and rebuilds the property grid for
 * the selected member. Checkboxes write into ComparisonPreferences and call UpdateGrid, which
 * recounts the tabs and redraws. The currentMember field is shared by the grid builders and the
 * click handlers, so it must point at the member being drawn before a grid fill asks for its
 * update status.
 */
namespace NeutralFileIO.NeutralFileImport
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using NeutralFileIO.Data;
    using NeutralFileIO.Tools;
    using Tekla.Structures;
    using Tekla.Structures.Dialog;
    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Model;
    using Tekla.Structures.Model.UI;
    using Point = Tekla.Structures.Geometry3d.Point;
    using ModelObjectSelector = Tekla.Structures.Model.UI.ModelObjectSelector;
    using Color = System.Drawing.Color;

    /// <summary>
    /// Dialog built on ApplicationFormBase, which supplies the Localization object and the
    /// structuresExtender used below; every visible text is an albl_ key until Localize replaces
    /// it.
    /// </summary>
    public class ComparisonForm : ApplicationFormBase
    {
        /// <summary>
        /// The Tekla Structures Model.
        /// </summary>
        private readonly Tekla.Structures.Model.Model model;

        /// <summary>
        /// Member whose properties are in the grid, taken from the SelectedItem of the active list
        /// by the selection, refresh and coordinate-toggle paths; it stays null while the list has
        /// no selection, and the cell click handler then ignores status clicks.
        /// </summary>
        private MemberComparison currentMember;

        /// <summary>
        ///     The deleted items count.
        /// </summary>
        private int deletedItemsCount;

        /// <summary>
        ///     The new items count.
        /// </summary>
        private int newItemsCount;

        /// <summary>
        /// Whether the coordinates header row is expanded into X/Y/Z rows; it is flipped by
        /// clicking the arrow image in the first grid row and reset only by EmptyGrid, so the
        /// expansion carries over when another member of a non-empty list is selected.
        /// </summary>
        private bool showingCoordinates;

        /// <summary>
        ///     The unchanged items count.
        /// </summary>
        private int unchangedItemsCount;

        /// <summary>
        ///     The updated items count.
        /// </summary>
        private int updatedItemsCount;

        /// <summary>
        ///     The z key down.
        /// </summary>
        private bool zKeyDown;

        /// <summary>
        /// Container disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Button btnContinue;

        private Button btnCancel;

        private SplitContainer splitContainer2;

        private SplitContainer splitContainer1;

        private TabControl tabControl1;

        private TabPage tabPage1;

        /// <summary>
        /// The four lists are owner-drawn SortByIdListBox controls; their Name values
        /// "newItemsList", "UpdatedList" and "DeletedList" are compared as strings in
        /// GetBrushColour, so renaming a control changes which entries are greyed.
        /// </summary>
        private SortByIdListBox newItemsList;

        private TabPage tabPage2;

        private SortByIdListBox UpdatedList;

        private TabPage tabPage3;

        private SortByIdListBox DeletedList;

        private TabPage tabPage4;

        private SortByIdListBox UnchangedList;

        /// <summary>
        /// Grid columns are used by position throughout: 0 arrow, 1 property name, 2 current value,
        /// 3 new value, 4 status, 5 property type; every row built below adds its cells in this
        /// same order.
        /// </summary>
        private DataGridView dataGridView1;

        private CheckBox chk_changedFields;

        private CheckBox chk_IgnoreDeleted;

        private CheckBox chk_ProfAndMatOnly;

        private CheckBox chk_IgnoreNew;

        private CheckBox chk_ShowIds;

        private DataGridViewImageColumn DropdownArrow;

        private DataGridViewTextBoxColumn PropertyNameColumn;

        private DataGridViewTextBoxColumn CurrentValueColumn;

        private DataGridViewTextBoxColumn NewValueColumn;

        /// <summary>
        /// Rows supply their own status cells, either a combo box with Update/Ignore or a read-only
        /// text cell, so the items listed on this column are not what the rows show.
        /// </summary>
        private DataGridViewComboBoxColumn Status;

        /// <summary>
        /// Holds the UpdateableValues name of each row as text, read back by
        /// GetComparisonTypeFromCell when a status cell is clicked; the column is not visible.
        /// </summary>
        private DataGridViewTextBoxColumn type;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ComparisonForm" /> class.
        /// </summary>
        public ComparisonForm()
        {
            // The form is built before localization is loaded so that Localize(this) can translate
            // the albl_ keys already set on the controls.
            this.InitializeForm();
            this.InitializeComponent();
            this.ContinueExport = false;
            this.ComparisonPreferences = new ComparisonPreferences();

            string fileName = string.Empty;
            // With a Tekla Structures connection the localization file is looked up in the
            // messages folder under the XS_DIR setting and the language comes from the running
            // settings; otherwise the language falls back to "enu".
            if (this.GetConnectionStatus())
            {
                string tsPath = string.Empty;
                TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref tsPath);
                string messagesPath = System.IO.Path.Combine(tsPath, @"messages\DotAppsStrings\");
                fileName = System.IO.Path.Combine(messagesPath, @"NeutralFileIO.ail");

                Dialogs.SetSettings(string.Empty);
                this.Localization.Language = (string)Tekla.Structures.Datatype.Settings.GetValue("language");
            }
            else
            {
                // use fallback setting
                this.Localization.Language = "enu";
            }

            // A missing or empty path falls back to NeutralFileIO.xml next to the executable, so
            // the form can still be localized without Tekla Structures.
            if (string.IsNullOrEmpty(fileName) || !System.IO.File.Exists(fileName))
            {
                // When there are no Tekla Structures, try to load the localization file from the startup folder
                fileName = System.IO.Path.Combine(Application.StartupPath, "NeutralFileIO.xml");
            }

            // Load localization
            if (System.IO.File.Exists(fileName))
            {
                // When neither file exists nothing is loaded and the controls keep the raw albl_
                // keys as their texts.
                this.Localization.LoadFile(fileName);
                this.Localization.Localize(this);
            }

            // The designer turns sorting on; here it is turned off so entries keep the order in
            // which AddItem inserted them, until ShowIdsCheckedChanged turns sorting back on.
            this.newItemsList.Sorted = false;
            this.UpdatedList.Sorted = false;
            this.DeletedList.Sorted = false;
            this.UnchangedList.Sorted = false;

            // attach to the active model, i.e. the model active when this application is started
            this.model = new Tekla.Structures.Model.Model();

            // do not show any leftmost column which would always be free
            this.dataGridView1.RowHeadersVisible = false;
        }

        /// <summary>
        /// Settings driven by the five checkboxes; GetItems, the list colouring, the counts and the
        /// grid layout all read it.
        /// </summary>
        public ComparisonPreferences ComparisonPreferences { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether ContinueExport.
        /// </summary>
        public bool ContinueExport { get; set; }

        /// <summary>
        ///     The add member that has been updated.
        /// </summary>
        /// <param name="comparisonData">
        ///     The comparison data.
        /// </param>
        public void AddItem(MemberComparison comparisonData)
        {
            // Routes one comparison result to the list of its status; any other status value is
            // dropped without an error. Counts and tab texts are not refreshed here but by the
            // UpdateGrid call in the Load handler.
            switch (comparisonData.Status)
            {
                case MemberComparison.ObjectStatusEnum.New:
                    this.newItemsList.Items.Add(comparisonData);
                    break;
                case MemberComparison.ObjectStatusEnum.Deleted:
                    this.DeletedList.Items.Add(comparisonData);
                    break;
                case MemberComparison.ObjectStatusEnum.Unchanged:
                    this.UnchangedList.Items.Add(comparisonData);
                    break;
                case MemberComparison.ObjectStatusEnum.Updated:
                    this.UpdatedList.Items.Add(comparisonData);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        ///     The all new.
        /// </summary>
        /// <returns>
        ///     The System.Boolean.
        /// </returns>
        public bool AllNew()
        {
            // True when no member is updated, deleted or unchanged, which also holds when all four
            // lists are empty.
            return this.DeletedList.Items.Count == 0 && this.UnchangedList.Items.Count == 0
                   && this.UpdatedList.Items.Count == 0;
        }

        /// <summary>
        ///     The get items.
        /// </summary>
        /// <returns>
        ///     The System.Collections.ArrayList.
        /// </returns>
        public ArrayList GetItems()
        {
            // Returns every member, in the order new, deleted, unchanged, updated. When the global
            // ignore options are on, the flags on the items are cleared first so the caller sees
            // them as not to be created or deleted; these writes are not undone by a later call
            // with the options off.
            var result = new ArrayList();

            if (this.ComparisonPreferences.IgnoreAllNewItems)
            {
                foreach (MemberComparison item in this.newItemsList.Items)
                {
                    item.OkToCreate = false;
                }
            }

            result.AddRange(this.newItemsList.Items);

            if (this.ComparisonPreferences.DoNotDeleteItems)
            {
                foreach (MemberComparison memberComparison in this.DeletedList.Items)
                {
                    memberComparison.OkToDelete = false;
                }
            }

            result.AddRange(this.DeletedList.Items);
            result.AddRange(this.UnchangedList.Items);
            result.AddRange(this.UpdatedList.Items);
            return result;
        }

        /// <summary>
        ///     The reset lists.
        /// </summary>
        public void ResetLists()
        {
            // Empties all four lists; counts and tab texts keep their old values until the next
            // UpdateGrid.
            this.newItemsList.Items.Clear();
            this.DeletedList.Items.Clear();
            this.UnchangedList.Items.Clear();
            this.UpdatedList.Items.Clear();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// True if managed resources should be disposed.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Standard Windows Forms dispose pattern; base.Dispose releases the controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The add type cell.
        /// </summary>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <param name="dataGridRow">
        /// The data grid row.
        /// </param>
        private static void AddTypeCell(MemberComparison.UpdateableValues type, ref DataGridViewRow dataGridRow)
        {
            // Stores the enum name as text in the type column, for example "Profile", so a click
            // on the status cell can be mapped back to the property.
            var typeCell = new DataGridViewTextBoxCell { Value = type.ToString() };

            dataGridRow.Cells.Add(typeCell);
        }

        /// <summary>
        /// The get comparison type from cell.
        /// </summary>
        /// <param name="cell">
        /// The cell.
        /// </param>
        /// <returns>
        /// The <see cref="MemberComparison.UpdateableValues"/>.
        /// </returns>
        private static MemberComparison.UpdateableValues GetComparisonTypeFromCell(DataGridViewTextBoxCell cell)
        {
            // Yields Unknown for a null cell, a null value, or text that is not an enum name (an
            // empty string makes Enum.Parse throw, which is caught); parsing ignores case, so
            // "profile" gives Profile.
            MemberComparison.UpdateableValues result = MemberComparison.UpdateableValues.Unknown;

            if (cell != null)
            {
                DataGridViewTextBoxCell cell1 = cell;
                if (cell1.Value != null)
                {
                    string value = cell1.Value.ToString();
                    try
                    {
                        result = (MemberComparison.UpdateableValues)
                                 Enum.Parse(typeof(MemberComparison.UpdateableValues), value, true);
                    }
                    catch (Exception)
                    {
                        // do nothing;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The get bounding box.
        /// </summary>
        /// <param name="partList">
        /// The part list.
        /// </param>
        /// <param name="partBoundingBox">
        /// The part bounding box.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private static bool GetBoundingBox(ArrayList partList, ref AABB partBoundingBox)
        {
            // The extremes start at the opposite ends of the double range so the first solid
            // replaces them. Example: solids spanning (0,0,0)-(1000,200,300) and
            // (500,-100,0)-(2000,100,300) give a box from (0,-100,0) to (2000,200,300).
            bool boundingBoxFound = false;
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double maxZ = double.MinValue;
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double minZ = double.MaxValue;

            Solid solid;

            // iterate the objects
            foreach (ModelObject part in partList)
            {
                solid = null;

                // Select is called on each object before its solid is read.
                part.Select();

                // for parts, use the bounding box of the solid
                if (part is Beam)
                {
                    var partBeam = part as Beam;
                    solid = partBeam.GetSolid();
                }
                else if (part is PolyBeam)
                {
                    var partPolybeam = part as PolyBeam;
                    solid = partPolybeam.GetSolid();
                }
                else if (part is ContourPlate)
                {
                    var partContourPlate = part as ContourPlate;
                    solid = partContourPlate.GetSolid();
                }

                // Objects that are not a Beam, PolyBeam or ContourPlate have no solid here and add
                // nothing to the box.
                if (solid != null)
                {
                    maxX = Math.Max(solid.MaximumPoint.X, maxX);
                    maxY = Math.Max(solid.MaximumPoint.Y, maxY);
                    maxZ = Math.Max(solid.MaximumPoint.Z, maxZ);
                    minX = Math.Min(solid.MinimumPoint.X, minX);
                    minY = Math.Min(solid.MinimumPoint.Y, minY);
                    minZ = Math.Min(solid.MinimumPoint.Z, minZ);

                    boundingBoxFound = true;
                }
            }

            // The box is written only when at least one solid was found; with none, the caller
            // gets false and its AABB is left as it was.
            if (boundingBoxFound)
            {
                // Create bounding box based on what we found
                partBoundingBox.MinPoint = new Point(minX, minY, minZ);
                partBoundingBox.MaxPoint = new Point(maxX, maxY, maxZ);
            }

            return boundingBoxFound;
        }

        /// <summary>
        ///     The cancel button clicked.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void CancelButtonClicked(object sender, EventArgs e)
        {
            // Sets the result flag before closing; the caller should read ContinueExport rather
            // than rely on the dialog result, since only this button has a DialogResult set.
            this.ContinueExport = false;
            this.Close();
        }

        /// <summary>
        ///     The changed fields checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void ChangedFieldsCheckedChanged(object sender, EventArgs e)
        {
            // Only affects members in the updated list (see ShowRow); UpdateGrid rebuilds the grid
            // so hidden rows appear or disappear at once.
            this.ComparisonPreferences.ChangedFieldsOnly = this.chk_changedFields.Checked;
            this.UpdateGrid();
        }

        /// <summary>
        ///     The comparison form key down.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void ComparisonFormKeyDown(object sender, KeyEventArgs e) { this.zKeyDown = e.KeyCode == Keys.Z; }

        /// <summary>
        ///     The comparison form key up.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void ComparisonFormKeyUp(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Z) { this.zKeyDown = false; } }

        /// <summary>
        ///     The comparison form load.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void ComparisonFormLoad(object sender, EventArgs e)
        {
            // Select which list to start with, default to new
            if (this.newItemsList.Items.Count > 0)
            {
                // Opens the first non-empty tab in the order new, updated, deleted, unchanged, and
                // the new tab when all are empty.
                this.tabControl1.SelectTab(0);
            }
            else if (this.UpdatedList.Items.Count > 0)
            {
                this.tabControl1.SelectTab(1);
            }
            else if (this.DeletedList.Items.Count > 0)
            {
                this.tabControl1.SelectTab(2);
            }
            else if (this.UnchangedList.Items.Count > 0)
            {
                this.tabControl1.SelectTab(3);
            }
            else
            {
                this.tabControl1.SelectTab(0);
            }

            // Called directly so the counts and the grid are filled even when the selected tab
            // does not change.
            this.UpdateGrid();
        }

        /// <summary>
        ///     The continue button clicked.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void ContinueButtonClicked(object sender, EventArgs e)
        {
            // Marks the comparison as accepted; GetItems should be read after the form closes.
            this.ContinueExport = true;
            this.Close();
        }

        /// <summary>
        ///     The data grid view 1 cell click.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void DataGridView1CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row 0 column 0 is the arrow of the coordinates header when one is shown;
            // CoordinatesRowClicked ignores the click when that cell holds text instead of an
            // image, as happens when row 0 is a property row.
            if (e.ColumnIndex == 0 && (e.RowIndex == 0))
            {
                this.CoordinatesRowClicked(e);
                return;
            }

            // Column 4 is the status; the header row has index -1 and is skipped. When the row
            // shows a read-only text status (forced, new, deleted or unchanged), the cast gives
            // null and the click does nothing.
            if (e.ColumnIndex == 4 && e.RowIndex >= 0)
            {
                var clickedCellTemp = this.dataGridView1.Rows[e.RowIndex].Cells[4] as DataGridViewComboBoxCell;

                if (clickedCellTemp == null || this.currentMember == null)
                {
                    return;
                }

                var clickedCell = clickedCellTemp;

                // get the cell which tells us the type
                var clickedCellType = this.dataGridView1.Rows[e.RowIndex].Cells[5] as DataGridViewTextBoxCell;

                // The property this row stands for is read from column 5, and is Unknown when the
                // text does not parse.
                MemberComparison.UpdateableValues comparisonType = GetComparisonTypeFromCell(clickedCellType);

                // Snapshot taken before the toggle so UpdateCounts can tell whether the member
                // moved between counting as updated and unchanged.
                bool oldValue = this.currentMember.HasAcceptedChanges(this.ComparisonPreferences.UpdateSectionAndGradeOnly);

                this.SetUpdateStatusAndOption(clickedCell, comparisonType);
                this.UpdateCounts(oldValue);
            }
        }

        /// <summary>
        /// The update counts.
        /// </summary>
        /// <param name="wasChanged">
        /// The was changed.
        /// </param>
        private void UpdateCounts(bool wasChanged)
        {
            // Moves one member between the updated and unchanged counts when its accepted-changes
            // state flips. Example: a member with one accepted change set to Ignore was true and
            // is now false, so updated drops by one and unchanged rises by one; if another change
            // is still accepted nothing moves.
            if (this.currentMember != null
                && wasChanged != this.currentMember.HasAcceptedChanges(this.ComparisonPreferences.UpdateSectionAndGradeOnly))
            {
                if (wasChanged)
                {
                    this.updatedItemsCount--;
                    this.unchangedItemsCount++;
                }
                else
                {
                    this.updatedItemsCount++;
                    this.unchangedItemsCount--;
                }

                this.UpdateCountText();
            }
        }

        /// <summary>
        /// The set update status and option.
        /// </summary>
        /// <param name="comboBoxCell">
        /// The combo box cell.
        /// </param>
        /// <param name="comparisonType">
        /// The comparison type.
        /// </param>
        private void SetUpdateStatusAndOption(DataGridViewComboBoxCell comboBoxCell, MemberComparison.UpdateableValues comparisonType)
        {
            // Toggles by comparing the shown text with the localized labels, so each click flips
            // Update to Ignore or back and records the choice on currentMember; any other text
            // leaves both cell and member untouched.
            if (string.CompareOrdinal(comboBoxCell.Value.ToString(), this.Localization.GetText("albl_Update")) == 0)
            {
                comboBoxCell.Value = this.Localization.GetText("albl_Ignore");
                if (this.currentMember != null)
                {
                    this.currentMember.SetUpdateStatus(comparisonType, false);
                }
            }
            else
            {
                if (string.CompareOrdinal(comboBoxCell.Value.ToString(), this.Localization.GetText("albl_Ignore")) == 0)
                {
                    comboBoxCell.Value = this.Localization.GetText("albl_Update");
                    if (this.currentMember != null)
                    {
                        this.currentMember.SetUpdateStatus(comparisonType, true);
                    }
                }
            }
        }

        /// <summary>
        /// The coordinates row clicked.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        private void CoordinatesRowClicked(DataGridViewCellEventArgs e)
        {
            // Only an image cell, which WritePropertyOnlyRow puts in column 0 of the coordinates
            // header, counts as a click on the expand arrow.
            var cellCoordinatesTemp = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewImageCell;

            if (cellCoordinatesTemp == null)
            {
                return;
            }

            // Flipped before the grid is rebuilt so WriteBeamCoords and WriteCoords see the new
            // state and draw the matching arrow.
            this.showingCoordinates = !this.showingCoordinates;

            // The grid is rebuilt from the list on the selected tab; an unselected non-empty list
            // gets its first entry selected, and currentMember is refreshed so status lookups use
            // the member being drawn.
            foreach (Control someControl in this.tabControl1.SelectedTab.Controls)
            {
                if (someControl is ListBox)
                {
                    var listBox = (ListBox)someControl;
                    if (listBox.Items.Count > 0 && listBox.SelectedIndex < 0)
                    {
                        listBox.SelectedIndex = 0;
                    }

                    this.currentMember = listBox.SelectedItem as MemberComparison;

                    this.WriteDataGridValue(listBox);
                }
            }
        }

        /// <summary>
        /// The empty grid.
        /// </summary>
        private void EmptyGrid()
        {
            // Clearing also collapses the coordinates so the next member starts with the
            // coordinates hidden.
            this.dataGridView1.Rows.Clear();
            this.showingCoordinates = false;
        }

        /// <summary>
        /// The fill grid.
        /// </summary>
        /// <param name="comparisonData">
        /// The comparison data.
        /// </param>
        private void FillGrid(MemberComparison comparisonData)
        {
            // Remove any existing rows, we are filling the grid
            this.dataGridView1.Rows.Clear();

            // if beam has coordinate points then show them as start and end values
            if ((comparisonData.OldCoordList == null || comparisonData.OldCoordList.Count == 2)
                && (comparisonData.NewCoordList != null && comparisonData.NewCoordList.Count == 2))
            {
                // The two-point start/end layout is used when the new list holds exactly two
                // points and the old list is absent or also holds two, for example a beam; other
                // shapes, such as a four-point polybeam, go through WriteCoords as Point 1 to
                // Point 4. For an updated member with changed-fields-only on, the header appears
                // only when the coordinates changed.
                if (this.ShowRow(comparisonData, comparisonData.CoordsChanged))
                {
                    this.WriteBeamCoords(comparisonData);
                }
            }
            else
            {
                if (this.ShowRow(comparisonData, comparisonData.CoordsChanged))
                {
                    this.WriteCoords(comparisonData);
                }
            }

            // Property rows come after the coordinates so the coordinates header, when shown, is
            // always row 0, which is what the cell click handler expects.
            this.WriteMemberData(comparisonData);

            // Ensure nothing starts selected
            foreach (DataGridViewRow row in this.dataGridView1.SelectedRows)
            {
                // Clears any row selection the grid applied while rows were added.
                row.Selected = false;
            }
        }

        /// <summary>
        ///     The ignore deleted checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void IgnoreDeletedCheckedChanged(object sender, EventArgs e)
        {
            // Besides the flag, the deleted entries turn grey in GetBrushColour and drop out of
            // the deleted count in UpdateAllCounts.
            this.ComparisonPreferences.DoNotDeleteItems = this.chk_IgnoreDeleted.Checked;
            this.UpdateGrid();
        }

        /// <summary>
        ///     The ignore new checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void IgnoreNewCheckedChanged(object sender, EventArgs e)
        {
            // Besides the flag, the new entries turn grey and drop out of the new count; GetItems
            // later clears their OkToCreate flags.
            this.ComparisonPreferences.IgnoreAllNewItems = this.chk_IgnoreNew.Checked;
            this.UpdateGrid();
        }

        /// <summary>
        ///     The list box draw item.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void ListBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can be raised with index -1 for an empty list, which has no item to draw.
            if (e.Index < 0)
            {
                // this happens if you hover on an empty listbox
                return;
            }

            e.DrawBackground();
            var thisListbox = (ListBox)sender;

            // New parts show their new name and Uuid, all other members their old name and model
            // Id, for example "B1 (1234)" when part IDs are shown.
            var member = (MemberComparison)((ListBox)sender).Items[e.Index];
            Brush brushColour = this.GetBrushColour(member, thisListbox);

            // The same text is used for sorting when IDs are shown, since ShowIdsCheckedChanged
            // turns sorting on at the same time.
            if (this.ComparisonPreferences.ShowIds)
            {
                e.Graphics.DrawString(
                    member.NewPart
                        ? string.Format("{0} ({1})", member.NewName, member.Uuid)
                        : string.Format("{0} ({1})", member.OldName, member.Id),
                    e.Font,
                    brushColour,
                    e.Bounds,
                    StringFormat.GenericDefault);
            }
            else
            {
                e.Graphics.DrawString(
                    member.NewPart ? member.NewName : member.OldName, e.Font, brushColour, e.Bounds,
                    StringFormat.GenericDefault);
            }

            e.DrawFocusRectangle();
        }

        /// <summary>
        /// The get brush colour.
        /// </summary>
        /// <param name="comparison">
        /// The comparison.
        /// </param>
        /// <param name="currentListBox">
        /// The current list box.
        /// </param>
        /// <returns>
        /// The <see cref="Brush"/>.
        /// </returns>
        private Brush GetBrushColour(MemberComparison comparison, ListBox currentListBox)
        {
            // Set defaults
            Brush brushColour = Brushes.Black;

            // If nothing is changed, it must only be part positions that are updated, show them in light grey
            if (!comparison.HasAcceptedChanges(this.ComparisonPreferences.UpdateSectionAndGradeOnly) && string.Compare(currentListBox.Name, "UpdatedList", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // user will see the updated as the changetype changed, add grey to hint that you should not update beams in this list
                brushColour = Brushes.LightGray;
            }

            // If the item has been disabled for deletion, grey it in the deleted list
            if (!comparison.OkToDelete || this.ComparisonPreferences.DoNotDeleteItems)
            {
                // Greying depends on which list is drawing: in the deleted list an entry is grey
                // when its own OkToDelete is off or when all deletions are ignored.
                if (string.Compare(currentListBox.Name, "DeletedList", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    brushColour = Brushes.LightGray;
                }
            }

            // If the item has been disabled for creation, grey it in the new list
            if (!comparison.OkToCreate || this.ComparisonPreferences.IgnoreAllNewItems)
            {
                // In the new list an entry is grey when its own OkToCreate is off or when all new
                // items are ignored.
                if (string.Compare(currentListBox.Name, "newItemsList", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    brushColour = Brushes.LightGray;
                }
            }

            // Each check can only turn black into light grey, so an entry is black unless one of
            // the three rules for its own list applies; an updated member whose changes are all
            // ignored is grey in the updated list.
            return brushColour;
        }

        /// <summary>
        ///     The list box selected index changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void ListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            var senderTemp = sender as ListBox;

            if (senderTemp != null)
            {
                var senderList = senderTemp;

                // find the corresponding part in the model
                this.currentMember = senderList.SelectedItem as MemberComparison;
                // With multi-select the grid shows the first selected item, while
                // WriteDataGridValue selects every selected item in the model.
                this.WriteDataGridValue(senderList);
            }
        }

        /// <summary>
        /// The mark as change.
        /// </summary>
        /// <param name="row">
        /// The row.
        /// </param>
        private void MarkAsChange(int row)
        {
            // Red background on the name, value and status cells marks a row whose status the user
            // can still toggle, or whose values differ.
            this.dataGridView1.Rows[row].Cells[1].Style.BackColor = Color.IndianRed;
            this.dataGridView1.Rows[row].Cells[2].Style.BackColor = Color.IndianRed;
            this.dataGridView1.Rows[row].Cells[3].Style.BackColor = Color.IndianRed;
            this.dataGridView1.Rows[row].Cells[4].Style.BackColor = Color.IndianRed;
        }

        /// <summary>
        /// The mark as std.
        /// </summary>
        /// <param name="row">
        /// The row.
        /// </param>
        private void MarkAsStd(int row)
        {
            // Only the text colour is set; rows are created fresh on every fill, so there is no
            // earlier red background to clear.
            this.dataGridView1.Rows[row].Cells[1].Style.ForeColor = Color.Black;
            this.dataGridView1.Rows[row].Cells[2].Style.ForeColor = Color.Black;
            this.dataGridView1.Rows[row].Cells[3].Style.ForeColor = Color.Black;
            this.dataGridView1.Rows[row].Cells[4].Style.ForeColor = Color.Black;
        }

        /// <summary>
        ///     The prof and mat only checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void ProfAndMatOnlyCheckedChanged(object sender, EventArgs e)
        {
            // Passed to HasAcceptedChanges and GetUpdateStatus, so it changes which updated
            // members count as updated and which statuses are forced rather than selectable.
            this.ComparisonPreferences.UpdateSectionAndGradeOnly = this.chk_ProfAndMatOnly.Checked;
            this.UpdateGrid();
        }

        /// <summary>
        ///     The show ids checked changed.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void ShowIdsCheckedChanged(object sender, EventArgs e)
        {
            // Turning IDs on also sorts the lists; turning them off stops sorting but keeps the
            // current order of the entries.
            this.ComparisonPreferences.ShowIds = this.chk_ShowIds.Checked;

            if (this.ComparisonPreferences.ShowIds)
            {
                this.newItemsList.Sorted = true;
                this.UpdatedList.Sorted = true;
                this.DeletedList.Sorted = true;
                this.UnchangedList.Sorted = true;
            }
            else
            {
                this.newItemsList.Sorted = false;
                this.UpdatedList.Sorted = false;
                this.DeletedList.Sorted = false;
                this.UnchangedList.Sorted = false;
            }

            this.UpdateGrid();
        }

        /// <summary>
        /// The show row.
        /// </summary>
        /// <param name="comparison">
        /// The comparison.
        /// </param>
        /// <param name="valuesChanged">
        /// The values changed.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool ShowRow(MemberComparison comparison, bool valuesChanged)
        {
            // Rows are hidden only for updated members with changed-fields-only on, and then only
            // when their value did not change; new, deleted and unchanged members always show
            // every row.
            if (comparison.Status == MemberComparison.ObjectStatusEnum.Updated && this.ComparisonPreferences.ChangedFieldsOnly)
            {
                return valuesChanged;
            }

            return true;
        }

        /// <summary>
        ///     The tab control 1 selected.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The e.
        /// </param>
        private void TabControl1Selected(object sender, TabControlEventArgs e) { this.UpdateGrid(); }

        /// <summary>
        ///     The update all counts.
        /// </summary>
        private void UpdateAllCounts()
        {
            // Set members:
            this.newItemsCount = 0;
            // Each count is rebuilt from the lists, so it matches the current flags and
            // preferences no matter what UpdateCounts did earlier.
            this.updatedItemsCount = 0;
            this.unchangedItemsCount = 0;
            this.deletedItemsCount = 0;

            // Unchanged starts at the unchanged list size and also gains updated members with no
            // accepted change. Example: 3 unchanged and 5 updated, of which 2 have nothing
            // accepted, gives updated 3 and unchanged 5.
            this.unchangedItemsCount = this.UnchangedList.Items.Count;

            // New and deleted count only members still flagged to be created or deleted, and are
            // zero when the matching ignore-all option is on.
            if (!this.ComparisonPreferences.IgnoreAllNewItems)
            {
                foreach (MemberComparison item in this.newItemsList.Items)
                {
                    if (item.OkToCreate)
                    {
                        this.newItemsCount++;
                    }
                }
            }

            if (!this.ComparisonPreferences.DoNotDeleteItems)
            {
                foreach (MemberComparison item in this.DeletedList.Items)
                {
                    if (item.OkToDelete)
                    {
                        this.deletedItemsCount++;
                    }
                }
            }

            foreach (MemberComparison item in this.UpdatedList.Items)
            {
                if (item.HasAcceptedChanges(this.ComparisonPreferences.UpdateSectionAndGradeOnly))
                {
                    this.updatedItemsCount++;
                }
                else
                {
                    this.unchangedItemsCount++;
                }
            }

            this.UpdateCountText();
        }

        /// <summary>
        /// The update count text.
        /// </summary>
        private void UpdateCountText()
        {
            // Tab texts read "label (active/total)", for example "Updated  (3/5)"; tab positions 0
            // to 3 are assumed to be new, updated, deleted and unchanged.
            if (this.newItemsList != null)
            {
                string text = this.Localization.GetText("albl_New");
                this.tabControl1.TabPages[0].Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} ({1}/{2})", text, this.newItemsCount, this.newItemsList.Items.Count);
            }

            if (this.UpdatedList != null)
            {
                string text = this.Localization.GetText("albl_Updated");
                this.tabControl1.TabPages[1].Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}  ({1}/{2})", text, this.updatedItemsCount, this.UpdatedList.Items.Count);
            }

            if (this.DeletedList != null)
            {
                string text = this.Localization.GetText("albl_Deleted");
                this.tabControl1.TabPages[2].Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}  ({1}/{2})", text, this.deletedItemsCount, this.DeletedList.Items.Count);
            }

            if (this.UnchangedList != null)
            {
                string text = this.Localization.GetText("albl_Unchanged");
                this.tabControl1.TabPages[3].Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}  ({1}/{2})", text, this.unchangedItemsCount, this.UnchangedList.Items.Count);
            }
        }

        /// <summary>
        /// The update grid.
        /// </summary>
        private void UpdateGrid()
        {
            // Counts are rebuilt first so the tab texts are current even when the selected list is
            // empty.
            this.UpdateAllCounts();
            foreach (Control someControl in this.tabControl1.SelectedTab.Controls)
            {
                ListBox someListBox = someControl as ListBox;
                if (someListBox != null)
                {
                    ListBox listBox = someListBox;
                    if (listBox.Items.Count > 0)
                    {
                        // Select first list entry if none is selected
                        if (listBox.SelectedIndex < 0)
                        {
                            // Selecting the first entry of an unselected list means the grid
                            // always shows a member when the list has any.
                            listBox.SelectedIndex = 0;
                        }
                        
                        // Redraws the entries so the grey or black colours follow the preference
                        // just changed.
                        listBox.Refresh();
                        // Set before WriteDataGridValue because the status lookups in the row
                        // builders read currentMember.
                        this.currentMember = listBox.SelectedItem as MemberComparison;
                        this.WriteDataGridValue(listBox);
                    }
                    else
                    {
                        // An empty list leaves nothing to show, so the grid is cleared and the
                        // coordinates collapsed.
                        this.EmptyGrid();
                    }
                }
            }
        }

        /// <summary>
        /// The write beam coords.
        /// </summary>
        /// <param name="comparisonData">
        /// The comparison data.
        /// </param>
        private void WriteBeamCoords(MemberComparison comparisonData)
        {
            // The header row is always written; the start and end rows follow only when it is
            // expanded.
            this.WritePropertyOnlyRow("albl_Coordinates", comparisonData, this.showingCoordinates, MemberComparison.UpdateableValues.Coordinates);
            if (this.showingCoordinates == false)
            {
                return;
            }

            Point oldPoint1 = null;
            Point oldPoint2 = null;
            Point newPoint1 = null;
            Point newPoint2 = null;

            if (comparisonData.NewCoordList != null)
            {
                // Indexes 0 and 1 are used because FillGrid only calls this for a new list of
                // exactly two points and an old list that is absent or also has two; an entry that
                // is not a Point becomes null and its rows are left out.
                newPoint1 = comparisonData.NewCoordList[0] as Point;
                newPoint2 = comparisonData.NewCoordList[1] as Point;
            }

            if (comparisonData.OldCoordList != null)
            {
                oldPoint1 = comparisonData.OldCoordList[0] as Point;
                oldPoint2 = comparisonData.OldCoordList[1] as Point;
            }

            // Leading spaces indent the detail rows under the coordinates header in the name
            // column.
            this.WriteCoordRows("   " + this.Localization.GetText("albl_Start_Point") + " ", oldPoint1, newPoint1);
            this.WriteCoordRows("   " + this.Localization.GetText("albl_End_Point") + " ", oldPoint2, newPoint2);
        }

        /// <summary>
        /// The write coord rows.
        /// </summary>
        /// <param name="header">
        /// The header.
        /// </param>
        /// <param name="oldPnt1">
        /// The old pnt 1.
        /// </param>
        /// <param name="newPnt1">
        /// The new pnt 1.
        /// </param>
        private void WriteCoordRows(string header, Point oldPnt1, Point newPnt1)
        {
            // Writes X, Y and Z rows rounded to whole numbers with "f0", so 1234.56 shows as
            // "1235". A point only on the new side gets the New_data marker on the old side, one
            // only on the old side gets Old_only; both markers show as blanks, and two null points
            // write nothing.
            if (oldPnt1 != null && newPnt1 != null)
            {
                this.WriteRow(header + " X", oldPnt1.X.ToString("f0"), newPnt1.X.ToString("f0"), false);
                this.WriteRow(header + " Y", oldPnt1.Y.ToString("f0"), newPnt1.Y.ToString("f0"), false);
                this.WriteRow(header + " Z", oldPnt1.Z.ToString("f0"), newPnt1.Z.ToString("f0"), false);
            }
            else if (newPnt1 != null)
            {
                // new part
                this.WriteRow(header + " X", "New_data", newPnt1.X.ToString("f0"), false);
                this.WriteRow(header + " Y", "New_data", newPnt1.Y.ToString("f0"), false);
                this.WriteRow(header + " Z", "New_data", newPnt1.Z.ToString("f0"), false);
            }
            else if (oldPnt1 != null)
            {
                // deleted part
                this.WriteRow(header + " X", oldPnt1.X.ToString("f0"), "Old_only", false);
                this.WriteRow(header + " Y", oldPnt1.Y.ToString("f0"), "Old_only", false);
                this.WriteRow(header + " Z", oldPnt1.Z.ToString("f0"), "Old_only", false);
            }
        }

        /// <summary>
        /// The write coords.
        /// </summary>
        /// <param name="comparisonData">
        /// The comparison data.
        /// </param>
        private void WriteCoords(MemberComparison comparisonData)
        {
            // coords can be empty if it was not used
            if (comparisonData.OldCoordList == null && comparisonData.NewCoordList == null)
            {
                // Members with no coordinates on either side get no coordinates header at all.
                return;
            }

            this.WritePropertyOnlyRow("albl_Coordinates", comparisonData, this.showingCoordinates, MemberComparison.UpdateableValues.Coordinates);
            if (this.showingCoordinates == false)
            {
                return;
            }

            int oldCoordCount = 0;
            int newCoordCount = 0;

            if (comparisonData.OldCoordList != null)
            {
                oldCoordCount = comparisonData.OldCoordList.Count;
            }

            if (comparisonData.NewCoordList != null)
            {
                newCoordCount = comparisonData.NewCoordList.Count;
            }

            // Runs to the longer of the two lists so points that exist only on one side still get
            // rows, labelled Point 1, Point 2 and so on.
            int maxCount = Math.Max(oldCoordCount, newCoordCount);
            for (int i = 0; i < maxCount; i++)
            {
                Point newPnt;
                Point oldPnt;
                // Gets the new and old point for position i; WriteCoordRows handles either being
                // null.
                ComparisonTools.SetCoordinatesComparisonData(comparisonData, i, out newPnt, out oldPnt);
                this.WriteCoordRows(string.Format(System.Globalization.CultureInfo.CurrentCulture, "   {0} {1}", this.Localization.GetText("albl_Point"), i + 1), oldPnt, newPnt);
            }
        }

        /// <summary>
        /// The write data grid value.
        /// </summary>
        /// <param name="currentListbox">
        /// The current listbox.
        /// </param>
        private void WriteDataGridValue(ListBox currentListbox)
        {
            // Brings the selected entries into view in the model and then refills the grid and the
            // counts for the first selected entry.
            AABB partBoundingBox = new AABB();
            var list = new ArrayList();
            var selector = new ModelObjectSelector();

            // Get the current selected value pair from the list
            // We use ID as the unique identifier for the objects,
            // since this is the only info we store from the neutral file
            foreach (MemberComparison selectedListItems in currentListbox.SelectedItems)
            {
                // The model object is looked up by the member's Id; entries with no object in the
                // model give null and are skipped, so they are neither selected nor zoomed to.
                ModelObject currentModelMemberPart = this.model.SelectModelObject(new Identifier(selectedListItems.Id));
                if (currentModelMemberPart != null)
                {
                    list.Add(currentModelMemberPart);
                }
            }

            if (list.Count > 0)
            {
                // Selects every found object in the model, which highlights them in the open
                // views.
                selector.Select(list);
                // zKeyDown is true only while Z is the last key pressed and not yet released,
                // because any other key down on the form or a list resets it; then every visible
                // view is zoomed to the box around the selected solids.
                if (this.zKeyDown && GetBoundingBox(list, ref partBoundingBox))
                {
                    ModelViewEnumerator visibleViews = ViewHandler.GetVisibleViews();
                    if (visibleViews != null)
                    {
                        while (visibleViews.MoveNext())
                        {
                            Tekla.Structures.Model.UI.View tempView = visibleViews.Current;
                            {
                                // Each view is selected before its zoom.
                                tempView.Select();

                                ViewHandler.ZoomToBoundingBox(tempView, partBoundingBox);
                            }
                        }
                    }
                }
            }

            // The grid follows SelectedItem, which is the first selected entry when several are
            // selected.
            if (currentListbox.SelectedItem != null)
            {
                MemberComparison memberComparison = currentListbox.SelectedItem as MemberComparison;
                this.FillGrid(memberComparison);
            }

            // Recounting on every selection keeps the tab texts in line with flags changed from
            // the grid.
            this.UpdateAllCounts();
        }

        /// <summary>
        /// The write member data.
        /// </summary>
        /// <param name="comparisonData">
        /// The comparison data.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// </exception>
        private void WriteMemberData(MemberComparison comparisonData)
        {
            // Dispatch is by the member's own flags, with NewPart checked before Deleted;
            // everything else is treated as a changed member.
            if (comparisonData == null)
            {
                throw new ArgumentNullException("comparisonData");
            }

            if (comparisonData.NewPart)
            {
                this.WriteNewPartMemberData(comparisonData);
            }
            else if (comparisonData.Deleted)
            {
                this.WriteDeletedPartMemberData(comparisonData);
            }
            else
            {
                this.WriteChangedMemberData(comparisonData);
            }
        }

        /// <summary>
        /// The write changed member data.
        /// </summary>
        /// <param name="comparisonData">
        /// The comparison data.
        /// </param>
        private void WriteChangedMemberData(MemberComparison comparisonData)
        {
            // These rows use the WriteRow overload that shows a status, so a changed profile,
            // material or name gets an Update/Ignore choice.
            if (this.ShowRow(comparisonData, comparisonData.ProfileChanged))
            {
                this.WriteRow("albl_Profile", comparisonData.OldProfile, comparisonData.NewProfile, MemberComparison.UpdateableValues.Profile);
            }

            if (this.ShowRow(comparisonData, comparisonData.MaterialChanged))
            {
                this.WriteRow("albl_Material", comparisonData.OldMaterial, comparisonData.NewMaterial, MemberComparison.UpdateableValues.Material);
            }

            if (this.ShowRow(comparisonData, comparisonData.NameChanged))
            {
                this.WriteRow("albl_Name", comparisonData.OldName, comparisonData.NewName, MemberComparison.UpdateableValues.Name);
            }

            // Position properties follow the same rule: each row is shown or hidden through
            // ShowRow, using its own changed flag.
            this.WriteMemberPositionChangedData(comparisonData);
        }

        /// <summary>
        /// The write member position changed data.
        /// </summary>
        /// <param name="comparisonData">
        /// The comparison data.
        /// </param>
        private void WriteMemberPositionChangedData(MemberComparison comparisonData)
        {
            if (this.ShowRow(comparisonData, comparisonData.RotationChanged))
            {
                // Offsets are rounded to whole numbers with "f0"; depth and plane values are shown
                // with their default ToString.
                this.WriteRow("albl_Rotation", comparisonData.OldRotation, comparisonData.NewRotation, MemberComparison.UpdateableValues.Rotation);
            }

            if (this.ShowRow(comparisonData, comparisonData.RotationOffsetChanged))
            {
                this.WriteRow(
                    "albl_RotationOffset", comparisonData.OldRotationOffset.ToString("f0"), comparisonData.NewRotationOffset.ToString("f0"),
                    MemberComparison.UpdateableValues.RotationOffset);
            }

            if (this.ShowRow(comparisonData, comparisonData.DepthChanged))
            {
                this.WriteRow("albl_Depth", comparisonData.OldDepth.ToString(), comparisonData.NewDepth.ToString(), MemberComparison.UpdateableValues.Depth);
            }

            if (this.ShowRow(comparisonData, comparisonData.DepthOffsetChanged))
            {
                this.WriteRow("albl_DepthOffset", comparisonData.OldDepthOffset.ToString("f0"), comparisonData.NewDepthOffset.ToString("f0"), MemberComparison.UpdateableValues.DepthOffset);
            }

            if (this.ShowRow(comparisonData, comparisonData.PlaneChanged))
            {
                this.WriteRow("albl_Plane", comparisonData.OldPlane.ToString(), comparisonData.NewPlane.ToString(), MemberComparison.UpdateableValues.Plane);
            }

            if (this.ShowRow(comparisonData, comparisonData.PlaneOffsetChanged))
            {
                this.WriteRow(
                    "albl_PlaneOffset", comparisonData.OldPlaneOffset.ToString("f0"), comparisonData.NewPlaneOffset.ToString("f0"),
                    MemberComparison.UpdateableValues.PlaneOffset);
            }
        }

        /// <summary>
        /// The write deleted part member data.
        /// </summary>
        /// <param name="comparisonData">
        /// The comparison data.
        /// </param>
        private void WriteDeletedPartMemberData(MemberComparison comparisonData)
        {
            // Deleted members list only their old values; the Old_only marker blanks the new
            // column and no status choice is offered.
            this.WriteRow("albl_Profile", comparisonData.OldProfile, comparisonData, MemberComparison.UpdateableValues.Profile);
            this.WriteRow("albl_Material", comparisonData.OldMaterial, comparisonData, MemberComparison.UpdateableValues.Material);
            this.WriteRow("albl_Name", comparisonData.OldName, comparisonData, MemberComparison.UpdateableValues.Name);
            this.WriteRow("albl_Rotation", comparisonData.OldRotation, comparisonData, MemberComparison.UpdateableValues.Rotation);
            this.WriteRow("albl_RotationOffset", comparisonData.OldRotationOffset.ToString("f0"), comparisonData, MemberComparison.UpdateableValues.RotationOffset);
            this.WriteRow("albl_Depth", comparisonData.OldDepth.ToString(), comparisonData, MemberComparison.UpdateableValues.Depth);
            this.WriteRow("albl_DepthOffset", comparisonData.OldDepthOffset.ToString("f0"), comparisonData, MemberComparison.UpdateableValues.DepthOffset);
            this.WriteRow("albl_Plane", comparisonData.OldPlane.ToString(), comparisonData, MemberComparison.UpdateableValues.Plane);
            this.WriteRow("albl_PlaneOffset", comparisonData.OldPlaneOffset.ToString("f0"), comparisonData, MemberComparison.UpdateableValues.PlaneOffset);
        }

        /// <summary>
        /// The write new part member data.
        /// </summary>
        /// <param name="comparisonData">
        /// The comparison data.
        /// </param>
        private void WriteNewPartMemberData(MemberComparison comparisonData)
        {
            // New members list only their new values; the New_data marker blanks the current
            // column and no status choice is offered.
            this.WriteRow("albl_Profile", comparisonData.NewProfile, comparisonData, MemberComparison.UpdateableValues.Profile);
            this.WriteRow("albl_Material", comparisonData.NewMaterial, comparisonData, MemberComparison.UpdateableValues.Material);
            this.WriteRow("albl_Name", comparisonData.NewName, comparisonData, MemberComparison.UpdateableValues.Name);
            this.WriteRow("albl_Rotation", comparisonData.NewRotation, comparisonData, MemberComparison.UpdateableValues.Rotation);
            this.WriteRow("albl_RotationOffset", comparisonData.NewRotationOffset.ToString("f0"), comparisonData, MemberComparison.UpdateableValues.RotationOffset);
            this.WriteRow("albl_Depth", comparisonData.NewDepth.ToString(), comparisonData, MemberComparison.UpdateableValues.Depth);
            this.WriteRow("albl_DepthOffset", comparisonData.NewDepthOffset.ToString("f0"), comparisonData, MemberComparison.UpdateableValues.DepthOffset);
            this.WriteRow("albl_Plane", comparisonData.NewPlane.ToString(), comparisonData, MemberComparison.UpdateableValues.Plane);
            this.WriteRow("albl_PlaneOffset", comparisonData.NewPlaneOffset.ToString("f0"), comparisonData, MemberComparison.UpdateableValues.PlaneOffset);
        }

        /// <summary>
        /// The write property only row.
        /// </summary>
        /// <param name="propertyName">
        /// The property name.
        /// </param>
        /// <param name="comparisonData">
        /// The comparison data.
        /// </param>
        /// <param name="opened">
        /// The opened.
        /// </param>
        /// <param name="updateableValue">
        /// The updateable value.
        /// </param>
        private void WritePropertyOnlyRow(string propertyName, MemberComparison comparisonData, bool opened, MemberComparison.UpdateableValues updateableValue)
        {
            // Builds the coordinates header row: arrow image, localized name, two blank value
            // cells, a status cell, then the type cell, matching the six columns.
            bool hasStatusCell = false;
            var dataRow = new DataGridViewRow();
            var comboboxCell = new DataGridViewComboBoxCell();
            comboboxCell.Items.Add(this.Localization.GetText("albl_Update"));
            comboboxCell.Items.Add(this.Localization.GetText("albl_Ignore"));
            comboboxCell.Value = comboboxCell.Items[0];
            comboboxCell.ReadOnly = false;

            // The up arrow shows an expanded section and the down arrow a collapsed one; the image
            // is what CoordinatesRowClicked checks for.
            var dropdownArrow = new DataGridViewImageCell { Value = opened ? Resource1.up : Resource1.down };
            dataRow.Cells.Add(dropdownArrow);

            // Write the name into the first column of the row
            var cell1 = new DataGridViewTextBoxCell { Value = this.Localization.GetText(propertyName) };

            cell1.ReadOnly = true;

            dataRow.Cells.Add(cell1);
            var cell2 = new DataGridViewTextBoxCell { Value = " " };

            cell2.ReadOnly = true;

            dataRow.Cells.Add(cell2);
            var cell3 = new DataGridViewTextBoxCell { Value = " " };
            cell3.ReadOnly = true;
            dataRow.Cells.Add(cell3);

            var statusCell = new DataGridViewTextBoxCell();

            // Set current status based on the updates flow settings.
            if (comparisonData.NewPart)
            {
                // New and deleted members get a read-only status that reads Ignored only when the
                // matching ignore-all option is on, and is blank otherwise.
                hasStatusCell = true;
                statusCell.Value = this.ComparisonPreferences.IgnoreAllNewItems ? this.Localization.GetText("albl_Ignored") : " ";
            }
            else if (comparisonData.Deleted)
            {
                hasStatusCell = true;
                statusCell.Value = this.ComparisonPreferences.DoNotDeleteItems ? this.Localization.GetText("albl_Ignored") : " ";
            }
            else
            {
                // Update needs to be an option
                // I.e. we need to transform the status cell into a combo box!
                if (comparisonData.HasValueChanged(updateableValue))
                {
                    // Reads the status from currentMember rather than from comparisonData; callers
                    // set currentMember to the selected item being drawn before filling the grid.
                    MemberComparison.UpdateStatus type =
                        this.currentMember.GetUpdateStatus(updateableValue, this.ComparisonPreferences.UpdateSectionAndGradeOnly);
                    // Update and an unforced status become an editable combo box showing Update or
                    // Ignore; forced statuses become read-only text that the user cannot change.
                    switch (type)
                    {
                        case MemberComparison.UpdateStatus.Update:
                            comboboxCell.Value = this.Localization.GetText("albl_Update");
                            dataRow.Cells.Add(comboboxCell);
                            break;
                        case MemberComparison.UpdateStatus.ForcedUpdate:
                            statusCell.Value = this.Localization.GetText("albl_Update");
                            hasStatusCell = true;
                            break;
                        case MemberComparison.UpdateStatus.ForcedIgnore:
                            statusCell.Value = this.Localization.GetText("albl_Ignore");
                            hasStatusCell = true;
                            break;
                        default:
                            comboboxCell.Value = this.Localization.GetText("albl_Ignore");
                            dataRow.Cells.Add(comboboxCell);
                            break;
                    }
                }
                else
                {
                    hasStatusCell = true;
                    statusCell.Value = " ";
                }
            }

            // When the combo box was used hasStatusCell stays false, and that case alone gets the
            // red change marking below; every other header row stays standard.
            if (hasStatusCell)
            {
                dataRow.Cells.Add(statusCell);
                statusCell.ReadOnly = true;
            }

            AddTypeCell(updateableValue, ref dataRow);

            // Rows.Add returns the new row's index, which the marking helpers use.
            var index = this.dataGridView1.Rows.Add(dataRow);

            // Add the settings based on the changes
            if (!hasStatusCell)
            {
                this.MarkAsChange(index);
            }
            else
            {
                // Set the row as standard, although the status was not ignored or updated,
                // ie. if the whole beam was is new or delete we don't mark this
                this.MarkAsStd(index);
            }
        }

        /// <summary>
        /// The write row.
        /// </summary>
        /// <param name="propertyName">
        /// The property name.
        /// </param>
        /// <param name="oldValue">
        /// The old value.
        /// </param>
        /// <param name="newValue">
        /// The new value.
        /// </param>
        /// <param name="updateableValues">
        /// The updateable values.
        /// </param>
        private void WriteRow(string propertyName, string oldValue, string newValue, MemberComparison.UpdateableValues updateableValues)
        {
            // Old/new pairs of a changed member are written with a status so the user can choose
            // per property.
            this.WriteRow(propertyName, oldValue, newValue, true, updateableValues);
        }

        /// <summary>
        /// The write row.
        /// </summary>
        /// <param name="propertyName">
        /// The property name.
        /// </param>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="comparison">
        /// The comparison.
        /// </param>
        /// <param name="updateableValues">
        /// The updateable values.
        /// </param>
        private void WriteRow(string propertyName, string value, MemberComparison comparison, MemberComparison.UpdateableValues updateableValues)
        {
            // Picks the marker side by the member's state; a member that is neither new nor
            // deleted gets no row from this overload.
            if (comparison.NewPart == true)
            {
                this.WriteRow(propertyName, "New_data", value, false, updateableValues);
            }
            else
            {
                if (comparison.Deleted)
                {
                    this.WriteRow(propertyName, value, "Old_only", false, updateableValues);
                }
            }
        }

        /// <summary>
        /// The write row.
        /// </summary>
        /// <param name="propertyName">
        /// The property name.
        /// </param>
        /// <param name="oldValue">
        /// The old value.
        /// </param>
        /// <param name="newValue">
        /// The new value.
        /// </param>
        /// <param name="showStatus">
        /// The show status.
        /// </param>
        /// <param name="updateableValues">
        /// The updateable values.
        /// </param>
        private void WriteRow(
            string propertyName, string oldValue, string newValue, bool showStatus = false,
            MemberComparison.UpdateableValues updateableValues = MemberComparison.UpdateableValues.Unknown)
        {
            // Builds one property row with the same six-cell layout as the header, but with a text
            // cell in column 0, so a click there is not taken for the arrow.
            bool hasStatusCell = false;
            var dataRow = new DataGridViewRow();
            var dropdownArrow = new DataGridViewTextBoxCell();
            var propertyNameCell = new DataGridViewTextBoxCell();
            var oldValueCell = new DataGridViewTextBoxCell();
            var newValueCell = new DataGridViewTextBoxCell();
            var statusCell = new DataGridViewTextBoxCell();
            var comboboxCell = new DataGridViewComboBoxCell();
            comboboxCell.Items.Add(this.Localization.GetText("albl_Update"));
            comboboxCell.Items.Add(this.Localization.GetText("albl_Ignore"));
            comboboxCell.Value = comboboxCell.Items[0];
            comboboxCell.ReadOnly = false;

            dropdownArrow.Value = " ";
            propertyNameCell.Value = this.Localization.GetText(propertyName);
            // The markers New_data and Old_only are shown as blanks, while SetStatus still sees
            // them to tell new and deleted values apart from real changes.
            oldValueCell.Value = string.CompareOrdinal("New_data", oldValue) == 0 ? " " : oldValue;
            newValueCell.Value = string.CompareOrdinal("Old_only", newValue) == 0 ? " " : newValue;

            // SetStatus decides whether the values count as changed and, through the ref flag,
            // whether the combo box or the read-only text cell is used.
            bool changed = this.SetStatus(
                oldValue, newValue, showStatus, updateableValues, statusCell, comboboxCell, ref hasStatusCell);

            // Write the name into the first column of the row
            dataRow.Cells.Add(dropdownArrow);
            dropdownArrow.ReadOnly = true;

            // Write the current value and new value in the cells
            dataRow.Cells.Add(propertyNameCell);
            propertyNameCell.ReadOnly = true;
            dataRow.Cells.Add(oldValueCell);
            oldValueCell.ReadOnly = true;
            dataRow.Cells.Add(newValueCell);
            newValueCell.ReadOnly = true;
            // Here the flag means the combo box was chosen, so the status is editable; otherwise
            // the read-only text cell is used.
            if (hasStatusCell)
            {
                dataRow.Cells.Add(comboboxCell);
            }
            else
            {
                dataRow.Cells.Add(statusCell);
                statusCell.ReadOnly = true;
            }

            AddTypeCell(updateableValues, ref dataRow);

            int index = this.dataGridView1.Rows.Add(dataRow);

            // Changed rows get the red background; unchanged rows and rows of new or deleted
            // members keep the standard look.
            if (changed)
            {
                this.MarkAsChange(index);
            }
            else
            {
                this.MarkAsStd(index);
            }
        }

        /// <summary>
        /// The set status.
        /// </summary>
        /// <param name="oldValue">
        /// The old value.
        /// </param>
        /// <param name="newValue">
        /// The new value.
        /// </param>
        /// <param name="showStatus">
        /// The show status.
        /// </param>
        /// <param name="updateableValues">
        /// The updateable values.
        /// </param>
        /// <param name="statusCell">
        /// The status cell.
        /// </param>
        /// <param name="cbo1">
        /// The cbo 1.
        /// </param>
        /// <param name="comboCell">
        /// The combo cell.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool SetStatus(
            string oldValue,
            string newValue,
            bool showStatus,
            MemberComparison.UpdateableValues updateableValues,
            DataGridViewTextBoxCell statusCell,
            DataGridViewComboBoxCell cbo1,
            ref bool comboCell)
        {
            // Values count as changed only when neither marker is present and the strings differ
            // ordinally: "HEA200" against "HEA220" is changed, "New_data" against "HEA200" is not,
            // and "200" against "200.0" is changed.
            bool changed = string.CompareOrdinal("New_data", oldValue) != 0 && string.CompareOrdinal("Old_only", newValue)
                           != 0 && string.CompareOrdinal(oldValue, newValue) != 0;

            // Mark the text as changed if the values are changed
            if (showStatus == false)
            {
                // Rows without a status, such as coordinates and new or deleted values, get a
                // blank status text.
                statusCell.Value = " ";
            }

            // Show status of old and new, only if status can be changed
            if (showStatus && changed != false)
            {
                // Only a changed value with status shown goes to SetStatusCellValue, whose result
                // tells the caller whether to use the combo box.
                comboCell = this.SetStatusCellValue(updateableValues, cbo1, statusCell);
            }
            else if (string.CompareOrdinal("New_data", oldValue) == 0 || string.CompareOrdinal(newValue, newValue) == 0)
            {
                // hide the unchanged if the part is new or deleted
                statusCell.Value = " ";
            }
            else if (string.CompareOrdinal(oldValue, newValue) != 0)
            {
                statusCell.Value = " ";
                changed = true;
            }

            // The caller turns a true result into red row marking.
            return changed;
        }

        /// <summary>
        /// The set status cell value.
        /// </summary>
        /// <param name="updateableValues">
        /// The updateable values.
        /// </param>
        /// <param name="cbo1">
        /// The cbo 1.
        /// </param>
        /// <param name="statusCell">
        /// The status cell.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool SetStatusCellValue(MemberComparison.UpdateableValues updateableValues, DataGridViewComboBoxCell cbo1, DataGridViewTextBoxCell statusCell)
        {
            // Needs currentMember to be set; the combo box is used unless the member reports a
            // forced status.
            bool comboCell = true;
            MemberComparison.UpdateStatus type =
                this.currentMember.GetUpdateStatus(updateableValues, this.ComparisonPreferences.UpdateSectionAndGradeOnly);
            // Update and any unforced status give the combo box showing Update or Ignore;
            // ForcedUpdate shows Update and ForcedIgnore shows Ignored as read-only text.
            switch (type)
            {
                case MemberComparison.UpdateStatus.Update:
                    cbo1.Value = this.Localization.GetText("albl_Update");
                    break;
                case MemberComparison.UpdateStatus.ForcedUpdate:
                    statusCell.Value = this.Localization.GetText("albl_Update");
                    comboCell = false;
                    break;
                case MemberComparison.UpdateStatus.ForcedIgnore:
                    statusCell.Value = this.Localization.GetText("albl_Ignored");
                    comboCell = false;
                    break;
                default:
                    cbo1.Value = this.Localization.GetText("albl_Ignore");
                    break;
            }

            // True means the combo box goes into the row, false means the text cell set here does.
            return comboCell;
        }

        /// <summary>
        /// Builds the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            var dataGridViewCellStyle4 = new DataGridViewCellStyle();
            var dataGridViewCellStyle5 = new DataGridViewCellStyle();
            var dataGridViewCellStyle6 = new DataGridViewCellStyle();
            var dataGridViewCellStyle7 = new DataGridViewCellStyle();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ComparisonForm));
            this.btnCancel = new Button();
            this.btnContinue = new Button();
            this.splitContainer2 = new SplitContainer();
            this.splitContainer1 = new SplitContainer();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.newItemsList = new SortByIdListBox();
            this.tabPage2 = new TabPage();
            this.UpdatedList = new SortByIdListBox();
            this.tabPage3 = new TabPage();
            this.DeletedList = new SortByIdListBox();
            this.tabPage4 = new TabPage();
            this.UnchangedList = new SortByIdListBox();
            this.dataGridView1 = new DataGridView();
            this.DropdownArrow = new DataGridViewImageColumn();
            this.PropertyNameColumn = new DataGridViewTextBoxColumn();
            this.CurrentValueColumn = new DataGridViewTextBoxColumn();
            this.NewValueColumn = new DataGridViewTextBoxColumn();
            this.Status = new DataGridViewComboBoxColumn();
            this.type = new DataGridViewTextBoxColumn();
            this.chk_ShowIds = new CheckBox();
            this.chk_changedFields = new CheckBox();
            this.chk_IgnoreDeleted = new CheckBox();
            this.chk_ProfAndMatOnly = new CheckBox();
            this.chk_IgnoreNew = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)this.splitContainer2).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();

            // btnCancel
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.structuresExtender.SetAttributeName(this.btnCancel, null);
            this.structuresExtender.SetAttributeTypeName(this.btnCancel, null);
            this.structuresExtender.SetBindPropertyName(this.btnCancel, null);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(704, 294);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "albl_Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += this.CancelButtonClicked;

            // btnContinue
            this.btnContinue.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.structuresExtender.SetAttributeName(this.btnContinue, null);
            this.structuresExtender.SetAttributeTypeName(this.btnContinue, null);
            this.structuresExtender.SetBindPropertyName(this.btnContinue, null);
            this.btnContinue.Location = new System.Drawing.Point(12, 294);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new Size(75, 23);
            this.btnContinue.TabIndex = 1;
            this.btnContinue.Text = "albl_Accept";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += this.ContinueButtonClicked;

            // splitContainer2
            this.splitContainer2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.structuresExtender.SetAttributeName(this.splitContainer2, null);
            this.structuresExtender.SetAttributeTypeName(this.splitContainer2, null);
            this.structuresExtender.SetBindPropertyName(this.splitContainer2, null);
            this.splitContainer2.FixedPanel = FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(12, 12);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.structuresExtender.SetAttributeName(this.splitContainer2.Panel1, null);
            this.structuresExtender.SetAttributeTypeName(this.splitContainer2.Panel1, null);
            this.structuresExtender.SetBindPropertyName(this.splitContainer2.Panel1, null);
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer1);
            this.structuresExtender.SetAttributeName(this.splitContainer2.Panel2, null);
            this.structuresExtender.SetAttributeTypeName(this.splitContainer2.Panel2, null);
            this.structuresExtender.SetBindPropertyName(this.splitContainer2.Panel2, null);
            this.splitContainer2.Panel2.Controls.Add(this.chk_ShowIds);
            this.splitContainer2.Panel2.Controls.Add(this.chk_changedFields);
            this.splitContainer2.Panel2.Controls.Add(this.chk_IgnoreDeleted);
            this.splitContainer2.Panel2.Controls.Add(this.chk_ProfAndMatOnly);
            this.splitContainer2.Panel2.Controls.Add(this.chk_IgnoreNew);
            this.splitContainer2.Panel2MinSize = 40;
            this.splitContainer2.Size = new Size(767, 276);
            this.splitContainer2.SplitterDistance = 209;
            this.splitContainer2.TabIndex = 2;

            // splitContainer1
            this.structuresExtender.SetAttributeName(this.splitContainer1, null);
            this.structuresExtender.SetAttributeTypeName(this.splitContainer1, null);
            this.structuresExtender.SetBindPropertyName(this.splitContainer1, null);
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.structuresExtender.SetAttributeName(this.splitContainer1.Panel1, null);
            this.structuresExtender.SetAttributeTypeName(this.splitContainer1.Panel1, null);
            this.structuresExtender.SetBindPropertyName(this.splitContainer1.Panel1, null);
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            this.structuresExtender.SetAttributeName(this.splitContainer1.Panel2, null);
            this.structuresExtender.SetAttributeTypeName(this.splitContainer1.Panel2, null);
            this.structuresExtender.SetBindPropertyName(this.splitContainer1.Panel2, null);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Size = new Size(767, 209);
            this.splitContainer1.SplitterDistance = 337;
            this.splitContainer1.TabIndex = 1;

            // tabControl1
            this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.structuresExtender.SetAttributeName(this.tabControl1, null);
            this.structuresExtender.SetAttributeTypeName(this.tabControl1, null);
            this.structuresExtender.SetBindPropertyName(this.tabControl1, null);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(334, 209);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Selected += this.TabControl1Selected;

            // tabPage1
            this.structuresExtender.SetAttributeName(this.tabPage1, null);
            this.structuresExtender.SetAttributeTypeName(this.tabPage1, null);
            this.tabPage1.BackColor = Color.Green;
            this.structuresExtender.SetBindPropertyName(this.tabPage1, null);
            this.tabPage1.Controls.Add(this.newItemsList);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(326, 183);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "albl_New";
            this.tabPage1.UseVisualStyleBackColor = true;

            // newItemsList
            this.structuresExtender.SetAttributeName(this.newItemsList, null);
            this.structuresExtender.SetAttributeTypeName(this.newItemsList, null);
            this.structuresExtender.SetBindPropertyName(this.newItemsList, null);
            this.newItemsList.BorderStyle = BorderStyle.None;
            this.newItemsList.Dock = DockStyle.Fill;
            this.newItemsList.DrawMode = DrawMode.OwnerDrawFixed;
            this.newItemsList.FormattingEnabled = true;
            this.newItemsList.Location = new System.Drawing.Point(0, 0);
            this.newItemsList.Name = "newItemsList";
            this.newItemsList.SelectionMode = SelectionMode.MultiExtended;
            this.newItemsList.Size = new Size(326, 183);
            this.newItemsList.Sorted = true;
            this.newItemsList.TabIndex = 1;
            this.newItemsList.DrawItem += this.ListBoxDrawItem;
            this.newItemsList.SelectedIndexChanged += this.ListBoxSelectedIndexChanged;
            this.newItemsList.KeyDown += this.ComparisonFormKeyDown;
            this.newItemsList.KeyUp += this.ComparisonFormKeyUp;

            // tabPage2
            this.structuresExtender.SetAttributeName(this.tabPage2, null);
            this.structuresExtender.SetAttributeTypeName(this.tabPage2, null);
            this.structuresExtender.SetBindPropertyName(this.tabPage2, null);
            this.tabPage2.Controls.Add(this.UpdatedList);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new Size(326, 174);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "albl_Updated";
            this.tabPage2.UseVisualStyleBackColor = true;

            // UpdatedList
            this.structuresExtender.SetAttributeName(this.UpdatedList, null);
            this.structuresExtender.SetAttributeTypeName(this.UpdatedList, null);
            this.structuresExtender.SetBindPropertyName(this.UpdatedList, null);
            this.UpdatedList.BorderStyle = BorderStyle.None;
            this.UpdatedList.Dock = DockStyle.Fill;
            this.UpdatedList.DrawMode = DrawMode.OwnerDrawFixed;
            this.UpdatedList.FormattingEnabled = true;
            this.UpdatedList.Location = new System.Drawing.Point(0, 0);
            this.UpdatedList.Name = "UpdatedList";
            this.UpdatedList.SelectionMode = SelectionMode.MultiExtended;
            this.UpdatedList.Size = new Size(326, 174);
            this.UpdatedList.Sorted = true;
            this.UpdatedList.TabIndex = 2;
            this.UpdatedList.DrawItem += this.ListBoxDrawItem;
            this.UpdatedList.SelectedIndexChanged += this.ListBoxSelectedIndexChanged;
            this.UpdatedList.KeyDown += this.ComparisonFormKeyDown;
            this.UpdatedList.KeyUp += this.ComparisonFormKeyUp;

            // tabPage3
            this.structuresExtender.SetAttributeName(this.tabPage3, null);
            this.structuresExtender.SetAttributeTypeName(this.tabPage3, null);
            this.structuresExtender.SetBindPropertyName(this.tabPage3, null);
            this.tabPage3.Controls.Add(this.DeletedList);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(326, 174);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "albl_Deleted";
            this.tabPage3.UseVisualStyleBackColor = true;

            // DeletedList
            this.structuresExtender.SetAttributeName(this.DeletedList, null);
            this.structuresExtender.SetAttributeTypeName(this.DeletedList, null);
            this.structuresExtender.SetBindPropertyName(this.DeletedList, null);
            this.DeletedList.BorderStyle = BorderStyle.None;
            this.DeletedList.Dock = DockStyle.Fill;
            this.DeletedList.DrawMode = DrawMode.OwnerDrawFixed;
            this.DeletedList.FormattingEnabled = true;
            this.DeletedList.Location = new System.Drawing.Point(0, 0);
            this.DeletedList.Name = "DeletedList";
            this.DeletedList.SelectionMode = SelectionMode.MultiExtended;
            this.DeletedList.Size = new Size(326, 174);
            this.DeletedList.Sorted = true;
            this.DeletedList.TabIndex = 2;
            this.DeletedList.DrawItem += this.ListBoxDrawItem;
            this.DeletedList.SelectedIndexChanged += this.ListBoxSelectedIndexChanged;
            this.DeletedList.KeyDown += this.ComparisonFormKeyDown;
            this.DeletedList.KeyUp += this.ComparisonFormKeyUp;

            // tabPage4
            this.structuresExtender.SetAttributeName(this.tabPage4, null);
            this.structuresExtender.SetAttributeTypeName(this.tabPage4, null);
            this.structuresExtender.SetBindPropertyName(this.tabPage4, null);
            this.tabPage4.Controls.Add(this.UnchangedList);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new Size(326, 174);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "albl_Unchanged";
            this.tabPage4.UseVisualStyleBackColor = true;

            // UnchangedList
            this.structuresExtender.SetAttributeName(this.UnchangedList, null);
            this.structuresExtender.SetAttributeTypeName(this.UnchangedList, null);
            this.structuresExtender.SetBindPropertyName(this.UnchangedList, null);
            this.UnchangedList.BorderStyle = BorderStyle.None;
            this.UnchangedList.Dock = DockStyle.Fill;
            this.UnchangedList.DrawMode = DrawMode.OwnerDrawFixed;
            this.UnchangedList.FormattingEnabled = true;
            this.UnchangedList.Location = new System.Drawing.Point(0, 0);
            this.UnchangedList.Name = "UnchangedList";
            this.UnchangedList.SelectionMode = SelectionMode.MultiExtended;
            this.UnchangedList.Size = new Size(326, 174);
            this.UnchangedList.Sorted = true;
            this.UnchangedList.TabIndex = 2;
            this.UnchangedList.DrawItem += this.ListBoxDrawItem;
            this.UnchangedList.SelectedIndexChanged += this.ListBoxSelectedIndexChanged;
            this.UnchangedList.KeyDown += this.ComparisonFormKeyDown;
            this.UnchangedList.KeyUp += this.ComparisonFormKeyUp;

            // dataGridView1
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.structuresExtender.SetAttributeName(this.dataGridView1, null);
            this.structuresExtender.SetAttributeTypeName(this.dataGridView1, null);
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = SystemColors.Window;
            this.structuresExtender.SetBindPropertyName(this.dataGridView1, null);
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(
                new DataGridViewColumn[]
                    {
                        this.DropdownArrow, this.PropertyNameColumn, this.CurrentValueColumn, this.NewValueColumn, this.Status,
                        this.type
                    });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(426, 209);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += this.DataGridView1CellClick;

            // DropdownArrow
            this.DropdownArrow.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.DropdownArrow.HeaderText = string.Empty;
            this.DropdownArrow.MinimumWidth = 20;
            this.DropdownArrow.Name = "DropdownArrow";
            this.DropdownArrow.ReadOnly = true;
            this.DropdownArrow.Resizable = DataGridViewTriState.False;
            this.DropdownArrow.Width = 20;

            // PropertyNameColumn
            this.PropertyNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.PropertyNameColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.PropertyNameColumn.FillWeight = 400F;
            this.PropertyNameColumn.HeaderText = "albl_Name";
            this.PropertyNameColumn.MinimumWidth = 100;
            this.PropertyNameColumn.Name = "PropertyNameColumn";
            this.PropertyNameColumn.ReadOnly = true;
            this.PropertyNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            // CurrentValueColumn
            this.CurrentValueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.CurrentValueColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.CurrentValueColumn.FillWeight = 200F;
            this.CurrentValueColumn.HeaderText = "albl_Original_Value";
            this.CurrentValueColumn.MinimumWidth = 100;
            this.CurrentValueColumn.Name = "CurrentValueColumn";
            this.CurrentValueColumn.ReadOnly = true;
            this.CurrentValueColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            // NewValueColumn
            this.NewValueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.NewValueColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.NewValueColumn.FillWeight = 200F;
            this.NewValueColumn.HeaderText = "albl_New_Value";
            this.NewValueColumn.MinimumWidth = 100;
            this.NewValueColumn.Name = "NewValueColumn";
            this.NewValueColumn.ReadOnly = true;
            this.NewValueColumn.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Status
            this.Status.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Status.DefaultCellStyle = dataGridViewCellStyle7;
            this.Status.HeaderText = "albl_Status";
            this.Status.Items.AddRange(new object[] { "New", "Unchanged", "Ignore", "Update" });
            this.Status.MinimumWidth = 80;
            this.Status.Name = "Status";
            this.Status.Resizable = DataGridViewTriState.True;

            // type
            this.type.HeaderText = "albl_Property_Type";
            this.type.Name = "type";
            this.type.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.type.Visible = false;
            this.type.Width = 104;

            // chk_ShowIds
            this.chk_ShowIds.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.structuresExtender.SetAttributeName(this.chk_ShowIds, null);
            this.structuresExtender.SetAttributeTypeName(this.chk_ShowIds, null);
            this.chk_ShowIds.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.chk_ShowIds, null);
            this.chk_ShowIds.Location = new System.Drawing.Point(209, 18);
            this.chk_ShowIds.Name = "chk_ShowIds";
            this.chk_ShowIds.Size = new Size(129, 17);
            this.chk_ShowIds.TabIndex = 11;
            this.chk_ShowIds.Text = "albl_Display_Part_IDs";
            this.chk_ShowIds.UseVisualStyleBackColor = true;
            this.chk_ShowIds.CheckedChanged += this.ShowIdsCheckedChanged;

            // chk_changedFields
            this.chk_changedFields.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.structuresExtender.SetAttributeName(this.chk_changedFields, null);
            this.structuresExtender.SetAttributeTypeName(this.chk_changedFields, null);
            this.chk_changedFields.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.chk_changedFields, null);
            this.chk_changedFields.Location = new System.Drawing.Point(404, 43);
            this.chk_changedFields.Name = "chk_changedFields";
            this.chk_changedFields.Size = new Size(185, 17);
            this.chk_changedFields.TabIndex = 10;
            this.chk_changedFields.Text = "albl_Only_display_changed_fields";
            this.chk_changedFields.UseVisualStyleBackColor = true;
            this.chk_changedFields.CheckedChanged += this.ChangedFieldsCheckedChanged;

            // chk_IgnoreDeleted
            this.chk_IgnoreDeleted.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.structuresExtender.SetAttributeName(this.chk_IgnoreDeleted, null);
            this.structuresExtender.SetAttributeTypeName(this.chk_IgnoreDeleted, null);
            this.chk_IgnoreDeleted.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.chk_IgnoreDeleted, null);
            this.chk_IgnoreDeleted.Location = new System.Drawing.Point(4, 18);
            this.chk_IgnoreDeleted.Name = "chk_IgnoreDeleted";
            this.chk_IgnoreDeleted.Size = new Size(139, 17);
            this.chk_IgnoreDeleted.TabIndex = 9;
            this.chk_IgnoreDeleted.Text = "albl_Ignore_Deleted_list";
            this.chk_IgnoreDeleted.UseVisualStyleBackColor = true;
            this.chk_IgnoreDeleted.CheckedChanged += this.IgnoreDeletedCheckedChanged;

            // chk_ProfAndMatOnly
            this.chk_ProfAndMatOnly.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.structuresExtender.SetAttributeName(this.chk_ProfAndMatOnly, null);
            this.structuresExtender.SetAttributeTypeName(this.chk_ProfAndMatOnly, null);
            this.chk_ProfAndMatOnly.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.chk_ProfAndMatOnly, null);
            this.chk_ProfAndMatOnly.Location = new System.Drawing.Point(404, 18);
            this.chk_ProfAndMatOnly.Name = "chk_ProfAndMatOnly";
            this.chk_ProfAndMatOnly.Size = new Size(211, 17);
            this.chk_ProfAndMatOnly.TabIndex = 7;
            this.chk_ProfAndMatOnly.Text = "albl_Profile_and_Materia_updates_only";
            this.chk_ProfAndMatOnly.UseVisualStyleBackColor = true;
            this.chk_ProfAndMatOnly.CheckedChanged += this.ProfAndMatOnlyCheckedChanged;

            // chk_IgnoreNew
            this.chk_IgnoreNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.structuresExtender.SetAttributeName(this.chk_IgnoreNew, null);
            this.structuresExtender.SetAttributeTypeName(this.chk_IgnoreNew, null);
            this.chk_IgnoreNew.AutoSize = true;
            this.structuresExtender.SetBindPropertyName(this.chk_IgnoreNew, null);
            this.chk_IgnoreNew.Location = new System.Drawing.Point(4, 38);
            this.chk_IgnoreNew.Name = "chk_IgnoreNew";
            this.chk_IgnoreNew.Size = new Size(137, 17);
            this.chk_IgnoreNew.TabIndex = 8;
            this.chk_IgnoreNew.Text = "albl_Ignore_New_Items";
            this.chk_IgnoreNew.UseVisualStyleBackColor = true;
            this.chk_IgnoreNew.CheckedChanged += this.IgnoreNewCheckedChanged;

            // ComparisonForm
            this.AcceptButton = this.btnContinue;
            this.structuresExtender.SetAttributeName(this, null);
            this.structuresExtender.SetAttributeTypeName(this, null);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.structuresExtender.SetBindPropertyName(this, null);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(788, 325);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.btnContinue);
            this.DoubleBuffered = true;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimumSize = new Size(804, 363);
            this.Name = "ComparisonForm";
            this.Text = "albl_Model_Comparison_Tool";
            this.Load += this.ComparisonFormLoad;
            this.KeyDown += this.ComparisonFormKeyDown;
            this.KeyUp += this.ComparisonFormKeyUp;
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.splitContainer2).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
