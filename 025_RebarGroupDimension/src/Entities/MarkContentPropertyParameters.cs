namespace RebarGroupDimension.Entities
{
    /// <summary>The content of a range's mark: its bar count and spacing, the mark item strings, position and size.</summary>
    public class MarkContentPropertyParameters
    {
        public MarkContentPropertyParameters(int count, double space, string markParseString, string numberMarkParseString, string positionNumber, string size)
        {
            this.Count = count;
            this.Space = space;
            this.MarkParseString = markParseString;
            this.NumberMarkParseString = numberMarkParseString;
            this.PositionNumber = positionNumber;
            this.Size = size;
        }

        public int Count { get; private set; }

        public double Space { get; private set; }

        public string MarkParseString { get; private set; }

        public string NumberMarkParseString { get; private set; }

        public string PositionNumber { get; private set; }

        public string Size { get; private set; }
    }
}
