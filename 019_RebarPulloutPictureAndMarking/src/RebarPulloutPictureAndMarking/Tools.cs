using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using cs_net_lib;

using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

using Constants = cs_net_lib.Constants;
using Line = Tekla.Structures.Geometry3d.Line;

namespace RebarPulloutPictureAndMarking
{
	/// <summary>
	/// A static class containing various tool functions for this script.
	/// </summary>
	internal static class Tools
	{		
		/// <summary>
		/// The squared value of zero length.
		/// </summary>
	    public const double SquaredZeroLength = 20 * 20; // 400

		/// <summary>
		/// Checks if the given points are in Left to right ordering.
		/// </summary>
		/// <param name="point1">The first point.</param>
		/// <param name="point2">The second point.</param>
		/// <returns><c>true</c> if first point is to the left of second point, <c>false</c> otherwise.</returns>
		public static bool ComparePointsLeftToRight(Point point1, Point point2)
		{
			// Returns true when point1.X is greater, or when the X values are equal and point1.Y
			// is not smaller; equal points return true. So (5,0) against (3,9) is true, and (3,1)
			// against (3,2) is false.
			return (Compare.GE(point1.X, point2.X) && Compare.GE(point1.Y, point2.Y)) ||
				   (Compare.GT(point1.X, point2.X) && Compare.LT(point1.Y, point2.Y));
		}
		
		/// <summary>
		/// Converts an equal spacing type of a model reinforcement to an exact spacing type
		/// and also trims the start and end points out of the reinforcement's endpoints.
		/// </summary>
		/// <param name="group">The reinforcement for which the conversion is needed.</param>
		/// <returns><c>true</c> if the conversion was successful, <c>false</c> otherwise.</returns>
		public static bool ConvertToExactSpacings(BaseRebarGroup group)
		{
			Vector axis = new Vector(group.EndPoint - group.StartPoint);
			axis.Normalize();

			// If the bars are already in exact spacing format, only trim the end points.
			if( group.SpacingType == BaseRebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACINGS )
			{   // Remove the first spacing in case of start exclusion
				// Moving the start by the first spacing puts it on the second bar, so the excluded
				// bar is dropped from the group. The cast expects the spacings list to hold boxed
				// doubles. EXCLUDE_TYPE_BOTH needs at least two spacings, one for each end.
				if( group.ExcludeType == BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_FIRST
					|| group.ExcludeType == BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_BOTH )
				{
					double shiftDistance = ( double ) group.Spacings[ 0 ];
					group.StartPoint = group.StartPoint + ( shiftDistance * axis );
					group.Spacings.RemoveAt( 0 );
				}
				// Remove the last spacing in case of finish exclusion
				if( group.ExcludeType == BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_LAST
					|| group.ExcludeType == BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_BOTH )
				{
					double shiftDistance = ( double ) group.Spacings[ group.Spacings.Count - 1 ];
					group.EndPoint = group.EndPoint - ( shiftDistance * axis );
					group.Spacings.RemoveAt( group.Spacings.Count - 1 );
				}
			}
			else
			{   // If it's not in exact spacing format, convert it.
				List<double> spacings = new List<double>();

				ArrayList geometries = group.GetRebarGeometries(false);
				if( geometries.Count > 0 )
				{
					// Start and end are moved onto the measured bars below, so the offset and
					// exclusion are cleared to keep them from being applied on top of that.
					group.FromPlaneOffset = 0;
					group.ExcludeType = BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_NONE;

					// In case of general shaped rebars we make the spacings all equal. 
					// In case of stirrups we keep the existing spacings.
					RebarGroup rebarGroup = group as RebarGroup;

					if( rebarGroup != null && rebarGroup.StirrupType != RebarGroup.RebarGroupStirrupTypeEnum.GENERAL_TYPE )
					{
						Point lastPoint = null;
						for( int geomIndex = 0; geomIndex < geometries.Count; ++geomIndex )
						{
							RebarGeometry geometry = geometries[ geomIndex ] as RebarGeometry;
							Point crtPoint = geometry.Shape.Points[ 0 ] as Point;

							if( lastPoint != null )
							{   // Get the distance between the current and the previous point that go towards the other endpoint.
								// Only the part along the axis is kept. Bars 100 apart along the
								// axis and 30 apart sideways give a spacing of 100.
								spacings.Add( axis.Dot( new Vector( crtPoint - lastPoint ) ) );
							}
							else
							{
								// The start point moves along the axis only as far as the first
								// bar's projection, and keeps its sideways position.
								group.StartPoint = group.StartPoint + ( axis.Dot( new Vector( crtPoint - group.StartPoint ) ) * axis );
							}

							lastPoint = crtPoint;
						}

						// Trim the last rebar from the spacings by adjusting the last point.
						group.EndPoint = group.EndPoint + ( axis.Dot( new Vector( lastPoint - group.EndPoint ) ) * axis );
					}
					else
					{   // In case of general type shapes just consider all the geometries of the first rebar.
						//  Because the distance between them are all zero we will just take the difference between
						//  the angled points that we find in that geometry.   ( ~they will become real spacings in this case )
						Point lastPoint = null;
						// For general shapes only the first geometry is read, and its vertices
						// along the axis become the spacings.
						foreach( Point crtPoint in (( RebarGeometry ) geometries[ 0 ] ).Shape.Points )
						{
							if( lastPoint != null )
							{   // Get the distance between the current and the previous point that go towards the other endpoint.
								//  In case of general type spacings we check if it's not a zero length.
								Vector normVect = new Vector( crtPoint - lastPoint );
								// This is the part of the step perpendicular to the group axis.
								Vector normDirect = new Vector( ( Point ) normVect - ( Point ) ( axis.Dot( normVect ) * axis ) );
								// Only steps whose sideways part is under 20 (squared 400, so no
								// square root is needed) count as spacings. A step 15 across gives
								// 225 and is kept; a step 25 across gives 625 and is skipped. A
								// skipped point does not become lastPoint, so the next step is
								// measured from the last accepted point.
								if( normDirect.Dot( normDirect ) < SquaredZeroLength )
								{
									spacings.Add( axis.Dot( normVect ) );
									lastPoint = crtPoint;
								}
							}
							else
							{
								lastPoint = crtPoint;
								group.StartPoint = group.StartPoint + ( axis.Dot( new Vector( lastPoint - group.StartPoint ) ) * axis );
							}
						}

						group.EndPoint = group.EndPoint + ( axis.Dot( new Vector( lastPoint - group.EndPoint ) ) * axis );
					}

					// Update the model with the new spacings.
					group.Spacings.Clear();
					// The existing Spacings list is refilled in place rather than replaced.
					foreach(double distance in spacings)                                      
					{
						group.Spacings.Add( distance );
					}
					group.SpacingType = BaseRebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACINGS;
				}
			}


		    // In the converting branch the type is only changed when geometries were found, so
		    // false means that no geometries were found.
		    return (group.SpacingType == BaseRebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACINGS);
		}
		
