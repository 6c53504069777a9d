/*
 * Places a table of cells, read from an Excel workbook, into a Tekla Structures drawing at a point
 * the user picks. DefineInput runs first. It asks for one point and packs the picked view and
 * point into a single input definition. Run reads them back, fills in unset dialog attributes, and
 * builds a CellList through ExcelToDrawingTools. It then anchors the table at the point according
 * to the alignment options and draws it into the view. Messages collected in
 * ExcelToDrawingUtility.MessageList are written to a report, and a prompt appears when there are
 * any.
 */
using System;
using System.Windows.Forms;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Plugins;
using Tekla.Structures.Drawing.UI;
using static ExcelToDrawing.LocalizationTools;
using System.Collections.Generic;
using System.Linq;

namespace ExcelToDrawing
{
    [Plugin("ExcelToDrawing")]
    [PluginUserInterface("ExcelToDrawing.Attributes")]
    public class ExcelToDrawingPlugin : DrawingPluginBase
    {

        /// <summary>
        /// Created once in the constructor; DefineInput uses it to check the connection to Tekla
        /// Structures and to obtain the picker.
        /// </summary>
        private readonly DrawingHandler userDrawingHandler;

        /// <summary>
        /// Holds the dialog attributes; SetDefaultValues overwrites the unset ones in place before
        /// Run reads them.
        /// </summary>
        private ExcelToDrawingPluginData Data
        {
            get;
            set;
        }

        public ExcelToDrawingPlugin(ExcelToDrawingPluginData data)
        {
            Data = data;
            userDrawingHandler = new DrawingHandler();
        }
        /// <summary>
        /// Each field is bound to the dialog attribute named in its StructuresField string; the int
        /// fields hold option indices or on/off flags.
        /// </summary>
        public class ExcelToDrawingPluginData
        {
            #region Fields

            /// <summary>
            /// Run joins this and ExcelFilePath2 with no separator to form the workbook path, so
            /// any separator must already be part of one of the two strings.
            /// </summary>
            [StructuresField("ExcelFilePath1")]
            public string ExcelFilePath1;

            [StructuresField("ExcelFilePath2")]
            public string ExcelFilePath2;

            /// <summary>
            /// Entered as a percentage; Run divides it by 100.
            /// </summary>
            [StructuresField("ScaleFactor")]
            public double ScaleFactor;

            /// <summary>
            /// When HorAlign is 0, Run moves the start point left by the table width; when
            /// VertAlign is 0, Run moves it up by the table height.
            /// </summary>
            [StructuresField("HorAlign")]
            public int HorAlign;

            [StructuresField("VertAlign")]
            public int VertAlign;

            [StructuresField("FontNameOpt")]
            public int FontNameOpt;

            [StructuresField("FontName")]
            public string FontName;

            [StructuresField("FontSizeOpt")]
            public int FontSizeOpt;

            [StructuresField("FontSize")]
            public double FontSize;

            [StructuresField("FontColor")]
            public int FontColor;

            [StructuresField("FontBold")]
            public int FontBold;

            [StructuresField("FontItalic")]
            public int FontItalic;

            [StructuresField("TextHorAlign")]
            public int TextHorAlign;

            [StructuresField("TextVertAlign")]
            public int TextVertAlign;

            [StructuresField("CellColor")]
            public int CellColor;

            [StructuresField("ShowCell")]
            public int ShowCell;

            [StructuresField("ShowCellBorder")]
            public int ShowCellBorder;

            /// <summary>
            /// Defaults to 1 in SetDefaultValues, which marks it as a solid line.
            /// </summary>
            [StructuresField("BorderLineType")]
            public int BorderLineType;

            [StructuresField("CellBorderColor")]
            public int CellBorderColor;
            #endregion

        }


