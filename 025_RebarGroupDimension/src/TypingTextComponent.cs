using Tekla.Structures.Drawing;

namespace RebarGroupDimension
{
    /// <summary>A text of a label, sized by the view's measure of it and drawn centred in its box.</summary>
    public class TypingTextComponent : TypingStructureComponent
    {
        private Text.TextAttributes attributes;

        public TypingTextComponent(string text, Text.TextAttributes attributes)
        {
            this.TextString = text;
            this.attributes = attributes;
        }

        public string TextString { get; private set; }

        public override void CountSize()
        {
            double width;
            double height;
            Tools.CalculateTextBoxSizes(this.View, this.TextString, out width, out height, this.attributes);
            this.Width = width;
            this.Height = height;
        }

        public override void Prepare()
        {
            Tools.PrepareTextAttributes(ref this.attributes, this.attributes, this.GetAngle());
        }

        public override void Draw()
        {
            if (this.View != null && this.InsertionPoint != null && !string.IsNullOrEmpty(this.TextString))
            {
                new Text(this.View, this.GetCenterPoint(), this.TextString, this.attributes).Insert();
            }
        }
    }
}
