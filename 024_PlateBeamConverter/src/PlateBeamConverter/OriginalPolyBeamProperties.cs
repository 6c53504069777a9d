/*
 * Mirrors the beam record for a poly-beam, adding fields for segment coordinate systems, a center
 * line, polygon points and assembly values. It can turn itself into the record type of the
 * PlatesFromBuiltUpSection namespace without a cast. The implicit operator builds that record
 * field by field, so the result shares every ArrayList and List with the source instead of cloning
 * them. Components, PolYBeamAssembly, PolyBeamAssemblyNo and PolyBeamPrefixNo are not carried into
 * it.
 */
using System.Collections.Generic;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using System.Collections;

namespace PlateBeamConverter
{
    public struct OriginalPolyBeamProperties
    {
        public string PolyBeamIdentifierGuid;
        public CoordinateSystem PolyBeamCoordinateSystem;
        /// <summary>
        /// ArrayList is untyped, so the compiler does not check what this list, PolyBeamCenterLine
        /// or PolyBeamPolygonPoints hold; reading code must cast each element.
        /// </summary>
        public ArrayList PolyBeamSegmentCoordinateSystems;
        public ArrayList PolyBeamCenterLine;
        public string PolyBeamPrefix;
        public string PolyBeamFinish;
        public string PolyBeamClass;
        public Material PolyBeamMaterial;
        public Profile PolyBeamProfile;
        public double PolyBeamWebThickness;
        public double PolyBeamFlangeThickness;
        public double PolyBeamPlateFlangeThickness;
        public double PolyBeamFlangeThickness1;
        public double PolyBeamFlangeThickness2;
        public double PolyBeamFlangeWidth1;
        public double PolyBeamFlangeWidth2;
        public double PolyBeamHeight;
        public double PolyBeamHeight1;
        public double PolyBeamHeight2;
        public double PolyBeamHeight3;
        public double PolyBeamHeight4;
        public double PolyBeamWidth;
        public ArrayList PolyBeamPolygonPoints;
        public Position PolyBeamPosition;
        public PolyBeam.PolyBeamTypeEnum PolyBeamTypeEnum;
        public double ColumnBottomLevel;
        public double ColumnTopLevel;
        public List<ModelObject> AssociativeObjects;
        public List<ModelObject> Components;
        /// <summary>
        /// These three values have no counterpart in the implicit conversion below, so they are
        /// lost when this struct is passed where the PlatesFromBuiltUpSection record is expected.
        /// </summary>
        public string PolYBeamAssembly;
        public int PolyBeamAssemblyNo;
        public int PolyBeamPrefixNo;
        public double PolybeamCantilever;

        /// <summary>
        /// The same values in the record of part 015, whose box-girder builder
        /// (PlateBeamConvertorCreatePlateForBoxGirderProfile) this program calls.
        /// </summary>
        public static implicit operator PlatesFromBuiltUpSection.OriginalPolyBeamProperties(OriginalPolyBeamProperties beam)
        {
            // Because the operator is implicit, any assignment or argument of the target type
            // accepts this struct and runs this copy. The identifier moves from
            // PolyBeamIdentifierGuid to PolyBeamIdentifierGUID. A default instance yields a record
            // with null reference fields and zero numbers.
            return new PlatesFromBuiltUpSection.OriginalPolyBeamProperties
            {
                PolyBeamIdentifierGUID = beam.PolyBeamIdentifierGuid,
                PolyBeamCoordinateSystem = beam.PolyBeamCoordinateSystem,
                PolyBeamSegmentCoordinateSystems = beam.PolyBeamSegmentCoordinateSystems,
                PolyBeamCenterLine = beam.PolyBeamCenterLine,
                PolyBeamPrefix = beam.PolyBeamPrefix,
                PolyBeamFinish = beam.PolyBeamFinish,
                PolyBeamClass = beam.PolyBeamClass,
                PolyBeamMaterial = beam.PolyBeamMaterial,
                PolyBeamProfile = beam.PolyBeamProfile,
                PolyBeamWebThickness = beam.PolyBeamWebThickness,
                PolyBeamFlangeThickness = beam.PolyBeamFlangeThickness,
                PolyBeamPlateFlangeThickness = beam.PolyBeamPlateFlangeThickness,
                PolyBeamFlangeThickness1 = beam.PolyBeamFlangeThickness1,
                PolyBeamFlangeThickness2 = beam.PolyBeamFlangeThickness2,
                PolyBeamFlangeWidth1 = beam.PolyBeamFlangeWidth1,
                PolyBeamFlangeWidth2 = beam.PolyBeamFlangeWidth2,
                PolyBeamHeight = beam.PolyBeamHeight,
                PolyBeamHeight1 = beam.PolyBeamHeight1,
                PolyBeamHeight2 = beam.PolyBeamHeight2,
                PolyBeamHeight3 = beam.PolyBeamHeight3,
                PolyBeamHeight4 = beam.PolyBeamHeight4,
                PolyBeamWidth = beam.PolyBeamWidth,
                PolybeamCantilever = beam.PolybeamCantilever,
                PolyBeamPolygonPoints = beam.PolyBeamPolygonPoints,
                PolyBeamPosition = beam.PolyBeamPosition,
                PolyBeamTypeEnum = beam.PolyBeamTypeEnum,
                ColumnBottomLevel = beam.ColumnBottomLevel,
                ColumnTopLevel = beam.ColumnTopLevel,
                AssociativeObjects = beam.AssociativeObjects,
            };
        }
    }
}
