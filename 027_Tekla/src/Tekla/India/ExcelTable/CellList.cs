using System.Collections.Generic;
using System.Linq;

using Tekla.Structures.Drawing;

namespace Tekla.India.ExcelTable
{
  /// <summary>
  /// List of excel cells.
  /// </summary>
  public class CellList : List<Cell>
  {
    /// <summary>
    /// Instantiates a new instance of the <see cref="CellList"/> class.
    /// </summary>
    public CellList()
    {
      // RowHeightList and ColumnWidthList hold unscaled sizes indexed by RowIndex and ColumnIndex;
      // ScaleFactor is applied when they are read. RowHasCellValue needs an entry for every
      // RowIndex used, or DrawCells throws.
      this.RowHeightList = new List<double>();
      this.ColumnWidthList = new List<double>();
      this.RowHasCellValue = new List<bool>();
      this.ScaleFactor = 1.0d;
    }

    #region Properties
    /// <summary>
    /// Gets or sets the height of the row.
    /// </summary>
    public List<double> RowHeightList { get; set; }

    /// <summary>
    /// Gets or sets the width of the column.
    /// </summary>
    public List<double> ColumnWidthList { get; set; }

    /// <summary>
    /// Gets or sets the value1 indicating whether row has value.
    /// </summary>
    public List<bool> RowHasCellValue { get; set; }

    /// <summary>
    /// Gets the total width of the table.
    /// </summary>
    public double TotalWidth
    {
      // Example: column widths 10, 20 and 30 at ScaleFactor 0.25 give 15.
      get { return this.ColumnWidthList.Sum() * this.ScaleFactor; }
    }

    /// <summary>
    /// Gets the total height of the table.
    /// </summary>
    public double TotalHeight
    {
      get { return this.RowHeightList.Sum() * this.ScaleFactor; }
    }

    /// <summary>
    /// Gets or sets the scaling that needs to be done on the table.
    /// </summary>
    public double ScaleFactor { get; set; }
    #endregion Properties

    /// <summary>
    /// Get height position of cell.
    /// </summary>
    /// <param name="rowIndex">Row index.</param>
    /// <returns>Height position.</returns>
    private double GetHeightPosition(int rowIndex)
    {
      if (rowIndex == 0)
      {
        return 0;
      }

      // Sums the rows above this one. Example: heights 4, 6 and 8 at ScaleFactor 0.5 give 5 for
      // row 2.
      return this.RowHeightList.Take(rowIndex).Sum() * this.ScaleFactor;
    }

    /// <summary>
    /// Get width position of cell.
    /// </summary>
    /// <param name="colIndex">Column index.</param>
    /// <returns>Width position.</returns>
    private double GetWidthPosition(int colIndex)
    {
      if (colIndex == 0)
      {
        return 0;
      }

      return this.ColumnWidthList.Take(colIndex).Sum() * this.ScaleFactor;
    }

    /// <summary>
    /// Adds a new instance of Excel cell using the string value passed.
    /// </summary>
    /// <param name="value">Value of the string.</param>
    public void Add(string value)
    {
      this.Add(new Cell(value));
    }

    /// <summary>
    /// Calculates the size of the cell based on scale factor.
    /// </summary>
    public void CalculateSize()
    {
      // Scales Width and Height in place, so a second call scales them again. Set ScaleFactor
      // first.
      for (int i = 0; i < this.Count; i++)
      {
        this[i].Width *= this.ScaleFactor;
        this[i].Height *= this.ScaleFactor;
      }
    }

    /// <summary>
    /// Calculates the x and y coordinates for all cells in cell list.
    /// </summary>
    /// <param name="x">Top left x coordinate of table for which location is to be identified.</param>
    /// <param name="y">Top left y coordinate of table for which location is to be identified.</param>
    public void CalculateXY(double x, double y)
    {
      for (int i = 0; i < this.Count; i++)
      {
        // X grows to the right and Y falls downward from the top-left corner x, y. Positions come
        // from the row and column lists, not from each cell's Width and Height.
        this[i].X = x + this.GetWidthPosition(this[i].ColumnIndex);
        this[i].Y = y - this.GetHeightPosition(this[i].RowIndex);
      }
    }

    /// <summary>
    /// Draws an entire table using Tekla Structures' Rectanlge and Text objects.
    /// </summary>
    /// <param name="viewBase">View in which to create Table.</param>
    /// <param name="textAtt">The attributes for the text from the property file.</param>
    /// <param name="rectAtt">The attributes file for the rectangle which needs to be drawn.</param>
    public void DrawCells(ViewBase viewBase, string textAtt, string rectAtt)
    {
      int count = this.Count;
      for (int i = 0; i < count; i++)
      {
        Cell cell = this[i];
        // Rows without a value get no frame or text, yet their height still counts in the
        // positions of the rows below. Cells with an empty value get a frame only.
        if (this.RowHasCellValue[cell.RowIndex])
        {
          cell.CaluculateReferencePoints();
          cell.DrawCell(viewBase, rectAtt);
          if (!string.IsNullOrEmpty(cell.Value))
          {
            cell.DrawText(viewBase, textAtt);
          }
        }
      }
    }
  }
}
