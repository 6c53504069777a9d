/*
 * Adds reinforcement-related ISM object types to the registrations inherited from
 * IsmAnalysisDataFilterWithLoadsAndStoriesAndResults. The parameterless constructor is the only
 * member. For each of 15 object types it calls AddKeeperObjectType once, then AddKeeperProperty
 * once per property name, 117 property calls in all. Both methods come from the base chain, which
 * decides what a registration does. The base constructor runs before this body, so these calls
 * come after whatever the base class registered.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    /// <summary>
    /// No fields or overrides are added, so the class differs from its base only in the extra calls
    /// its constructor makes.
    /// </summary>
    public class IsmAnalysisDataFilterWithLoadsAndStoriesAndResultsAndRebars : IsmAnalysisDataFilterWithLoadsAndStoriesAndResults
    {
        /// <summary>
        /// Every block keeps the same order: the object type first, then its property names, each
        /// repeating that block's enum value. When adding a property, copy the enum value from the
        /// block's own AddKeeperObjectType call so the name goes to the intended type.
        /// </summary>
        public IsmAnalysisDataFilterWithLoadsAndStoriesAndResultsAndRebars()
        {
            // BarGroup
            this.AddKeeperObjectType(IsmObjectType.IsmBarGroup);
            // Property names are string literals, so the compiler does not check them against the
            // type. IsmBarGroup gets two, Name and Diameter, the fewest of any type here.
            this.AddKeeperProperty(IsmObjectType.IsmBarGroup, "Name");
            this.AddKeeperProperty(IsmObjectType.IsmBarGroup, "Diameter");

            // BeamLayout
            this.AddKeeperObjectType(IsmObjectType.ekRectangleParallelRebar);
            // ekRectangleParallelRebar gets 12 names, the most in this constructor: four per-side
            // bar counts (Bottom, Left, Right, Top) plus CornerBarCount, then size, path,
            // material, members, axis and use.
            this.AddKeeperProperty(IsmObjectType.ekRectangleParallelRebar, "BottomBarCount");
            this.AddKeeperProperty(IsmObjectType.ekRectangleParallelRebar, "CornerBarCount");
            this.AddKeeperProperty(IsmObjectType.ekRectangleParallelRebar, "Depth");
            // LayoutPath, Material and Use appear in all 14 blocks after IsmBarGroup. Members
            // appears in the six layout blocks but in none of the blocks from IsmRebar on.
            this.AddKeeperProperty(IsmObjectType.ekRectangleParallelRebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.ekRectangleParallelRebar, "LeftBarCount");
            this.AddKeeperProperty(IsmObjectType.ekRectangleParallelRebar, "Material");
            this.AddKeeperProperty(IsmObjectType.ekRectangleParallelRebar, "Members");
            this.AddKeeperProperty(IsmObjectType.ekRectangleParallelRebar, "RightBarCount");
            this.AddKeeperProperty(IsmObjectType.ekRectangleParallelRebar, "TAxis");
            this.AddKeeperProperty(IsmObjectType.ekRectangleParallelRebar, "TopBarCount");
            this.AddKeeperProperty(IsmObjectType.ekRectangleParallelRebar, "Use");
            this.AddKeeperProperty(IsmObjectType.ekRectangleParallelRebar, "Width");

            // ColumnLayout
            this.AddKeeperObjectType(IsmObjectType.IsmColumnLayout);
            // IsmColumnLayout gives its bars by BarsPerLayer and LayerCount rather than by
            // per-side counts, for 9 names.
            this.AddKeeperProperty(IsmObjectType.IsmColumnLayout, "BarsPerLayer");
            this.AddKeeperProperty(IsmObjectType.IsmColumnLayout, "Depth");
            this.AddKeeperProperty(IsmObjectType.IsmColumnLayout, "LayerCount");
            this.AddKeeperProperty(IsmObjectType.IsmColumnLayout, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.IsmColumnLayout, "Material");
            this.AddKeeperProperty(IsmObjectType.IsmColumnLayout, "Members");
            this.AddKeeperProperty(IsmObjectType.IsmColumnLayout, "TAxis");
            this.AddKeeperProperty(IsmObjectType.IsmColumnLayout, "Use");
            this.AddKeeperProperty(IsmObjectType.IsmColumnLayout, "Width");

            // FilledColumnLayout
            this.AddKeeperObjectType(IsmObjectType.IsmFilledColumnLayout);
            // The three filled layouts share LayoutPath, Material, Members, TAxis, Use and Width
            // but differ in how bars are given: BarCount here, BarCount plus Diameter for the
            // rectangular one, and BarPositions for the structural-point one.
            this.AddKeeperProperty(IsmObjectType.IsmFilledColumnLayout, "BarCount");
            this.AddKeeperProperty(IsmObjectType.IsmFilledColumnLayout, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.IsmFilledColumnLayout, "Material");
            this.AddKeeperProperty(IsmObjectType.IsmFilledColumnLayout, "Members");
            this.AddKeeperProperty(IsmObjectType.IsmFilledColumnLayout, "TAxis");
            this.AddKeeperProperty(IsmObjectType.IsmFilledColumnLayout, "Use");
            this.AddKeeperProperty(IsmObjectType.IsmFilledColumnLayout, "Width");

            // FilledRectangularColumnLayout
            this.AddKeeperObjectType(IsmObjectType.IsmFilledRectangularColumnLayout);
            // Diameter is kept here but not for IsmFilledColumnLayout, so these two blocks are not
            // interchangeable when copied.
            this.AddKeeperProperty(IsmObjectType.IsmFilledRectangularColumnLayout, "BarCount");
            this.AddKeeperProperty(IsmObjectType.IsmFilledRectangularColumnLayout, "Diameter");
            this.AddKeeperProperty(IsmObjectType.IsmFilledRectangularColumnLayout, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.IsmFilledRectangularColumnLayout, "Material");
            this.AddKeeperProperty(IsmObjectType.IsmFilledRectangularColumnLayout, "Members");
            this.AddKeeperProperty(IsmObjectType.IsmFilledRectangularColumnLayout, "TAxis");
            this.AddKeeperProperty(IsmObjectType.IsmFilledRectangularColumnLayout, "Use");
            this.AddKeeperProperty(IsmObjectType.IsmFilledRectangularColumnLayout, "Width");

            // FilledStructuralPointColumnLayout
            this.AddKeeperObjectType(IsmObjectType.IsmFilledStructuralPointColumnLayout);
            // BarPositions takes the place of a count, so this block has 7 names like
            // IsmFilledColumnLayout. None of the three filled layouts keeps Depth.
            this.AddKeeperProperty(IsmObjectType.IsmFilledStructuralPointColumnLayout, "BarPositions");
            this.AddKeeperProperty(IsmObjectType.IsmFilledStructuralPointColumnLayout, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.IsmFilledStructuralPointColumnLayout, "Material");
            this.AddKeeperProperty(IsmObjectType.IsmFilledStructuralPointColumnLayout, "Members");
            this.AddKeeperProperty(IsmObjectType.IsmFilledStructuralPointColumnLayout, "TAxis");
            this.AddKeeperProperty(IsmObjectType.IsmFilledStructuralPointColumnLayout, "Use");
            this.AddKeeperProperty(IsmObjectType.IsmFilledStructuralPointColumnLayout, "Width");

            // ISectionColumnLayout
            this.AddKeeperObjectType(IsmObjectType.IsmISectionColumnLayout);
            // IsmISectionColumnLayout keeps only the four names shared by all layout blocks, with
            // no size, axis or bar count.
            this.AddKeeperProperty(IsmObjectType.IsmISectionColumnLayout, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.IsmISectionColumnLayout, "Material");
            this.AddKeeperProperty(IsmObjectType.IsmISectionColumnLayout, "Members");
            this.AddKeeperProperty(IsmObjectType.IsmISectionColumnLayout, "Use");

            // Rebar
            this.AddKeeperObjectType(IsmObjectType.IsmRebar);
            // IsmRebar, IsmUniformRebar, IsmFillRebar and IsmISectionRebar register the same nine
            // names in the same order, Id through Use. A change meant for all four must be made in
            // each block, since nothing shares the list.
            this.AddKeeperProperty(IsmObjectType.IsmRebar, "Id");
            this.AddKeeperProperty(IsmObjectType.IsmRebar, "TAxis");
            this.AddKeeperProperty(IsmObjectType.IsmRebar, "SAxis");
            this.AddKeeperProperty(IsmObjectType.IsmRebar, "Spacing");
            this.AddKeeperProperty(IsmObjectType.IsmRebar, "Depth");
            this.AddKeeperProperty(IsmObjectType.IsmRebar, "Width");
            this.AddKeeperProperty(IsmObjectType.IsmRebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.IsmRebar, "Material");
            this.AddKeeperProperty(IsmObjectType.IsmRebar, "Use");

            // UniformRebar
            this.AddKeeperObjectType(IsmObjectType.IsmUniformRebar);
            this.AddKeeperProperty(IsmObjectType.IsmUniformRebar, "Id");
            this.AddKeeperProperty(IsmObjectType.IsmUniformRebar, "TAxis");
            this.AddKeeperProperty(IsmObjectType.IsmUniformRebar, "SAxis");
            this.AddKeeperProperty(IsmObjectType.IsmUniformRebar, "Spacing");
            this.AddKeeperProperty(IsmObjectType.IsmUniformRebar, "Depth");
            this.AddKeeperProperty(IsmObjectType.IsmUniformRebar, "Width");
            this.AddKeeperProperty(IsmObjectType.IsmUniformRebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.IsmUniformRebar, "Material");
            this.AddKeeperProperty(IsmObjectType.IsmUniformRebar, "Use");

            // FillRebar
            this.AddKeeperObjectType(IsmObjectType.IsmFillRebar);
            this.AddKeeperProperty(IsmObjectType.IsmFillRebar, "Id");
            this.AddKeeperProperty(IsmObjectType.IsmFillRebar, "TAxis");
            this.AddKeeperProperty(IsmObjectType.IsmFillRebar, "SAxis");
            this.AddKeeperProperty(IsmObjectType.IsmFillRebar, "Spacing");
            this.AddKeeperProperty(IsmObjectType.IsmFillRebar, "Depth");
            this.AddKeeperProperty(IsmObjectType.IsmFillRebar, "Width");
            this.AddKeeperProperty(IsmObjectType.IsmFillRebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.IsmFillRebar, "Material");
            this.AddKeeperProperty(IsmObjectType.IsmFillRebar, "Use");

            // ISectionRebar
            this.AddKeeperObjectType(IsmObjectType.IsmISectionRebar);
            // This is the last of the four identical nine-name blocks. The blocks after it keep
            // the core of Id, TAxis, SAxis, Spacing, LayoutPath, Material and Use, and swap Depth
            // and Width for one type-specific name.
            this.AddKeeperProperty(IsmObjectType.IsmISectionRebar, "Id");
            this.AddKeeperProperty(IsmObjectType.IsmISectionRebar, "TAxis");
            this.AddKeeperProperty(IsmObjectType.IsmISectionRebar, "SAxis");
            this.AddKeeperProperty(IsmObjectType.IsmISectionRebar, "Spacing");
            this.AddKeeperProperty(IsmObjectType.IsmISectionRebar, "Depth");
            this.AddKeeperProperty(IsmObjectType.IsmISectionRebar, "Width");
            this.AddKeeperProperty(IsmObjectType.IsmISectionRebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.IsmISectionRebar, "Material");
            this.AddKeeperProperty(IsmObjectType.IsmISectionRebar, "Use");

            // RebarSet
            this.AddKeeperObjectType(IsmObjectType.ekCircleTieRebar);
            // ekCircleTieRebar has 8 names, with Diameter as its one addition to the shared core.
            this.AddKeeperProperty(IsmObjectType.ekCircleTieRebar, "Id");
            this.AddKeeperProperty(IsmObjectType.ekCircleTieRebar, "TAxis");
            this.AddKeeperProperty(IsmObjectType.ekCircleTieRebar, "SAxis");
            this.AddKeeperProperty(IsmObjectType.ekCircleTieRebar, "Spacing");
            this.AddKeeperProperty(IsmObjectType.ekCircleTieRebar, "Diameter");
            this.AddKeeperProperty(IsmObjectType.ekCircleTieRebar, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.ekCircleTieRebar, "Material");
            this.AddKeeperProperty(IsmObjectType.ekCircleTieRebar, "Use");

            // RebarLayer
            this.AddKeeperObjectType(IsmObjectType.IsmRebarLayer);
            // IsmRebarLayer has exactly the same 8 names as ekCircleTieRebar, in the same order.
            this.AddKeeperProperty(IsmObjectType.IsmRebarLayer, "Id");
            this.AddKeeperProperty(IsmObjectType.IsmRebarLayer, "TAxis");
            this.AddKeeperProperty(IsmObjectType.IsmRebarLayer, "SAxis");
            this.AddKeeperProperty(IsmObjectType.IsmRebarLayer, "Spacing");
            this.AddKeeperProperty(IsmObjectType.IsmRebarLayer, "Diameter");
            this.AddKeeperProperty(IsmObjectType.IsmRebarLayer, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.IsmRebarLayer, "Material");
            this.AddKeeperProperty(IsmObjectType.IsmRebarLayer, "Use");

            // RebarMesh
            this.AddKeeperObjectType(IsmObjectType.IsmRebarMesh);
            this.AddKeeperProperty(IsmObjectType.IsmRebarMesh, "Id");
            this.AddKeeperProperty(IsmObjectType.IsmRebarMesh, "TAxis");
            this.AddKeeperProperty(IsmObjectType.IsmRebarMesh, "SAxis");
            this.AddKeeperProperty(IsmObjectType.IsmRebarMesh, "Spacing");
            this.AddKeeperProperty(IsmObjectType.IsmRebarMesh, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.IsmRebarMesh, "Material");
            // Length sets IsmRebarMesh apart, since no other type in this constructor keeps it,
            // and the mesh keeps no Diameter.
            this.AddKeeperProperty(IsmObjectType.IsmRebarMesh, "Length");
            this.AddKeeperProperty(IsmObjectType.IsmRebarMesh, "Use");

            // RebarShape
            this.AddKeeperObjectType(IsmObjectType.IsmRebarShape);
            this.AddKeeperProperty(IsmObjectType.IsmRebarShape, "Id");
            this.AddKeeperProperty(IsmObjectType.IsmRebarShape, "TAxis");
            this.AddKeeperProperty(IsmObjectType.IsmRebarShape, "SAxis");
            this.AddKeeperProperty(IsmObjectType.IsmRebarShape, "Spacing");
            // BarShape is likewise unique to IsmRebarShape. To add a new type, append another
            // block with one AddKeeperObjectType call followed by its AddKeeperProperty calls.
            this.AddKeeperProperty(IsmObjectType.IsmRebarShape, "BarShape");
            this.AddKeeperProperty(IsmObjectType.IsmRebarShape, "LayoutPath");
            this.AddKeeperProperty(IsmObjectType.IsmRebarShape, "Material");
            this.AddKeeperProperty(IsmObjectType.IsmRebarShape, "Use");
        }
    }
}
