/*
 * Extends the nodes-and-stories analysis filter with reinforcement data. Its constructor registers
 * fifteen rebar object types, seven surface and eight sheetpile, each followed by the property
 * names kept for it, through the inherited AddKeeperObjectType and AddKeeperProperty calls. Six of
 * the seven surface types keep Members and none keeps Id. Every sheetpile type keeps Id, TAxis,
 * SAxis and Spacing, and none keeps Members. Nothing is computed: the whole effect is the sequence
 * of registrations made when an instance is built.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    /// <summary>
    /// Inherits from IsmAnalysisDataFilterWithNodesAndStories rather than directly from
    /// IsmBaseFilter, so the rebar entries below are added on top of that class's setup.
    /// </summary>
    public class IsmAnalysisDataFilterWithNodesAndStoriesAndRebars : IsmAnalysisDataFilterWithNodesAndStories
    {
        /// <summary>
        /// C# runs the base constructor before this body, so the base class's registrations are
        /// already in place when the first rebar call here executes. Property names are plain
        /// strings that the compiler does not check against any type.
        /// </summary>
        public IsmAnalysisDataFilterWithNodesAndStoriesAndRebars()
        {
            // surface rebar
            AddKeeperObjectType(IsmObjectType.SurfaceRebar);
            // The plain SurfaceRebar type keeps just Name and Diameter. Unlike the other six
            // surface types, it keeps no Members, LayoutPath or Material.
            AddKeeperProperty(IsmObjectType.SurfaceRebar, "Name");
            AddKeeperProperty(IsmObjectType.SurfaceRebar, "Diameter");

            AddKeeperObjectType(IsmObjectType.SurfaceRebarProperties);
            // SurfaceRebarProperties keeps twelve properties, the most of any type here. These
            // include separate bar counts for the bottom, corner, left, right and top positions,
            // alongside Depth and Width.
            AddKeeperProperty(IsmObjectType.SurfaceRebarProperties, "BottomBarCount");
            AddKeeperProperty(IsmObjectType.SurfaceRebarProperties, "CornerBarCount");
            AddKeeperProperty(IsmObjectType.SurfaceRebarProperties, "Depth");
            AddKeeperProperty(IsmObjectType.SurfaceRebarProperties, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SurfaceRebarProperties, "LeftBarCount");
            AddKeeperProperty(IsmObjectType.SurfaceRebarProperties, "Material");
            AddKeeperProperty(IsmObjectType.SurfaceRebarProperties, "Members");
            AddKeeperProperty(IsmObjectType.SurfaceRebarProperties, "RightBarCount");
            AddKeeperProperty(IsmObjectType.SurfaceRebarProperties, "TAxis");
            AddKeeperProperty(IsmObjectType.SurfaceRebarProperties, "TopBarCount");
            AddKeeperProperty(IsmObjectType.SurfaceRebarProperties, "Use");
            AddKeeperProperty(IsmObjectType.SurfaceRebarProperties, "Width");

            AddKeeperObjectType(IsmObjectType.SurfaceRebarComplex);
            // The complex layout describes bars by BarsPerLayer and LayerCount instead of per-side
            // counts, and keeps nine properties in all.
            AddKeeperProperty(IsmObjectType.SurfaceRebarComplex, "BarsPerLayer");
            AddKeeperProperty(IsmObjectType.SurfaceRebarComplex, "Depth");
            AddKeeperProperty(IsmObjectType.SurfaceRebarComplex, "LayerCount");
            AddKeeperProperty(IsmObjectType.SurfaceRebarComplex, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SurfaceRebarComplex, "Material");
            AddKeeperProperty(IsmObjectType.SurfaceRebarComplex, "Members");
            AddKeeperProperty(IsmObjectType.SurfaceRebarComplex, "TAxis");
            AddKeeperProperty(IsmObjectType.SurfaceRebarComplex, "Use");
            AddKeeperProperty(IsmObjectType.SurfaceRebarComplex, "Width");

            AddKeeperObjectType(IsmObjectType.SurfaceRebarPerimeter);
            // Perimeter keeps a single BarCount and seven properties in all. This is the same set
            // as SurfaceRebarWeb below, minus Diameter.
            AddKeeperProperty(IsmObjectType.SurfaceRebarPerimeter, "BarCount");
            AddKeeperProperty(IsmObjectType.SurfaceRebarPerimeter, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SurfaceRebarPerimeter, "Material");
            AddKeeperProperty(IsmObjectType.SurfaceRebarPerimeter, "Members");
            AddKeeperProperty(IsmObjectType.SurfaceRebarPerimeter, "TAxis");
            AddKeeperProperty(IsmObjectType.SurfaceRebarPerimeter, "Use");
            AddKeeperProperty(IsmObjectType.SurfaceRebarPerimeter, "Width");

            AddKeeperObjectType(IsmObjectType.SurfaceRebarWeb);
            AddKeeperProperty(IsmObjectType.SurfaceRebarWeb, "BarCount");
            // Web is the only surface type besides the plain SurfaceRebar that keeps Diameter,
            // giving it eight properties.
            AddKeeperProperty(IsmObjectType.SurfaceRebarWeb, "Diameter");
            AddKeeperProperty(IsmObjectType.SurfaceRebarWeb, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SurfaceRebarWeb, "Material");
            AddKeeperProperty(IsmObjectType.SurfaceRebarWeb, "Members");
            AddKeeperProperty(IsmObjectType.SurfaceRebarWeb, "TAxis");
            AddKeeperProperty(IsmObjectType.SurfaceRebarWeb, "Use");
            AddKeeperProperty(IsmObjectType.SurfaceRebarWeb, "Width");

            AddKeeperObjectType(IsmObjectType.SurfaceRebarUserDefinedBars);
            // User-defined surface bars replace any count with BarPositions. The other six names
            // match the Perimeter set.
            AddKeeperProperty(IsmObjectType.SurfaceRebarUserDefinedBars, "BarPositions");
            AddKeeperProperty(IsmObjectType.SurfaceRebarUserDefinedBars, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SurfaceRebarUserDefinedBars, "Material");
            AddKeeperProperty(IsmObjectType.SurfaceRebarUserDefinedBars, "Members");
            AddKeeperProperty(IsmObjectType.SurfaceRebarUserDefinedBars, "TAxis");
            AddKeeperProperty(IsmObjectType.SurfaceRebarUserDefinedBars, "Use");
            AddKeeperProperty(IsmObjectType.SurfaceRebarUserDefinedBars, "Width");

            AddKeeperObjectType(IsmObjectType.SurfaceRebarPunchingHelix);
            // PunchingHelix keeps only four properties: LayoutPath, Material, Members and Use. It
            // is the one surface layout type here without TAxis or Width.
            AddKeeperProperty(IsmObjectType.SurfaceRebarPunchingHelix, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SurfaceRebarPunchingHelix, "Material");
            AddKeeperProperty(IsmObjectType.SurfaceRebarPunchingHelix, "Members");
            AddKeeperProperty(IsmObjectType.SurfaceRebarPunchingHelix, "Use");

            // sheetpile rebar
            AddKeeperObjectType(IsmObjectType.SheetpileRebarOutline);
            // Each sheetpile type below lists Id, TAxis, SAxis and Spacing first and also keeps
            // LayoutPath, Material and Use; the remaining entries differ per type.
            AddKeeperProperty(IsmObjectType.SheetpileRebarOutline, "Id");
            AddKeeperProperty(IsmObjectType.SheetpileRebarOutline, "TAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarOutline, "SAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarOutline, "Spacing");
            AddKeeperProperty(IsmObjectType.SheetpileRebarOutline, "Depth");
            AddKeeperProperty(IsmObjectType.SheetpileRebarOutline, "Width");
            AddKeeperProperty(IsmObjectType.SheetpileRebarOutline, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SheetpileRebarOutline, "Material");
            AddKeeperProperty(IsmObjectType.SheetpileRebarOutline, "Use");

            // Luder keeps exactly the same nine names as Outline, in the same order.
            AddKeeperObjectType(IsmObjectType.SheetpileRebarLuder);
            AddKeeperProperty(IsmObjectType.SheetpileRebarLuder, "Id");
            AddKeeperProperty(IsmObjectType.SheetpileRebarLuder, "TAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarLuder, "SAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarLuder, "Spacing");
            AddKeeperProperty(IsmObjectType.SheetpileRebarLuder, "Depth");
            AddKeeperProperty(IsmObjectType.SheetpileRebarLuder, "Width");
            AddKeeperProperty(IsmObjectType.SheetpileRebarLuder, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SheetpileRebarLuder, "Material");
            AddKeeperProperty(IsmObjectType.SheetpileRebarLuder, "Use");

            // Helix again repeats the nine Outline names. It differs from the surface
            // PunchingHelix, which keeps neither Id nor either axis.
            AddKeeperObjectType(IsmObjectType.SheetpileRebarHelix);
            AddKeeperProperty(IsmObjectType.SheetpileRebarHelix, "Id");
            AddKeeperProperty(IsmObjectType.SheetpileRebarHelix, "TAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarHelix, "SAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarHelix, "Spacing");
            AddKeeperProperty(IsmObjectType.SheetpileRebarHelix, "Depth");
            AddKeeperProperty(IsmObjectType.SheetpileRebarHelix, "Width");
            AddKeeperProperty(IsmObjectType.SheetpileRebarHelix, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SheetpileRebarHelix, "Material");
            AddKeeperProperty(IsmObjectType.SheetpileRebarHelix, "Use");

            // UserDefined also keeps the nine Outline names, so four sheetpile types share one
            // property set.
            AddKeeperObjectType(IsmObjectType.SheetpileRebarUserDefined);
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefined, "Id");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefined, "TAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefined, "SAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefined, "Spacing");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefined, "Depth");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefined, "Width");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefined, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefined, "Material");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefined, "Use");

            AddKeeperObjectType(IsmObjectType.SheetpileRebarUserDefinedBet);
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBet, "Id");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBet, "TAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBet, "SAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBet, "Spacing");
            // Diameter takes the place of Depth and Width here, giving eight properties.
            // SheetpileRebarProperties below keeps the same eight names in the same order.
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBet, "Diameter");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBet, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBet, "Material");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBet, "Use");

            AddKeeperObjectType(IsmObjectType.SheetpileRebarProperties);
            AddKeeperProperty(IsmObjectType.SheetpileRebarProperties, "Id");
            AddKeeperProperty(IsmObjectType.SheetpileRebarProperties, "TAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarProperties, "SAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarProperties, "Spacing");
            AddKeeperProperty(IsmObjectType.SheetpileRebarProperties, "Diameter");
            AddKeeperProperty(IsmObjectType.SheetpileRebarProperties, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SheetpileRebarProperties, "Material");
            AddKeeperProperty(IsmObjectType.SheetpileRebarProperties, "Use");

            AddKeeperObjectType(IsmObjectType.SheetpileRebarUserDefinedBar);
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBar, "Id");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBar, "TAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBar, "SAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBar, "Spacing");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBar, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBar, "Material");
            // Length is kept only for this type, which keeps no Depth, Width or Diameter.
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBar, "Length");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedBar, "Use");

            AddKeeperObjectType(IsmObjectType.SheetpileRebarUserDefinedRing);
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedRing, "Id");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedRing, "TAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedRing, "SAxis");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedRing, "Spacing");
            // BarShape is kept only for the ring type, which likewise keeps no Depth, Width or
            // Diameter, for eight properties in all.
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedRing, "BarShape");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedRing, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedRing, "Material");
            AddKeeperProperty(IsmObjectType.SheetpileRebarUserDefinedRing, "Use");
        }
    }
}
