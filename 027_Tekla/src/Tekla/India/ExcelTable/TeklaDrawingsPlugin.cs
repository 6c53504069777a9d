/*
 * The user picks two points in a drawing view, and the plugin draws an Excel table in that view.
 * DefineInput asks for the two points and the view they were picked in. Run then applies the
 * dialog values through GetValuesFromDialog and finds the workbook in the standard property
 * directories. It reads the workbook into a CellList, scales it and places its top-left corner at
 * the top-left of the picked rectangle. When the alignment value is 1, the table's right edge
 * meets the rectangle's right edge instead. Last, it draws each cell's rectangle and text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Tekla.Structures.Geometry3d;

using Tekla.Structures.Drawing;
using Tekla.Structures.Drawing.UI;
using Tekla.Structures.Drawing.Tools;
using Tekla.Structures.Plugins;
using Tekla.Structures.Dialog.UIControls;

namespace Tekla.India.ExcelTable
{
  /// <summary>
  /// The main entry point of the plugin.
  /// </summary>
  [Plugin("Excel Table")]
  [PluginUserInterface("Tekla.India.ExcelTable.ExcelTableForm")]
  public class TeklaDrawingsPlugin : DrawingPluginBase
  {
    /// <summary>
    /// These fields hold the dialog values once defaults are applied. GetValuesFromDialog fills
    /// them, and Run calls it before reading them.
    /// </summary>
    private PluginData data;
    private string fileName;
    private double scaleFactor;
    private int horizontalAlignment;
    private string textAttributesFile;
    private string rectAttributesFile;

    /// <summary>
    /// Gets or sets the plugin data.
    /// </summary>
    private PluginData Data
    {
      get { return data; }
      set
      {
        data = value;
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TeklaDrawingsPlugin"/> class.
    /// </summary>
    /// <param name="data">Plugin data instance.</param>
    public TeklaDrawingsPlugin(PluginData data)
    {
      Data = data;
    }

    /// <summary>
    /// Defines the input of the plugin.
    /// </summary>
    /// <returns>List containing input definitions.</returns>
    public override List<InputDefinition> DefineInput()
    {
      List<InputDefinition> inputList = new List<InputDefinition>();
      DrawingHandler drawingHandler = new DrawingHandler();

      // With no drawing connection the input list stays empty, so Run returns false.
      if (drawingHandler.GetConnectionStatus())
      {
        Picker picker = drawingHandler.GetPicker();
        ViewBase viewBase = null;
        PointList pointList = new PointList();
        StringList inputDescription = new StringList();
        inputDescription.Add("Pick first point");
        inputDescription.Add("Pick second point");
        picker.PickPoints(2, inputDescription, out pointList, out viewBase);
        inputList.Add(InputDefinitionFactory.CreateInputDefinition(viewBase, pointList[0]));
        inputList.Add(InputDefinitionFactory.CreateInputDefinition(viewBase, pointList[1]));
      }

      return inputList;
    }

    /// <summary>
    /// Runs the plugin on specified input.
    /// </summary>
    /// <param name="inputs">Specified input.</param>
    /// <returns>Return's whether operation was successful.</returns>
    public override bool Run(List<InputDefinition> inputs)
    {
      try
      {
        if (inputs.Count < 1)
        {
          return false;
        }

        this.GetValuesFromDialog();
        if (string.IsNullOrEmpty(this.fileName))
        {
          return false;
        }

        // The dialog's file name is searched for in the standard property directories, and the
        // full path found replaces it.
        System.IO.FileInfo file = Tekla.Structures.Dialog.UIControls.EnvironmentFiles.GetAttributeFile(
                                  Tekla.Structures.Dialog.UIControls.EnvironmentFiles.GetStandardPropertyFileDirectories(),
                                  this.fileName);
        if (file == null)
        {
          return false;
        }

        fileName = file.FullName;
        if (!System.IO.File.Exists(this.fileName))
        {
          return false;
        }

        ViewBase viewBase = InputDefinitionFactory.GetView(inputs[0]);
        List<Point> ptList = new List<Point>();
        ptList.Add(InputDefinitionFactory.GetPoint(inputs[0]));
        ptList.Add(InputDefinitionFactory.GetPoint(inputs[1]));

        // Pick order does not matter here. Picks (100,50) and (20,80) give a start of (20,80), an
        // end of (100,50) and a picked width of 80.
        double minX = ptList.Min(p => p.X);
        double minY = ptList.Min(p => p.Y);
        double maxX = ptList.Max(p => p.X);
        double maxY = ptList.Max(p => p.Y);

        Point startPoint = new Point(minX, maxY);
        Point endPoint = new Point(maxX, minY);

        double pickedWidth = Math.Abs(endPoint.X - startPoint.X);

        CellList cellList = ExcelTools.ProcessWorkbook(this.fileName);
        // The scale must be set before TotalWidth is read, because TotalWidth multiplies the
        // summed column widths by it.
        cellList.ScaleFactor = scaleFactor;

        double tableWidth = cellList.TotalWidth;

        if (this.horizontalAlignment == 1)                     // Aligned to left
        {
          // Picked width 80 and table width 50 move the start 30 to the right. A table wider than
          // the picked width moves left of the first picked x.
          startPoint.X += pickedWidth - tableWidth;
        }

        // CalculateSize multiplies each cell's width and height in place, so it must run only
        // once. CalculateXY scales offsets from the unscaled width and height lists. DrawCells
        // then builds the corners from X, Y and the scaled sizes.
        cellList.CalculateSize();
        cellList.CalculateXY(startPoint.X, startPoint.Y);
        cellList.DrawCells(viewBase, this.textAttributesFile, this.rectAttributesFile);
      }
      catch (Exception e)
      {
        // An exception is shown in a message box, and Run still returns true.
        MessageBox.Show(e.ToString());
      }

      return true;
    }

    /// <summary>
    /// Gets the values from dialog.
    /// </summary>
    private void GetValuesFromDialog()
    {
      this.fileName = data.ExcelFileName;
      // An unset scale, or one within 0.0001 of zero, falls back to 0.25.
      if (base.IsDefaultValue(data.ScaleFactor) || Math.Abs(data.ScaleFactor) < 0.0001)
      {
        this.scaleFactor = 0.25;
      }
      else
      {
        this.scaleFactor = data.ScaleFactor;
      }

      // An unset alignment is 0, which keeps the table's left edge at the picked left edge.
      if (base.IsDefaultValue(data.HorizontalAlignment))
      {
        this.horizontalAlignment = 0;
      }
      else
      {
        this.horizontalAlignment = data.HorizontalAlignment;
      }

      // An unset attribute file name falls back to "standard".
      if (base.IsDefaultValue(data.TextAttributeFile))
      {
        this.textAttributesFile = "standard";
      }
      else
      {
        this.textAttributesFile = data.TextAttributeFile;
      }

      if (base.IsDefaultValue(data.RectAttributeFile))
      {
        this.rectAttributesFile = "standard";
      }
      else
      {
        this.rectAttributesFile = data.RectAttributeFile;
      }
  }
}
}
