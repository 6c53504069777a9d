// Stand-in for the host API (see stubs/README.md): a piece of text in a mark's content, in a font.
namespace Tekla.Structures.Drawing
{
    public class TextElement
    {
        public TextElement(string value, FontAttributes font)
        {
            Value = value;
            Font = font ?? new FontAttributes();
        }

        public string Value { get; set; }
        public FontAttributes Font { get; set; }

        public override string ToString() => Value;
    }
}
