/*
 * Extends the loads-and-stories analysis filter with reinforcement data. The constructor registers
 * fifteen IsmObjectType values through the inherited AddKeeperObjectType method and, after each
 * one, that type's property names through AddKeeperProperty. Each IsmObjectType is held in a
 * private constant, so a type and its property list are written against one name. The class has no
 * other members, so everything it does beyond these registrations comes from
 * IsmAnalysisDataFilterWithLoadsAndStories, whose constructor runs before any of these calls.
 */
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmFilter;

namespace BravoLia.TsIsmFilter
{
    /// <summary>
    /// Adds no fields or methods of its own; an instance differs from its base only in the object
    /// types and property names registered in its constructor, so creating it is the whole setup.
    /// </summary>
    public class IsmAnalysisDataFilterWithLoadsAndStoriesAndRebars
        : IsmAnalysisDataFilterWithLoadsAndStories
    {
        /// <summary>
        /// Each constant names one IsmObjectType enum value, which is the key for both the type
        /// registration and its property registrations; changing a value here moves every property
        /// listed under that constant to the new type, and the constant names themselves never
        /// reach the registrations.
        /// </summary>
        private const IsmObjectType BarShapeType = IsmObjectType.AnalysisModelBarPlacementSet;
        private const IsmObjectType BarsInBeamType = IsmObjectType.ekRectangleParallelRebar;
        private const IsmObjectType BarsInCurveType = IsmObjectType.ekGridParallelRebar;
        private const IsmObjectType BarsInRectangularShapeType = IsmObjectType.ekLayerParallelRebar;
        private const IsmObjectType BarsInRingShapeType = IsmObjectType.ekCircleParallelRebar;
        private const IsmObjectType BarsAtPositionsType = IsmObjectType.ekCustomParallelRebar;
        private const IsmObjectType FoundationRebarLayoutType = IsmObjectType.ekSingleRebar;
        private const IsmObjectType GridRebarLayoutType = IsmObjectType.ekRectangleTieRebar;
        private const IsmObjectType GridRebarLayoutInWallSlabType = IsmObjectType.ekDiamondTieRebar;
        private const IsmObjectType RebarLayoutInSlabType = IsmObjectType.ekOpenUTieRebar;
        private const IsmObjectType RebarLayoutInWallType = IsmObjectType.ekLappedTopRectangleTieRebar;
        private const IsmObjectType LinearRebarLayoutInPlateType = IsmObjectType.ekCircleTieRebar;
        private const IsmObjectType LinearRebarLayoutInWallSlabType = IsmObjectType.ekSpiralTieRebar;
        private const IsmObjectType LinearRebarLayoutType = IsmObjectType.ekStraightPerpendicularRebar;
        private const IsmObjectType ShapedRebarLayoutType = IsmObjectType.ekCustomPerpendicularRebar;

        /// <summary>
        /// The base constructor has already run when this body starts, so these registrations add
        /// to what it set up. For every type the AddKeeperObjectType call comes first and its
        /// AddKeeperProperty calls follow. Property names are plain strings that the compiler does
        /// not check.
        /// </summary>
        public IsmAnalysisDataFilterWithLoadsAndStoriesAndRebars()
        {
            // The first type registered keeps only two properties, Name and Diameter, the shortest
            // list in this constructor.
            this.AddKeeperObjectType(BarShapeType);
            this.AddKeeperProperty(BarShapeType, "Name");
            this.AddKeeperProperty(BarShapeType, "Diameter");

            // Twelve properties, the longest list here: besides LayoutPath, Material, Members,
            // TAxis, Use and Width, which it shares with each of the next four blocks, it keeps
            // Depth and five bar counts (Bottom, Corner, Left, Right, Top).
            this.AddKeeperObjectType(BarsInBeamType);
            this.AddKeeperProperty(BarsInBeamType, "BottomBarCount");
            this.AddKeeperProperty(BarsInBeamType, "CornerBarCount");
            this.AddKeeperProperty(BarsInBeamType, "Depth");
            this.AddKeeperProperty(BarsInBeamType, "LayoutPath");
            this.AddKeeperProperty(BarsInBeamType, "LeftBarCount");
            this.AddKeeperProperty(BarsInBeamType, "Material");
            this.AddKeeperProperty(BarsInBeamType, "Members");
            this.AddKeeperProperty(BarsInBeamType, "RightBarCount");
            this.AddKeeperProperty(BarsInBeamType, "TAxis");
            this.AddKeeperProperty(BarsInBeamType, "TopBarCount");
            this.AddKeeperProperty(BarsInBeamType, "Use");
            this.AddKeeperProperty(BarsInBeamType, "Width");

            // Keeps the bar layout as BarsPerLayer and LayerCount rather than per-side counts,
            // plus Depth; with the six shared entries that makes nine properties.
            this.AddKeeperObjectType(BarsInCurveType);
            this.AddKeeperProperty(BarsInCurveType, "BarsPerLayer");
            this.AddKeeperProperty(BarsInCurveType, "Depth");
            this.AddKeeperProperty(BarsInCurveType, "LayerCount");
            this.AddKeeperProperty(BarsInCurveType, "LayoutPath");
            this.AddKeeperProperty(BarsInCurveType, "Material");
            this.AddKeeperProperty(BarsInCurveType, "Members");
            this.AddKeeperProperty(BarsInCurveType, "TAxis");
            this.AddKeeperProperty(BarsInCurveType, "Use");
            this.AddKeeperProperty(BarsInCurveType, "Width");

            // Seven properties: the six shared entries and a single BarCount; the ring-shape block
            // below repeats this list with Diameter added.
            this.AddKeeperObjectType(BarsInRectangularShapeType);
            this.AddKeeperProperty(BarsInRectangularShapeType, "BarCount");
            this.AddKeeperProperty(BarsInRectangularShapeType, "LayoutPath");
            this.AddKeeperProperty(BarsInRectangularShapeType, "Material");
            this.AddKeeperProperty(BarsInRectangularShapeType, "Members");
            this.AddKeeperProperty(BarsInRectangularShapeType, "TAxis");
            this.AddKeeperProperty(BarsInRectangularShapeType, "Use");
            this.AddKeeperProperty(BarsInRectangularShapeType, "Width");

            this.AddKeeperObjectType(BarsInRingShapeType);
            this.AddKeeperProperty(BarsInRingShapeType, "BarCount");
            this.AddKeeperProperty(BarsInRingShapeType, "Diameter");
            this.AddKeeperProperty(BarsInRingShapeType, "LayoutPath");
            this.AddKeeperProperty(BarsInRingShapeType, "Material");
            this.AddKeeperProperty(BarsInRingShapeType, "Members");
            this.AddKeeperProperty(BarsInRingShapeType, "TAxis");
            this.AddKeeperProperty(BarsInRingShapeType, "Use");
            this.AddKeeperProperty(BarsInRingShapeType, "Width");

            // BarPositions takes the place of any count here, next to the same six shared entries.
            this.AddKeeperObjectType(BarsAtPositionsType);
            this.AddKeeperProperty(BarsAtPositionsType, "BarPositions");
            this.AddKeeperProperty(BarsAtPositionsType, "LayoutPath");
            this.AddKeeperProperty(BarsAtPositionsType, "Material");
            this.AddKeeperProperty(BarsAtPositionsType, "Members");
            this.AddKeeperProperty(BarsAtPositionsType, "TAxis");
            this.AddKeeperProperty(BarsAtPositionsType, "Use");
            this.AddKeeperProperty(BarsAtPositionsType, "Width");

            // Four properties only, LayoutPath, Material, Members and Use, with no TAxis, Width or
            // count, unlike the five blocks above it.
            this.AddKeeperObjectType(FoundationRebarLayoutType);
            this.AddKeeperProperty(FoundationRebarLayoutType, "LayoutPath");
            this.AddKeeperProperty(FoundationRebarLayoutType, "Material");
            this.AddKeeperProperty(FoundationRebarLayoutType, "Members");
            this.AddKeeperProperty(FoundationRebarLayoutType, "Use");

            // This block and the next three register the same nine properties in the same order:
            // Id, TAxis, SAxis, Spacing, Depth, Width, LayoutPath, Material, Use. Members is not
            // among them, though it appears in every block above except the first.
            this.AddKeeperObjectType(GridRebarLayoutType);
            this.AddKeeperProperty(GridRebarLayoutType, "Id");
            this.AddKeeperProperty(GridRebarLayoutType, "TAxis");
            this.AddKeeperProperty(GridRebarLayoutType, "SAxis");
            this.AddKeeperProperty(GridRebarLayoutType, "Spacing");
            this.AddKeeperProperty(GridRebarLayoutType, "Depth");
            this.AddKeeperProperty(GridRebarLayoutType, "Width");
            this.AddKeeperProperty(GridRebarLayoutType, "LayoutPath");
            this.AddKeeperProperty(GridRebarLayoutType, "Material");
            this.AddKeeperProperty(GridRebarLayoutType, "Use");

            this.AddKeeperObjectType(GridRebarLayoutInWallSlabType);
            this.AddKeeperProperty(GridRebarLayoutInWallSlabType, "Id");
            this.AddKeeperProperty(GridRebarLayoutInWallSlabType, "TAxis");
            this.AddKeeperProperty(GridRebarLayoutInWallSlabType, "SAxis");
            this.AddKeeperProperty(GridRebarLayoutInWallSlabType, "Spacing");
            this.AddKeeperProperty(GridRebarLayoutInWallSlabType, "Depth");
            this.AddKeeperProperty(GridRebarLayoutInWallSlabType, "Width");
            this.AddKeeperProperty(GridRebarLayoutInWallSlabType, "LayoutPath");
            this.AddKeeperProperty(GridRebarLayoutInWallSlabType, "Material");
            this.AddKeeperProperty(GridRebarLayoutInWallSlabType, "Use");

            this.AddKeeperObjectType(RebarLayoutInSlabType);
            this.AddKeeperProperty(RebarLayoutInSlabType, "Id");
            this.AddKeeperProperty(RebarLayoutInSlabType, "TAxis");
            this.AddKeeperProperty(RebarLayoutInSlabType, "SAxis");
            this.AddKeeperProperty(RebarLayoutInSlabType, "Spacing");
            this.AddKeeperProperty(RebarLayoutInSlabType, "Depth");
            this.AddKeeperProperty(RebarLayoutInSlabType, "Width");
            this.AddKeeperProperty(RebarLayoutInSlabType, "LayoutPath");
            this.AddKeeperProperty(RebarLayoutInSlabType, "Material");
            this.AddKeeperProperty(RebarLayoutInSlabType, "Use");

            this.AddKeeperObjectType(RebarLayoutInWallType);
            this.AddKeeperProperty(RebarLayoutInWallType, "Id");
            this.AddKeeperProperty(RebarLayoutInWallType, "TAxis");
            this.AddKeeperProperty(RebarLayoutInWallType, "SAxis");
            this.AddKeeperProperty(RebarLayoutInWallType, "Spacing");
            this.AddKeeperProperty(RebarLayoutInWallType, "Depth");
            this.AddKeeperProperty(RebarLayoutInWallType, "Width");
            this.AddKeeperProperty(RebarLayoutInWallType, "LayoutPath");
            this.AddKeeperProperty(RebarLayoutInWallType, "Material");
            this.AddKeeperProperty(RebarLayoutInWallType, "Use");

            // From here on each of the four types keeps eight properties: Id, TAxis, SAxis,
            // Spacing, LayoutPath, Material, Use and one more. For this type and the next, the
            // extra one is Diameter, in place of the Depth and Width kept by the four blocks
            // above.
            this.AddKeeperObjectType(LinearRebarLayoutInPlateType);
            this.AddKeeperProperty(LinearRebarLayoutInPlateType, "Id");
            this.AddKeeperProperty(LinearRebarLayoutInPlateType, "TAxis");
            this.AddKeeperProperty(LinearRebarLayoutInPlateType, "SAxis");
            this.AddKeeperProperty(LinearRebarLayoutInPlateType, "Spacing");
            this.AddKeeperProperty(LinearRebarLayoutInPlateType, "Diameter");
            this.AddKeeperProperty(LinearRebarLayoutInPlateType, "LayoutPath");
            this.AddKeeperProperty(LinearRebarLayoutInPlateType, "Material");
            this.AddKeeperProperty(LinearRebarLayoutInPlateType, "Use");

            this.AddKeeperObjectType(LinearRebarLayoutInWallSlabType);
            this.AddKeeperProperty(LinearRebarLayoutInWallSlabType, "Id");
            this.AddKeeperProperty(LinearRebarLayoutInWallSlabType, "TAxis");
            this.AddKeeperProperty(LinearRebarLayoutInWallSlabType, "SAxis");
            this.AddKeeperProperty(LinearRebarLayoutInWallSlabType, "Spacing");
            this.AddKeeperProperty(LinearRebarLayoutInWallSlabType, "Diameter");
            this.AddKeeperProperty(LinearRebarLayoutInWallSlabType, "LayoutPath");
            this.AddKeeperProperty(LinearRebarLayoutInWallSlabType, "Material");
            this.AddKeeperProperty(LinearRebarLayoutInWallSlabType, "Use");

            // The extra property here is Length, listed after Material rather than beside Spacing.
            this.AddKeeperObjectType(LinearRebarLayoutType);
            this.AddKeeperProperty(LinearRebarLayoutType, "Id");
            this.AddKeeperProperty(LinearRebarLayoutType, "TAxis");
            this.AddKeeperProperty(LinearRebarLayoutType, "SAxis");
            this.AddKeeperProperty(LinearRebarLayoutType, "Spacing");
            this.AddKeeperProperty(LinearRebarLayoutType, "LayoutPath");
            this.AddKeeperProperty(LinearRebarLayoutType, "Material");
            this.AddKeeperProperty(LinearRebarLayoutType, "Length");
            this.AddKeeperProperty(LinearRebarLayoutType, "Use");

            // The extra property here is BarShape; this block closes the constructor, so a type
            // added after it is registered last.
            this.AddKeeperObjectType(ShapedRebarLayoutType);
            this.AddKeeperProperty(ShapedRebarLayoutType, "Id");
            this.AddKeeperProperty(ShapedRebarLayoutType, "TAxis");
            this.AddKeeperProperty(ShapedRebarLayoutType, "SAxis");
            this.AddKeeperProperty(ShapedRebarLayoutType, "Spacing");
            this.AddKeeperProperty(ShapedRebarLayoutType, "BarShape");
            this.AddKeeperProperty(ShapedRebarLayoutType, "LayoutPath");
            this.AddKeeperProperty(ShapedRebarLayoutType, "Material");
            this.AddKeeperProperty(ShapedRebarLayoutType, "Use");
        }
    }
}
