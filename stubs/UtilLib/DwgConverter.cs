// Stand-in for UtilLib's DwgConverter (a DXF/DWG to PDF converter). It reads an ASCII DXF file's
// LINE and TEXT entities (paper millimetres, origin at the sheet's lower left) and draws them on
// one PDF page of the sheet's size. Fonts: the served PDFsharp's failsafe resolver.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace UtilLib
{
    public static class DwgConverter
    {
        public enum OutputType { OT_PDF }

        static string lastError = "";

        public static bool ConvertDrawingFile(string inputFile, string outputFile, OutputType outputType, int penTable, string layout,
            bool monochrome, bool embedFonts, bool fitToPage, double width, double height, bool landscape)
        {
            lastError = "";
            try
            {
                if (GlobalFontSettings.FontResolver == null && GlobalFontSettings.FallbackFontResolver == null)
                    GlobalFontSettings.FallbackFontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
                string[] lines = File.ReadAllLines(inputFile);
                var document = new PdfDocument();
                PdfPage page = document.AddPage();
                page.Width = XUnit.FromMillimeter(width);
                page.Height = XUnit.FromMillimeter(height);
                using (XGraphics g = XGraphics.FromPdfPage(page))
                {
                    Func<double, double> x = v => XUnit.FromMillimeter(v).Point;
                    Func<double, double> y = v => page.Height.Point - XUnit.FromMillimeter(v).Point;
                    for (int i = 0; i + 1 < lines.Length; i += 2)
                    {
                        if (lines[i].Trim() != "0") continue;
                        string entity = lines[i + 1].Trim();
                        if (entity != "LINE" && entity != "TEXT") continue;
                        var codes = new Dictionary<string, string>();
                        for (int j = i + 2; j + 1 < lines.Length && lines[j].Trim() != "0"; j += 2) codes[lines[j].Trim()] = lines[j + 1].Trim();
                        Func<string, double> n = c => codes.TryGetValue(c, out string v) ? double.Parse(v, CultureInfo.InvariantCulture) : 0;
                        if (entity == "LINE")
                            g.DrawLine(XPens.Black, x(n("10")), y(n("20")), x(n("11")), y(n("21")));
                        else
                            g.DrawString(codes.TryGetValue("1", out string text) ? text : "", new XFont("Arial", XUnit.FromMillimeter(Math.Max(n("40"), 1)).Point),
                                XBrushes.Black, x(n("10")), y(n("20")));
                    }
                }
                document.Save(outputFile);
                return true;
            }
            catch (Exception e) when (e is IOException || e is FormatException || e is UnauthorizedAccessException)
            {
                lastError = e.Message;
                return false;
            }
        }

        /// <summary>The last conversion's error code (1 after a failure, else 0) and its text.</summary>
        public static int GetLastConvertError(ref string error)
        {
            error = lastError;
            return lastError.Length > 0 ? 1 : 0;
        }
    }
}
