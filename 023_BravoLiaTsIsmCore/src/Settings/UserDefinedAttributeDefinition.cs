/*
 * Pairs an attribute name with its UserDefinedAttributeType and renders the pair as display text.
 */
using System;

namespace BravoLia.TsIsmCore.Settings
{
    public class UserDefinedAttributeDefinition
    {
        public UserDefinedAttributeDefinition(String name, UserDefinedAttributeType type)
        {
            Name = name;
            Type = type;
        }



        public UserDefinedAttributeType Type { get; set; }
        public String Name { get; set; }

        /// <summary>
        /// Gives "Name : Type" when Name has text. A null or empty Name gives only the Type's
        /// string form, for example "Height : " followed by the type.
        /// </summary>
        public override string ToString()
        {
            String str = String.Empty;
            if (!String.IsNullOrEmpty(Name))
            {
                str = str + Name;
                str = str + " : ";
            }
            str = str + Type;
            return str;
        }
    }
}
