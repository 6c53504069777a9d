/*
 * Describes a rule table of up to 50 rows whose two columns, indexed by the columns enum, hold a
 * Tekla string rule and a Distance.
 */
using System;
using Tekla.Structures.Datatype;
using Tekla.Structures;


namespace DimensioningTool
{
    public class ColumnData
    {
        public enum columns
        {
            RULE,
            DISTANCE
        }


        public const int MAXROWS = 50; 
        public static string RowCount = "RowCount";

        public static Type[] ColumnTypes = new Type[] {
            typeof(Tekla.Structures.Datatype.String),             //RULE
            typeof(Distance)           //DISTANCE
        };

        /// <summary>
        /// Holds a default only for the RULE column, so DISTANCE has no entry here.
        /// </summary>
        public static string[] RowDefaults = new string[] {
            "RULE"          //RULE
        };

        
    }
}
