/*
 * Groups what describes one beam (identity, placement, profile dimensions, type and linked model
 * objects) in a struct of public fields with no logic of its own. Assigning it copies the strings
 * and numbers, but the two List fields still refer to the same lists afterwards.
 */
using System.Collections.Generic;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using PlateBeamConverter;

namespace PlateBeamConverter
{
    public struct OriginalBeamProperties
    {
        public string BeamIdentifierGuid;
        public CoordinateSystem BeamCoordinateSystem;
        public string BeamFinish;
        public string BeamPrefix;
        public string BeamClass;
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
        public Point BeamStartPoint;
        public Offset BeamStartPointOffset;
        public Point BeamEndPoint;
        public Offset BeamEndPointOffset;
        public Position BeamPosition;
        public Beam.BeamTypeEnum BeamTypeEnum;
        public double ColumnBottomLevel;
        public double ColumnTopLevel;
        /// <summary>
        /// Null in a default instance, because a struct field starts unset, so create the list
        /// before adding to it.
        /// </summary>
        public List<ModelObject> AssociativeObjects;
        public List<ModelObject> Components;
    }
}
