using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Forms = System.Windows.Forms;
using Newtonsoft.Json.Linq;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using TeklaStructures;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExcelToDrawing.Tests
{
    /// <summary>Runs the drawing plug-in the way the host does, on a model folder with one view (scale 20) made in each test.</summary>
    public class ExcelToDrawingTests : IDisposable
    {
        const double ViewScale = 20, PtToView = 25.4 / 72 * ViewScale;
        readonly string folder = Path.Combine(Path.GetTempPath(), "e2d-" + Guid.NewGuid().ToString("N"));

        public ExcelToDrawingTests()
        {
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(Root, "012_ExcelToDrawing", "example")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            ModelFolder.Open(folder);
            ExcelToDrawingUtility.MessageList.Clear();
        }

        public void Dispose()
        {
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        static string Root
        {
            get
            {
                string d = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(d, "Program.sln"))) d = Path.GetDirectoryName(d);
                return d;
            }
        }

        static string Dll => typeof(ExcelToDrawingPlugin).Assembly.Location;

        JObject Model => JObject.Parse(File.ReadAllText(Path.Combine(folder, "model.json")));

        /// <summary>Runs the plug-in on the workbook at the picked point (0, 0) and gives the drawing objects it left in view 2.</summary>
        List<JObject> Run(string workbook, params string[] values) => Run(workbook, null, values);

        /// <summary>The same through the plug-in's dialog when act is given: act runs on the open form.</summary>
        List<JObject> Run(string workbook, Action<PluginFormBase> act, params string[] values)
        {
            File.WriteAllText(Path.Combine(folder, "picks.txt"), "viewpoint 2 0 0 0");
            int first = (int)Model["NextId"];
            var arguments = new List<string> { "ExcelFilePath1=" + workbook, "ScaleFactor=100" };
            arguments.AddRange(values);
            var timer = new Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Forms.Application.OpenForms.OfType<PluginFormBase>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            if (act != null) timer.Start();
            List<string> lines = PluginRunner.Run(Dll, "ExcelToDrawing", arguments, act != null);
            Assert.Equal("Run returned True", lines.Last());
            ModelFolder.Open(folder);
            // The host's own record of the drawing plug-in is not one of the plug-in's objects.
            return Model["Objects"].Cast<JObject>().Where(o => (int?)o["ViewId"] == 2 && (int)o["Identifier"]["ID"] >= first && (string)o["$type"] != "Drawing.Plugin").ToList();
        }

        static List<JObject> OfType(List<JObject> objects, string type) => objects.Where(o => (string)o["$type"] == "Drawing." + type).ToList();

        static JObject TextOf(List<JObject> objects, string text) => OfType(objects, "Text").Single(o => (string)o["TextString"] == text);

        static double X(JToken point) => (double)point["X"];
        static double Y(JToken point) => (double)point["Y"];

        /// <summary>The half width of a text's frame in the view (the stand-in's plain font: 0.6 of the height a character).</summary>
        static double HalfWidth(JObject text) => ((string)text["TextString"]).Length * 0.6 * (double)text["Attributes"]["Font"]["Height"] * ViewScale / 2;

        /// <summary>A workbook of one sheet: each cell is given by its (row, column) from 0, its value and its style.</summary>
        string Workbook(Action<IWorkbook, ISheet> fill)
        {
            var book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            fill(book, sheet);
            string path = Path.Combine(folder, "book" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (var stream = File.Create(path)) book.Write(stream);
            return path;
        }

        static ICell Cell(ISheet sheet, int row, int column, object value, ICellStyle style = null)
        {
            ICell cell = (sheet.GetRow(row) ?? sheet.CreateRow(row)).CreateCell(column);
            if (value is double d) cell.SetCellValue(d); else if (value != null) cell.SetCellValue((string)value);
            if (style != null) cell.CellStyle = style;
            return cell;
        }

        [Fact]
        public void PlacesTheExampleScheduleAsATableEndingAtThePickedPoint()
        {
            List<JObject> objects = Run(Path.Combine(folder, "Schedule.xlsx"));

            // Ten cells: the title merged over three columns, then three rows of three.
            List<JObject> frames = OfType(objects, "Rectangle");
            Assert.Equal(10, frames.Count);
            // The picked point is the table's bottom-right corner; columns of 10, 18, 10 characters are 70, 126, 70 pixels of
            // 0.75 pt, plus 13 pt each.
            double width = (52.5 + 94.5 + 52.5 + 3 * 13) * PtToView, height = (15 + 15 + 15 + 30) * PtToView;
            JObject title = frames.First();
            Assert.Equal(-width, X(title["StartPoint"]), 3);
            Assert.Equal(height, Y(title["StartPoint"]), 3);
            Assert.Equal(0, X(title["EndPoint"]), 3);
            Assert.Equal(height - 15 * PtToView, Y(title["EndPoint"]), 3);
            Assert.Equal(0, frames.Min(f => Y(f["EndPoint"])), 3);

            // The title is bold, centred in the merged cell; 11 pt becomes 11 x 0.35278 x 0.9 mm.
            JObject titleText = TextOf(objects, "Steel schedule");
            Assert.True((bool)titleText["Attributes"]["Font"]["Bold"]);
            Assert.Equal(11 * 25.4 / 72 * 0.9, (double)titleText["Attributes"]["Font"]["Height"], 3);
            Assert.Equal(-width / 2, X(titleText["InsertionPoint"]), 3);
            Assert.False((bool)TextOf(objects, "B1")["Attributes"]["Font"]["Bold"]);

            // Every edge of every cell has a thin border: four lines a cell.
            Assert.Equal(40, OfType(objects, "Line").Count);
        }

        [Fact]
        public void PlacesTextsByTheirExcelAlignmentOrTheDialogs()
        {
            string book = Workbook((b, sheet) =>
            {
                ICellStyle centre = b.CreateCellStyle();
                centre.Alignment = HorizontalAlignment.Center;
                centre.VerticalAlignment = VerticalAlignment.Top;
                ICellStyle right = b.CreateCellStyle();
                right.Alignment = HorizontalAlignment.Right;
                right.VerticalAlignment = VerticalAlignment.Center;
                Cell(sheet, 0, 0, "text");
                Cell(sheet, 0, 1, 12.5);
                Cell(sheet, 0, 2, "mid", centre);
                Cell(sheet, 0, 3, "end", right);
            });
            double column = (48 + 13) * PtToView, row = 15 * PtToView, left = -4 * column;

            List<JObject> objects = Run(book);
            // General: a text to the left, a number to the right; Excel's default is the bottom.
            JObject text = TextOf(objects, "text"), number = TextOf(objects, "12.5"), mid = TextOf(objects, "mid"), end = TextOf(objects, "end");
            Assert.Equal(left + HalfWidth(text), X(text["InsertionPoint"]), 3);
            Assert.Equal((double)text["Attributes"]["Font"]["Height"] * ViewScale / 2, Y(text["InsertionPoint"]), 3);
            Assert.Equal(left + 2 * column - HalfWidth(number), X(number["InsertionPoint"]), 3);
            Assert.Equal(left + 2.5 * column, X(mid["InsertionPoint"]), 3);
            Assert.Equal(row - (double)mid["Attributes"]["Font"]["Height"] * ViewScale / 2, Y(mid["InsertionPoint"]), 3);
            Assert.Equal(-HalfWidth(end), X(end["InsertionPoint"]), 3);
            Assert.Equal(row / 2, Y(end["InsertionPoint"]), 3);

            // The dialog's Right (3) and Middle (2) replace Excel's alignment for every cell.
            objects = Run(book, "TextHorAlign=3", "TextVertAlign=2");
            text = TextOf(objects, "text");
            Assert.Equal(left + column - HalfWidth(text), X(text["InsertionPoint"]), 3);
            Assert.Equal(row / 2, Y(text["InsertionPoint"]), 3);
        }

        [Fact]
        public void PlacesANumberAlignedLeftInExcelToTheLeft()
        {
            string book = Workbook((b, sheet) =>
            {
                ICell cell = Cell(sheet, 0, 0, 12.5, b.CreateCellStyle());
                cell.CellStyle.Alignment = HorizontalAlignment.Left;
                cell.CellStyle.VerticalAlignment = VerticalAlignment.Center;
            });

            JObject number = TextOf(Run(book), "12.5");
            Assert.Equal(-(48 + 13) * PtToView + HalfWidth(number), X(number["InsertionPoint"]), 3);
        }

        [Fact]
        public void DrawsAMergedAreaAsOneCellAndSkipsTheCellsInIt()
        {
            string book = Workbook((b, sheet) =>
            {
                Cell(sheet, 0, 0, "tall");
                Cell(sheet, 0, 1, "a");
                Cell(sheet, 1, 1, "b");
                sheet.AddMergedRegion(new CellRangeAddress(0, 1, 0, 0));
            });
            List<JObject> frames = OfType(Run(book), "Rectangle");

            Assert.Equal(3, frames.Count);
            JObject tall = frames.Single(f => Y(f["StartPoint"]) - Y(f["EndPoint"]) > 20 * PtToView);
            Assert.Equal(30 * PtToView, Y(tall["StartPoint"]) - Y(tall["EndPoint"]), 3);
        }

        [Fact]
        public void WrapsATooWideTextOneWordALineAndKeepsAFittingOneWhole()
        {
            string book = Workbook((b, sheet) =>
            {
                ICellStyle wrap = b.CreateCellStyle();
                wrap.WrapText = true;
                Cell(sheet, 0, 0, "one two three four five six", wrap);
                Cell(sheet, 1, 0, "short one", wrap);
            });
            List<JObject> texts = OfType(Run(book), "Text");

            Assert.Equal(new[] { "six", "five", "four", "three", "two", "one", "short one" }, texts.Select(t => (string)t["TextString"]));
            double lineHeight = (double)texts[0]["Attributes"]["Font"]["Height"] * ViewScale;
            Assert.Equal(lineHeight, Y(texts[1]["InsertionPoint"]) - Y(texts[0]["InsertionPoint"]), 3);
        }

        [Fact]
        public void DrawsOnlyTheEdgesThatHaveABorderUnlessTheDialogHidesThem()
        {
            string book = Workbook((b, sheet) =>
            {
                ICellStyle bottom = b.CreateCellStyle();
                bottom.BorderBottom = BorderStyle.Thin;
                Cell(sheet, 0, 0, "x", bottom);
                Cell(sheet, 0, 1, "y");
            });
            double column = (48 + 13) * PtToView;

            JObject line = OfType(Run(book), "Line").Single();
            Assert.Equal(-2 * column, X(line["StartPoint"]), 3);
            Assert.Equal(-column, X(line["EndPoint"]), 3);
            Assert.Equal(0, Y(line["StartPoint"]), 3);
            Assert.Equal(0, Y(line["EndPoint"]), 3);

            List<JObject> hidden = Run(book, "ShowCellBorder=1", "ShowCell=1");
            Assert.Empty(OfType(hidden, "Line"));
            Assert.Empty(OfType(hidden, "Rectangle"));
        }

        [Fact]
        public void DrawsInTheColoursTheDialogNames()
        {
            string book = Workbook((b, sheet) =>
            {
                ICellStyle all = b.CreateCellStyle();
                all.BorderTop = BorderStyle.Thin;
                Cell(sheet, 0, 0, "x", all);
            });
            // Items: 0 Default, 1 Invisible, 2 Black, 3 Red, 4 Lime, 5 Blue, ..., 9 Brown, 11 Dark Blue.
            List<JObject> objects = Run(book, "FontColor=3", "CellColor=5", "CellBorderColor=11", "BorderLineType=2");

            Assert.Equal("Red", (string)TextOf(objects, "x")["Attributes"]["Font"]["Color"]);
            Assert.Equal("Blue", (string)OfType(objects, "Rectangle").Single()["Attributes"]["Line"]["Color"]);
            JObject line = OfType(objects, "Line").Single();
            Assert.Equal("DarkBlue", (string)line["Attributes"]["Line"]["Color"]);
            Assert.Equal("DashedLine", (string)line["Attributes"]["Line"]["Type"]);
        }

        [Fact]
        public void DialogOkDrawsTheTableWithTheValuesChosenInIt()
        {
            // The dialog starts from the example's standard values (its number boxes must hold numbers to close).
            Directory.CreateDirectory(Path.Combine(folder, "attributes"));
            File.Copy(Path.Combine(Root, "012_ExcelToDrawing", "example", "attributes", "ExcelToDrawing.standard"),
                Path.Combine(folder, "attributes", "ExcelToDrawing.standard"));

            List<JObject> objects = Run(Path.Combine(folder, "Schedule.xlsx"), form =>
            {
                // Item 3 of the font colour list is "Red".
                ((Forms.ComboBox)form.Controls.Find("comboBoxFontColor", true).Single()).SelectedIndex = 3;
                ((Forms.Button)form.Controls.Find("OK", true).Single()).PerformClick();
            });

            List<JObject> texts = OfType(objects, "Text");
            Assert.Contains(texts, t => (string)t["TextString"] == "Steel schedule");
            Assert.All(texts, t => Assert.Equal("Red", (string)t["Attributes"]["Font"]["Color"]));
        }

        [Fact]
        public void ReportsAWorkbookThatCannotBeOpenedInTheModelFolderAndDrawsNothing()
        {
            List<JObject> objects = Run(Path.Combine(folder, "missing.xlsx"));

            Assert.Empty(objects);
            string report = Directory.GetFiles(Path.GetDirectoryName(folder)).Concat(Directory.GetFiles(folder))
                .Single(f => f.StartsWith(folder) && f.EndsWith("_Error_Report.txt"));
            Assert.Contains("missing.xlsx", File.ReadAllText(report));
            File.Delete(report);
        }
    }
}
