/*
 * Mutable container of design data for one weld segment. It holds the segment geometry, its
 * alignment, condition and visibility, a Tekla weld object, the weld faces on the main and
 * secondary parts, and a path size. The constructors either fill in defaults, copy another
 * instance, or take every value explicitly.
 */
using System.Collections.Generic;

using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace WeldPathDrawing
{
    public class WeldDesignProperties
    {
        /// <summary>
        /// MainPartWeldFaces and SecondaryPartWeldFaces stay null and PathSize stays zero until
        /// they are set.
        /// </summary>
        public WeldDesignProperties()
        {
            Alignment = Alignment.Otherwise;
            LineSegment = new LineSegment();
            SegmentCondition = SegmentCondition.Other;
            Visibility = Visibility.Visible;
            WeldPhysicalProperties = new Weld();
        }

        /// <summary>
        /// Shallow copy: the segment, weld object and face lists are shared with the source, so
        /// changing them through one instance affects the other. A null source throws.
        /// </summary>
        public WeldDesignProperties(WeldDesignProperties weldDesignPropertiesIn)
        {
            Alignment = weldDesignPropertiesIn.Alignment;
            LineSegment = weldDesignPropertiesIn.LineSegment;
            SegmentCondition = weldDesignPropertiesIn.SegmentCondition;
            Visibility = weldDesignPropertiesIn.Visibility;
            WeldPhysicalProperties = weldDesignPropertiesIn.WeldPhysicalProperties;
            MainPartWeldFaces = weldDesignPropertiesIn.MainPartWeldFaces;
            SecondaryPartWeldFaces = weldDesignPropertiesIn.SecondaryPartWeldFaces;
            PathSize = weldDesignPropertiesIn.PathSize;
        }

        /// <summary>
        /// Stores each argument as given, without copying or validation.
        /// </summary>
        public WeldDesignProperties(Alignment alignmentIn, 
                                    LineSegment lineSegmentIn, 
                                    SegmentCondition segmentConditionIn,
                                    Visibility visibilityIn, 
                                    BaseWeld baseWeldIn, 
                                    List<GeometricPlane> mainWeldFacesIn, 
                                    List<GeometricPlane> secondaryWeldFacesIn, 
                                    double pathSizeIn)
        {
            Alignment = alignmentIn;
            LineSegment = lineSegmentIn;
            SegmentCondition = segmentConditionIn;
            Visibility = visibilityIn;
            // Any BaseWeld subtype is accepted here, while the default constructor creates a plain
            // Weld.
            WeldPhysicalProperties = baseWeldIn;
            MainPartWeldFaces = mainWeldFacesIn;
            SecondaryPartWeldFaces = secondaryWeldFacesIn;
            PathSize = pathSizeIn;
        }

        public Visibility Visibility { get; set; }

        public Alignment Alignment { get; set; }

        public SegmentCondition SegmentCondition { get; set; }

        public LineSegment LineSegment { get; set; }

        public BaseWeld WeldPhysicalProperties { get; set; }

        public List<GeometricPlane> MainPartWeldFaces { get; set; }

        public List<GeometricPlane> SecondaryPartWeldFaces { get; set; }

        public double PathSize { get; set; }
    }
}
