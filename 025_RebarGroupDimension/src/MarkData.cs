using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tekla.Structures.Drawing;
using cs_net_lib;
using TSM = Tekla.Structures.Model;

namespace RebarGroupDimension
{
    using Entities;

    /// <summary>
    /// The label of one reinforcement: its text mark and its position number mark, each a
    /// ";;;"-separated list of mark item codes written by cs_net_lib's DrawingMark, laid out as
    /// TypingPhrase: a column of lines, each a row of texts and symbols, and the number mark
    /// beside, above or below the text as the placing type says.
    /// </summary>
    public class MarkData
    {
        private readonly ReinforcementBase drawingReinforcement;
        private readonly LabelAttributesEntity labelAttributes;
        private readonly TSM.Reinforcement modelReinforcement;
        private readonly double lineSpacing;

        /// <param name="lineSpacing">The gap between the lines of a mark, as a part of the text height.</param>
        public MarkData(ReinforcementBase drawingReinforcement, LabelAttributesEntity labelAttributes, TSM.Reinforcement modelReinforcement, double lineSpacing)
        {
            this.drawingReinforcement = drawingReinforcement;
            this.labelAttributes = labelAttributes;
            this.modelReinforcement = modelReinforcement;
            this.lineSpacing = lineSpacing;
        }

        public TypingStructureComponent TypingPhrase { get; private set; }

        public void CreateTypingPhrase(View view, bool fullText, bool positionText, PlaceNotePositionNumberType placing, RebarGroupDimensionBaseSetting baseSetting)
        {
            var text = fullText && this.labelAttributes.CreateText
                ? this.CreateMark(view, this.labelAttributes.MarkItems, this.labelAttributes.TextProperties, this.labelAttributes.OverridenTextAttributies)
                : null;
            var number = positionText && this.labelAttributes.CreateNumber
                ? this.CreateMark(view, this.labelAttributes.NumberItems, this.labelAttributes.NumberProperties, null)
                : null;
            bool column = placing == PlaceNotePositionNumberType.PositionNumberTop || placing == PlaceNotePositionNumberType.PositionNumberDown;
            bool numberFirst = placing == PlaceNotePositionNumberType.PositionNumberLeft || placing == PlaceNotePositionNumberType.PositionNumberTop;
            var phrase = new TypingBoxStructureComposite(column ? TypingStructureComponent.OrientationType.Vertical : TypingStructureComponent.OrientationType.Horizontal);
            phrase.SpaceBetweenItems = SpaceWidth(view, this.labelAttributes.TextProperties);
            foreach (var item in numberFirst ? new[] { number, text } : new[] { text, number })
            {
                if (item != null)
                {
                    phrase.AddItem(item);
                }
            }

            phrase.View = view;
            this.TypingPhrase = phrase;
        }

        /// <summary>The width of a space in the text's font, in view units.</summary>
        private static double SpaceWidth(View view, string textProperties)
        {
            return 0.6 * new Text.TextAttributes(textProperties).Font.Height * view.Attributes.Scale;
        }

        private TypingStructureComponent CreateMark(View view, string items, string textProperties, List<KeyValuePair<Drawings.DrawingMark.AttributeTypes, string>> overriden)
        {
            var mark = this.modelReinforcement != null
                ? new Drawings.DrawingMark(this.drawingReinforcement, items, textProperties, textProperties, 0, this.lineSpacing, this.modelReinforcement)
                : new Drawings.DrawingMark(this.drawingReinforcement, items, textProperties, textProperties, 0, this.lineSpacing);
            var tokens = (items ?? string.Empty).Split(new[] { ";;;" }, StringSplitOptions.RemoveEmptyEntries)
                .Where(t => t.Split('.')[0] != ((int)Drawings.DrawingMark.AttributeTypes.NewLine).ToString(CultureInfo.InvariantCulture))
                .ToList();
            var attributes = new Text.TextAttributes(textProperties);
            var lines = new TypingBoxStructureComposite(TypingStructureComponent.OrientationType.Vertical);
            lines.SpaceBetweenItems = this.lineSpacing * attributes.Font.Height * view.Attributes.Scale;
            int index = 0;
            foreach (var textLine in mark)
            {
                var row = new TypingBoxStructureComposite(TypingStructureComponent.OrientationType.Horizontal);
                row.SpaceBetweenItems = SpaceWidth(view, textProperties);
                var words = new List<string>();
                foreach (var item in textLine)
                {
                    string value = Override(item, index < tokens.Count ? tokens[index] : string.Empty, overriden);
                    index++;
                    if (item.Type == Drawings.DrawingMark.AttributeTypes.Symbol)
                    {
                        AddWords(row, words, attributes);
                        int dot = value.LastIndexOf('.');
                        int symbolIndex;
                        if (dot > 0 && int.TryParse(value.Substring(dot + 1), out symbolIndex))
                        {
                            row.AddItem(new TypingSymbolComponent(value.Substring(0, dot), symbolIndex, attributes));
                        }
                    }
                    else if (item.Type != Drawings.DrawingMark.AttributeTypes.PulloutPicture && value.Length > 0)
                    {
                        words.Add(value);
                    }
                }

                AddWords(row, words, attributes);
                if (row.GetChildren().Count > 0)
                {
                    lines.AddItem(row);
                }
            }

            return lines.GetChildren().Count > 0 ? lines : null;
        }

        private static void AddWords(TypingBoxStructureComposite row, List<string> words, Text.TextAttributes attributes)
        {
            if (words.Count > 0)
            {
                row.AddItem(new TypingTextComponent(string.Join(" ", words), attributes));
                words.Clear();
            }
        }

        /// <summary>
        /// The item's value, or the overriding value of its type; a number written in the item's
        /// units (0 mm, 1 cm, 2 m) and decimals, as its token "code.units.format.decimals" says.
        /// </summary>
        private static string Override(Drawings.DrawingMark.TextItem item, string token, List<KeyValuePair<Drawings.DrawingMark.AttributeTypes, string>> overriden)
        {
            if (overriden == null || !overriden.Any(o => o.Key == item.Type))
            {
                return item.Value;
            }

            string value = overriden.Last(o => o.Key == item.Type).Value;
            double number;
            if (item.Type == Drawings.DrawingMark.AttributeTypes.Number || !double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
            {
                return value;
            }

            string[] fields = token.Split('.');
            int units = 0;
            int decimals = 0;
            if (fields.Length > 1) int.TryParse(fields[1], out units);
            if (fields.Length > 3) int.TryParse(fields[3], out decimals);
            decimals = Math.Max(0, Math.Min(decimals, 6));
            number = units == 1 ? number / 10 : units == 2 ? number / 1000 : number;
            return Math.Round(number, decimals).ToString("0." + new string('#', decimals), CultureInfo.InvariantCulture);
        }
    }
}
