// Stand-in for the host API (see stubs/README.md): how a drawing stands against the model.
namespace Tekla.Structures.Drawing
{
    public enum DrawingUpToDateStatus
    {
        DrawingIsUpToDate,
        DrawingIsUpToDateButMayNeedChecking,
        DrawingWasUpdated,
        DrawingWasCloned,
        DrawingWasSplit,
        PartsWereModified,
        AllPartsDeleted,
        OriginalPartDeleted,
        NumberingSeriesIncreased,
        NumberingSeriesDecreased,
        CopiedViewHasChanged,
        IncludedDrawingModified
    }
}
