using System.Collections.Generic;
using cs_net_lib;

namespace RebarGroupDimension.Entities
{
    /// <summary>
    /// What one label holds: the text mark (its items and text properties) and the position
    /// number mark (its items and text properties), each only when asked for. Overriden values
    /// replace the mark's own (e.g. the count and spacing of a range).
    /// </summary>
    public class LabelAttributesEntity
    {
        public LabelAttributesEntity(bool createText, string markItems, string textProperties, bool createNumber, string numberItems, string numberProperties)
        {
            this.CreateText = createText;
            this.MarkItems = markItems;
            this.TextProperties = textProperties;
            this.CreateNumber = createNumber;
            this.NumberItems = numberItems;
            this.NumberProperties = numberProperties;
            this.OverridenTextAttributies = new List<KeyValuePair<Drawings.DrawingMark.AttributeTypes, string>>();
            this.TextMarkMultiplicityNumberValue = 1;
        }

        public bool CreateText { get; private set; }

        public string MarkItems { get; private set; }

        public string TextProperties { get; private set; }

        public bool CreateNumber { get; private set; }

        public string NumberItems { get; private set; }

        public string NumberProperties { get; private set; }

        public List<KeyValuePair<Drawings.DrawingMark.AttributeTypes, string>> OverridenTextAttributies { get; set; }

        /// <summary>How many equal ranges the label stands for; above 1 it is written before the text.</summary>
        public int TextMarkMultiplicityNumberValue { get; set; }
    }
}