		/// <summary>
		/// Gets the coordinate system of the given reinforcement.
		/// </summary>
		/// <param name="reinforcement">The reinforcement for which we request the coordinate system.</param>
		/// <returns>The coordinate system of the given reinforcement.</returns>
		public static CoordinateSystem GetCoordSystemOfReinforcement(ReinforcementBase reinforcement)
		{
			// Null is returned for null input, for other reinforcement types, and for a single bar
			// without geometries.
			CoordinateSystem coordSys = null;

			if(reinforcement != null) 
			{
				// If it's a group single make one.
				ReinforcementGroup reinforcementGroup = reinforcement as ReinforcementGroup;

				if( reinforcementGroup != null )
				{
				    RebarGroup rebarGroup = new RebarGroup();
				    rebarGroup.Identifier = reinforcementGroup.ModelIdentifier;
				    // Select fills the new model object from the model using the drawing object's
				    // identifier.
				    rebarGroup.Select();

				    Vector axis = new Vector(rebarGroup.EndPoint - rebarGroup.StartPoint);
				    // Z is dropped so the system lies in the XY plane. The Y axis is X turned a
				    // quarter turn counterclockwise, so (0.6, 0.8) gives (-0.8, 0.6).
				    axis.Z = 0;
				    axis.Normalize();

				    Vector normAxis = new Vector(-axis.Y, axis.X, 0);
				    coordSys = new CoordinateSystem(rebarGroup.StartPoint, axis, normAxis);
				}

				ReinforcementSingle reinforcementSingle = reinforcement as ReinforcementSingle;

				if( reinforcementSingle != null )
				{
				    SingleRebar singleRebar = new SingleRebar();
				    singleRebar.Identifier = reinforcementSingle.ModelIdentifier;
				    singleRebar.Select();

				    ArrayList geometries = singleRebar.GetRebarGeometries(false);
				    if(geometries.Count > 0)
				    {
				        RebarGeometry geom = geometries[0] as RebarGeometry;

				        if(geom != null)
				        {
				            LineSegment longestSide = new LineSegment();
				            GetLongestRebarGeometrySide2D(geom, ref longestSide);

				            Vector xAxis = new Vector(longestSide.Point2 - longestSide.Point1);
				            Vector yAxis = new Vector(xAxis.Y * ( -1 ), xAxis.X, xAxis.Z);
				            yAxis.Z = 0;

				            // A zero-length Y means the longest side has no XY extent, so the
				            // global axes are used at the first point.
				            if(Compare.ZR(yAxis.GetLength()))
				            {   // That means head must be on the X Axis.
				                coordSys = new CoordinateSystem(geom.Shape.Points[0] as Point, new Vector(1, 0, 0), new Vector(0, 1, 0));
				            }
				            else
				            {   // That means head must be on the Y Axis.
				                Point first = geom.Shape.Points[0] as Point;
				                Point last = geom.Shape.Points[geom.Shape.Points.Count - 1] as Point;
				                // The second point lies on the direction from the first point to
				                // the last, at their 2D distance. With equal Z, for example
				                // (0,0,0) to (300,400,0), it lands on the last point at distance
				                // 500.
				                double rebarLength = Geo.GetDistanceBeetveenTwoPoints2D(first, last);
				                Vector headAxis = new Vector(new Point(last - first)); // We want the head to be on the Y axis and in 2d
				                Point secondPoint = first + ( Point )( headAxis.GetNormal() * rebarLength );

				                // The axes are swapped, so the longest side lies along the
				                // system's Y axis.
				                coordSys = new CoordinateSystem(secondPoint, yAxis, xAxis);
				            }
				        }
				    }
				}
			}

			return coordSys;
		}
		
