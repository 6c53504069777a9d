/*
 * Holds the fixed layout of an eight-column table as parallel arrays indexed by column position:
 * header label keys, column names, display value types, stored attribute types and per-row
 * defaults. Index 6 means the Shape column in every array. The static constructor fills all of
 * them once, and it translates the fillet labels at that time.
 */
using System;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Datatype;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;
using Tekla.Structures.Catalogs;
using String = Tekla.Structures.Datatype.String;

namespace OffshoreRingPlateConn
{
    static class ColumnData
    {
        public const int Maxrows = 10;
        /// <summary>
        /// Equals the length of each parallel array below, so a column index runs from 0 to 7.
        /// </summary>
        public const int Columns = 8;

        public const string RowCount = "RowCount";

        public static readonly string[] ColumnHeaderText;

        public static readonly string[] ColumnNames;

        /// <summary>
        /// These are translated fillet choices. The Shape default in RowDefaults is the same
        /// translated text as the first entry here.
        /// </summary>
        public static readonly List<String> FilletTypes;

        public static readonly Type[] ColumnTypes;

        public static readonly Type[] AttributeTypes;

        public static readonly String[] RowDefaults;

        static ColumnData()
        {
            ColumnHeaderText = new string[] {
                "albl_Beam",
                "albl_L",
                "albl_E",
                "albl_T",
                "albl_FL",
                "albl_FR",
                "albl_Shape",
                "albl_Ralt"
            };

            ColumnNames = new string[] {
                "Beam",
                "L",
                "E",
                "T",
                "FL",
                "FR",
                "Shape",
                "Ralt"
            };

            FilletTypes = new List<String>() { 
                new String(Translator.Translate("albl_Fillet")),
                new String(Translator.Translate("albl_Straight")),
                new String(Translator.Translate("albl_Round")),
            };

            ColumnTypes = new[] { 
                typeof(String), 
                typeof(Distance), 
                typeof(Distance), 
                typeof(Distance), 
                typeof(Distance), 
                typeof(Distance), 
                typeof(String),
                typeof(Distance)
            };

            // This array matches ColumnTypes except at index 6: Shape is shown as String text but
            // stored as an Integer attribute.
            AttributeTypes = new[] { 
                typeof(String), 
                typeof(Distance), 
                typeof(Distance), 
                typeof(Distance), 
                typeof(Distance), 
                typeof(Distance), 
                typeof(Integer), 
                typeof(Distance)
            };

            // Beam starts as the text "0", and Shape starts as the translated fillet label. Every
            // Distance column starts as the string form of a default-constructed Distance.
            RowDefaults = new[] { 
                (String)"0", 
                (String)(new Distance().ToString()), 
                (String)(new Distance().ToString()), 
                (String)(new Distance().ToString()), 
                (String)(new Distance().ToString()), 
                (String)(new Distance().ToString()), 
                new String(Translator.Translate("albl_Fillet")), 
                (String)(new Distance().ToString()) 
            };
        }
    }
}
