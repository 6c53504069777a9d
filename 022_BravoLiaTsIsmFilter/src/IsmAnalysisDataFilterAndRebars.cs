/*
 * Builds a filter that keeps the base structural model plus analytical reinforcement placements.
 * The base constructor runs first and registers the beam, slab, section, material and grid
 * keepers. This constructor then appends the bar, hoop, spiral and cage placement types, each
 * followed by the property names to retain on it. The class derives from IsmBaseFilter directly,
 * but IsmAnalysisDataFilter adds nothing, so its keeper set equals that filter's plus these types.
 * Object rejection and the cleanup after filtering come unchanged from the inherited KeepObject
 * and FilterModel overrides.
 */
using Bentley.Structural.Ism.Api_5_0;
namespace BravoLia.TsIsmFilter
{
    public class IsmAnalysisDataFilterAndRebars : IsmBaseFilter
    {
        /// <summary>
        /// Each group below follows the base constructor's pattern of registering an object type as
        /// a keeper and then naming the properties to retain on it. Property names are plain
        /// strings, so a misspelled one still compiles without error.
        /// </summary>
        public IsmAnalysisDataFilterAndRebars()
        {
            #region Analytical Rebars
            // The placement set keeps only two properties, Name and Diameter, far fewer than any
            // individual placement type registered after it.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelBarPlacementSet);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBarPlacementSet, "Name");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBarPlacementSet, "Diameter");

            // Column placements keep 12 properties, including five per-face bar counts (Bottom,
            // Corner, Left, Right, Top) alongside Depth, Width and TAxis.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelColumnBarPlacement);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelColumnBarPlacement, "BottomBarCount");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelColumnBarPlacement, "CornerBarCount");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelColumnBarPlacement, "Depth");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelColumnBarPlacement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelColumnBarPlacement, "LeftBarCount");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelColumnBarPlacement, "Material");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelColumnBarPlacement, "Members");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelColumnBarPlacement, "RightBarCount");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelColumnBarPlacement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelColumnBarPlacement, "TopBarCount");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelColumnBarPlacement, "Use");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelColumnBarPlacement, "Width");

            // Rectangular grid bar placements keep LayerCount and BarsPerLayer in place of the
            // column's per-face counts. Their other seven names, Depth, LayoutPath, Material,
            // Members, TAxis, Use and Width, all match properties the column placement keeps, for
            // 9 in all.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelRectangularGridBarPlacement);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridBarPlacement, "BarsPerLayer");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridBarPlacement, "Depth");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridBarPlacement, "LayerCount");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridBarPlacement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridBarPlacement, "Material");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridBarPlacement, "Members");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridBarPlacement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridBarPlacement, "Use");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridBarPlacement, "Width");

            // Cage placements keep a single BarCount and, unlike the two placement types above, no
            // Depth, for 7 properties in all.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelRectangularGridCagePlacement);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridCagePlacement, "BarCount");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridCagePlacement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridCagePlacement, "Material");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridCagePlacement, "Members");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridCagePlacement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridCagePlacement, "Use");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelRectangularGridCagePlacement, "Width");

            // Beam bar placements keep BarCount and Diameter but no Depth, 8 properties. Elsewhere
            // Diameter appears only on the placement set and on the spiral and spiral cage tie
            // placements.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelBeamBarPlacement);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBeamBarPlacement, "BarCount");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBeamBarPlacement, "Diameter");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBeamBarPlacement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBeamBarPlacement, "Material");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBeamBarPlacement, "Members");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBeamBarPlacement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBeamBarPlacement, "Use");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBeamBarPlacement, "Width");

            // Bar list placements keep BarPositions instead of any count, plus the same six names
            // as the cage placement: LayoutPath, Material, Members, TAxis, Use and Width.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelBarListBarPlacement);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBarListBarPlacement, "BarPositions");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBarListBarPlacement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBarListBarPlacement, "Material");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBarListBarPlacement, "Members");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBarListBarPlacement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBarListBarPlacement, "Use");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelBarListBarPlacement, "Width");

            // Apart from the placement set, this is the only type here without TAxis or Width,
            // keeping just four properties. It still keeps Members, which none of the types that
            // follow list.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelHoopBeamBarPlacement);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamBarPlacement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamBarPlacement, "Material");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamBarPlacement, "Members");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamBarPlacement, "Use");

            // The hoop, cross-tie, stirrup and tie placements each keep the same nine names: Id,
            // TAxis, SAxis, Spacing, Depth, Width, LayoutPath, Material and Use. Id is listed
            // explicitly only from here onward, and SAxis appears on none of the placements above.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelHoopBeamHoopPlacement);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamHoopPlacement, "Id");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamHoopPlacement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamHoopPlacement, "SAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamHoopPlacement, "Spacing");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamHoopPlacement, "Depth");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamHoopPlacement, "Width");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamHoopPlacement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamHoopPlacement, "Material");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamHoopPlacement, "Use");

            // Same nine names, in the same order, as the hoop placement.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelHoopBeamCrossTiePlacement);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamCrossTiePlacement, "Id");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamCrossTiePlacement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamCrossTiePlacement, "SAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamCrossTiePlacement, "Spacing");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamCrossTiePlacement, "Depth");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamCrossTiePlacement, "Width");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamCrossTiePlacement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamCrossTiePlacement, "Material");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamCrossTiePlacement, "Use");

            // Stirrup placements repeat the hoop list unchanged.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelHoopBeamStirrupPlacement);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamStirrupPlacement, "Id");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamStirrupPlacement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamStirrupPlacement, "SAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamStirrupPlacement, "Spacing");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamStirrupPlacement, "Depth");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamStirrupPlacement, "Width");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamStirrupPlacement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamStirrupPlacement, "Material");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamStirrupPlacement, "Use");

            // Tie placements are the last of the four types that share the nine-name list.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelHoopBeamTiePlacement);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamTiePlacement, "Id");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamTiePlacement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamTiePlacement, "SAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamTiePlacement, "Spacing");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamTiePlacement, "Depth");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamTiePlacement, "Width");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamTiePlacement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamTiePlacement, "Material");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamTiePlacement, "Use");

            // Spiral placements replace Depth and Width with Diameter, leaving eight properties.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelHoopBeamSpiralPlacement);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralPlacement, "Id");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralPlacement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralPlacement, "SAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralPlacement, "Spacing");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralPlacement, "Diameter");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralPlacement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralPlacement, "Material");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralPlacement, "Use");

            // The spiral cage tie list matches the spiral placement name for name.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelHoopBeamSpiralCageTiePlacement);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralCageTiePlacement, "Id");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralCageTiePlacement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralCageTiePlacement, "SAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralCageTiePlacement, "Spacing");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralCageTiePlacement, "Diameter");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralCageTiePlacement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralCageTiePlacement, "Material");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralCageTiePlacement, "Use");

            // Spiral bar placements keep Length in place of Diameter and are the only type in this
            // file that keeps Length.
            this.AddKeeperObjectType(IsmObjectType.AnalysisModelHoopBeamSpiralBarPlacement);
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralBarPlacement, "Id");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralBarPlacement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralBarPlacement, "SAxis");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralBarPlacement, "Spacing");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralBarPlacement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralBarPlacement, "Material");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralBarPlacement, "Length");
            this.AddKeeperProperty(IsmObjectType.AnalysisModelHoopBeamSpiralBarPlacement, "Use");

            // The cage bar pattern keeps BarShape instead of any dimension. Like every type from
            // the hoop placement on, it keeps no Members.
            this.AddKeeperObjectType(IsmObjectType.CageBarPlacementPattern);
            this.AddKeeperProperty(IsmObjectType.CageBarPlacementPattern, "Id");
            this.AddKeeperProperty(IsmObjectType.CageBarPlacementPattern, "TAxis");
            this.AddKeeperProperty(IsmObjectType.CageBarPlacementPattern, "SAxis");
            this.AddKeeperProperty(IsmObjectType.CageBarPlacementPattern, "Spacing");
            this.AddKeeperProperty(IsmObjectType.CageBarPlacementPattern, "BarShape");
            this.AddKeeperProperty(IsmObjectType.CageBarPlacementPattern, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.CageBarPlacementPattern, "Material");
            this.AddKeeperProperty(IsmObjectType.CageBarPlacementPattern, "Use");
            #endregion
        }
    }
}
