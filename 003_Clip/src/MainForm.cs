/*
 * Places, moves and removes clip planes in a Tekla Structures model from a small top-most window,
 * which lists grid levels and saved clip cases in two grids. Each action (box, surface, line,
 * level row, typed level or saved case) calls a ClipActions method. It then stores the work plane
 * that is current afterwards, and that plane's global origin, so that the two scroll bars can
 * resize the clip later through UpdateClips. Both scroll bars share one ValueChanged handler,
 * guarded by _updateVerticalAndHorizontal, so code that moves them must manage that flag first.
 * Saved cases are read and rewritten through MyPersonal, FixDialog resizes the form after the row
 * counts change, and closing the form removes the clips and disconnects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using System.Drawing;
using Point = Tekla.Structures.Geometry3d.Point;



namespace Clip
{
    public class MainForm : Form
    {
      #region Fields
      private Env env = new Env();
      private Model _CurrentModel = new Model();
      /// <summary>
      /// Static, so every MainForm instance shares these sets, and each instance adds one more
      /// table to each of them when its fields are initialised.
      /// </summary>
      private static DataSet _allGrids = new DataSet();
      private static DataSet _allMine = new DataSet();
      private double _globalLevel = 0.0;
      private Point _origo;
      private Point _Xpoint;
      private Point _Ypoint;
      private int _rowActive = -1;
      /// <summary>
      /// Model distance per scroll step. A scroll value of 3 gives an offset of 3 * 500 = 1500. A
      /// stored offset is turned back into a step by dividing by this, so 1500 reads as 3.
      /// </summary>
      private double _factor = 500.0;
      private int _scrollMax = 100;
      private int _scrollValue = 1;
      /// <summary>
      /// Scroll step for a new box. SetBox_button_Click uses it for both width and depth (4 * 500 =
      /// 2000) and moves both scroll bars to it.
      /// </summary>
      private int _boxDefault = 4;
      /// <summary>
      /// These are only the starting tables. SetUI and the save and remove handlers replace these
      /// references with the tables the readers hand back.
      /// </summary>
      private DataTable _aGridInfo = _allGrids.Tables.Add();
      private DataTable _aMyInfo = _allMine.Tables.Add();
      private string _myFile = "";
      private TransformationPlane _CurrentPlane;
      /// <summary>
      /// True after a planar clip (surface, line, level row, typed level or saved surface case) and
      /// false after a box. When true, saving a case or creating a view stores a side offset of 0,
      /// which dataGridView2_SelectionChanged_Action later reads as the surface case.
      /// </summary>
      private bool _level = true;
      /// <summary>
      /// Starts false, so the first scroll change at start-up, when SetUI moves the vertical bar
      /// from the designer's 2 to 1, only arms the flag and touches no clip.
      /// </summary>
      private bool _updateVerticalAndHorizontal = false;
      /// <summary>
      /// Each is set by the first mouse click on its grid. Until then, the CellEnter handlers
      /// ignore selection changes caused by focus or the keyboard.
      /// </summary>
      private bool _dataGV1_update = false;
      private bool _dataGV2_update = false;
      public static double addValue = 0.5;
      #endregion

      #region Properties
      /// <summary>
      /// Global position of the current work plane origin, stored after each clip action. It stays
      /// null until the first one, and Update_button_Click and createView_button_Click skip
      /// UpdateClips while it is null.
      /// </summary>
      public Point Origo
      {
          get { return this._origo; }
          set { this._origo = value; }
      }
      /// <summary>
      /// Every action resets Xpoint and Ypoint to the global unit points (1,0,0) and (0,1,0). Only
      /// Origo is moved to the plane origin.
      /// </summary>
      public Point Xpoint
      {
          get { return this._Xpoint; }
          set { this._Xpoint = value; }
      }
      public Point Ypoint
      {
          get { return this._Ypoint; }
          set { this._Ypoint = value; }
      }
      #endregion
      
      #region Constructor
      /// <summary>
      /// InitializeComponent must run before SetUI, because SetUI binds and sizes the grids and
      /// scroll bar that it creates.
      /// </summary>
      public MainForm()
		{
            InitializeComponent();
            SetUI();
		}
      #endregion
      
      #region UserFunctions
      /// <summary>
      /// Loads both grids, sets up the vertical scroll bar and the work plane mode, then sizes the
      /// form. The grid refresh button runs it again. Each reader fills a new table passed by ref,
      /// and that table replaces the field. Binding and column setup run only when the view has
      /// rows, so an empty result leaves the grid showing its previous source.
      /// </summary>
      private void SetUI()
      {
          this.Text = Env.Localization.GetText("albl_Clipper");

          _aGridInfo.Clear();
          DataTable _aTableNewGrid = new DataTable();
          lEnvironment.Env();

          GridLevels.ReadGridLevels(_aGridInfo, ref _aTableNewGrid);
          _aGridInfo = _aTableNewGrid;
          DataView _aGridView = _aGridInfo.DefaultView;
          if (_aGridView.Count > 0)
          {
              // Levels are listed by the hidden Order column in descending order, and header
              // sorting is switched off so the user cannot reorder them.
              _aGridView.Sort = "Order DESC";
             
              dataGridView1.DataSource = _aGridView;
              dataGridView1.Columns["Levels"].SortMode = DataGridViewColumnSortMode.NotSortable;
              dataGridView1.Columns["Point"].Visible = false;
              dataGridView1.Columns["AxisX"].Visible = false;
              dataGridView1.Columns["AxisY"].Visible = false;
              dataGridView1.Columns["Order"].Visible = false;
              dataGridView1.Columns["Levels"].HeaderText = Env.Localization.GetText("albl_Levels");
          }

          _aMyInfo.Clear();
          DataTable _aTableNewMine = new DataTable();

          // _myFile comes back by ref and is kept for the later UpdateFile calls that save or
          // remove cases.
          MyPersonal.ReadMyPersonal(_CurrentModel, _aMyInfo, ref _aTableNewMine, ref _myFile);
          _aMyInfo = _aTableNewMine;
          DataView _aMyView = _aMyInfo.DefaultView;
          if (_aMyView.Count > 0)
          {
              _aMyView.Sort = "My ASC";
              dataGridView2.DataSource = _aMyView;
              dataGridView2.Columns["My"].SortMode = DataGridViewColumnSortMode.NotSortable;
              dataGridView2.Columns["Point"].Visible = false;
              dataGridView2.Columns["AxisX"].Visible = false;
              dataGridView2.Columns["AxisY"].Visible = false;
              dataGridView2.Columns["Depth"].Visible = false;
              dataGridView2.Columns["Width"].Visible = false;
              dataGridView2.Columns["My"].HeaderText = Env.Localization.GetText("albl_My");

          }

          // These replace the designer's maximum of 50 and value of 2. The change of value fires
          // Update_button_Click while the flag is still false, so it is swallowed.
          vScrollBar1.Maximum = _scrollMax;
          vScrollBar1.Value = _scrollValue;

          // Each Macro_ call is tried first. When it returns false, the same setting of main_frame
          // is changed directly by an akit script.
          if (!RunMacros.Macro_ToWorkPlane())
              Tekla.Structures.TeklaStructures.ExecuteScript("akit.ValueChange(\"main_frame\", \"type_plane\", \"4\");");

          FixDialog();
      }
      /// <summary>
      /// Makes a 2000 by 2000 box with no origin given, and lets SetBox report the level through
      /// _globalLevel. It shows that level in the text box, stores the new plane for scroll updates
      /// and moves both scroll bars to 4, so they match the box just made.
      /// </summary>
      private void SetBox_button_Click(object sender, EventArgs e)
      {
          double _depth = _boxDefault * _factor;
          double _width = _boxDefault * _factor;
          Point _origin = null;
          Point _point = new Point();
          ClipActions.SetBox(_CurrentModel, _origin, _width, _depth, ref _globalLevel);

          Origo = new Point(0, 0, 0);
          Xpoint = new Point(1, 0, 0);
          Ypoint = new Point(0, 1, 0);

          _level = false;
          String _freeLevel = "";
          // The level is in millimetres. With lEnvironment.Imp set it is converted to current
          // units; otherwise it is shown in metres rounded to three places, so 3250.4 shows as
          // 3.25.
          if (lEnvironment.Imp)
          {
              ConversionTool.UnitConverter uc1 = new ConversionTool.UnitConverter(true);
              uc1.TryConvertFromMmToCurrentUnits(_globalLevel, out _freeLevel);
          }
          else
              _freeLevel = (Math.Round((_globalLevel / 1000), 3)).ToString();
          freeLevel_textBox.Text = _freeLevel; ;

          // The plane left current by the clip action is kept for UpdateClips, and its local
          // origin, transformed to global coordinates, becomes Origo.
          WorkPlaneHandler _currentWPHandler = _CurrentModel.GetWorkPlaneHandler();
          _CurrentPlane = _currentWPHandler.GetCurrentTransformationPlane();
          Matrix _matrix = _CurrentPlane.TransformationMatrixToGlobal;
          Origo = new Point(_matrix.Transform(new Point(0, 0, 0)));

          if(!RunMacros.Macro_ToWorkPlane())
              Tekla.Structures.TeklaStructures.ExecuteScript("akit.ValueChange(\"main_frame\", \"type_plane\", \"4\");");
          
          UnselectDatagrid1();
          UnselectDatagrid2();

          // Each scroll assignment is preceded by clearing the flag, as the rule in
          // Update_button_Click requires. The final assignment re-arms the flag even if a bar was
          // already at 4 and no change fired.
          _updateVerticalAndHorizontal = false;
          hScrollBar1.Value = _boxDefault;
          _updateVerticalAndHorizontal = false;
          vScrollBar1.Value = _boxDefault;
          _updateVerticalAndHorizontal = true;
          _level = false;
      }
      /// <summary>
      /// Switches the plane filter setting (macro or script) before SetWithSurface, with the
      /// vertical scroll offset as the depth. Origin and axes are passed as null, so no saved
      /// position is given. Afterwards the work plane mode is set back as in the other actions.
      /// </summary>
      private void SetToSurface_button_Click(object sender, EventArgs e)
      {    
          if (!RunMacros.Macro_ToOutlinePlane())
              Tekla.Structures.TeklaStructures.ExecuteScript("akit.ValueChange(\"main_frame\", \"PlaneFilter\", \"2\");");

          double _offset = vScrollBar1.Value * _factor;
          Point _origin = null;
          Vector _vectorX = null; //dummy
          Vector _vectorY = null; //dummy
          ClipActions.SetWithSurface(_CurrentModel, _origin, _vectorX, _vectorY, _offset, ref _globalLevel);

          Origo = new Point(0, 0, 0);
          Xpoint = new Point(1, 0, 0);
          Ypoint = new Point(0, 1, 0);

          _level = true;
          String _freeLevel = "";
          if (lEnvironment.Imp)
          {
              ConversionTool.UnitConverter uc1 = new ConversionTool.UnitConverter(true);
              uc1.TryConvertFromMmToCurrentUnits(_globalLevel, out _freeLevel);
          }
          else
              _freeLevel = (Math.Round((_globalLevel / 1000), 3)).ToString();
          freeLevel_textBox.Text = _freeLevel; ;

          WorkPlaneHandler _currentWPHandler = _CurrentModel.GetWorkPlaneHandler();
          _CurrentPlane = _currentWPHandler.GetCurrentTransformationPlane();
          Matrix _matrix = _CurrentPlane.TransformationMatrixToGlobal;
          Origo = new Point(_matrix.Transform(new Point(0, 0, 0)));

          if (!RunMacros.Macro_ToWorkPlane())
              Tekla.Structures.TeklaStructures.ExecuteScript("akit.ValueChange(\"main_frame\", \"type_plane\", \"4\");");
          
          UnselectDatagrid1();
          UnselectDatagrid2();
      }
      /// <summary>
      /// A line clip reports no level, so the text box is cleared, yet _level is true, so the clip
      /// is saved as a planar case with side offset 0.
      /// </summary>
      private void SetWithLine_button_Click(object sender, EventArgs e)
      {
          double _offset = vScrollBar1.Value * _factor;
          ClipActions.SetWithLine(_CurrentModel, _offset);
    
          Origo = new Point(0, 0, 0);
          Xpoint = new Point(1, 0, 0);
          Ypoint = new Point(0, 1, 0);

          _level = true;
          freeLevel_textBox.Text = "";

          WorkPlaneHandler _currentWPHandler = _CurrentModel.GetWorkPlaneHandler();
          _CurrentPlane = _currentWPHandler.GetCurrentTransformationPlane();
          Matrix _matrix = _CurrentPlane.TransformationMatrixToGlobal;
          Origo = new Point(_matrix.Transform(new Point(0, 0, 0)));

          if (!RunMacros.Macro_ToWorkPlane())
              Tekla.Structures.TeklaStructures.ExecuteScript("akit.ValueChange(\"main_frame\", \"type_plane\", \"4\");");
          
          UnselectDatagrid1();
          UnselectDatagrid2();
      }
      private void Basic_clipplane_button_Click(object sender, EventArgs e)
      {
          // Starts the ClipPlane command of Tekla Structures. Nothing on the form is updated.
          Tekla.Structures.ModelInternal.Operation.dotStartAction("ClipPlane", "");
      }
      private void Remove_button_Click(object sender, EventArgs e)
      {
          Remove_button_Actions();
      }
      /// <summary>
      /// Shared by the remove button and form closing. It builds a coordinate system from the
      /// current plane's ToLocal matrix applied to the global origin and unit points, sets it as
      /// the current plane and commits. It then removes the clips and sets the view plane mode.
      /// Origo and _CurrentPlane are left unchanged, so a later scroll change still calls
      /// UpdateClips with them.
      /// </summary>
      private void Remove_button_Actions()
      {
          WorkPlaneHandler _currentWPHandler = _CurrentModel.GetWorkPlaneHandler();
          TransformationPlane _lastCoorSys = _currentWPHandler.GetCurrentTransformationPlane();
          Matrix mToLocal = _lastCoorSys.TransformationMatrixToLocal;
          Point _Origo = mToLocal.Transform(new Point(0, 0, 0));
          Point _Xpoint = mToLocal.Transform(new Point(1, 0, 0));
          Point _Ypoint = mToLocal.Transform(new Point(0, 1, 0));
          // The axes are differences of transformed points, so any translation in the matrix
          // cancels out and only its rotation remains.
          Vector _vectorX = new Vector(_Xpoint.X - _Origo.X, _Xpoint.Y - _Origo.Y, _Xpoint.Z - _Origo.Z);
          Vector _vectorY = new Vector(_Ypoint.X - _Origo.X, _Ypoint.Y - _Origo.Y, _Ypoint.Z - _Origo.Z);
          CoordinateSystem _currCoorSys = new CoordinateSystem();
          _currCoorSys = new CoordinateSystem(_Origo, _vectorX, _vectorY);
          TransformationPlane tmpTransformationPlaneRnd = new TransformationPlane(_currCoorSys);
          _currentWPHandler.SetCurrentTransformationPlane(tmpTransformationPlaneRnd);
          _CurrentModel.CommitChanges();

          freeLevel_textBox.Text = "";
          bool clearDisplayGraphics = true;
          ClipActions.RemoveClips(_CurrentModel, ref clearDisplayGraphics);

          if (!RunMacros.Macro_ToViewPlane())
              Tekla.Structures.TeklaStructures.ExecuteScript("akit.ValueChange(\"main_frame\", \"type_plane\", \"1\");");

          UnselectDatagrid1();
          UnselectDatagrid2();
      }
      private void Update_button_Click(object sender, EventArgs e)
      {
          // While this flag is false, the next scroll change is swallowed and the flag is set
          // again. Code that sets a scroll bar itself clears the flag first, so the clip it has
          // just applied is not redrawn, and sets it after its last assignment (one that keeps the
          // value fires no change). Each assignment needs its own reset, because each one uses up
          // the flag.
          if (!_updateVerticalAndHorizontal)
          {
              _updateVerticalAndHorizontal = true;
              return;
          }

          // Both bars are read whichever one moved. With the horizontal bar at 4 and the vertical
          // at 3, this passes a side offset of 2000 and an up offset of 1500, along with the
          // _level mode and the stored plane.
          double _leftSide = hScrollBar1.Value * _factor;
          double _upSide = vScrollBar1.Value * _factor;

          _origo = Origo;
          if (_origo != null)
              ClipActions.UpdateClips(_CurrentModel, Origo, Xpoint, Ypoint, _upSide, _leftSide, _level, _CurrentPlane);
      }
      private void GridMod_button_Click(object sender, EventArgs e)
      {
          SetUI();
      }
      private void saveCase_button_Click(object sender, EventArgs e)
      {
          // Opens the name box at the mouse position. Saving happens in saveName_EnterKey when
          // Enter is pressed inside it.
          contextMenuStrip.Show(MousePosition);
          toolStripTextBox1.Focus();
      }
      private void saveName_EnterKey(object sender, KeyEventArgs e)
      {
          // KeyValue 13 is Enter, and an empty name does nothing.
          if (e.KeyValue == 13 && toolStripTextBox1.Text != "")
          {
              double _leftSide = hScrollBar1.Value * _factor;
              double _upSide = vScrollBar1.Value * _factor;
              string name = toolStripTextBox1.Text;
              if (_level)
                  _leftSide = 0; //Hiding box
              // The same method serves saving here, with false, and the row menu's remove, with
              // true and zero offsets.
              if(MyPersonal.UpdateFile(_CurrentModel,_myFile,name, _upSide, _leftSide, _aMyInfo, ref _aMyInfo,false))
              {
                  // On success the returned table has replaced _aMyInfo. It is rebound, the name
                  // box is emptied and closed, and the form is resized to the new row count.
                  DataView _aMyView = _aMyInfo.DefaultView;
                  if (_aMyView.Count > 0)
                  {
                      _aMyView.Sort = "My ASC";
                      dataGridView2.DataSource = _aMyView;
                      dataGridView2.Columns["Point"].Visible = false;
                      dataGridView2.Columns["AxisX"].Visible = false;
                      dataGridView2.Columns["AxisY"].Visible = false;
                      dataGridView2.Columns["Depth"].Visible = false;
                      dataGridView2.Columns["Width"].Visible = false;

                  }
                  toolStripTextBox1.Text = "";
                  contextMenuStrip.Close();
                  FixDialog();
              }
          }
      }
      /// <summary>
      /// Names the view with the current date and time in the current culture's format. Once the
      /// view exists, the clips are reapplied with the same offsets, provided Origo is set.
      /// </summary>
      private void createView_button_Click(object sender, EventArgs e)
      {
          string _myDate = DateTime.Now.ToString();
          double _leftSide = hScrollBar1.Value * _factor;
          double _upSide = vScrollBar1.Value * _factor;
          if (_level)
              _leftSide = 0; //Hiding box
          if (ViewActions.CreateView(_CurrentModel, _myDate, _upSide, _leftSide))
          {
              _origo = Origo;
              if (_origo != null)
                  ClipActions.UpdateClips(_CurrentModel, Origo, Xpoint, Ypoint, _upSide, _leftSide, _level, _CurrentPlane);
          }
      }
      #endregion

      #region Events
      /// <summary>
      /// A mouse click on a level row applies it and enables keyboard navigation through CellEnter.
      /// Header clicks give row -1 and are ignored.
      /// </summary>
      private void dataGridView1_SelectionChanged(object sender, DataGridViewCellMouseEventArgs e)
      {
          int _row = e.RowIndex;
          if (_row > -1)
          {
              dataGridView1_SelectionChanged_Action(_row);
              _dataGV1_update = true;
          }
      }
      private void dataGridView1_SelectionChanged_arrow(object sender, DataGridViewCellEventArgs e)
      {
          // Until a row has been clicked, entering the grid (for example when it gets focus) only
          // clears the highlight on the first cell instead of applying a level.
          if (!_dataGV1_update)
          {
              dataGridView1.Rows[0].Cells[0].Selected = false;
              return;
          }
          int _row = e.RowIndex;
          // A row is applied only when its first cell is the selected one, which is what arrow-key
          // moves produce.
          if (_row > -1 && dataGridView1.Rows[_row].Cells[0].Selected)
          {
              dataGridView1_SelectionChanged_Action(_row);
          }
      }
      /// <summary>
      /// Cells 1 to 3 must hold a Point and two Vectors in that order; any other column order makes
      /// the casts throw. The row's Z is shown as the level, so a Z of 6000 shows as 6, and
      /// LevelClips places the clip there with the vertical scroll offset.
      /// </summary>
      private void dataGridView1_SelectionChanged_Action(int _row)
      {
          double _offset = vScrollBar1.Value * _factor;
          _origo = new Point();
          _origo = (Point)dataGridView1.Rows[_row].Cells[1].Value;

          String _freeLevel = "";
          if (lEnvironment.Imp)
          {
              ConversionTool.UnitConverter uc1 = new ConversionTool.UnitConverter(true);
              uc1.TryConvertFromMmToCurrentUnits(_origo.Z, out _freeLevel);
          }
          else
              _freeLevel = (Math.Round((_origo.Z / 1000), 3)).ToString();
          freeLevel_textBox.Text = _freeLevel;


          Vector _vectorX = (Vector)dataGridView1.Rows[_row].Cells[2].Value;
          Vector _vectorY = (Vector)dataGridView1.Rows[_row].Cells[3].Value;
          ClipActions.LevelClips(_CurrentModel, _origo, _offset, _vectorX, _vectorY);

          Origo = new Point(0, 0, 0);
          Xpoint = new Point(1, 0, 0);
          Ypoint = new Point(0, 1, 0);

          _level = true;

          WorkPlaneHandler _currentWPHandler = _CurrentModel.GetWorkPlaneHandler();
          _CurrentPlane = _currentWPHandler.GetCurrentTransformationPlane();
          Matrix _matrix = _CurrentPlane.TransformationMatrixToGlobal;
          Origo = new Point(_matrix.Transform(new Point(0, 0, 0)));

          if (!RunMacros.Macro_ToWorkPlane())
              Tekla.Structures.TeklaStructures.ExecuteScript("akit.ValueChange(\"main_frame\", \"type_plane\", \"4\");");

          // Only the case grid is cleared, so the chosen level row stays highlighted.
          UnselectDatagrid2();
      }
      /// <summary>
      /// Applies a level typed in the text box when Enter is pressed. The local _globalLevel hides
      /// the field, so the field itself is not changed here.
      /// </summary>
      private void freeLevel_textBox_enter(object sender, KeyEventArgs e)
      {
          double _free = 0;
          double _globalLevel = 0;
          if (e.KeyValue == 13 && freeLevel_textBox.Text != "")
          {
              if ( lEnvironment.Imp) {
                  ConversionTool.UnitConverter uc1 = new ConversionTool.UnitConverter(true);
                  try
                  {
                      // Text without foot or inch marks must first parse as a number; it is then
                      // converted and multiplied by 12. Text with marks is converted as it stands,
                      // and any exception during conversion clears the box.
                      if (!freeLevel_textBox.Text.Contains("'") && !freeLevel_textBox.Text.Contains("\""))
                      {
                          bool valid = ValidateUnit.CheckDouble(freeLevel_textBox.Text, ref _free);
                          if (!valid)
                          {
                              // An invalid entry clears the box, except for a lone minus sign,
                              // which is left in place.
                              if (freeLevel_textBox.Text != "-")
                                  freeLevel_textBox.Text = "";
                              return;
                          }
                          else //fix problem when free value is in imperial units and has no feet and ins
                              _globalLevel = (uc1.ConvertFromCurrentUnitsToMm(freeLevel_textBox.Text)) * 12;
                      }
                      else //imperial and feets and ins
                          _globalLevel = uc1.ConvertFromCurrentUnitsToMm(freeLevel_textBox.Text);
                  }
                  catch
                  {
                      freeLevel_textBox.Text = "";
                      return;
                  }
                  // _free is set only on the path without marks, so only there can a negative
                  // entry flip the sign.
                  if (_free < 0)
                      _globalLevel = -_globalLevel;
              }
              else
              {
                  bool valid = ValidateUnit.CheckDouble(freeLevel_textBox.Text, ref _free);
                  if (!valid)
                  {
                      if (freeLevel_textBox.Text != "-")
                          freeLevel_textBox.Text = "";
                      return;
                  }
                  // Metric input is in metres, so 2.5 becomes a level of 2500.
                  _globalLevel = _free * 1000;
              }

              double _offset = vScrollBar1.Value * _factor;

              bool clearDisplayGraphics = true;
              // Existing clips are removed first. Level clips are then placed at (0, 0, level)
              // with the global X and Y axes and the vertical scroll offset.
              ClipActions.RemoveClips(_CurrentModel, ref clearDisplayGraphics);
              _origo = new Point(0, 0, _globalLevel);
              Vector _vectorX = new Vector(1, 0, 0);
              Vector _vectorY = new Vector(0, 1, 0);
              ClipActions.LevelClips(_CurrentModel, _origo, _offset, _vectorX, _vectorY);

              Origo = new Point(0, 0, 0);
              Xpoint = new Point(1, 0, 0);
              Ypoint = new Point(0, 1, 0);
              _level = true;
              
              WorkPlaneHandler _currentWPHandler = _CurrentModel.GetWorkPlaneHandler();
              _CurrentPlane = _currentWPHandler.GetCurrentTransformationPlane();
              Matrix _matrix = _CurrentPlane.TransformationMatrixToGlobal;
              Origo = new Point(_matrix.Transform(new Point(0, 0, 0)));

              if (!RunMacros.Macro_ToWorkPlane())
                  Tekla.Structures.TeklaStructures.ExecuteScript("akit.ValueChange(\"main_frame\", \"type_plane\", \"4\");");
              
              UnselectDatagrid1();
              UnselectDatagrid2();

          }
      }
      /// <summary>
      /// Runs on mouse-up. A right click on a row opens the remove menu, and _rowActive keeps that
      /// row for contextMenuStrip1_RemoveClicked. A left click applies the saved case and enables
      /// arrow-key navigation. The button is compared by its enum name.
      /// </summary>
      private void dataGridView2_SelectionChanged(object sender, DataGridViewCellMouseEventArgs e)
      {
          _rowActive = e.RowIndex;
          string _hand = e.Button.ToString();
          if (_hand == "Right")
          {
              _rowActive = e.RowIndex;
              if (_rowActive > -1)
                  contextMenuStrip1.Show(MousePosition);
          }
          else
          {
              if (_rowActive > -1)
              {
                  _dataGV2_update = true;
                  dataGridView2_SelectionChanged_Action(_rowActive);
              }
          }
      }
      /// <summary>
      /// Keyboard moves apply a case only after a mouse click has set _dataGV2_update. Unlike in
      /// the level grid, nothing is deselected before that.
      /// </summary>
      private void dataGridView2_SelectionChanged_arrow(object sender, DataGridViewCellEventArgs e)
      {
          if (!_dataGV2_update)
              return;
          int _row = e.RowIndex;
          if (_row > -1 && dataGridView2.Rows[_row].Cells[0].Selected)
          {
              dataGridView2_SelectionChanged_Action(_row);
          }
      }
      /// <summary>
      /// Cells 1 to 5 must hold the Point, two Vectors, the up offset and the side offset as
      /// doubles, in that order. A side offset of exactly 0 restores a surface clip and moves only
      /// the vertical bar; any other value restores a box and moves both bars. Offsets become
      /// scroll steps by dividing by 500 and rounding half to even: 1500 gives 3 and 1750 gives 4.
      /// A step above the bar's Maximum throws on assignment.
      /// </summary>
      private void dataGridView2_SelectionChanged_Action(int _row)
      {
          double _offsetUp = (double)dataGridView2.Rows[_row].Cells[4].Value;
          double _offsetSides = (double)dataGridView2.Rows[_row].Cells[5].Value;
          _origo = new Point();
          _origo = (Point)dataGridView2.Rows[_row].Cells[1].Value;
          Vector vectorX = (Vector)dataGridView2.Rows[_row].Cells[2].Value;
          Vector vectorY = (Vector)dataGridView2.Rows[_row].Cells[3].Value;
          if (_offsetSides == 0)
          {
              ClipActions.SetWithSurface(_CurrentModel, _origo, vectorX, vectorY, _offsetUp, ref _globalLevel);
              _updateVerticalAndHorizontal = false;
              vScrollBar1.Value = int.Parse(Math.Round((_offsetUp / _factor), 0).ToString());
              _updateVerticalAndHorizontal = true;
              _level = true;
          }
          else
          {
              ClipActions.SetBox(_CurrentModel, _origo, _offsetUp, _offsetSides, ref _globalLevel);
              _updateVerticalAndHorizontal = false;
              hScrollBar1.Value = int.Parse(Math.Round((_offsetSides / _factor), 0).ToString());
              _updateVerticalAndHorizontal = false;
              vScrollBar1.Value = int.Parse(Math.Round((_offsetUp / _factor), 0).ToString());
              _updateVerticalAndHorizontal = true;
              _level = false;
          }


          String fL = "";
          if (lEnvironment.Imp)
          {
              ConversionTool.UnitConverter uc1 = new ConversionTool.UnitConverter(true);
              uc1.TryConvertFromMmToCurrentUnits(_globalLevel, out fL);
          }
          else
              fL = (Math.Round((_globalLevel / 1000), 3)).ToString();
          // The level shown is the one that SetWithSurface or SetBox wrote into _globalLevel.
          freeLevel_textBox.Text = fL; ;

          Origo = new Point(0, 0, 0);
          Xpoint = new Point(1, 0, 0);
          Ypoint = new Point(0, 1, 0);

          WorkPlaneHandler _currentWPHandler = _CurrentModel.GetWorkPlaneHandler();
          _CurrentPlane = _currentWPHandler.GetCurrentTransformationPlane();
          Matrix _matrix = _CurrentPlane.TransformationMatrixToGlobal;
          Origo = new Point(_matrix.Transform(new Point(0, 0, 0)));

          if (!RunMacros.Macro_ToWorkPlane())
              Tekla.Structures.TeklaStructures.ExecuteScript("akit.ValueChange(\"main_frame\", \"type_plane\", \"4\");");
          
          // Only the level grid is cleared, so the chosen case stays highlighted.
          UnselectDatagrid1();

      }
      /// <summary>
      /// Removes the case in the row last touched with the mouse, identified by the name in cell 0.
      /// After removal, the view is rebound even when it is empty, so the grid no longer shows the
      /// removed last case.
      /// </summary>
      private void contextMenuStrip1_RemoveClicked(object sender, EventArgs e)
      {
          if (_rowActive > -1)
          {
              double _Y = 0;
              double _X = 0;
              string _name = dataGridView2.Rows[_rowActive].Cells[0].Value.ToString();
              if (MyPersonal.UpdateFile(_CurrentModel, _myFile, _name, _X, _Y, _aMyInfo, ref _aMyInfo, true))
              {
                  DataView _aMyView = _aMyInfo.DefaultView;
                  if (_aMyView.Count > 0)
                  {
                      _aMyView.Sort = "My ASC";
                  }
                  dataGridView2.DataSource = _aMyView;
              }
              FixDialog();
          }
      }
      /// <summary>
      /// Runs on FormClosed. Remove_button_Actions must come before Disconnect, because it still
      /// calls into the model.
      /// </summary>
      private void MainForm_Closing(object sender, EventArgs e)
      {
          Remove_button_Actions();
          Tekla.Structures.TeklaStructures.Disconnect();
      }
      private void MainForm_SizeChanged(object sender, EventArgs e)
      {
      }
      #endregion

      #region UI
      private void UnselectDatagrid1()
      {
          dataGridView1.ClearSelection();
      }
      private void UnselectDatagrid2()
      {
          dataGridView2.ClearSelection();
      }
      /// <summary>
      /// Fits both grids to their rows, places the case panel directly under the level panel, and
      /// sets the form height to both heights plus 40, within the form's minimum and maximum size.
      /// Row heights use the first row times the row count, plus one extra row for levels. For
      /// example, 5 level rows of 24 with a 23 header give 24 * 6 + 23 = 167 and a panel of 282; 3
      /// cases give 95 and a panel of 115; the form becomes 437 high.
      /// </summary>
      private void FixDialog()
      {
          int _width = 40;
          int _shift = 20;
          int _level_heigth = 0;
          int _clips_heigth = 0;
          int _clips_height = dataGridView2.ColumnHeadersHeight;
          int _level_height = 100 + dataGridView1.ColumnHeadersHeight;

          if (dataGridView2.RowCount>0)
          {
              _clips_heigth = dataGridView2.Rows[0].Height * dataGridView2.RowCount + dataGridView2.ColumnHeadersHeight;
              _clips_height = _clips_heigth + _shift;
          }
          if (dataGridView1.RowCount > 0)
          {
              _level_heigth = dataGridView1.Rows[0].Height * (dataGridView1.RowCount+1) + dataGridView1.ColumnHeadersHeight;
              _level_height = 115 + _level_heigth;
          }

          this.Size = new Size(this.Width, _clips_height + _level_height + _width);
          panel2.Size = new Size(panel2.Width, _level_height);

          panel1.Size = new Size(panel1.Width, _clips_height);
          panel1.Location = new System.Drawing.Point(panel1.Location.X, _level_height);
          dataGridView2.Size = new Size(dataGridView2.Width, _clips_heigth);
          dataGridView1.Size = new Size(dataGridView1.Width, _level_heigth);
      }
      #endregion

      #region Designer
      private System.ComponentModel.IContainer components = null;
      private Button box_button;
      /// <summary>
      /// button2 is wired to Remove_button_Click.
      /// </summary>
      private Button button2;
      private DataGridView dataGridView1;
      /// <summary>
      /// Both scroll bars use Update_button_Click as their ValueChanged handler.
      /// </summary>
      private VScrollBar vScrollBar1;
      private HScrollBar hScrollBar1;
      private Button surface_button;
      private Button _updateGrids_button;
      private Button line_button;
      private ToolTip toolTip1;
      private ToolTip toolTip2;
      private ToolTip toolTip3;
      private ToolTip toolTip4;
      private ToolTip toolTip5;
      private ToolTip toolTip6;
      private ToolTip toolTip7;
      private ToolTip toolTip8;
      private ToolTip toolTip9;
      private ToolTip toolTip10;
      private ToolTip toolTip11;
      private TextBox freeLevel_textBox;
      private DataGridView dataGridView2;
      private Button saveCase_button;
      private ContextMenuStrip contextMenuStrip;
      private ToolStripTextBox toolStripTextBox1;
      private ContextMenuStrip contextMenuStrip1;
      private ToolStripMenuItem toolStripMenuItem1;
      private Button createView_button;
      private Button Basic_clipplane_button;
      private Panel panel1;
      private Panel panel2;

      /// <summary>
      /// Disposes the container that owns the tooltips and context menus, then the form itself.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
          if (disposing && (components != null))
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }

      /// <summary>
      /// Builds and wires the controls. Both scroll bars' ValueChanged events go to
      /// Update_button_Click. The level grid uses CellMouseClick and CellEnter, the case grid uses
      /// CellMouseUp and CellEnter, and both text boxes react to KeyDown. The form is top-most,
      /// placed manually and held between 148 and 150 wide, and SetUI later replaces its title with
      /// localized text.
      /// </summary>
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
          this.box_button = new Button();
          this.button2 = new Button();
          this.dataGridView1 = new DataGridView();
          this.vScrollBar1 = new VScrollBar();
          this.hScrollBar1 = new HScrollBar();
          this.surface_button = new Button();
          this._updateGrids_button = new Button();
          this.line_button = new Button();
          this.toolTip1 = new ToolTip(this.components);
          this.toolTip2 = new ToolTip(this.components);
          this.toolTip3 = new ToolTip(this.components);
          this.toolTip4 = new ToolTip(this.components);
          this.Basic_clipplane_button = new Button();
          this.toolTip5 = new ToolTip(this.components);
          this.toolTip6 = new ToolTip(this.components);
          this.toolTip7 = new ToolTip(this.components);
          this.saveCase_button = new Button();
          this.contextMenuStrip = new ContextMenuStrip(this.components);
          this.toolStripTextBox1 = new ToolStripTextBox();
          this.toolTip8 = new ToolTip(this.components);
          this.createView_button = new Button();
          this.toolTip9 = new ToolTip(this.components);
          this.freeLevel_textBox = new TextBox();
          this.toolTip10 = new ToolTip(this.components);
          this.toolTip11 = new ToolTip(this.components);
          this.dataGridView2 = new DataGridView();
          this.contextMenuStrip1 = new ContextMenuStrip(this.components);
          this.toolStripMenuItem1 = new ToolStripMenuItem();
          this.panel1 = new Panel();
          this.panel2 = new Panel();
          ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
          this.contextMenuStrip.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
          this.contextMenuStrip1.SuspendLayout();
          this.panel1.SuspendLayout();
          this.panel2.SuspendLayout();
          this.SuspendLayout();
          // 
          // box_button
          // 
          this.box_button.Image = ((Image)(resources.GetObject("box_button.Image")));
          this.box_button.Location = new System.Drawing.Point(-1, 3);
          this.box_button.Name = "box_button";
          this.box_button.Size = new Size(30, 23);
          this.box_button.TabIndex = 0;
          this.box_button.UseVisualStyleBackColor = true;
          this.box_button.Click += new EventHandler(this.SetBox_button_Click);
          // 
          // button2
          // 
          this.button2.Image = ((Image)(resources.GetObject("button2.Image")));
          this.button2.Location = new System.Drawing.Point(95, 92);
          this.button2.Name = "button2";
          this.button2.Size = new Size(29, 23);
          this.button2.TabIndex = 2;
          this.button2.UseVisualStyleBackColor = true;
          this.button2.Click += new EventHandler(this.Remove_button_Click);
          // 
          // dataGridView1
          // 
          this.dataGridView1.AllowUserToAddRows = false;
          this.dataGridView1.AllowUserToDeleteRows = false;
          this.dataGridView1.AllowUserToResizeRows = false;
          this.dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
          this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
          this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
          this.dataGridView1.BackgroundColor = SystemColors.Control;
          this.dataGridView1.BorderStyle = BorderStyle.None;
          this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
          this.dataGridView1.Location = new System.Drawing.Point(3, 121);
          this.dataGridView1.MultiSelect = false;
          this.dataGridView1.Name = "dataGridView1";
          this.dataGridView1.ReadOnly = true;
          this.dataGridView1.RowHeadersVisible = false;
          this.dataGridView1.RowTemplate.Height = 24;
          this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
          this.dataGridView1.Size = new Size(123, 115);
          this.dataGridView1.TabIndex = 7;
          this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_SelectionChanged_arrow);
          this.dataGridView1.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_SelectionChanged);
          // 
          // vScrollBar1
          // 
          this.vScrollBar1.Location = new System.Drawing.Point(2, 34);
          this.vScrollBar1.Maximum = 50;
          this.vScrollBar1.Name = "vScrollBar1";
          this.vScrollBar1.Size = new Size(21, 79);
          this.vScrollBar1.TabIndex = 8;
          this.vScrollBar1.Value = 2;
          this.vScrollBar1.ValueChanged += new EventHandler(this.Update_button_Click);
          // 
          // hScrollBar1
          // 
          this.hScrollBar1.Location = new System.Drawing.Point(26, 32);
          this.hScrollBar1.Maximum = 50;
          this.hScrollBar1.Name = "hScrollBar1";
          this.hScrollBar1.Size = new Size(101, 21);
          this.hScrollBar1.TabIndex = 9;
          this.hScrollBar1.Value = 2;
          this.hScrollBar1.ValueChanged += new EventHandler(this.Update_button_Click);
          // 
          // surface_button
          // 
          this.surface_button.Image = ((Image)(resources.GetObject("surface_button.Image")));
          this.surface_button.Location = new System.Drawing.Point(31, 3);
          this.surface_button.Name = "surface_button";
          this.surface_button.Size = new Size(31, 23);
          this.surface_button.TabIndex = 10;
          this.surface_button.UseVisualStyleBackColor = true;
          this.surface_button.Click += new EventHandler(this.SetToSurface_button_Click);
          // 
          // _updateGrids_button
          // 
          this._updateGrids_button.Image = ((Image)(resources.GetObject("_updateGrids_button.Image")));
          this._updateGrids_button.Location = new System.Drawing.Point(96, 63);
          this._updateGrids_button.Name = "_updateGrids_button";
          this._updateGrids_button.Size = new Size(28, 23);
          this._updateGrids_button.TabIndex = 11;
          this._updateGrids_button.UseVisualStyleBackColor = true;
          this._updateGrids_button.Click += new EventHandler(this.GridMod_button_Click);
          // 
          // line_button
          // 
          this.line_button.Image = ((Image)(resources.GetObject("line_button.Image")));
          this.line_button.Location = new System.Drawing.Point(62, 3);
          this.line_button.Name = "line_button";
          this.line_button.Size = new Size(29, 23);
          this.line_button.TabIndex = 12;
          this.line_button.UseVisualStyleBackColor = true;
          this.line_button.Click += new EventHandler(this.SetWithLine_button_Click);
          // 
          // Basic_clipplane_button
          // 
          this.Basic_clipplane_button.Image = ((Image)(resources.GetObject("Basic_clipplane_button.Image")));
          this.Basic_clipplane_button.Location = new System.Drawing.Point(94, 3);
          this.Basic_clipplane_button.Name = "Basic_clipplane_button";
          this.Basic_clipplane_button.Size = new Size(29, 23);
          this.Basic_clipplane_button.TabIndex = 17;
          this.Basic_clipplane_button.UseVisualStyleBackColor = true;
          this.Basic_clipplane_button.Click += new EventHandler(this.Basic_clipplane_button_Click);
          // 
          // saveCase_button
          // 
          this.saveCase_button.ContextMenuStrip = this.contextMenuStrip;
          this.saveCase_button.Image = ((Image)(resources.GetObject("saveCase_button.Image")));
          this.saveCase_button.Location = new System.Drawing.Point(26, 63);
          this.saveCase_button.Name = "saveCase_button";
          this.saveCase_button.Size = new Size(30, 22);
          this.saveCase_button.TabIndex = 15;
          this.saveCase_button.UseVisualStyleBackColor = true;
          this.saveCase_button.Click += new EventHandler(this.saveCase_button_Click);
          // 
          // contextMenuStrip
          // 
          this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
          this.toolStripTextBox1});
          this.contextMenuStrip.Name = "contextMenuStrip";
          this.contextMenuStrip.Size = new Size(161, 29);
          // 
          // toolStripTextBox1
          // 
          this.toolStripTextBox1.Name = "toolStripTextBox1";
          this.toolStripTextBox1.Size = new Size(100, 23);
          this.toolStripTextBox1.KeyDown += new KeyEventHandler(this.saveName_EnterKey);
          // 
          // createView_button
          // 
          this.createView_button.ContextMenuStrip = this.contextMenuStrip;
          this.createView_button.Image = ((Image)(resources.GetObject("createView_button.Image")));
          this.createView_button.Location = new System.Drawing.Point(60, 63);
          this.createView_button.Name = "createView_button";
          this.createView_button.Size = new Size(31, 22);
          this.createView_button.TabIndex = 16;
          this.createView_button.UseVisualStyleBackColor = true;
          this.createView_button.Click += new EventHandler(this.createView_button_Click);
          // 
          // freeLevel_textBox
          // 
          this.freeLevel_textBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
          this.freeLevel_textBox.Location = new System.Drawing.Point(26, 93);
          this.freeLevel_textBox.Name = "freeLevel_textBox";
          this.freeLevel_textBox.Size = new Size(67, 20);
          this.freeLevel_textBox.TabIndex = 13;
          this.freeLevel_textBox.KeyDown += new KeyEventHandler(this.freeLevel_textBox_enter);
          // 
          // dataGridView2
          // 
          this.dataGridView2.AllowUserToAddRows = false;
          this.dataGridView2.AllowUserToDeleteRows = false;
          this.dataGridView2.AllowUserToResizeColumns = false;
          this.dataGridView2.AllowUserToResizeRows = false;
          this.dataGridView2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
          this.dataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
          this.dataGridView2.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
          this.dataGridView2.BackgroundColor = SystemColors.Control;
          this.dataGridView2.BorderStyle = BorderStyle.None;
          this.dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
          this.dataGridView2.Location = new System.Drawing.Point(4, 3);
          this.dataGridView2.MultiSelect = false;
          this.dataGridView2.Name = "dataGridView2";
          this.dataGridView2.ReadOnly = true;
          this.dataGridView2.RowHeadersVisible = false;
          this.dataGridView2.RowTemplate.Height = 24;
          this.dataGridView2.SelectionMode = DataGridViewSelectionMode.CellSelect;
          this.dataGridView2.Size = new Size(122, 100);
          this.dataGridView2.TabIndex = 14;
          this.dataGridView2.CellEnter += new DataGridViewCellEventHandler(this.dataGridView2_SelectionChanged_arrow);
          this.dataGridView2.CellMouseUp += new DataGridViewCellMouseEventHandler(this.dataGridView2_SelectionChanged);
          // 
          // contextMenuStrip1
          // 
          this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
          this.toolStripMenuItem1});
          this.contextMenuStrip1.Name = "contextMenuStrip1";
          this.contextMenuStrip1.Size = new Size(68, 26);
          // 
          // toolStripMenuItem1
          // 
          this.toolStripMenuItem1.Image = ((Image)(resources.GetObject("toolStripMenuItem1.Image")));
          this.toolStripMenuItem1.Name = "toolStripMenuItem1";
          this.toolStripMenuItem1.Size = new Size(67, 22);
          this.toolStripMenuItem1.Click += new EventHandler(this.contextMenuStrip1_RemoveClicked);
          // 
          // panel1
          // 
          this.panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
          this.panel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
          this.panel1.Controls.Add(this.dataGridView2);
          this.panel1.Location = new System.Drawing.Point(4, 246);
          this.panel1.Name = "panel1";
          this.panel1.Size = new Size(130, 106);
          this.panel1.TabIndex = 18;
          // 
          // panel2
          // 
          this.panel2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
          this.panel2.Controls.Add(this.dataGridView1);
          this.panel2.Controls.Add(this.createView_button);
          this.panel2.Controls.Add(this.saveCase_button);
          this.panel2.Controls.Add(this.freeLevel_textBox);
          this.panel2.Controls.Add(this.Basic_clipplane_button);
          this.panel2.Controls.Add(this._updateGrids_button);
          this.panel2.Controls.Add(this.box_button);
          this.panel2.Controls.Add(this.vScrollBar1);
          this.panel2.Controls.Add(this.surface_button);
          this.panel2.Controls.Add(this.hScrollBar1);
          this.panel2.Controls.Add(this.line_button);
          this.panel2.Controls.Add(this.button2);
          this.panel2.Location = new System.Drawing.Point(5, 1);
          this.panel2.Name = "panel2";
          this.panel2.Size = new Size(130, 239);
          this.panel2.TabIndex = 19;
          // 
          // MainForm
          // 
          this.AutoScaleDimensions = new SizeF(96F, 96F);
          this.AutoScaleMode = AutoScaleMode.Dpi;
          this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
          this.ClientSize = new Size(134, 354);
          this.Controls.Add(this.panel2);
          this.Controls.Add(this.panel1);
          this.DoubleBuffered = true;
          this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
          this.Location = new System.Drawing.Point(0, 100);
          this.MaximizeBox = false;
          this.MaximumSize = new Size(150, 1898);
          this.MinimizeBox = false;
          this.MinimumSize = new Size(148, 392);
          this.Name = "MainForm";
          this.ShowIcon = false;
          this.ShowInTaskbar = false;
          this.SizeGripStyle = SizeGripStyle.Show;
          this.StartPosition = FormStartPosition.Manual;
          this.Tag = "";
          this.Text = "albl_Clipper";
          this.TopMost = true;
          this.FormClosed += new FormClosedEventHandler(this.MainForm_Closing);
          ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
          this.contextMenuStrip.ResumeLayout(false);
          this.contextMenuStrip.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
          this.contextMenuStrip1.ResumeLayout(false);
          this.panel1.ResumeLayout(false);
          this.panel2.ResumeLayout(false);
          this.panel2.PerformLayout();
          this.ResumeLayout(false);
      }
      #endregion
    }
}
