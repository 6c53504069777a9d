/*
 * Configures a filter over structural model data that extends the stories filter with
 * reinforcement. Its constructor registers fifteen reinforcement object types through the
 * inherited AddKeeperObjectType and gives each one a fixed list of property names through
 * AddKeeperProperty. The class keeps no state and has no methods of its own, so everything it adds
 * is held by the base class. Each block follows one pattern: the type is registered first, then
 * its properties one at a time as string literals paired with that same IsmObjectType value.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    /// <summary>
    /// The only member is a constructor, so this class differs from its base solely in the types
    /// and properties it registers at construction.
    /// </summary>
    public class IsmAnalysisDataFilterWithStoriesAndRebars : IsmAnalysisDataFilterWithStories
    {
        /// <summary>
        /// C# runs the base constructor before this body, so these registrations add to whatever
        /// IsmAnalysisDataFilterWithStories has already set up rather than replacing it.
        /// </summary>
        public IsmAnalysisDataFilterWithStoriesAndRebars()
        {
            //reinforcementbar
            this.AddKeeperObjectType(IsmObjectType.ReinforcementBar);
            // Reinforcement bars keep just two properties. This is the only type in the file that
            // keeps none of Material, LayoutPath or Use.
            this.AddKeeperProperty(IsmObjectType.ReinforcementBar, "Name");
            this.AddKeeperProperty(IsmObjectType.ReinforcementBar, "Diameter");

            //slabreinforcement
            this.AddKeeperObjectType(IsmObjectType.SlabReinforcement);
            // Slab reinforcement has the longest list, twelve names, with a separate count for the
            // bottom, top, left, right and corner bars. Property names are plain strings that the
            // compiler does not check, so a misspelled name here still builds without error.
            this.AddKeeperProperty(IsmObjectType.SlabReinforcement, "BottomBarCount");
            this.AddKeeperProperty(IsmObjectType.SlabReinforcement, "CornerBarCount");
            this.AddKeeperProperty(IsmObjectType.SlabReinforcement, "Depth");
            this.AddKeeperProperty(IsmObjectType.SlabReinforcement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.SlabReinforcement, "LeftBarCount");
            this.AddKeeperProperty(IsmObjectType.SlabReinforcement, "Material");
            // Members is kept only by the six group types, SlabReinforcement through
            // ReinforcementMeshGroup. None of the bar types from ExtendedLegs onward keep it.
            this.AddKeeperProperty(IsmObjectType.SlabReinforcement, "Members");
            this.AddKeeperProperty(IsmObjectType.SlabReinforcement, "RightBarCount");
            this.AddKeeperProperty(IsmObjectType.SlabReinforcement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.SlabReinforcement, "TopBarCount");
            this.AddKeeperProperty(IsmObjectType.SlabReinforcement, "Use");
            this.AddKeeperProperty(IsmObjectType.SlabReinforcement, "Width");

            //wallreinforcement1
            this.AddKeeperObjectType(IsmObjectType.WallReinforcement1);
            // The first wall variant describes its bars with BarsPerLayer and LayerCount and also
            // keeps Depth. The second variant keeps a single BarCount and has no Depth.
            this.AddKeeperProperty(IsmObjectType.WallReinforcement1, "BarsPerLayer");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement1, "Depth");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement1, "LayerCount");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement1, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement1, "Material");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement1, "Members");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement1, "TAxis");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement1, "Use");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement1, "Width");

            //wallreinforcement2
            this.AddKeeperObjectType(IsmObjectType.WallReinforcement2);
            // The seven names here match the RollReinforcement list exactly, except that
            // RollReinforcement keeps BarPositions where this type keeps BarCount.
            this.AddKeeperProperty(IsmObjectType.WallReinforcement2, "BarCount");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement2, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement2, "Material");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement2, "Members");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement2, "TAxis");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement2, "Use");
            this.AddKeeperProperty(IsmObjectType.WallReinforcement2, "Width");

            //reinforcementpointgroup
            this.AddKeeperObjectType(IsmObjectType.ReinforcementPointGroup);
            // This list is the WallReinforcement2 list with Diameter added, eight names in all.
            this.AddKeeperProperty(IsmObjectType.ReinforcementPointGroup, "BarCount");
            this.AddKeeperProperty(IsmObjectType.ReinforcementPointGroup, "Diameter");
            this.AddKeeperProperty(IsmObjectType.ReinforcementPointGroup, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.ReinforcementPointGroup, "Material");
            this.AddKeeperProperty(IsmObjectType.ReinforcementPointGroup, "Members");
            this.AddKeeperProperty(IsmObjectType.ReinforcementPointGroup, "TAxis");
            this.AddKeeperProperty(IsmObjectType.ReinforcementPointGroup, "Use");
            this.AddKeeperProperty(IsmObjectType.ReinforcementPointGroup, "Width");

            //rollreinforcement
            this.AddKeeperObjectType(IsmObjectType.RollReinforcement);
            // BarPositions takes the place of a bar count, and no other type in the file keeps it.
            this.AddKeeperProperty(IsmObjectType.RollReinforcement, "BarPositions");
            this.AddKeeperProperty(IsmObjectType.RollReinforcement, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.RollReinforcement, "Material");
            this.AddKeeperProperty(IsmObjectType.RollReinforcement, "Members");
            this.AddKeeperProperty(IsmObjectType.RollReinforcement, "TAxis");
            this.AddKeeperProperty(IsmObjectType.RollReinforcement, "Use");
            this.AddKeeperProperty(IsmObjectType.RollReinforcement, "Width");

            //reinforcementmeshgroup
            this.AddKeeperObjectType(IsmObjectType.ReinforcementMeshGroup);
            // The mesh group keeps only the four names shared by every group type: LayoutPath,
            // Material, Members and Use. It has no TAxis or Width.
            this.AddKeeperProperty(IsmObjectType.ReinforcementMeshGroup, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.ReinforcementMeshGroup, "Material");
            this.AddKeeperProperty(IsmObjectType.ReinforcementMeshGroup, "Members");
            this.AddKeeperProperty(IsmObjectType.ReinforcementMeshGroup, "Use");

            //extendedlegs
            this.AddKeeperObjectType(IsmObjectType.ExtendedLegs);
            // The four types from ExtendedLegs through ContinuousBars share one identical list
            // of nine properties. They are the only types in this file besides the later bar
            // groups that keep Id. A change meant for all four must be repeated in each block.
            this.AddKeeperProperty(IsmObjectType.ExtendedLegs, "Id");
            // SAxis and Spacing first appear here and are kept by every block from ExtendedLegs to
            // the end of the constructor, along with Id, TAxis, LayoutPath, Material and Use.
            this.AddKeeperProperty(IsmObjectType.ExtendedLegs, "TAxis");
            this.AddKeeperProperty(IsmObjectType.ExtendedLegs, "SAxis");
            this.AddKeeperProperty(IsmObjectType.ExtendedLegs, "Spacing");
            this.AddKeeperProperty(IsmObjectType.ExtendedLegs, "Depth");
            this.AddKeeperProperty(IsmObjectType.ExtendedLegs, "Width");
            this.AddKeeperProperty(IsmObjectType.ExtendedLegs, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.ExtendedLegs, "Material");
            this.AddKeeperProperty(IsmObjectType.ExtendedLegs, "Use");

            //tiedbars
            this.AddKeeperObjectType(IsmObjectType.TiedBars);
            this.AddKeeperProperty(IsmObjectType.TiedBars, "Id");
            this.AddKeeperProperty(IsmObjectType.TiedBars, "TAxis");
            this.AddKeeperProperty(IsmObjectType.TiedBars, "SAxis");
            this.AddKeeperProperty(IsmObjectType.TiedBars, "Spacing");
            this.AddKeeperProperty(IsmObjectType.TiedBars, "Depth");
            this.AddKeeperProperty(IsmObjectType.TiedBars, "Width");
            this.AddKeeperProperty(IsmObjectType.TiedBars, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.TiedBars, "Material");
            this.AddKeeperProperty(IsmObjectType.TiedBars, "Use");

            //cornerringbars
            this.AddKeeperObjectType(IsmObjectType.CornerRingBars);
            this.AddKeeperProperty(IsmObjectType.CornerRingBars, "Id");
            this.AddKeeperProperty(IsmObjectType.CornerRingBars, "TAxis");
            this.AddKeeperProperty(IsmObjectType.CornerRingBars, "SAxis");
            this.AddKeeperProperty(IsmObjectType.CornerRingBars, "Spacing");
            this.AddKeeperProperty(IsmObjectType.CornerRingBars, "Depth");
            this.AddKeeperProperty(IsmObjectType.CornerRingBars, "Width");
            this.AddKeeperProperty(IsmObjectType.CornerRingBars, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.CornerRingBars, "Material");
            this.AddKeeperProperty(IsmObjectType.CornerRingBars, "Use");

            //continuousbars
            this.AddKeeperObjectType(IsmObjectType.ContinuousBars);
            this.AddKeeperProperty(IsmObjectType.ContinuousBars, "Id");
            this.AddKeeperProperty(IsmObjectType.ContinuousBars, "TAxis");
            this.AddKeeperProperty(IsmObjectType.ContinuousBars, "SAxis");
            this.AddKeeperProperty(IsmObjectType.ContinuousBars, "Spacing");
            this.AddKeeperProperty(IsmObjectType.ContinuousBars, "Depth");
            this.AddKeeperProperty(IsmObjectType.ContinuousBars, "Width");
            this.AddKeeperProperty(IsmObjectType.ContinuousBars, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.ContinuousBars, "Material");
            this.AddKeeperProperty(IsmObjectType.ContinuousBars, "Use");

            //roundrinrocingbars
            this.AddKeeperObjectType(IsmObjectType.RoundRinrocingBars);
            // This type keeps Diameter where the four blocks above keep Depth and Width, which
            // brings it to eight names. CornerBars below repeats the same eight.
            this.AddKeeperProperty(IsmObjectType.RoundRinrocingBars, "Id");
            this.AddKeeperProperty(IsmObjectType.RoundRinrocingBars, "TAxis");
            this.AddKeeperProperty(IsmObjectType.RoundRinrocingBars, "SAxis");
            this.AddKeeperProperty(IsmObjectType.RoundRinrocingBars, "Spacing");
            this.AddKeeperProperty(IsmObjectType.RoundRinrocingBars, "Diameter");
            this.AddKeeperProperty(IsmObjectType.RoundRinrocingBars, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.RoundRinrocingBars, "Material");
            this.AddKeeperProperty(IsmObjectType.RoundRinrocingBars, "Use");

            //cornerbars
            this.AddKeeperObjectType(IsmObjectType.CornerBars);
            this.AddKeeperProperty(IsmObjectType.CornerBars, "Id");
            this.AddKeeperProperty(IsmObjectType.CornerBars, "TAxis");
            this.AddKeeperProperty(IsmObjectType.CornerBars, "SAxis");
            this.AddKeeperProperty(IsmObjectType.CornerBars, "Spacing");
            this.AddKeeperProperty(IsmObjectType.CornerBars, "Diameter");
            this.AddKeeperProperty(IsmObjectType.CornerBars, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.CornerBars, "Material");
            this.AddKeeperProperty(IsmObjectType.CornerBars, "Use");

            //straightbarsofgroup
            this.AddKeeperObjectType(IsmObjectType.StraightBarsOfGroup);
            // This type keeps Length in place of any size property, so it has no Diameter, Depth
            // or Width.
            this.AddKeeperProperty(IsmObjectType.StraightBarsOfGroup, "Id");
            this.AddKeeperProperty(IsmObjectType.StraightBarsOfGroup, "TAxis");
            this.AddKeeperProperty(IsmObjectType.StraightBarsOfGroup, "SAxis");
            this.AddKeeperProperty(IsmObjectType.StraightBarsOfGroup, "Spacing");
            this.AddKeeperProperty(IsmObjectType.StraightBarsOfGroup, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.StraightBarsOfGroup, "Material");
            this.AddKeeperProperty(IsmObjectType.StraightBarsOfGroup, "Length");
            this.AddKeeperProperty(IsmObjectType.StraightBarsOfGroup, "Use");

            //StirrupWithSingleBars
            this.AddKeeperObjectType(IsmObjectType.StirrupWithSingleBars);
            // BarShape takes the size slot here, and this is the only type that keeps it.
            this.AddKeeperProperty(IsmObjectType.StirrupWithSingleBars, "Id");
            this.AddKeeperProperty(IsmObjectType.StirrupWithSingleBars, "TAxis");
            this.AddKeeperProperty(IsmObjectType.StirrupWithSingleBars, "SAxis");
            this.AddKeeperProperty(IsmObjectType.StirrupWithSingleBars, "Spacing");
            this.AddKeeperProperty(IsmObjectType.StirrupWithSingleBars, "BarShape");
            this.AddKeeperProperty(IsmObjectType.StirrupWithSingleBars, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.StirrupWithSingleBars, "Material");
            this.AddKeeperProperty(IsmObjectType.StirrupWithSingleBars, "Use");
        }
    }
}
