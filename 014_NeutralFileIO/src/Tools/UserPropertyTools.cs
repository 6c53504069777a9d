using System.Globalization;
using NeutralFileIO.Data;
using Tekla.Structures.Model;

namespace NeutralFileIO.Tools
{
    /// <summary>
    /// Writes the design package's values as user properties. Names get the prefix of the file's
    /// package (FBD_, ORION_, TSD_, 3DS_), which the export and GetMemberGuid read back; names that
    /// already carry a package prefix keep it.
    /// </summary>
    public static class UserPropertyTools
    {
        private static readonly string[] Prefixes = { "FBD_", "ORION_", "TSD_", "3DS_", "MBR_" };

        private static string propertyPrefix = "3DS_";

        public static void SetPropertyPrefix(RawModel.ImportType importType)
        {
            switch (importType)
            {
                case RawModel.ImportType.Fastrak:
                    propertyPrefix = "FBD_";
                    break;
                case RawModel.ImportType.Orion:
                    propertyPrefix = "ORION_";
                    break;
                case RawModel.ImportType.TSD:
                    propertyPrefix = "TSD_";
                    break;
                default:
                    propertyPrefix = "3DS_";
                    break;
            }
        }

        /// <summary>
        /// The member's user attributes and its design GUID (a twin's with "_" and its number, as
        /// the export reads it); changed values are recorded in the comparison.
        /// </summary>
        public static void SetMemberUserProperties(ModelObject modelObject, MemberBase member, int twinNumber, MemberComparison comparison)
        {
            if (modelObject == null)
                return;
            foreach (var attribute in member.UserAttributes)
            {
                string name = PrefixedName(attribute.Key);
                if (comparison != null)
                    ComparisonTools.SetUserPropertyComparison(modelObject, name, attribute.Value, comparison);
                modelObject.SetUserProperty(name, attribute.Value);
            }
            string guid = member.MemberUuid + (twinNumber >= 0 ? "_" + twinNumber.ToString(CultureInfo.InvariantCulture) : string.Empty);
            SetUserProperty(modelObject, "GUID", guid, true);
        }

        public static void SetUserProperty(ModelObject modelObject, string name, string value, bool withPrefix)
        {
            modelObject.SetUserProperty(withPrefix ? PrefixedName(name) : name, value);
        }

        public static void SetUserProperty(ModelObject modelObject, string name, int value, bool withPrefix)
        {
            modelObject.SetUserProperty(withPrefix ? PrefixedName(name) : name, value);
        }

        private static string PrefixedName(string name)
        {
            foreach (var prefix in Prefixes)
                if (name.StartsWith(prefix))
                    return name;
            return propertyPrefix + name;
        }
    }
}
