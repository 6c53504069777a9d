/*
 * Enumerations shared across the packaging tool describing package formats, response and packaging
 * states, file categories, deletion scope, drawing formats and contact kinds.
 */
namespace PackagingTool
{
    public enum PackageType
    {
        Zip,
        BIMsight
    }

    public enum ResponseStatusValue
    {
        NotRequired,
        Awaiting,
        Overdue,
        Received
    }

    public enum PackagedStatus
    {
        New,
        Identical,
        Modified,
        Deleted,
        Repackaged
    }

    public enum PackagedFileType
    {
        /// <summary>
        /// Values are set explicitly, so Other = 0 is what default(PackagedFileType) yields for an
        /// unassigned field.
        /// </summary>
        Drawing = 1,
        NC = 2,
        Report = 3,
        Other = 0
    }

    public enum PackageDeletionMode
    {
        SelectedOnly,
        SelectedAndEarlier,
        SelectedAndAllRelated
    }

    public enum DrawingType
    {
        PDF,
        DXF,
        DWG
    }

    public enum ContactType
    {
        IndividualContact,
        DistributionList
    }
}
