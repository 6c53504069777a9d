/*
 * Enumerations that select a neutral-file operation: the CXL or 3Dn export or import target, what
 * an export run writes, and whether an import run places or compares at the origin or at a
 * location.
 */
namespace NeutralFileIO.Data.Enums
{
    public enum NeutralFileIOType
    {
        ExportToTSDCxl,
        ExportToFastrakCxl,
        ExportToOrionCxl,
        ExportToOtherCxl,
        ExportTo3Dn,
        ImportFromTSD,
        ImportFastrak,
        ImportOrion,
        Import3Dn,
        ImportOther,
        /// <summary>
        /// The members before this one take 0 to 9 implicitly, so 10 comes right after ImportOther
        /// and does not collide with any of them.
        /// </summary>
        NotSet = 10
    }

    public enum ExportRunType
    {
        ExportToCxl,
        ExportToCxlProfilesOnly,
        ExportTo3DnProfilesOnly,
        ExportTo3Dn
    }

    public enum ImportRunType
    {
        ImportAtOrigin,
        ImportAtLocation,
        ComparisonAtOrigin,
        ComparisonAtLocation
    }
}
