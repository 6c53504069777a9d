/*
 * Defines the value types that carry profile measurements and per-part naming and numbering
 * settings, plus two small enums. ProfileProperties holds a start number, name and part mark
 * prefix for each part position, grouped by a leading letter. It also holds assembly, weld and
 * marking switches stored as ints rather than enums. Its implicit operator converts these settings
 * into the PlatesFromBuiltUpSection plugin data type, renaming fields on the way.
 */
namespace PlateBeamConverter
{
    /// <summary>
    /// WidthThickness is 0 and ThicknessWidth is 1, so a PlateDimensionOrder int of 0, its default,
    /// casts to WidthThickness.
    /// </summary>
    public enum PlateDimensionOrderEnum
    {
        WidthThickness,
        ThicknessWidth
    }

    /// <summary>
    /// All six fields are doubles with no units or checks here, and a default instance is all
    /// zeros.
    /// </summary>
    public struct ProfileInformation
    {
        public double Width;
        public double Height;
        public double FlangeThickness;
        public double WebThickness;
        public double WidthDifference;
        public double FlangeThicknessDifference;
    }

    public struct ProfileProperties
    {
        public int ITopPartStartNumber;
        public int IWebPartStartNumber;
        public int IBottonPartStartNumber;
        public int CTopPartStartNumber;
        public int CWebPartStartNumber;
        public int CBottonPartStartNumber;
        public int RTopPartStartNumber;
        public int RLeftPartStartNumber;
        public int RRightPartStartNumber;
        public int RBottonPartStartNumber;
        public int LLongPartStartNumber;
        public int LShortPartStartNumber;
        public int TTopPartStartNumber;
        public int TWebPartStartNumber;
        public int BTopPartStartNumber;
        public int BLeftPartStartNumber;
        public int BRightPartStartNumber;
        public int BBottonPartStartNumber;
        public string ITopName;
        public string IWebName;
        public string IBottonName;
        public string CTopName;
        public string CWebName;
        public string CBottonName;
        public string RTopName;
        public string RLeftName;
        public string RRightName;
        public string RBottonName;
        public string LLongName;
        public string LShortName;
        public string TTopName;
        public string TWebName;
        public string BTopName;
        public string BLeftName;
        public string BRightName;
        public string BBottonName;
        public string ITopPartMarkPrefix;
        public string IWebPartMarkPrefix;
        public string IBottonPartMarkPrefix;
        public string CTopPartMarkPrefix;
        public string CWebPartMarkPrefix;
        public string CBottonPartMarkPrefix;
        public string RTopPartMarkPrefix;
        public string RLeftPartMarkPrefix;
        public string RRightPartMarkPrefix;
        public string RBottonPartMarkPrefix;
        public string LLongPartMarkPrefix;
        public string LShortPartMarkPrefix;
        public string BTopPartMarkPrefix;
        public string BLeftPartMarkPrefix;
        public string BRightPartMarkPrefix;
        public string BBottonPartMarkPrefix;
        public string TTopPartMarkPrefix;
        public string TWebPartMarkPrefix;
        public string AssemblyMarkPrefix;
        public int AssemblyStartNumber;
        /// <summary>
        /// These switches are ints, not YesNoEnum; cast to that enum, 0 is Yes and 1 is No, so a
        /// default instance reads as Yes for each of them.
        /// </summary>
        public int WeldYesNo;
        public int PlateDimensionOrder;
        public string ProfilePrefix;
        public int AssemblyMarkYesNo;
        public int PartMarkYexNo;
        public int GuidYesNo;
        public int AllUdaYesNo;
        public string WeldAttributes;

        /// <summary>
        /// The box-girder settings in the settings of part 015, whose box-girder builder
        /// (PlateBeamConvertorCreatePlateForBoxGirderProfile) this program calls.
        /// </summary>
        public static implicit operator PlatesFromBuiltUpSection.PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData(ProfileProperties properties)
        {
            // Only the B-prefixed names, prefixes and start numbers cross over, with
            // PartMarkPrefix becoming PartPrefix and PartStartNumber becoming PartNumber, plus
            // four shared settings. The I, C, R, L and T groups, WeldYesNo, WeldAttributes,
            // AssemblyMarkYesNo, PartMarkYexNo, GuidYesNo and AllUdaYesNo are not passed in this
            // conversion.
            return new PlatesFromBuiltUpSection.PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData
            {
                BTopName = properties.BTopName,
                BLeftName = properties.BLeftName,
                BRightName = properties.BRightName,
                BBottonName = properties.BBottonName,
                BTopPartPrefix = properties.BTopPartMarkPrefix,
                BLeftPartPrefix = properties.BLeftPartMarkPrefix,
                BRightPartPrefix = properties.BRightPartMarkPrefix,
                BBottonPartPrefix = properties.BBottonPartMarkPrefix,
                BTopPartNumber = properties.BTopPartStartNumber,
                BLeftPartNumber = properties.BLeftPartStartNumber,
                BRightPartNumber = properties.BRightPartStartNumber,
                BBottonPartNumber = properties.BBottonPartStartNumber,
                AssemblyMarkPrefix = properties.AssemblyMarkPrefix,
                AssemblyStartNumber = properties.AssemblyStartNumber,
                PlateDimensionOrder = properties.PlateDimensionOrder,
                ProfilePrefix = properties.ProfilePrefix,
            };
        }
    }

    /// <summary>
    /// Yes is declared first, so it takes the value 0 and is also the enum's default; No is 1.
    /// </summary>
    public enum YesNoEnum
    {
        Yes,
        No
    }
}
