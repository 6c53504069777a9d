/*
 * Configures a filter over ISM structural data that derives from the nodes-and-results filter and
 * adds bar and rebar object types to it. The constructor makes two kinds of inherited calls.
 * AddKeeperObjectType names an object type, and AddKeeperProperty pairs one object type with one
 * property name given as a string. C# runs the parameterless base constructor before this body, so
 * the base class's registrations are already in place when these 15 types are added. No other
 * members are declared, so all behaviour beyond these registrations comes from the base class.
 */
namespace BravoLia.TsIsmFilter
{
	using Bentley.Structural.Ism.Api_5_0;

	public class IsmAnalysisDataFilterWithNodesAndResultsAndRebars : IsmAnalysisDataFilterWithNodesAndResults
	{
		/// <summary>
		/// Every block below follows the same order: the object type is registered first, then its
		/// property names one call at a time. The names are plain strings rather than symbols, so a
		/// misspelled property name compiles without complaint.
		/// </summary>
		public IsmAnalysisDataFilterWithNodesAndResultsAndRebars()
		{
            // The bar line keeps just two names, Name and Diameter, which is the shortest list in
            // this constructor.
            AddKeeperObjectType(IsmObjectType.IsmBarLine);
            AddKeeperProperty(IsmObjectType.IsmBarLine, "Name");
            AddKeeperProperty(IsmObjectType.IsmBarLine, "Diameter");

            // This layout gives a separate bar count for each side (bottom, top, left and right)
            // plus the corners. The beam layout below lists BarsPerLayer and LayerCount instead of
            // these per-side counts.
            AddKeeperObjectType(IsmObjectType.IsmBarLayout);
            AddKeeperProperty(IsmObjectType.IsmBarLayout, "BottomBarCount");
            AddKeeperProperty(IsmObjectType.IsmBarLayout, "CornerBarCount");
            AddKeeperProperty(IsmObjectType.IsmBarLayout, "Depth");
            AddKeeperProperty(IsmObjectType.IsmBarLayout, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmBarLayout, "LeftBarCount");
            AddKeeperProperty(IsmObjectType.IsmBarLayout, "Material");
            // Each call names one object type together with the property, so a shared name such as
            // Members is repeated for every layout type that needs it. The types from
            // IsmSpecificBarLayout onward do not list Members.
            AddKeeperProperty(IsmObjectType.IsmBarLayout, "Members");
            AddKeeperProperty(IsmObjectType.IsmBarLayout, "RightBarCount");
            AddKeeperProperty(IsmObjectType.IsmBarLayout, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmBarLayout, "TopBarCount");
            AddKeeperProperty(IsmObjectType.IsmBarLayout, "Use");
            AddKeeperProperty(IsmObjectType.IsmBarLayout, "Width");

            AddKeeperObjectType(IsmObjectType.IsmBeamLayout);
            AddKeeperProperty(IsmObjectType.IsmBeamLayout, "BarsPerLayer");
            AddKeeperProperty(IsmObjectType.IsmBeamLayout, "Depth");
            AddKeeperProperty(IsmObjectType.IsmBeamLayout, "LayerCount");
            AddKeeperProperty(IsmObjectType.IsmBeamLayout, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmBeamLayout, "Material");
            AddKeeperProperty(IsmObjectType.IsmBeamLayout, "Members");
            AddKeeperProperty(IsmObjectType.IsmBeamLayout, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmBeamLayout, "Use");
            AddKeeperProperty(IsmObjectType.IsmBeamLayout, "Width");

            // The stirrup and applied bar layouts list a single BarCount and no Depth. The applied
            // bar layout also adds Diameter, and its custom variant swaps BarCount for
            // BarPositions.
            AddKeeperObjectType(IsmObjectType.IsmBeamStirrupLayout);
            AddKeeperProperty(IsmObjectType.IsmBeamStirrupLayout, "BarCount");
            AddKeeperProperty(IsmObjectType.IsmBeamStirrupLayout, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmBeamStirrupLayout, "Material");
            AddKeeperProperty(IsmObjectType.IsmBeamStirrupLayout, "Members");
            AddKeeperProperty(IsmObjectType.IsmBeamStirrupLayout, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmBeamStirrupLayout, "Use");
            AddKeeperProperty(IsmObjectType.IsmBeamStirrupLayout, "Width");

            AddKeeperObjectType(IsmObjectType.IsmAppliedBarLayout);
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayout, "BarCount");
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayout, "Diameter");
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayout, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayout, "Material");
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayout, "Members");
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayout, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayout, "Use");
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayout, "Width");

            AddKeeperObjectType(IsmObjectType.IsmAppliedBarLayoutCustom);
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayoutCustom, "BarPositions");
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayoutCustom, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayoutCustom, "Material");
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayoutCustom, "Members");
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayoutCustom, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayoutCustom, "Use");
            AddKeeperProperty(IsmObjectType.IsmAppliedBarLayoutCustom, "Width");

            // The custom stirrup layout lists only four names, leaving out the TAxis and Width
            // that the non-custom stirrup layout includes.
            AddKeeperObjectType(IsmObjectType.IsmBeamStirrupLayoutCustom);
            AddKeeperProperty(IsmObjectType.IsmBeamStirrupLayoutCustom, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmBeamStirrupLayoutCustom, "Material");
            AddKeeperProperty(IsmObjectType.IsmBeamStirrupLayoutCustom, "Members");
            AddKeeperProperty(IsmObjectType.IsmBeamStirrupLayoutCustom, "Use");

            // Id first appears here. This type and the next three (IsmAppliedRebarMat,
            // IsmBeamRebarBeam and IsmBeamRebarSlab) register the identical nine names in the
            // identical order, so keeping them aligned means editing all four lists.
            AddKeeperObjectType(IsmObjectType.IsmSpecificBarLayout);
            AddKeeperProperty(IsmObjectType.IsmSpecificBarLayout, "Id");
            AddKeeperProperty(IsmObjectType.IsmSpecificBarLayout, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmSpecificBarLayout, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmSpecificBarLayout, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmSpecificBarLayout, "Depth");
            AddKeeperProperty(IsmObjectType.IsmSpecificBarLayout, "Width");
            AddKeeperProperty(IsmObjectType.IsmSpecificBarLayout, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmSpecificBarLayout, "Material");
            AddKeeperProperty(IsmObjectType.IsmSpecificBarLayout, "Use");

            AddKeeperObjectType(IsmObjectType.IsmAppliedRebarMat);
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarMat, "Id");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarMat, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarMat, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarMat, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarMat, "Depth");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarMat, "Width");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarMat, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarMat, "Material");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarMat, "Use");

            AddKeeperObjectType(IsmObjectType.IsmBeamRebarBeam);
            AddKeeperProperty(IsmObjectType.IsmBeamRebarBeam, "Id");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarBeam, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarBeam, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarBeam, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarBeam, "Depth");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarBeam, "Width");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarBeam, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarBeam, "Material");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarBeam, "Use");

            AddKeeperObjectType(IsmObjectType.IsmBeamRebarSlab);
            AddKeeperProperty(IsmObjectType.IsmBeamRebarSlab, "Id");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarSlab, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarSlab, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarSlab, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarSlab, "Depth");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarSlab, "Width");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarSlab, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarSlab, "Material");
            AddKeeperProperty(IsmObjectType.IsmBeamRebarSlab, "Use");

            // The group and item-beam types list Diameter where the previous four list Depth and
            // Width, giving eight names each.
            AddKeeperObjectType(IsmObjectType.IsmAppliedRebarGroup);
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarGroup, "Id");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarGroup, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarGroup, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarGroup, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarGroup, "Diameter");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarGroup, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarGroup, "Material");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarGroup, "Use");

            AddKeeperObjectType(IsmObjectType.IsmItemRebarBeam);
            AddKeeperProperty(IsmObjectType.IsmItemRebarBeam, "Id");
            AddKeeperProperty(IsmObjectType.IsmItemRebarBeam, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmItemRebarBeam, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmItemRebarBeam, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmItemRebarBeam, "Diameter");
            AddKeeperProperty(IsmObjectType.IsmItemRebarBeam, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmItemRebarBeam, "Material");
            AddKeeperProperty(IsmObjectType.IsmItemRebarBeam, "Use");

            // The single rebar lists Length and no Depth, Width or Diameter, which makes it the
            // only type here with a length entry.
            AddKeeperObjectType(IsmObjectType.IsmAppliedRebarSingle);
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarSingle, "Id");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarSingle, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarSingle, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarSingle, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarSingle, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarSingle, "Material");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarSingle, "Length");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarSingle, "Use");

            // The row differs from the group and item-beam lists only by naming BarShape in the
            // place where those list Diameter.
            AddKeeperObjectType(IsmObjectType.IsmAppliedRebarRow);
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarRow, "Id");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarRow, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarRow, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarRow, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarRow, "BarShape");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarRow, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarRow, "Material");
            AddKeeperProperty(IsmObjectType.IsmAppliedRebarRow, "Use");
		}
	}
}
