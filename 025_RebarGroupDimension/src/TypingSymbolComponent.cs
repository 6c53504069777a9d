using Tekla.Structures.Drawing;

namespace RebarGroupDimension
{
    /// <summary>A symbol of a label (file and number), as high and as wide as the text beside it, drawn centred in its box.</summary>
    public class TypingSymbolComponent : TypingStructureComponent
    {
        private readonly Text.TextAttributes textAttributes;
        private Symbol.SymbolAttributes attributes;

        public TypingSymbolComponent(string symbolFile, int symbolIndex, Text.TextAttributes textAttributes)
        {
            this.SymbolFile = symbolFile;
            this.SymbolIndex = symbolIndex;
            this.textAttributes = textAttributes;
            this.attributes = new Symbol.SymbolAttributes();
        }

        public string SymbolFile { get; private set; }

        public int SymbolIndex { get; private set; }

        public override void CountSize()
        {
            double scale = this.View != null ? this.View.Attributes.Scale : 1.0;
            this.Width = this.textAttributes.Font.Height * scale;
            this.Height = this.Width;
        }

        public override void Prepare()
        {
            Tools.PrepareSymbolAttributes(ref this.attributes, this.textAttributes, this.GetAngle());
        }

        public override void Draw()
        {
            if (this.View != null && this.InsertionPoint != null)
            {
                new Symbol(this.View, this.GetCenterPoint(), new SymbolInfo(this.SymbolFile, this.SymbolIndex), this.attributes).Insert();
            }
        }
    }
}