		/// <summary>
		/// Gets the index of the longest rebar from the given list in the specified interval.
		/// </summary>
		/// <param name="rebarPointsList">The list of rebar lines points.</param>
		/// <param name="startRebarIndex">The inclusive start rebar index.</param>
		/// <param name="endRebarIndex">The exclusive end rebar index.</param>
		/// <returns>The index of the longest rebar.</returns>
		public static int GetIndexOfLongestRebarFromList(List<List<Point>> rebarPointsList, int startRebarIndex, int endRebarIndex)
		{
			double max = double.MinValue;
			int index = startRebarIndex;
			for(int i = startRebarIndex; i < endRebarIndex; ++i)
			{
			    // Length here is the straight distance from the first to the last point, so a
			    // closed stirrup whose ends meet counts as 0. On a tie the earlier bar wins, and
			    // an empty range returns startRebarIndex.
			    double dist = Distance.PointToPoint(rebarPointsList[i][0], rebarPointsList[i][rebarPointsList[i].Count - 1]);
				if(dist > max)
				{
					index = i;
					max = dist;
				}
			}
			
			return index;
		}
		
		/// <summary>
		/// Gets the lines of the given <see cref="Reinforcement"/> with or without hooks.
		/// </summary>
		/// <param name="modelRebar">The model Reinforcement.</param>
		/// <param name="withHooks"><c>true</c> for getting the rebars with hooks, <c>false</c> without hooks.</param>
		/// <returns>A list of lists of points representing the rebars.</returns>
		public static List<List<Point>> GetRebarPoints(Reinforcement modelRebar, bool withHooks)
		{
			List<List<Point>> rebarsPoints = new List<List<Point>>();
			ArrayList rebarGeoms = modelRebar.GetRebarGeometries(withHooks);
			for(int i = 0; i < rebarGeoms.Count; ++i)
			{
				ArrayList points = ( ( RebarGeometry ) rebarGeoms[ i ] ).Shape.Points;
				List<Point> lin = points.Cast<Point>().ToList();
				// Geometries with no points are skipped, so the output indices may not line up
				// with the geometry indices.
				if(lin.Count > 0)
				{
					rebarsPoints.Add(lin);
				}
			}
		    
		    return rebarsPoints;
		}

