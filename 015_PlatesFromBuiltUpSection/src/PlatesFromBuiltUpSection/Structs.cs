/*
 * Declares plain value containers with no behavior: two structs that carry a beam's or a
 * polybeam's attributes together, a struct of profile dimensions, and two small enums. Because
 * they are structs, a default or partly set instance has zero in every number and null in every
 * reference field, so code that reads them must check objects and lists for null before use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using T3D = Tekla.Structures.Geometry3d;

namespace PlatesFromBuiltUpSection
{
    /// <summary>
    /// Copying this struct copies its fields, but the lists, profile, material and other
    /// class-typed members still point to the same objects, so a change made through one copy shows
    /// in the other.
    /// </summary>
    public struct OriginalBeamProperties
    {
        // beam data
        public String BeamIdentifierGUID;
        public CoordinateSystem BeamCoordinateSystem;
        public String BeamFinish;
        public String BeamPrefix;
        public String BeamClass;
        public Material BeamMaterial;
        public Profile BeamProfile;
        public double BeamWebThickness;
        public double BeamFlangeThickness;
        public double BeamPlateFlangeThickness;
        public double BeamFlangeThickness1;
        public double BeamFlangeThickness2;
        public double BeamFlangeWidth1;
        public double BeamFlangeWidth2;
        public double BeamHeight;
        public double BeamHeight1;
        public double BeamHeight2;
        public double BeamHeight3;
        public double BeamHeight4;
        public double BeamWidth;
        public double BeamCantilever;
        public T3D.Point BeamStartPoint;
        public Offset BeamStartPointOffset;
        public T3D.Point BeamEndPoint;
        public Offset BeamEndPointOffset;
        public Position BeamPosition;
        public Beam.BeamTypeEnum BeamTypeEnum;
        public double ColumnBottomLevel;
        public double ColumnTopLevel;
        // original attributes
        public List<ModelObject> AssociativeObjects;
        public List<ModelObject> Components;
    }

    public struct OriginalPolyBeamProperties
    {
        // original polybeam properties
        public string PolyBeamIdentifierGUID;
        public CoordinateSystem PolyBeamCoordinateSystem;
        /// <summary>
        /// An ArrayList holds untyped objects, so each element must be cast when read, and the
        /// compiler does not check what is stored here, in the center line or in the polygon
        /// points.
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
        public double PolybeamCantilever;
        public ArrayList PolyBeamPolygonPoints;
        public Position PolyBeamPosition;
        public PolyBeam.PolyBeamTypeEnum PolyBeamTypeEnum;
        public double ColumnBottomLevel;
        public double ColumnTopLevel;
        // original attributes
        public List<ModelObject> AssociativeObjects;
    }

    /// <summary>
    /// The first member has the value 0, so a default instance of this enum is WidthThickness.
    /// </summary>
    public enum PlateDimensionOrderEnum
    {
        WidthThickness,
        ThicknessWidth
    };

    public struct ProfileInformation
    {
        public double Width;
        public double Height;
        public double FlangeThickness;
        public double WebThickness;
        public double WidthDifference;
        public double FlangeThicknessDifference;
    }

    /// <summary>
    /// Yes has the value 0 and is therefore the default, so an unset field of this type reads as
    /// Yes, not No.
    /// </summary>
    public enum YesNoEnum
    {
        Yes,
        No
    }
}
