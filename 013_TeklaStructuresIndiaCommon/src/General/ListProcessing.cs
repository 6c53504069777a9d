/*
 * Orders 2D points column by column and extracts integer tokens from a text list.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Text.RegularExpressions;

namespace Tekla.Structures.India.Common.General
{
    using Tekla.Structures.Geometry3d;
    /// <summary>
    /// Class to process a list 
    /// </summary>
    public static class ListProcessing
    {
        /// <summary>
        /// Sorts the lists to get in order based on 3 way sort
        /// </summary>
        /// <param name="inputPointList">Input list which has to be sorted</param>
        /// <returns>Sorted list</returns>
        public static List<Point> Get2DRectangularOrderedPointList(List<Point> inputPointList)
        {
            // Columns are keyed by the floor of X, so X values 1.2 and 1.7 share column 1 while
            // 0.9 falls in column 0. Keys sort ascending and Y orders points inside a column, so
            // (1.7,5), (1.2,2), (0.9,9) becomes (0.9,9), (1.2,2), (1.7,5).
            var groupX = from p in inputPointList
                         group p by (int)(Math.Floor(p.X)) into groupItem
                         orderby
                         groupItem.Key
                         select groupItem;
            IEnumerable<IOrderedEnumerable<Point>> result = groupX.Select(
                (System.Linq.IGrouping<int, Point> groupItem) =>
                  from p in groupItem
                  orderby
                  p.Y
                  select p);
            List<Point> orderedList = new List<Point>();
            foreach (var res in result)
            {
                orderedList.AddRange(res);  
            }
            return orderedList;
        } //end Get2DOrderedPointList
		
		    /// <summary>
		    /// Splits the string into runs of capitals, lowercase letters, or digits and dots, and
		    /// keeps only runs that parse as int. For example, "3,5.5,7a" yields 3 and 7, because
		    /// "5.5" fails parsing and the comma matches nothing. Numbers too large for int are
		    /// skipped as well.
		    /// </summary>
		    public static bool PrepareDeleteList(out List<int> locations, string inputString)
        {
            locations = new List<int>();
            if (inputString ==string.Empty)
                return true;
            try
            {
                const string regExPattern = "([A-Z]+)|([a-z]+)|([0-9.]+)";
                MatchCollection matches = Regex.Matches(inputString, regExPattern);
                if (matches.Count > 0)
                {
                    for (int i = 0; i < matches.Count; i++)
                    {
                        string temp = matches[i].ToString();
                        int value;
                        if (int.TryParse(temp, out value))
                            locations.Add(int.Parse(temp));
                    }
                }
            }
            catch(Exception)
            {
                // A null input reaches Regex.Matches, which throws, so the method returns false.
                // An empty string returns true with an empty list.
                return false;
            }
            return true;
        } //end PrepareDeleteList
    } //end ListProcessing
}
