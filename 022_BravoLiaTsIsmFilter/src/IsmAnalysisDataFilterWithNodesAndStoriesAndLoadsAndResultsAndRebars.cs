/*
 * Builds a filter configuration for ISM analysis data by adding reinforcement-related object types
 * to a parent filter, with a list of property names for each type. All the work happens in the
 * constructor. C# runs the parent constructor first, so every registration made up the inheritance
 * chain is in place before the calls here add to it. Each block registers one object type through
 * AddKeeperObjectType, then names that type's properties one by one through AddKeeperProperty.
 * Nothing is computed or returned; the result lives in whatever inherited state those two methods
 * write to.
 */
using Bentley.Structural.Ism.Api_5_0;
namespace BravoLia.TsIsmFilter
{
 
  /// <summary>
  /// Derives from the loads-and-results filter, so an instance carries that filter's registrations
  /// plus the ones added in the constructor below.
  /// </summary>
  public class IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndResultsAndRebars :IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndResults
  {
    /// <summary>
    /// The registrations run in the order written, one type block after another. Property names are
    /// passed as plain strings, so the compiler does not check them against the real members of
    /// each IsmObjectType, and a misspelled name still compiles.
    /// </summary>
    public IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndResultsAndRebars()
    {
            //鉄筋関連チェック
            this.AddKeeperObjectType(IsmObjectType.Columnrebar);
            // Column rebar keeps only two properties here, Name and Diameter, far fewer than the
            // girder and beam rebar blocks that follow.
            this.AddKeeperProperty(IsmObjectType.Columnrebar, "Name");
            this.AddKeeperProperty(IsmObjectType.Columnrebar, "Diameter");

            this.AddKeeperObjectType(IsmObjectType.Girderrebar);
            // Girder rebar keeps a separate bar count for each face (top, bottom, left, right)
            // plus CornerBarCount. It also keeps the section size (Depth, Width), placement
            // (LayoutPath, TAxis), Material, Members and Use.
            this.AddKeeperProperty(IsmObjectType.Girderrebar, "BottomBarCount");
            this.AddKeeperProperty(IsmObjectType.Girderrebar, "CornerBarCount");
            this.AddKeeperProperty(IsmObjectType.Girderrebar, "Depth");
            this.AddKeeperProperty(IsmObjectType.Girderrebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.Girderrebar, "LeftBarCount");
            this.AddKeeperProperty(IsmObjectType.Girderrebar, "Material");
            this.AddKeeperProperty(IsmObjectType.Girderrebar, "Members");
            this.AddKeeperProperty(IsmObjectType.Girderrebar, "RightBarCount");
            this.AddKeeperProperty(IsmObjectType.Girderrebar, "TAxis");
            this.AddKeeperProperty(IsmObjectType.Girderrebar, "TopBarCount");
            this.AddKeeperProperty(IsmObjectType.Girderrebar, "Use");
            this.AddKeeperProperty(IsmObjectType.Girderrebar, "Width");

            // Wall sits inside the rebar section even though its type name is not a rebar type.
            // Its list has layer-based fields, LayerCount and BarsPerLayer, in place of per-face
            // bar counts.
            this.AddKeeperObjectType(IsmObjectType.Wall);
            this.AddKeeperProperty(IsmObjectType.Wall, "BarsPerLayer");
            this.AddKeeperProperty(IsmObjectType.Wall, "Depth");
            this.AddKeeperProperty(IsmObjectType.Wall, "LayerCount");
            this.AddKeeperProperty(IsmObjectType.Wall, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.Wall, "Material");
            this.AddKeeperProperty(IsmObjectType.Wall, "Members");
            this.AddKeeperProperty(IsmObjectType.Wall, "TAxis");
            this.AddKeeperProperty(IsmObjectType.Wall, "Use");
            this.AddKeeperProperty(IsmObjectType.Wall, "Width");

            // PileRebar and the BeamRebar block below keep the same seven properties, and
            // BeamRebar adds Diameter. Neither keeps Depth, unlike Girderrebar.
            this.AddKeeperObjectType(IsmObjectType.PileRebar);
            this.AddKeeperProperty(IsmObjectType.PileRebar, "BarCount");
            this.AddKeeperProperty(IsmObjectType.PileRebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.PileRebar, "Material");
            this.AddKeeperProperty(IsmObjectType.PileRebar, "Members");
            this.AddKeeperProperty(IsmObjectType.PileRebar, "TAxis");
            this.AddKeeperProperty(IsmObjectType.PileRebar, "Use");
            this.AddKeeperProperty(IsmObjectType.PileRebar, "Width");

            this.AddKeeperObjectType(IsmObjectType.BeamRebar);
            this.AddKeeperProperty(IsmObjectType.BeamRebar, "BarCount");
            this.AddKeeperProperty(IsmObjectType.BeamRebar, "Diameter");
            this.AddKeeperProperty(IsmObjectType.BeamRebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.BeamRebar, "Material");
            this.AddKeeperProperty(IsmObjectType.BeamRebar, "Members");
            this.AddKeeperProperty(IsmObjectType.BeamRebar, "TAxis");
            this.AddKeeperProperty(IsmObjectType.BeamRebar, "Use");
            this.AddKeeperProperty(IsmObjectType.BeamRebar, "Width");
            
            this.AddKeeperObjectType(IsmObjectType.Wallrebar);
            // Wall rebar records bar placement through BarPositions rather than a bar count, and
            // keeps no Depth.
            this.AddKeeperProperty(IsmObjectType.Wallrebar, "BarPositions");
            this.AddKeeperProperty(IsmObjectType.Wallrebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.Wallrebar, "Material");
            this.AddKeeperProperty(IsmObjectType.Wallrebar, "Members");
            this.AddKeeperProperty(IsmObjectType.Wallrebar, "TAxis");
            this.AddKeeperProperty(IsmObjectType.Wallrebar, "Use");
            this.AddKeeperProperty(IsmObjectType.Wallrebar, "Width");

            // Independent footing rebar keeps no TAxis, Width or bar count, only LayoutPath,
            // Material, Members and Use.
            this.AddKeeperObjectType(IsmObjectType.SclIndependentFootingRebar);
            this.AddKeeperProperty(IsmObjectType.SclIndependentFootingRebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.SclIndependentFootingRebar, "Material");
            this.AddKeeperProperty(IsmObjectType.SclIndependentFootingRebar, "Members");
            this.AddKeeperProperty(IsmObjectType.SclIndependentFootingRebar, "Use");

            // Four blocks register the same nine names in the same order: this one,
            // SclWallRebarSet, SclPlaneSlabRebarSet and SclColumnRebarSet. The names are Id,
            // TAxis, SAxis, Spacing, Depth, Width, LayoutPath, Material and Use. A change meant
            // for every set has to be repeated in each block. Unlike the earlier blocks, these
            // keep Id and SAxis and drop Members.
            this.AddKeeperObjectType(IsmObjectType.TwoWayFootingPitSlabRebarSet);
            this.AddKeeperProperty(IsmObjectType.TwoWayFootingPitSlabRebarSet, "Id");
            this.AddKeeperProperty(IsmObjectType.TwoWayFootingPitSlabRebarSet, "TAxis");
            this.AddKeeperProperty(IsmObjectType.TwoWayFootingPitSlabRebarSet, "SAxis");
            this.AddKeeperProperty(IsmObjectType.TwoWayFootingPitSlabRebarSet, "Spacing");
            this.AddKeeperProperty(IsmObjectType.TwoWayFootingPitSlabRebarSet, "Depth");
            this.AddKeeperProperty(IsmObjectType.TwoWayFootingPitSlabRebarSet, "Width");
            this.AddKeeperProperty(IsmObjectType.TwoWayFootingPitSlabRebarSet, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.TwoWayFootingPitSlabRebarSet, "Material");
            this.AddKeeperProperty(IsmObjectType.TwoWayFootingPitSlabRebarSet, "Use");

            this.AddKeeperObjectType(IsmObjectType.SclWallRebarSet);
            this.AddKeeperProperty(IsmObjectType.SclWallRebarSet, "Id");
            this.AddKeeperProperty(IsmObjectType.SclWallRebarSet, "TAxis");
            this.AddKeeperProperty(IsmObjectType.SclWallRebarSet, "SAxis");
            this.AddKeeperProperty(IsmObjectType.SclWallRebarSet, "Spacing");
            this.AddKeeperProperty(IsmObjectType.SclWallRebarSet, "Depth");
            this.AddKeeperProperty(IsmObjectType.SclWallRebarSet, "Width");
            this.AddKeeperProperty(IsmObjectType.SclWallRebarSet, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.SclWallRebarSet, "Material");
            this.AddKeeperProperty(IsmObjectType.SclWallRebarSet, "Use");

            this.AddKeeperObjectType(IsmObjectType.SclPlaneSlabRebarSet);
            this.AddKeeperProperty(IsmObjectType.SclPlaneSlabRebarSet, "Id");
            this.AddKeeperProperty(IsmObjectType.SclPlaneSlabRebarSet, "TAxis");
            this.AddKeeperProperty(IsmObjectType.SclPlaneSlabRebarSet, "SAxis");
            this.AddKeeperProperty(IsmObjectType.SclPlaneSlabRebarSet, "Spacing");
            this.AddKeeperProperty(IsmObjectType.SclPlaneSlabRebarSet, "Depth");
            this.AddKeeperProperty(IsmObjectType.SclPlaneSlabRebarSet, "Width");
            this.AddKeeperProperty(IsmObjectType.SclPlaneSlabRebarSet, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.SclPlaneSlabRebarSet, "Material");
            this.AddKeeperProperty(IsmObjectType.SclPlaneSlabRebarSet, "Use");

            this.AddKeeperObjectType(IsmObjectType.SclColumnRebarSet);
            this.AddKeeperProperty(IsmObjectType.SclColumnRebarSet, "Id");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebarSet, "TAxis");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebarSet, "SAxis");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebarSet, "Spacing");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebarSet, "Depth");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebarSet, "Width");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebarSet, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebarSet, "Material");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebarSet, "Use");

            // SclColumnRebar and SclFootingBeamRebar keep the set-style list but swap Depth and
            // Width for Diameter, giving eight names each.
            this.AddKeeperObjectType(IsmObjectType.SclColumnRebar);
            this.AddKeeperProperty(IsmObjectType.SclColumnRebar, "Id");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebar, "TAxis");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebar, "SAxis");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebar, "Spacing");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebar, "Diameter");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebar, "Material");
            this.AddKeeperProperty(IsmObjectType.SclColumnRebar, "Use");

            this.AddKeeperObjectType(IsmObjectType.SclFootingBeamRebar);
            this.AddKeeperProperty(IsmObjectType.SclFootingBeamRebar, "Id");
            this.AddKeeperProperty(IsmObjectType.SclFootingBeamRebar, "TAxis");
            this.AddKeeperProperty(IsmObjectType.SclFootingBeamRebar, "SAxis");
            this.AddKeeperProperty(IsmObjectType.SclFootingBeamRebar, "Spacing");
            this.AddKeeperProperty(IsmObjectType.SclFootingBeamRebar, "Diameter");
            this.AddKeeperProperty(IsmObjectType.SclFootingBeamRebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.SclFootingBeamRebar, "Material");
            this.AddKeeperProperty(IsmObjectType.SclFootingBeamRebar, "Use");

            // SclFoundationBeamRebar keeps Length in place of Depth, Width or Diameter. It
            // registers Length after Material, not in the slot the other Scl blocks use for size
            // fields.
            this.AddKeeperObjectType(IsmObjectType.SclFoundationBeamRebar);
            this.AddKeeperProperty(IsmObjectType.SclFoundationBeamRebar, "Id");
            this.AddKeeperProperty(IsmObjectType.SclFoundationBeamRebar, "TAxis");
            this.AddKeeperProperty(IsmObjectType.SclFoundationBeamRebar, "SAxis");
            this.AddKeeperProperty(IsmObjectType.SclFoundationBeamRebar, "Spacing");
            this.AddKeeperProperty(IsmObjectType.SclFoundationBeamRebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.SclFoundationBeamRebar, "Material");
            this.AddKeeperProperty(IsmObjectType.SclFoundationBeamRebar, "Length");
            this.AddKeeperProperty(IsmObjectType.SclFoundationBeamRebar, "Use");

            // The last block, SclBeamRebarBundle, follows the same eight-name pattern, with
            // BarShape as its one type-specific property.
            this.AddKeeperObjectType(IsmObjectType.SclBeamRebarBundle);
            this.AddKeeperProperty(IsmObjectType.SclBeamRebarBundle, "Id");
            this.AddKeeperProperty(IsmObjectType.SclBeamRebarBundle, "TAxis");
            this.AddKeeperProperty(IsmObjectType.SclBeamRebarBundle, "SAxis");
            this.AddKeeperProperty(IsmObjectType.SclBeamRebarBundle, "Spacing");
            this.AddKeeperProperty(IsmObjectType.SclBeamRebarBundle, "BarShape");
            this.AddKeeperProperty(IsmObjectType.SclBeamRebarBundle, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.SclBeamRebarBundle, "Material");
            this.AddKeeperProperty(IsmObjectType.SclBeamRebarBundle, "Use");
        }
  }
}
