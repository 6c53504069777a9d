/*
 * Extends the nodes, loads and results filter with reinforcement data. Its constructor calls
 * AddKeeperObjectType for fifteen object types, and after each one it calls AddKeeperProperty with
 * the property names to keep for that type. The base class constructor runs first, so its
 * registrations are made before any of these. Every block registers its type before its
 * properties; keep that order when adding a block. Only the constructor does work here, and no
 * method is overridden.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    /// <inheritdoc />
    public class IsmAnalysisDataFilterWithNodesAndLoadsAndResultsAndRebars : IsmAnalysisDataFilterWithNodesAndLoadsAndResults
    {
        /// <inheritdoc />
        public IsmAnalysisDataFilterWithNodesAndLoadsAndResultsAndRebars()
        {
            // Bare Steel Bar
            AddKeeperObjectType(IsmObjectType.IsmBareSteelBar); // 1830
            // Bare steel bars keep only a name and a diameter, which is the smallest list in this
            // constructor.
            AddKeeperProperty(IsmObjectType.IsmBareSteelBar, "Name");
            // Property names are plain strings, so a misspelled or renamed property still
            // compiles; check each name against the IsmObjectType it is paired with.
            AddKeeperProperty(IsmObjectType.IsmBareSteelBar, "Diameter");

            // Cap Bean
            AddKeeperObjectType(IsmObjectType.IsmCapBean); // 1850
            // Cap beans keep the longest list here, twelve names, with separate bar counts for the
            // top, bottom, left and right plus the corners.
            AddKeeperProperty(IsmObjectType.IsmCapBean, "BottomBarCount");
            AddKeeperProperty(IsmObjectType.IsmCapBean, "CornerBarCount");
            AddKeeperProperty(IsmObjectType.IsmCapBean, "Depth");
            // LayoutPath, Material and Use are registered in every block except bare steel bar.
            AddKeeperProperty(IsmObjectType.IsmCapBean, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmCapBean, "LeftBarCount");
            AddKeeperProperty(IsmObjectType.IsmCapBean, "Material");
            // Members is kept only for the six element types from cap bean through pile cap; none
            // of the rebar blocks list it.
            AddKeeperProperty(IsmObjectType.IsmCapBean, "Members");
            AddKeeperProperty(IsmObjectType.IsmCapBean, "RightBarCount");
            AddKeeperProperty(IsmObjectType.IsmCapBean, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmCapBean, "TopBarCount");
            AddKeeperProperty(IsmObjectType.IsmCapBean, "Use");
            AddKeeperProperty(IsmObjectType.IsmCapBean, "Width");

            // Column
            AddKeeperObjectType(IsmObjectType.IsmColumn); // 1100
            // Columns describe their bars with BarsPerLayer and LayerCount rather than per-side
            // counts; their other seven names also appear in the cap bean list.
            AddKeeperProperty(IsmObjectType.IsmColumn, "BarsPerLayer");
            AddKeeperProperty(IsmObjectType.IsmColumn, "Depth");
            AddKeeperProperty(IsmObjectType.IsmColumn, "LayerCount");
            AddKeeperProperty(IsmObjectType.IsmColumn, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmColumn, "Material");
            AddKeeperProperty(IsmObjectType.IsmColumn, "Members");
            AddKeeperProperty(IsmObjectType.IsmColumn, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmColumn, "Use");
            AddKeeperProperty(IsmObjectType.IsmColumn, "Width");

            // Footing
            AddKeeperObjectType(IsmObjectType.IsmFooting); // 1170
            // Footings keep a single BarCount and no Depth, unlike the cap bean and column blocks.
            AddKeeperProperty(IsmObjectType.IsmFooting, "BarCount");
            AddKeeperProperty(IsmObjectType.IsmFooting, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmFooting, "Material");
            AddKeeperProperty(IsmObjectType.IsmFooting, "Members");
            AddKeeperProperty(IsmObjectType.IsmFooting, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmFooting, "Use");
            AddKeeperProperty(IsmObjectType.IsmFooting, "Width");

            // Generic Deck
            AddKeeperObjectType(IsmObjectType.IsmGenericDeck); // 231
            // Of the types that keep Members, generic decks are the only one that also keeps
            // Diameter.
            AddKeeperProperty(IsmObjectType.IsmGenericDeck, "BarCount");
            AddKeeperProperty(IsmObjectType.IsmGenericDeck, "Diameter");
            AddKeeperProperty(IsmObjectType.IsmGenericDeck, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmGenericDeck, "Material");
            AddKeeperProperty(IsmObjectType.IsmGenericDeck, "Members");
            AddKeeperProperty(IsmObjectType.IsmGenericDeck, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmGenericDeck, "Use");
            AddKeeperProperty(IsmObjectType.IsmGenericDeck, "Width");

            // Pier Cap
            AddKeeperObjectType(IsmObjectType.IsmPierCap); // 800
            // Pier caps record their bars through BarPositions and keep no count property.
            AddKeeperProperty(IsmObjectType.IsmPierCap, "BarPositions");
            AddKeeperProperty(IsmObjectType.IsmPierCap, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmPierCap, "Material");
            AddKeeperProperty(IsmObjectType.IsmPierCap, "Members");
            AddKeeperProperty(IsmObjectType.IsmPierCap, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmPierCap, "Use");
            AddKeeperProperty(IsmObjectType.IsmPierCap, "Width");

            // Pile Cap
            AddKeeperObjectType(IsmObjectType.IsmPileCap); // 2220
            // Pile caps keep only four names: no bar count or position, and no TAxis or Width.
            AddKeeperProperty(IsmObjectType.IsmPileCap, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmPileCap, "Material");
            AddKeeperProperty(IsmObjectType.IsmPileCap, "Members");
            AddKeeperProperty(IsmObjectType.IsmPileCap, "Use");

            // Rebar Set
            AddKeeperObjectType(IsmObjectType.IsmRebarSet); // 1860
            // The four rebar set blocks that follow (plain, shear setting, deck and slab) register
            // the same nine names in the same order, so a name added to or removed from one should
            // be checked against the other three.
            AddKeeperProperty(IsmObjectType.IsmRebarSet, "Id");
            // Every rebar block keeps both TAxis and SAxis, while the element blocks keep TAxis
            // only, and pile cap keeps neither.
            AddKeeperProperty(IsmObjectType.IsmRebarSet, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmRebarSet, "SAxis");
            // Id and Spacing also appear in all eight rebar blocks and in no element block.
            AddKeeperProperty(IsmObjectType.IsmRebarSet, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmRebarSet, "Depth");
            AddKeeperProperty(IsmObjectType.IsmRebarSet, "Width");
            AddKeeperProperty(IsmObjectType.IsmRebarSet, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmRebarSet, "Material");
            AddKeeperProperty(IsmObjectType.IsmRebarSet, "Use");

            // Shear Setting Rebar Set
            AddKeeperObjectType(IsmObjectType.IsmShearSettingRebarSet); // 1160
            // Same nine names as the rebar set block above, here registered for the shear setting
            // type.
            AddKeeperProperty(IsmObjectType.IsmShearSettingRebarSet, "Id");
            AddKeeperProperty(IsmObjectType.IsmShearSettingRebarSet, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmShearSettingRebarSet, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmShearSettingRebarSet, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmShearSettingRebarSet, "Depth");
            AddKeeperProperty(IsmObjectType.IsmShearSettingRebarSet, "Width");
            AddKeeperProperty(IsmObjectType.IsmShearSettingRebarSet, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmShearSettingRebarSet, "Material");
            AddKeeperProperty(IsmObjectType.IsmShearSettingRebarSet, "Use");

            // Deck Rebar Set
            AddKeeperObjectType(IsmObjectType.IsmDeckRebarSet); // 1000
            // Deck rebar sets repeat the rebar set list exactly.
            AddKeeperProperty(IsmObjectType.IsmDeckRebarSet, "Id");
            AddKeeperProperty(IsmObjectType.IsmDeckRebarSet, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmDeckRebarSet, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmDeckRebarSet, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmDeckRebarSet, "Depth");
            AddKeeperProperty(IsmObjectType.IsmDeckRebarSet, "Width");
            AddKeeperProperty(IsmObjectType.IsmDeckRebarSet, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmDeckRebarSet, "Material");
            AddKeeperProperty(IsmObjectType.IsmDeckRebarSet, "Use");

            // Slab Rebar Set
            AddKeeperObjectType(IsmObjectType.IsmSlabRebarSet); // 1270
            // Slab rebar sets repeat it once more; this is the last of the four identical lists.
            AddKeeperProperty(IsmObjectType.IsmSlabRebarSet, "Id");
            AddKeeperProperty(IsmObjectType.IsmSlabRebarSet, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmSlabRebarSet, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmSlabRebarSet, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmSlabRebarSet, "Depth");
            AddKeeperProperty(IsmObjectType.IsmSlabRebarSet, "Width");
            AddKeeperProperty(IsmObjectType.IsmSlabRebarSet, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmSlabRebarSet, "Material");
            AddKeeperProperty(IsmObjectType.IsmSlabRebarSet, "Use");

            // Deck Single Bar
            AddKeeperObjectType(IsmObjectType.IsmDeckSingleBar); // 233
            // The single-bar blocks replace Depth and Width with Diameter, so they keep eight
            // names instead of nine.
            AddKeeperProperty(IsmObjectType.IsmDeckSingleBar, "Id");
            AddKeeperProperty(IsmObjectType.IsmDeckSingleBar, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmDeckSingleBar, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmDeckSingleBar, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmDeckSingleBar, "Diameter");
            AddKeeperProperty(IsmObjectType.IsmDeckSingleBar, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmDeckSingleBar, "Material");
            AddKeeperProperty(IsmObjectType.IsmDeckSingleBar, "Use");

            // Single Rebar
            AddKeeperObjectType(IsmObjectType.IsmSingleRebar); // 2270
            // Single rebars keep exactly the deck single bar list, in the same order.
            AddKeeperProperty(IsmObjectType.IsmSingleRebar, "Id");
            AddKeeperProperty(IsmObjectType.IsmSingleRebar, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmSingleRebar, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmSingleRebar, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmSingleRebar, "Diameter");
            AddKeeperProperty(IsmObjectType.IsmSingleRebar, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmSingleRebar, "Material");
            AddKeeperProperty(IsmObjectType.IsmSingleRebar, "Use");

            // Stress Rebar
            AddKeeperObjectType(IsmObjectType.IsmStressRebar); // 2420
            // Stress rebars keep Length instead of Diameter; this is the only block that registers
            // Length.
            AddKeeperProperty(IsmObjectType.IsmStressRebar, "Id");
            AddKeeperProperty(IsmObjectType.IsmStressRebar, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmStressRebar, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmStressRebar, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmStressRebar, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmStressRebar, "Material");
            AddKeeperProperty(IsmObjectType.IsmStressRebar, "Length");
            AddKeeperProperty(IsmObjectType.IsmStressRebar, "Use");

            // Stirrup
            AddKeeperObjectType(IsmObjectType.IsmStirrup); // 820
            // Stirrups keep BarShape in place of a size property, and BarShape appears in no other
            // block.
            AddKeeperProperty(IsmObjectType.IsmStirrup, "Id");
            AddKeeperProperty(IsmObjectType.IsmStirrup, "TAxis");
            AddKeeperProperty(IsmObjectType.IsmStirrup, "SAxis");
            AddKeeperProperty(IsmObjectType.IsmStirrup, "Spacing");
            AddKeeperProperty(IsmObjectType.IsmStirrup, "BarShape");
            AddKeeperProperty(IsmObjectType.IsmStirrup, "LayoutPath");
            AddKeeperProperty(IsmObjectType.IsmStirrup, "Material");
            AddKeeperProperty(IsmObjectType.IsmStirrup, "Use");
        }
    }
}
