/*
 * Reads the first worksheet of an Excel workbook through COM interop and turns every used cell
 * into a Cell for a drawing table, with its text, font, alignment, colours, borders and size in
 * millimetres. ProcessWorkbook opens Excel read-only, takes the used range and passes it to
 * CreateCellListSequantly, which builds each Cell from the Get* and Is* helpers. Each option in
 * ExcelToDrawingPluginData is an int compared with one of the enums below, and most options choose
 * between the cell's own Excel formatting and a value set in the plugin data. Most helpers catch
 * their own errors, log them to ExcelToDrawingUtility.MessageList and return a default, so one bad
 * cell does not stop the read. Merged areas become one Cell with summed width and height, and the
 * positions they cover are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Office.Interop.Excel;
using Tekla.Structures.Drawing;
using static ExcelToDrawing.ExcelToDrawingPlugin;

namespace ExcelToDrawing
{
	public static class ExcelToDrawingTools
	{
		/// <summary>
		/// Every option enum here is compared as (int) against an int field of the plugin data, so
		/// member order is the stored value: FromExcel is 0 and SelectedFont is 1, and reordering
		/// members changes what saved settings mean.
		/// </summary>
		public enum FontNameOptionEnum
		{
			FromExcel,SelectedFont
		}

		public enum FontSizeOptionEnum
		{
			FromExcel, SelectedFontSize
		}

		public enum FontBoldOptionEnum
		{
			FromExcel, Yes, No
		}

		public enum FontItalicOptionEnum
		{
			FromExcel, Yes, No
		}

		/// <summary>
		/// The ShowCellBorder setting is tested against the literal 0 further down, which is
		/// FromExcel here.
		/// </summary>
		public enum ShowCellBordersOptionEnum
		{
			FromExcel, No
		}

		public enum ShowCellOptionEnum
		{
			Yes, No
		}

		public enum CellBorderTypeEnum
		{
			FromExcel, CellVerticalAlignLeft, CellVerticalAlignCenter, CellVerticalAlignRight
		}

		public enum CellVerticalAlignEnum

		{
			FromExcel, CellVerticalAlignTop, CellVerticalAlignCenter, CellVerticalAlignDown
		}

		public enum CellHorizontalAlignEnum

		{
			FromExcel, CellVerticalAlignLeft, CellVerticalAlignCenter, CellVerticalAlignRight
		}

		/// <summary>
		/// Static and initialized once, when the class's static members are first touched.
		/// </summary>
		public static Tekla.Structures.Model.Model UserModel { get; set; } = new Tekla.Structures.Model.Model();

		/// <summary>
		/// Points to millimetres: one point is 1/72 inch, so 25.4 / 72 = 0.35278 mm. An 11 pt font
		/// becomes 11 * 0.35278 = 3.88 mm.
		/// </summary>
		public const double PtToMm = 0.3527777777777;

		/// <summary>
		/// Added in points to every Excel column width before conversion, so a 48 pt column becomes
		/// (48 + 13) * 0.35278 = 21.52 mm. Row heights do not get it.
		/// </summary>
		private const double SizeEqualityFactor = 13d;

		/// <summary>
		/// A border whose LineStyle equals this code counts as having no line, in CellHasBorder and
		/// in GetCellBordersLocationList.
		/// </summary>
		private const int LineStyleNoneCode = -4142;

		/// <summary>
		/// HRESULT matched in ProcessWorkbook to report a file that can't be opened separately from
		/// other failures.
		/// </summary>
		private const int PathToFileTooLongErrorCode = -2146827284;

		/// <summary>
		/// These four are the slots of the four-element array from GetCellBordersLocationList, and
		/// the merged-cell code copies slots between arrays by the same indices.
		/// </summary>
		private const int TopBorderIndex = 0;

		private const int BottomBorderIndex = 1;

		private const int LeftBorderIndex = 2;

		private const int RightBorderIndex = 3;

		/// <summary>
		/// Arguments go to Workbooks.Open by position, so updateLinks is the second argument,
		/// readOnly the third and editable the tenth. Type.Missing leaves each skipped parameter at
		/// Excel's default.
		/// </summary>
		public static Workbook OpenBook(Application excelInstance, string fileName, 

				 bool readOnly, bool editable, bool updateLinks)
		{
			Workbook workbook = excelInstance.Workbooks.Open(fileName, updateLinks, readOnly,

				Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
				editable, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

			return workbook;
		}

		/// <summary>
		/// Drops one reference to the COM object so Excel can shut down. A failure, such as an
		/// argument that is not a COM object, is written to the console and is not rethrown.
		/// Setting o to null changes only the local parameter.
		/// </summary>
		public static void ReleaseRcm(object o)
		{
			try
			{
				System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
			}
			catch (Exception exc)
			{
				Console.WriteLine(exc.Message);
			}
			finally
			{
				o = null;
			}
		}

		/// <summary>
		/// Reads the first worksheet's used range of the workbook into cells. Errors are logged to
		/// MessageList and give an empty list.
		/// </summary>
		public static CellList ProcessWorkbook(string path, ExcelToDrawingPluginData data)
		{
			CellList cellList = new CellList();
			// Starts a separate Excel instance for each call. The finally block must quit it on
			// success and on failure alike.
			Application excelInstance = new Application();
			Workbook workbook = null;
			Worksheet worksheet = null;
			Range range = null;
			try
			{
				// Read-only, not editable and without updating links, so nothing is written back
				// to the file.
				workbook = OpenBook(excelInstance, path, true, false, false);
				// Excel's collections are 1-based, so index 1 is the first worksheet.
				worksheet = workbook.Worksheets[1];
				// UsedRange need not start at A1. All Cells[i, j] lookups below are relative to
				// this range, and the row and column indexes stored on each Cell count from the
				// range's top-left cell.
				range = worksheet.UsedRange;
				// range.MergeCells is passed along as an object because CreateCellListSequantly
				// tests it against DBNull.Value as well as reading it as a bool.
				cellList = CreateCellListSequantly(range.Rows.Count, range.Columns.Count, data, range, range.MergeCells);
			}
			catch (System.Runtime.InteropServices.COMException exc) when (exc.ErrorCode == PathToFileTooLongErrorCode)
			{
				// Only COM errors carrying that HRESULT come here. Every other exception goes to
				// the general handler below, and in both cases the method returns the empty list
				// created at the start.
				ExcelToDrawingUtility.MessageList.Add("ProcessWorkbook: the file can't be opened (missing, or its path is too long): " + path + " " + exc.Message);
			}
			catch (Exception exc)
			{
				ExcelToDrawingUtility.MessageList.Add("ProcessWorkbook: " + exc);
			}
			finally
			{
				if (workbook != null)
				{
					// Closes without saving. It is skipped if Open threw and no workbook was
					// assigned.
					workbook.Close(false);
				}
				// Quit is called before the references are released, and the release order runs
				// from the innermost object (range) out to the application.
				excelInstance.Quit();
				foreach (object excelObject in new object[] { range, worksheet, workbook, excelInstance })
				{
					if (excelObject != null && System.Runtime.InteropServices.Marshal.IsComObject(excelObject))
					{
						ReleaseRcm(excelObject);
					}
				}
			}

			return cellList;
		}

		/// <summary>
		/// With FromExcel, the name is read from the cell's font. With any other option value,
		/// data.FontName is used. The literal default is returned only when reading the cell
		/// throws.
		/// </summary>
		public static string GetTheFontName(ExcelToDrawingPluginData data, Microsoft.Office.Interop.Excel.Range cellRange)
		{
			string fontName = "Colibri";
			try
			{
				switch (data.FontNameOpt)
				{
					case (int)FontNameOptionEnum.FromExcel:
						fontName = cellRange.Font.Name;
						break;
					case (int)FontNameOptionEnum.SelectedFont:
						fontName = data.FontName;
						break;
					default:
						fontName = data.FontName;
						break;
				}
			}
			catch (Exception e)
			{
				ExcelToDrawingUtility.MessageList.Add(e.ToString());
			}

			return fontName;
		}

		/// <summary>
		/// With FromExcel, the cell's size in points is converted to millimetres. With any other
		/// option, data.FontSize is returned without conversion, so it is taken to be in drawing
		/// units already. 12 is returned only if reading the cell throws.
		/// </summary>
		public static double GetTheFontSize(ExcelToDrawingPluginData data, Microsoft.Office.Interop.Excel.Range cellRange)
		{
			double fontSize = 12d;
			try
			{
				switch (data.FontSizeOpt)
				{
					case (int)FontSizeOptionEnum.FromExcel:
						fontSize = cellRange.Font.Size * PtToMm;
						break;
					case (int)FontSizeOptionEnum.SelectedFontSize:
						fontSize = data.FontSize;
						break;
					default:
						fontSize = data.FontSize;
						break;
				}
			}
			catch (Exception e)
			{
				ExcelToDrawingUtility.MessageList.Add(e.ToString());
			}

			return fontSize;
		}

		/// <summary>
		/// FromExcel copies the cell's bold flag and Yes forces true. No and any unknown value
		/// leave false. A cell font value that can't convert to bool throws inside the try, is
		/// logged and also gives false.
		/// </summary>
		public static bool GetTheFontBoldState(ExcelToDrawingPluginData data, Microsoft.Office.Interop.Excel.Range cellRange)
		{
			bool state = false;
			try
			{
				switch (data.FontBold)
				{
					case (int)FontBoldOptionEnum.FromExcel:
						state = cellRange.Font.Bold;
						break;
					case (int)FontBoldOptionEnum.Yes:
						state = true;
						break;
				}
			}
			catch (Exception e)
			{
				ExcelToDrawingUtility.MessageList.Add(e.ToString());
			}

			return state;
		}

		/// <summary>
		/// Same rules as the bold state: FromExcel reads the cell, Yes gives true, and everything
		/// else, including a logged read error, gives false.
		/// </summary>
		public static bool GetTheFontItalicState(ExcelToDrawingPluginData data, Microsoft.Office.Interop.Excel.Range cellRange)
		{
			bool state = false;
			try
			{
				switch (data.FontItalic)
				{
					case (int)FontItalicOptionEnum.FromExcel:
						state = cellRange.Font.Italic;
						break;
					case (int)FontItalicOptionEnum.Yes:
						state = true;
						break;
				}
			}
			catch (Exception e)
			{
				ExcelToDrawingUtility.MessageList.Add(e.ToString());
			}

			return state;
		}

		/// <summary>
		/// Extra guard around CellHasBorder, which already catches and logs its own errors. Both
		/// layers return false on failure.
		/// </summary>
		public static bool GetCellHasBorderBool (Microsoft.Office.Interop.Excel.Range cellRange)
		{
			bool status = false;
			try
			{
				status = CellHasBorder(cellRange);
			}
			catch (Exception e)
			{
				ExcelToDrawingUtility.MessageList.Add(e.ToString());
			}

			return status;

		}

		/// <summary>
		/// True as soon as any border in the cell's Borders collection has a line style other than
		/// LineStyleNoneCode. OfType skips items that are not Border objects.
		/// </summary>
		public static bool CellHasBorder(Microsoft.Office.Interop.Excel.Range cellRange)
		{
			bool CellHasBorder = false;
			try
			{
				if (cellRange.Borders.OfType<Microsoft.Office.Interop.Excel.Border>().Any(newBorder => newBorder.LineStyle != LineStyleNoneCode))
				{
					CellHasBorder = true;
				}
			}
			catch (Exception e)
			{
				ExcelToDrawingUtility.MessageList.Add("CellHasBorder method:" + e);
			}

				return CellHasBorder;
		}

		/// <summary>
		/// Returns only the horizontal half. With FromExcel, both halves are computed from the cell
		/// and the vertical one is discarded. An option outside 0 to 3 keeps the Left default.
		/// </summary>
		public static Cell.TextHorizontalAlignment GetTextHorizontalAlignment(int alignmentIndex,
			Microsoft.Office.Interop.Excel.Range cellRange, string cellValue)
		{
			Cell.TextHorizontalAlignment textHorAlignment = Cell.TextHorizontalAlignment.Left;
			Cell.TextVerticalAlignment textVertAlignment = Cell.TextVerticalAlignment.Top;
			
			switch (alignmentIndex)
			{
				case (int)CellHorizontalAlignEnum.FromExcel:
					GetHorizontalAndVerticalTextAlignmentFromExcel(cellRange, cellValue, ref textHorAlignment, 
						ref textVertAlignment);
					break;
				case (int)CellHorizontalAlignEnum.CellVerticalAlignLeft:
					textHorAlignment = Cell.TextHorizontalAlignment.Left;
					break;
				case (int)CellHorizontalAlignEnum.CellVerticalAlignCenter:
					textHorAlignment = Cell.TextHorizontalAlignment.Middle;
					break;
				case (int)CellHorizontalAlignEnum.CellVerticalAlignRight:
					textHorAlignment = Cell.TextHorizontalAlignment.Right;
					break;
			}
			
			return textHorAlignment;
		}

		/// <summary>
		/// Mirror of GetTextHorizontalAlignment: only the vertical half is returned, and an option
		/// outside 0 to 3 keeps the Top default.
		/// </summary>
		public static Cell.TextVerticalAlignment GetTextVerticalAlignment(int alignmentIndex,
			Microsoft.Office.Interop.Excel.Range cellRange, string cellValue)
		{
			Cell.TextHorizontalAlignment textHorAlignment = Cell.TextHorizontalAlignment.Left;
			Cell.TextVerticalAlignment textVertAlignment = Cell.TextVerticalAlignment.Top;

			switch (alignmentIndex)
			{
				case (int)CellVerticalAlignEnum.FromExcel:
					GetHorizontalAndVerticalTextAlignmentFromExcel(cellRange, cellValue, 
						ref textHorAlignment, ref textVertAlignment);
					break;
				case (int)CellVerticalAlignEnum.CellVerticalAlignTop:
					textVertAlignment = Cell.TextVerticalAlignment.Top;
					break;
				case (int)CellVerticalAlignEnum.CellVerticalAlignCenter:
					textVertAlignment = Cell.TextVerticalAlignment.Middle;
					break;
				case (int)CellVerticalAlignEnum.CellVerticalAlignDown:
					textVertAlignment = Cell.TextVerticalAlignment.Bottom;
					break;
			}

			return textVertAlignment;
		}

		/// <summary>
		/// Only the Yes value (0) gives true. No and any unknown value give false.
		/// </summary>
		public static bool GetShowCellState(ExcelToDrawingPluginData data)
		{
			bool showCell = false;
			
			switch (data.ShowCell)
			{
				case (int)ShowCellOptionEnum.Yes:
					showCell = true;
					break;
				case (int)ShowCellOptionEnum.No:
					showCell = false;
					break;
			}

			return showCell;
		}

		private static DrawingColors GetColorFromColorIndex(int colorNameIndex)
		{
			DrawingColors drawColor;
			
			// The indices follow the dialog's colour items (Default, Invisible, Black, Red, Lime, Blue,
			// Cyan, Yellow, Magenta, Brown, Green, Dark Blue, Teal, Orange Red, Dark Gray). Both 0 and
			// 2 map to black. Indices outside 0 to 14 fall back to black.
			switch (colorNameIndex)
			{
				case 0:
					drawColor = DrawingColors.Black;
					break;
				case 1:
					drawColor = DrawingColors.Invisible;
					break;
				case 2:
					drawColor = DrawingColors.Black;
					break;
				case 3:
					drawColor = DrawingColors.Red;
					break;
				case 4:
					drawColor = DrawingColors.Green;
					break;
				case 5:
					drawColor = DrawingColors.Blue;
					break;
				case 6:
					drawColor = DrawingColors.Cyan;
					break;
				case 7:
					drawColor = DrawingColors.Yellow;
					break;
				case 8:
					drawColor = DrawingColors.Magenta;
					break;
				case 9:
					drawColor = DrawingColors.Brown;
					break;
				case 10:
					drawColor = DrawingColors.DarkGreen;
					break;
				case 11:
					drawColor = DrawingColors.DarkBlue;
					break;
				case 12:
					drawColor = DrawingColors.DarkCyan;
					break;
				case 13:
					drawColor = DrawingColors.Orange;
					break;
				case 14:
					drawColor = DrawingColors.White;
					break;
				default:
					drawColor = DrawingColors.Black;
					break;
			}

			return drawColor;
		}

		/// <summary>
		/// Maps the dialog's line-type index to a drawing line type. 0 gives UndefinedLine, and any
		/// index outside 0 to 7 falls back to SolidLine.
		/// </summary>
		private static LineTypes GetBorderLineType(int borderLineTypeIndex)
		{
			LineTypes borderLineType;
			
			switch (borderLineTypeIndex)
			{
				case 0:
					borderLineType = LineTypes.UndefinedLine;
					break;
				case 1:
					borderLineType = LineTypes.SolidLine;
					break;
				case 2:
					borderLineType = LineTypes.DashedLine;
					break;
				case 3:
					borderLineType = LineTypes.SlashedLine;
					break;
				case 4:
					borderLineType = LineTypes.DashDot;
					break;
				case 5:
					borderLineType = LineTypes.DottedLine;
					break;
				case 6:
					borderLineType = LineTypes.DashDoubleDot;
					break;
				case 7:
					borderLineType = LineTypes.SlashDash;
					break;
				default:
					borderLineType = LineTypes.SolidLine;
					break;
			}
			
			return borderLineType;
		}

		/// <summary>
		/// Fills a fixed four-slot array, one slot per edge, with the matching location for each
		/// edge whose line style is not LineStyleNoneCode. Edges without a line keep the enum's
		/// default value. If reading Borders throws, the slots filled before the error are kept.
		/// </summary>
		private static Cell.CellBordersLocation[] GetCellBordersLocationList(Microsoft.Office.Interop.Excel.Range cellRange)
		{
			Cell.CellBordersLocation[] borderLocationIndexList = new Cell.CellBordersLocation[4];
			Microsoft.Office.Interop.Excel.Borders borders = cellRange.Borders;

			try
			{
				// LineStyle arrives as a boxed int, and GetHashCode of an int is the int itself,
				// so this compares the raw style code.
				if ((borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop].LineStyle.GetHashCode() != LineStyleNoneCode))
				{
					borderLocationIndexList[TopBorderIndex] =
						Cell.CellBordersLocation.Top;
				}

				if ((borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle.GetHashCode() != LineStyleNoneCode))
				{
					borderLocationIndexList[BottomBorderIndex] =
						Cell.CellBordersLocation.Bottom;
				}

				if ((borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].LineStyle.GetHashCode() != LineStyleNoneCode))
				{
					borderLocationIndexList[LeftBorderIndex] =
						Cell.CellBordersLocation.Left;
				}

				if ((borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeRight].LineStyle.GetHashCode() != LineStyleNoneCode))
				{
					borderLocationIndexList[RightBorderIndex] =
						Cell.CellBordersLocation.Right;
				}
			}
			catch (Exception exc)
			{
				ExcelToDrawingUtility.MessageList.Add(exc.ToString());
			}

			return borderLocationIndexList;
		}

		/// <summary>
		/// Returns true only when WrapText converts to true. A value that can't be cast to bool
		/// throws inside the try, is logged and gives false.
		/// </summary>
		private static bool IsCellTextWrapped(Microsoft.Office.Interop.Excel.Range cellRange)
		{
			try
			{
				bool isCellWordWrapped = (bool)cellRange.WrapText;
				if (isCellWordWrapped)
				{
					return true;
				}
			}
			catch (Exception exc)
			{
				ExcelToDrawingUtility.MessageList.Add(exc.ToString());
			}

			return false;
		}

		/// <summary>
		/// Reads the subscript flag of the range's font. A value that can't be cast to bool is
		/// logged and gives false.
		/// </summary>
		private static bool IsCellTextSubScript(Microsoft.Office.Interop.Excel.Range cellRange)
		{
			try
			{
				bool isCellTextSubscript = (bool)cellRange.Cells.Font.Subscript;
				if (isCellTextSubscript)
				{
					return true;
				}
			}
			catch (Exception exc)
			{
				ExcelToDrawingUtility.MessageList.Add(exc.ToString());
			}

			return false;
		}

		/// <summary>
		/// Same pattern as the subscript check, for the superscript flag.
		/// </summary>
		private static bool IsCellTextSuperScript(Microsoft.Office.Interop.Excel.Range cellRange)
		{
			try
			{
				bool isCellTextSuperscript = cellRange.Font.Superscript;

				if (isCellTextSuperscript)
				{
					return true;
				}
			}
			catch (Exception exc)
			{
				ExcelToDrawingUtility.MessageList.Add(exc.ToString());
			}

			return false;
		}

		/// <summary>
		/// Uses double.TryParse with the current culture, so whether text such as "12,5" counts as
		/// numeric depends on that culture. Null or empty text gives false without throwing.
		/// </summary>
		private static bool IsCellValueNumeric(string value)
		{
			try
			{
				double res;
				bool isNumber = double.TryParse(value, out res);

				return isNumber;

			}
			catch (Exception exc)
			{
				ExcelToDrawingUtility.MessageList.Add(exc.ToString());
			}

			return false;
		}

		/// <summary>
		/// Converts the cell's raw Excel horizontal and vertical alignment codes into a pair of
		/// drawing text alignments, written through both ref parameters.
		/// </summary>
		private static void GetHorizontalAndVerticalTextAlignmentFromExcel(Microsoft.Office.Interop.Excel.Range cellRange, 
			string value, ref Cell.TextHorizontalAlignment textHorizontalAlignment, 
			ref Cell.TextVerticalAlignment textVerticalAlinment)
		{
			int horizontal = cellRange.HorizontalAlignment;
			int vertical = cellRange.VerticalAlignment;
			bool isNumeric = IsCellValueNumeric(value);

			// For horizontal code 1, the result depends on the text: text that parses as a number
			// goes Right and any other text goes Left. The vertical code -4160 gives Top, -4108
			// gives Middle and -4107 gives Bottom. For example, "12.5" with code 1 and -4108 gives
			// Right, Middle.
			if (horizontal == 1 && vertical == -4160)
			{
				if(isNumeric)
				{
					textHorizontalAlignment = Cell.TextHorizontalAlignment.Right;
					textVerticalAlinment = Cell.TextVerticalAlignment.Top;
				}
				else
				{ 
					textHorizontalAlignment = Cell.TextHorizontalAlignment.Left;
					textVerticalAlinment = Cell.TextVerticalAlignment.Top;
				}
			}
			else if (horizontal == 1 && vertical == -4108)
			{
				if (isNumeric)
				{ 
					textHorizontalAlignment = Cell.TextHorizontalAlignment.Right;
					textVerticalAlinment = Cell.TextVerticalAlignment.Middle;
				}
				else
				{
					textHorizontalAlignment = Cell.TextHorizontalAlignment.Left;
					textVerticalAlinment = Cell.TextVerticalAlignment.Middle;
				}
			}
			else if (horizontal == 1 && vertical == -4107)
			{
				if (isNumeric)
				{
					textHorizontalAlignment = Cell.TextHorizontalAlignment.Right;
					textVerticalAlinment = Cell.TextVerticalAlignment.Bottom;
				}
				else
				{
					textHorizontalAlignment = Cell.TextHorizontalAlignment.Left;
					textVerticalAlinment = Cell.TextVerticalAlignment.Bottom;
				}
			}
			else if (horizontal == -4131 && vertical == -4160)
			{
				// For the explicit horizontal codes, the numeric test makes no difference. -4131
				// gives Left, -4108 gives Middle and -4152 gives Right, combined with the same
				// vertical mapping as above.
				textHorizontalAlignment = Cell.TextHorizontalAlignment.Left;
				textVerticalAlinment = Cell.TextVerticalAlignment.Top;
			}
			else if (horizontal == -4108 && vertical == -4160)
			{
				textHorizontalAlignment = Cell.TextHorizontalAlignment.Middle;
				textVerticalAlinment = Cell.TextVerticalAlignment.Top;
			}
			else if (horizontal == -4152 && vertical == -4160)
			{
				textHorizontalAlignment = Cell.TextHorizontalAlignment.Right;
				textVerticalAlinment = Cell.TextVerticalAlignment.Top;
			}
			else if (horizontal == -4131 && vertical == -4108)
			{
				if (isNumeric)
				{
					textHorizontalAlignment = Cell.TextHorizontalAlignment.Left;
					textVerticalAlinment = Cell.TextVerticalAlignment.Middle;
				}
				else
				{
					textHorizontalAlignment = Cell.TextHorizontalAlignment.Left;
					textVerticalAlinment = Cell.TextVerticalAlignment.Middle;
				}
			}
			else if (horizontal == -4108 && vertical == -4108)
			{
				textHorizontalAlignment = Cell.TextHorizontalAlignment.Middle;
				textVerticalAlinment = Cell.TextVerticalAlignment.Middle;
			}
			else if (horizontal == -4152 && vertical == -4108)
			{
				textHorizontalAlignment = Cell.TextHorizontalAlignment.Right;
				textVerticalAlinment = Cell.TextVerticalAlignment.Middle;
			}
			else if (horizontal == -4131 && vertical == -4107)
			{
				textHorizontalAlignment = Cell.TextHorizontalAlignment.Left;
				textVerticalAlinment = Cell.TextVerticalAlignment.Bottom;
			}
			else if (horizontal == -4108 && vertical == -4107)
			{
				textHorizontalAlignment = Cell.TextHorizontalAlignment.Middle;
				textVerticalAlinment = Cell.TextVerticalAlignment.Bottom;
			}
			else if (horizontal == -4152 && vertical == -4107)
			{
				textHorizontalAlignment = Cell.TextHorizontalAlignment.Right;
				textVerticalAlinment = Cell.TextVerticalAlignment.Bottom;
			}
			else
			{
				// Any other pair of codes, such as a horizontal code not listed here, gives Middle
				// for both halves.
				textHorizontalAlignment = Cell.TextHorizontalAlignment.Middle;
				textVerticalAlinment = Cell.TextVerticalAlignment.Middle;
			}
		}

		/// <summary>
		/// Walks the range row by row, left to right, and builds one Cell per position, except
		/// positions inside a merged area after its top-left cell. Row 1 supplies ColumnWidthList
		/// and column 1 supplies RowHeightList. The dictionary of covered positions means a merged
		/// area's top-left cell must be visited before the cells it covers, which the row-major
		/// order ensures.
		/// </summary>
		private static CellList CreateCellListSequantly(int rowCount, int colCount, ExcelToDrawingPluginData data,
			Microsoft.Office.Interop.Excel.Range range, object mergeCells)
		{
			CellList cellList = new CellList();
			// Keyed by DrawnCell.Id and holding every 1-based position already covered by a merged
			// area that has been processed.
			Dictionary<string, DrawnCell> drawnCellKeys = new Dictionary<string, DrawnCell>();

			for (int i = 1; i <= rowCount; i++)
			{
				for (int j = 1; j <= colCount; j++)
				{
					// i and j are 1-based and relative to range, not to the sheet.
					Microsoft.Office.Interop.Excel.Range cell = range.Cells[i, j] as Microsoft.Office.Interop.Excel.Range;
					string text = string.Empty;

					if (cell.Text != null)
					{
						text = cell.Text;
					}

					// Style values come from the helpers, which read the cell or the plugin data
					// depending on each option. Colours and line type always come from the plugin
					// data. RowIndex and ColumnIndex are stored 0-based.
					Cell currCell = new Cell(String.Empty)
					{
						FontName = GetTheFontName(data, cell),
						FontSize = GetTheFontSize(data, cell),
						FontColor = GetColorFromColorIndex(data.FontColor),
						Italic = GetTheFontItalicState(data, cell),
						Bold = GetTheFontBoldState(data, cell),
						TextHorAlignment = GetTextHorizontalAlignment(data.TextHorAlign, cell, text),
						TextVerAlignment = GetTextVerticalAlignment(data.TextVertAlign, cell, text),
						ShowCell = GetShowCellState(data),
						CellColor = GetColorFromColorIndex(data.CellColor),
						BorderLineType = GetBorderLineType(data.BorderLineType),
						BorderColor = GetColorFromColorIndex(data.CellBorderColor),
						CellBordersLocationList = GetCellBordersLocationList(cell),
						WrapText = IsCellTextWrapped(cell),
						RowIndex = i - 1,
						ColumnIndex = j - 1
					};

					// Borders are shown only when the option is FromExcel (0) and the cell has at
					// least one drawn border. Merged cells overwrite this flag further down.
					if(data.ShowCellBorder == 0 && GetCellHasBorderBool(cell) == true)
						currCell.ShowCellBorders = true;
					else
						currCell.ShowCellBorders = false;

					if (cell.EntireColumn != null)
					{
						// Width and height are set for every cell, but only the first row adds to
						// the column list and only the first column adds to the row list. The list
						// lengths therefore equal the range's column and row counts.
						currCell.Width = (cell.EntireColumn.Width + SizeEqualityFactor) * PtToMm;

						//to get only first row of the cell column
						if (i == 1)
						{
							cellList.ColumnWidthList.Add(currCell.Width);
						}
					}

					if (cell.EntireRow != null)
					{
						currCell.Height = cell.EntireRow.Height * PtToMm;

						//to get only first column of the cell row
						if (j == 1)
						{
							cellList.RowHeightList.Add(currCell.Height);
						}
					}

					// The first cell of a merged area records every position of the area, itself
					// included, and is then processed. Every later position of that area hits the
					// continue and is never added to cellList. Its width and height have already
					// been pushed to the lists above, so the size lists stay complete.
					if (cell.MergeCells)
					{
						DrawnCell key = new DrawnCell { RowIndex = i, ColumnIndex = j };
						// The check comes after the size lists are filled, so a covered cell in
						// row 1 or column 1 still contributes its column width or row height.
						if (drawnCellKeys.ContainsKey(key.Id))
						{
							continue;
						}

						int mergeColCount = cell.MergeArea.Columns.Count;
						int mergeRowCount = cell.MergeArea.Rows.Count;

						// For a 2-row by 3-column area starting at (2, 1), this records (2,1) to
						// (2,3) and (3,1) to (3,3).
						for (int mergeI = i; mergeI < i + mergeRowCount; mergeI++)
						{
							for (int mergeJ = j; mergeJ < j + mergeColCount; mergeJ++)
							{
								DrawnCell key2 = new DrawnCell { RowIndex = mergeI, ColumnIndex = mergeJ };
								if (!drawnCellKeys.ContainsKey(key2.Id))
									drawnCellKeys.Add(key2.Id, key2);
							}
						}
					}

					// A cell with no Value2 gets an empty value. Otherwise Value takes Text, the
					// text as Excel displays it, so numbers keep their display format.
					if (cell.Value2 == null)
						currCell.Value = string.Empty;
					else
						currCell.Value = cell.Text;

					// A second alignment pair, separate from the text alignments above: the Cell's
					// own vertical and horizontal alignment, mapped from Excel's enums. Justify
					// maps to Top and Distributed to Middle. Any value not listed falls back to
					// Top and Left.
					XlVAlign vertAlign = (XlVAlign)cell.VerticalAlignment;
					XlHAlign horAlign = (XlHAlign)cell.HorizontalAlignment;

					switch (vertAlign)
					{
						case (XlVAlign.xlVAlignTop):
							currCell.VerAlignment = Cell.VerticalAlignment.Top;
							break;
						case (XlVAlign.xlVAlignBottom):
							currCell.VerAlignment = Cell.VerticalAlignment.Bottom;
							break;
						case (XlVAlign.xlVAlignCenter):
							currCell.VerAlignment = Cell.VerticalAlignment.Middle;
							break;
						case (XlVAlign.xlVAlignJustify):
							currCell.VerAlignment = Cell.VerticalAlignment.Top;
							break;
						case (XlVAlign.xlVAlignDistributed):
							currCell.VerAlignment = Cell.VerticalAlignment.Middle;
							break;
						default:
							currCell.VerAlignment = Cell.VerticalAlignment.Top;
							break;
					}

					// All centring and spreading modes collapse to Middle, and General and Justify
					// collapse to Left.
					switch (horAlign)
					{
						case (XlHAlign.xlHAlignCenter):
							currCell.HorAlignment = Cell.HorizontalAlignment.Middle;
							break;
						case (XlHAlign.xlHAlignCenterAcrossSelection):
							currCell.HorAlignment = Cell.HorizontalAlignment.Middle;
							break;
						case (XlHAlign.xlHAlignDistributed):
							currCell.HorAlignment = Cell.HorizontalAlignment.Middle;
							break;
						case (XlHAlign.xlHAlignFill):
							currCell.HorAlignment = Cell.HorizontalAlignment.Middle;
							break;
						case (XlHAlign.xlHAlignGeneral):
							currCell.HorAlignment = Cell.HorizontalAlignment.Left;
							break;
						case (XlHAlign.xlHAlignJustify):
							currCell.HorAlignment = Cell.HorizontalAlignment.Left;
							break;
						case (XlHAlign.xlHAlignLeft):
							currCell.HorAlignment = Cell.HorizontalAlignment.Left;
							break;
						case (XlHAlign.xlHAlignRight):
							currCell.HorAlignment = Cell.HorizontalAlignment.Right;
							break;
						default:
							currCell.HorAlignment = Cell.HorizontalAlignment.Left;
							break;
					}

					var listMergedCells = cell.MergeCells;
					// Reached when the whole range reports DBNull.Value for MergeCells, or when
					// this cell is merged. A cell that is not merged has itself as its MergeArea,
					// so its size is rebuilt from one column and one row and stays the same.
					if (mergeCells == DBNull.Value || (bool)listMergedCells)
					{
						// Reset first because the loop below adds to these fields.
						currCell.Width = 0d;
						currCell.Height = 0d;

						Microsoft.Office.Interop.Excel.Range mergedCells = cell.MergeArea;
						int mergedRowCount = mergedCells.Rows.Count;
						int mergedColCount = mergedCells.Columns.Count;

						// Column widths are summed along the area's first row and row heights down
						// its first column. A 2-row by 3-column area ends up with the sum of three
						// (width + 13) * PtToMm terms and two height * PtToMm terms.
						for (int ii = 1; ii <= mergedRowCount; ii++)
						{
							for (int jj = 1; jj <= mergedColCount; jj++)
							{
								Microsoft.Office.Interop.Excel.Range currRange =
									mergedCells[ii, jj] as Microsoft.Office.Interop.Excel.Range;
								if (ii == 1)
								{
									if (currRange.EntireColumn != null)
									{
										currCell.Width += ((double)currRange.EntireColumn.Width + SizeEqualityFactor) * PtToMm;
									}
								}

								if (jj == 1)
								{
									if (currRange.EntireRow != null)
									{
										currCell.Height += (double)currRange.EntireRow.Height * PtToMm;
									}
								}
							}
						}

						// With borders set to FromExcel, the top and left edges come from the
						// area's top-left cell, and the bottom and right edges come from its
						// bottom-right cell.
						if(data.ShowCellBorder == 0)
						{
							Cell.CellBordersLocation[] borderLoc = new Cell.CellBordersLocation[4];
							borderLoc[TopBorderIndex] = currCell.CellBordersLocationList[TopBorderIndex];
							borderLoc[LeftBorderIndex] = currCell.CellBordersLocationList[LeftBorderIndex];
							// RowIndex is i - 1, so RowIndex + mergedRowCount is the area's last
							// 1-based row within the range. For i = 2 over two rows that is 1 + 2
							// = 3, and the column works the same way.
							Microsoft.Office.Interop.Excel.Range lastCell = 
								range.Cells[currCell.RowIndex + mergedRowCount, currCell.ColumnIndex + mergedColCount] 
								as Microsoft.Office.Interop.Excel.Range;
							 if(lastCell != null)
							{
								Cell.CellBordersLocation[] newBorderLocList = GetCellBordersLocationList(lastCell);
								borderLoc[BottomBorderIndex] = newBorderLocList[BottomBorderIndex];
								borderLoc[RightBorderIndex] = newBorderLocList[RightBorderIndex];
							}

							currCell.CellBordersLocationList = borderLoc;
							// Replaces the earlier flag, which looked only at the top-left cell,
							// with one based on the combined edges.
							currCell.ShowCellBorders = (currCell.CellBordersLocationList.Any(cellBorder =>
								cellBorder != Cell.CellBordersLocation.None)) ? true : false;
						}
					}

					cellList.Add(currCell);
				}
			}

			return cellList;
		}

		/// <summary>
		/// Same per-cell mapping as CreateCellListSequantly, spread across rows with Parallel.For,
		/// but without the merged-area handling. cellList.Add runs under a lock, so cells end up in
		/// completion order rather than row-major order. Consumers must rely on RowIndex and
		/// ColumnIndex.
		/// </summary>
		private static CellList CreateCellListParallel(int rowCount, int colCount, ExcelToDrawingPluginData data,
			Microsoft.Office.Interop.Excel.Range range)
		{
			CellList cellList = new CellList();

			object listAdditionLock = new object();
			// Row heights are collected by row index rather than added as each row finishes, so
			// RowHeightList stays in row order despite parallel completion.
			double?[] rowHeights = new double?[rowCount];

			// The upper bound of Parallel.For is exclusive, so rowCount + 1 covers rows 1 to
			// rowCount. Each i runs on one thread, so row 1 adds its column widths in column
			// order.
			Parallel.For(1, rowCount + 1, (i) =>
					{
						for (int j = 1; j <= colCount; j++)
						{
							Microsoft.Office.Interop.Excel.Range cell = range.Cells[i, j] as Microsoft.Office.Interop.Excel.Range;
							string text = string.Empty;

							if (cell != null && cell.Text != null)
							{
								text = cell.Text;
							}

							Cell currCell = new Cell(String.Empty)
							{
								FontName = GetTheFontName(data, cell),
								FontSize = GetTheFontSize(data, cell),
								FontColor = GetColorFromColorIndex(data.FontColor),
								Italic = GetTheFontItalicState(data, cell),
								Bold = GetTheFontBoldState(data, cell),
								TextHorAlignment = GetTextHorizontalAlignment(data.TextHorAlign, cell, text),
								TextVerAlignment = GetTextVerticalAlignment(data.TextVertAlign, cell, text),
								ShowCell = GetShowCellState(data),
								CellColor = GetColorFromColorIndex(data.CellColor),
								BorderLineType = GetBorderLineType(data.BorderLineType),
								BorderColor = GetColorFromColorIndex(data.CellBorderColor),
								CellBordersLocationList = GetCellBordersLocationList(cell),
								WrapText = IsCellTextWrapped(cell),
								RowIndex = i - 1,
								ColumnIndex = j - 1
							};

							currCell.ShowCellBorders = (data.ShowCellBorder == 0 && GetCellHasBorderBool(cell) == true)
								? true : false;

							if (cell.EntireColumn != null)
							{
								currCell.Width = (cell.EntireColumn.Width + SizeEqualityFactor) * PtToMm;

								//to get only first row of the cell column
								if (i == 1)
								{
									cellList.ColumnWidthList.Add(currCell.Width);
								}
							}

							if (cell.EntireRow != null)
							{
								currCell.Height = cell.EntireRow.Height * PtToMm;

								//to get only first column of the cell row
								if (j == 1)
								{
									rowHeights[i - 1] = currCell.Height;
								}
							}

							if (cell.Value2 == null)
								currCell.Value = string.Empty;
							else
								currCell.Value = cell.Text;

							XlVAlign vertAlign = (XlVAlign)cell.VerticalAlignment;
							XlHAlign horAlign = (XlHAlign)cell.HorizontalAlignment;

							switch (vertAlign)
							{
								case (XlVAlign.xlVAlignTop):
									currCell.VerAlignment = Cell.VerticalAlignment.Top;
									break;
								case (XlVAlign.xlVAlignBottom):
									currCell.VerAlignment = Cell.VerticalAlignment.Bottom;
									break;
								case (XlVAlign.xlVAlignCenter):
									currCell.VerAlignment = Cell.VerticalAlignment.Middle;
									break;
								case (XlVAlign.xlVAlignJustify):
									currCell.VerAlignment = Cell.VerticalAlignment.Top;
									break;
								case (XlVAlign.xlVAlignDistributed):
									currCell.VerAlignment = Cell.VerticalAlignment.Middle;
									break;
								default:
									currCell.VerAlignment = Cell.VerticalAlignment.Top;
									break;
							}

							switch (horAlign)
							{
								case (XlHAlign.xlHAlignCenter):
									currCell.HorAlignment = Cell.HorizontalAlignment.Middle;
									break;
								case (XlHAlign.xlHAlignCenterAcrossSelection):
									currCell.HorAlignment = Cell.HorizontalAlignment.Middle;
									break;
								case (XlHAlign.xlHAlignDistributed):
									currCell.HorAlignment = Cell.HorizontalAlignment.Middle;
									break;
								case (XlHAlign.xlHAlignFill):
									currCell.HorAlignment = Cell.HorizontalAlignment.Middle;
									break;
								case (XlHAlign.xlHAlignGeneral):
									currCell.HorAlignment = Cell.HorizontalAlignment.Left;
									break;
								case (XlHAlign.xlHAlignJustify):
									currCell.HorAlignment = Cell.HorizontalAlignment.Left;
									break;
								case (XlHAlign.xlHAlignLeft):
									currCell.HorAlignment = Cell.HorizontalAlignment.Left;
									break;
								case (XlHAlign.xlHAlignRight):
									currCell.HorAlignment = Cell.HorizontalAlignment.Right;
									break;
								default:
									currCell.HorAlignment = Cell.HorizontalAlignment.Left;
									break;
							}

							// Shared by all row iterations. Without the lock, concurrent Add calls
							// could corrupt the list.
							lock (listAdditionLock)
							{
								cellList.Add(currCell);
							}
						}
					});
			// Appended in index order after every row has finished. A row whose first cell had no
			// EntireRow keeps null and adds nothing.
			foreach (double? rowHeight in rowHeights)
			{
				if (rowHeight.HasValue)
					cellList.RowHeightList.Add(rowHeight.Value);
			}
			return cellList;
		}
	}
}
