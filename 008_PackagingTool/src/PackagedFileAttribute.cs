/*
 * Stores one name/value string pair attached to a PackagedFile. PackagedFile looks these names up
 * case-insensitively.
 */
using System;

namespace PackagingTool
{
    [Serializable]
    public class PackagedFileAttribute
    {
        public PackagedFileAttribute()
        {
            this.Name = String.Empty;
            this.Value = String.Empty;
        }

        public PackagedFileAttribute(String name, String value)
        {
            this.Name = name;
            this.Value = value;
        }

        #region Public Properties

        public String Name { get; set; }

        public String Value { get; set; }

        #endregion

    }
}
