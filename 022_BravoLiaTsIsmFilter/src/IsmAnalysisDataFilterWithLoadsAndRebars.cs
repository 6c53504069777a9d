/*
 * Extends the loads filter with reinforcement data by listing, in one constructor, which
 * reinforcement object types and which of their properties to keep. Each block first passes an
 * object type to the inherited AddKeeperObjectType and then passes that type's property names one
 * by one to AddKeeperProperty. C# runs the base constructor before this one, so these entries are
 * added after whatever IsmAnalysisDataFilterWithLoads has already registered. The class declares
 * no state of its own, and all registration goes through the inherited methods. Property names are
 * plain strings that the compiler does not check against the ISM types.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    /// <summary>
    /// Declares only a constructor, so its behaviour differs from IsmAnalysisDataFilterWithLoads
    /// solely by the extra type and property names registered there.
    /// </summary>
    public class IsmAnalysisDataFilterWithLoadsAndRebars : IsmAnalysisDataFilterWithLoads
    {
        /// <summary>
        /// Every registration happens at construction, so an instance carries the full list from
        /// the moment it exists. Adding another reinforcement type means adding one
        /// AddKeeperObjectType call followed by its AddKeeperProperty calls in this body.
        /// </summary>
        public IsmAnalysisDataFilterWithLoadsAndRebars()
        {
            // Rebar wire keeps just Name and Diameter, and this is the only block with a Name
            // entry.
            AddKeeperObjectType(IsmObjectType.TslRebarWire);
            AddKeeperProperty(IsmObjectType.TslRebarWire, "Name");
            AddKeeperProperty(IsmObjectType.TslRebarWire, "Diameter");

            // Frame-slab reinforcement records bar counts per side (top, bottom, left, right and
            // corner) plus Depth and Width. This block and the others down to beam reinforcement
            // list no Id entry, unlike the blocks from angle reinforcement onward.
            AddKeeperObjectType(IsmObjectType.TslReinforcementInFrameSlab);
            AddKeeperProperty(IsmObjectType.TslReinforcementInFrameSlab, "BottomBarCount");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFrameSlab, "CornerBarCount");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFrameSlab, "Depth");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFrameSlab, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFrameSlab, "LeftBarCount");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFrameSlab, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFrameSlab, "Members");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFrameSlab, "RightBarCount");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFrameSlab, "TAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFrameSlab, "TopBarCount");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFrameSlab, "Use");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFrameSlab, "Width");

            // Free-slab reinforcement describes bars by BarsPerLayer and LayerCount rather than
            // per-side counts. Its remaining seven names repeat the frame-slab set.
            AddKeeperObjectType(IsmObjectType.TslReinforcementInFreeSlab);
            AddKeeperProperty(IsmObjectType.TslReinforcementInFreeSlab, "BarsPerLayer");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFreeSlab, "Depth");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFreeSlab, "LayerCount");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFreeSlab, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFreeSlab, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFreeSlab, "Members");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFreeSlab, "TAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFreeSlab, "Use");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFreeSlab, "Width");

            // Foundation reinforcement keeps a single BarCount and, unlike the two slab blocks,
            // has no Depth entry.
            AddKeeperObjectType(IsmObjectType.TslReinforcementInFoundation);
            AddKeeperProperty(IsmObjectType.TslReinforcementInFoundation, "BarCount");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFoundation, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFoundation, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFoundation, "Members");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFoundation, "TAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFoundation, "Use");
            AddKeeperProperty(IsmObjectType.TslReinforcementInFoundation, "Width");

            // Column reinforcement is the foundation list plus Diameter, so Diameter is kept here
            // as well as on rebar wire.
            AddKeeperObjectType(IsmObjectType.TslReinforcementInColumn);
            AddKeeperProperty(IsmObjectType.TslReinforcementInColumn, "BarCount");
            AddKeeperProperty(IsmObjectType.TslReinforcementInColumn, "Diameter");
            AddKeeperProperty(IsmObjectType.TslReinforcementInColumn, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementInColumn, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementInColumn, "Members");
            AddKeeperProperty(IsmObjectType.TslReinforcementInColumn, "TAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInColumn, "Use");
            AddKeeperProperty(IsmObjectType.TslReinforcementInColumn, "Width");

            // Wall reinforcement swaps the bar count for BarPositions, and its other six names
            // match the foundation block.
            AddKeeperObjectType(IsmObjectType.TslReinforcementInWall);
            AddKeeperProperty(IsmObjectType.TslReinforcementInWall, "BarPositions");
            AddKeeperProperty(IsmObjectType.TslReinforcementInWall, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementInWall, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementInWall, "Members");
            AddKeeperProperty(IsmObjectType.TslReinforcementInWall, "TAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInWall, "Use");
            AddKeeperProperty(IsmObjectType.TslReinforcementInWall, "Width");

            // Beam reinforcement has the shortest reinforcement list, with four names and no
            // TAxis, Width or bar count. LayoutPath, Material, Members and Use are the four names
            // that every block from frame slab to beam has in common.
            AddKeeperObjectType(IsmObjectType.TslReinforcementInBeam);
            AddKeeperProperty(IsmObjectType.TslReinforcementInBeam, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementInBeam, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementInBeam, "Members");
            AddKeeperProperty(IsmObjectType.TslReinforcementInBeam, "Use");

            // Angle reinforcement starts a group of four blocks (angle, in line, in closed path
            // and in area) that register the same nine names: Id, TAxis, SAxis, Spacing, Depth,
            // Width, LayoutPath, Material and Use. None of the blocks from here on lists Members.
            AddKeeperObjectType(IsmObjectType.TslReinforcementAngle);

            AddKeeperProperty(IsmObjectType.TslReinforcementAngle, "Id");
            AddKeeperProperty(IsmObjectType.TslReinforcementAngle, "TAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementAngle, "SAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementAngle, "Spacing");
            AddKeeperProperty(IsmObjectType.TslReinforcementAngle, "Depth");
            AddKeeperProperty(IsmObjectType.TslReinforcementAngle, "Width");
            AddKeeperProperty(IsmObjectType.TslReinforcementAngle, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementAngle, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementAngle, "Use");

            // Same nine names as the angle block, in the same order.
            AddKeeperObjectType(IsmObjectType.TslReinforcementInLine);

            AddKeeperProperty(IsmObjectType.TslReinforcementInLine, "Id");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLine, "TAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLine, "SAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLine, "Spacing");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLine, "Depth");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLine, "Width");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLine, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLine, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLine , "Use");

            // Closed-path reinforcement repeats the angle list exactly, so a change to that shared
            // set has to be made in all four blocks by hand.
            AddKeeperObjectType(IsmObjectType.TslReinforcementInClosedPath);

            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPath, "Id");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPath, "TAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPath, "SAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPath, "Spacing");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPath, "Depth");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPath, "Width");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPath, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPath, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPath, "Use");

            // Area reinforcement is the last block that uses the nine-name angle list.
            AddKeeperObjectType(IsmObjectType.TslReinforcementInArea);

            AddKeeperProperty(IsmObjectType.TslReinforcementInArea, "Id");
            AddKeeperProperty(IsmObjectType.TslReinforcementInArea, "TAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInArea, "SAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInArea, "Spacing");
            AddKeeperProperty(IsmObjectType.TslReinforcementInArea, "Depth");
            AddKeeperProperty(IsmObjectType.TslReinforcementInArea, "Width");
            AddKeeperProperty(IsmObjectType.TslReinforcementInArea, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementInArea, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementInArea, "Use");

            // In this FromLine block and the closed-path FromLine block, Diameter takes the place
            // of Depth and Width, which gives eight names.
            AddKeeperObjectType(IsmObjectType.TslReinforcementInAreaFromLine);

            AddKeeperProperty(IsmObjectType.TslReinforcementInAreaFromLine, "Id");
            AddKeeperProperty(IsmObjectType.TslReinforcementInAreaFromLine, "TAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInAreaFromLine, "SAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInAreaFromLine, "Spacing");
            AddKeeperProperty(IsmObjectType.TslReinforcementInAreaFromLine, "Diameter");
            AddKeeperProperty(IsmObjectType.TslReinforcementInAreaFromLine, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementInAreaFromLine, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementInAreaFromLine, "Use");

            // Matches the area FromLine block name for name.
            AddKeeperObjectType(IsmObjectType.TslReinforcementInClosedPathFromLine);

            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPathFromLine, "Id");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPathFromLine, "TAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPathFromLine, "SAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPathFromLine, "Spacing");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPathFromLine, "Diameter");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPathFromLine, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPathFromLine, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementInClosedPathFromLine, "Use");

            // Line FromLine reinforcement keeps Length where the other FromLine blocks have
            // Diameter, and it is the only block with a Length entry.
            AddKeeperObjectType(IsmObjectType.TslReinforcementInLineFromLine);

            AddKeeperProperty(IsmObjectType.TslReinforcementInLineFromLine, "Id");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLineFromLine, "TAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLineFromLine, "SAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLineFromLine, "Spacing");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLineFromLine, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLineFromLine, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLineFromLine, "Length");
            AddKeeperProperty(IsmObjectType.TslReinforcementInLineFromLine, "Use");

            // Segment reinforcement keeps BarShape, which no other block has, alongside the Id,
            // axis, Spacing, LayoutPath, Material and Use names it shares with the FromLine
            // blocks.
            AddKeeperObjectType(IsmObjectType.TslReinforcementInSegment);

            AddKeeperProperty(IsmObjectType.TslReinforcementInSegment, "Id");
            AddKeeperProperty(IsmObjectType.TslReinforcementInSegment, "TAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInSegment, "SAxis");
            AddKeeperProperty(IsmObjectType.TslReinforcementInSegment, "Spacing");
            AddKeeperProperty(IsmObjectType.TslReinforcementInSegment, "BarShape");
            AddKeeperProperty(IsmObjectType.TslReinforcementInSegment, "LayoutPath");
            AddKeeperProperty(IsmObjectType.TslReinforcementInSegment, "Material");
            AddKeeperProperty(IsmObjectType.TslReinforcementInSegment, "Use");
        }
    }
}
