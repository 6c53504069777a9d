/*
 * Extends IsmAnalysisDataFilterWithStoriesAndResults with rebar data. Its constructor adds fifteen
 * rebar object types through the inherited AddKeeperObjectType call, and for each type it passes a
 * list of property names to AddKeeperProperty. The class has no other members or state, so
 * everything it contributes is fixed once an instance is constructed. C# runs the base constructor
 * first, so these additions come after those made by the parent classes. Each block names one enum
 * value once and then lists its properties, so covering another rebar type means adding one
 * AddKeeperObjectType call followed by AddKeeperProperty calls for that same value.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    /// <summary>
    /// Defines no overrides or fields; it differs from its parent only by the types and property
    /// names its constructor adds.
    /// </summary>
    public class IsmAnalysisDataFilterWithStoriesAndResultsAndRebars : IsmAnalysisDataFilterWithStoriesAndResults
    {
        /// <summary>
        /// Property names are plain strings, so the compiler does not check them against the object
        /// type, and a misspelt name still builds. The blocks from IsmOeometricSlabRebar through
        /// IsmOeometricFreeLineRebarCage list their names alphabetically, which makes duplicates
        /// and gaps easier to spot when editing them.
        /// </summary>
        public IsmAnalysisDataFilterWithStoriesAndResultsAndRebars()
        {
            // This block keeps the fewest properties, just Name and Diameter. Name appears nowhere
            // else in this class, and this is the only block without LayoutPath, Material and Use.
            AddKeeperObjectType(IsmObjectType.IsmOeometricLinearRebar);
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebar, "Name");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebar, "Diameter");

            // This is the longest list, with twelve names: a separate bar count for each side
            // (Top, Bottom, Left, Right) plus CornerBarCount, then the seven shared names Depth,
            // LayoutPath, Material, Members, TAxis, Use and Width.
            AddKeeperObjectType(IsmObjectType.IsmOeometricSlabRebar);
            AddKeeperProperty(IsmObjectType.IsmOeometricSlabRebar, "BottomBarCount");
            AddKeeperProperty(IsmObjectType.IsmOeometricSlabRebar, "CornerBarCount");
            AddKeeperProperty(IsmObjectType.IsmOeometricSlabRebar, "Depth");
            AddKeeperProperty(IsmObjectType.IsmOeometricSlabRebar, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricSlabRebar, "LeftBarCount");
            AddKeeperProperty(IsmObjectType.IsmOeometricSlabRebar, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricSlabRebar, "Members");
            AddKeeperProperty(IsmObjectType.IsmOeometricSlabRebar, "RightBarCount");
            AddKeeperProperty(IsmObjectType.IsmOeometricSlabRebar, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricSlabRebar, "TopBarCount");
            AddKeeperProperty(IsmObjectType.IsmOeometricSlabRebar, "Use");
            AddKeeperProperty(IsmObjectType.IsmOeometricSlabRebar, "Width");

            // Describes bars by BarsPerLayer and LayerCount instead of per-side counts. Apart from
            // those two counts, its seven names match the slab block exactly, giving nine in all.
            AddKeeperObjectType(IsmObjectType.IsmOeometricWallRebar);
            AddKeeperProperty(IsmObjectType.IsmOeometricWallRebar, "BarsPerLayer");
            AddKeeperProperty(IsmObjectType.IsmOeometricWallRebar, "Depth");
            AddKeeperProperty(IsmObjectType.IsmOeometricWallRebar, "LayerCount");
            AddKeeperProperty(IsmObjectType.IsmOeometricWallRebar, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricWallRebar, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricWallRebar, "Members");
            AddKeeperProperty(IsmObjectType.IsmOeometricWallRebar, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricWallRebar, "Use");
            AddKeeperProperty(IsmObjectType.IsmOeometricWallRebar, "Width");

            // Keeps a single BarCount and, unlike the slab and wall blocks, has no Depth, which
            // leaves seven names.
            AddKeeperObjectType(IsmObjectType.IsmOeometricPointRebar);
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebar, "BarCount");
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebar, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebar, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebar, "Members");
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebar, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebar, "Use");
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebar, "Width");

            // Has the same seven names as IsmOeometricPointRebar plus Diameter, giving eight in
            // all.
            AddKeeperObjectType(IsmObjectType.IsmOeometricCurvedShellRebar);
            AddKeeperProperty(IsmObjectType.IsmOeometricCurvedShellRebar, "BarCount");
            AddKeeperProperty(IsmObjectType.IsmOeometricCurvedShellRebar, "Diameter");
            AddKeeperProperty(IsmObjectType.IsmOeometricCurvedShellRebar, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricCurvedShellRebar, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricCurvedShellRebar, "Members");
            AddKeeperProperty(IsmObjectType.IsmOeometricCurvedShellRebar, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricCurvedShellRebar, "Use");
            AddKeeperProperty(IsmObjectType.IsmOeometricCurvedShellRebar, "Width");

            // Replaces BarCount with BarPositions; its other six names match the
            // IsmOeometricPointRebar block.
            AddKeeperObjectType(IsmObjectType.IsmOeometricPointRebarList);
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebarList, "BarPositions");
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebarList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebarList, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebarList, "Members");
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebarList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebarList, "Use");
            AddKeeperProperty(IsmObjectType.IsmOeometricPointRebarList, "Width");

            // Keeps only LayoutPath, Material, Members and Use. These four are the names shared by
            // every block from slab through point list, and here there is no TAxis, Width or
            // Depth.
            AddKeeperObjectType(IsmObjectType.IsmOeometricFreeLineRebarCage);
            AddKeeperProperty(IsmObjectType.IsmOeometricFreeLineRebarCage, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricFreeLineRebarCage, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricFreeLineRebarCage, "Members");
            AddKeeperProperty(IsmObjectType.IsmOeometricFreeLineRebarCage, "Use");

            // From this block on, every list starts with Id, TAxis, SAxis and Spacing. None of the
            // later blocks lists Members.
            AddKeeperObjectType(IsmObjectType.IsmOeometricLinearRebarRing);
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarRing, "Id");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarRing, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarRing, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarRing, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarRing, "Depth");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarRing, "Width");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarRing, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarRing, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarRing, "Use");
                        
            // This list is identical to the IsmOeometricLinearRebarRing list, name for name and in
            // the same order. The area and stirrup blocks pair up in the same way, so editing one
            // variant without its partner makes the pair differ.
            AddKeeperObjectType(IsmObjectType.IsmOeometricFlowAssignedRebarRing);
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarRing, "Id");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarRing, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarRing, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarRing, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarRing, "Depth");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarRing, "Width");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarRing, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarRing, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarRing, "Use");

            // Keeps the same nine names as the two ring blocks, in the same order.
            AddKeeperObjectType(IsmObjectType.IsmOeometricLinearRebarArea);
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarArea, "Id");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarArea, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarArea, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarArea, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarArea, "Depth");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarArea, "Width");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarArea, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarArea, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarArea, "Use");

            AddKeeperObjectType(IsmObjectType.IsmOeometricFlowAssignedRebarArea);
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarArea, "Id");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarArea, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarArea, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarArea, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarArea, "Depth");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarArea, "Width");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarArea, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarArea, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarArea, "Use");
                        
            // Replaces Depth and Width from the ring and area blocks with Diameter, giving eight
            // names; the flow-assigned stirrup block below repeats this list.
            AddKeeperObjectType(IsmObjectType.IsmOeometricLinearRebarStirrup);
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarStirrup, "Id");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarStirrup, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarStirrup, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarStirrup, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarStirrup, "Diameter");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarStirrup, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarStirrup, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricLinearRebarStirrup, "Use");

            AddKeeperObjectType(IsmObjectType.IsmOeometricFlowAssignedRebarStirrup);
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarStirrup, "Id");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarStirrup, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarStirrup, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarStirrup, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarStirrup, "Diameter");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarStirrup, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarStirrup, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricFlowAssignedRebarStirrup, "Use");

            // Keeps no Depth, Width or Diameter, and adds Length, which appears in no other block.
            AddKeeperObjectType(IsmObjectType.IsmOeometricGenerallyCurvedLinearRebar);
            AddKeeperProperty(IsmObjectType.IsmOeometricGenerallyCurvedLinearRebar, "Id");
            AddKeeperProperty(IsmObjectType.IsmOeometricGenerallyCurvedLinearRebar, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricGenerallyCurvedLinearRebar, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricGenerallyCurvedLinearRebar, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmOeometricGenerallyCurvedLinearRebar, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricGenerallyCurvedLinearRebar, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricGenerallyCurvedLinearRebar, "Length");
            AddKeeperProperty(IsmObjectType.IsmOeometricGenerallyCurvedLinearRebar, "Use");

            // Adds BarShape, which appears only here. Like the generally curved block, it keeps no
            // Depth, Width or Diameter.
            AddKeeperObjectType(IsmObjectType.IsmOeometricBeamRebar);
            AddKeeperProperty(IsmObjectType.IsmOeometricBeamRebar, "Id");
            AddKeeperProperty(IsmObjectType.IsmOeometricBeamRebar, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricBeamRebar, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmOeometricBeamRebar, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmOeometricBeamRebar, "BarShape");
            AddKeeperProperty(IsmObjectType.IsmOeometricBeamRebar, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmOeometricBeamRebar, "Material");
            AddKeeperProperty(IsmObjectType.IsmOeometricBeamRebar, "Use");
        }
    }
}