		/// <summary>
		/// Gets the rebar segments lengths from the report fields of the rebar.
		/// </summary>
		/// <param name="dataPlugin">The script plugin.</param>
		/// <param name="segments">The previously initialized segments.</param>
		public static void GetRebarSegmentsLengths(StructuresDataPlugin dataPlugin, List<SegmentData> segments)
		{
			ArrayList props = new ArrayList();
			Hashtable resultsMap = new Hashtable();
			props.Add("DIM_A");
			props.Add("DIM_B");
			props.Add("DIM_C");
			props.Add("DIM_D");
			props.Add("DIM_E");
			props.Add("DIM_F");
			props.Add("DIM_G");
			props.Add("DIM_H1");
			props.Add("DIM_H2");
			// Only properties that were found end up in resultsMap. Missing letters are skipped
			// and the remaining values close up, so if DIM_B is missing, DIM_C becomes the second
			// leg value. Missing hook lengths stay 0.
			dataPlugin.ReinforcementModel.GetDoubleReportProperties(props, ref resultsMap);
			List<double> dimValues = new List<double>();
			double lenHook1 = 0;
			double lenHook2 = 0;
			// Iterating in the order the names were added keeps dimValues in A to G leg order.
			foreach(string prop in props)
			{
			    if(resultsMap.ContainsKey(prop))
			    {
			        if(prop == "DIM_H1")
			        {
			            lenHook1 = (double) resultsMap[ prop ];
			        }
			        else if(prop == "DIM_H2")
			        {
			            lenHook2 = (double) resultsMap[ prop ];
			        }
			        else
			        {
			            dimValues.Add((double) resultsMap[ prop ]);
			        }
			    }
			}   
			
			// The straight legs are checked against the DIM values in both orders. If the reversed
			// order matches better, the bar was measured from its other end, so the reversed list
			// is kept and the hooks are swapped. Example: legs 200 and 500 with DIM values 500 and
			// 200 give a start difference of 300 and an end difference of 0. On a tie the original
			// order is kept.
			List<SegmentData> segmentsWithoutHooks = segments.FindAll((SegmentData segment) => { return !segment.IsHook; });
			double maxDifferenceStart = GetMaxDifference(segmentsWithoutHooks, dimValues);
			dimValues.Reverse();
			double maxDifferenceEnd = GetMaxDifference(segmentsWithoutHooks, dimValues);
			
			// We set the hook lengths according to the difference of the lengths of the leg points.
			if(Compare.GT(maxDifferenceStart, maxDifferenceEnd))
			{
				Compare.Swap(ref lenHook1, ref lenHook2);
			}
			else
			{   // Restore the list
				dimValues.Reverse();
			}
			
			// We replace the values with the DIM_x values.
		    foreach( SegmentData segment in segments )
		    {
		        if( segment.IsHook )
		        {
		            if( segment.IsEndHook )
		            {
		                segment.Length = lenHook2;
		            }
		            else
		            {
		                segment.Length = lenHook1;
		            }

					if(Compare.ZR(segment.Length))
					{   // Could lead to a division by zero later on in the script so we compute instead the real length of the hook.
						segment.GetHookRealLength(dataPlugin.RebarActualDiameter);
					}
		        }
		        else
		        {
		            // Legs are filled from the front of dimValues. Legs left over once the values
		            // run out get length 0.
		            segment.Length = 0;
		            if (dimValues.Count > 0)
		            {
		                segment.Length = dimValues[0];
		                dimValues.RemoveAt(0);
		            }
		        }
		    }
		}
		
		/// <summary>
		/// Gets the visible rebar positions from the reinforcement group.
		/// </summary>
		/// <param name="rebarGroup">The model rebar group.</param>
		/// <param name="drawingGroup">The drawing reinforcement group.</param>
		/// <param name="axis">The direction axis of view..</param>
		/// <returns>An object that can be a list of integer positions or a list of points.</returns>
		public static object GetVisibleRebarPositionsFromReinforcementGroup(BaseRebarGroup rebarGroup, ReinforcementGroup drawingGroup, Vector axis)
		{
			List<int> indexList = new List<int>();
			// Callers must check the type. The result is a point list only for Customized with
			// points found; otherwise it is the index list, which may be empty.
			object visRebarsList = indexList; // By default visible rebars is a list of indexses
			bool positionViewChecked = false;

			Vector rebarsVect = new Vector(rebarGroup.EndPoint - rebarGroup.StartPoint);
			// When the view axis and the group direction are 90 degrees or more apart, the view
			// looks against the group, so First and Last are swapped and the middle positions are
			// mirrored. Exactly 90 degrees counts as reversed.
			if(axis.GetNormal().GetAngleBetween(rebarsVect.GetNormal()) * Constants.RAD_TO_DEG >= 90)
			{
				positionViewChecked = true;
			}

