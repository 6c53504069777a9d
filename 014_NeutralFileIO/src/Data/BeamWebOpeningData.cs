/*
 * Holds the web openings of one beam in three dictionaries keyed by hole position: one each for
 * Westok, circular and rectangular openings. The add methods fill them, and the get methods look
 * them up or list them.
 */
using System.Collections;
using System.Collections.Generic;

namespace NeutralFileIO.Data
{
    class BeamWebOpeningData
    {
        /// <summary>
        /// Each map is keyed on its own, so the same hole position can appear in more than one of
        /// them.
        /// </summary>
        private readonly Dictionary<string, WestokOpening> westokOpenings =
            new Dictionary<string, WestokOpening>();

        private readonly Dictionary<string, WebOpening> circularOpenings =
           new Dictionary<string, WebOpening>();

        private readonly Dictionary<string, WebOpening> rectOpenings =
           new Dictionary<string, WebOpening>();

        public string Id { get; set; }

        public string Mark { get; set; }

        /// <summary>
        /// Only the first opening added at a position is kept, and a later add with the same key is
        /// silently ignored; the circular and rectangular adders follow the same rule.
        /// </summary>
        internal void AddWestokOpening(string holePosition, WestokOpening westokOpening)
        {
            if (!westokOpenings.ContainsKey(holePosition))
            {
                westokOpenings.Add(holePosition, westokOpening);
            }
        }

        internal void AddCircularOpening(string holePosition, WebOpening opening)
        {
            if (!circularOpenings.ContainsKey(holePosition))
            {
                circularOpenings.Add(holePosition, opening);
            }
        }

        internal void AddRectOpening(string holePosition, WebOpening opening)
        {
            if (!rectOpenings.ContainsKey(holePosition))
            {
                rectOpenings.Add(holePosition, opening);
            }
        }

        /// <summary>
        /// Returns null instead of throwing when nothing is stored at the position, as the other
        /// two getters also do.
        /// </summary>
        internal WestokOpening GetWestokOpening(string holePosition)
        {
            WestokOpening westokOpening = null;
            if (westokOpenings.ContainsKey(holePosition))
            {
                westokOpening = westokOpenings[holePosition];
            }

            return westokOpening;
        }

        internal WebOpening GetCircularOpening(string holePosition)
        {
            WebOpening opening = null;
            if (circularOpenings.ContainsKey(holePosition))
            {
                opening = circularOpenings[holePosition];
            }
            return opening;
        }

        internal WebOpening GetRectOpening(string holePosition)
        {
            WebOpening opening = null;
            if (rectOpenings.ContainsKey(holePosition))
            {
                opening = rectOpenings[holePosition];
            }
            return opening;
        }

        internal ArrayList GetWebOpenings()
        {
            // Circular openings come first, then rectangular ones; Westok openings are never
            // included, and the list is empty when both maps are empty.
            ArrayList holeList = new ArrayList();
            if (circularOpenings.Values.Count > 0)
            {
                holeList.AddRange(circularOpenings.Values);
            }

            if (rectOpenings.Values.Count > 0)
            {
                holeList.AddRange(rectOpenings.Values);
            }

            return holeList;
        }
    }
}
