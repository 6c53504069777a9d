/*
 * Sets class, name, profile and material on Tekla parts created from imported members. Class is
 * assigned only to new parts, from the member's orientation or from an empty converted size. Name,
 * profile and material share one pattern. Old values go into MemberComparison only when an
 * existing member is updated, and new values always do. The part is written only when the matching
 * ComparisonTools check allows it for the upper-cased member uuid.
 */
using NeutralFileIO.Data;
using NeutralFileIO.MaterialsAndProfiles;
using Tekla.Structures.Model;

namespace NeutralFileIO.Tools
{
    public class MemberPropertyTools
    {
        #region Public Methods

        /// <summary>
        /// Horizontal is checked first, so a panel flagged both horizontal and vertical gets class
        /// 5, and one flagged neither gets 6; existing parts keep their class.
        /// </summary>
        public static void SetMemberClass(bool updateMember, PanelMember panMem, Part newPart)
        {
            if (!updateMember)
            {
                newPart.Class = panMem.IsHorizontal ? "5" : panMem.IsVertical ? "1" : "6";
            }
        }

        /// <summary>
        /// The class is chosen before an empty converted size is filled, so that case still yields
        /// class 33. The fill copies the member's own size back to the caller and runs even when
        /// updating.
        /// </summary>
        public static void SetMemberClass(bool updateMember, MemberExtrusion member, ref string teklaMemberSize)
        {
            if (!updateMember)
            {
                var part = member.TsPart as Part;
                if (part != null)
                {
                    if (string.IsNullOrEmpty(teklaMemberSize))
                    {
                        // Use "33" and no memberSize or memberGrade to let inquire tekla's conversion table for valid member size and grade
                        part.Class = "33";
                    }
                    else
                    {
                        // Horizontal wins over vertical; members that are neither get 6.
                        part.Class = member.IsHorizontal ? "3" : member.IsVertical ? "7" : "6";
                    }
                }
            }

            if (string.IsNullOrEmpty(teklaMemberSize))
            {
                teklaMemberSize = string.Copy(member.MemberSize);
            }
        }

        /// <summary>
        /// Name priority starts with an explicit PART_NAME, used as given. Next is MBR_TYPE,
        /// upper-cased and searched for COLUMN, then BRACE, with BEAM as fallback, e.g. "Steel
        /// Column" gives COLUMN. Last comes orientation, horizontal first.
        /// </summary>
        public static string GetPartName(MemberExtrusion member)
        {
            string partName;

            if (member.UserAttributes.ContainsKey("PART_NAME"))
            {
                partName = member.UserAttributes["PART_NAME"];
            }
            else if (member.UserAttributes.ContainsKey("MBR_TYPE"))
            {
                partName = member.UserAttributes["MBR_TYPE"].ToUpper().Contains("COLUMN")
                               ? "COLUMN"
                               : member.UserAttributes["MBR_TYPE"].ToUpper().Contains("BRACE")
                                     ? "BRACE"
                                     : "BEAM";
            }
            else
            {
                partName = member.IsHorizontal ? "BEAM" : member.IsVertical ? "COLUMN" : "BRACE";
            }
            return partName;
        }

        #endregion

        #region Internal Methods

        internal static void SetProfile(bool updateMember, string memberUuid, string teklaMemberSize,
                                      Part newPart, MemberComparison comparisonChecks)
        {
            if (updateMember)
            {
                // A copy of the current profile string is kept before it can be replaced below.
                comparisonChecks.OldProfile = new string(newPart.Profile.ProfileString.ToCharArray());
            }
            comparisonChecks.NewProfile = teklaMemberSize;

            if (ComparisonTools.UpdateMembersProfile(updateMember, memberUuid.ToUpper()))
            {
                var profileKeep = new Profile { ProfileString = teklaMemberSize };
                newPart.Profile = profileKeep;
            }
        }

        internal static void SetPartName(bool updateMember, MemberExtrusion member,
                                        MemberComparison comparisonChecks)
        {
            var newPartName = GetPartName(member);
            Part newPart = null;
            string memberUuid = member.MemberUuid.ToUpper();
            // Without a linked part, the name is still recorded in comparisonChecks but nothing is
            // written, since newPart stays null.
            if (member.TsPart != null)
            {
                newPart = member.TsPart as Part;
            }
            SetPartName(updateMember, comparisonChecks, newPart, newPartName, memberUuid);
        }

        internal static void SetPartName(bool updateMember, MemberComparison comparisonChecks, Part newPart,
                                        string newPartName, string memberUuid)
        {
            if (updateMember && newPart != null)
            {
                comparisonChecks.OldName = new string(newPart.Name.ToCharArray());
            }
            // Both the recorded and the written name are upper-cased, so a PART_NAME of "Girder"
            // is stored as "GIRDER".
            comparisonChecks.NewName = newPartName.ToUpper();

            if (ComparisonTools.UpdateMembersName(updateMember, memberUuid.ToUpper()) && newPart != null)
            {
                newPart.Name = newPartName.ToUpper();
            }
        }

        internal static void SetMaterial(bool updateMember, string memberUuid, string newGrade,
                                        Part newPart, MemberComparison comparisonChecks)
        {
            if (updateMember)
            {
                comparisonChecks.OldMaterial = new string(newPart.Material.MaterialString.ToCharArray());
            }
            comparisonChecks.NewMaterial = newGrade;

            // When allowed, a new Material carrying only the grade string replaces the part's
            // material.
            if (ComparisonTools.UpdateMembersMaterial(updateMember, memberUuid.ToUpper()))
            {
                var materialKeep = new Material { MaterialString = newGrade };
                newPart.Material = materialKeep;
            }
        }

        #endregion
    }
}
