/*
 * Base for the modelling wrappers: it holds the PartAttributes to apply, the Tekla Part once a
 * subclass has created it, and a tag value written to the part as a user property. Subclasses such
 * as PlateBase set Part, after which SetAttributes and SetTag act on it.
 */
using System.Collections.Generic;
using Tekla.Structures.India.Common.Localization;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;

namespace Tekla.Structures.India.Common.Modelling
{
    public abstract class PartBase  
    {
        /// <summary>
        /// User property name under which both SetTag overloads store the tag.
        /// </summary>
        private const string TagName = "Part Tag";
        public PartAttributes PartAttributes { get; set; }
        public Part Part { get; set; }
        public string UdaTagValue { get; protected set; }
        public int Sequence { get; protected set; }
        public bool IsDummy { get; protected set; }
        public int Id { get; set; }
        public List<Part> ConnectionObjects { get; set; }
        public string TagValue { get; set; }
        public string ProfileString { get; set; }

        /// <summary>
        /// Every constructor starts TagValue empty and ConnectionObjects as an empty list, so
        /// neither is null after construction.
        /// </summary>
        protected PartBase()
        {
            TagValue = string.Empty;
            PartAttributes = new PartAttributes();
            ConnectionObjects = new List<Part>();
        }

        protected PartBase(PartAttributes partAttr)
        {
            TagValue = string.Empty;
            PartAttributes = partAttr;
            ConnectionObjects = new List<Part>();
        }

        protected PartBase(PartAttributes partAttr, string profileString)
        {
            TagValue = string.Empty;
            PartAttributes = partAttr;
            ConnectionObjects = new List<Part>();
            this.ProfileString=profileString;
        }

        public virtual void SetAttributes()
        {
            // Only an empty string skips the profile assignment; the first two constructors leave
            // ProfileString null, which this check lets through.
            if(ProfileString!="")
            {
                Part.Profile.ProfileString=ProfileString;
            }

            PartAttributes.AssignPartAttributes(Part);
        }

        /// <summary>
        /// Gets profile thickness
        /// </summary>
        /// <returns>Returns profile thickness</returns>
        public double GetProfileThickness()
        {
            return 0.0;
        }

        /// <summary>
        /// Sets part tag value gile TagValue
        /// </summary>
        /// <returns>if tag value set successfully</returns>
        public bool SetTag()
        {
            // Part is null until a subclass assigns it, and in that case false is returned without
            // writing anything.
            if (this.Part == null)
                return false;

            return this.Part.SetUserProperty(TagName, this.TagValue);
        }

        /// <summary>
        /// Sets part tag value given by user.
        /// </summary>
        /// <param name="tagValue">User defined tag value to set</param>
        /// <returns>if tag value set successfully</returns>
        public bool SetTag(string tagValue)
        {
            if (this.Part == null)
                return false;

            // Writes the given value directly and leaves TagValue unchanged.
            return Part.SetUserProperty(TagName, tagValue);
        }

        
    }
}
