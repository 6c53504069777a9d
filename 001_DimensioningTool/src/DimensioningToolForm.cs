/*
 * Runs a Tekla plugin dialog that edits an ordered list of rule-and-line-spacing rows, plus
 * default spacing and extra spacing around the part. The grid is not bound; instead each row is
 * mirrored into indexed plugin attributes (a rule name and a distance per index, plus a row
 * count), capped at ColumnData.MAXROWS. GetDataGridViewValues copies those attributes into the
 * grid, and SetDataGridViewValues copies the grid back; add, delete, move and cell-edit all end
 * with the write-back, so Apply and Modify see the current rows. The rule combo offers names of
 * rule files found in the standard property directories, and an external rule creator can be
 * started to create or edit them. Closing the drawing editor closes the form, and closing the form
 * shuts down the rule creator and unregisters the drawing events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using Tekla.Structures.Datatype;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Drawing.UI;

namespace DimensioningTool
{
	public class DimensioningToolForm : PluginFormBase
	{
		private DataGridView dgv;

		private SaveLoad saveLoad;

		private Button createRuleBtn;

		private Button addRuleBtn;

		private Button delRowBtn;

		private Button moveDownRuleBtn;

		private Button moveUpRuleBtn;

		private Button editRuleBtn;

		private Label firstLbl;

		private TextBox defDistTxt;

		/// <summary>
		/// Holds the row being moved while it is detached and reinserted in MoveRule, so the same
		/// row object can be selected again afterwards.
		/// </summary>
		private DataGridViewRow selectedDataRow;

		/// <summary>
		/// Tracks whether the four row buttons are disabled, so GrayUngrayButtons changes Enabled
		/// only when the grid switches between empty and non-empty.
		/// </summary>
		private bool _areButtonsGrayedOut;

		private IContainer components = null;

		private Button okBtn;

		private Button applyBtn;

		private Button modifyBtn;

		private Button getBtn;

		private Button cancelBtn;

		private DataGridViewComboBoxColumn ruleColumn;

		private DataGridViewTextBoxColumn distanceColumn;

		/// <summary>
		/// Static, so a single timer is shared by all instances of the form; it is created by
		/// SetTimer and stopped and closed in FormClosing.
		/// </summary>
		private static System.Timers.Timer _addButtonTimer;

		/// <summary>
		/// Keeps the most recently started rule creator so that FormClosing can close or kill it;
		/// each new launch replaces the reference.
		/// </summary>
		private Process _ruleCreatorProcess;

		private PictureBox extraSpacingPictureBox;

		private TextBox extraSpaceTopTxt;

		private TextBox extraSpaceLeftTxt;

		private TextBox extraSpaceRightTxt;

		private TextBox extraSpaceBotTxt;

		private Label extraLbl;

		private ComboBox extraSpaceCmb;

		private TextBox extraSpaceAllTxt;

		/// <summary>
		/// Subscribed in the constructor and unregistered in FormClosing.
		/// </summary>
		private Events _DrawingEvents;

		public DimensioningToolForm()
		{
			this.InitializeComponent();
			(this.extraSpacingPictureBox.Image as Bitmap).MakeTransparent((this.extraSpacingPictureBox.Image as Bitmap).GetPixel(0, 0));
			this.InitializeDatagrid();
			// Attributes must be registered before FillGridCombosCollection, because it can call
			// GetDataGridViewValues, which reads RowCount and the per-row attributes.
			this.InitializeDatagridAttributes();
			this.FillGridCombosCollection();
			this._DrawingEvents = new Events();
			// When the drawing editor closes, the form closes with it and the plugin's progress
			// bar flag is cleared.
			this._DrawingEvents.DrawingEditorClosed += delegate
			{
				base.Close();
				DimensioningToolPlugin.ShowProgressBar = false;
			};
			this._DrawingEvents.Register();
		}

		private void DimensioningToolForm_Load(object sender, EventArgs e)
		{
			DimensioningToolPlugin.ShowProgressBar = true;
			// The designer creates the delete, move and edit buttons disabled, so the flag is set
			// to match before any selection change is handled.
			this._areButtonsGrayedOut = true;
			// The grid is filled after a delay rather than at once, using the interval named for
			// reloading the macro instance.
			this.GetDataGridViewValuesWithTimer();
		}

		private void InitializeDatagrid()
		{
			this.dgv.CellClick += this.dgv_CellClick;
		}

		private void InitializeDatagridAttributes()
		{
			// Registers one row-count attribute and then a name/distance pair for each index from
			// 0 to MAXROWS - 1, named by appending the index to the prefix.
			base.RegisterAttribute(ColumnData.RowCount, typeof(Integer));
			base.SetAttributeValue(ColumnData.RowCount, new Integer(0));
			for (int i = 0; i < ColumnData.MAXROWS; i++)
			{
				base.RegisterAttribute(ConstVal.RULE_NAME + i.ToString(), ColumnData.ColumnTypes[0]);
				base.RegisterAttribute(ConstVal.RULE_DISTANCE_NAME + i.ToString(), ColumnData.ColumnTypes[1]);
			}
			this.SetDefaultAttributeValues(0);
		}

		/// <summary>
		/// Resets every slot from RowToStartFrom up to MAXROWS - 1 to an empty name and a default
		/// Distance, so slots past the current row count keep no stale values.
		/// </summary>
		private void SetDefaultAttributeValues(int RowToStartFrom)
		{
			for (int i = RowToStartFrom; i < ColumnData.MAXROWS; i++)
			{
				base.SetAttributeValue(ConstVal.RULE_NAME + i.ToString(), new Tekla.Structures.Datatype.String());
				base.SetAttributeValue(ConstVal.RULE_DISTANCE_NAME + i.ToString(), new Distance());
			}
		}

		private void GetDataGridViewValues()
		{
			try
			{
				// The stored count is clamped, so a saved value larger than MAXROWS still reads
				// only the registered slots.
				int rowCount = Math.Min((int)((Integer)base.GetAttributeValue<Integer>(ColumnData.RowCount)), ColumnData.MAXROWS);
				this.dgv.Rows.Clear();
				List<string> ruleList = this.GetRuleList();
				bool flag = true;
				for (int i = 0; i < rowCount; i++)
				{
					string text = (string)((Tekla.Structures.Datatype.String)base.GetAttributeValue<Tekla.Structures.Datatype.String>(ConstVal.RULE_NAME + i.ToString()));
					Distance value = (Distance)base.GetAttributeValue<Distance>(ConstVal.RULE_DISTANCE_NAME + i.ToString());
					// A name that no longer matches any rule file is loaded as an empty cell while
					// its distance is kept; the warning is shown once, after the loop.
					if (ruleList.Contains(text))
					{
						this.dgv.Rows.Add(new object[]
						{
							text,
							value
						});
					}
					else
					{
						this.dgv.Rows.Add(new object[]
						{
							"",
							value
						});
						flag = false;
					}
				}
				if (this.dgv.Rows.Count > 0)
				{
					this.dgv.Rows[0].Selected = true;
					this.dgv.CurrentCell = this.dgv.Rows[0].Cells[ConstVal.RULE_COLUMN_INDEX];
				}
				if (!flag)
				{
					MessageBox.Show(base.Localization.GetText("albl_Some_rules_does_not_exist_any_more"), "Dimensioning Tool", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Writes the row count and then each row. A row whose rule cell Value is null throws
		/// before anything is set, so its slots keep their earlier values.
		/// </summary>
		private void SetDataGridViewValues()
		{
			int rowCount = Math.Min(this.dgv.Rows.Count, ColumnData.MAXROWS);
			base.SetAttributeValue(ColumnData.RowCount, new Integer(rowCount));
			for (int i = 0; i < rowCount; i++)
			{
				try
				{
					string value = this.dgv.Rows[i].Cells[0].Value.ToString();
					Tekla.Structures.Datatype.String @string = new Tekla.Structures.Datatype.String(value);
					if (@string != null)
					{
						base.SetAttributeValue(ConstVal.RULE_NAME + i.ToString(), @string);
						try
						{
							// On success the parsed Distance is stored and also put back into the
							// cell, so the grid shows the parsed value instead of the typed text.
							Distance distance = Distance.Parse(this.dgv.Rows[i].Cells[1].Value.ToString());
							base.SetAttributeValue(ConstVal.RULE_DISTANCE_NAME + i.ToString(), distance);
							this.dgv.Rows[i].Cells[1].Value = distance;
						}
						catch (Exception)
						{
							// Text that cannot be parsed, such as the empty distance of a newly
							// added row, is stored as ConstVal.DEF, while the cell itself is left
							// unchanged.
							Distance distance = new Distance(ConstVal.DEF);
							base.SetAttributeValue(ConstVal.RULE_DISTANCE_NAME + i.ToString(), distance);
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Wired in InitializeDatagrid in addition to the designer's dgv_CellClick_1. It selects
		/// the whole clicked row and ignores header clicks, which have RowIndex -1.
		/// </summary>
		private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex > -1)
			{
				DataGridViewRow dataGridViewRow = this.dgv.Rows[e.RowIndex];
				this.dgv.ClearSelection();
				this.dgv.Refresh();
				dataGridViewRow.Selected = true;
			}
		}

		private void OnShown(object sender, EventArgs e)
		{
			this.GetDataGridViewValues();
		}

		private void OnAttributesLoaded(object sender, EventArgs e)
		{
			this.GetDataGridViewValues();
		}

		private void applyBtn_Click(object sender, EventArgs e)
		{
			// The grid must be copied into the attributes before Apply, otherwise Apply would use
			// the previous per-row values.
			this.SetDataGridViewValues();
			base.Apply();
		}

		private void okBtn_Click(object sender, EventArgs e)
		{
			this.SetDataGridViewValues();
			base.Apply();
			base.Close();
		}

		private void modifyBtn_Click(object sender, EventArgs e)
		{
			this.SetDataGridViewValues();
			base.Modify();
		}

		private void getBtn_Click(object sender, EventArgs e)
		{
			// Get loads attributes from the selected object, and the grid is refilled from them
			// only after the timer delay.
			base.Get();
			this.GetDataGridViewValuesWithTimer();
		}

		private void cancelBtn_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// Uses a one-shot WinForms timer, so the refill runs on the UI thread; the timer stops
		/// itself on its first tick.
		/// </summary>
		private void GetDataGridViewValuesWithTimer()
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = ConstVal.TIME_NEEDED_FOR_RELOADING_MACRO_INSTANCE_IN_TEKLA;
			timer.Tick += delegate
			{
				timer.Stop();
				this.GetDataGridViewValues();
			};
			timer.Start();
		}

		/// <summary>
		/// Lays out the controls and binds the text boxes and the combo to named plugin attributes
		/// through structuresExtender. The grid has no binding and is synced by hand.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DimensioningToolForm));
			this.dgv = new DataGridView();
			this.ruleColumn = new DataGridViewComboBoxColumn();
			this.distanceColumn = new DataGridViewTextBoxColumn();
			this.saveLoad = new SaveLoad();
			this.createRuleBtn = new Button();
			this.addRuleBtn = new Button();
			this.delRowBtn = new Button();
			this.moveDownRuleBtn = new Button();
			this.moveUpRuleBtn = new Button();
			this.editRuleBtn = new Button();
			this.firstLbl = new Label();
			this.defDistTxt = new TextBox();
			this.okBtn = new Button();
			this.applyBtn = new Button();
			this.modifyBtn = new Button();
			this.getBtn = new Button();
			this.cancelBtn = new Button();
			this.extraSpaceTopTxt = new TextBox();
			this.extraSpaceLeftTxt = new TextBox();
			this.extraSpaceRightTxt = new TextBox();
			this.extraSpaceBotTxt = new TextBox();
			this.extraSpacingPictureBox = new PictureBox();
			this.extraLbl = new Label();
			this.extraSpaceCmb = new ComboBox();
			this.extraSpaceAllTxt = new TextBox();
			((ISupportInitialize)this.dgv).BeginInit();
			((ISupportInitialize)this.extraSpacingPictureBox).BeginInit();
			base.SuspendLayout();
			this.dgv.AllowUserToAddRows = false;
			this.dgv.AllowUserToDeleteRows = false;
			this.dgv.AllowUserToResizeRows = false;
			this.dgv.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.structuresExtender.SetAttributeName(this.dgv, null);
			this.structuresExtender.SetAttributeTypeName(this.dgv, null);
			this.structuresExtender.SetBindPropertyName(this.dgv, null);
			this.dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv.Columns.AddRange(new DataGridViewColumn[]
			{
				this.ruleColumn,
				this.distanceColumn
			});
			this.dgv.Location = new Point(12, 48);
			this.dgv.MultiSelect = false;
			this.dgv.Name = "dgv";
			this.dgv.Size = new Size(344, 293);
			this.dgv.TabIndex = 1;
			this.dgv.CellClick += this.dgv_CellClick_1;
			this.dgv.CellEndEdit += this.dgv_CellEndEdit;
			this.dgv.SelectionChanged += this.dgv_SelectionChanged;
			this.ruleColumn.HeaderText = "albl_Rule";
			this.ruleColumn.MinimumWidth = 150;
			this.ruleColumn.Name = "ruleColumn";
			this.ruleColumn.Resizable = DataGridViewTriState.True;
			this.ruleColumn.SortMode = DataGridViewColumnSortMode.Automatic;
			this.ruleColumn.Width = 200;
			this.distanceColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.distanceColumn.HeaderText = "albl_Line_spacing";
			this.distanceColumn.MinimumWidth = 100;
			this.distanceColumn.Name = "distanceColumn";
			this.saveLoad.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.structuresExtender.SetAttributeName(this.saveLoad, "SaveAsText");
			this.structuresExtender.SetAttributeTypeName(this.saveLoad, "String");
			this.saveLoad.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.structuresExtender.SetBindPropertyName(this.saveLoad, "SaveAsText");
			this.saveLoad.HelpFileType = SaveLoad.HelpFileTypeEnum.General;
			this.saveLoad.HelpKeyword = "ext_dimensioning_tool";
			this.saveLoad.HelpUrl = "";
			this.saveLoad.Location = new Point(0, 0);
			this.saveLoad.Name = "saveLoad";
			this.saveLoad.SaveAsText = "";
			this.saveLoad.Size = new Size(528, 43);
			this.saveLoad.TabIndex = 0;
			this.saveLoad.UserDefinedHelpFilePath = null;
			this.saveLoad.AttributesLoaded += this.saveLoad_AttributesLoaded;
			this.createRuleBtn.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.structuresExtender.SetAttributeName(this.createRuleBtn, null);
			this.structuresExtender.SetAttributeTypeName(this.createRuleBtn, null);
			this.structuresExtender.SetBindPropertyName(this.createRuleBtn, null);
			this.createRuleBtn.Location = new Point(371, 271);
			this.createRuleBtn.Name = "createRuleBtn";
			this.createRuleBtn.Size = new Size(107, 23);
			this.createRuleBtn.TabIndex = 7;
			this.createRuleBtn.Text = "albl_Create_rule";
			this.createRuleBtn.UseVisualStyleBackColor = true;
			this.createRuleBtn.Click += this.createRuleBtn_Click;
			this.addRuleBtn.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.structuresExtender.SetAttributeName(this.addRuleBtn, null);
			this.structuresExtender.SetAttributeTypeName(this.addRuleBtn, null);
			this.structuresExtender.SetBindPropertyName(this.addRuleBtn, null);
			this.addRuleBtn.Location = new Point(371, 72);
			this.addRuleBtn.Name = "addRuleBtn";
			this.addRuleBtn.Size = new Size(107, 23);
			this.addRuleBtn.TabIndex = 2;
			this.addRuleBtn.Text = "albl_Add_row";
			this.addRuleBtn.UseVisualStyleBackColor = true;
			this.addRuleBtn.Click += this.addRuleBtn_Click;
			this.delRowBtn.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.structuresExtender.SetAttributeName(this.delRowBtn, null);
			this.structuresExtender.SetAttributeTypeName(this.delRowBtn, null);
			this.structuresExtender.SetBindPropertyName(this.delRowBtn, null);
			this.delRowBtn.Enabled = false;
			this.delRowBtn.Location = new Point(371, 215);
			this.delRowBtn.Name = "delRowBtn";
			this.delRowBtn.Size = new Size(107, 23);
			this.delRowBtn.TabIndex = 6;
			this.delRowBtn.Text = "albl_Delete_row";
			this.delRowBtn.UseVisualStyleBackColor = true;
			this.delRowBtn.Click += this.delRowBtn_Click;
			this.moveDownRuleBtn.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.structuresExtender.SetAttributeName(this.moveDownRuleBtn, null);
			this.structuresExtender.SetAttributeTypeName(this.moveDownRuleBtn, null);
			this.structuresExtender.SetBindPropertyName(this.moveDownRuleBtn, null);
			this.moveDownRuleBtn.Enabled = false;
			this.moveDownRuleBtn.Location = new Point(371, 186);
			this.moveDownRuleBtn.Name = "moveDownRuleBtn";
			this.moveDownRuleBtn.Size = new Size(107, 23);
			this.moveDownRuleBtn.TabIndex = 5;
			this.moveDownRuleBtn.Text = "albl_Move_down";
			this.moveDownRuleBtn.UseVisualStyleBackColor = true;
			this.moveDownRuleBtn.Click += this.moveDownRuleBtn_Click;
			this.moveUpRuleBtn.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.structuresExtender.SetAttributeName(this.moveUpRuleBtn, null);
			this.structuresExtender.SetAttributeTypeName(this.moveUpRuleBtn, null);
			this.structuresExtender.SetBindPropertyName(this.moveUpRuleBtn, null);
			this.moveUpRuleBtn.Enabled = false;
			this.moveUpRuleBtn.Location = new Point(371, 157);
			this.moveUpRuleBtn.Name = "moveUpRuleBtn";
			this.moveUpRuleBtn.Size = new Size(107, 23);
			this.moveUpRuleBtn.TabIndex = 4;
			this.moveUpRuleBtn.Text = "albl_Move_up";
			this.moveUpRuleBtn.UseVisualStyleBackColor = true;
			this.moveUpRuleBtn.Click += this.moveUpRuleBtn_Click;
			this.editRuleBtn.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.structuresExtender.SetAttributeName(this.editRuleBtn, null);
			this.structuresExtender.SetAttributeTypeName(this.editRuleBtn, null);
			this.structuresExtender.SetBindPropertyName(this.editRuleBtn, null);
			this.editRuleBtn.Enabled = false;
			this.editRuleBtn.Location = new Point(371, 128);
			this.editRuleBtn.Name = "editRuleBtn";
			this.editRuleBtn.Size = new Size(107, 23);
			this.editRuleBtn.TabIndex = 3;
			this.editRuleBtn.Text = "albl_Edit_rule";
			this.editRuleBtn.UseVisualStyleBackColor = true;
			this.editRuleBtn.Click += this.editRuleBtn_Click;
			this.firstLbl.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.firstLbl, null);
			this.structuresExtender.SetAttributeTypeName(this.firstLbl, null);
			this.firstLbl.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.firstLbl, null);
			this.firstLbl.Location = new Point(12, 352);
			this.firstLbl.Name = "firstLbl";
			this.firstLbl.Size = new Size(181, 13);
			this.firstLbl.TabIndex = 10;
			this.firstLbl.Text = "albl_Default_dimension_line_spacing";
			this.defDistTxt.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.defDistTxt, "DistDef");
			this.structuresExtender.SetAttributeTypeName(this.defDistTxt, "Distance");
			this.structuresExtender.SetBindPropertyName(this.defDistTxt, "Text");
			this.defDistTxt.Location = new Point(301, 349);
			this.defDistTxt.Name = "defDistTxt";
			this.defDistTxt.Size = new Size(48, 20);
			this.defDistTxt.TabIndex = 8;
			this.okBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.okBtn, null);
			this.structuresExtender.SetAttributeTypeName(this.okBtn, null);
			this.structuresExtender.SetBindPropertyName(this.okBtn, null);
			this.okBtn.Location = new Point(3, 485);
			this.okBtn.Name = "okBtn";
			this.okBtn.Size = new Size(80, 24);
			this.okBtn.TabIndex = 15;
			this.okBtn.Text = "albl_OK";
			this.okBtn.UseVisualStyleBackColor = true;
			this.okBtn.Click += this.okBtn_Click;
			this.applyBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.applyBtn, null);
			this.structuresExtender.SetAttributeTypeName(this.applyBtn, null);
			this.structuresExtender.SetBindPropertyName(this.applyBtn, null);
			this.applyBtn.Location = new Point(89, 485);
			this.applyBtn.Name = "applyBtn";
			this.applyBtn.Size = new Size(80, 24);
			this.applyBtn.TabIndex = 16;
			this.applyBtn.Text = "albl_Apply";
			this.applyBtn.UseVisualStyleBackColor = true;
			this.applyBtn.Click += this.applyBtn_Click;
			this.modifyBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.modifyBtn, null);
			this.structuresExtender.SetAttributeTypeName(this.modifyBtn, null);
			this.structuresExtender.SetBindPropertyName(this.modifyBtn, null);
			this.modifyBtn.Location = new Point(175, 485);
			this.modifyBtn.Name = "modifyBtn";
			this.modifyBtn.Size = new Size(80, 24);
			this.modifyBtn.TabIndex = 17;
			this.modifyBtn.Text = "albl_Modify";
			this.modifyBtn.UseVisualStyleBackColor = true;
			this.modifyBtn.Click += this.modifyBtn_Click;
			this.getBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.getBtn, null);
			this.structuresExtender.SetAttributeTypeName(this.getBtn, null);
			this.structuresExtender.SetBindPropertyName(this.getBtn, null);
			this.getBtn.Location = new Point(261, 485);
			this.getBtn.Name = "getBtn";
			this.getBtn.Size = new Size(80, 24);
			this.getBtn.TabIndex = 18;
			this.getBtn.Text = "albl_Get";
			this.getBtn.UseVisualStyleBackColor = true;
			this.getBtn.Click += this.getBtn_Click;
			this.cancelBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.structuresExtender.SetAttributeName(this.cancelBtn, null);
			this.structuresExtender.SetAttributeTypeName(this.cancelBtn, null);
			this.structuresExtender.SetBindPropertyName(this.cancelBtn, null);
			this.cancelBtn.Location = new Point(438, 485);
			this.cancelBtn.Name = "cancelBtn";
			this.cancelBtn.Size = new Size(88, 24);
			this.cancelBtn.TabIndex = 19;
			this.cancelBtn.Text = "albl_Cancel";
			this.cancelBtn.UseVisualStyleBackColor = true;
			this.cancelBtn.Click += this.cancelBtn_Click;
			this.extraSpaceTopTxt.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.extraSpaceTopTxt, "extraSpaceTop");
			this.structuresExtender.SetAttributeTypeName(this.extraSpaceTopTxt, "Distance");
			this.structuresExtender.SetBindPropertyName(this.extraSpaceTopTxt, "Text");
			this.extraSpaceTopTxt.Location = new Point(254, 385);
			this.extraSpaceTopTxt.Name = "extraSpaceTopTxt";
			this.extraSpaceTopTxt.Size = new Size(40, 20);
			this.extraSpaceTopTxt.TabIndex = 11;
			this.extraSpaceLeftTxt.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.extraSpaceLeftTxt, "extraSpaceLeft");
			this.structuresExtender.SetAttributeTypeName(this.extraSpaceLeftTxt, "Distance");
			this.structuresExtender.SetBindPropertyName(this.extraSpaceLeftTxt, "Text");
			this.extraSpaceLeftTxt.Location = new Point(211, 410);
			this.extraSpaceLeftTxt.Name = "extraSpaceLeftTxt";
			this.extraSpaceLeftTxt.Size = new Size(40, 20);
			this.extraSpaceLeftTxt.TabIndex = 12;
			this.extraSpaceRightTxt.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.extraSpaceRightTxt, "extraSpaceRight");
			this.structuresExtender.SetAttributeTypeName(this.extraSpaceRightTxt, "Distance");
			this.structuresExtender.SetBindPropertyName(this.extraSpaceRightTxt, "Text");
			this.extraSpaceRightTxt.Location = new Point(297, 410);
			this.extraSpaceRightTxt.Name = "extraSpaceRightTxt";
			this.extraSpaceRightTxt.Size = new Size(40, 20);
			this.extraSpaceRightTxt.TabIndex = 13;
			this.extraSpaceBotTxt.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.extraSpaceBotTxt, "extraSpaceBot");
			this.structuresExtender.SetAttributeTypeName(this.extraSpaceBotTxt, "Distance");
			this.structuresExtender.SetBindPropertyName(this.extraSpaceBotTxt, "Text");
			this.extraSpaceBotTxt.Location = new Point(254, 435);
			this.extraSpaceBotTxt.Name = "extraSpaceBotTxt";
			this.extraSpaceBotTxt.Size = new Size(40, 20);
			this.extraSpaceBotTxt.TabIndex = 14;
			this.extraSpacingPictureBox.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.extraSpacingPictureBox, null);
			this.structuresExtender.SetAttributeTypeName(this.extraSpacingPictureBox, null);
			this.structuresExtender.SetBindPropertyName(this.extraSpacingPictureBox, null);
			this.extraSpacingPictureBox.Image = (Image)componentResourceManager.GetObject("extraSpacingPictureBox.Image");
			this.extraSpacingPictureBox.Location = new Point(200, 375);
			this.extraSpacingPictureBox.Name = "extraSpacingPictureBox";
			this.extraSpacingPictureBox.Size = new Size(149, 91);
			this.extraSpacingPictureBox.TabIndex = 18;
			this.extraSpacingPictureBox.TabStop = false;
			this.extraLbl.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.extraLbl, null);
			this.structuresExtender.SetAttributeTypeName(this.extraLbl, null);
			this.extraLbl.AutoSize = true;
			this.structuresExtender.SetBindPropertyName(this.extraLbl, null);
			this.extraLbl.Location = new Point(12, 378);
			this.extraLbl.Name = "extraLbl";
			this.extraLbl.Size = new Size(159, 13);
			this.extraLbl.TabIndex = 23;
			this.extraLbl.Text = "albl_Extra_spacing_around_part";
			this.extraSpaceCmb.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.extraSpaceCmb, "extraSpaceType");
			this.structuresExtender.SetAttributeTypeName(this.extraSpaceCmb, "Integer");
			this.structuresExtender.SetBindPropertyName(this.extraSpaceCmb, "SelectedIndex");
			this.extraSpaceCmb.FormattingEnabled = true;
			this.extraSpaceCmb.Items.AddRange(new object[]
			{
				"albl_Same_on_all_sides",
				"albl_Different_on_each_side"
			});
			this.extraSpaceCmb.Location = new Point(15, 402);
			this.extraSpaceCmb.Name = "extraSpaceCmb";
			this.extraSpaceCmb.Size = new Size(178, 21);
			this.extraSpaceCmb.TabIndex = 9;
			this.extraSpaceCmb.SelectedIndexChanged += this.extraSpaceCmb_SelectedIndexChanged;
			this.extraSpaceAllTxt.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.structuresExtender.SetAttributeName(this.extraSpaceAllTxt, "extraSpaceAll");
			this.structuresExtender.SetAttributeTypeName(this.extraSpaceAllTxt, "Distance");
			this.structuresExtender.SetBindPropertyName(this.extraSpaceAllTxt, "Text");
			this.extraSpaceAllTxt.Location = new Point(301, 375);
			this.extraSpaceAllTxt.Name = "extraSpaceAllTxt";
			this.extraSpaceAllTxt.Size = new Size(48, 20);
			this.extraSpaceAllTxt.TabIndex = 10;
			this.structuresExtender.SetAttributeName(this, null);
			this.structuresExtender.SetAttributeTypeName(this, null);
			this.structuresExtender.SetBindPropertyName(this, null);
			base.ClientSize = new Size(530, 512);
			base.Controls.Add(this.extraSpaceAllTxt);
			base.Controls.Add(this.extraSpaceCmb);
			base.Controls.Add(this.extraLbl);
			base.Controls.Add(this.extraSpaceBotTxt);
			base.Controls.Add(this.extraSpaceRightTxt);
			base.Controls.Add(this.extraSpaceLeftTxt);
			base.Controls.Add(this.extraSpaceTopTxt);
			base.Controls.Add(this.extraSpacingPictureBox);
			base.Controls.Add(this.cancelBtn);
			base.Controls.Add(this.getBtn);
			base.Controls.Add(this.modifyBtn);
			base.Controls.Add(this.applyBtn);
			base.Controls.Add(this.okBtn);
			base.Controls.Add(this.defDistTxt);
			base.Controls.Add(this.firstLbl);
			base.Controls.Add(this.editRuleBtn);
			base.Controls.Add(this.moveUpRuleBtn);
			base.Controls.Add(this.moveDownRuleBtn);
			base.Controls.Add(this.delRowBtn);
			base.Controls.Add(this.addRuleBtn);
			base.Controls.Add(this.createRuleBtn);
			base.Controls.Add(this.saveLoad);
			base.Controls.Add(this.dgv);
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MinimumSize = new Size(546, 550);
			base.Name = "DimensioningToolForm";
			this.Text = "Dimensioning Tool";
			base.FormClosing += this.DimensioningToolForm_FormClosing;
			base.Load += this.DimensioningToolForm_Load;
			base.HelpRequested += this.DimensioningToolForm_HelpRequested;
			((ISupportInitialize)this.dgv).EndInit();
			((ISupportInitialize)this.extraSpacingPictureBox).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Does nothing once MAXROWS rows exist. The combo items are refreshed first so that the
		/// name of the most recently written rule file is among them when the new row uses it.
		/// </summary>
		private void addRuleBtn_Click(object sender, EventArgs e)
		{
			if (this.dgv.Rows.Count < ColumnData.MAXROWS)
			{
				List<string> ruleList = this.GetRuleList();
				if (ruleList.Count > 0)
				{
					this.FillGridCombosCollection();
					string lastAddedRule = this.GetLastAddedRule();
					this.dgv.Rows.Add(new object[]
					{
						lastAddedRule,
						""
					});
					int index = this.dgv.Rows.Count - 1;
					this.dgv.ClearSelection();
					this.dgv.Refresh();
					this.dgv.Rows[index].Selected = true;
					this.dgv.CurrentCell = this.dgv.Rows[index].Cells[ConstVal.RULE_COLUMN_INDEX];
					int rowCount = Math.Min(this.dgv.Rows.Count, ColumnData.MAXROWS);
					base.SetAttributeValue(ColumnData.RowCount, new Integer(rowCount));
					// The new row's empty distance is stored here as ConstVal.DEF through the
					// parse fallback.
					this.SetDataGridViewValues();
					return;
				}
				MessageBox.Show(base.Localization.GetText("albl_There_is_no_rule_in_the_rule_directory"), "Dimensioning Tool", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void createRuleBtn_Click(object sender, EventArgs e)
		{
			// The executable path is built from the XSBIN environment variable plus a fixed
			// subfolder; if XSBIN is unset, the null concatenates as an empty string.
			string environmentVariable = Environment.GetEnvironmentVariable("XSBIN");
			string text = "\\applications\\tekla\\Drawings\\";
			string text2 = "DrawingDimensionTool_RuleCreator.exe";
			if (File.Exists(environmentVariable + text + text2))
			{
				this._ruleCreatorProcess = new Process();
				this._ruleCreatorProcess.EnableRaisingEvents = false;
				this._ruleCreatorProcess.StartInfo.FileName = environmentVariable + text + text2;
				this._ruleCreatorProcess.Start();
				return;
			}
			MessageBox.Show(text2 + " not found, application stopped!\n\nCheck the files in " + environmentVariable + text, "Tekla Structures", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void editRuleBtn_Click(object sender, EventArgs e)
		{
			string value = this.dgv.CurrentRow.Cells[0].Value.ToString();
			string environmentVariable = Environment.GetEnvironmentVariable("XSBIN");
			string text = "\\applications\\tekla\\Drawings\\";
			string text2 = "DrawingDimensionTool_RuleCreator.exe";
			if (File.Exists(environmentVariable + text + text2))
			{
				this._ruleCreatorProcess = new Process();
				this._ruleCreatorProcess.EnableRaisingEvents = false;
				this._ruleCreatorProcess.StartInfo.FileName = environmentVariable + text + text2;
				// The current row's rule name is passed in quotes so that a name containing spaces
				// stays a single argument.
				this._ruleCreatorProcess.StartInfo.Arguments = "\"" + value + "\"";
				this._ruleCreatorProcess.Start();
				return;
			}
			MessageBox.Show(text2 + " not found, application stopped!\n\nCheck the files in " + environmentVariable + text, "Tekla Structures", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// Removes the current row and then reselects the same index, or the previous index if the
		/// last row was removed. For example, with 3 rows, deleting index 2 leaves 2 rows and
		/// selects index 1.
		/// </summary>
		private void delRowBtn_Click(object sender, EventArgs e)
		{
			if (this.dgv.SelectedRows.Count > 0)
			{
				int index = this.dgv.CurrentRow.Index;
				this.dgv.Rows.Remove(this.dgv.CurrentRow);
				this.dgv.ClearSelection();
				this.dgv.Refresh();
				if (this.dgv.Rows.Count > index)
				{
					this.dgv.Rows[index].Selected = true;
				}
				else if (this.dgv.Rows.Count > 0)
				{
					this.dgv.Rows[index - 1].Selected = true;
				}
				// Clears the attribute slots from the new count upward, so the slot left behind by
				// the shrink does not keep old data.
				this.SetDefaultAttributeValues(this.dgv.Rows.Count);
				int rowCount = Math.Min(this.dgv.Rows.Count, ColumnData.MAXROWS);
				base.SetAttributeValue(ColumnData.RowCount, new Integer(rowCount));
				this.SetDataGridViewValues();
			}
		}

		private void moveDownRuleBtn_Click(object sender, EventArgs e)
		{
			this.MoveRule(ConstVal.MoveRuleDown);
		}

		private void moveUpRuleBtn_Click(object sender, EventArgs e)
		{
			this.MoveRule(ConstVal.MoveRuleUp);
		}

		/// <summary>
		/// changedValue is the signed step taken from ConstVal. If the target index is out of
		/// range, the rows stay as they are but are still written back. A missing selection throws
		/// at SelectedRows[0] and only clears the selection.
		/// </summary>
		private void MoveRule(int changedValue)
		{
			try
			{
				this.selectedDataRow = this.dgv.SelectedRows[0];
				int index = this.selectedDataRow.Index;
				int newIndex = index + changedValue;
				if (newIndex >= 0 && newIndex < this.dgv.Rows.Count)
				{
					// The row object is removed and then inserted again at newIndex. newIndex was computed
					// before removal and differs from index by one step, so it stays a valid
					// position.
					this.dgv.Rows.RemoveAt(index);
					this.dgv.Rows.Insert(newIndex, this.selectedDataRow);
					// Scrolls the grid so the moved row is visible.
					this.dgv.FirstDisplayedScrollingRowIndex = newIndex;
					this.dgv.ClearSelection();
					this.dgv.Refresh();
					this.selectedDataRow.Selected = true;
					this.dgv.CurrentCell = this.selectedDataRow.Cells[ConstVal.RULE_COLUMN_INDEX];
				}
				this.SetDataGridViewValues();
			}
			catch
			{
				this.dgv.ClearSelection();
			}
		}

		/// <summary>
		/// After SaveLoad loads a saved set of values, the grid is rebuilt from the attributes and
		/// the save name field is set to the loaded name.
		/// </summary>
		private void saveLoad_AttributesLoaded(object sender, EventArgs e)
		{
			this.GetDataGridViewValues();
			this.saveLoad.SaveAsText = this.saveLoad.SaveLoadText;
			this.saveLoad.Update();
		}

		private void FillGridCombosCollection()
		{
			DataGridViewComboBoxColumn parametersColumn = this.dgv.Columns[0] as DataGridViewComboBoxColumn;
			List<string> ruleList = this.GetRuleList();
			this.SetComboColumnItems(parametersColumn, ruleList);
		}

		/// <summary>
		/// Replaces the column's items. If any row holds a non-empty name that is no longer listed,
		/// or a null cell, the grid is reloaded from the attributes, which blanks the names that
		/// went missing.
		/// </summary>
		private void SetComboColumnItems(DataGridViewComboBoxColumn parametersColumn, List<string> itemStrings)
		{
			parametersColumn.Items.Clear();
			for (int i = 0; i < itemStrings.Count; i++)
			{
				parametersColumn.Items.Add(itemStrings[i]);
			}
			int rowCount = Math.Min(this.dgv.Rows.Count, ColumnData.MAXROWS);
			for (int i = 0; i < rowCount; i++)
			{
				try
				{
					Tekla.Structures.Datatype.String @string = new Tekla.Structures.Datatype.String(this.dgv.Rows[i].Cells[0].Value.ToString());
					if (!itemStrings.Contains(@string.ToString()) && @string.ToString() != "")
					{
						this.GetDataGridViewValues();
					}
				}
				catch (Exception)
				{
					this.GetDataGridViewValues();
				}
			}
		}

		private void dgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			this.SetDataGridViewValues();
		}

		/// <summary>
		/// Refreshes the rule list on each click, so rule files created meanwhile become available
		/// in the combo.
		/// </summary>
		private void dgv_CellClick_1(object sender, DataGridViewCellEventArgs e)
		{
			this.FillGridCombosCollection();
		}

		private void SetTimer()
		{
			// Elapsed is raised about once a second; with no SynchronizingObject set,
			// System.Timers.Timer raises it on a thread-pool thread.
			DimensioningToolForm._addButtonTimer = new System.Timers.Timer(1000.0);
			DimensioningToolForm._addButtonTimer.Enabled = true;
			DimensioningToolForm._addButtonTimer.Elapsed += this.OnTimedEvent;
		}

		private void OnTimedEvent(object source, ElapsedEventArgs e)
		{
			this.GrayUngrayAddButton();
		}

		/// <summary>
		/// Enables Add only while at least one rule file exists.
		/// </summary>
		private void GrayUngrayAddButton()
		{
			List<string> ruleList = this.GetRuleList();
			if (ruleList.Count > 0)
			{
				this.addRuleBtn.Enabled = true;
				return;
			}
			this.addRuleBtn.Enabled = false;
		}

		private void GrayUngrayButtons()
		{
			if (this.dgv.Rows.Count > 0 && this._areButtonsGrayedOut)
			{
				this.delRowBtn.Enabled = true;
				this.moveDownRuleBtn.Enabled = true;
				this.moveUpRuleBtn.Enabled = true;
				this.editRuleBtn.Enabled = true;
				this._areButtonsGrayedOut = false;
				return;
			}
			if (this.dgv.Rows.Count <= 0 && !this._areButtonsGrayedOut)
			{
				this.delRowBtn.Enabled = false;
				this.moveDownRuleBtn.Enabled = false;
				this.moveUpRuleBtn.Enabled = false;
				this.editRuleBtn.Enabled = false;
				this._areButtonsGrayedOut = true;
			}
		}

		private void dgv_SelectionChanged(object sender, EventArgs e)
		{
			this.GrayUngrayButtons();
		}

		/// <summary>
		/// A rule creator that is still running is killed if it has no main window, and otherwise
		/// asked to close its window. Close then releases the process handle either way.
		/// </summary>
		private void DimensioningToolForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DimensioningToolForm._addButtonTimer != null)
			{
				DimensioningToolForm._addButtonTimer.Enabled = false;
				DimensioningToolForm._addButtonTimer.Close();
			}
			if (this._ruleCreatorProcess != null)
			{
				if (!this._ruleCreatorProcess.HasExited)
				{
					if (this._ruleCreatorProcess.MainWindowHandle == IntPtr.Zero)
					{
						this._ruleCreatorProcess.Kill();
					}
					else
					{
						this._ruleCreatorProcess.CloseMainWindow();
					}
				}
				this._ruleCreatorProcess.Close();
			}
			try
			{
				if (this._DrawingEvents != null)
				{
					this._DrawingEvents.UnRegister();
				}
			}
			catch (Exception)
			{
			}
		}

		private void extraSpaceCmb_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The single value box replaces the four per-side boxes and their picture; any other
			// selection shows the per-side layout.
			if (this.extraSpaceCmb.SelectedIndex == ConstVal.SAME_EXTRA_SPACE_ON_ALL_SIDES)
			{
				this.extraSpaceBotTxt.Visible = false;
				this.extraSpaceLeftTxt.Visible = false;
				this.extraSpaceRightTxt.Visible = false;
				this.extraSpaceTopTxt.Visible = false;
				this.extraSpacingPictureBox.Visible = false;
				this.extraSpaceAllTxt.Visible = true;
				return;
			}
			this.extraSpaceBotTxt.Visible = true;
			this.extraSpaceLeftTxt.Visible = true;
			this.extraSpaceRightTxt.Visible = true;
			this.extraSpaceTopTxt.Visible = true;
			this.extraSpacingPictureBox.Visible = true;
			this.extraSpaceAllTxt.Visible = false;
		}

		/// <summary>
		/// Lists rule files with RULE_EXTENSION across all standard property directories;
		/// GetLastAddedRule treats each entry as a name without the extension.
		/// </summary>
		private List<string> GetRuleList()
		{
			return EnvironmentFiles.GetMultiDirectoryFileList(EnvironmentFiles.GetStandardPropertyFileDirectories(), ConstVal.RULE_EXTENSION);
		}

		/// <summary>
		/// Tries every directory with every listed name and keeps the name whose file's write time
		/// compares later than the best found so far. Failed lookups are skipped, and the result
		/// stays "" if no comparison succeeds.
		/// </summary>
		private string GetLastAddedRule()
		{
			string result = "";
			DateTime t = default(DateTime);
			DateTime t2 = default(DateTime);
			List<string> standardPropertyFileDirectories = EnvironmentFiles.GetStandardPropertyFileDirectories();
			List<string> multiDirectoryFileList = EnvironmentFiles.GetMultiDirectoryFileList(standardPropertyFileDirectories, ConstVal.RULE_EXTENSION);
			foreach (string text in standardPropertyFileDirectories)
			{
				foreach (string text2 in multiDirectoryFileList)
				{
					try
					{
						string path = string.Concat(new string[]
						{
							text,
							"//",
							text2,
							".",
							ConstVal.RULE_EXTENSION
						});
						t2 = System.IO.File.GetLastWriteTime(path);
						if (t2.CompareTo(t) == ConstVal.DATA_TIME_LATER)
						{
							t = t2;
							result = text2;
						}
					}
					catch (Exception)
					{
					}
				}
			}
			return result;
		}

		private void DimensioningToolForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Opens the help topic named by the SaveLoad control's help keyword.
			HelpViewer.DisplayHelpTopic(this.saveLoad.HelpKeyword);
		}
	}
}