		    // For more informations read the documentation about Tekla Structures Reinforcement visible position types. 
		    //  This one is directly related with the visibility position type enumerator.
		    //  For custom positioning we do it differently knowing that the axis is always direction view cross the local z.
		    if(drawingGroup.Attributes.ReinforcementVisibility == ReinforcementBase.ReinforcementVisibilityTypes.All) {
		        // n spacings separate n + 1 bars, so the valid indices run from 0 to
		        // Spacings.Count.
		        for(int i = 0; i < rebarGroup.Spacings.Count + 1; i++) {
		            indexList.Add(i);
		        }
		    }
		    else if(drawingGroup.Attributes.ReinforcementVisibility == ReinforcementBase.ReinforcementVisibilityTypes.First) {
		        if(!positionViewChecked) {
		            indexList.Add(0);
		        }
		        else {
		            indexList.Add(rebarGroup.Spacings.Count);
		        }
		    }
		    else if(drawingGroup.Attributes.ReinforcementVisibility == ReinforcementBase.ReinforcementVisibilityTypes.Last) {
		        if(!positionViewChecked) {
		            indexList.Add(rebarGroup.Spacings.Count);
		        }
		        else {
		            indexList.Add(0);
		        }
		    }
		    else if(drawingGroup.Attributes.ReinforcementVisibility == ReinforcementBase.ReinforcementVisibilityTypes.FirstAndLast) {
		        indexList.Add(0);
		        indexList.Add(rebarGroup.Spacings.Count);
		    }
		    else if(drawingGroup.Attributes.ReinforcementVisibility == ReinforcementBase.ReinforcementVisibilityTypes.OneInTheMiddle) {
		        // The index is 35% of the spacing count, truncated. 10 spacings give 3, or 7 when
		        // mirrored.
		        int middleIndex = (int)(rebarGroup.Spacings.Count * 0.35);
		        
		        if(positionViewChecked)
		        {
		            middleIndex = rebarGroup.Spacings.Count - middleIndex;
		        }
		        
		        indexList.Add(middleIndex);
		    }
		    else if(drawingGroup.Attributes.ReinforcementVisibility == ReinforcementBase.ReinforcementVisibilityTypes.TwoInTheMiddle) {
		        // With 10 spacings this adds 3 and 4, or 6 and 7 when mirrored.
		        int middleIndex = (int)(rebarGroup.Spacings.Count * 0.35);
		        
		        if(!positionViewChecked)
		        {
		            indexList.Add(middleIndex);
		            indexList.Add(middleIndex + 1);
		        }
		        else
		        {
		            middleIndex = rebarGroup.Spacings.Count - middleIndex;
		            indexList.Add(middleIndex - 1);
		            indexList.Add(middleIndex);
		        }
		    }
		    else if(drawingGroup.Attributes.ReinforcementVisibility == ReinforcementBase.ReinforcementVisibilityTypes.Customized) {
		        List<List<Point>> rebarsLines = GetRebarPoints(rebarGroup, false);
		        List<Point> points = GetCustomizedRebarPoints(rebarsLines, 0, rebarGroup.GetRebarGeometries(false).Count - 1, drawingGroup.ReinforcementCustomPosition, rebarGroup.StartPoint, rebarGroup.EndPoint, false);
                if(points.Count > 0) {
                    visRebarsList = points;
                }
		    }

			return visRebarsList;
		}
		
		/// <summary>
		/// Gets the dimension value.
		/// </summary>
		/// <param name="distance">The distance.</param>
		/// <param name="format">The format.</param>
		/// <param name="precision">The precision.</param>
		/// <param name="units">The units.</param>
		/// <param name="view">The drawing view.</param>
		/// <returns>The <see cref="System.String"/></returns>
		public static string ReturnDimensionValue(double distance, int format, int precision, int units, View view)
		{
			StraightDimension dimObject = null;
			DimensionSetBaseAttributes.DimensionValueFormats dimFormat = GetFormat( format );
			DimensionSetBaseAttributes.DimensionValuePrecisions dimPrecision = GetPrecision( precision );
			DimensionSetBaseAttributes.DimensionValueUnits dimUnits = GetUnits( units, distance );
			
			StraightDimensionSet.StraightDimensionSetAttributes attributes = new StraightDimensionSet.StraightDimensionSetAttributes( ( Tekla.Structures.Drawing.ModelObject ) null );
			attributes.Format = new DimensionSetBaseAttributes.DimensionFormatAttributes( dimPrecision, dimFormat, dimUnits );
			
			StraightDimensionSetHandler strHandler = new StraightDimensionSetHandler();
			PointList pList = new PointList();
			// A temporary dimension from (0,0,0) to (distance,0,0) is created in the view so the
			// drawing formats the number with the chosen format, precision and units. It changes
			// the drawing until it is deleted below.
			pList.Add( new Point( 0, 0, 0 ) );
			pList.Add( new Point( distance, 0, 0 ) );
			StraightDimensionSet dimSet = strHandler.CreateDimensionSet( view, pList, new Vector( 0, 1, 0 ), 0, attributes );
			
			bool negativeValue = Compare.GT( 0, distance );
			
			// We should always get a value even if the resulted value is zero.
			DrawingObjectEnumerator dimSetDimensions = dimSet.GetObjects();
			bool cond = true;
			// The loop stops at the first StraightDimension in the set.
			while( dimSetDimensions.MoveNext() && cond != false )  {
				if( dimSetDimensions.Current is StraightDimension ) {
					dimObject = ( StraightDimension ) dimSetDimensions.Current;
					cond = false;
				}
			}
			
            string valueText = dimObject.Value.GetUnformattedString( );
            if( valueText.Length > 4 )
            {
                // The unformatted text loses its first two and last two characters, so a
                // 7-character string keeps the 3 in the middle. Text of 4 characters or fewer
                // becomes "0" with no sign. The minus sign is taken from the input distance, not
                // from the text.
                valueText = valueText.Substring( 2, valueText.Length - 4 );
				if( negativeValue ) {
					valueText = "-" + valueText;
				}
            }
            else
            {
                valueText = "0";
            }

			// If the input units are in inches.
			if( units == 5 )
			{
				// Unit code 5 turns feet-inch text into plain inches; code 4 keeps feet and only
				// ensures an inch mark.
				valueText = ReturnInches( valueText );
			}
			else if( units == 4 && !valueText.Contains( '\"' ) && ( valueText.Contains( '-' ) || valueText.Contains( '\\' ) || !valueText.Contains( '\'' ) ) )
			{   // In case of metric input for dimension we could get a value in the format of ?'-? x/? + mm.
				//  In this case it could be a value of 4'-9 1/8 for example. Because the 1/8 is in inches we need to add the character after.
				//  Or it could be 3\9 1/8 format with the same rule and yes we need to add the character even if there isn't one there.
                valueText += "\"";
			}
			
			// Both temporary objects are removed so the drawing is left as it was found.
			dimSet.Delete();
			if( dimObject != null )
			{
				dimObject.Delete();
			}

			return valueText;
		}

