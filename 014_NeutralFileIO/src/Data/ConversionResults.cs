/*
 * Collects rows of strings as a text table and renders them as fixed-width lines. AddStrings
 * stores a row and widens the per-column sizes, GetLine pads each cell to its column's width, and
 * the separator and title lines span the sum of those widths. Widths only grow until Clear resets
 * the rows, widths, title and header flag.
 */
using System.Collections;
using System.Collections.Generic;

namespace NeutralFileIO.Data
{
    public class ConversionResults
    {
        /// <summary>
        /// Rows may hold different numbers of cells; columnSizes keeps, for each column index, the
        /// widest cell seen so far plus two characters of padding.
        /// </summary>
        private List<List<string>> entries = new List<List<string>>();
        private List<int> columnSizes = new List<int>();
        private string title = string.Empty;
        private ArrayList conversionHelperList = new ArrayList();
        private bool header = false;

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public ArrayList ConversionHelperList
        {
            get { return conversionHelperList; }
            set { conversionHelperList = value; }
        }

        public bool Header
        {
            get { return header; }
            set { header = value; }
        }


        public int GetListLength()
        {
            return entries.Count;
        }

        /// <summary>
        /// conversionHelperList is left as it is.
        /// </summary>
        public void Clear()
        {
            entries = new List<List<string>>();
            columnSizes = new List<int>();
            title = string.Empty;
            header = false;
        }

        /// <summary>
        /// Public method for getting a single value from the list
        /// </summary>
        public bool GetValue(int lineNumber, int columnNumber, ref string value)
        {
            bool result = false;
            // Copies the cell into value only when both indices are in range for that row;
            // otherwise it returns false and leaves value untouched.
            if (lineNumber > -1 && columnNumber > -1 && lineNumber < entries.Count && columnNumber < entries[lineNumber].Count)
            {
                value = string.Copy(entries[lineNumber][columnNumber]);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Public method for getting the string in the specified line
        /// </summary>
        public string GetLine(int lineNumber)
        {
            string elements = string.Empty;

            if (lineNumber > -1 && lineNumber < entries.Count)
            {
                int column = 0;
                // Each cell is left-aligned and padded to its column width, so a width of 5 turns
                // "ab" into "ab" plus three spaces; an out-of-range line gives an empty string.
                foreach (string value in entries[lineNumber])
                {
                    elements = elements + string.Format("{0,-" + columnSizes[column] + "}", value);
                    column++;
                }
            }

            return elements;
        }

        /// <summary>
        /// Public method for adding a line into the list. Method returns an integer containing line number, 
        /// which is needed to change certain properties
        /// </summary>
        public int AddStrings(params string[] strings)
        {
            int returnValue = -1;
            List<string> strs = new List<string>();
            // A null array adds nothing and returns -1; otherwise the row is appended and its
            // zero-based index is returned.
            if (strings != null)
            {
                for (int i = 0; i < strings.Length; i++)
                {
                    string str = strings[i];
                    strs.Add(str);

                    // Extend the width list so that column i exists before comparing; a cell "abc"
                    // raises that column's width to at least 5.
                    while (columnSizes.Count < i + 1)
                    {
                        columnSizes.Add(0);
                    }
                    columnSizes[i] = System.Math.Max(columnSizes[i], str.Length + 2);
                }

                entries.Add(strs);
                returnValue = entries.Count - 1;
            }
            return returnValue;
        }

        public string GetSeparatorString(char separatorCharacter)
        {
            string returnString = string.Empty;
            foreach (int columnSize in columnSizes)
            {
                for (int i = 0; i < columnSize; i++)
                {
                    returnString = returnString + separatorCharacter;
                }
            }
            return returnString;
        }

        public string GetTitleLine(char separatorCharacter)
        {
            string returnString = string.Empty;
            string separatorString = GetSeparatorString(separatorCharacter);

            int titleLength = title.Length;
            int separatorLength = separatorString.Length;

            // The title is centred between two equal runs of separator characters, each (separator
            // length - title length) / 2 long. With lengths 20 and 7 that gives 6 per side, so an
            // odd difference makes the line one character shorter than the separator. A title as
            // long as the separator or longer is returned unpadded.
            if (separatorLength > titleLength)
            {
                for (int i = 0; i < (separatorLength - titleLength) / 2; i++)
                {
                    returnString = returnString + separatorCharacter;
                }

                returnString = returnString + string.Copy(title);
                for (int i = 0; i < (separatorLength - titleLength) / 2; i++)
                {
                    returnString = returnString + separatorCharacter;
                }
            }
            else
            {
                returnString = string.Copy(title);
            }
            return returnString;
        }
    }
}
