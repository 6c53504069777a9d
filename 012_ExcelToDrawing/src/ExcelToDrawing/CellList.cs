/*
 * Holds the cells of one table with the table's row heights and column widths, scales cell sizes,
 * places each cell from the cumulative sizes before it, and draws every cell into a view. The
 * expected order is: fill the cells and both size lists, call CalculateSize and CalculateXY, then
 * DrawCells. Positions come from RowHeightList and ColumnWidthList, while CalculateSize scales
 * each cell's own Width and Height.
 */
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;

namespace ExcelToDrawing
{
    public class CellList : List<Cell>
    {
        public CellList()
        {
            RowHeightList = new List<double>();
            ColumnWidthList = new List<double>();
            ScaleFactor = 1;
            ViewScale = 1;
        }

        public List<double> RowHeightList { get; set; }
        public List<double> ColumnWidthList { get; set; }
        public double ScaleFactor { get; set; }
        public double ViewScale { get; set; }

        /// <summary>
        /// Example: widths 20 and 30, ScaleFactor 2, ViewScale 0.5 gives 50.
        /// </summary>
        public double TotalWidth
        {
            get { return ColumnWidthList.Sum() * ScaleFactor * ViewScale; }
        }

        public double TotalHeight
        {
            get { return RowHeightList.Sum() * ScaleFactor * ViewScale; }
        }

        public void Add(string value)
        {            
            Add(new Cell(value));
        }
                                                                                                                                                                                                                                                                                                                                                                                
        /// <summary>
        /// Multiplies in place, so calling it twice scales the sizes twice.
        /// </summary>
        public void CalculateSize()
        {
            for (var i = 0; i < Count; i++)
            {
                this[i].Width = (this[i].Width) * (ScaleFactor * ViewScale);
                this[i].Height = (this[i].Height) * (ScaleFactor * ViewScale);
            }
        }

        /// <summary>
        /// Columns move right with growing X, and rows move down with falling Y. With unit scales
        /// and column widths 20, 30, column 2 starts at x + 50.
        /// </summary>
        public void CalculateXY(double x, double y)
        {
            for (var i = 0; i < Count; i++)
            {
                this[i].X = x + GetWidthPosition(this[i].ColumnIndex);
                this[i].Y = y - GetHeightPosition(this[i].RowIndex);
            }
        }
        
        public void DrawCells(ViewBase viewBase, double viewScale, ExcelToDrawingPlugin.ExcelToDrawingPluginData data)
        {
            for (int i = 0, count = Count; i < count; i++)
            {
                var cell = this[i];
                cell.CaluculateReferencePoints();
                var showCell = cell.ShowCell;
                if (showCell)
                {
                    cell.DrawCell(viewBase, cell.CellColor);
                }

                var showCellBorders = cell.ShowCellBorders;
                // Cells with borders must have a non-null array here, because Length is read
                // before DrawBorderLine.
                if (showCellBorders && cell.CellBordersLocationList.Length > 0)
                {
                    cell.DrawBorderLine(viewBase, cell.BorderColor, cell.BorderLineType, cell.CellBordersLocationList);
                }

                if (!string.IsNullOrEmpty(cell.Value))
                {
                    // The text scale is 0.9 of ScaleFactor, without ViewScale, while the cell
                    // sizes use both.
                    cell.DrawText(viewBase, cell, ScaleFactor*0.9, data);
                }

            }
        }

        /// <summary>
        /// Take stops at the list's end, so an index past the last row sums every height. Index 0
        /// returns 0, the same as an empty sum.
        /// </summary>
        private double GetHeightPosition(int rowIndex)
        {
            if (rowIndex == 0)
            {
                return 0;
            }
            var position = RowHeightList.Take(rowIndex).Sum() * ScaleFactor * ViewScale;
            return position;
        }

        private double GetWidthPosition(int colIndex)
        {
            if (colIndex == 0)
            {
                return 0;
            }
            var position = ColumnWidthList.Take(colIndex).Sum() * ScaleFactor * ViewScale;
            return position;
        }
    }
}
