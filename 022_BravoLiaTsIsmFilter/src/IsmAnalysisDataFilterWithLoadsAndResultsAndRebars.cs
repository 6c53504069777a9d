/*
 * Builds a filter setup by naming ISM object types and, for each, the property names to keep,
 * adding reinforcement-bar types on top of what the parent filter registers. The constructor is
 * the only member: base() runs first, then a fixed sequence of AddKeeperObjectType calls, each
 * followed by AddKeeperProperty calls for that same type. Nothing is read back or checked here;
 * the only effect is what those inherited calls record. Several groups share identical property
 * lists, so a change meant for one family of types has to be repeated in each group.
 */
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmFilter;

namespace BravoLia.TsIsmFilter
{
    /// <summary>
    /// Declares no fields or methods of its own, so an instance differs from its parent only by the
    /// extra types and properties registered in the constructor.
    /// </summary>
    public class IsmAnalysisDataFilterWithLoadsAndResultsAndRebars : IsmAnalysisDataFilterWithLoadsAndResults
    {

        /// <summary>
        /// The base() call completes before this body runs, so whatever the parent constructor
        /// registered is already in place; every call below only adds to that set, and none removes
        /// an entry.
        /// </summary>
        public IsmAnalysisDataFilterWithLoadsAndResultsAndRebars()
            : base()
        {
            // rebarBeam1830

            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_1830_REBAR_BEAM);
            // For the 1830 beam type only Name and Diameter are listed, far fewer than for the
            // 1850 type below, so any other property of this type is absent from its keep list.
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1830_REBAR_BEAM, "Name");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1830_REBAR_BEAM, "Diameter");

            // rebarBeam1850

            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_1850_REBAR_BEAM);
            // This list is in alphabetical order, unlike the later groups; property names are
            // plain strings, so a misspelled or renamed property still compiles and simply
            // registers a name that may match nothing.
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1850_REBAR_BEAM, "BottomBarCount");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1850_REBAR_BEAM, "CornerBarCount");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1850_REBAR_BEAM, "Depth");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1850_REBAR_BEAM, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1850_REBAR_BEAM, "LeftBarCount");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1850_REBAR_BEAM, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1850_REBAR_BEAM, "Members");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1850_REBAR_BEAM, "RightBarCount");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1850_REBAR_BEAM, "TAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1850_REBAR_BEAM, "TopBarCount");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1850_REBAR_BEAM, "Use");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1850_REBAR_BEAM, "Width");

            // rebarBeamDefinition

            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_1100_REBAR_BEAM_DEFINITION);
            // The definition describes bars by BarsPerLayer and LayerCount instead of the per-side
            // counts of the 1850 type, while sharing Depth, LayoutPath, Material, Members, TAxis,
            // Use and Width with it.
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1100_REBAR_BEAM_DEFINITION, "BarsPerLayer");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1100_REBAR_BEAM_DEFINITION, "Depth");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1100_REBAR_BEAM_DEFINITION, "LayerCount");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1100_REBAR_BEAM_DEFINITION, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1100_REBAR_BEAM_DEFINITION, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1100_REBAR_BEAM_DEFINITION, "Members");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1100_REBAR_BEAM_DEFINITION, "TAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1100_REBAR_BEAM_DEFINITION, "Use");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1100_REBAR_BEAM_DEFINITION, "Width");

            // rebarBeamSectionBar

            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_1170_REBAR_SECTION_BAR);
            // Section bar types keep a single BarCount; the linear type below adds Diameter to
            // that, and the link set type keeps BarPositions in place of the count.
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1170_REBAR_SECTION_BAR, "BarCount");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1170_REBAR_SECTION_BAR, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1170_REBAR_SECTION_BAR, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1170_REBAR_SECTION_BAR, "Members");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1170_REBAR_SECTION_BAR, "TAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1170_REBAR_SECTION_BAR, "Use");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1170_REBAR_SECTION_BAR, "Width");

            // rebarLinkSectionBar

            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_231_REBAR_LINEAR_SECTION_BAR);
            // Diameter is kept here and on the 1830 and point bar types, but not on the other
            // section bar groups.
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_231_REBAR_LINEAR_SECTION_BAR, "BarCount");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_231_REBAR_LINEAR_SECTION_BAR, "Diameter");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_231_REBAR_LINEAR_SECTION_BAR, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_231_REBAR_LINEAR_SECTION_BAR, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_231_REBAR_LINEAR_SECTION_BAR, "Members");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_231_REBAR_LINEAR_SECTION_BAR, "TAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_231_REBAR_LINEAR_SECTION_BAR, "Use");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_231_REBAR_LINEAR_SECTION_BAR, "Width");

            // rebarLinkSetsSectionBar

            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_800_REBAR_LINK_SET_SECTION_BAR);
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_800_REBAR_LINK_SET_SECTION_BAR, "BarPositions");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_800_REBAR_LINK_SET_SECTION_BAR, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_800_REBAR_LINK_SET_SECTION_BAR, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_800_REBAR_LINK_SET_SECTION_BAR, "Members");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_800_REBAR_LINK_SET_SECTION_BAR, "TAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_800_REBAR_LINK_SET_SECTION_BAR, "Use");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_800_REBAR_LINK_SET_SECTION_BAR, "Width");

            // unknown
            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_2220_UNKNOWN_OBJECT);
            // This unknown object keeps just the four properties shared by every group from the
            // 1850 type to the 800 type: LayoutPath, Material, Members and Use.
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2220_UNKNOWN_OBJECT, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2220_UNKNOWN_OBJECT, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2220_UNKNOWN_OBJECT, "Members");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2220_UNKNOWN_OBJECT, "Use");

            // From here on, groups keep Id, TAxis, SAxis and Spacing and drop Members; this
            // unknown object has the same nine-property list as the three slab definition groups
            // that follow, so the four lists stay alike only if they are edited together.
            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_1860_UNKNOWN_OBJECT);
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1860_UNKNOWN_OBJECT, "Id");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1860_UNKNOWN_OBJECT, "TAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1860_UNKNOWN_OBJECT, "SAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1860_UNKNOWN_OBJECT, "Spacing");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1860_UNKNOWN_OBJECT, "Depth");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1860_UNKNOWN_OBJECT, "Width");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1860_UNKNOWN_OBJECT, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1860_UNKNOWN_OBJECT, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1860_UNKNOWN_OBJECT, "Use");

            // Each slab definition code gets its own AddKeeperObjectType call and its own property
            // calls, even though the three lists are identical.
            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_1160_REBAR_SLAB_DEFINITION);
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1160_REBAR_SLAB_DEFINITION, "Id");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1160_REBAR_SLAB_DEFINITION, "TAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1160_REBAR_SLAB_DEFINITION, "SAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1160_REBAR_SLAB_DEFINITION, "Spacing");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1160_REBAR_SLAB_DEFINITION, "Depth");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1160_REBAR_SLAB_DEFINITION, "Width");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1160_REBAR_SLAB_DEFINITION, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1160_REBAR_SLAB_DEFINITION, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1160_REBAR_SLAB_DEFINITION, "Use");

            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_1000_REBAR_SLAB_DEFINITION);
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1000_REBAR_SLAB_DEFINITION, "Id");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1000_REBAR_SLAB_DEFINITION, "TAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1000_REBAR_SLAB_DEFINITION, "SAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1000_REBAR_SLAB_DEFINITION, "Spacing");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1000_REBAR_SLAB_DEFINITION, "Depth");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1000_REBAR_SLAB_DEFINITION, "Width");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1000_REBAR_SLAB_DEFINITION, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1000_REBAR_SLAB_DEFINITION, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1000_REBAR_SLAB_DEFINITION, "Use");

            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_1270_REBAR_SLAB_DEFINITION);
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1270_REBAR_SLAB_DEFINITION, "Id");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1270_REBAR_SLAB_DEFINITION, "TAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1270_REBAR_SLAB_DEFINITION, "SAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1270_REBAR_SLAB_DEFINITION, "Spacing");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1270_REBAR_SLAB_DEFINITION, "Depth");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1270_REBAR_SLAB_DEFINITION, "Width");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1270_REBAR_SLAB_DEFINITION, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1270_REBAR_SLAB_DEFINITION, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_1270_REBAR_SLAB_DEFINITION, "Use");

            // The two point bar types mirror each other, keeping Diameter in place of the Depth
            // and Width used by the slab definitions.
            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_233_POINT_BAR);
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_233_POINT_BAR, "Id");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_233_POINT_BAR, "TAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_233_POINT_BAR, "SAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_233_POINT_BAR, "Spacing");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_233_POINT_BAR, "Diameter");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_233_POINT_BAR, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_233_POINT_BAR, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_233_POINT_BAR, "Use");

            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_2270_POINT_BAR);
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2270_POINT_BAR, "Id");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2270_POINT_BAR, "TAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2270_POINT_BAR, "SAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2270_POINT_BAR, "Spacing");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2270_POINT_BAR, "Diameter");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2270_POINT_BAR, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2270_POINT_BAR, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2270_POINT_BAR, "Use");

            // The segment bar keeps Length and the path bar keeps BarShape in place of the size
            // properties of earlier groups; otherwise both keep the same Id, TAxis, SAxis,
            // Spacing, LayoutPath, Material and Use set.
            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_2420_SEGMENT_BAR);
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2420_SEGMENT_BAR, "Id");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2420_SEGMENT_BAR, "TAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2420_SEGMENT_BAR, "SAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2420_SEGMENT_BAR, "Spacing");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2420_SEGMENT_BAR, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2420_SEGMENT_BAR, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2420_SEGMENT_BAR, "Length");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_2420_SEGMENT_BAR, "Use");

            // Last group; a new type is added by appending another AddKeeperObjectType call
            // followed by AddKeeperProperty calls for that same type, as in each group above.
            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_820_PATH_BAR);
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_820_PATH_BAR, "Id");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_820_PATH_BAR, "TAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_820_PATH_BAR, "SAxis");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_820_PATH_BAR, "Spacing");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_820_PATH_BAR, "BarShape");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_820_PATH_BAR, "LayoutPath");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_820_PATH_BAR, "Material");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_820_PATH_BAR, "Use");
        }
    }
}