		/// <summary>
		/// Tries to convert the value of a feet-inch metric to inch-metric as a string.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>The converted text value in inches.</returns>
		public static string ReturnInches(string value)
		{
			string inches = string.Empty;
			// An empty input returns an empty string with no inch mark added.
			if( value != string.Empty )
			{   // Value should be something like this 0'-9\1/2 +?
				string[] dividedByFraction = value.Split( '\\' );
				string[] dividedByFeetInches = dividedByFraction[ 0 ].Split( '\'' );
				int inchesFromFeet = 0;
				// Feet are assumed only when there is an integer before the foot mark and the mark
				// is present, so a bare "12" stays 12 inches. For example, "1'-9\1/2" gives 12 + 9
				// = 21, which becomes "21 1/2" with an inch mark added.
				if( int.TryParse( dividedByFeetInches[ 0 ], out inchesFromFeet ) && dividedByFraction[ 0 ].Contains( '\'' ) )
				{   // This means that we were in feet instead of inches.
					inchesFromFeet *= 12;
					if( dividedByFeetInches.Length > 1 && dividedByFeetInches[ 1 ].Contains( '-' ) ) {
						inches = dividedByFeetInches[ 1 ].Substring( dividedByFeetInches[ 1 ].IndexOf( '-' ) + 1 );
					}
					if( dividedByFeetInches.Length == 1 ) {
						inches = dividedByFeetInches[ 0 ];
					}
					if( inches.Contains( '\"' ) ) {
						inches = inches.Substring( 0, inches.Length - 1 );
					}

					// We have to also convert the value that is in an inch-fraction format.
					string[] dividedInches = inches.Split( new char[] { ',' } );
					int plusInches = 0;
					if( int.TryParse( dividedInches[ 0 ], out plusInches ) ) { // Sometimes it's zero and then there won't be any '-' found
					    inchesFromFeet += plusInches;
					}
					if(dividedInches.Length > 1) {
					    inches = inchesFromFeet + "," + dividedInches[1];
					}
					else {
						inches = inchesFromFeet.ToString();
					}
				}

				// Text with no foot mark and no fraction is passed through as inches, for example
				// "9" becomes 9 with an inch mark.
				if( dividedByFeetInches.Length == 1 && !dividedByFraction[ 0 ].Contains( '\'' ) ) {
					inches = dividedByFeetInches[ 0 ];                                                
				}

				dividedByFraction[ 0 ] = inches;
				// Any fraction parts split off at the backslash are put back after the whole
				// inches, separated by spaces.
				inches = string.Join( " ", dividedByFraction );

				if( !inches.Contains( '\"' ) ) {
					inches += "\"";
				}
			}

			return inches;
		}
		
