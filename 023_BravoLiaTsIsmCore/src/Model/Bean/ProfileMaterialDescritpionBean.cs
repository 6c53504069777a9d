/*
 * Describes a profile by its material string, section string and object type. Equality and hashing
 * both use all three, so the class can serve as a key in hash-based collections.
 */
namespace BravoLia.TsIsmCore.Model.Bean
{
    public class ProfileMaterialDescritpionBean
    {
        public ProfileMaterialDescritpionBean( string materialString, string sectionString,
            ObjectType objectType )
        {
            this.MaterialString = materialString;
            this.SectionString = sectionString;
            this.Type = objectType;
        }

        public string MaterialString { get; set; }
        public string SectionString { get; set; }
        public ObjectType Type { get; set; }

        /// <summary>
        /// The `as` cast makes null or any other type return false. The strings use ordinal,
        /// case-sensitive == comparison, and Type must also match.
        /// </summary>
        public override bool Equals( object obj )
        {
            ProfileMaterialDescritpionBean castObj = obj as ProfileMaterialDescritpionBean;
            if ( castObj == null )
                return false;
            else
            {
                if ( MaterialString == castObj.MaterialString &&
                    SectionString == castObj.SectionString && Type == castObj.Type )
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Both strings must be non-null, because GetHashCode is called on them directly. The hash
        /// mixes the parts in order, using seed 23 and multiplier 31. Arithmetic wraps on overflow
        /// in the default unchecked context. Swapping the material and section values usually gives
        /// a different hash.
        /// </summary>
        public override int GetHashCode()
        {
            int materialHashCode = MaterialString.GetHashCode();
            int sectionHashCode = SectionString.GetHashCode();
            int typeHashCode = Type.GetHashCode();

            int result = 23;
            result = result * 31 + materialHashCode;
            result = result * 31 + sectionHashCode;
            result = result * 31 + typeHashCode;

            return result;
        }

    }
}
