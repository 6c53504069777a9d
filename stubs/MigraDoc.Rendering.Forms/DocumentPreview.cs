// Stand-in for MigraDoc's WinForms DocumentPreview (the GDI build, not served). It reads the
// document from its DDL text, lays it out with the served MigraDoc renderer (the page count and
// what stands on each page are real) and shows the current page plainly: the text of its
// paragraphs and table rows, one line each, in a read-only box.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.IO;
using MigraDoc.DocumentObjectModel.Tables;
using PdfSharp.Fonts;

namespace MigraDoc.Rendering.Forms
{
    public enum Zoom { BestFit, FullPage, OriginalSize }

    public delegate void PagePreviewEventHandler(object sender, EventArgs e);

    public class DocumentPreview : UserControl
    {
        readonly TextBox box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
        DocumentRenderer renderer;
        string ddl;
        int page;

        public DocumentPreview()
        {
            Controls.Add(box);
        }

        public event PagePreviewEventHandler PageChanged;

        public Zoom Zoom { get; set; }

        public int PageCount => renderer?.FormattedDocument.PageCount ?? 0;

        public string Ddl
        {
            get => ddl;
            set
            {
                ddl = value;
                if (GlobalFontSettings.FontResolver == null && GlobalFontSettings.FallbackFontResolver == null)
                    GlobalFontSettings.FallbackFontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
                renderer = new DocumentRenderer(DdlReader.DocumentFromString(value));
                renderer.PrepareDocument(new PdfSharp.Events.RenderEvents());
                Page = 1;
            }
        }

        public int Page
        {
            get => page;
            set
            {
                page = Math.Max(1, Math.Min(value, PageCount));
                box.Lines = renderer == null ? new string[0] : renderer.GetDocumentObjectsFromPage(page).SelectMany(Lines).ToArray();
                PageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void PrevPage() => Page = page - 1;

        public void NextPage() => Page = page + 1;

        static IEnumerable<string> Lines(DocumentObject o)
        {
            if (o is Paragraph p) return new[] { Text(p.Elements) };
            if (o is Table t) return t.Rows.Cast<Row>().Select(r => string.Join(" | ", r.Cells.Cast<Cell>().Select(c => string.Join(" ", c.Elements.OfType<Paragraph>().Select(cp => Text(cp.Elements))))));
            return Enumerable.Empty<string>();
        }

        static string Text(ParagraphElements elements) =>
            string.Concat(elements.Cast<DocumentObject>().Select(e => e is Text t ? t.Content : e is Character c && c.SymbolName == SymbolName.Tab ? "\t" : ""));
    }
}