        /// <summary>
        /// Returns an empty list when there is no connection or when the pick fails or is
        /// cancelled; otherwise it returns one input definition holding both the view and the
        /// point.
        /// </summary>
        public override List<InputDefinition> DefineInput()
        {
            List<InputDefinition> feasibleInputs = new List<InputDefinition >();
            if (userDrawingHandler.GetConnectionStatus())
            {
                string pickPoint = Localization.GetText("albl_Pick_point");
                Picker userPicker = userDrawingHandler.GetPicker();
                ViewBase pickedView;
                Point pickedPoint;
                if(PickPointInView(userPicker, out pickedView, out pickedPoint, pickPoint))
                {
                    feasibleInputs = new List<InputDefinition>();
                    feasibleInputs.Add(Tekla.Structures.Drawing.Tools.InputDefinitionFactory.CreateInputDefinition(pickedView, pickedPoint));
                }
            }
            return feasibleInputs;
        }

        /// <summary>
        /// Only the first input is read, and First throws on an empty list. Returns false only when
        /// no file is set; if the view or point comes back null, nothing is drawn and true is still
        /// returned.
        /// </summary>
        public override bool Run(List<InputDefinition> inputs)
        {
            try
            {
                // Must come before the file check, so that a path still at its default value
                // becomes an empty string and IsNullOrEmpty catches it.
                this.SetDefaultValues(Data);
                if(string.IsNullOrEmpty(Data.ExcelFilePath1))
                {
                    string msg = Localization.GetText("albl_Please_select_a_file");
                    string info = Localization.GetText("albl_Information");
                    MessageBox.Show(msg, info, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                // The picked object may be any ViewBase; only a View carries a scale, which is
                // read below.
                var feasibleDrawingObjectsToPlace = Tekla.Structures.Drawing.Tools.InputDefinitionFactory.GetView(inputs.First());
                var points = new List<Point>() { Tekla.Structures.Drawing.Tools.InputDefinitionFactory.GetPoint(inputs.First()) };
                if (points[0] != null && feasibleDrawingObjectsToPlace != null)
                {
                    Point startPoint;
                    // With a single point, the minimum and maximum coincide, so the start point is
                    // the picked point itself.
                    GetStartAndEndPoints(points, out startPoint);
                    string filePath = Data.ExcelFilePath1 + Data.ExcelFilePath2;
                    Tekla.Structures.Drawing.View v = feasibleDrawingObjectsToPlace as Tekla.Structures.Drawing.View;
                    double scale = 0;
                    // A View supplies its own drawing scale; any other ViewBase, such as the
                    // sheet, uses 1.
                    if (v != null)
                    {
                        scale = v.Attributes.Scale;
                    }
                    else
                    {
                        scale = 1;
                    }
                    CellList cl = ExcelToDrawingTools.ProcessWorkbook(filePath, Data);
                    // The dialog value is a percentage, so the default 25 becomes 0.25.
                    cl.ScaleFactor = Data.ScaleFactor / 100; 
                    // The view scale is passed on to the CellList and also to DrawCells below.
                    cl.ViewScale = scale;
                    // 図番とかの幅を決める。
                    var w = cl.TotalWidth;
                    // For example, a picked X of 100 and a total width of 30 give a start X of 70.
                    // TotalWidth and TotalHeight are read before CalculateSize is called.
                    if (Data.HorAlign == 0)
                    {
                        startPoint.X -= (w);
                    }
                    if (Data.VertAlign == 0)
                    {
                        startPoint.Y += cl.TotalHeight;
                    }
                    //show size
                    cl.CalculateSize();
                    // 図の位置を決める
                    cl.CalculateXY(startPoint.X, startPoint.Y);
                    // create cells
                    cl.DrawCells(feasibleDrawingObjectsToPlace, scale, Data);

                    // The report is written on every successful placement; the prompt is shown
                    // only when at least one message was collected.
                    ExcelToDrawingUtility.CreateErrorReport();
                    if (ExcelToDrawingUtility.MessageList.Count > 0)
                    {
                        Tekla.Structures.Model.Operations.Operation.DisplayPrompt(Localization.GetText("albl_Some_errors_occurs_Please_see_the_log_file_in_model_folder"));
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are passed on to the host after the try block.
                throw (ex);
            }
            return true;
        }

        // picker
        private bool PickPointInView(Picker picker, out ViewBase pickedView, out Point pickedPoint, string pickString)
        {
            bool result = false;
            pickedView = null;
            pickedPoint = null;
            try
            {
                picker.PickPoint(pickString, out pickedPoint, out pickedView);

                if (pickedPoint != null && pickedView != null)
                {
                    result = true;
                }
            }
            catch (PickerInterruptedException)
            {
                result = false;
            }
            catch (Exception ex)
            {
                ExcelToDrawingUtility.MessageList.Add(ex.Message + 
                    ex.InnerException +
                    ex.StackTrace);
                throw (ex);
            }
            return result;
        }
        /// <summary>
        /// Opens the report named by ExcelToDrawingUtility.ReportName.
        /// </summary>
        private void ShowErrorReport()
        {

            lock (this)
            {
                Tekla.Structures.Model.Operations.Operation.DisplayReport(ExcelToDrawingUtility.ReportName);
            }

        }
        /// <summary>
        /// Takes the top-left corner of the points' bounding box: the smallest X with the largest
        /// Y. For example, (10,50) and (40,20) give (10,50).
        /// </summary>
        private static void GetStartAndEndPoints(List<Point> points, out Point startPoint)
        {
            double minX = points.Min(p => p.X);
            double minY = points.Min(p => p.Y);
            double maxX = points.Max(p => p.X);
            double maxY = points.Max(p => p.Y);
            startPoint = new Point(minX, maxY);
        }

        /// <summary>
        /// Each attribute still at its plugin default value gets a concrete value, mostly 0. The
        /// file paths are set through the data parameter and the rest through the Data property;
        /// Run passes Data itself, so both refer to one object.
        /// </summary>
        public void SetDefaultValues(ExcelToDrawingPluginData data)
        {
            //ファイル
            if (this.IsDefaultValue(data.ExcelFilePath1))
            {
                data.ExcelFilePath1 = string.Empty;
            }

            if (this.IsDefaultValue(data.ExcelFilePath2))
            {
                data.ExcelFilePath2 = string.Empty;
            }

            // A magnitude below 0.0001 also counts as unset. So a zero from the dialog becomes 25,
            // which Run turns into a factor of 0.25.
            if (this.IsDefaultValue(Data.ScaleFactor) || Math.Abs(Data.ScaleFactor) < 0.0001)
            {
                Data.ScaleFactor = 25;
            }

            if (this.IsDefaultValue(Data.HorAlign))
            {
                Data.HorAlign = 0;
            }

            if (this.IsDefaultValue(Data.VertAlign))
            {
                Data.VertAlign = 0;
            }

            if (this.IsDefaultValue(Data.FontNameOpt))
            {
                Data.FontNameOpt = 0;
            }

            if (this.IsDefaultValue(Data.FontSizeOpt))
            {
                Data.FontSizeOpt = 0;
            }

            if (this.IsDefaultValue(Data.FontSize))
            {
                Data.FontSize = 0.0;
            }

            if (this.IsDefaultValue(Data.FontColor))
            {
                Data.FontColor = 0;
            }

            if (this.IsDefaultValue(Data.FontBold))
            {
                Data.FontBold = 0;
            }

            if (this.IsDefaultValue(Data.FontItalic))
            {
                Data.FontItalic = 0;
            }

            if (this.IsDefaultValue(Data.CellColor))
            {
                Data.CellColor = 0;
            }

            if (this.IsDefaultValue(Data.ShowCell))
            {
                Data.ShowCell = 0;
            }

            if (this.IsDefaultValue(Data.TextHorAlign))
            {
                Data.TextHorAlign = 0;
            }

            if (this.IsDefaultValue(Data.TextVertAlign))
            {
                Data.TextVertAlign = 0;
            }

            if (this.IsDefaultValue(Data.CellBorderColor))
            {
                Data.CellBorderColor = 0;
            }


            if (this.IsDefaultValue(Data.ShowCellBorder))
            {
                Data.ShowCellBorder = 0;
            }

            if (this.IsDefaultValue(Data.CellBorderColor))
            {
                Data.CellBorderColor = 0;
            }

            if (this.IsDefaultValue(Data.BorderLineType))
            {
                Data.BorderLineType = 1; // solid line
            }



        }

    }
}