		/// <summary>
		/// Gets the customized rebar points.
		/// </summary>
		/// <param name="rebarsPoints">The list of rebar points.</param>
		/// <param name="startRebarIndex">The inclusive start index.</param>
		/// <param name="endRebarIndex">The exclusive end index.</param>
		/// <param name="customPosition">The custom position.</param>
		/// <param name="startPoint">The start point.</param>
		/// <param name="endPoint">The end point.</param>
		/// <param name="createNormalVector">if set to <c>true</c> [create normal vector].</param>
		/// <returns>A list of points.</returns>
		private static List<Point> GetCustomizedRebarPoints(List<List<Point>> rebarsPoints, int startRebarIndex, int endRebarIndex, double customPosition, Point startPoint, Point endPoint, bool createNormalVector)
		{	// Note: Because splines are used instead of section lines the custom position isn't really the same anymore
			//  but it can be emulated in a way by taking the overall length of the longest bar / 2 * custom position.
			Point firstPoint = rebarsPoints[ startRebarIndex ][ 0 ];
			Point secondPoint = rebarsPoints[ startRebarIndex ][ rebarsPoints[ startRebarIndex ].Count - 1 ];
			// A closed shape has equal first and last points, so the point before the last is used
			// to get a line with a real direction.
			if( firstPoint.Equals( secondPoint ) && rebarsPoints[ 0 ].Count > 2 ) {
				secondPoint = rebarsPoints[ startRebarIndex ][ rebarsPoints[ startRebarIndex ].Count - 2 ]; // Take the point before it
			}

			Line firstToLastRebarLine = new Line(firstPoint, secondPoint);
		    
		    // Get the distance to the closest rebar that mustn't need to move.
		    Point closestP = new Point(rebarsPoints[ endRebarIndex ][ 0 ]); // Should be the first point of the rebar geometry. 
		    double distToRebar = Distance.PointToLine(closestP, firstToLastRebarLine);
		    int longestRebarIndex = GetIndexOfLongestRebarFromList(rebarsPoints, startRebarIndex, endRebarIndex);
		    double longestLenToFirstRebarLine = Distance.PointToLine(rebarsPoints[longestRebarIndex][0], firstToLastRebarLine);

			// Calculate the zero point shift.
			double shift = ( distToRebar ) * customPosition - longestLenToFirstRebarLine;
		    Line splineLine = new Line(startPoint, endPoint);
			Vector splineDirect = null;
			if(createNormalVector)
			{
				// This rotates the direction by 90 degrees in XY and keeps its Z component.
				splineDirect = new Vector(-splineLine.Direction.Y, splineLine.Direction.X, splineLine.Direction.Z);
			}
			else
			{
				splineDirect = splineLine.Direction;
			}
		    // The direction vector is scaled to the shift length, and every point of the longest
		    // bar is moved by it.
		    splineDirect.Normalize(shift); 
			
            List<Point> points = new List<Point>();
            for(int i = 0; i < rebarsPoints[longestRebarIndex].Count; i++)
            {
                // The points are copied so the input bar points stay in place.
                Point translatedPoint = new Point(rebarsPoints[longestRebarIndex][i].X, rebarsPoints[longestRebarIndex][i].Y, 
                                                    rebarsPoints[longestRebarIndex][i].Z);
                translatedPoint.Translate(splineDirect.X, splineDirect.Y, splineDirect.Z);
                points.Add(translatedPoint);
            }

			return points;
		}

		/// <summary>
		/// Gets the drawing dimension format.
		/// </summary>
		/// <returns>The format as <see cref="DimensionSetBaseAttributes.DimensionValueFormats"/></returns>
		private static DimensionSetBaseAttributes.DimensionValueFormats GetFormat(int format)
		{
			DimensionSetBaseAttributes.DimensionValueFormats dimFormat = DimensionSetBaseAttributes.DimensionValueFormats.NoDecimals;
			if( format == 1 )
			{
				dimFormat = DimensionSetBaseAttributes.DimensionValueFormats.OneOptionalDecimal;
			}
			else if( format == 2 )
			{
				dimFormat = DimensionSetBaseAttributes.DimensionValueFormats.OneDecimal;
			}
			else if( format == 3 )
			{
				dimFormat = DimensionSetBaseAttributes.DimensionValueFormats.TwoOptionalDecimals;
			}
			else if( format == 4 )
			{
				dimFormat = DimensionSetBaseAttributes.DimensionValueFormats.TwoDecimals;
			}
			else if( format == 5 )
			{
				dimFormat = DimensionSetBaseAttributes.DimensionValueFormats.ThreeOptionalDecimals;
			}
			else if( format == 6 )
			{
				dimFormat = DimensionSetBaseAttributes.DimensionValueFormats.ThreeDecimals;
			}
			else if( format == 7 )
			{
				dimFormat = DimensionSetBaseAttributes.DimensionValueFormats.Fractions;
			}

			return dimFormat;
		}
				
