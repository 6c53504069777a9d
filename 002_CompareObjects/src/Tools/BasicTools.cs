/*
 * Small extension helpers: cutting the extension from a file name, parsing text to a double with 0
 * on failure, turning an ArrayList into a typed list, taking text before or after the last
 * separator, and choosing ascending or descending order from a flag for both in-memory and
 * IQueryable sources. The methods are independent and keep no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

namespace CompareObjects.Tools
{
    public static class BasicTools
    {
        /// <summary>
        /// Allows the extension of the FileInfo class returning the actual
        /// file name minus the extension.
        /// 
        /// File Naming Examples:
        /// 
        /// myFile.txt -> myFile
        /// my.File.txt -> my.File
        /// txt.myFile.txt -> txt.myFile
        /// myFile -> myFile
        /// </summary>
        /// <param name="fi">The file info to be extended to return the shortname.</param>
        /// <returns>A string representation of all but the last extension.</returns>
        public static string GetFileShortName(this FileInfo fi)
        {
            if (fi == null)
            {
                throw new ArgumentNullException();
            }

            string tempStringRemoveExtension = String.Format("{0}", fi.Extension);
            if (string.IsNullOrEmpty(tempStringRemoveExtension))
            {
                return fi.Name;
            }
            // Replace removes every occurrence of the extension text, not just the trailing one:
            // "a.txt.b.txt" becomes "a.b".
            return fi.Name.Replace(tempStringRemoveExtension, string.Empty);
        }

        /// <summary>
        /// Tries to parse a string to a double value. Returns 0 by default
        /// </summary>
        public static double TryParseToDouble(this string str)
        {
            double returnValue;

            // Null, empty and unparseable text all give 0, so a caller cannot tell a failed parse
            // from a real zero. Parsing uses the current culture.
            if (!double.TryParse(str, out returnValue))
            {
                return 0;
            }

            return returnValue;
        }

        /// <summary>
        /// Converts an ArrayList to a typed List
        /// </summary>
        public static List<T> ToList<T>(this ArrayList arrayList)
        {
            List<T> list = new List<T>(arrayList.Count);
            // AddRange enumerates the Cast at once, so an element that is not a T throws
            // InvalidCastException here rather than later. A null list throws on Count first.
            list.AddRange(arrayList.Cast<T>());
            return list;
        }

        /// <summary>
        /// Like right.
        /// </summary>
        public static string StringRight(this string tString, string seperator)
        {
            string returnString = string.Empty;

            if (string.IsNullOrEmpty(tString) || string.IsNullOrEmpty(seperator))
            {
                return returnString;
            }

            int index = tString.LastIndexOf(seperator, StringComparison.Ordinal);

            // Requiring index >= 1 means that a separator at position 0, or no separator at all,
            // yields an empty string.
            if (index >= 1)
            {
                // Skips one character past the start of the match, so "a/b/c" with "/" finds index
                // 3 and returns "c".
                return tString.Substring(index + 1, tString.Length - index - 1);
            }

            return returnString;
        }

        /// <summary>
        /// Like left.
        /// </summary>
        public static string StringLeft(this string tString, string seperator)
        {
            string returnString = string.Empty;

            if (string.IsNullOrEmpty(tString) || string.IsNullOrEmpty(seperator))
            {
                return returnString;
            }

            int index = tString.LastIndexOf(seperator, StringComparison.Ordinal);

            if (index >= 1)
            {
                // Returns everything before the last separator: "a/b/c" with "/" gives "a/b".
                return tString.Substring(0, index);
            }

            return returnString;
        }

        /// <summary>
        /// Picks OrderBy or OrderByDescending from the flag, so callers with a sort direction known
        /// only at runtime need no branch of their own. The overload is chosen by the static type
        /// of the source.
        /// </summary>
        public static IOrderedEnumerable<TSource> OrderByDirection<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, bool descending)
        {
            if (descending)
            {
                return source.OrderByDescending(keySelector);
            }
            return source.OrderBy(keySelector);
        }

        /// <summary>
        /// The IQueryable overloads take expression trees, so a query provider can translate the
        /// ordering rather than running it in memory.
        /// </summary>
        public static IOrderedQueryable<TSource> OrderByDirection<TSource, TKey>(this IQueryable<TSource> source, Expression<Func<TSource, TKey>> keySelector, bool descending)
        {
            if (descending)
            {
                return source.OrderByDescending(keySelector);
            }
            return source.OrderBy(keySelector);
        }

        public static IOrderedQueryable<TSource> ThenByDirection<TSource, TKey>(this IOrderedQueryable<TSource> source, Expression<Func<TSource, TKey>> keySelector, bool descending)
        {
            if (descending)
            {
                return source.ThenByDescending(keySelector);
            }
            return source.ThenBy(keySelector);
        }

        /// <summary>
        /// Needs an already ordered source and adds a secondary key in the chosen direction.
        /// </summary>
        public static IOrderedEnumerable<TSource> ThenByDirection<TSource, TKey>(this IOrderedEnumerable<TSource> source, Func<TSource, TKey> keySelector, bool descending)
        {
            if (descending)
            {
                return source.ThenByDescending(keySelector);
            }
            return source.ThenBy(keySelector);
        }
    }
}
