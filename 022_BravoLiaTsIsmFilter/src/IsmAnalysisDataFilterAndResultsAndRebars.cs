/*
 * Configures a filter from a single constructor by calling the inherited AddKeeperObjectType and
 * AddKeeperProperty methods for seven rebar detailing types and eight rebar layout types. Each
 * block names an object type once and then lists property names paired with that same type, so
 * every property call repeats its type argument. All the work happens at construction, after the
 * constructor of IsmAnalysisDataFilterAndResults has run, so these entries add to whatever that
 * parent sets up. Nothing here reads or changes a model; what the base methods do with the entries
 * is decided in the base classes.
 */
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmFilter;

namespace BravoLia.TsIsmFilter
{
  /// <summary>
  /// Derives from IsmAnalysisDataFilterAndResults rather than from IsmBaseFilter directly, so it
  /// carries the parent's configuration and appends the rebar entries below; it declares no fields
  /// or other members of its own.
  /// </summary>
  public class IsmAnalysisDataFilterAndResultsAndRebars : IsmAnalysisDataFilterAndResults
  {
    /// <summary>
    /// The `: base()` call makes the parent constructor run before any line of this body, so each
    /// rebar entry here is added after the parent's own entries. Property names are plain strings,
    /// so a misspelled name still compiles and has to be checked by hand against the Ism API
    /// property names.
    /// </summary>
    public IsmAnalysisDataFilterAndResultsAndRebars()
      : base()
    {
      // Column detailing keeps just two names, Name and Diameter; unlike the other detailing types
      // it lists no LayoutPath, Material, Members or Use.
      base.AddKeeperObjectType(IsmObjectType.IsmRebarDetailingColumnType);
				#region Datenelemente tragen
				// Name is listed for no other type in this file.
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingColumnType, "Name" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingColumnType, "Diameter" );
      #endregion
      // Wall detailing lists a bar count for each side and for the corner (Bottom, Corner, Left,
      // Right, Top), plus Depth, Width and the shared LayoutPath, Material, Members, TAxis and Use
      // names.
      base.AddKeeperObjectType(IsmObjectType.IsmRebarDetailingWallType);
				#region Datenelemente tragen
				// Each line passes IsmRebarDetailingWallType again; if a block is copied for a new
				// type, every type argument in it has to be changed, or that property stays paired
				// with the old type.
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingWallType, "BottomBarCount" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingWallType, "CornerBarCount" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingWallType, "Depth" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingWallType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingWallType, "LeftBarCount" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingWallType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingWallType, "Members" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingWallType, "RightBarCount" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingWallType, "TAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingWallType, "TopBarCount" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingWallType, "Use" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingWallType, "Width" );
      #endregion
      // Beam detailing describes its bars through BarsPerLayer and LayerCount instead of per-side
      // counts, with the same Depth, Width and shared names as the wall block.
      base.AddKeeperObjectType(IsmObjectType.IsmRebarDetailingBeamType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingBeamType, "BarsPerLayer" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingBeamType, "Depth" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingBeamType, "LayerCount" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingBeamType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingBeamType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingBeamType, "Members" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingBeamType, "TAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingBeamType, "Use" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingBeamType, "Width" );
      #endregion
      // Slab and hole detailing both keep a single BarCount; the slab block has Width but no
      // Depth.
      base.AddKeeperObjectType(IsmObjectType.IsmRebarDetailingSlabType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingSlabType, "BarCount" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingSlabType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingSlabType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingSlabType, "Members" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingSlabType, "TAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingSlabType, "Use" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingSlabType, "Width" );
      #endregion
      base.AddKeeperObjectType(IsmObjectType.IsmRebarDetailingHoleType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingHoleType, "BarCount" );
				// Diameter sits beside Width here, the only detailing block that lists both.
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingHoleType, "Diameter" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingHoleType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingHoleType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingHoleType, "Members" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingHoleType, "TAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingHoleType, "Use" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingHoleType, "Width" );
      #endregion
      // The undefined member type lists BarPositions in place of any bar count, and Width without
      // Depth.
      base.AddKeeperObjectType(IsmObjectType.IsmRebarDetailingUndefinedMemberType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingUndefinedMemberType, "BarPositions" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingUndefinedMemberType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingUndefinedMemberType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingUndefinedMemberType, "Members" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingUndefinedMemberType, "TAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingUndefinedMemberType, "Use" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingUndefinedMemberType, "Width" );
      #endregion
      // Stirrup detailing keeps only LayoutPath, Material, Members and Use, with no TAxis, Width
      // or bar count.
      base.AddKeeperObjectType(IsmObjectType.IsmRebarDetailingStirrupType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingStirrupType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingStirrupType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingStirrupType, "Members" );
				base.AddKeeperProperty(	IsmObjectType.IsmRebarDetailingStirrupType, "Use" );
      #endregion
      // From here the blocks cover layout types rather than detailing types; each layout block
      // starts with Id and lists SAxis and Spacing, which no detailing block lists, and none of
      // them lists Members.
      base.AddKeeperObjectType(IsmObjectType.IsmPlanarRebarLayoutType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmPlanarRebarLayoutType, "Id" );
				base.AddKeeperProperty(	IsmObjectType.IsmPlanarRebarLayoutType, "TAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmPlanarRebarLayoutType, "SAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmPlanarRebarLayoutType, "Spacing" );
				base.AddKeeperProperty(	IsmObjectType.IsmPlanarRebarLayoutType, "Depth" );
				base.AddKeeperProperty(	IsmObjectType.IsmPlanarRebarLayoutType, "Width" );
				base.AddKeeperProperty(	IsmObjectType.IsmPlanarRebarLayoutType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmPlanarRebarLayoutType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmPlanarRebarLayoutType, "Use" );
      #endregion
      // Same nine names as the planar block, in the same order; the welded mesh and surface blocks
      // below repeat them again, so a change to one of these four blocks should be weighed against
      // the other three.
      base.AddKeeperObjectType(IsmObjectType.IsmMeshRebarLayoutType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmMeshRebarLayoutType, "Id" );
				base.AddKeeperProperty(	IsmObjectType.IsmMeshRebarLayoutType, "TAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmMeshRebarLayoutType, "SAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmMeshRebarLayoutType, "Spacing" );
				base.AddKeeperProperty(	IsmObjectType.IsmMeshRebarLayoutType, "Depth" );
				base.AddKeeperProperty(	IsmObjectType.IsmMeshRebarLayoutType, "Width" );
				base.AddKeeperProperty(	IsmObjectType.IsmMeshRebarLayoutType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmMeshRebarLayoutType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmMeshRebarLayoutType, "Use" );
      #endregion
      // Third copy of the same nine-name list, here for the welded mesh type.
      base.AddKeeperObjectType(IsmObjectType.IsmWeldedMeshRebarLayoutType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmWeldedMeshRebarLayoutType, "Id" );
				base.AddKeeperProperty(	IsmObjectType.IsmWeldedMeshRebarLayoutType, "TAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmWeldedMeshRebarLayoutType, "SAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmWeldedMeshRebarLayoutType, "Spacing" );
				base.AddKeeperProperty(	IsmObjectType.IsmWeldedMeshRebarLayoutType, "Depth" );
				base.AddKeeperProperty(	IsmObjectType.IsmWeldedMeshRebarLayoutType, "Width" );
				base.AddKeeperProperty(	IsmObjectType.IsmWeldedMeshRebarLayoutType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmWeldedMeshRebarLayoutType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmWeldedMeshRebarLayoutType, "Use" );
      #endregion
      base.AddKeeperObjectType(IsmObjectType.IsmSurfaceRebarLayoutType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmSurfaceRebarLayoutType, "Id" );
				base.AddKeeperProperty(	IsmObjectType.IsmSurfaceRebarLayoutType, "TAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmSurfaceRebarLayoutType, "SAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmSurfaceRebarLayoutType, "Spacing" );
				base.AddKeeperProperty(	IsmObjectType.IsmSurfaceRebarLayoutType, "Depth" );
				base.AddKeeperProperty(	IsmObjectType.IsmSurfaceRebarLayoutType, "Width" );
				base.AddKeeperProperty(	IsmObjectType.IsmSurfaceRebarLayoutType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmSurfaceRebarLayoutType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmSurfaceRebarLayoutType, "Use" );
      #endregion
      // Individual and curve layouts swap Depth and Width for Diameter, giving eight names each.
      base.AddKeeperObjectType(IsmObjectType.IsmIndividualRebarLayoutType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmIndividualRebarLayoutType, "Id" );
				base.AddKeeperProperty(	IsmObjectType.IsmIndividualRebarLayoutType, "TAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmIndividualRebarLayoutType, "SAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmIndividualRebarLayoutType, "Spacing" );
				base.AddKeeperProperty(	IsmObjectType.IsmIndividualRebarLayoutType, "Diameter" );
				base.AddKeeperProperty(	IsmObjectType.IsmIndividualRebarLayoutType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmIndividualRebarLayoutType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmIndividualRebarLayoutType, "Use" );
      #endregion
      // Identical to the individual block apart from the type argument.
      base.AddKeeperObjectType(IsmObjectType.IsmCurveRebarLayoutType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmCurveRebarLayoutType, "Id" );
				base.AddKeeperProperty(	IsmObjectType.IsmCurveRebarLayoutType, "TAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmCurveRebarLayoutType, "SAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmCurveRebarLayoutType, "Spacing" );
				base.AddKeeperProperty(	IsmObjectType.IsmCurveRebarLayoutType, "Diameter" );
				base.AddKeeperProperty(	IsmObjectType.IsmCurveRebarLayoutType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmCurveRebarLayoutType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmCurveRebarLayoutType, "Use" );
      #endregion
      // Continuous layout lists Length and has none of Diameter, Depth or Width.
      base.AddKeeperObjectType(IsmObjectType.IsmContinuousRebarLayoutType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmContinuousRebarLayoutType, "Id" );
				base.AddKeeperProperty(	IsmObjectType.IsmContinuousRebarLayoutType, "TAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmContinuousRebarLayoutType, "SAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmContinuousRebarLayoutType, "Spacing" );
				base.AddKeeperProperty(	IsmObjectType.IsmContinuousRebarLayoutType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmContinuousRebarLayoutType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmContinuousRebarLayoutType, "Length" );
				base.AddKeeperProperty(	IsmObjectType.IsmContinuousRebarLayoutType, "Use" );
      #endregion
      // Stirrup layout keeps Id, both axes, Spacing, LayoutPath, Material and Use, and adds
      // BarShape, which no other block lists.
      base.AddKeeperObjectType(IsmObjectType.IsmStirrupRebarLayoutType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmStirrupRebarLayoutType, "Id" );
				base.AddKeeperProperty(	IsmObjectType.IsmStirrupRebarLayoutType, "TAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmStirrupRebarLayoutType, "SAxis" );
				base.AddKeeperProperty(	IsmObjectType.IsmStirrupRebarLayoutType, "Spacing" );
				base.AddKeeperProperty(	IsmObjectType.IsmStirrupRebarLayoutType, "BarShape" );
				base.AddKeeperProperty(	IsmObjectType.IsmStirrupRebarLayoutType, "LayoutPath" );
				base.AddKeeperProperty(	IsmObjectType.IsmStirrupRebarLayoutType, "Material" );
				base.AddKeeperProperty(	IsmObjectType.IsmStirrupRebarLayoutType, "Use" );
      #endregion
		}


  }
}
