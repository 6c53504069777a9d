/*
 * Converts the perpendicular reinforcement (ties, spirals, custom and straight bars) of one Tekla
 * Structures member into perpendicular rebar objects on an ISM curve member. TsToIsmPerpendicular
 * walks the beans, maps each bar's material, and calls CreatePerpendicularRebarToIsm. That method
 * picks a shape-specific geometry reader to get the bar's t-axis, s-axis and size. It then creates
 * one ISM rebar for each mappable spacing group along the bean's equivalent layout path and stores
 * the new rebars back on the bean. Only after that does the caller post-process them for use,
 * user-defined attributes and phase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using log4net;
using System.Runtime;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Data.Handler.Impl;
using BravoLia.TsIsmCore.Util;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Settings;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public partial class RebarMapper
    {
        #region ToISM
        /// <summary>
        /// Handles each bean on its own inside a try block, so an exception in one bar is logged
        /// and reported and the loop moves on to the next bean. The ISM rebars post-processed here
        /// are the ones CreatePerpendicularRebarToIsm has just stored on the bean, so the creation
        /// call must run first.
        /// </summary>
        private static void TsToIsmPerpendicular( Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, IIsmCurveMember ismCurveMember, List<PerpendicularRebarBean> perpendicularBeanList, bool isUDATransferRequested, bool isPhaseMapEnabled )
        {
            foreach ( PerpendicularRebarBean perpendicularRebarBean in perpendicularBeanList )
            {
                Reinforcement rebar = null;
                try
                {
                    rebar = perpendicularRebarBean.Rebar;
                    // Select reloads the reinforcement's properties from the Tekla model before
                    // its material and geometry are read.
                    rebar.Select( );
                    IIsmRebarMaterial ismMaterial = MaterialMapper.TsToIsmRebar( rebar, ismModel );
                    // A missing material is only logged; creation still runs, and the null
                    // material is later assigned to every ISM bar made from this bean.
                    if ( ismMaterial == null )
                    {
                        Logger.Debug( "Rebars " + rebar.Identifier.GUID + " has an invalid material" );
                    }
                    CreatePerpendicularRebarToIsm( tsModel, ismModel, ismCurveMember, ismMaterial, perpendicularRebarBean );
                    foreach ( IIsmPerpendicularRebar ismRebar in perpendicularRebarBean.GetIsmRebars( ) )
                    {
                        TsToIsmManageUse( ismModel, ismRebar, rebar );
                        if ( isUDATransferRequested )
                        {
                            UserDefinedAttributeHandler.AssignUDAtoRebar( ismRebar as IIsmRebar, rebar );
                        }
                        if ( isPhaseMapEnabled )
                        {
                            // The phase step takes no arguments and is called once per ISM bar
                            // whenever phase mapping is enabled.
                            TsToIsmManagePhase( );
                        }                        
                    }
                }
                catch ( Exception ex )
                {
                    // A null rebar means the exception came before the bean's reinforcement was
                    // obtained, so the error can only be reported against the ISM member id;
                    // otherwise it is reported against the Tekla rebar GUID.
                    if ( rebar == null )
                    {
                        Logger.Error( "Perpendicular rebar object to be assigned to ISM member" + ismCurveMember.Id + " not found in TS model" );
                        ConversionMessageCenter.AddErrorMessage( new ConversionMessageInfo( ismCurveMember.Id, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.MAP, "associated TS rebar object not found" ) );
                        ConversionMessageCenter.AddRebarMappingMessage( "no associated TS rebar object found to ISM member " + ismCurveMember.Id );
                    }
                    else
                    {
                        Logger.Error( "Error during mapping of TS perpendicular rebar : " + rebar.Identifier.GUID.ToString( ), ex );
                        ConversionMessageCenter.AddErrorMessage( new ConversionMessageInfo( rebar.Identifier.GUID.ToString( ), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.MAP ) );
                    }
                }
            }
        }
        #endregion

        #region To TS
        /// <summary>
        /// Does nothing for a null bean. It reads the shape geometry once and then splits the bar
        /// set into spacing groups, each becoming one ISM perpendicular rebar with its own layout
        /// path. Finally it replaces the bean's ISM rebar list with the rebars it created. Existing
        /// ISM rebars on the bean are matched to new ones by position, so their ids can be reused.
        /// </summary>
        private static void CreatePerpendicularRebarToIsm( Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, IIsmCurveMember ismCurveMember, IIsmRebarMaterial ismMaterial, PerpendicularRebarBean perpendicularRebarBean )
        {
            if ( perpendicularRebarBean != null )
            {
                // These are the ISM rebars already linked to the bean, for example from an earlier
                // export; their ids are reused by index further down.
                List<IIsmPerpendicularRebar> ismRebars = perpendicularRebarBean.GetIsmRebars( );
                Dictionary<string, IIsmPerpendicularRebar> rebarIdToIsmPerpendicularRebarMap = new Dictionary<string, IIsmPerpendicularRebar>( );

                if ( ismRebars != null )
                {
                    foreach ( IIsmPerpendicularRebar ismRebar in ismRebars )
                    {
                        rebarIdToIsmPerpendicularRebarMap.Add( ismRebar.Id, ismRebar );
                    }
                }
                List<IIsmPerpendicularRebar> newIsmRebars = new List<IIsmPerpendicularRebar>( );
                RebarUtils.GetPerpendicularRebarSegments( perpendicularRebarBean.Rebar );
                // This segment supplies the start point and direction for every layout path built
                // below; all offsets are measured from its Point1 along its normalized direction.
                LineSegment equivalentLayoutPath = RebarUtils.GetEquivalentLayoutPathForPerpendicularRebar( perpendicularRebarBean );
                // Only the outputs of the branch chosen below get filled; the others keep zero or
                // an empty list and are ignored by the instance factory for that shape.
                IIsmPoint3D taxis = null;
                IIsmPoint3D saxis = null;
                double diameterX = 0.0;
                double diameterY = 0.0;
                double diameter = 0.0;
                double length = 0.0;
                IList<IIsmPoint3D> barShape = new List<IIsmPoint3D>( );
                // Circle and spiral ties share the circle reader, so both need only axes and a
                // diameter. Each failing reader leads to the same invalid-geometry report and an
                // early return.
                if ( ( perpendicularRebarBean is PerpendicularCircleBean ) || ( perpendicularRebarBean is PerpendicularSpiralBean ) )
                {
                    if ( !GetCircularTieRebarAxisAndDiameter( perpendicularRebarBean, ref taxis, ref saxis, ref diameter ) )
                    {
                        Logger.Debug( "geometry of TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID + " is invalid" );
                        ConversionMessageCenter.AddErrorMessage( new ConversionMessageInfo( perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.CREATION, "invalid geometry" ) );
                        ConversionMessageCenter.AddRebarMappingMessage( "invalid geometry for TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ) );
                        // Returning here leaves the bean's existing ISM rebar list unchanged and
                        // creates nothing for this bar.
                        return;
                    }
                }
                else if ( perpendicularRebarBean is PerpendicularCustomBean )
                {
                    if ( !GetCustomPerpendicularRebarAxisAndShape( perpendicularRebarBean, ref taxis, ref saxis, ref barShape ) )
                    {
                        Logger.Debug( "geometry of TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID + " is invalid" );
                        ConversionMessageCenter.AddErrorMessage( new ConversionMessageInfo( perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.CREATION, "invalid geometry" ) );
                        ConversionMessageCenter.AddRebarMappingMessage( "invalid geometry for TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ) );
                        return;
                    }
                }
                else if ( perpendicularRebarBean is PerpendicularDiamondBean )
                {
                    // For diamonds, diameterX receives the width and diameterY the depth, the same
                    // order the instance factory reads them in.
                    if ( !GetDiamondTieRebarAxisAndDimensions( perpendicularRebarBean, ref taxis, ref saxis, ref diameterX, ref diameterY ) )
                    {
                        Logger.Debug( "geometry of TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID + " is invalid" );
                        ConversionMessageCenter.AddErrorMessage( new ConversionMessageInfo( perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.CREATION, "invalid geometry" ) );
                        ConversionMessageCenter.AddRebarMappingMessage( "invalid geometry for TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ) );
                        return;
                    }
                }
                else if ( perpendicularRebarBean is PerpendicularStraightRebarBean )
                {
                    if ( !GetPerpendicularStraightRebarAxisAndLength( perpendicularRebarBean, ref taxis, ref saxis, ref length ) )
                    {
                        Logger.Debug( "geometry of TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID + " is invalid" );
                        ConversionMessageCenter.AddErrorMessage( new ConversionMessageInfo( perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.CREATION, "invalid geometry" ) );
                        ConversionMessageCenter.AddRebarMappingMessage( "invalid geometry for TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ) );
                        return;
                    }
                }
                else if ( perpendicularRebarBean is PerpendicularLappedTopRectangleBean )
                {
                    if ( !GetLappedTopRectangleTieRebarAxisAndDimensions( perpendicularRebarBean, ref taxis, ref saxis, ref diameterX, ref diameterY ) )
                    {
                        Logger.Debug( "geometry of TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID + " is invalid" );
                        ConversionMessageCenter.AddErrorMessage( new ConversionMessageInfo( perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.CREATION, "invalid geometry" ) );
                        ConversionMessageCenter.AddRebarMappingMessage( "invalid geometry for TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ) );
                        return;
                    }
                }
                else if ( perpendicularRebarBean is PerpendicularOpenUBean )
                {
                    if ( !GetOpenUTieRebarAxisAndDimensions( perpendicularRebarBean, ref taxis, ref saxis, ref diameterX, ref diameterY ) )
                    {
                        Logger.Debug( "geometry of TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID + " is invalid" );
                        ConversionMessageCenter.AddErrorMessage( new ConversionMessageInfo( perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.CREATION, "invalid geometry" ) );
                        ConversionMessageCenter.AddRebarMappingMessage( "invalid geometry for TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ) );
                        return;
                    }
                }
                else
                {
                    // Any bean type not matched above is read as a plain rectangle tie.
                    if ( !GetRectangleTieRebarAxisAndDimensions( perpendicularRebarBean, ref taxis, ref saxis, ref diameterX, ref diameterY ) )
                    {
                        Logger.Debug( "geometry of TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID + " is invalid" );
                        ConversionMessageCenter.AddErrorMessage( new ConversionMessageInfo( perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ), ConversionMessageObjectType.REBAR, ConversionMessageUseCase.CREATION, "invalid geometry" ) );
                        ConversionMessageCenter.AddRebarMappingMessage( "invalid geometry for TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ) );
                        return;
                    }
                }
                // count is the index of the next ISM rebar to create and also picks which existing
                // ISM rebar to match. currentInitialSpan is the distance from the layout path
                // start at which the next group begins.
                int count = 0;
                double barSpan = 0.0;
                double currentInitialSpan = 0.0;
                // Each tuple holds the spacing value written to ISM, the spacing used to measure
                // span along the path, and the number of bars in the group.
                List<Tuple<double, double, int>> rebarSpacings = RebarUtils.GroupRebarSpacings( perpendicularRebarBean.Rebar );
                for ( int spacingIdx = 0; spacingIdx < rebarSpacings.Count; spacingIdx++ )
                {
                    string idString = null;
                    Tuple<double, double, int> spacingSet = rebarSpacings[spacingIdx];
                    double spacing = spacingSet.Item1;
                    double spanningSpacing = spacingSet.Item2;
                    int setCount = spacingSet.Item3;
                    // An odd-indexed group of two bars or fewer is not mapped; its length is still
                    // skipped. Example: spanningSpacing 150 and setCount 2 move the start of the
                    // next group 300 further along.
                    if ( setCount <= 2 && spacingIdx % 2 != 0 )
                    {
                        Logger.Debug( "cannot map the perpendicular rebar group #" + ( spacingIdx + 1 ) + " for TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ) );
                        ConversionMessageCenter.AddRebarMappingMessage( "cannot map the perpendicular rebar group #" + ( spacingIdx + 1 ) + " for TS rebar " + perpendicularRebarBean.Rebar.Identifier.GUID.ToString( ) );
                        currentInitialSpan += ( spanningSpacing * setCount );
                    }
                    else
                    {
                        // With only one group, the bar covers the whole equivalent layout path.
                        if ( rebarSpacings.Count <= 1 )
                        {
                            barSpan = Distance.PointToPoint( equivalentLayoutPath.Point1, equivalentLayoutPath.Point2 );
                        }
                        else if ( spacingIdx % 2 != 0 )
                        {
                            currentInitialSpan += spanningSpacing;
                            if ( spacingIdx == rebarSpacings.Count - 1 )
                            {
                                barSpan = spanningSpacing * ( setCount - 1 );
                            }
                            else
                            {
                                barSpan = spanningSpacing * ( setCount - 2 );
                            }
                        }
                        else
                        {
                            // An even-indexed group spans spacing times count, for example 3 bars
                            // at 100 giving 300.
                            barSpan = spanningSpacing * setCount;
                        }
                        IIsmPerpendicularRebar ismPerpendicularRebar = null;
                        // An existing ISM rebar at the same position keeps its id only if the
                        // compatibility check accepts it; otherwise idString stays null and a new
                        // id is used.
                        if ( count < ismRebars.Count )
                        {
                            if ( IsPerpendicularRebarBenaCompatibleWithIsmPerpendicularRebar( perpendicularRebarBean, ismRebars[count] ) )
                            {
                                idString = ismRebars[count].Id;
                            }
                        }
                        ismPerpendicularRebar = CreatePerpendicularRebarInstanceToIsm( perpendicularRebarBean, idString, ismCurveMember,
                                                                                           diameterX, diameterY, diameter, length, barShape );
                        // Only newly created rebars get a GUID mapping, keyed by the Tekla GUID
                        // with the ISM id plus "_T" and the group index.
                        if ( idString == null )
                        {
                            string guidString = tsModel.GetGUIDByIdentifier( perpendicularRebarBean.Rebar.Identifier );
                            GuidMapper.AddRebarMapping( guidString, ismPerpendicularRebar.Id + "_T" + count );
                        }
                        ( ismPerpendicularRebar as IIsmRebar ).Material = ismMaterial;
                        ismPerpendicularRebar.Spacing = ValueFromTsToISM( spacing );
                        // The start point lies currentInitialSpan along the unit direction of the
                        // layout path, and the end point a further barSpan.
                        Point startPoint = equivalentLayoutPath.Point1 + ( equivalentLayoutPath.GetDirectionVector( ).GetNormal( ) * currentInitialSpan );
                        Point endPoint = startPoint + ( equivalentLayoutPath.GetDirectionVector( ).GetNormal( ) * barSpan );
                        // If the measured length of the built segment exceeds barSpan through
                        // rounding, barSpan is cut by that excess. For example, 600 measured as
                        // 600.0000001 becomes 599.9999999.
                        if ( Distance.PointToPoint( startPoint, endPoint ) > barSpan )
                        {
                            barSpan -= ( Distance.PointToPoint( startPoint, endPoint ) - barSpan );
                        }
                        ismPerpendicularRebar.LayoutPath = GetLayoutPath( startPoint, startPoint + ( equivalentLayoutPath.GetDirectionVector( ).GetNormal( ) * barSpan ) );
                        ismPerpendicularRebar.SetSAxisTAxis( saxis, taxis );
                        // The shadow layout path is copied only when the ISM model has a shadow
                        // model.
                        if ( ismModel.ShadowModel != null )
                            ismPerpendicularRebar.CopyShadowLayoutPath( 0.001, 0.001, 0.001 );
                        ismPerpendicularRebar.PutInStandardForm( );
                        newIsmRebars.Add( ismPerpendicularRebar );
                        // The start moves past this group. Odd-indexed groups also add one more
                        // spacing, closing the gap they opened at their start.
                        currentInitialSpan += barSpan;
                        if ( spacingIdx % 2 != 0 )
                        {
                            currentInitialSpan += spanningSpacing;
                        }
                        count++;
                    }
                }
                // The bean's ISM list is cleared and refilled only with the rebars made in this
                // call, so any existing rebars beyond count, or ones not reused, are no longer
                // linked to the bean.
                perpendicularRebarBean.ClearIsmRebars( );
                foreach ( IIsmPerpendicularRebar ismNewRebar in newIsmRebars )
                {
                    perpendicularRebarBean.SetIsmRebar( ismNewRebar );
                }
            }
        }

        /// <summary>
        /// Adds the ISM rebar of the type matching the bean to the curve member, passing id as
        /// given; id is null when a new rebar is wanted. Only the size fields for that type are
        /// set. width and depth come from the caller's diameterX and diameterY.
        /// </summary>
        private static IIsmPerpendicularRebar CreatePerpendicularRebarInstanceToIsm( PerpendicularRebarBean perpendicularRebarBean, string id,
                                                                                     IIsmSpanningMember ismCurveMember,
                                                                                     double width, double depth, double diameter,
                                                                                     double length, IList<IIsmPoint3D> barShape )
        {
            IIsmPerpendicularRebar ismRebar = null;

            if ( perpendicularRebarBean is PerpendicularCircleBean )
            {
                IIsmCircleTieRebar circleTieRebar = ismCurveMember.AddCircleTieRebar( id );
                circleTieRebar.Diameter = diameter;
                ismRebar = circleTieRebar;
            }
            else if ( perpendicularRebarBean is PerpendicularSpiralBean )
            {
                IIsmSpiralTieRebar spiralTieRebar = ismCurveMember.AddSpiralTieRebar( id );
                spiralTieRebar.Diameter = diameter;
                ismRebar = spiralTieRebar;
            }
            else if ( perpendicularRebarBean is PerpendicularCustomBean )
            {
                IIsmCustomPerpendicularRebar customPerpendicularRebar = ismCurveMember.AddCustomPerpendicularRebar( id );
                // The custom shape becomes an ISM polyline from the points collected by
                // GetCustomPerpendicularRebarAxisAndShape, in their order.
                customPerpendicularRebar.BarShape = IsmDataHandler.Api.GeometryApi.NewPolyline3D( barShape.ToArray( ) );
                ismRebar = customPerpendicularRebar;
            }
            else if ( perpendicularRebarBean is PerpendicularDiamondBean )
            {
                IIsmDiamondTieRebar diamondTieRebar = ismCurveMember.AddDiamondTieRebar( id );
                diamondTieRebar.Width = width;
                diamondTieRebar.Depth = depth;
                ismRebar = diamondTieRebar;
            }
            else if ( perpendicularRebarBean is PerpendicularRectangleBean )
            {
                IIsmRectangleTieRebar rectangleTieRebar = ismCurveMember.AddRectangleTieRebar( id );
                rectangleTieRebar.Width = width;
                rectangleTieRebar.Depth = depth;
                ismRebar = rectangleTieRebar;
            }
            else if ( perpendicularRebarBean is PerpendicularLappedTopRectangleBean )
            {
                IIsmLappedTopRectangleTieRebar lappedTopRectangleTieRebar = ismCurveMember.AddLappedTopRectangleTieRebar( id );
                lappedTopRectangleTieRebar.Width = width;
                lappedTopRectangleTieRebar.Depth = depth;
                ismRebar = lappedTopRectangleTieRebar;
            }
            else if ( perpendicularRebarBean is PerpendicularOpenUBean )
            {
                IIsmOpenUTieRebar openUTieRebar = ismCurveMember.AddOpenUTieRebar( id );
                openUTieRebar.Width = width;
                openUTieRebar.Depth = depth;
                ismRebar = openUTieRebar;
            }
            else if ( perpendicularRebarBean is PerpendicularStraightRebarBean )
            {
                IIsmStraightPerpendicularRebar straightPerpendicularRebar = ismCurveMember.AddStraightPerpendicularRebar( id );
                straightPerpendicularRebar.Length = length;
                ismRebar = straightPerpendicularRebar;
            }
            else
            {
                // For an unrecognized bean type nothing is added and null is returned.
                Logger.Debug( "perpendicular rebar not recognized" );
            }
            return ismRebar;
        }
        /// <summary>
        /// Returns false when the bar has fewer than two perpendicular segments. Otherwise it finds
        /// the circle centre from the first three polygon points of the CircleRebarGroup and
        /// derives the axes and diameter from that centre.
        /// </summary>
        private static bool GetCircularTieRebarAxisAndDiameter( PerpendicularRebarBean perpendicularRebarBean, ref IIsmPoint3D taxis, ref IIsmPoint3D saxis, ref double diameter )
        {
            LineSegment equivalentLayoutPath = RebarUtils.GetEquivalentLayoutPathForPerpendicularRebar( perpendicularRebarBean );
            Vector perpendicularDirection = new Vector( equivalentLayoutPath.GetDirectionVector( ) );
            List<LineSegment> perpendicularRebarSegments = RebarUtils.GetPerpendicularRebarSegments( perpendicularRebarBean.Rebar );
            if ( perpendicularRebarSegments.Count < 2 )
            {
                return false;
            }
            CircleRebarGroup circleRebar = perpendicularRebarBean.Rebar as CircleRebarGroup;
            Point point1 = circleRebar.Polygon.Points[0] as Point;
            Point point2 = circleRebar.Polygon.Points[1] as Point;
            Point point3 = circleRebar.Polygon.Points[2] as Point;
            // Three points on the circle that are not aligned fix its centre; point1 then serves
            // as the reference radius point.
            Point center = GeometricUtils.GetCircleCenterFromNotAlignedPoints( point1, point2, point3 );
            Vector diameterVector = new Vector( point1 - center );
            // taxis points from the centre toward point1. saxis is that radius crossed with the
            // layout direction, so it lies at right angles to both. Both are normalized and mapped
            // with scale 1.
            Vector axisVector = diameterVector.Cross( perpendicularDirection );
            taxis = PointMapper.TsToIsm( diameterVector.GetNormal(), 1d );
            saxis = PointMapper.TsToIsm( axisVector.GetNormal(), 1d );
            // The diameter is twice the centre-to-point1 distance before unit conversion; for
            // example, a radius of 150 gives 300.
            diameter = ValueFromTsToISM( Distance.PointToPoint( center, point1 ) * 2 );
            return true;
        }

        /// <summary>
        /// Always returns true. The axes come from the father part's coordinate system: saxis is
        /// its Y axis and taxis is X crossed with Y. The bar shape is built from the bar's points,
        /// expressed locally relative to the layout path start.
        /// </summary>
        private static bool GetCustomPerpendicularRebarAxisAndShape( PerpendicularRebarBean perpendicularRebarBean, ref IIsmPoint3D taxis, ref IIsmPoint3D saxis,
                                                                     ref IList<IIsmPoint3D> barShape )
        {
            LineSegment equivalentLayoutPath = RebarUtils.GetEquivalentLayoutPathForPerpendicularRebar( perpendicularRebarBean );
            Vector equivalentLayoutPathVector = new Vector( equivalentLayoutPath.GetDirectionVector( ) );
            CoordinateSystem fatherCoordinateSystem = perpendicularRebarBean.Rebar.Father.GetCoordinateSystem( );
            // The direction actually used is the father's X axis, not the layout path direction
            // computed just above.
            equivalentLayoutPathVector = fatherCoordinateSystem.AxisX;
            Vector axisVector = fatherCoordinateSystem.AxisY;
            Vector diameterVector = equivalentLayoutPathVector.Cross( axisVector );
            taxis = PointMapper.TsToIsm( diameterVector.GetNormal( ), 1d );
            saxis = PointMapper.TsToIsm( axisVector.GetNormal(), 1d );

            CoordinateSystem coordinateSystem = fatherCoordinateSystem;
            // Moving the origin to the layout path start makes the shape points relative to where
            // the first bar of the set is placed.
            coordinateSystem.Origin = equivalentLayoutPath.Point1;
            Tekla.Structures.Model.TransformationPlane transformationPlane = new Tekla.Structures.Model.TransformationPlane( coordinateSystem );
            List<Point> rebarPointList = RebarUtils.GetCustomBarLocalPosition( perpendicularRebarBean.Rebar, transformationPlane );

            foreach ( Point point in rebarPointList )
            {
                // Points are appended with a 0.001 scale, unlike the unit-scale axis vectors. The
                // caller passes a new empty list, so the shape holds only this bar's points.
                barShape.Add( PointMapper.TsToIsm( point, 0.001 ) );
            }
            return true;
        }

        /// <summary>
        /// Needs at least three perpendicular segments, else returns false. It reads the axes and
        /// both diagonals from the first three segments: depth from segment 0's start to segment
        /// 1's end, and width from segment 1's start to segment 2's end.
        /// </summary>
        private static bool GetDiamondTieRebarAxisAndDimensions( PerpendicularRebarBean perpendicularRebarBean, ref IIsmPoint3D taxis, ref IIsmPoint3D saxis,
                                                                 ref double width, ref double depth )
        {
            List<LineSegment> perpendicularRebarSegments = RebarUtils.GetPerpendicularRebarSegments( perpendicularRebarBean.Rebar );
            LineSegment equivalentLayoutPath = RebarUtils.GetEquivalentLayoutPathForPerpendicularRebar( perpendicularRebarBean );
            Vector perpendicularDirection = new Vector( equivalentLayoutPath.GetDirectionVector( ) );
            if ( perpendicularRebarSegments.Count < 3 )
            {
                return false;
            }
            // taxis follows the depth diagonal, and saxis is that diagonal crossed with the layout
            // direction, so it is at right angles to both.
            Vector dimensionVector = new Vector( perpendicularRebarSegments[0].Point1 - perpendicularRebarSegments[1].Point2 );
            Vector axisVector = dimensionVector.Cross( perpendicularDirection );
            taxis = PointMapper.TsToIsm( dimensionVector.GetNormal( ), 1d );
            saxis = PointMapper.TsToIsm( axisVector.GetNormal( ), 1d );
            depth = ValueFromTsToISM( Distance.PointToPoint( perpendicularRebarSegments[0].Point1, perpendicularRebarSegments[1].Point2 ) );
            width = ValueFromTsToISM( Distance.PointToPoint( perpendicularRebarSegments[1].Point1, perpendicularRebarSegments[2].Point2 ) );
            return true;
        }
        #endregion
    }
}
