// Stand-in for Excel (see stubs/README.md): the font of a cell (of a range's first cell).
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Font
    {
        readonly IFont font;

        internal Font(IFont font) { this.font = font; }

        public dynamic Name => font.FontName;
        /// <summary>In points.</summary>
        public dynamic Size => font.FontHeightInPoints;
        public dynamic Bold => font.IsBold;
        public dynamic Italic => font.IsItalic;
        public dynamic Superscript => font.TypeOffset == FontSuperScript.Super;
        public dynamic Subscript => font.TypeOffset == FontSuperScript.Sub;
    }
}
