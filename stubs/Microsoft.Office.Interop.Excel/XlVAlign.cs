// Stand-in for Excel (see stubs/README.md): vertical alignments, by Excel's numbers.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlVAlign
    {
        xlVAlignBottom = -4107,
        xlVAlignCenter = -4108,
        xlVAlignDistributed = -4117,
        xlVAlignJustify = -4130,
        xlVAlignTop = -4160
    }
}
