/*
 * Holds one table cell's text, font, alignment and border settings, and draws the cell into a
 * Tekla drawing view as a rectangle, border lines and text. CaluculateReferencePoints turns X, Y,
 * Width and Height into two corner points, and every drawing method positions its objects from
 * those corners, so it must run before any of them. DrawText handles the text. When wrapping is on
 * and the value is wider than the cell, each word goes on its own line, and words wider than the
 * cell are cut into chunks. Otherwise the value is inserted as a single text, at half size for
 * subscript or superscript. Each text is inserted, measured by reading its frame size through
 * reflection, then moved to its aligned position, and failed insertions are recorded in
 * ExcelToDrawingUtility.MessageList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ExcelToDrawing;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Line = Tekla.Structures.Drawing.Line;

namespace ExcelToDrawing
{
    public class Cell
    {
        /// <summary>
        /// Sets the drawing defaults only. Width, Height, X, Y, RowIndex and ColumnIndex stay 0,
        /// and CellBordersLocationList stays null until the caller fills them.
        /// </summary>
        public Cell(string value = "")
        {
            HorAlignment = HorizontalAlignment.Middle;
            VerAlignment = VerticalAlignment.Middle;

            FontName = "Arial";
            Bold = false;
            Italic = false;
            FontSize = 12;
            FontColor = DrawingColors.Black;

            ShowCellBorders = false;
            CellColor = DrawingColors.Black;

            Value = value;
            TextHorAlignment = TextHorizontalAlignment.Left;
            TextVerAlignment = TextVerticalAlignment.Middle;

            ShowCell = true;
            CellColor = DrawingColors.Black;
            ShowCellBorders = false;
            BorderLineType = LineTypes.SolidLine;
            BorderColor = DrawingColors.Blue;
            WrapText = false;
            SubScript = false;
            SuperScript = false;

        }

        /// <summary>
        /// CellList.CalculateSize multiplies these in place by ScaleFactor times ViewScale, so they
        /// are in drawing units only after that call.
        /// </summary>
        public double Width { get; set; }
        public double Height { get; set; }

        /// <summary>
        /// Zero-based row and column used by CellList.CalculateXY to sum the heights of the rows
        /// above and the widths of the columns to the left.
        /// </summary>
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }

        public string FontName { get; set; }
        public double FontSize { get; set; }

        public bool Italic { get; set; }
        public bool Bold { get; set; }

        /// <summary>
        /// X is the cell's smaller X edge and Y its larger Y edge, so the cell spans X to X + Width
        /// and Y - Height to Y.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }

        public string Value { get; set; }

        public HorizontalAlignment HorAlignment { get; set; }
        public VerticalAlignment VerAlignment { get; set; }
        /// <summary>
        /// Only these two text alignments are read when placing text; they pick the offsets added
        /// to the text insertion point.
        /// </summary>
        public TextHorizontalAlignment TextHorAlignment { get; set; }
        public TextVerticalAlignment TextVerAlignment { get; set; }

        public DrawingColors FontColor { get; set; }
        public DrawingColors CellColor { get; set; }
        public bool ShowCellBorders { get; set; }
        public bool ShowCell { get; set; }
        public LineTypes BorderLineType { get; set; }
        public DrawingColors BorderColor { get; set; }
        /// <summary>
        /// Read only when ShowCellBorders is true; it must then be a non-null array, and None
        /// entries are skipped.
        /// </summary>
        public CellBordersLocation[] CellBordersLocationList { get; set; }

        /// <summary>
        /// Enables the word-per-line path in WrappedTextMainMethod; that path ignores SubScript and
        /// SuperScript.
        /// </summary>
        public bool WrapText { get; set; }

        /// <summary>
        /// SubScript and SuperScript both draw the value at half the font size; if both are set,
        /// SubScript is used.
        /// </summary>
        public bool SubScript { get; set; }

        public bool SuperScript { get; set; }

        /// <summary>
        /// Set only by CaluculateReferencePoints. It holds (X, Y), while topRightPoint holds (X +
        /// Width, Y - Height).
        /// </summary>
        private Point bottomLeftPoint;

        private Point topRightPoint;

        /// <summary>
        /// Lower bound applied by GetVerifiedFontSize to every scaled font size.
        /// </summary>
        private const double MinimumAllowedFontSize = 1.0;

        /// <summary>
        /// Used for both arrowhead sizes together with NoArrow, so border lines get no visible
        /// heads.
        /// </summary>
        private const double DefaultArrowDimension = 0.0;

        /// <summary>
        /// Returns Value as it is, so a cell whose Value was set to null gives null here.
        /// </summary>
        public override string ToString()
        {
            return this.Value;
        }

        /// <summary>
        /// Must run after X, Y, Width and Height are final and before DrawCell, DrawBorderLine or
        /// DrawText. CellList.DrawCells calls it first for each cell.
        /// </summary>
        public void CaluculateReferencePoints()
        {
            //Calculating for  ResizeToContent()
            this.bottomLeftPoint = new Point(this.X, this.Y);
            // Example: X 10, Y 50, Width 40, Height 20 gives corners (10, 50) and (50, 30).
            this.topRightPoint = new Point(this.X + this.Width, this.Y - this.Height);
        }

        /// <summary>
        /// Draws the outline between the two reference points in the given color. A failed insert
        /// only adds a message, and drawing of the other parts goes on.
        /// </summary>
        public void DrawCell(ViewBase viewBase, DrawingColors cellColor)
        {
            var rect = new Tekla.Structures.Drawing.Rectangle(viewBase, this.bottomLeftPoint, topRightPoint);
            rect.Attributes.Line.Color = cellColor;
            var inserted = rect.Insert();
            if (!inserted)
            {
                ExcelToDrawingUtility.MessageList.Add("DrawCell method: DrawCell failed");
            }
        }

        /// <summary>
        /// Each listed location becomes its own line, so a repeated location draws a repeated line.
        /// None (an edge without a border) draws nothing.
        /// </summary>
        public void DrawBorderLine(ViewBase viewBase, DrawingColors borderColor, LineTypes borderLineType, CellBordersLocation[] bordersLocationList)
        {
            // The same variable is reused for each border, and each line is inserted on its own.
            Line line = null;

            // Where throws ArgumentNullException if the array is null, so callers must pass an
            // array.
            foreach (var cellBordersLocation in bordersLocationList.Where(location => location != CellBordersLocation.None))
            {
                var borderLineStartPoint = this.CalculateBorderLineStartPoint(cellBordersLocation);
                var borderLineEndPoint = this.CalculateBorderLineEndPoint(cellBordersLocation);
                line = new Line(viewBase, borderLineStartPoint, borderLineEndPoint);
                line.Attributes.Line.Color = borderColor;
                line.Attributes.Line.Type = borderLineType;
                // Removes arrowheads so the line reads as a plain cell edge.
                line.Attributes.Arrowhead = new ArrowheadAttributes(ArrowheadPositions.None, ArrowheadTypes.NoArrow, DefaultArrowDimension, DefaultArrowDimension);
                var inserted = line.Insert();
                // A failure is logged and the loop continues with the remaining locations.
                if (!inserted)
                {
                    ExcelToDrawingUtility.MessageList.Add("DrawBorderLine method: DrawBorderLine failed");
                }
            }
        }

        /// <summary>
        /// Pairs with CalculateBorderLineEndPoint; together they give the edge for one location,
        /// using the corners from CaluculateReferencePoints.
        /// </summary>
        public Point CalculateBorderLineStartPoint(CellBordersLocation cellBordersLocation)
        {
            var borderLineStartPoint = new Point();

            //calculate the border line start.
            //take the fact that the cells do not end with the cell but cell without  the line
            switch (cellBordersLocation)
            {
                // With corners (10, 50) and (50, 30): Top runs (10, 50)–(50, 50), Bottom (10,
                // 30)–(50, 30), Left (10, 50)–(10, 30), and Right (50, 30)–(50, 50).
                case CellBordersLocation.Top:
                    borderLineStartPoint = new Point(this.bottomLeftPoint.X, this.bottomLeftPoint.Y);
                    break;
                case CellBordersLocation.Bottom:
                    borderLineStartPoint = new Point(this.bottomLeftPoint.X, this.topRightPoint.Y);
                    break;
                case CellBordersLocation.Left:
                    borderLineStartPoint = new Point(this.bottomLeftPoint.X, this.bottomLeftPoint.Y);
                    break;
                case CellBordersLocation.Right:
                    borderLineStartPoint = new Point(this.topRightPoint.X, this.topRightPoint.Y);
                    break;
                // None returns a point built with the parameterless constructor; DrawBorderLine
                // filters None out before calling.
                default:
                    break;
            }

            return borderLineStartPoint;
        }

        /// <summary>
        /// Each case returns the other end of the edge started in CalculateBorderLineStartPoint, so
        /// the two switches must stay in step.
        /// </summary>
        public Point CalculateBorderLineEndPoint(CellBordersLocation cellBordersLocation)
        {
            Point borderLineEndPoint = new Point();

            switch (cellBordersLocation)
            {
                case CellBordersLocation.Top:
                    borderLineEndPoint = new Point(this.topRightPoint.X, this.bottomLeftPoint.Y);
                    break;
                case CellBordersLocation.Bottom:
                    borderLineEndPoint = new Point(this.topRightPoint.X, this.topRightPoint.Y);
                    break;
                case CellBordersLocation.Left:
                    borderLineEndPoint = new Point(this.bottomLeftPoint.X, this.topRightPoint.Y);
                    break;
                case CellBordersLocation.Right:
                    borderLineEndPoint = new Point(this.topRightPoint.X, this.bottomLeftPoint.Y);
                    break;
                default:
                    break;
            }

            return borderLineEndPoint;
        }

        /// <summary>
        /// Font settings come from the cell argument, while Value, Width, Height and the corners
        /// come from this instance. CellList passes the cell itself, so both are the same object
        /// there.
        /// </summary>
        public void DrawText(ViewBase viewBase, Cell cell, double scaleFactor, ExcelToDrawingPlugin.ExcelToDrawingPluginData data)
        {
            //check if the text should be wrapped or not
            var isWrappedText = false;

            if (cell.WrapText)
            {
                isWrappedText = WrappedTextMainMethod(viewBase, cell, scaleFactor);
            }

            // Also reached when wrapping is on but the wrapped path produced no lines, for example
            // a value wider than the cell made only of spaces.
            if (!isWrappedText)
            {
                //Draw not wrapped text
                NotWrappedText(viewBase, cell, scaleFactor);
            }
        }

        /// <summary>
        /// Builds the list of lines and hands it to WrappedText. If the whole value fits in Width,
        /// it stays one line. Otherwise each space-separated word becomes its own line, even short
        /// words that could share a line, and words wider than the cell are cut into chunks.
        /// Returns whether any line was produced.
        /// </summary>
        private bool WrappedTextMainMethod(ViewBase viewBase, Cell cell, double scaleFactor)
        {
            //List of text width
            var stringWidthList = new List<string>();
            
            //Text height
            double height = 0.0;

            //calculate the font size
            var fontSize = GetVerifiedFontSize(cell.FontSize*scaleFactor);

            // One font object serves both the measuring texts and the chunk decisions, so measured
            // widths match the size used for drawing.
            FontAttributes font = new FontAttributes(cell.FontColor, fontSize, cell.FontName, cell.Italic, cell.Bold);
            //draw a test text, after drawing , we can check if this long text is greater than the cell length
            var pointTest = new Point();

            // Inserted at the origin only to be measured by GetTextSize; it is deleted after the
            // words are handled.
            var textTest = new Tekla.Structures.Drawing.Text(viewBase, pointTest, this.Value);

            textTest.Attributes.UseWordWrapping = false;
            textTest.Attributes.PlacingAttributes = new PlacingAttributes();
            textTest.Attributes.PreferredPlacing = PreferredTextPlacingTypes.PointPlacingType();
            textTest.Attributes.Font = font;

            textTest.Insert();

            //Get the with and height of the text
            double testTextWidth;
            
            // The height measured here is the line spacing WrappedText uses for stacking all
            // lines.
            GetTextSize(textTest, out testTextWidth, out height);

            var cellWidth = Width;
            //chek if the cell width is greater than the wordth of the text
            var textWidthGreater = false;
            // Only a value wider than the cell is split; otherwise the value is added whole after
            // the loop.
            if (cellWidth < testTextWidth)
            {
                textWidthGreater = true;
                //split the text by word
                var words = this.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                //Loop on each word and get the width; and check each word if the cell width is greater than
                foreach (var word in words)
                {
                    // Each word gets its own measuring text, which is inserted, measured and
                    // deleted in the same pass.
                    var tmpPoint = new Point();
                    var tmpTextTest = new Tekla.Structures.Drawing.Text(viewBase, tmpPoint, word);

                    tmpTextTest.Attributes.UseWordWrapping = false;
                    tmpTextTest.Attributes.PlacingAttributes = new PlacingAttributes();
                    tmpTextTest.Attributes.PreferredPlacing = PreferredTextPlacingTypes.PointPlacingType();
                    tmpTextTest.Attributes.Font = font;

                    tmpTextTest.Insert();

                    double tempTestTextWidth;
                    
                    double tempTestTextHeight;
                    GetTextSize(tmpTextTest, out tempTestTextWidth, out tempTestTextHeight);


                    //Chek iF the word is not lonegr than cell width
                    if (cellWidth < tempTestTextWidth)
                    {
                        //Calculate the approximate additional lines resulted from splitting the word
                        double additionalLinesFloat = (tempTestTextWidth/cellWidth);
                        //test case: 2.44
                        //take the number
                        int additionalLines = (int) additionalLinesFloat;
                        //We are interested only to the DECIMAL part
                        var decimalPart = (int) ((additionalLinesFloat - (int) additionalLinesFloat)*100);
                        //check if the decimal part is greater than 50
                        if (decimalPart > 50)
                        {
                            // A fraction above .50 rounds up: ratio 2.6 gives 3 pieces. Ratio 2.44
                            // and ratio 2.50 both keep 2, because 50 is not above 50. The ratio is
                            // above 1 here, so the count is at least 1.
                            additionalLines = (int) (Math.Ceiling(additionalLinesFloat));
                        }
                        else
                        {
                            additionalLines = (int) additionalLinesFloat;
                        }
                        //Now we have the additionnal line, we should check how many characters we should take to form the additional line
                        //We calculate the approximate characters in order to split the large text into many lines
                        double numberOfSpiltetCharsFloat = (word.Length/(double) additionalLines);
                        int numberOfSpiltetChars = 0;
                        //Get the number before the dot
                        //If this number has a DECIMAL part, 
                        var decimalNumber = (int) ((numberOfSpiltetCharsFloat - (int) numberOfSpiltetCharsFloat)*100);
                        // Any fraction of .01 or more rounds the chunk length up. Ten characters
                        // in 3 pieces gives 3.33, so the chunk length is 4. A fraction below .01,
                        // such as 3.005, is cut down to 3.
                        if (decimalNumber > 0)
                        {
                            numberOfSpiltetChars = (int) (Math.Ceiling(numberOfSpiltetCharsFloat));
                        }
                        else
                        {
                            numberOfSpiltetChars = (int) numberOfSpiltetCharsFloat;
                        }
                        //Now we should split the large word into characters list, each item of this list has a lenght equals to 'numberOfSpiltetChars'
                        var splittedString = SplitLongString(word, numberOfSpiltetChars);
                        //Convert the splitted string from IEnumberable to list<string>
                        stringWidthList.AddRange(splittedString.Cast<string>());
                        //Get the number of character ellements
                        var totalCharCount = splittedString.Sum(element => element.Length);
                        // Characters left over after the full chunks become one shorter last
                        // piece. For example, "abcdefghij" with chunk length 4 gives "abcd" and
                        // "efgh" from SplitLongString, then "ij" here.
                        var charCounter = word.Length - totalCharCount;
                        if (charCounter > 0)
                        {
                            var lastString = word.Substring(totalCharCount, charCounter);
                            stringWidthList.Add(lastString);
                        }
                    }
                    else
                    {
                        // A word that fits still takes a whole line of its own.
                        stringWidthList.Add(word);
                    }

                    //At the end, delete the test text: tmpTextTest
                    tmpTextTest.Delete();
                }
            }
            // The measuring text is removed before anything visible is drawn.
            textTest.Delete();

            if (!textWidthGreater)
            {
                // Fits in the cell: the whole value becomes a single line.
                stringWidthList.Add(this.Value);
            }

            WrappedText(viewBase, cell, scaleFactor, stringWidthList, height);
            // False only when the value was wider than the cell but had no words; DrawText then
            // draws it unwrapped.
            return stringWidthList.Count > 0;
        }

        /// <summary>
        /// Returns only full-length pieces: the count is Length / size by integer division, so any
        /// remainder is left to the caller. Example: length 10, size 4 gives 2 pieces.
        /// </summary>
        private static IEnumerable<string> SplitLongString(string originalString, int size)
        {
            return Enumerable.Range(0, originalString.Length / size).Select(i => originalString.Substring(i * size, size));
        }

        /// <summary>
        /// SubScript is checked first, so a cell with both flags set is drawn as subscript.
        /// </summary>
        private void NotWrappedText(ViewBase viewBase, Cell cell, double scaleFactor)
        {
            //Implemetation of a non wrapped text drawing

            if (cell.SubScript || cell.SuperScript)
            {
                if (cell.SubScript)
                {
                    SubScriptMethod(viewBase, cell, scaleFactor);
                }
                else
                {
                    SuperScriptMethod(viewBase, cell, scaleFactor);
                }

            }
            else
            {
                InsertNotWrappedText(viewBase, cell, scaleFactor);
            }
        }

        /// <summary>
        /// Inserts the text at the cell's lower corner (X, Y - Height), measures it, then shifts it
        /// by the alignment offsets and modifies it. The text must be inserted first, because the
        /// offsets depend on its measured size.
        /// </summary>
        private void InsertNotWrappedText(ViewBase viewBase, Cell cell, double scaleFactor)
        {
            Point insertPoint = new Point(this.bottomLeftPoint.X, topRightPoint.Y);
            var text = new Tekla.Structures.Drawing.Text(viewBase, insertPoint, this.Value);

            text.Attributes.UseWordWrapping = false;
            text.Attributes.PlacingAttributes = new PlacingAttributes();
            text.Attributes.PreferredPlacing = PreferredTextPlacingTypes.PointPlacingType();
            DrawingColors textColor = cell.FontColor;
            // The font size is scaled for the view and raised to at least MinimumAllowedFontSize.
            var fontSize = GetVerifiedFontSize(cell.FontSize*scaleFactor);
            text.Attributes.Font = new FontAttributes(textColor, fontSize, cell.FontName, cell.Italic, cell.Bold);
            var inserted = text.Insert();
            if (inserted)
            {
                //draw the text
                double textWidth, textHeight;
                GetTextSize(text, out textWidth, out textHeight);

                //Calculate the X effect according to the cell alignment
                double verticalAlignmentFactorX;
                // With Width 40 and text width 10, Left adds 5, Middle 20 and Right 35. The
                // default branch is reached only by values outside the enum.
                switch (cell.TextHorAlignment)
                {
                    case TextHorizontalAlignment.Left:
                        verticalAlignmentFactorX = textWidth/2;
                        break;
                    case TextHorizontalAlignment.Middle:
                        verticalAlignmentFactorX = Width/2;
                        break;
                    case TextHorizontalAlignment.Right:
                        verticalAlignmentFactorX = Width - textWidth/2;
                        break;
                    default:
                        verticalAlignmentFactorX = 0;
                        break;
                }


                //Calculate the Y effect according to the cell alignment
                double horizontalAlignmentFactorY;
                // With Height 20 and text height 4, Top adds 18, Middle 10 and Bottom 2 above the
                // lower edge. The default branch, for values outside the enum, would add 8.
                switch (cell.TextVerAlignment)
                {
                    case TextVerticalAlignment.Top:
                        horizontalAlignmentFactorY = Height - (textHeight/2);
                        break;
                    case TextVerticalAlignment.Middle:
                        horizontalAlignmentFactorY = Height/2;
                        break;
                    case TextVerticalAlignment.Bottom:
                        horizontalAlignmentFactorY = (textHeight/2);
                        break;
                    default:
                        horizontalAlignmentFactorY = (Height - textHeight)/2;
                        break;
                }

                //Update coordinates
                insertPoint.X = (insertPoint.X) + verticalAlignmentFactorX;
                // Both offsets are measured from the lower corner, so the final point lies inside
                // the cell for texts smaller than the cell.
                insertPoint.Y = (insertPoint.Y) + horizontalAlignmentFactorY;

                text.InsertionPoint = insertPoint;
                // Applies the moved insertion point to the text that is already inserted.
                text.Modify();
            }
            else
            {
                // On failure the text is not positioned, and only a message is recorded.
                ExcelToDrawingUtility.MessageList.Add("InsertNotWrappedText: Text insertion failed");
            }
        }

        /// <summary>
        /// Same steps as InsertNotWrappedText, but with half the font size.
        /// </summary>
        private void SuperScriptMethod(ViewBase viewBase, Cell cell, double scaleFactor)
        {
            bool inserted = false;
            var insertPoint = new Point(this.bottomLeftPoint.X, topRightPoint.Y);
            var text = new Tekla.Structures.Drawing.Text(viewBase, insertPoint, this.Value);
            text.Attributes.UseWordWrapping = false;
            text.Attributes.PlacingAttributes = new PlacingAttributes();
            text.Attributes.PreferredPlacing = PreferredTextPlacingTypes.PointPlacingType();
            DrawingColors textColor = cell.FontColor;
            // Halving happens before the lower bound, so cell font 12 with scale 0.9 gives 5.4,
            // and a result under 1 is raised to 1.
            var fontSize = GetVerifiedFontSize(cell.FontSize/2*scaleFactor);
            text.Attributes.Font = new FontAttributes(textColor, fontSize, cell.FontName, cell.Italic, cell.Bold);
            inserted = text.Insert();
            if (inserted)
            {
                //draw the text
                double textWidth, textHeight;
                GetTextSize(text, out textWidth, out textHeight);

                //Calculate the X effect according to the cell alignment
                double verticalAlignmentFactorX;
                switch (cell.TextHorAlignment)
                {
                    case TextHorizontalAlignment.Left:
                        verticalAlignmentFactorX = textWidth/2;
                        break;
                    case TextHorizontalAlignment.Middle:
                        verticalAlignmentFactorX = Width/2;
                        break;
                    case TextHorizontalAlignment.Right:
                        verticalAlignmentFactorX = Width - textWidth/2;
                        break;
                    default:
                        verticalAlignmentFactorX = 0;
                        break;
                }

                //Calculate the Y effect according to the cell alignment
                double horizontalAlignmentFactorY;
                switch (cell.TextVerAlignment)
                {
                    case TextVerticalAlignment.Top:
                        horizontalAlignmentFactorY = Height - (textHeight/2);
                        break;
                    case TextVerticalAlignment.Middle:
                        horizontalAlignmentFactorY = Height/2;
                        break;
                    case TextVerticalAlignment.Bottom:
                        horizontalAlignmentFactorY = (textHeight/2);
                        break;
                    default:
                        horizontalAlignmentFactorY = (Height - textHeight)/2;
                        break;
                }

                //Update coordinates
                insertPoint.X = insertPoint.X + verticalAlignmentFactorX;
                insertPoint.Y = insertPoint.Y + horizontalAlignmentFactorY;

                text.InsertionPoint = insertPoint;
                text.Modify();
            }
            else
            {
                ExcelToDrawingUtility.MessageList.Add("SuperScriptMethod: Text insertion failed");
            }
        }

        /// <summary>
        /// Apart from its failure message, the steps match SuperScriptMethod, including the halved
        /// font and the placement from the lower corner.
        /// </summary>
        private void SubScriptMethod(ViewBase viewBase, Cell cell, double scaleFactor)
        {
            bool inserted = false;
            var insertPoint = new Point(this.bottomLeftPoint.X, topRightPoint.Y);
            var text = new Tekla.Structures.Drawing.Text(viewBase, insertPoint, this.Value);
            text.Attributes.UseWordWrapping = false;
            text.Attributes.PlacingAttributes = new PlacingAttributes();
            text.Attributes.PreferredPlacing = PreferredTextPlacingTypes.PointPlacingType();
            DrawingColors textColor = cell.FontColor;
            var fontSize = GetVerifiedFontSize(cell.FontSize/2*scaleFactor);
            text.Attributes.Font = new FontAttributes(textColor, fontSize, cell.FontName, cell.Italic, cell.Bold);
            inserted = text.Insert();

            if (inserted)
            {
                //draw the text
                double textWidth, textHeight;
                GetTextSize(text, out textWidth, out textHeight);

                //Calculate the X effect according to the cell alignment
                double verticalAlignmentFactorX;
                switch (cell.TextHorAlignment)
                {
                    case TextHorizontalAlignment.Left:
                        verticalAlignmentFactorX = textWidth/2;
                        break;
                    case TextHorizontalAlignment.Middle:
                        verticalAlignmentFactorX = Width/2;
                        break;
                    case TextHorizontalAlignment.Right:
                        verticalAlignmentFactorX = Width - textWidth/2;
                        break;
                    default:
                        verticalAlignmentFactorX = 0;
                        break;
                }

                //Calculate the Y effect according to the cell alignment
                double horizontalAlignmentFactorY;
                switch (cell.TextVerAlignment)
                {
                    case TextVerticalAlignment.Top:
                        horizontalAlignmentFactorY = Height - (textHeight/2);
                        break;
                    case TextVerticalAlignment.Middle:
                        horizontalAlignmentFactorY = Height/2;
                        break;
                    case TextVerticalAlignment.Bottom:
                        horizontalAlignmentFactorY = (textHeight/2);
                        break;
                    default:
                        horizontalAlignmentFactorY = (Height - textHeight)/2;
                        break;
                }


                insertPoint.X = insertPoint.X + verticalAlignmentFactorX;
                insertPoint.Y = insertPoint.Y + horizontalAlignmentFactorY;
                

                text.InsertionPoint = insertPoint;
                text.Modify();
            }
            else
            {
                ExcelToDrawingUtility.MessageList.Add("DrawText method NotWrappedText: Text insertion failed");
            }
        }

        /// <summary>
        /// Draws each line as its own text. The last line sits on the lower edge, and each earlier
        /// line sits one textHeight higher. The usual alignment offsets are then added to each
        /// line.
        /// </summary>
        private void WrappedText(ViewBase viewBase, Cell cell, double scaleFactor, List<string> wrappedTextList, double textHeight)
        {
            double additionalHeight = 0;
            // Reversal lets the first line of the original order end up highest. The list comes
            // from WrappedTextMainMethod and is not used after this call.
            wrappedTextList.Reverse();
            bool firstValue = true;

            foreach (var wrappedText in wrappedTextList)
            {
                // The first drawn line gets no extra height. Example with three lines and
                // textHeight 4: the raises are 0, 4 and 8.
                if (!firstValue)
                {
                    additionalHeight = additionalHeight + textHeight;
                }
                else
                {
                    firstValue = false;
                }
                //Skip the first element, because the cell internal Y (start) = Y - Height
                //So the next elements willl be displaied after the first element
                var insertPoint = new Point(this.bottomLeftPoint.X, topRightPoint.Y + additionalHeight);

                Tekla.Structures.Drawing.Text text = new Tekla.Structures.Drawing.Text(viewBase, insertPoint, wrappedText);
                text.Attributes.UseWordWrapping = false;
                text.Attributes.PlacingAttributes = new PlacingAttributes();
                text.Attributes.PreferredPlacing = PreferredTextPlacingTypes.PointPlacingType();
                DrawingColors textColor = cell.FontColor;
                // Uses the same full-size font as the measurement in WrappedTextMainMethod, so
                // textHeight matches the line spacing.
                var fontSize = GetVerifiedFontSize(cell.FontSize*scaleFactor);
                text.Attributes.Font = new FontAttributes(textColor, fontSize, cell.FontName, cell.Italic, cell.Bold);
                var inserted = text.Insert();
   
                if (inserted)
                {
                    //draw the text
                    double textWidth, textheight;
                    // Each line's own width and height set its alignment offsets, while stacking
                    // uses the single textHeight passed in.
                    GetTextSize(text, out textWidth, out textheight);

                    //Calculate the X effect according to the cell alignment
                    double verticalAlignmentFactorX;
                    switch (cell.TextHorAlignment)
                    {
                        case TextHorizontalAlignment.Left:
                            verticalAlignmentFactorX = textWidth/2;
                            break;
                        case TextHorizontalAlignment.Middle:
                            verticalAlignmentFactorX = Width/2;
                            break;
                        case TextHorizontalAlignment.Right:
                            verticalAlignmentFactorX = Width - textWidth/2;
                            break;
                        default:
                            verticalAlignmentFactorX = 0;
                            break;
                    }


                    //Calculate the Y effect according to the cell alignment
                    double horizontalAlignmentFactorY;
                    switch (cell.TextVerAlignment)
                    {
                        case TextVerticalAlignment.Top:
                            horizontalAlignmentFactorY = Height - (textheight/2);
                            break;
                        case TextVerticalAlignment.Middle:
                            horizontalAlignmentFactorY = Height/2;
                            break;
                        case TextVerticalAlignment.Bottom:
                            horizontalAlignmentFactorY = (textheight/2);
                            break;
                        default:
                            horizontalAlignmentFactorY = (Height - textheight)/2;
                            break;
                    }

                    //Update coordinates
                    insertPoint.X = insertPoint.X + verticalAlignmentFactorX;
                    // Adds the alignment offset to the stacked position, so the whole block moves
                    // by the same vertical offset for a given line height.
                    insertPoint.Y = insertPoint.Y + horizontalAlignmentFactorY;

                    text.InsertionPoint = insertPoint;
                    text.Modify();
                }
                else
                {
                    ExcelToDrawingUtility.MessageList.Add("DrawText method WrappedText: Text insertion failed");
                }
            }
        }


        /// <summary>
        /// Get the text size
        /// </summary>
        /// <param name="text">THe text</param>
        /// <param name="frameWidth">The frame width</param>
        /// <param name="frameHeight">The frame heigth</param>
        private void GetTextSize(Tekla.Structures.Drawing.Text text, out double frameWidth, out double frameHeight)
        {
            // Both sizes stay 0 when the text is null, when a property is not found, or when
            // reading it fails before assignment.
            frameHeight = 0.0;
            frameWidth = 0.0;
            // The cast to object makes this a plain reference check, with no overloaded operator
            // involved.
            if ((object)text == null)
            {
                return;
            }

            Type t = text.GetType();
            // Reads FrameWidth and FrameHeight by reflection, including non-public properties, so
            // that the size of an inserted text can be obtained.
            PropertyInfo w = t.GetProperty("FrameWidth", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            PropertyInfo h = t.GetProperty("FrameHeight", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                if (w != null)
                {
                    // The unboxing cast requires the property to hold a double, or it throws; that
                    // exception is caught below.
                    frameWidth = (double) w.GetValue(text, null);
                }

                if (h != null)
                {
                    frameHeight = (double) h.GetValue(text, null);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only recorded. A width read before the failure is kept, and the
                // height stays 0.
                ExcelToDrawingUtility.MessageList.Add(ex.Message);
            }
        }

        private double GetVerifiedFontSize(double fontSize)
        {
            // Example: 12 × 0.05 = 0.6 becomes 1.0, while 5.4 is returned unchanged.
            var result = fontSize < MinimumAllowedFontSize ? MinimumAllowedFontSize : fontSize;
            return result;
        }

        public enum HorizontalAlignment
        {
            Left,
            Middle,
            Right
        }

        public enum VerticalAlignment
        {
            Top,
            Middle,
            Bottom
        }

        /// <summary>
        /// Selects the horizontal offset in every text placement switch. Left adds half the text
        /// width, Middle half the cell width, and Right the cell width minus half the text width.
        /// </summary>
        public enum TextHorizontalAlignment
        {
            Left,
            Middle,
            Right
        }

        /// <summary>
        /// Selects the vertical offset, measured up from the cell's lower edge at Y - Height.
        /// </summary>
        public enum TextVerticalAlignment
        {
            Top,
            Middle,
            Bottom
        }

        /// <summary>
        /// None marks a location that draws no line; DrawBorderLine filters it out.
        /// </summary>
        public enum CellBordersLocation
        {
            None,
            Left,
            Right,
            Top,
            Bottom
        }
    }
}
