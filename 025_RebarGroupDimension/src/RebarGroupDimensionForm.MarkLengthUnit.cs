namespace RebarGroupDimension
{
    using System;
    using System.Windows.Forms;
    using Tekla.Structures.Dialog;

    /// <summary>The mark item lists' settings: which list is edited, and the unit, format, precision and length of an item.</summary>
    public partial class RebarGroupDimensionForm : PluginFormBase
    {
        private enum MarkSelected
        {
            MarkSelected = 1,
            NumberMarkSelected,
            ExtraMarkFrontSelected,
            ExtraMarkBehindSelected
        }

        /// <summary>
        /// Writes the combo's index into one field of the item at listIndex ("code.units.format.precision[.length]";
        /// field 1 units, 2 format, 3 precision, 4 length), the missing fields as 0, and stores the
        /// text box's items. Items without these settings, or no item, are left as they are.
        /// </summary>
        private void ChangeMarkLenghtUnit(TextBox textBox, int listIndex, int markNumber, int comboIndex, int field)
        {
            string[] items = textBox.Text.Split(this.separator, StringSplitOptions.RemoveEmptyEntries);
            if (listIndex < 0 || listIndex >= items.Length || comboIndex < 0)
            {
                return;
            }

            string[] fields = items[listIndex].Split('.');
            int code;
            if (!int.TryParse(fields[0], out code) || !(code == 4 || code == 18 || code == 19 || (code >= 9 && code <= 13)))
            {
                return;
            }

            var newFields = new string[Math.Max(fields.Length, field + 1)];
            for (int i = 0; i < newFields.Length; i++)
            {
                newFields[i] = i < fields.Length ? fields[i] : "0";
            }

            newFields[field] = comboIndex.ToString();
            items[listIndex] = string.Join(".", newFields);
            textBox.Text = string.Join(this.separator[0], items);
            this.SetMarkItemsProperty(textBox, markNumber);
        }

        /// <summary>The items without empty entries (none for null).</summary>
        private string ControlMarkItems(string items)
        {
            return string.Join(this.separator[0], (items ?? string.Empty).Split(this.separator, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
