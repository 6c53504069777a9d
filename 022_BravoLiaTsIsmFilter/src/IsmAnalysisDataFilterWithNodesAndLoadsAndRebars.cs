/*
 * Builds on the nodes-and-loads analysis filter by adding reinforcement data to its keeper lists.
 * The constructor runs the base constructor first, then registers fifteen rebar, strand and
 * slab-corner object types. Each type is added with the inherited AddKeeperObjectType call,
 * followed at once by one AddKeeperProperty call for each property name of that same type. The
 * class declares no fields or methods of its own, so all behaviour beyond these registrations
 * comes from the base class. The lists are fixed at construction, so changing which rebar data a
 * new instance keeps means editing this constructor.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    /// <summary>
    /// Derives from IsmAnalysisDataFilterWithNodesAndLoads and adds no members, so an instance
    /// differs from the base only by the extra types and property names registered in its
    /// constructor.
    /// </summary>
    public class IsmAnalysisDataFilterWithNodesAndLoadsAndRebars : IsmAnalysisDataFilterWithNodesAndLoads
    {
        /// <summary>
        /// The explicit base() call makes the base constructor finish its own setup before any
        /// registration below runs. The body repeats one pattern, a type followed by its property
        /// names, for 15 types and 117 property names in all.
        /// </summary>
        public IsmAnalysisDataFilterWithNodesAndLoadsAndRebars() : base()
        {
            // Layer definitions keep only Name and Diameter, the shortest list here and the only
            // type below that does not include LayoutPath, Material and Use.
            AddKeeperObjectType(IsmObjectType.IsmRebarLayerDefinitionList);
            // Property names are plain strings, so the compiler does not check them against the
            // ISM API and a mistyped name still builds.
            AddKeeperProperty(IsmObjectType.IsmRebarLayerDefinitionList, "Name");
            AddKeeperProperty(IsmObjectType.IsmRebarLayerDefinitionList, "Diameter");
            // The six span-anchoring lists from here through the slab-corner one each keep Members
            // along with LayoutPath, Material and Use, and none keeps Id. This slab list is the
            // longest at twelve names, written in alphabetical order, and holds five bar counts:
            // bottom, corner, left, right and top.
            AddKeeperObjectType(IsmObjectType.IsmRebarSlabSpanAnchoringDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanAnchoringDefinitionList, "BottomBarCount");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanAnchoringDefinitionList, "CornerBarCount");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanAnchoringDefinitionList, "Depth");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanAnchoringDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanAnchoringDefinitionList, "LeftBarCount");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanAnchoringDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanAnchoringDefinitionList, "Members");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanAnchoringDefinitionList, "RightBarCount");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanAnchoringDefinitionList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanAnchoringDefinitionList, "TopBarCount");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanAnchoringDefinitionList, "Use");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanAnchoringDefinitionList, "Width");
            // Plane anchoring describes layering through BarsPerLayer and LayerCount instead of
            // per-side counts, giving nine names.
            AddKeeperObjectType(IsmObjectType.IsmRebarPlaneSpanAnchoringDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmRebarPlaneSpanAnchoringDefinitionList, "BarsPerLayer");
            AddKeeperProperty(IsmObjectType.IsmRebarPlaneSpanAnchoringDefinitionList, "Depth");
            AddKeeperProperty(IsmObjectType.IsmRebarPlaneSpanAnchoringDefinitionList, "LayerCount");
            AddKeeperProperty(IsmObjectType.IsmRebarPlaneSpanAnchoringDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmRebarPlaneSpanAnchoringDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmRebarPlaneSpanAnchoringDefinitionList, "Members");
            AddKeeperProperty(IsmObjectType.IsmRebarPlaneSpanAnchoringDefinitionList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmRebarPlaneSpanAnchoringDefinitionList, "Use");
            AddKeeperProperty(IsmObjectType.IsmRebarPlaneSpanAnchoringDefinitionList, "Width");
            // Ring anchoring keeps a single BarCount and no Depth, giving seven names.
            AddKeeperObjectType(IsmObjectType.IsmRebarRingSpanAnchoringDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmRebarRingSpanAnchoringDefinitionList, "BarCount");
            AddKeeperProperty(IsmObjectType.IsmRebarRingSpanAnchoringDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmRebarRingSpanAnchoringDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmRebarRingSpanAnchoringDefinitionList, "Members");
            AddKeeperProperty(IsmObjectType.IsmRebarRingSpanAnchoringDefinitionList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmRebarRingSpanAnchoringDefinitionList, "Use");
            AddKeeperProperty(IsmObjectType.IsmRebarRingSpanAnchoringDefinitionList, "Width");
            // Column anchoring is the ring set plus Diameter, giving eight names.
            AddKeeperObjectType(IsmObjectType.IsmRebarColumnSpanAnchoringDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanAnchoringDefinitionList, "BarCount");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanAnchoringDefinitionList, "Diameter");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanAnchoringDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanAnchoringDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanAnchoringDefinitionList, "Members");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanAnchoringDefinitionList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanAnchoringDefinitionList, "Use");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanAnchoringDefinitionList, "Width");
            // Profile anchoring replaces the bar count with BarPositions, giving seven names.
            AddKeeperObjectType(IsmObjectType.IsmProfileRebarSpanAnchoringDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanAnchoringDefinitionList, "BarPositions");
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanAnchoringDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanAnchoringDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanAnchoringDefinitionList, "Members");
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanAnchoringDefinitionList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanAnchoringDefinitionList, "Use");
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanAnchoringDefinitionList, "Width");
            // Slab-corner anchoring keeps only LayoutPath, Material, Members and Use, with no
            // TAxis, Width or count.
            AddKeeperObjectType(IsmObjectType.IsmSlabCornerReinforcingSpanAnchoringDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmSlabCornerReinforcingSpanAnchoringDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmSlabCornerReinforcingSpanAnchoringDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmSlabCornerReinforcingSpanAnchoringDefinitionList, "Members");
            AddKeeperProperty(IsmObjectType.IsmSlabCornerReinforcingSpanAnchoringDefinitionList, "Use");
            // From here to the end, every list starts with Id, TAxis, SAxis and Spacing and
            // includes LayoutPath, Material and Use, while none keeps Members. This list and the
            // next three also keep Depth and Width, so all four carry the same nine names.
            AddKeeperObjectType(IsmObjectType.IsmRebarSpanAnchoringDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmRebarSpanAnchoringDefinitionList, "Id");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanAnchoringDefinitionList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanAnchoringDefinitionList, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanAnchoringDefinitionList, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanAnchoringDefinitionList, "Depth");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanAnchoringDefinitionList, "Width");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanAnchoringDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanAnchoringDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanAnchoringDefinitionList, "Use");
            // This list carries the same nine names as the anchoring list above. Each
            // AddKeeperProperty call names its own type, so editing one list leaves the other
            // unchanged.
            AddKeeperObjectType(IsmObjectType.IsmRebarSpanReinforcingDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmRebarSpanReinforcingDefinitionList, "Id");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanReinforcingDefinitionList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanReinforcingDefinitionList, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanReinforcingDefinitionList, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanReinforcingDefinitionList, "Depth");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanReinforcingDefinitionList, "Width");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanReinforcingDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanReinforcingDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmRebarSpanReinforcingDefinitionList, "Use");
            // Plane reinforcing repeats the same nine names, written in the same order.
            AddKeeperObjectType(IsmObjectType.IsmPlaneReinforcingDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmPlaneReinforcingDefinitionList, "Id");
            AddKeeperProperty(IsmObjectType.IsmPlaneReinforcingDefinitionList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmPlaneReinforcingDefinitionList, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmPlaneReinforcingDefinitionList, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmPlaneReinforcingDefinitionList, "Depth");
            AddKeeperProperty(IsmObjectType.IsmPlaneReinforcingDefinitionList, "Width");
            AddKeeperProperty(IsmObjectType.IsmPlaneReinforcingDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmPlaneReinforcingDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmPlaneReinforcingDefinitionList, "Use");
            // Slab span reinforcing is the last of the four nine-name lists that keep both Depth
            // and Width.
            AddKeeperObjectType(IsmObjectType.IsmRebarSlabSpanReinforcingDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanReinforcingDefinitionList, "Id");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanReinforcingDefinitionList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanReinforcingDefinitionList, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanReinforcingDefinitionList, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanReinforcingDefinitionList, "Depth");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanReinforcingDefinitionList, "Width");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanReinforcingDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanReinforcingDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmRebarSlabSpanReinforcingDefinitionList, "Use");
            // Column reinforcing drops Depth and Width and keeps Diameter in their place, giving
            // eight names.
            AddKeeperObjectType(IsmObjectType.IsmRebarColumnSpanReinforcingDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanReinforcingDefinitionList, "Id");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanReinforcingDefinitionList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanReinforcingDefinitionList, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanReinforcingDefinitionList, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanReinforcingDefinitionList, "Diameter");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanReinforcingDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanReinforcingDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmRebarColumnSpanReinforcingDefinitionList, "Use");
            // Profile reinforcing keeps the same eight names as column reinforcing, Diameter
            // included.
            AddKeeperObjectType(IsmObjectType.IsmProfileRebarSpanReinforcingDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanReinforcingDefinitionList, "Id");
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanReinforcingDefinitionList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanReinforcingDefinitionList, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanReinforcingDefinitionList, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanReinforcingDefinitionList, "Diameter");
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanReinforcingDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanReinforcingDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmProfileRebarSpanReinforcingDefinitionList, "Use");
            // Strand reinforcing keeps Length and has no Depth, Width or Diameter. It is the one
            // list in this group where Use does not directly follow Material.
            AddKeeperObjectType(IsmObjectType.IsmStrandSpanReinforcingDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmStrandSpanReinforcingDefinitionList, "Id");
            AddKeeperProperty(IsmObjectType.IsmStrandSpanReinforcingDefinitionList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmStrandSpanReinforcingDefinitionList, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmStrandSpanReinforcingDefinitionList, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmStrandSpanReinforcingDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmStrandSpanReinforcingDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmStrandSpanReinforcingDefinitionList, "Length");
            AddKeeperProperty(IsmObjectType.IsmStrandSpanReinforcingDefinitionList, "Use");
            // Slab-corner reinforcing keeps BarShape in the place where the column and profile
            // lists keep Diameter. This is the last registration, after which the filter holds its
            // fifteen extra types.
            AddKeeperObjectType(IsmObjectType.IsmSlabCornerReinforcingDefinitionList);
            AddKeeperProperty(IsmObjectType.IsmSlabCornerReinforcingDefinitionList, "Id");
            AddKeeperProperty(IsmObjectType.IsmSlabCornerReinforcingDefinitionList, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmSlabCornerReinforcingDefinitionList, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmSlabCornerReinforcingDefinitionList, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmSlabCornerReinforcingDefinitionList, "BarShape");
            AddKeeperProperty(IsmObjectType.IsmSlabCornerReinforcingDefinitionList, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmSlabCornerReinforcingDefinitionList, "Material");
            AddKeeperProperty(IsmObjectType.IsmSlabCornerReinforcingDefinitionList, "Use");
        }
    }
}
