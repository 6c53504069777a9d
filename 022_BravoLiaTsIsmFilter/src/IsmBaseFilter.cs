/*
 * Decides which structural model objects, and which of their properties, survive filtering, and
 * serves as the root of the filters in this group. The constructor registers keeper object types
 * and, for each, the property names to retain, through methods inherited from IsmModelFilterByMap.
 * Subclass constructors run after it and add to the same keeper set. During filtering, KeepObject
 * first defers to the inherited check and then rejects surface members whose material is a steel
 * deck. FilterModel runs the inherited filter pass and then three cleanup calls on the model.
 */
using Bentley.Structural.Ism.Api_5_0;
namespace BravoLia.TsIsmFilter
{
    public class IsmBaseFilter : IsmModelFilterByMap
    {
        /// <summary>
        /// Registers beams with 13 properties, slabs and metal-deck slabs, section and material
        /// types, span divisions, and three grid systems with their line kinds.
        /// </summary>
        public IsmBaseFilter()
        {
            this.AddKeeperObjectType(IsmObjectType.Beam);
            this.AddKeeperProperty(IsmObjectType.Beam, "Location");
            this.AddKeeperProperty(IsmObjectType.Beam, "Material");
            this.AddKeeperProperty(IsmObjectType.Beam, "PlacementPoint");
            this.AddKeeperProperty(IsmObjectType.Beam, "Section");
            this.AddKeeperProperty(IsmObjectType.Beam, "Orientation");
            this.AddKeeperProperty(IsmObjectType.Beam, "Rotation");
            this.AddKeeperProperty(IsmObjectType.Beam, "Story");
            this.AddKeeperProperty(IsmObjectType.Beam, "Use");
            this.AddKeeperProperty(IsmObjectType.Beam, "Camber");
            this.AddKeeperProperty(IsmObjectType.Beam, "MirrorShapeAboutYAxis");
            this.AddKeeperProperty(IsmObjectType.Beam, "Segments");
            this.AddKeeperProperty(IsmObjectType.Beam, "SteelConnectionTagAtEnd");
            this.AddKeeperProperty(IsmObjectType.Beam, "SteelConnectionTagAtStart");
            // Slab and SlabCompositeMetalDeck share Thickness, PlacementSurface, Offset, Material
            // and SystemKind. Only the slab keeps Openings, Modifiers, Story and Use, while the
            // metal deck keeps Surface and SurfaceMember instead.
            this.AddKeeperObjectType(IsmObjectType.Slab);
            this.AddKeeperProperty(IsmObjectType.Slab, "Thickness");
            this.AddKeeperProperty(IsmObjectType.Slab, "PlacementSurface");
            this.AddKeeperProperty(IsmObjectType.Slab, "Offset");
            this.AddKeeperProperty(IsmObjectType.Slab, "Material");
            this.AddKeeperProperty(IsmObjectType.Slab, "SystemKind");
            this.AddKeeperProperty(IsmObjectType.Slab, "Openings");
            this.AddKeeperProperty(IsmObjectType.Slab, "Modifiers");
            this.AddKeeperProperty(IsmObjectType.Slab, "Story");
            this.AddKeeperProperty(IsmObjectType.Slab, "Use");
            // SlabCompositeDeck is registered as a keeper type with no property entries, unlike
            // every other type in this constructor.
            this.AddKeeperObjectType(IsmObjectType.SlabCompositeDeck);
            this.AddKeeperObjectType(IsmObjectType.SlabCompositeMetalDeck);
            this.AddKeeperProperty(IsmObjectType.SlabCompositeMetalDeck, "Thickness");
            this.AddKeeperProperty(IsmObjectType.SlabCompositeMetalDeck, "PlacementSurface");
            this.AddKeeperProperty(IsmObjectType.SlabCompositeMetalDeck, "Offset");
            this.AddKeeperProperty(IsmObjectType.SlabCompositeMetalDeck, "Material");
            this.AddKeeperProperty(IsmObjectType.SlabCompositeMetalDeck, "SystemKind");
            this.AddKeeperProperty(IsmObjectType.SlabCompositeMetalDeck, "Surface");
            this.AddKeeperProperty(IsmObjectType.SlabCompositeMetalDeck, "SurfaceMember");
            // The section and material types from here through ConcreteStrengthProperties keep
            // only Name. The exception is StructuralShapeProperties, which also keeps Depth,
            // Width, Shape and ParametricShapeKind.
            this.AddKeeperObjectType(IsmObjectType.ConcreteRectangularSectionProperties);
            this.AddKeeperProperty(IsmObjectType.ConcreteRectangularSectionProperties, "Name");
            this.AddKeeperObjectType(IsmObjectType.ConcreteMaterial);
            this.AddKeeperProperty(IsmObjectType.ConcreteMaterial, "Name");
            this.AddKeeperObjectType(IsmObjectType.WideFlangeShapeProperties);
            this.AddKeeperProperty(IsmObjectType.WideFlangeShapeProperties, "Name");
            this.AddKeeperObjectType(IsmObjectType.TaperedWideFlangeShapeProperties);
            this.AddKeeperProperty(IsmObjectType.TaperedWideFlangeShapeProperties, "Name");
            this.AddKeeperObjectType(IsmObjectType.StructuralShapeProperties);
            this.AddKeeperProperty(IsmObjectType.StructuralShapeProperties, "Name");
            this.AddKeeperProperty(IsmObjectType.StructuralShapeProperties, "Depth");
            this.AddKeeperProperty(IsmObjectType.StructuralShapeProperties, "ParametricShapeKind");
            this.AddKeeperProperty(IsmObjectType.StructuralShapeProperties, "Shape");
            this.AddKeeperProperty(IsmObjectType.StructuralShapeProperties, "Width");
            this.AddKeeperObjectType(IsmObjectType.SteelMaterial);
            this.AddKeeperProperty(IsmObjectType.SteelMaterial, "Name");
            this.AddKeeperObjectType(IsmObjectType.ConcreteStrengthProperties);
            this.AddKeeperProperty(IsmObjectType.ConcreteStrengthProperties, "Name");
            // The member region keeps Name and Segments, and span divisions keep their
            // StartSection and EndSection.
            this.AddKeeperObjectType(IsmObjectType.UndefinedMemberlineMemberRegion);
            this.AddKeeperProperty(IsmObjectType.UndefinedMemberlineMemberRegion, "Name");
            this.AddKeeperProperty(IsmObjectType.UndefinedMemberlineMemberRegion, "Segments");
            this.AddKeeperObjectType(IsmObjectType.MemberSpanDivision);
            this.AddKeeperProperty(IsmObjectType.MemberSpanDivision, "StartSection");
            this.AddKeeperProperty(IsmObjectType.MemberSpanDivision, "EndSection");
            // The rectangular grid keeps Coordinate, which the polar grid below does not; both
            // keep Origin, RAxis, SAxis and GridLines.
            this.AddKeeperObjectType(IsmObjectType.Grid);
            this.AddKeeperProperty(IsmObjectType.Grid, "Origin");
            this.AddKeeperProperty(IsmObjectType.Grid, "RAxis");
            this.AddKeeperProperty(IsmObjectType.Grid, "SAxis");
            this.AddKeeperProperty(IsmObjectType.Grid, "Coordinate");
            this.AddKeeperProperty(IsmObjectType.Grid, "GridLines");
            // The three grid line types keep the same Name, Grid, GridLineKind, MinimumExtent and
            // MaximumExtent. They differ only in their position property: Coordinate here, Angle
            // for radial lines and Radius for circular lines.
            this.AddKeeperObjectType(IsmObjectType.IrregularGridLine);
            this.AddKeeperProperty(IsmObjectType.IrregularGridLine, "Coordinate");
            this.AddKeeperProperty(IsmObjectType.IrregularGridLine, "Name");
            this.AddKeeperProperty(IsmObjectType.IrregularGridLine, "Grid");
            this.AddKeeperProperty(IsmObjectType.IrregularGridLine, "GridLineKind");
            this.AddKeeperProperty(IsmObjectType.IrregularGridLine, "MinimumExtent");
            this.AddKeeperProperty(IsmObjectType.IrregularGridLine, "MaximumExtent");
            this.AddKeeperObjectType(IsmObjectType.PolarGrid);
            this.AddKeeperProperty(IsmObjectType.PolarGrid, "Origin");
            this.AddKeeperProperty(IsmObjectType.PolarGrid, "RAxis");
            this.AddKeeperProperty(IsmObjectType.PolarGrid, "SAxis");
            this.AddKeeperProperty(IsmObjectType.PolarGrid, "GridLines");
            this.AddKeeperObjectType(IsmObjectType.RadialGridLine);
            this.AddKeeperProperty(IsmObjectType.RadialGridLine, "Angle");
            this.AddKeeperProperty(IsmObjectType.RadialGridLine, "Name");
            this.AddKeeperProperty(IsmObjectType.RadialGridLine, "Grid");
            this.AddKeeperProperty(IsmObjectType.RadialGridLine, "GridLineKind");
            this.AddKeeperProperty(IsmObjectType.RadialGridLine, "MinimumExtent");
            this.AddKeeperProperty(IsmObjectType.RadialGridLine, "MaximumExtent");
            this.AddKeeperObjectType(IsmObjectType.CircularGridLine);
            this.AddKeeperProperty(IsmObjectType.CircularGridLine, "Radius");
            this.AddKeeperProperty(IsmObjectType.CircularGridLine, "Name");
            this.AddKeeperProperty(IsmObjectType.CircularGridLine, "Grid");
            this.AddKeeperProperty(IsmObjectType.CircularGridLine, "GridLineKind");
            this.AddKeeperProperty(IsmObjectType.CircularGridLine, "MinimumExtent");
            this.AddKeeperProperty(IsmObjectType.CircularGridLine, "MaximumExtent");
        }
        /// <summary>
        /// Ignores the initializer string, so the keeper set comes from the constructors.
        /// </summary>
        public override void Initialize(string initializer)
        {
        }
        /// <summary>
        /// Returns true only when the inherited check keeps the object and it is not a surface
        /// member with a steel deck material.
        /// </summary>
        public override bool KeepObject(IIsmObject ismObject)
        {
            if (!base.KeepObject(ismObject))
            {
                return false;
            }
            // Any object that is not a surface member passes once the inherited check keeps it.
            if (ismObject is IIsmSurfaceMember)
            {
                IIsmSurfaceMember ismSurfaceMember = ismObject as IIsmSurfaceMember;
                // A surface member with a null material is kept. A steel deck material rejects the
                // member even when its type was registered as a keeper and passed the inherited
                // check.
                if (ismSurfaceMember.Material != null && ismSurfaceMember.Material is IIsmSteelDeck)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// The inherited pass runs first, so the three cleanup calls act on the model as already
        /// filtered rather than on the full input.
        /// </summary>
        public override void FilterModel(IIsmModel ismModel)
        {
            base.FilterModel(ismModel);
            ismModel.RemoveUnusedConcretes();
            ismModel.RemoveUnusedMaterials();
            ismModel.RemoveUnusedSections();
        }
    }
}
