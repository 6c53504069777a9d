/*
 * Pairs a drawing SymbolInfo with a position index and prefix text. SymbolFile and SymbolNumber
 * read and write through the wrapped SymbolInfo, and IsCorrect rejects an incomplete pair.
 */
using Tekla.Structures.Drawing;

namespace RebarGroupDimension
{
    public class SymbolInfoPosition
    {
        public SymbolInfoPosition()
        {
            // The default uses a one-space file name, number 0 and PositionIndex 0; the space has
            // length 1, so IsCorrect accepts it.
            SymbolInfo = new SymbolInfo(" ", 0);
        }

        public SymbolInfoPosition(SymbolInfo symbolInfo, int positionIndex)
        {
            this.SymbolInfo = symbolInfo;
            this.PositionIndex = positionIndex;
        }

        public SymbolInfoPosition(string symbolFile, int symbolNumber, int positionIndex)
        {
            this.SymbolInfo = new SymbolInfo(symbolFile, symbolNumber);
            this.PositionIndex = positionIndex;
        }

        public int PositionIndex { get; set; }

        public string PrefixText { get; set; }

        /// <summary>
        /// With no SymbolInfo the getter yields an empty string and the setter does nothing;
        /// SymbolNumber behaves the same way, with 0 as its fallback.
        /// </summary>
        public string SymbolFile
        {
            get
            {
                string symbol = string.Empty;
                if (this.SymbolInfo != null)
                {
                    symbol = this.SymbolInfo.SymbolFile;
                }
                return symbol;
            }
            set
            {
                if (this.SymbolInfo != null)
                {
                    this.SymbolInfo.SymbolFile = value;
                }
            }
        }

        public SymbolInfo SymbolInfo { get; set; } 
        
        public int SymbolNumber
        {
            get
            {
                int index = 0;
                if (this.SymbolInfo != null)
                {
                    index = SymbolInfo.SymbolIndex;
                }
                return index;
            }
            set
            {
                if (this.SymbolInfo != null)
                {
                    this.SymbolInfo.SymbolIndex = value;
                }
            }
        }

        public bool IsCorrect()
        {
            bool value = true;
            // Returns false when SymbolInfo is missing, its file name is empty, or PositionIndex
            // is negative; index 0 is accepted.
            if (this.SymbolInfo == null || this.SymbolInfo.SymbolFile.Length == 0)
            {
                value = false;
            }
            if (this.PositionIndex < 0)
            {
                value = false;
            }
            return value;
        }
    }
}
