using NeutralFileIO.Data;
using NeutralFileIO.MaterialsAndProfiles;
using NeutralFileIO.NeutralFileImport;
using Tekla.Structures.Model;

namespace NeutralFileIO.Tools
{
    /// <summary>
    /// Twin profiles (two angles or channels with a gap) are made as two parts, one each side of
    /// the member line, placed back to back.
    /// </summary>
    public static class TwinMemberTools
    {
        public static void SetTwinProfileType(ProfTable.ProfData conversionData, LinearMember linearMember)
        {
            linearMember.TwinProfileType = conversionData.TwinProfileType;
            linearMember.IsTwinProfile = conversionData.TwinProfileType != LinearMember.TwinProfileTypes.NotTwin;
        }

        /// <summary>
        /// The first part lies left of the line and the second right, each half the gap from it;
        /// the pair is then shifted for the member's vertical and horizontal alignment.
        /// </summary>
        public static Position GetTwinProfMemberPosition(LinearMember linearMember, double gap, bool isFirst, RawModel.ImportType fileImportType)
        {
            var position = new Position();
            DataConversion.SetTwinProfileRotation(linearMember, linearMember.SectionRotation, position, fileImportType);
            double halfGap = gap > 0 ? gap / 2 : 0;
            position.Plane = isFirst ? Position.PlaneEnum.LEFT : Position.PlaneEnum.RIGHT;
            position.PlaneOffset = isFirst ? halfGap : -halfGap;

            double height = 0;
            double width = 0;
            var part = linearMember.TsPart as Part;
            if (part != null)
            {
                part.GetReportProperty("PROFILE.HEIGHT", ref height);
                part.GetReportProperty("PROFILE.WIDTH", ref width);
            }
            if (fileImportType == RawModel.ImportType.TSD)
                DataConversion.ProcessTwinProfileVerticalAlignmentTSD(linearMember, position, height, width);
            else
                DataConversion.ProcessTwinProfileVerticalAlignment(linearMember, position, height, width);
            DataConversion.ProcessTwinProfileHorizontalAlignment(linearMember, gap > 0 ? gap : 0, position, 1.0, width, height);
            return position;
        }
    }
}