		/// <summary>
		/// Gets the drawing dimension precision.
		/// </summary>
		/// <returns>The precision as <see cref="DimensionSetBaseAttributes.DimensionValuePrecisions"/></returns>
		private static DimensionSetBaseAttributes.DimensionValuePrecisions GetPrecision(int precision)
		{
			DimensionSetBaseAttributes.DimensionValuePrecisions dimPrecision = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerOne;
			if(precision == 1)
			{
				dimPrecision = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerTwo;
			}
			else if(precision == 2)
			{
				dimPrecision = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerThree;
			}
			else if(precision == 3)
			{
				dimPrecision = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerFour;
			}
			else if(precision == 4)
			{
				dimPrecision = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerEight;
			}
			else if(precision == 5)
			{
				dimPrecision = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerSixteen;
			}
			else if(precision == 6)
			{
				dimPrecision = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerThirtyTwo;
			}
			else if(precision == 7)
			{
				dimPrecision = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerTen;
			}
			else if(precision == 8)
			{
				dimPrecision = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerHundred;
			}
			else if(precision == 9)
			{
				dimPrecision = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerThousand;
			}
			
			return dimPrecision;
		}
				
		/// <summary>
		/// Gets the drawing dimension units.
		/// </summary>
		/// <returns>The units as <see cref="DimensionSetBaseAttributes.DimensionValueUnits"/></returns>
		private static DimensionSetBaseAttributes.DimensionValueUnits GetUnits(int units, double distance)
		{
			// Unknown unit codes fall back to Automatic; likewise unknown format and precision
			// codes fall back to NoDecimals and OnePerOne.
			DimensionSetBaseAttributes.DimensionValueUnits dimUnits = DimensionSetBaseAttributes.DimensionValueUnits.Automatic;
			if(units == 1)
			{
				dimUnits = DimensionSetBaseAttributes.DimensionValueUnits.Millimeter;
			}
			else if(units == 2)
			{
				dimUnits = DimensionSetBaseAttributes.DimensionValueUnits.Centimeter;
			}
			else if(units == 3)
			{
				dimUnits = DimensionSetBaseAttributes.DimensionValueUnits.Meter;
			}
			else if( units == 4 || units == 5 ) //  6'-5" or 5\5 or 5\5/2225 All the same
			{   
				// Codes 4 and 5 give the same units here; they only differ in the text handling
				// after formatting.
				dimUnits = DimensionSetBaseAttributes.DimensionValueUnits.Inch;
			}
			else if( units == 6 )
			{   // Centimeters or meters depending on the distance
				dimUnits = DimensionSetBaseAttributes.DimensionValueUnits.Centimeter;
				// Code 6 gives centimeters below 1000 and meters at 1000 or more.
				if( Compare.GE( distance, 1000 ) ) {
					dimUnits = DimensionSetBaseAttributes.DimensionValueUnits.Meter;
				}
			}
			
			return dimUnits;
		}

		/// <summary>
		/// Gets the longest line of an rebar(s) in the specified geometries.
		/// </summary>
		/// <param name="rebarGeometry">The model rebar geometry for which we look for the longest line.</param>
		/// <param name="longestSide">The line segment representing the longest side of a rebar.</param>
		private static void GetLongestRebarGeometrySide2D(RebarGeometry rebarGeometry, ref LineSegment longestSide)
		{
			if(rebarGeometry != null)
			{
				ArrayList points = rebarGeometry.Shape.Points;
				double currLineLength = double.MinValue;
				if(points.Count >= 2)
				{
					for(int pIndex = 0; pIndex < points.Count - 1; ++pIndex)
					{
						Point p1 = points[ pIndex ] as Point;
						Point p2 = points[ pIndex+1 ] as Point;
						double len = Geo.GetDistanceBeetveenTwoPoints2D( p1, p2 );
						// The comparison is strict, so on a tie the first side wins. With a null
						// geometry or fewer than two points, longestSide is left as passed in.
						if(Compare.GT(len, currLineLength))
						{
							currLineLength = len;
                            longestSide = new LineSegment(p1, p2);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Gets the maximum difference between a list of absolute distances and a list of segments.
		/// </summary>
		/// <param name="segmentsWithoutHooks">The list of segments without hooks.</param>
		/// <param name="lengths">The list that contains the distances.</param>
		/// <returns>The maximum difference found by subtracting the values of both lists.</returns>
		private static double GetMaxDifference( List<SegmentData> segmentsWithoutHooks, List<double> lengths )
		{
			double maxDifference = 0;
			for( int i = 0; i < segmentsWithoutHooks.Count; i++ )
			{
				// Only the overlapping part of the two lists is compared; extra items are ignored,
				// and an empty list gives 0.
				if( lengths.Count > i )
				{
				    var length = Math.Abs(segmentsWithoutHooks[i].Length - lengths[i]);
					if(Compare.GT(length, maxDifference))
					{
						maxDifference = length;
					}
				}
			}
			return maxDifference;
		}
	}
}
