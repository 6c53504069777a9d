// Stand-in for the host (see stubs/README.md): what the host's drawing export writes. The file is
// ASCII DXF in paper millimetres (origin at the sheet's lower left): the sheet's frame as four
// LINEs and a title block of TEXTs (name, mark, titles 1-3, revision) at its lower right. There is
// no DWG writer here: a .dwg file gets the same DXF text.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Tekla.Structures.Internal
{
    internal static class DrawingExport
    {
        /// <summary>XS_DRAWING_PLOT_FILE_DIRECTORY; ".\" starts a path in the model folder; none is the model folder.</summary>
        internal static string PlotFolder()
        {
            string folder = ModelFolder.Option("XS_DRAWING_PLOT_FILE_DIRECTORY") ?? "";
            if (folder.StartsWith(@".\") || folder.StartsWith("./")) return Path.Combine(ModelFolder.Path, folder.Substring(2));
            return folder.Length == 0 ? ModelFolder.Path : folder;
        }

        internal static void Write(Drawing.Drawing drawing, string file)
        {
            double w = drawing.SheetWidth, h = drawing.SheetHeight;
            var dxf = new List<string> { "0", "SECTION", "2", "ENTITIES" };
            void Line(double x1, double y1, double x2, double y2) =>
                dxf.AddRange(new[] { "0", "LINE", "8", "0", "10", N(x1), "20", N(y1), "11", N(x2), "21", N(y2) });
            Line(10, 10, w - 10, 10); Line(w - 10, 10, w - 10, h - 10); Line(w - 10, h - 10, 10, h - 10); Line(10, h - 10, 10, 10);
            string[] block = { drawing.Name, drawing.Mark, drawing.Title1, drawing.Title2, drawing.Title3, drawing.RevisionMark };
            for (int i = 0; i < block.Length; i++)
                dxf.AddRange(new[] { "0", "TEXT", "8", "0", "10", N(w - 120), "20", N(15 + 7 * (block.Length - 1 - i)), "40", "3.5", "1", block[i] ?? "" });
            dxf.AddRange(new[] { "0", "ENDSEC", "0", "EOF" });
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, dxf);
        }

        static string N(double v) => v.ToString("0.###", CultureInfo.InvariantCulture);
    }
}
