/*
 * Converts placement data between Tekla Structures positions and ISM placement values in both
 * directions, using static functions that share only a logger. Tekla depth maps to an ISM
 * placement surface and back, and depth and plane together map to an ISM section placement point
 * and back. Depth offsets convert through a factor of 1000, with a sign flip tied to the BEHIND
 * depth or the TOP surface. IsmToTsPositionInLocal draws on GetOffsetForCentroidFromMiddlePosition
 * to fill DepthOffset or PlaneOffset for the *_OFFSET placements, and IsmToTsCorrectionAngle
 * derives a rotation in degrees from a Tekla object's coordinate system and an ISM orientation
 * vector. Enum values that match no case fall back to the enum's zero value or to MIDDLE rather
 * than raising an error.
 */
using System;
using Bentley.Structural.Ism.Api_5_0;
using log4net;
using Tekla.Structures.Model;
using Position = Tekla.Structures.Model.Position;
using Tekla.Structures.Geometry3d;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    /// <summary>
    /// Holds no instance state; every member is static.
    /// </summary>
    public class PositionMapper
    {
        /// <summary>
        /// Shared by all methods to trace each mapping at debug level.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PositionMapper));

        /// <summary>
        /// Maps Tekla depth to an ISM surface: FRONT gives BOTTOM, MIDDLE gives CENTER and BEHIND
        /// gives TOP. The IsmToTsPlacementSurface overload without a contour reverses this, while
        /// the overload with a contour maps the other way round.
        /// </summary>
        public static IsmPlacementSurface TsToIsmPlacementSurface(Position tsObj)
        {
            // Stays at the enum's zero value when tsObj is null or its depth matches none of the
            // three cases.
            IsmPlacementSurface ismObj = default(IsmPlacementSurface);
            
            if (tsObj != null)
            {
                switch (tsObj.Depth)
                {
                    case Position.DepthEnum.FRONT:
                        Logger.Debug("placement surface mapped to ISM Bottom");
                        ismObj = IsmPlacementSurface.BOTTOM;
                        break;
                    case Position.DepthEnum.MIDDLE:
                        Logger.Debug("placement surface mapped to ISM Center");
                        ismObj = IsmPlacementSurface.CENTER;
                        break;
                    case Position.DepthEnum.BEHIND:
                        Logger.Debug("placement surface mapped to ISM Top");
                        ismObj = IsmPlacementSurface.TOP;
                        break;
                    default: break;
                }
            }

            return ismObj;
        }
        
        /**
         * Cross sections - placement point is defined with respect to their local axis system.
         */
        public static IsmSectionPlacementPoint TsToIsmPlacementPointInLocal(Position tsPosition)
        {
           
            // Tekla depth picks the ISM column (BEHIND gives the left column, FRONT the right
            // column, anything else the middle one), and Tekla plane picks the ISM row (LEFT gives
            // top, RIGHT gives bottom). For example, depth FRONT with plane LEFT yields TOP_RIGHT.
            // IsmToTsPositionInLocal reverses each of these nine pairs, and no *_OFFSET value is
            // ever produced here. Null input or an unmatched plane leaves the enum's zero value.
            IsmSectionPlacementPoint ismPlacementPoint = default(IsmSectionPlacementPoint);

            if (tsPosition != null)
            {
                
                if (tsPosition.Depth == Position.DepthEnum.BEHIND)
                {
                    switch (tsPosition.Plane)
                    {
                        case Position.PlaneEnum.LEFT:
                            Logger.Debug("placement section mapped to ISM Left Bottom");
                            ismPlacementPoint = IsmSectionPlacementPoint.TOP_LEFT;
                            break;
                        case Position.PlaneEnum.MIDDLE:
                            Logger.Debug("placement section mapped to ISM Middle Bottom");
                            ismPlacementPoint = IsmSectionPlacementPoint.LEFT_MIDDLE;
                            break;
                        case Position.PlaneEnum.RIGHT:
                            Logger.Debug("placement section mapped to ISM Right Bottom");
                            ismPlacementPoint = IsmSectionPlacementPoint.BOTTOM_LEFT;
                            break;
                        default: break;
                    }
                } 
                else if (tsPosition.Depth == Position.DepthEnum.FRONT)
                {
                    switch (tsPosition.Plane)
                    {
                        case Position.PlaneEnum.LEFT:
                            Logger.Debug("placement section mapped to ISM Left Top");
                            ismPlacementPoint = IsmSectionPlacementPoint.TOP_RIGHT;
                            break;
                        case Position.PlaneEnum.MIDDLE:
                            Logger.Debug("placement section mapped to ISM Middle Top");
                            ismPlacementPoint = IsmSectionPlacementPoint.RIGHT_MIDDLE;
                            break;
                        case Position.PlaneEnum.RIGHT:
                            Logger.Debug("placement section mapped to ISM Right Top");
                            ismPlacementPoint = IsmSectionPlacementPoint.BOTTOM_RIGHT;
                            break;
                        default: break;
                    }
                }
                else
                {
                    // MIDDLE
                    switch (tsPosition.Plane)
                    {
                        // This branch takes any depth other than BEHIND or FRONT, not only MIDDLE.
                        case Position.PlaneEnum.LEFT:
                            Logger.Debug("placement section mapped to ISM Left Middle");
                            ismPlacementPoint = IsmSectionPlacementPoint.TOP_MIDDLE;
                            break;
                        case Position.PlaneEnum.MIDDLE:
                            ismPlacementPoint = IsmSectionPlacementPoint.CENTROID;
                            Logger.Debug("placement section mapped to ISM Centroid Centroid");
                            break;
                        case Position.PlaneEnum.RIGHT:
                            Logger.Debug("placement section mapped to ISM Right Middle");
                            ismPlacementPoint = IsmSectionPlacementPoint.BOTTOM_MIDDLE;
                            break;
                        default: break;
                    }
                }
               
            }
            
            return ismPlacementPoint;
        }
        
        /// <summary>
        /// Reverses TsToIsmPlacementSurface: BOTTOM gives FRONT, CENTER gives MIDDLE and TOP gives
        /// BEHIND.
        /// </summary>
        public static Position.DepthEnum IsmToTsPlacementSurface(IsmPlacementSurface? ismObj)
        {
            Position.DepthEnum? tsObj = null;
            
            if (ismObj != null)
            {
                switch (ismObj.Value)
                {
                    case IsmPlacementSurface.BOTTOM:
                        Logger.Debug("depth position mapped to TS Front");
                        tsObj =  Position.DepthEnum.FRONT;
                        break;
                    case IsmPlacementSurface.CENTER:
                        Logger.Debug("depth position mapped to TS Middle");
                        tsObj =  Position.DepthEnum.MIDDLE;
                        break;
                    case IsmPlacementSurface.TOP:
                        Logger.Debug("depth position mapped to TS Behind");
                        tsObj =  Position.DepthEnum.BEHIND;
                        break;
                    default: break;
                }
            }
            
            // The nullable local lets a null or unmatched surface fall back to MIDDLE instead of
            // the enum's zero value.
            return tsObj ?? Position.DepthEnum.MIDDLE;

        }
        
        /// <summary>
        /// Follows the overload above but with BOTTOM and TOP swapped: BOTTOM gives BEHIND, TOP
        /// gives FRONT and CENTER still gives MIDDLE. Null or unmatched input still returns MIDDLE.
        /// </summary>
        public static Position.DepthEnum IsmToTsPlacementSurface(IsmPlacementSurface? ismObj, Contour contour)
        {
            Position.DepthEnum? tsObj = null;
            
            if (ismObj != null)
            {
                switch (ismObj.Value)
                {
                    case IsmPlacementSurface.BOTTOM:
                        Logger.Debug("depth position mapped to TS Behind");
                        tsObj =  Position.DepthEnum.BEHIND;
                        break;
                    case IsmPlacementSurface.CENTER:
                        Logger.Debug("depth position mapped to TS Middle");
                        tsObj =  Position.DepthEnum.MIDDLE;
                        break;
                    case IsmPlacementSurface.TOP:
                        Logger.Debug("depth position mapped to TS Front");
                        tsObj =  Position.DepthEnum.FRONT;
                        break;
                    default: break;
                }
            }
            
            return tsObj ?? Position.DepthEnum.MIDDLE;

        }

        /**
         * Cross sections - placement point is defined with respect to their local axis system.
         * This means that the position is defined according to the local route.
         * This means that if TS route and ISM route are identical, placements are correctly mapped:
         * TOP --> TOP
         * BOTTOM --> Bottom
         * LEFT --> Left
         * RIGHT --> Right
         * and viceversa
         */
        public static Position IsmToTsPosition(ModelObject tsObj, IsmSectionPlacementPoint? ismPlacement, Bentley.Structural.Ism.Api_5_0.IIsmPoint3D ismOrientation)
        {
            // Starts at MIDDLE depth, MIDDLE plane and rotation TOP, which is also the result for
            // a null placement or any value the switch does not list. Unlike
            // IsmToTsPositionInLocal, ISM sides map straight across: the BOTTOM row gives depth
            // BEHIND, the TOP row gives FRONT, and LEFT and RIGHT keep their names as the plane.
            // For example, TOP_RIGHT yields depth FRONT with plane RIGHT.
            Position tsPosition = new Position();
            tsPosition.Depth = Position.DepthEnum.MIDDLE;
            tsPosition.Plane = Position.PlaneEnum.MIDDLE;
            tsPosition.Rotation = Position.RotationEnum.TOP;

            if (ismPlacement != null)
            {
                switch (ismPlacement.Value)
                {
                    
                    case IsmSectionPlacementPoint.BOTTOM_LEFT: 
                        Logger.Debug("position mapped to TS Left Behind"); 
                        tsPosition.Depth = Position.DepthEnum.BEHIND;
                        tsPosition.Plane = Position.PlaneEnum.LEFT;
                        break;
                    
                    // Each *_OFFSET value here maps exactly like its plain value, and this method
                    // never sets DepthOffset or PlaneOffset for any placement.
                    case IsmSectionPlacementPoint.BOTTOM_MIDDLE: case IsmSectionPlacementPoint.BOTTOM_MIDDLE_OFFSET: 
                        Logger.Debug("position mapped to TS Middle Behind"); 
                        tsPosition.Depth = Position.DepthEnum.BEHIND;
                        tsPosition.Plane = Position.PlaneEnum.MIDDLE;
                        break;
                    
                    case IsmSectionPlacementPoint.BOTTOM_RIGHT: 
                        Logger.Debug("position mapped to TS Right Behind"); 
                        tsPosition.Depth = Position.DepthEnum.BEHIND;
                        tsPosition.Plane = Position.PlaneEnum.RIGHT;
                        break;    
                    
                    case IsmSectionPlacementPoint.LEFT_MIDDLE: case IsmSectionPlacementPoint.LEFT_MIDDLE_OFFSET:
                        Logger.Debug("position mapped to TS Left Middle"); 
                        tsPosition.Depth = Position.DepthEnum.MIDDLE;
                        tsPosition.Plane = Position.PlaneEnum.LEFT;
                        break;
                    
                    case IsmSectionPlacementPoint.CENTROID: case IsmSectionPlacementPoint.CENTROID_OFFSET:
                        Logger.Debug("position mapped to TS Middle Middle"); 
                        tsPosition.Depth = Position.DepthEnum.MIDDLE;
                        tsPosition.Plane = Position.PlaneEnum.MIDDLE;
                        break;
                    
                    case IsmSectionPlacementPoint.RIGHT_MIDDLE: 
                        Logger.Debug("position mapped to TS Right Middle"); 
                        tsPosition.Depth = Position.DepthEnum.MIDDLE;
                        tsPosition.Plane = Position.PlaneEnum.RIGHT;
                        break;
                    
                    
                    case IsmSectionPlacementPoint.TOP_LEFT: 
                        Logger.Debug("position mapped to TS Left Front"); 
                        tsPosition.Depth = Position.DepthEnum.FRONT;
                        tsPosition.Plane = Position.PlaneEnum.LEFT;
                        break;
                    
                    case IsmSectionPlacementPoint.TOP_MIDDLE: case IsmSectionPlacementPoint.TOP_MIDDLE_OFFSET:
                        Logger.Debug("position mapped to TS Middle Front"); 
                        tsPosition.Depth = Position.DepthEnum.FRONT;
                        tsPosition.Plane = Position.PlaneEnum.MIDDLE;
                        break;
                    
                    case IsmSectionPlacementPoint.TOP_RIGHT: 
                        Logger.Debug("position mapped to TS Right Front"); 
                        tsPosition.Depth = Position.DepthEnum.FRONT;
                        tsPosition.Plane = Position.PlaneEnum.RIGHT;
                        break;
                    default: break;
                }

            }

            return tsPosition;
        }
        
        /// <summary>
        /// Builds a Tekla position in the member's local route from the placement point of ismObj,
        /// which must be non-null because its members are read directly. The ISM section is turned
        /// relative to Tekla here: the ISM left and right columns become depth BEHIND and FRONT,
        /// and the ISM top and bottom rows become plane LEFT and RIGHT. This is the reverse of
        /// TsToIsmPlacementPointInLocal. Rotation starts at FRONT rather than the TOP used by
        /// IsmToTsPosition.
        /// </summary>
        public static Position IsmToTsPositionInLocal(ModelObject tsObj, IIsmCurveMember ismObj)
        {
            Position tsPosition = new Position();
            tsPosition.Depth = Position.DepthEnum.MIDDLE;
            tsPosition.Plane = Position.PlaneEnum.MIDDLE;
            tsPosition.Rotation = Position.RotationEnum.FRONT;

            // These flags choose which offset component is written after the switch; both stay
            // false for every placement that is not an *_OFFSET value.
            bool usePlaneOffset = false;
            bool useDepthOffset = false;
            
            // Worked out before the switch for every placement but used only when a flag is set.
            // It is null when the section is not a constant section or no placement is given.
            IIsmPoint2D offsetForCentroidFromMiddlePosition = GetOffsetForCentroidFromMiddlePosition(ismObj);

            // determine placement
            /// It defines the position of the section (not the member) with respect to the direction and the midpoints.
            IsmSectionPlacementPoint? ismPlacement = ismObj.PlacementPoint;
            
            if (ismPlacement != null)
            {
                switch (ismPlacement.Value)
                {
                    
                    // ISM bottom becomes Tekla plane RIGHT and ISM left becomes depth BEHIND, so
                    // BOTTOM_LEFT lands at BEHIND with plane RIGHT.
                    case IsmSectionPlacementPoint.BOTTOM_LEFT: 
                        Logger.Debug("position mapped to TS Left Behind"); 
                        tsPosition.Depth = Position.DepthEnum.BEHIND;
                        tsPosition.Plane = Position.PlaneEnum.RIGHT;
                        break;
                    
                    // The position snaps to the nearest Tekla plane edge. DepthOffset then carries
                    // the X distance from the ISM point to the centroid.
                    case IsmSectionPlacementPoint.BOTTOM_MIDDLE_OFFSET: 
                        Logger.Debug("position mapped to TS Middle Behind + offset"); 
                        tsPosition.Depth = Position.DepthEnum.MIDDLE;
                        tsPosition.Plane = Position.PlaneEnum.RIGHT;
                        useDepthOffset = true;
                        break;
                    
                    // Shares the snapped position of BOTTOM_MIDDLE_OFFSET but sets no flag, so no
                    // offset is written even when one was computed.
                    case IsmSectionPlacementPoint.BOTTOM_MIDDLE: 
                        Logger.Debug("position mapped to TS Middle Behind"); 
                        tsPosition.Depth = Position.DepthEnum.MIDDLE;
                        tsPosition.Plane = Position.PlaneEnum.RIGHT;
                        break;
                    
                    // BOTTOM_RIGHT gives FRONT with plane RIGHT; compared with BOTTOM_LEFT, this
                    // shows that ISM left versus right decides depth, not plane.
                    case IsmSectionPlacementPoint.BOTTOM_RIGHT: 
                        Logger.Debug("position mapped to TS Right Behind"); 
                        tsPosition.Depth = Position.DepthEnum.FRONT;
                        tsPosition.Plane = Position.PlaneEnum.RIGHT;
                        break;    
                    
                    // This snaps to the BEHIND depth edge. PlaneOffset then carries the Y distance
                    // from the ISM point to the centroid.
                    case IsmSectionPlacementPoint.LEFT_MIDDLE_OFFSET:
                        Logger.Debug("position mapped to TS Left Middle + offset"); 
                        tsPosition.Depth = Position.DepthEnum.BEHIND;
                        tsPosition.Plane = Position.PlaneEnum.MIDDLE;
                        usePlaneOffset = true;
                        break;
                    
                    // Same position as LEFT_MIDDLE_OFFSET without the plane flag, so PlaneOffset
                    // stays untouched.
                    case IsmSectionPlacementPoint.LEFT_MIDDLE:
                        Logger.Debug("position mapped to TS Left Middle"); 
                        tsPosition.Depth = Position.DepthEnum.BEHIND;
                        tsPosition.Plane = Position.PlaneEnum.MIDDLE;
                        break;
                    
                    // Only this case sets both flags, so both the X and Y parts of the centroid
                    // offset are written.
                    case IsmSectionPlacementPoint.CENTROID_OFFSET:
                        Logger.Debug("position mapped to TS Middle Middle + offset"); 
                        tsPosition.Depth = Position.DepthEnum.MIDDLE;
                        tsPosition.Plane = Position.PlaneEnum.MIDDLE;
                        usePlaneOffset = true;
                        useDepthOffset = true;
                        break;
                    
                    case IsmSectionPlacementPoint.CENTROID:
                        Logger.Debug("position mapped to TS Middle Middle"); 
                        tsPosition.Depth = Position.DepthEnum.MIDDLE;
                        tsPosition.Plane = Position.PlaneEnum.MIDDLE;
                        break;
                    
                    // ISM right-middle becomes depth FRONT with plane MIDDLE, mirroring
                    // LEFT_MIDDLE at BEHIND.
                    case IsmSectionPlacementPoint.RIGHT_MIDDLE: 
                        Logger.Debug("position mapped to TS Right Middle"); 
                        tsPosition.Depth = Position.DepthEnum.FRONT;
                        tsPosition.Plane = Position.PlaneEnum.MIDDLE;
                        break;
                    
                    
                    case IsmSectionPlacementPoint.TOP_LEFT: 
                        Logger.Debug("position mapped to TS Left Front"); 
                        tsPosition.Depth = Position.DepthEnum.BEHIND;
                        tsPosition.Plane = Position.PlaneEnum.LEFT;
                        break;
                    
                    // Like BOTTOM_MIDDLE_OFFSET, this sets only the depth flag, but the plane
                    // snaps to LEFT instead of RIGHT.
                    case IsmSectionPlacementPoint.TOP_MIDDLE_OFFSET:
                        Logger.Debug("position mapped to TS Middle Front + offset"); 
                        tsPosition.Depth = Position.DepthEnum.MIDDLE;
                        tsPosition.Plane = Position.PlaneEnum.LEFT;
                        useDepthOffset = true;
                        break;
                    
                    case IsmSectionPlacementPoint.TOP_MIDDLE:
                        Logger.Debug("position mapped to TS Middle Front"); 
                        tsPosition.Depth = Position.DepthEnum.MIDDLE;
                        tsPosition.Plane = Position.PlaneEnum.LEFT;
                        break;
                    
                    // TOP_RIGHT gives FRONT with plane LEFT, since in this method ISM top maps to
                    // Tekla plane LEFT.
                    case IsmSectionPlacementPoint.TOP_RIGHT: 
                        Logger.Debug("position mapped to TS Right Front"); 
                        tsPosition.Depth = Position.DepthEnum.FRONT;
                        tsPosition.Plane = Position.PlaneEnum.LEFT;
                        break;
                    // An unlisted placement value keeps the starting MIDDLE depth and MIDDLE
                    // plane, with no offset written.
                    default: break;
                }

            }

            // Skipped when there is no constant section, so an *_OFFSET placement then still gets
            // its snapped depth and plane but no offset value.
            if (offsetForCentroidFromMiddlePosition != null)
            {
               // The offset is scaled by 1000. For example, (0.05, -0.12) becomes X 50 and Y -120.
               // X can only feed DepthOffset and Y can only feed PlaneOffset, and only the flagged
               // one is written.
               var p =  PointMapper.IsmToTs(offsetForCentroidFromMiddlePosition, 1000d);
                // For LEFT_MIDDLE_OFFSET with a centroid offset of (0.03, 0.2), only the plane
                // flag is set, so PlaneOffset becomes 200 and the X part, 30, is dropped.
                if (useDepthOffset)
                {
                    tsPosition.DepthOffset = p.X;
                }
                if (usePlaneOffset)
                {
                    tsPosition.PlaneOffset = p.Y;
                }
            }
            
            return tsPosition;
        }

        /// <summary>
        /// Returns a rotation in degrees: how far the ISM orientation vector turns away from the
        /// local XY plane of tsObj's coordinate system, measured about the local X axis. tsObj must
        /// be non-null because its coordinate system is read at once.
        /// </summary>
        public static double IsmToTsCorrectionAngle(ModelObject tsObj, IIsmPoint3D ismOrientation)
        {
            CoordinateSystem coords = tsObj.GetCoordinateSystem();
            Tekla.Structures.Geometry3d.Vector vx = coords.AxisX;
            Tekla.Structures.Geometry3d.Vector vy = coords.AxisY;

            Tekla.Structures.Geometry3d.Vector rx = vx.Cross(vy);

            // Both planes pass through the world origin and share the local X axis. Only their
            // normals are used, so the base point does not change the angle.
            Point p1 = new Point(0, 0, 0);
            
            // Since we need to compute the angle between two reference planes,
            // the actual dimension of ism vector is not of relative importance
            Point rp = PointMapper.IsmToTs(ismOrientation, 1000d);
            
            // normalize the vector
            Tekla.Structures.Geometry3d.Vector ry = new Tekla.Structures.Geometry3d.Vector(rp);
            // Scales ry to length 1000, so the point built from it further down lies a fixed
            // distance from tsObj's origin.
            ry.Normalize(1000d);

            GeometricPlane p1Plane = new GeometricPlane(p1, vx, vy);
            // Plane one is the local XY plane and plane two holds local X and ry, so the angle
            // between their normals equals the turn of ry about local X.
            GeometricPlane p2Plane = new GeometricPlane(p1, vx, ry);

            Tekla.Structures.Geometry3d.Vector normal1 = p1Plane.GetNormal();
            Tekla.Structures.Geometry3d.Vector normal2 = p2Plane.GetNormal();

            // Converts the angle between the normals from radians to degrees, so π/6 becomes 30;
            // at this step the value lies between 0 and 180.
            double angle = (180/System.Math.PI) * normal2.GetAngleBetween(normal1); 
                
            // compute an additional angle correction -----------
            TransformationPlane trasformationPlane = new TransformationPlane(coords);
            // Places the tip of ry at tsObj's origin and transforms it into tsObj's local frame;
            // the sign of its local Z shows on which side of the local XY plane ry points.
            Point ry1 = trasformationPlane.TransformationMatrixToLocal.Transform(new Point(coords.Origin.X + ry.X, coords.Origin.Y + ry.Y, coords.Origin.Z + ry.Z));
            // A point below the local XY plane moves the result into the other half turn, so 30
            // becomes 330 and angles past 180 can be returned.
            if (ry1.Z < 0)
            {
                angle = 360 - angle;
            }
            // ---------- 
            return angle;

        }
        
        
        /// <summary>
        /// Converts a Tekla depth offset to ISM by dividing by 1000 and flipping the sign when
        /// depth is BEHIND. For example, DepthOffset 50 gives 0.05 at FRONT or MIDDLE and -0.05 at
        /// BEHIND. A null position returns 0.
        /// </summary>
        public static double TsToIsmDepthOffset(Position tsObj)
        {
            if (tsObj == null)
            {
                return 0;
            }
            
            // offset correction
            double operator_ = 1;
            Position.DepthEnum tsDepth = tsObj.Depth;
            if (tsDepth == Position.DepthEnum.BEHIND)
            {
                operator_ = -1;
            }
            
            return (operator_ * tsObj.DepthOffset) / 1000d;
        }

        
        /// <summary>
        /// Reverses TsToIsmDepthOffset: multiplies by 1000 and flips the sign on ISM TOP. Because
        /// TsToIsmPlacementSurface turns BEHIND into TOP, a BEHIND offset of 50 goes out as -0.05
        /// with TOP and comes back as 50. A null offset gives 0 whatever the surface, and a null
        /// surface causes no flip.
        /// </summary>
        public static double IsmToTsOffset(double? ismObj, IsmPlacementSurface? ismPlacementSurface)
        {
            if (ismObj != null)
            {
                double operator_ = 1;
                if (ismPlacementSurface == IsmPlacementSurface.TOP)
                {
                    operator_ = -1;
                }
                return (operator_ * ismObj.Value) * 1000d;
            }
            
            return 0;
        }
        

        /// <summary>
        /// Takes the section's 2D locations for the member's placement point and for its centroid
        /// and combines them with Minus into the offset that IsmToTsPositionInLocal writes. Returns
        /// null when the section is not an IIsmConstantSection or the member has no placement
        /// point. ismObj must be non-null, and for a CENTROID placement both locations are the same
        /// point.
        /// </summary>
        public static IIsmPoint2D GetOffsetForCentroidFromMiddlePosition(IIsmCurveMember ismObj)
        {
            IIsmPoint2D offset = null;

            IIsmConstantSection ismSec = ismObj.Section as IIsmConstantSection;
            IsmSectionPlacementPoint? ismPlacement = ismObj.PlacementPoint;
            if (ismSec != null && ismPlacement != null)
            {
                IIsmPoint2D ismPoint = ismSec.PlacementPointLocation(ismPlacement.Value);
                IIsmPoint2D ismPointCentroid = ismSec.PlacementPointLocation(IsmSectionPlacementPoint.CENTROID);
                offset = ismPointCentroid.Minus(ismPoint);
            }

            return offset;
        }
    }
}
