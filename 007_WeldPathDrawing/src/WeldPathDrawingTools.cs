namespace WeldPathDrawing
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;

	using Tekla.Structures.Datatype;
	using Tekla.Structures.Dialog;
	using Tekla.Structures.Dialog.UIControls;
	using Tekla.Structures.Drawing;
	using Tekla.Structures.Geometry3d;
	using Tekla.Structures.Model;
	using Tekla.Structures.Solid;

	using Distance = Tekla.Structures.Geometry3d.Distance;
	using DrawingPart = Tekla.Structures.Drawing.Part;
	using Line = Tekla.Structures.Geometry3d.Line;
	using ModelObject = Tekla.Structures.Model.ModelObject;
	using Part = Tekla.Structures.Model.Part;
	using Plugin = Tekla.Structures.Drawing.Plugin;
	using Point = Tekla.Structures.Geometry3d.Point;
	using Polygon = Tekla.Structures.Model.Polygon;
	using View = Tekla.Structures.Drawing.View;

	/// <summary>
	/// Represents the Weld Path Drawing tools.
	/// </summary>
	public class WeldPathDrawingTools
	{
		/// <summary>
		/// What the weld paths are created for: the createWeldPath values of the dialog.
		/// </summary>
		public enum weldPathCreatedWithDataOptions
		{
			Part = 0,
			View = 1,
			Drawing = 2,
			DrawingList = 3,
		}

		/// <summary>
		/// The host's environment (its texts and localization files).
		/// </summary>
		private static Tekla.Structures.TeklaStructures.EnvironmentVariables TeklaStructuresEnvironment => Tekla.Structures.TeklaStructures.Environment;

		/// <summary>
		/// The epsilon one.
		/// </summary>
		private const double EpsilonOne = 0.1;

		/// <summary>
		/// The distance epsilon.
		/// </summary>
		private const double DistanceEpsilon = 0.0001;

		/// <summary>
		/// The angular epsilon.
		/// </summary>
		private const double AngularEpsilon = 0.0017453292519943296;

		/// <summary>
		/// The user defined attributes field name for pattern line.
		/// </summary>
		private const string UdaPropertyField = "Weld Path";

		/// <summary>
		/// The pattern line symbol file.
		/// </summary>
		private const string SymbolFile = "PatternLineSymbols";

		/// <summary>
		/// The pattern line plugin name.
		/// </summary>
		private const string PatternLinePluginName = "Pattern line";

		/// <summary>
		/// The user defined attributes field value for pattern line.
		/// </summary>
		private const int UdaPropertyValue = 1;

		/// <summary>
		/// The broken weld list (from bad modelling), in order for the no longer associative welds not to be drawn.
		/// </summary>
		public static List<int> BrokenWeldList = new List<int>();

		/// <summary>
		/// The progress percent.
		/// </summary>
		public static int ProgressPercent;

		/// <summary>
		/// The progress drawing.
		/// </summary>
		public static double ProgressDrawing;

		/// <summary>
		/// The progress view.
		/// </summary>
		public static double ProgressView;

		/// <summary>
		/// The progress weld.
		/// </summary>
		public static double ProgressWeld;

		/// <summary>
		/// The progress unit drawing.
		/// </summary>
		public static double ProgressUnitDrawing;

		/// <summary>
		/// The progress unit view.
		/// </summary>
		public static double ProgressUnitView;

		/// <summary>
		/// The seam invisible shop.
		/// </summary>
		public static string SeamInvisibleShop;

		/// <summary>
		/// The seam invisible site.
		/// </summary>
		public static string SeamInvisibleSite;

		/// <summary>
		/// The seam visible shop.
		/// </summary>
		public static string SeamVisibleShop;

		/// <summary>
		/// The seam visible site.
		/// </summary>
		public static string SeamVisibleSite;

		/// <summary>
		/// The solid part list.
		/// </summary>
		public static SortedList<int, Solid> SolidPartList = new SortedList<int, Solid>();

		/// <summary>
		/// The tee invisible shop.
		/// </summary>
		public static string TeeInvisibleShop;

		/// <summary>
		/// The tee invisible site.
		/// </summary>
		public static string TeeInvisibleSite;

		/// <summary>
		/// The tee visible shop.
		/// </summary>
		public static string TeeVisibleShop;

		/// <summary>
		/// The tee visible site.
		/// </summary>
		public static string TeeVisibleSite;

		/// <summary>
		/// Gets or sets the drawing handler.
		/// </summary>
		/// <value>
		/// The drawing handler.
		/// </value>
		public static DrawingHandler DrawingHandler { get; set; }

		/// <summary>
		/// Gets or sets the model.
		/// </summary>
		/// <value>
		/// The model.
		/// </value>
		public static Model Model { get; set; }

		/// <summary>
		/// Gets or sets the weld path drawing data.
		/// </summary>
		/// <value>
		/// The weld path drawing data.
		/// </value>
		public static WeldPathDrawingPlugin.WeldPathDrawingData WeldPathDrawingData { get; set; }

		/// <summary>
		/// The delete path.
		/// </summary>
		/// <param name="patternLineDeleteOption">
		/// The pattern line delete option.
		/// </param>
		public static void DeletePath(Attributes.PatternLineDeleteOptions patternLineDeleteOption)
		{
			// A value of 3 works on the drawings selected in the list; any other value works on
			// the open drawing.
			if (WeldPathDrawingData.createWeldPath != 3)
			{
				DeleteFromActiveDrawing(patternLineDeleteOption);
			}
			else
			{
				DeleteFromSelectedDrawings(patternLineDeleteOption);
			}
		}

		/// <summary>
		/// The draw parallel weld path.
		/// </summary>
		/// <param name="viewbase">
		/// The view base.
		/// </param>
		/// <param name="weldPropertiesList">
		/// The weld properties list.
		/// </param>
		/// <param name="divProcent">
		/// The div procent.
		/// </param>
		/// <returns>
		/// The draw parallel weld path.
		/// </returns>
		public static bool DrawParallelWeldPath(ViewBase viewbase, List<WeldDesignProperties> weldPropertiesList, int divProcent)
		{
			bool result = true;

			var view = viewbase as View;

			if (view != null)
			{
				// One third of the view's share goes to this stage. The gathering loop and the
				// end-on symbols take the other two thirds.
				double unitProgressWeld = ProgressUnitView / 3;
				double progressWeld = 0;
				double weldCount = weldPropertiesList.Count;

				foreach (WeldDesignProperties sizeAndSymbol in weldPropertiesList)
				{
					// Cancellation skips the remaining welds without breaking the loop, and
					// skipped welds report no progress.
					if (Attributes.BackgroundWorkerForm.CancellationPending)
					{
						continue;
					}

					// Holds the two segment ends; DrawUsingPlugin appends a third point.
					var transformedPointList = new PointList { sizeAndSymbol.LineSegment.Point1, sizeAndSymbol.LineSegment.Point2 };

					string symbolIndex;

					// Every condition other than Seam, Other included, takes the tee symbols.
					if (sizeAndSymbol.SegmentCondition == SegmentCondition.Seam)
					{
						if (sizeAndSymbol.Visibility == Visibility.Visible)
						{
							symbolIndex = sizeAndSymbol.WeldPhysicalProperties.ShopWeld ? WeldPathDrawingData.seamVisibleShop : WeldPathDrawingData.seamVisibleSite;
						}
						else
						{
							symbolIndex = sizeAndSymbol.WeldPhysicalProperties.ShopWeld ? WeldPathDrawingData.seamInvisibleShop : WeldPathDrawingData.seamInvisibleSite;
						}
					}
					else
					{
						if (sizeAndSymbol.Visibility == Visibility.Visible)
						{
							symbolIndex = sizeAndSymbol.WeldPhysicalProperties.ShopWeld ? WeldPathDrawingData.teeVisibleShop : WeldPathDrawingData.teeVisibleSite;
						}
						else
						{
							symbolIndex = sizeAndSymbol.WeldPhysicalProperties.ShopWeld ? WeldPathDrawingData.teeInvisibleShop : WeldPathDrawingData.teeInvisibleSite;
						}
					}

					// A symbol option left unset (null) draws nothing for this piece, but progress
					// still advances.
					if (symbolIndex != null)
					{
						double patternSize = sizeAndSymbol.PathSize;
						result = DrawUsingPlugin(view, transformedPointList, symbolIndex, patternSize);
					}

					progressWeld++;
					// Worked: ProgressView 40, ProgressWeld 10, 5 of 10 welds and a third of 10
					// give 40 + 10 + 5 = 55. The cast drops any fraction.
					ProgressPercent = (int)(ProgressView + ProgressWeld + ((progressWeld / weldCount) * unitProgressWeld));
					Attributes.BackgroundWorkerForm.ReportProgress(ProgressPercent);
				}

				// Advances the offset so DrawWeldPathPerpendicular reports after this stage.
				ProgressWeld += unitProgressWeld;
			}

			return result;
		}

		/// <summary>
		/// Gets the priority to draw list.
		/// </summary>
		/// <param name="weldDesignList">
		/// The weld design list.
		/// </param>
		/// <returns>
		/// List with weld design properties in priority.
		/// </returns>
		public static List<WeldDesignProperties> GetPriorityToDrawList(List<WeldDesignProperties> weldDesignList)
		{
			// Removes from each entry the parts that later collinear entries cover in the view
			// plane, so on overlap the entry later in the list wins. The caller sorts by Z first.
			// The list passed in is changed: entries are inserted and removed, and their segments
			// are reshaped.
			List<WeldDesignProperties> priorityWeldList = new List<WeldDesignProperties>();
			for (int i = 0; i < weldDesignList.Count - 1; i++)
			{
				LineSegment firstSegment = weldDesignList[i].LineSegment;

				for (int j = i + 1; j < weldDesignList.Count; j++)
				{
					LineSegment secondSegment = weldDesignList[j].LineSegment;
					if (!ObjectExtensions.EqualPoint2D(secondSegment.Point1, secondSegment.Point2))
					{
						bool collinear = AreSegmentsCollinear(firstSegment, secondSegment);

						if (collinear)
						{
							LineSegment lineSegmentDifferenceSecond;
							// LineSegmentDifference swaps the ends of both segments in place so
							// they run low to high. This also reorders the segment stored in entry
							// j.
							LineSegment lineSegmentDifferenceFirst = LineSegmentDifference(firstSegment, secondSegment, out lineSegmentDifferenceSecond);

							// Null means entry i is fully covered by entry j, so it is dropped and
							// no further j is checked.
							if (lineSegmentDifferenceFirst == null)
							{
								firstSegment = null;
								break;
							}

							if (!ObjectExtensions.EqualSegment(firstSegment, lineSegmentDifferenceFirst))
							{
								firstSegment = new LineSegment(lineSegmentDifferenceFirst.Point1, lineSegmentDifferenceFirst.Point2);
							}

							// A j lying strictly inside i cuts it in two. Worked: i at 0..100 and
							// j at 40..60 leave 0..40 in firstSegment and 60..100 as a new entry
							// with i's properties at i + 1. The insert shifts the current j up by
							// one, so the inner loop meets the same j again on its next step, and
							// the tail gets its own outer pass later.
							if (lineSegmentDifferenceSecond != null && !ObjectExtensions.EqualPoint(lineSegmentDifferenceSecond.Point1, lineSegmentDifferenceSecond.Point2))
							{
								WeldDesignProperties newWeldDesignProperties = new WeldDesignProperties(weldDesignList[i]) { LineSegment = lineSegmentDifferenceSecond };
								weldDesignList.Insert(i + 1, newWeldDesignProperties);
							}
						}
					}
					else
					{
						// An entry whose ends coincide in 2D has no extent in the view and is
						// removed from the list itself. j is stepped back so the entry shifted
						// into slot j is not skipped.
						weldDesignList.Remove(weldDesignList[j]);
						j--;
					}
				}

				// Pieces whose ends lie within EpsilonOne (0.1) of each other in the view plane
				// are dropped.
				if (firstSegment != null && !ObjectExtensions.EqualPoint2D(firstSegment.Point1, firstSegment.Point2, EpsilonOne))
				{
					weldDesignList[i].LineSegment = new LineSegment(firstSegment.Point1, firstSegment.Point2);
					priorityWeldList.Add(weldDesignList[i]);
				}
			}

			// The outer loop stops before the last entry, so that entry is never trimmed. It wins
			// every overlap and is kept whole when it is long enough.
			if (weldDesignList.Count != 0)
			{
				LineSegment lastWeldDesignSegment = weldDesignList[weldDesignList.Count - 1].LineSegment;
				if (lastWeldDesignSegment != null && !ObjectExtensions.EqualPoint2D(lastWeldDesignSegment.Point1, lastWeldDesignSegment.Point2, EpsilonOne))
				{
					priorityWeldList.Add(weldDesignList[weldDesignList.Count - 1]);
				}
			}

			// Z is set to 0 on the kept segments' points in place.
			priorityWeldList = BringAllSegmentsInSameDepth(priorityWeldList);

			return priorityWeldList;
		}

		/// <summary>
		/// Get connection to current drawing and make the changes on it.
		/// </summary>
		/// <param name="drawingHandler">
		/// The drawing Handler.
		/// </param>
		/// <param name="showMessage">
		/// The show Message.
		/// </param>
		/// <returns>
		/// Informs about the availability of the current drawing
		/// </returns>
		public static bool GetTeklaDrawingConnection(DrawingHandler drawingHandler, bool showMessage)
		{
			var result = false;

			if (!drawingHandler.GetConnectionStatus())
			{
				if (showMessage)
				{
					string warning = TeklaStructuresEnvironment.Localization.GetText("albl_Tekla_Structures");
					string warningMessage = TeklaStructuresEnvironment.Localization.GetText("albl_Connection_To_Tekla_drawing_Fail");
					MessageBox.Show(warningMessage, warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				// When connected, the result is true only if a drawing is also open.
				result = CheckDrawingStatus(drawingHandler, showMessage);
			}

			return result;
		}

		/// <summary>
		/// Gets the weld path in segments.
		/// </summary>
		/// <param name="baseWeld">
		/// The base weld.
		/// </param>
		/// <returns>
		/// Weld Path in Segments.
		/// </returns>
		public static List<GrouppedSegments> GetWeldPathInSegments(BaseWeld baseWeld)
		{
			List<LineSegment> lineSegmentList = new List<LineSegment>();

			if (baseWeld != null)
			{
				List<LineSegment> pathSegments = new List<LineSegment>();

				ArrayList weldGeometries = baseWeld.GetWeldGeometries();
				foreach (object weldGeometryObject in weldGeometries)
				{
					Tekla.Structures.Model.Welding.WeldGeometry weldGeometry = weldGeometryObject as Tekla.Structures.Model.Welding.WeldGeometry;
					if (weldGeometry != null)
					{
						ArrayList polygons = weldGeometry.Polygons;
						// Every polygon of every weld geometry adds its edges, in global
						// coordinates.
						GetSegmentsFromPolygons(baseWeld.GetCoordinateSystem(), polygons, ref pathSegments);
					}
				}

				// Continuous welds use the polygon edges as they are. Other welds are clipped to
				// the weld solid, so only the welded stretches remain.
				if (baseWeld.IntermittentType == BaseWeld.WeldIntermittentTypeEnum.CONTINUOUS)
				{
					lineSegmentList = pathSegments;
				}
				else
				{
					lineSegmentList = GetSegmentsFromSolidIntersection(baseWeld.GetSolid(), pathSegments);
				}
			}

			// A null weld gives no path segments and no faces, so the result is empty.
			List<GrouppedSegments> grouppedSegments = new List<GrouppedSegments>();
			List<Face> weldFaces = GetWeldFaces(baseWeld);
			foreach (LineSegment weldSegment in lineSegmentList)
			{
				LineSegment representativeSegment = weldSegment;

				// Each path segment starts a group. A face edge of the weld solid joins the group
				// when it is parallel to the current representative, lies in its face's plane, and
				// is an edge of a face reached so far. It must also not already be in this or an
				// earlier group, nor be a reversed copy of a path segment.
				List<Face> reprezentativeFaces = GetReprezentativeFaces(weldFaces, representativeSegment);

				List<LineSegment> representativeList = new List<LineSegment> { representativeSegment };
				
				GrouppedSegments grouppedSegmen = new GrouppedSegments(representativeList);

				foreach (Face weldFace in weldFaces)
				{
					GeometricPlane plane = new GeometricPlane(GetFacePoint(weldFace), weldFace.Normal);

					LoopEnumerator weldLoopEnumerator = weldFace.GetLoopEnumerator();

					List<Point> pointsCollection = new List<Point>();

					while (weldLoopEnumerator.MoveNext())
					{
						VertexEnumerator weldVertexEnumerator = weldLoopEnumerator.Current.GetVertexEnumerator();

						while (weldVertexEnumerator.MoveNext())
						{
							pointsCollection.Add(weldVertexEnumerator.Current);
						}
					}

					for (int j = 0; j < pointsCollection.Count; j++)
					{
						// The last vertex joins back to the first to close the loop.
						LineSegment verifiedSegment = j != pointsCollection.Count - 1
							? new LineSegment(pointsCollection[j], pointsCollection[j + 1])
							: new LineSegment(pointsCollection[j], pointsCollection[0]);

						if (IsPointOnFacePlane(plane, verifiedSegment.Point1)
							&& IsPointOnFacePlane(plane, verifiedSegment.Point2)
							&& Parallel.LineSegmentToLineSegment(verifiedSegment, representativeSegment)
							&& IsSegmentFromReprezentativeFaces(reprezentativeFaces, verifiedSegment)
							&& !grouppedSegmen.Segments.Contains(verifiedSegment)
							&& !grouppedSegmen.Segments.Contains(new LineSegment(verifiedSegment.Point2, verifiedSegment.Point1))
							&& !IsAlreadyAdded(grouppedSegments, verifiedSegment)
							&& !IsWeldSegmentCopy(lineSegmentList, verifiedSegment))
						{
							grouppedSegmen.Segments.Add(verifiedSegment);

							// The added edge becomes the new representative and its faces join the
							// set, so the group can spread across the solid face by face. The
							// order of weldFaces therefore affects which edges are reached.
							representativeSegment = new LineSegment(verifiedSegment.Point1, verifiedSegment.Point2);
							reprezentativeFaces.AddRange(GetReprezentativeFaces(weldFaces, representativeSegment));
						}
					}
				}

				grouppedSegments.Add(grouppedSegmen);
			}

			return grouppedSegments;
		}

		/// <summary>
		/// Check if the segment is an edge of one of the representative faces.
		/// </summary>
		/// <param name="reprezentativeFaces">
		/// The representative faces.
		/// </param>
		/// <param name="segment">
		/// The segment.
		/// </param>
		/// <returns>
		/// True if the segment is an edge of a representative face.
		/// </returns>
		private static bool IsSegmentFromReprezentativeFaces(List<Face> reprezentativeFaces, LineSegment segment)
		{
			bool result = false;

			foreach (Face face in reprezentativeFaces)
			{
				LoopEnumerator loopEnumerator = face.GetLoopEnumerator();

				List<Point> pointsCollection = new List<Point>();

				while (loopEnumerator.MoveNext())
				{
					VertexEnumerator vertexEnumerator = loopEnumerator.Current.GetVertexEnumerator();

					while (vertexEnumerator.MoveNext())
					{
						pointsCollection.Add(vertexEnumerator.Current);
					}
				}

				for (int i = 0; i < pointsCollection.Count; i++)
				{
					LineSegment faceSegment = i != pointsCollection.Count - 1
						? new LineSegment(pointsCollection[i], pointsCollection[i + 1])
						: new LineSegment(pointsCollection[i], pointsCollection[0]);

					if (ObjectExtensions.EqualSegment(faceSegment, segment))
					{
						result = true;
						break;
					}
				}

				if (result)
				{
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Get the faces which have the representative segment as edge.
		/// </summary>
		/// <param name="faces">
		/// The faces.
		/// </param>
		/// <param name="reprezentativeSegment">
		/// The representative segment.
		/// </param>
		/// <returns>
		/// List with representative faces.
		/// </returns>
		private static List<Face> GetReprezentativeFaces(List<Face> faces, LineSegment reprezentativeSegment)
		{
			List<Face> reprezentativeFaces = new List<Face>();

			foreach (Face face in faces)
			{
				LoopEnumerator loopEnumerator = face.GetLoopEnumerator();

				List<Point> pointsCollection = new List<Point>();

				while (loopEnumerator.MoveNext())
				{
					VertexEnumerator vertexEnumerator = loopEnumerator.Current.GetVertexEnumerator();

					while (vertexEnumerator.MoveNext())
					{
						pointsCollection.Add(vertexEnumerator.Current);
					}
				}

				for (int i = 0; i < pointsCollection.Count; i++)
				{
					LineSegment faceSegment = i != pointsCollection.Count - 1
						? new LineSegment(pointsCollection[i], pointsCollection[i + 1])
						: new LineSegment(pointsCollection[i], pointsCollection[0]);

					if (ObjectExtensions.EqualSegment(faceSegment, reprezentativeSegment))
					{
						reprezentativeFaces.Add(face);
						break;
					}
				}
			}

			return reprezentativeFaces;
		}

		/// <summary>
		/// Check if the segment is a reversed copy of one of the weld segments.
		/// </summary>
		/// <param name="weldsSegments">
		/// The welds segments.
		/// </param>
		/// <param name="segment">
		/// The segment.
		/// </param>
		/// <returns>
		/// True if the segment is a copy.
		/// </returns>
		private static bool IsWeldSegmentCopy(List<LineSegment> weldsSegments, LineSegment segment)
		{
			bool result = false;

			// Only the reversed orientation is tested. A segment equal to a path segment in the
			// same orientation is not treated as a copy here.
			foreach (LineSegment weldSegment in weldsSegments)
			{
				if (ObjectExtensions.EqualSegment(segment, new LineSegment(weldSegment.Point2, weldSegment.Point1)))
				{
					result = true;
				}
			}

			return result;
		}

		/// <summary>
		/// Check if the segment is already added in a group.
		/// </summary>
		/// <param name="grouppedReprezentativeSegments">
		/// The groupped representative segments.
		/// </param>
		/// <param name="segment">
		/// The segment.
		/// </param>
		/// <returns>
		/// True if the segment is already added.
		/// </returns>
		private static bool IsAlreadyAdded(List<GrouppedSegments> grouppedReprezentativeSegments, LineSegment segment)
		{
			bool result = false;

			foreach (GrouppedSegments grouppedSegment in grouppedReprezentativeSegments)
			{
				foreach (LineSegment groupSegment in grouppedSegment.Segments)
				{
					if (ObjectExtensions.EqualSegment(groupSegment, segment))
					{
						result = true;
					}
				}

				if (result)
				{
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Get the first point of a face.
		/// </summary>
		/// <param name="face">
		/// The face.
		/// </param>
		/// <returns>
		/// The face point.
		/// </returns>
		private static Point GetFacePoint(Face face)
		{
			Point facePoint = null;

			LoopEnumerator loopEnumerator = face.GetLoopEnumerator();
			// Returns the first vertex of the first loop that has one, or null for a face without
			// vertices.
			while (loopEnumerator.MoveNext())
			{
				VertexEnumerator vertexEnumerator = loopEnumerator.Current.GetVertexEnumerator();
				while (vertexEnumerator.MoveNext())
				{
					facePoint = vertexEnumerator.Current;
					break;
				}

				if (facePoint != null)
				{
					break;
				}
			}

			return facePoint;
		}

		/// <summary>
		/// Check if the point is on the face plane.
		/// </summary>
		/// <param name="plane">
		/// The plane.
		/// </param>
		/// <param name="point">
		/// The point.
		/// </param>
		/// <returns>
		/// True if the point is on the plane.
		/// </returns>
		private static bool IsPointOnFacePlane(GeometricPlane plane, Point point)
		{
			bool result = false;

			// The line through the point along the plane normal meets the plane at the point's
			// foot. The point is on the plane when the foot and the point match within
			// EqualPoint's tolerance.
			Line normalLine = new Line(point, plane.Normal);
			Point intersectionPoint = Intersection.LineToPlane(normalLine, plane);

			if (intersectionPoint != null && ObjectExtensions.EqualPoint(intersectionPoint, point))
			{
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Get the faces of the weld solid.
		/// </summary>
		/// <param name="baseWeld">
		/// The base weld.
		/// </param>
		/// <returns>
		/// List with weld faces.
		/// </returns>
		private static List<Face> GetWeldFaces(BaseWeld baseWeld)
		{
			List<Face> weldFaces = new List<Face>();

			if (baseWeld != null)
			{
				FaceEnumerator faceEnumerator = baseWeld.GetSolid().GetFaceEnumerator();
				while (faceEnumerator.MoveNext())
				{
					weldFaces.Add(faceEnumerator.Current);
				}
			}

			return weldFaces;
		}

		/// <summary>
		/// Get the segments from the intersection of the solid with the line segments.
		/// </summary>
		/// <param name="solid">
		/// The solid.
		/// </param>
		/// <param name="lineSegmentList">
		/// The line segment list.
		/// </param>
		/// <returns>
		/// List with segments inside the solid.
		/// </returns>
		private static List<LineSegment> GetSegmentsFromSolidIntersection(Solid solid, List<LineSegment> lineSegmentList)
		{
			List<LineSegment> resultSegments = new List<LineSegment>();

			foreach (LineSegment lineSegment in lineSegmentList)
			{
				ArrayList intersectionPoints = solid.Intersect(lineSegment);

				for (int i = 0; i < intersectionPoints.Count; i++)
				{
					// Points are paired as entry and exit, 0-1, 2-3 and so on, which assumes they
					// come in order along the segment. An odd count leaves the last point
					// unpaired: 5 points give two segments.
					bool isEven = i % 2 == 0;
					if (isEven && i < intersectionPoints.Count - 1)
					{
						Point firstPoint = intersectionPoints[i] as Point;
						Point secondPoint = intersectionPoints[i + 1] as Point;

						if (firstPoint != null && secondPoint != null)
						{
							resultSegments.Add(new LineSegment(firstPoint, secondPoint));
						}
					}
				}
			}

			return resultSegments;
		}

		/// <summary>
		/// Get the weld segment alignment relative to the view.
		/// </summary>
		/// <param name="viewBase">
		/// The view base.
		/// </param>
		/// <param name="weldSegment">
		/// The weld segment.
		/// </param>
		/// <returns>
		/// The alignment.
		/// </returns>
		public static Alignment GetWeldSegmentAlignment(ViewBase viewBase, LineSegment weldSegment)
		{
			var view = viewBase as View;
			// A view base that is not a View always gives Otherwise.
			Alignment alignment = Alignment.Otherwise;

			if (view != null)
			{
				GeometricPlane viewPlane = new GeometricPlane(view.DisplayCoordinateSystem);
				LineSegment projectedSegment = Projection.LineSegmentToPlane(weldSegment, viewPlane);

				// Parallel when the projection onto the view plane is within 0.5 of the true
				// length; a segment of length 100 projecting to 99.7 counts. Perpendicular when
				// the projection shrinks to within 0.5 in 2D, meaning it is seen end-on. Anything
				// in between is Otherwise.
				if (Math.Abs(projectedSegment.Length() - weldSegment.Length()) < 0.5)
				{
					alignment = Alignment.Parallel;
				}
				else if (ObjectExtensions.EqualPoint2D(projectedSegment.Point1, projectedSegment.Point2, 0.5))
				{
					alignment = Alignment.Perpendicular;
				}
			}

			return alignment;
		}

		/// <summary>
		/// Get the weld segment condition.
		/// </summary>
		/// <param name="weldSegment">
		/// The weld segment.
		/// </param>
		/// <param name="baseWeld">
		/// The base weld.
		/// </param>
		/// <param name="mainWeldFacesOut">
		/// The main part weld faces.
		/// </param>
		/// <param name="secondaryWeldFacesOut">
		/// The secondary part weld faces.
		/// </param>
		/// <returns>
		/// The segment condition.
		/// </returns>
		public static SegmentCondition GetWeldSegmentCondition(LineSegment weldSegment, BaseWeld baseWeld, out List<GeometricPlane> mainWeldFacesOut, out List<GeometricPlane> secondaryWeldFacesOut)
		{
			SegmentCondition segmentCondition = SegmentCondition.Seam;
			List<GeometricPlane> mainWeldFaces = new List<GeometricPlane>();
			List<GeometricPlane> secondaryWeldFaces = new List<GeometricPlane>();

			if (baseWeld != null)
			{
				var mainPart = baseWeld.MainObject as Part;
				var secondaryPart = baseWeld.SecondaryObject as Part;

				TypeDirection mainDirection = VerifyColiniarCoplanar(weldSegment, mainPart, out mainWeldFaces);
				TypeDirection secondaryDirection = VerifyColiniarCoplanar(weldSegment, secondaryPart, out secondaryWeldFaces);

				// Seam needs a collinear edge on both parts. Tee needs a collinear edge on one
				// part and a face holding the segment on the other. Anything else is Other. A null
				// weld stays Seam, with empty face lists.
				if (mainDirection == TypeDirection.Collinear && secondaryDirection == TypeDirection.Collinear)
				{
					segmentCondition = SegmentCondition.Seam;
				}
				else if ((mainDirection == TypeDirection.Collinear && secondaryDirection == TypeDirection.Coplanar)
				         || (mainDirection == TypeDirection.Coplanar && secondaryDirection == TypeDirection.Collinear))
				{
					segmentCondition = SegmentCondition.Tee;
				}
				else
				{
					segmentCondition = SegmentCondition.Other;
				}
			}

			mainWeldFacesOut = mainWeldFaces;
			secondaryWeldFacesOut = secondaryWeldFaces;

			return segmentCondition;
		}

		/// <summary>
		/// Get the planes of the first list which are not parallel with any plane of the second list.
		/// </summary>
		/// <param name="firstPlanes">
		/// The first planes.
		/// </param>
		/// <param name="secondaryPlanes">
		/// The secondary planes.
		/// </param>
		/// <param name="nonContactPlanes">
		/// The non contact planes.
		/// </param>
		private static void GetNonContactPlanes(List<GeometricPlane> firstPlanes, List<GeometricPlane> secondaryPlanes, out List<GeometricPlane> nonContactPlanes)
		{
			nonContactPlanes = new List<GeometricPlane>();

			for (int i = 0; i < firstPlanes.Count; i++)
			{
				GeometricPlane firstPlane = firstPlanes[i];
				bool isParallel = false;

				for (int j = 0; j < secondaryPlanes.Count; j++)
				{
					// A plane parallel within AngularEpsilon to any plane of the second list is
					// ruled out. The scan continues even after a match.
					if (Parallel.PlaneToPlane(firstPlane, secondaryPlanes[j], AngularEpsilon))
					{
						isParallel = true;
					}
				}

				if (!isParallel)
				{
					nonContactPlanes.Add(firstPlane);
				}
			}
		}

		/// <summary>
		/// Calculate angle of localization form.
		/// </summary>
		/// <param name="attributes">
		/// The attributes.
		/// </param>
		public static void LocalizeForm(Attributes attributes)
		{
			// The file name is taken from the running executable: a host named X.exe loads X.ail.
			string name = Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".ail";
			TeklaStructuresEnvironment.LoadLocalizationFile(name);

			// If translating the form's text returns it unchanged, the .ail file beside the
			// executable is tried. A failure to read that file is ignored, and the form is
			// localized with whatever is loaded.
			if (attributes.Text == TeklaStructuresEnvironment.Localization.GetText(attributes.Text))
			{
				string filePath = Application.StartupPath + Path.DirectorySeparatorChar + name;
				if (File.Exists(filePath))
				{
					try
					{
						TeklaStructuresEnvironment.Localization.LoadAilFile(filePath);
					}
					catch (Exception)
					{
					}
				}
			}

			TeklaStructuresEnvironment.Localization.Localize(attributes);
		}

		/// <summary>
		/// Run delete or insert command for; selected drawing or drawings.
		/// </summary>
		public static void RunForSelectedDrawings()
		{
			DrawingEnumerator drawingList = DrawingHandler.GetDrawingSelector().GetSelected();

			double drawingCount;

			if (drawingList.GetSize() > 0)
			{
				// An open drawing must be closed first. Cancel in the save prompt ends the run
				// with nothing done.
				if (CheckIfTheDrawingIsClose())
				{
					// Integer division: 3 drawings give 33 each and 7 give 14, so the shares add
					// up to less than 100.
					ProgressUnitDrawing = 100 / drawingList.GetSize();
					drawingCount = 0;

					foreach (Drawing drawing in drawingList)
					{
						// Cancellation skips the remaining drawings without breaking the loop, so
						// the enumerator still runs to its end.
						if (Attributes.BackgroundWorkerForm.CancellationPending)
						{
							continue;
						}

						// Only unlocked, up-to-date drawings are opened. The others are logged by
						// localization key and skipped.
						if (!drawing.IsLocked)
						{
							if (drawing.UpToDateStatus == DrawingUpToDateStatus.DrawingIsUpToDate)
							{
								try
								{
									DrawingHandler.SetActiveDrawing(drawing, false);
									drawingCount++;
									RunForDrawing();
									// Closes with true, the same value used when the user answers
									// Yes to saving.
									DrawingHandler.CloseActiveDrawing(true);
								}
								catch (Exception)
								{
									WeldPathDrawingUtility.ErrorMessageList.Add("albl_Not_able_to_open_the_drawing_Please_check_the_status_of_the_drawing");
								}
							}
							else
							{
								WeldPathDrawingUtility.ErrorMessageList.Add("albl_Not_able_to_open_the_drawing_Please_check_the_status_of_the_drawing");
							}
						}
						else
						{
							WeldPathDrawingUtility.ErrorMessageList.Add("albl_The_selected_drawing_is_locked");
						}

						// Counts only drawings that were opened: 2 of 4 opened gives 50.
						ProgressDrawing = (drawingCount / drawingList.GetSize()) * 100;
					}
				}
			}
			else
			{
				string title = "Tekla Structures";
				string warningMessage = TeklaStructuresEnvironment.Localization.GetText("albl_Drawing_not_selected_from_drawing_list");
				MessageBox.Show(warningMessage, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Insert command for active drawing.
		/// </summary>
		public static void RunForDrawing()
		{
			try
			{
				Drawing drawing = DrawingHandler.GetActiveDrawing();

				if (drawing != null)
				{
					// GetAllViews is used here, while deletion walks GetViews.
					DrawingObjectEnumerator sheetEnumerator = drawing.GetSheet().GetAllViews();
					double currentView = 0;
					// Each view gets an equal part of this drawing's share: a share of 25 over 4
					// views gives 6.25.
					ProgressUnitView = ProgressUnitDrawing / sheetEnumerator.GetSize();

					foreach (DrawingObject currentDrawingObject in sheetEnumerator)
					{
						if (Attributes.BackgroundWorkerForm.CancellationPending)
						{
							continue;
						}

						var currentViewBase = currentDrawingObject as ViewBase;
						currentView++;

						RunForView(currentViewBase, sheetEnumerator.GetSize());
						// Set after the view is done, so it marks where the next view's progress
						// starts.
						ProgressView = ProgressDrawing + ((currentView / sheetEnumerator.GetSize()) * ProgressUnitDrawing);
					}
				}
			}
			catch (Exception exception)
			{
				// An exception stops this drawing's remaining views. RunForSelectedDrawings still
				// closes the drawing afterwards.
				WeldPathDrawingUtility.ErrorMessageList.Add(exception.ToString());
			}
		}

		/// <summary>
		/// The run for part.
		/// </summary>
		/// <param name="viewBase">
		/// The view base.
		/// </param>
		/// <param name="drawingObjectList">
		/// The drawing object list.
		/// </param>
		/// <returns>
		/// The run for part.
		/// </returns>
		public static bool RunForPart(ViewBase viewBase, List<DrawingObject> drawingObjectList)
		{
			bool result = false;

			try
			{
				// Works only on a 2D view with exactly two parts. Welds shared by both parts are
				// found by ID.
				if (!Is3DView(viewBase) && drawingObjectList.Count == 2)
				{
					DrawingObject drawingObject = drawingObjectList[0];
					DrawingObject drawingObject2 = drawingObjectList[1];

					ModelObjectEnumerator firstPartWeldsEnumerator = GetWeldsFromPart(drawingObject);

					if (!Attributes.BackgroundWorkerForm.CancellationPending)
					{
						if (firstPartWeldsEnumerator != null)
						{
							ModelObjectEnumerator secondPartWeldsEnumerator = GetWeldsFromPart(drawingObject2);

							if (secondPartWeldsEnumerator != null)
							{
								// The welds are read again with Select in DoDrawPathForWeldList
								// before use, so the enumerators skip instance selection.
								firstPartWeldsEnumerator.SelectInstances = false;
								secondPartWeldsEnumerator.SelectInstances = false;

								if (!Attributes.BackgroundWorkerForm.CancellationPending)
								{
									List<BaseWeld> commonWeldList = GetCommonWeldsFromModel(firstPartWeldsEnumerator, secondPartWeldsEnumerator);

									if (!Attributes.BackgroundWorkerForm.CancellationPending)
									{
										DoDrawPathForWeldList(viewBase, commonWeldList, 1);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				WeldPathDrawingUtility.ErrorMessageList.Add(exception.ToString());
			}

			return result;
		}

		/// <summary>
		/// Insert command for a list of views.
		/// </summary>
		/// <param name="viewBase">
		/// The View Base.
		/// </param>
		/// <param name="divProcent">
		/// The div Procent.
		/// </param>
		public static void RunForView(ViewBase viewBase, int divProcent)
		{
			// 3D views are skipped entirely.
			if (!Is3DView(viewBase))
			{
				try
				{
					System.Type[] allParts = { typeof(DrawingPart) };
					DrawingObjectEnumerator partsFromView = viewBase.GetAllObjects(allParts);
					partsFromView.SelectInstances = false;

					List<BaseWeld> weldList = new List<BaseWeld>();
					// A weld joins two parts and is returned for each of them, so the ID list
					// keeps one copy.
					List<int> weldListId = new List<int>();

					if (!Attributes.BackgroundWorkerForm.CancellationPending)
					{
						foreach (DrawingObject drawingObject in partsFromView)
						{
							if (Attributes.BackgroundWorkerForm.CancellationPending)
							{
								continue;
							}

							var weldList2 = GetWeldsFromPart(drawingObject);
							if (weldList2 != null && weldList2.GetSize() > 0)
							{
								foreach (ModelObject weldObject in weldList2)
								{
									if (Attributes.BackgroundWorkerForm.CancellationPending)
									{
										continue;
									}

									var tempWeld = weldObject as BaseWeld;
									if (tempWeld != null && !weldListId.Contains(tempWeld.Identifier.ID))
									{
										weldList.Add(tempWeld);
										weldListId.Add(tempWeld.Identifier.ID);
									}
								}
							}
						}

						if (!Attributes.BackgroundWorkerForm.CancellationPending && weldList.Count > 0)
						{
							DoDrawPathForWeldList(viewBase, weldList, divProcent);
						}
					}
				}
				catch (Exception exception)
				{
					WeldPathDrawingUtility.ErrorMessageList.Add(exception.ToString());
				}
			}
		}

		/// <summary>
		/// Set units in Tekla regards with xs_imperial_input.
		/// </summary>
		public static void SetUnits()
		{
			bool measurementImperialInput = false;
			// XS_IMPERIAL_INPUT true switches distances to fractional inches; otherwise they are
			// millimetres without fractions. These are static settings of
			// Tekla.Structures.Datatype.Distance, so they apply process-wide.
			Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption("XS_IMPERIAL_INPUT", ref measurementImperialInput);

			if (measurementImperialInput)
			{
				Tekla.Structures.Datatype.Distance.CurrentUnitType = Tekla.Structures.Datatype.Distance.UnitType.INCH;
				Tekla.Structures.Datatype.Distance.UseFractionalFormat = true;
			}
			else
			{
				Tekla.Structures.Datatype.Distance.CurrentUnitType = Tekla.Structures.Datatype.Distance.UnitType.MILLIMETER;
				Tekla.Structures.Datatype.Distance.UseFractionalFormat = false;
			}
		}

		/// <summary>
		/// Create List with complex line symbols.
		/// </summary>
		/// <returns>
		/// Returns a list with complex line symbols.
		/// </returns>
		internal static List<string> CreateListWithComplexLine()
		{
			List<string> symbolNamesList = new List<string>();
			List<string> directoryList = EnvironmentFiles.GetStandardPropertyFileDirectories();
			List<string> multiDirList = EnvironmentFiles.GetMultiDirectoryFileList(directoryList, "clp");

			foreach (var item in multiDirList)
			{
				// Any failure for one file skips only that name.
				try
				{
					FileInfo patLineFile = null;
					patLineFile = EnvironmentFiles.GetAttributeFile(directoryList, item + ".clp");

					string name = patLineFile.Name;

					// The name is cut at the first dot, so "a.b.clp" gives "a".
					int lastIndex = name.IndexOf(".");
					symbolNamesList.Add(name.Remove(lastIndex));
				}
				catch
				{
				}
			}

			return symbolNamesList;
		}

		/// <summary>
		/// Get Segments from Polygons.
		/// </summary>
		/// <param name="weldSystem">
		/// The weld System.
		/// </param>
		/// <param name="polygons">
		/// The polygons.
		/// </param>
		/// <param name="lineSegmentList">
		/// The line Segment List.
		/// </param>
		private static void GetSegmentsFromPolygons(CoordinateSystem weldSystem, ArrayList polygons, ref List<LineSegment> lineSegmentList)
		{
			foreach (var polygonObject in polygons)
			{
				var polygon = polygonObject as Polygon;
				if (polygon != null)
				{
					ArrayList transformedPolygon = polygon.Points;

					List<Point> polyPoints = GetPointsFromArraylist(weldSystem, transformedPolygon);

					// This is an open path of consecutive points with no closing edge, so a
					// polygon of n points gives n - 1 segments (3 points give 2).
					for (int i = 0; i < polyPoints.Count; i++)
					{
						if (i != polyPoints.Count - 1)
						{
							var point1 = polyPoints[i];
							var point2 = polyPoints[i + 1];

							LineSegment lineSegment = new LineSegment(point1, point2);

							lineSegmentList.Add(lineSegment);
						}
					}
				}
			}
		}

		/// <summary>
		/// Getting points from array list using weld system.
		/// </summary>
		/// <param name="weldSystem">
		/// The weld lead system.
		/// </param>
		/// <param name="pointList">
		/// The point list.
		/// </param>
		/// <returns>
		/// List with points.
		/// </returns>
		private static List<Point> GetPointsFromArraylist(CoordinateSystem weldSystem, ArrayList pointList)
		{
			List<Point> resultPolyPoints = new List<Point>();

			TransformationPlane transPlane = new TransformationPlane(weldSystem);
			// The work plane is read once per call, so the result depends on the plane current at
			// that moment.
			TransformationPlane viewPlane = Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();

			foreach (var pointObject in pointList)
			{
				var point = pointObject as Point;
				if (point != null)
				{
					// The current work plane's to-local matrix is applied first, then the weld
					// system's to-global matrix. The order matters unless the work plane is
					// global.
					Point globalPoint = transPlane.TransformationMatrixToGlobal.Transform(viewPlane.TransformationMatrixToLocal.Transform(point));

					resultPolyPoints.Add(globalPoint);
				}
			}

			return resultPolyPoints;
		}

		/// <summary>
		/// Delete symbol in selected drawings.
		/// </summary>
		/// <param name="patternLineDeleteOption">
		/// The pattern line delete option.
		/// </param>
		private static void DeleteFromSelectedDrawings(Attributes.PatternLineDeleteOptions patternLineDeleteOption)
		{
			DrawingEnumerator drawingList = DrawingHandler.GetDrawingSelector().GetSelected();

			double drawingCount;

			if (drawingList.GetSize() > 0)
			{
				if (CheckIfTheDrawingIsClose())
				{
					// Integer division, as in RunForSelectedDrawings: 3 drawings give 33 each.
					ProgressUnitDrawing = 100 / drawingList.GetSize();
					drawingCount = 0;

					foreach (Drawing drawing in drawingList)
					{
						if (Attributes.BackgroundWorkerForm.CancellationPending)
						{
							continue;
						}

						// Opens each selected drawing in turn, without the lock and status checks
						// of RunForSelectedDrawings.
						DrawingHandler.SetActiveDrawing(drawing, false);
						drawingCount++;
						DeleteFromSelectedDrawing(patternLineDeleteOption);
						DrawingHandler.CloseActiveDrawing(true);
						ProgressDrawing = (drawingCount / drawingList.GetSize()) * 100;
					}
				}
			}
			else
			{
				string title = TeklaStructuresEnvironment.Localization.GetText("albl_Tekla_Structures");
				string warningMessage = TeklaStructuresEnvironment.Localization.GetText("albl_Drawing_not_selected_from_drawing_list");
				MessageBox.Show(warningMessage, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Delete symbol in active drawing.
		/// </summary>
		/// <param name="patternLineDeleteOption">
		/// The pattern line delete option.
		/// </param>
		private static void DeleteFromActiveDrawing(Attributes.PatternLineDeleteOptions patternLineDeleteOption)
		{
			// A single drawing owns the whole progress bar.
			ProgressUnitDrawing = 100;
			ProgressDrawing = 0;

			DeleteFromSelectedDrawing(patternLineDeleteOption);
			// The open drawing stays open, so changes are committed here instead of being saved on
			// close.
			DrawingHandler.GetActiveDrawing().CommitChanges();
		}

		/// <summary>
		/// Check if the drawing is close.
		/// </summary>
		/// <returns>
		/// If the drawing exists, close active drawing.
		/// </returns>
		private static bool CheckIfTheDrawingIsClose()
		{
			// True when no drawing is open or the user closed it with Yes or No. Cancel gives
			// false.
			bool result = DrawingHandler.GetActiveDrawing() == null || CloseActiveDrawing();
			return result;
		}

		/// <summary>
		/// Close active drawing.
		/// </summary>
		/// <returns>
		/// Close the active drawing.
		/// </returns>
		private static bool CloseActiveDrawing()
		{
			bool result = false;
			string title = TeklaStructuresEnvironment.Localization.GetText("albl_Save");
			string warningMessage = TeklaStructuresEnvironment.Localization.GetText("albl_Do_you_want_to_save_current_drawing");

			DialogResult messageBoxresult = MessageBox.Show(warningMessage, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);

			// Yes saves and No discards. Cancel or closing the box keeps the drawing open and
			// returns false.
			if (messageBoxresult == DialogResult.Yes)
			{
				DrawingHandler.CloseActiveDrawing(true);
				result = true;
			}
			else if (messageBoxresult == DialogResult.No)
			{
				DrawingHandler.CloseActiveDrawing(false);
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Delete symbol in current drawing.
		/// </summary>
		/// <param name="patternLineDeleteOption">
		/// The pattern line delete option.
		/// </param>
		private static void DeleteFromSelectedDrawing(Attributes.PatternLineDeleteOptions patternLineDeleteOption)
		{
			DrawingObjectEnumerator sheetEnumerator = GetDrawingViewEnum();
			var sheetEnumeratorSize = sheetEnumerator.GetSize();
			double viewCount = 0;

			while (sheetEnumerator.MoveNext())
			{
				double objectCount = 0;
				ProgressUnitView = ProgressUnitDrawing / sheetEnumeratorSize;

				// Sheet children that are not Views are skipped but still count in
				// sheetEnumeratorSize.
				var currentView = sheetEnumerator.Current as View;
				if (currentView != null)
				{
					viewCount++;
					DrawingObjectEnumerator viewEnumerator = currentView.GetAllObjects();
					viewEnumerator.SelectInstances = false;
					double viewEnumeratorsize = viewEnumerator.GetSize();
					// With one drawing (unit 100) over 4 views, the first view gets ProgressView
					// 25, and its objects report from 25 up to 50.
					ProgressView = ProgressDrawing + ((viewCount / sheetEnumeratorSize) * ProgressUnitDrawing);

					while (viewEnumerator.MoveNext())
					{
						objectCount++;
						DeleteDrawingObject(viewEnumerator.Current, patternLineDeleteOption);
						ProgressPercent = (int)(ProgressView + ((objectCount / viewEnumeratorsize) * ProgressUnitView));
						Attributes.BackgroundWorkerForm.ReportProgress(ProgressPercent);
					}
				}
			}
		}

		/// <summary>
		/// Get drawing view enum.
		/// </summary>
		/// <returns>
		/// The DrawingObjectEnumerator.
		/// </returns>
		private static DrawingObjectEnumerator GetDrawingViewEnum()
		{
			DrawingObjectEnumerator drawingObjectEnum = DrawingHandler.GetActiveDrawing().GetSheet().GetViews();
			drawingObjectEnum.SelectInstances = false;
			// Reset before it is handed out, since the caller walks it with MoveNext.
			drawingObjectEnum.Reset();
			return drawingObjectEnum;
		}

		/// <summary>
		/// Check if the Tekla view is 3D.
		/// </summary>
		/// <param name="currentView">
		/// The View.
		/// </param>
		/// <returns>
		/// True if the view is 3D.
		/// </returns>
		private static bool Is3DView(ViewBase currentView)
		{
			bool is3DView = false;

			// Any exception reads as not 3D, and a view base that is not a View is never 3D.
			try
			{
				var planView = currentView as View;
				if (planView != null)
				{
					Vector viewAxisX = planView.ViewCoordinateSystem.AxisX;
					Vector viewAxisY = planView.ViewCoordinateSystem.AxisY;
					Vector viewAxisZ = Vector.Cross(viewAxisX, viewAxisY);

					Vector displayAxisX = planView.DisplayCoordinateSystem.AxisX;
					Vector displayAxisY = planView.DisplayCoordinateSystem.AxisY;
					Vector displayAxisZ = Vector.Cross(displayAxisX, displayAxisY);

					bool isParallelX = Parallel.VectorToVector(displayAxisX, viewAxisX) ||
					                   Parallel.VectorToVector(displayAxisX, viewAxisY) ||
					                   Parallel.VectorToVector(displayAxisX, viewAxisZ);

					bool isParallelY = Parallel.VectorToVector(displayAxisY, viewAxisX) ||
					                   Parallel.VectorToVector(displayAxisY, viewAxisY) ||
					                   Parallel.VectorToVector(displayAxisY, viewAxisZ);

					bool isParallelZ = Parallel.VectorToVector(displayAxisZ, viewAxisX) ||
					                   Parallel.VectorToVector(displayAxisZ, viewAxisY) ||
					                   Parallel.VectorToVector(displayAxisZ, viewAxisZ);

					// A view counts as 3D only if no display axis is parallel to any view axis. A
					// view rotated in its own plane keeps display Z parallel to view Z, so it
					// stays 2D.
					is3DView = !(isParallelX || isParallelY || isParallelZ);
				}
			}
			catch
			{
			}

			return is3DView;
		}

		/// <summary>
		/// Add properties to weld design list.
		/// </summary>
		/// <param name="pointPositionIndex">
		/// The point position index.
		/// </param>
		/// <param name="pointPositionIndexNext">
		/// The point position index next.
		/// </param>
		/// <param name="transformedFirstPosition">
		/// The transformed first position.
		/// </param>
		/// <param name="transformedSecondPosition">
		/// The transformed second position.
		/// </param>
		/// <param name="weldDesignProperties">
		/// The weld design properties.
		/// </param>
		/// <param name="lineSegmentToViewTransformed">
		/// The line segment to view transformed.
		/// </param>
		/// <param name="weldDesignPropertiesList">
		/// The weld design properties list.
		/// </param>
		/// <param name="isVisible">
		/// The is visible.
		/// </param>
		/// <param name="isHidden">
		/// The is hidden.
		/// </param>
		private static void AddWeldDesignPropertiesToList(double pointPositionIndex, double pointPositionIndexNext, double transformedFirstPosition, double transformedSecondPosition, WeldDesignProperties weldDesignProperties, LineSegment lineSegmentToViewTransformed, ref List<WeldDesignProperties> weldDesignPropertiesList, ref bool isVisible, ref bool isHidden)
		{
			bool condition;
			// The range between the two positions may run either way. The whole segment is hidden
			// only if both of its end positions fall inside the range. Worked: a range from 50 to
			// 0 with ends at 10 and 40 is covered, so one Hide entry is added.
			if (pointPositionIndex > pointPositionIndexNext)
			{
				condition = pointPositionIndex >= transformedFirstPosition
				            && pointPositionIndex >= transformedSecondPosition && pointPositionIndexNext <= transformedFirstPosition
				            && pointPositionIndexNext <= transformedSecondPosition;
			}
			else
			{
				condition = pointPositionIndex <= transformedFirstPosition
				            && pointPositionIndex <= transformedSecondPosition
				            && pointPositionIndexNext >= transformedFirstPosition
				            && pointPositionIndexNext >= transformedSecondPosition;
			}

			if (condition)
			{
				var weldProp = new WeldDesignProperties(weldDesignProperties.Alignment, lineSegmentToViewTransformed, weldDesignProperties.SegmentCondition, Visibility.Hide, weldDesignProperties.WeldPhysicalProperties, weldDesignProperties.MainPartWeldFaces, weldDesignProperties.SecondaryPartWeldFaces, weldDesignProperties.PathSize);
				weldDesignPropertiesList.Add(weldProp);
				isHidden = true;
				isVisible = false;
			}
		}

		/// <summary>
		/// Add to weld design list.
		/// </summary>
		/// <param name="lineSegment">
		/// The view line segment.
		/// </param>
		/// <param name="pointList">
		/// The point list.
		/// </param>
		/// <param name="firstPoint">
		/// The first view point.
		/// </param>
		/// <param name="secondPoint">
		/// The second view point.
		/// </param>
		/// <param name="weldDesignProperties">
		/// The weld design properties.
		/// </param>
		/// <param name="weldDesignPropertiesList">
		/// The weld design properties list.
		/// </param>
		/// <param name="isVisibleGlobal">
		/// The is visible global.
		/// </param>
		/// <param name="isHidden">
		/// The is hidden.
		/// </param>
		/// <returns>
		/// List of weld design properties.
		/// </returns>
		private static List<WeldDesignProperties> AddToWeldDesignList(LineSegment lineSegment, List<Point> pointList, Point firstPoint, Point secondPoint, WeldDesignProperties weldDesignProperties, ref List<WeldDesignProperties> weldDesignPropertiesList, ref bool isVisibleGlobal, ref bool isHidden)
		{
			if (pointList.Count > 1)
			{
				Point firstPointPosition = GetPointPosition(lineSegment, pointList[0]);
				Point lastPointPosition = GetPointPosition(lineSegment, pointList[1]);
				Point nextPointPosition = GetPointPosition(lineSegment, pointList[2]);

				bool isVertical = Math.Abs(pointList[0].Y - pointList[1].Y) < DistanceEpsilon
				                  && Math.Abs(pointList[1].Y - pointList[2].Y) < DistanceEpsilon;

				double firstSegmentPoint = firstPoint.X;
				double secondSegmentPoint = secondPoint.X;
				double firstPointIntersection = firstPointPosition.X;
				double secondPointIntersection = lastPointPosition.X;
				double thirdPointIntersection = nextPointPosition.X;

				if (!isVertical)
				{
					firstSegmentPoint = firstPoint.X;
					secondSegmentPoint = secondPoint.X;
					firstPointIntersection = firstPointPosition.X;
					secondPointIntersection = lastPointPosition.X;
					thirdPointIntersection = nextPointPosition.X;
				}

				isVisibleGlobal = CreateWeldPropertiesUsingIntersectionPoints(weldDesignProperties, lineSegment, pointList[0], pointList[1], firstSegmentPoint, secondSegmentPoint, firstPointIntersection, secondPointIntersection, thirdPointIntersection, ref weldDesignPropertiesList, ref isHidden);
			}

			return weldDesignPropertiesList;
		}

		/// <summary>
		/// Bring all segments in same depth.
		/// </summary>
		/// <param name="weldDesignPropertiesList">
		/// The weld design properties list.
		/// </param>
		/// <returns>
		/// The bring all segments in same depth.
		/// </returns>
		private static List<WeldDesignProperties> BringAllSegmentsInSameDepth(List<WeldDesignProperties> weldDesignPropertiesList)
		{
			List<WeldDesignProperties> weldDesignPropertiesListOut = new List<WeldDesignProperties>();

			foreach (WeldDesignProperties weldDesignProperty in weldDesignPropertiesList)
			{
				// Points are changed in place, so anything else holding these segments sees Z = 0
				// too.
				weldDesignProperty.LineSegment.Point1.Z = 0;
				weldDesignProperty.LineSegment.Point2.Z = 0;
				weldDesignPropertiesListOut.Add(weldDesignProperty);
			}

			return weldDesignPropertiesListOut;
		}

		/// <summary>
		/// In case of T plate the symbol need to be oriented perpendicular on main and secondary part.
		/// </summary>
		/// <param name="viewBase">
		/// The Tekla view base.
		/// </param>
		/// <param name="weldDesignProperties">
		/// The weld design properties.
		/// </param>
		/// <returns>
		/// The calculate symbol angle relative to view.
		/// </returns>
		private static double CalculateSymbolRotation(ViewBase viewBase, WeldDesignProperties weldDesignProperties)
		{
			double angleToRotate = 0;

			if (weldDesignProperties.SegmentCondition == SegmentCondition.Tee)
			{
				if (weldDesignProperties.MainPartWeldFaces.Count > 0 && weldDesignProperties.SecondaryPartWeldFaces.Count > 0)
				{
					foreach (GeometricPlane mainFacePlane in weldDesignProperties.MainPartWeldFaces)
					{
						foreach (GeometricPlane secondFacePlane in weldDesignProperties.SecondaryPartWeldFaces)
						{
							// Every non-parallel main/secondary pair overwrites the angle, so the
							// last such pair in list order decides it. Non-tee segments keep 0.
							if (!Parallel.PlaneToPlane(mainFacePlane, secondFacePlane))
							{
								angleToRotate = GetAngleToRotate(viewBase, mainFacePlane, secondFacePlane);
							}
						}
					}
				}
			}

			return angleToRotate;
		}

		/// <summary>
		/// Check if there is an open drawing.
		/// </summary>
		/// <param name="drawingHandler">
		/// The drawing handler.
		/// </param>
		/// <param name="showMessage">
		/// The show message.
		/// </param>
		/// <returns>
		/// Informs if the drawing is open.
		/// </returns>
		private static bool CheckDrawingStatus(DrawingHandler drawingHandler, bool showMessage)
		{
			Drawing currentDrawing = drawingHandler.GetActiveDrawing();

			bool drawingOpen = false;
			if (currentDrawing == null)
			{
				if (showMessage)
				{
					string warning = TeklaStructuresEnvironment.Localization.GetText("albl_Tekla_Structures");
					string warningMessage = TeklaStructuresEnvironment.Localization.GetText("albl_Please_open_a_Drawing");
					MessageBox.Show(warningMessage, warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				drawingOpen = true;
			}

			return drawingOpen;
		}

		/// <summary>
		/// Clean Null Line segments.
		/// </summary>
		/// <param name="weldDesignList">
		/// The weld design list.
		/// </param>
		/// <returns>
		/// List with not null weld design properties.
		/// </returns>
		private static List<WeldDesignProperties> CleanListFromPoints(List<WeldDesignProperties> weldDesignList)
		{
			// Segments of length 0.0001 or less are dropped.
			List<WeldDesignProperties> weldDesignUnicList = weldDesignList.Where(t => t.LineSegment.Length() > DistanceEpsilon).ToList();
			return weldDesignUnicList;
		}
		
		/// <summary>
		/// Clean the same weld properties from list.
		/// </summary>
		/// <param name="weldDesignList">
		/// The weld design list.
		/// </param>
		/// <returns>
		/// List with weld design properties.
		/// </returns>
		private static List<WeldDesignProperties> CleanSameWelds(List<WeldDesignProperties> weldDesignList)
		{
			for (int i = 0; i < weldDesignList.Count; i++)
			{
				if (i != weldDesignList.Count - 1)
				{
					for (int j = i + 1; j < weldDesignList.Count; j++)
					{
						// Equality here is LineSegment ==. The later duplicate is removed, and j
						// is stepped back so the entry shifted into slot j is still checked.
						if (weldDesignList[i].LineSegment == weldDesignList[j].LineSegment)
						{
							weldDesignList.RemoveAt(j);
							j--;
						}
					}
				}
			}

			return weldDesignList;
		}
		
		/// <summary>
		/// Clean visible welds.
		/// </summary>
		/// <param name="weldDesignList">
		/// The weld design list.
		/// </param>
		/// <returns>
		/// List with weld design properties.
		/// </returns>
		private static List<WeldDesignProperties> CleanVisibleWelds(List<WeldDesignProperties> weldDesignList)
		{
			// Keeps every entry whose visibility is not Visible.
			List<WeldDesignProperties> weldDesignUnicList = weldDesignList.Where(t => t.Visibility != Visibility.Visible).ToList();
			return weldDesignUnicList;
		}

		/// <summary>
		/// Combine line segments between two segment.
		/// </summary>
		/// <param name="lineSegmentToViewTransformed">
		/// The Line Segment To View Transformed.
		/// </param>
		/// <param name="weldDesignPropertiesListIn">
		/// The tmp Weld Design Properties List.
		/// </param>
		/// <returns>
		/// List with Weld Design Properties.
		/// </returns>
		private static List<WeldDesignProperties> CombineLineSegments(LineSegment lineSegmentToViewTransformed, List<WeldDesignProperties> weldDesignPropertiesListIn)
		{
			List<WeldDesignProperties> weldDesignPropertiesResult = new List<WeldDesignProperties>();

			// The visible pieces are what remains of lineSegmentToViewTransformed after each
			// hidden segment is subtracted. The hidden segments follow them as Hide entries. Empty
			// input gives an empty result.
			List<LineSegment> partWelds = weldDesignPropertiesListIn.Select(t => t.LineSegment).ToList();

			if (partWelds.Count != 0)
			{
				WeldDesignProperties weldDesignProperties = weldDesignPropertiesListIn[0];

				LineSegment lineSegmentDifferenceSecond;
				// Worked: a segment at 0..100 on X minus a first hidden 20..30 leaves 0..20 and
				// 30..100. The subtraction can also swap the ends of lineSegmentToViewTransformed
				// in place.
				LineSegment lineSegmentDifferenceFirst = LineSegmentDifference(lineSegmentToViewTransformed, partWelds[0], out lineSegmentDifferenceSecond);

				List<LineSegment> lineSegmentDifference = new List<LineSegment>();

				if (lineSegmentDifferenceFirst != null && lineSegmentDifferenceFirst.Length() > DistanceEpsilon)
				{
					lineSegmentDifference.Add(lineSegmentDifferenceFirst);
				}

				if (lineSegmentDifferenceSecond != null && lineSegmentDifferenceSecond.Length() > DistanceEpsilon)
				{
					lineSegmentDifference.Add(lineSegmentDifferenceSecond);
				}

				if (partWelds.Count > 1)
				{
					for (int i = 1; i < partWelds.Count; i++)
					{
						for (int j = lineSegmentDifference.Count - 1; j >= 0; j--)
						{
							LineSegment difference;
							LineSegment difference2;
							// Each piece is taken out at slot j, and its remainders longer than
							// 0.0001 are appended at the end of the list.
							difference = LineSegmentDifference(lineSegmentDifference[j], partWelds[i], out difference2);
							lineSegmentDifference.RemoveAt(j);

							if (difference != null && difference.Length() > DistanceEpsilon)
							{
								lineSegmentDifference.Add(difference);
							}

							if (difference2 != null && difference2.Length() > DistanceEpsilon)
							{
								lineSegmentDifference.Add(difference2);
							}
						}
					}
				}

				foreach (var item in lineSegmentDifference)
				{
					// Visible pieces copy the properties of the first hidden entry; only the
					// segment and the visibility differ.
					WeldDesignProperties tmpObjectToAdd = new WeldDesignProperties(weldDesignProperties)
					{
						LineSegment = item,
						Visibility = Visibility.Visible
					};
					weldDesignPropertiesResult.Add(tmpObjectToAdd);
				}

				foreach (var item in weldDesignPropertiesListIn)
				{
					WeldDesignProperties tmpObjectToAdd = new WeldDesignProperties(item)
					{
						Visibility = Visibility.Hide
					};
					weldDesignPropertiesResult.Add(tmpObjectToAdd);
				}
			}

			return weldDesignPropertiesResult;
		}

		/// <summary>
		/// Create Weld Design Properties using one segment.
		/// </summary>
		/// <param name="view">
		/// The View.
		/// </param>
		/// <param name="drawingObject">
		/// The drawing Object.
		/// </param>
		/// <param name="lineSegment">
		/// The view Line Segment.
		/// </param>
		/// <param name="intersectionList">
		/// The Apperture Intersection List.
		/// </param>
		/// <param name="index">
		/// The Start Point Index.
		/// </param>
		/// <param name="pointPositionIndex">
		/// The Point Position Index.
		/// </param>
		/// <param name="firstPointTransformedPosition">
		/// The First Point Transformed Position.
		/// </param>
		/// <param name="secondPointTransformedPosition">
		/// The Second Point Transformed Position.
		/// </param>
		/// <param name="weldDesignProperties">
		/// The Weld Desing Properties.
		/// </param>
		/// <param name="isFound">
		/// The is Found.
		/// </param>
		/// <param name="weldDesignList">
		/// The Weld Desing List.
		/// </param>
		/// <param name="isVisibleGlobal">
		/// The is Visible Global.
		/// </param>
		/// <returns>
		/// The Inform If Creation Took Place.
		/// </returns>
		private static bool CreateWeldDesignProperties(View view, DrawingObject drawingObject, LineSegment lineSegment, List<Point> intersectionList, int index, 
			Point pointPositionIndex, Point firstPointTransformedPosition, Point secondPointTransformedPosition, WeldDesignProperties weldDesignProperties, bool isFound, ref List<WeldDesignProperties> weldDesignList, ref bool isVisibleGlobal)
		{
			/*isFound if not found any missing point use one point.
				* Make point before intersection list invisible (0).
				* Make point after intersection list visible (255).
				*                  |
				* ------------------------------------------
				* visible |        |        | not visible |
				* --------|--------|--------|-------------|
				*                  |
				* --------|--------|--------|-------------|
				* |       |        |        |  visible    |
				* ------------------------------------------
				*                  |
				*/

			Point startPoint = new Point();
			Point lastPoint = new Point();

			// First tries to split at this intersection point and a later one, giving three
			// pieces. If no later point qualifies, it splits at this point alone.
			bool twoPointsUsed = CreateWeldDesignPropertiesUsingOneSegment(view, drawingObject, weldDesignProperties, lineSegment, intersectionList, index, pointPositionIndex, firstPointTransformedPosition, secondPointTransformedPosition, ref startPoint, ref lastPoint, weldDesignList, ref isFound, ref isVisibleGlobal);

			if (!twoPointsUsed)
			{
				double firstSegmentPoint = firstPointTransformedPosition.X;
				double secondPointIntersection = lastPoint.X;
				// When the two-point search failed, startPoint and lastPoint hold the last point
				// tried and its position, or stay at the origin if every later point matched in
				// 2D. If the segment start's X differs from that point's X, Y values are compared
				// instead of X.
				if (Math.Abs(lineSegment.Point1.X - startPoint.X) > DistanceEpsilon)
				{
					firstSegmentPoint = firstPointTransformedPosition.Y;
					secondPointIntersection = lastPoint.Y;
				}

				isFound = CreateWeldPropertiesUsingOnePoint(view, drawingObject, lineSegment, weldDesignProperties, intersectionList[index], firstSegmentPoint, secondPointIntersection, weldDesignList, ref isVisibleGlobal);
			}

			return isFound;
		}

		/// <summary>
		/// The createWeldDesignPropertiesUsingOneSegment method.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="drawingObject">
		/// The drawing Object.
		/// </param>
		/// <param name="weldDesignProperties">
		/// The weldDesign Properties.
		/// </param>
		/// <param name="lineSegmentToViewTransformed">
		/// The lineSegment To ViewTransformed.
		/// </param>
		/// <param name="pointList">
		/// The point List.
		/// </param>
		/// <param name="index">
		/// The index.
		/// </param>
		/// <param name="pointPositionIndex">
		/// The pointPosition Index.
		/// </param>
		/// <param name="transformedFirstPosition">
		/// The transformed First Position.
		/// </param>
		/// <param name="transformedSecondPosition">
		/// The transformed Second Position.
		/// </param>
		/// <param name="secondPoint">
		/// The second Point.
		/// </param>
		/// <param name="secondPointPosition">
		/// The second Point Position.
		/// </param>
		/// <param name="weldDesignPropertiesList">
		/// The weldDesign Properties List.
		/// </param>
		/// <param name="found">
		/// The isFound.
		/// </param>
		/// <param name="isVisible">
		/// The result.
		/// </param>
		/// <returns>
		/// The inform If Creation Took Place.
		/// </returns>
		private static bool CreateWeldDesignPropertiesUsingOneSegment(View view, DrawingObject drawingObject, WeldDesignProperties weldDesignProperties, LineSegment lineSegmentToViewTransformed,
			List<Point> pointList, int index, Point pointPositionIndex, Point transformedFirstPosition, Point transformedSecondPosition, ref Point secondPoint, ref Point secondPointPosition,
			List<WeldDesignProperties> weldDesignPropertiesList, ref bool found, ref bool isVisible)
		{
			bool result = false;

			for (int j = index + 1; j < pointList.Count; j++)
			{
				// Later points that coincide with the start point in 2D are skipped.
				bool isNull = ObjectExtensions.EqualPoint2D(pointList[index], pointList[j]);

				if (!isNull)
				{
					secondPoint = pointList[j];
					secondPointPosition = GetPointPosition(lineSegmentToViewTransformed, secondPoint);

					// A point qualifies only if its position lies within the segment's end
					// positions on both axes. Positions grow from Point1 to Point2, so the first
					// position must be the lower one.
					bool isBetweenLowerBoth = secondPointPosition.X >= transformedFirstPosition.X
					                          && secondPointPosition.X <= transformedSecondPosition.X
					                          && secondPointPosition.Y >= transformedFirstPosition.Y
					                          && secondPointPosition.Y <= transformedSecondPosition.Y;

					if (isBetweenLowerBoth)
					{
						SplitInWeldPropertiesSegments(view, drawingObject, lineSegmentToViewTransformed, weldDesignProperties, pointList[index], pointList[j], pointPositionIndex, ref secondPointPosition, ref weldDesignPropertiesList);

						// Only the first qualifying point is used.
						found = true;
						isVisible = false;
						result = true;
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Extract the points based on axis X and Y.
		/// </summary>
		/// <param name="weldDesignProperties">
		/// The weldDesign Properties.
		/// </param>
		/// <param name="lineSegmentToViewTransformed">
		/// The line Segment To View Transformed.
		/// </param>
		/// <param name="firstPoint">
		/// The first Point.
		/// </param>
		/// <param name="secondPoint">
		/// The second Point.
		/// </param>
		/// <param name="transformedFirstPosition">
		/// The transformed First Position.
		/// </param>
		/// <param name="transformedSecondPosition">
		/// The transformed Second Position.
		/// </param>
		/// <param name="pointPositionIndex">
		/// The point Position Index.
		/// </param>
		/// <param name="pointPositionIndexNext">
		/// The point Position Index Next.
		/// </param>
		/// <param name="pointPositionIndexAfterNext">
		/// The point Position Index After Next.
		/// </param>
		/// <param name="weldDesignPropertiesList">
		/// The weld Design Properties List.
		/// </param>
		/// <param name="isHidden">
		/// The is Hidden.
		/// </param>
		/// <returns>
		/// Indicate if the process take place.
		/// </returns>
		private static bool CreateWeldPropertiesUsingIntersectionPoints(WeldDesignProperties weldDesignProperties, LineSegment lineSegmentToViewTransformed, Point firstPoint, Point secondPoint,
			double transformedFirstPosition, double transformedSecondPosition, double pointPositionIndex, double pointPositionIndexNext, double pointPositionIndexAfterNext,
			ref List<WeldDesignProperties> weldDesignPropertiesList, ref bool isHidden)
		{
			/*isFound if not found any missing point use one point.
				* Make point before intersection list invisible (0).
				* Make point after intersection list visible (255).
				*                  |
				* ------------------------------------------
				* visible |        |        | not visible |
				* --------|--------|--------|-------------|
				*                  |
				* --------|--------|--------|-------------|
				* |       |        |        |  visible    |
				* ------------------------------------------
				*                  |
				*/

			bool isVisible = true;

			bool equalPoints = ObjectExtensions.EqualPoint2D(firstPoint, secondPoint);

			// If the first two outline points coincide in 2D, the third position closes the range
			// instead.
			double transformedSecondPointPosition = equalPoints ? pointPositionIndexAfterNext : pointPositionIndexNext;

			AddWeldDesignPropertiesToList(pointPositionIndex, transformedSecondPointPosition, transformedFirstPosition, transformedSecondPosition, weldDesignProperties, lineSegmentToViewTransformed, ref weldDesignPropertiesList, ref isVisible, ref isHidden);

			return isVisible;
		}

		/// <summary>
		/// Create Weld Design Properties using one point.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="drawingObject">
		/// The drawing Object.
		/// </param>
		/// <param name="lineSegmentInView">
		/// The line Segment In View.
		/// </param>
		/// <param name="weldDesign">
		/// The intersection Weld.
		/// </param>
		/// <param name="intersectionPoint">
		/// The intersection Point.
		/// </param>
		/// <param name="firstPosition">
		/// The first Position.
		/// </param>
		/// <param name="secondPosition">
		/// The second Position.
		/// </param>
		/// <param name="weldDesignList">
		/// The weld Design List.
		/// </param>
		/// <param name="isVisible">
		/// The is Visible.
		/// </param>
		/// <returns>
		/// The bool.
		/// </returns>
		private static bool CreateWeldPropertiesUsingOnePoint(View view, DrawingObject drawingObject, LineSegment lineSegmentInView, WeldDesignProperties weldDesign, Point intersectionPoint, double firstPosition, double secondPosition,
			List<WeldDesignProperties> weldDesignList, ref bool isVisible)
		{
			/*
				* Make point before intersection list visible 255.
				* Make point after intersection list invisible 0.
				*
				*                  |
				* ------------------------------------------
				* visible |        |        | not visible |
				* --------|--------|--------|-------------|
				*                  |
				* --------|--------|--------|-------------|
				* |       |        |        |  visible    |
				* ------------------------------------------
				*                  |
				*/

			bool result = false;
			// No split is made when the point lies on either end in 2D, and the result then stays
			// false.
			bool condition = ObjectExtensions.EqualPoint2D(intersectionPoint, lineSegmentInView.Point1)
			                 || ObjectExtensions.EqualPoint2D(intersectionPoint, lineSegmentInView.Point2);

			if (!condition)
			{
				// The split point takes the segment start's Z.
				var tmpInsertPoint = new Point(intersectionPoint.X, intersectionPoint.Y, lineSegmentInView.Point1.Z);

				var tmpLineSegmentOne = new LineSegment(lineSegmentInView.Point1, tmpInsertPoint);
				var tmpLineSegmentTwo = new LineSegment(tmpInsertPoint, lineSegmentInView.Point2);

				Visibility visibilty1 = Visibility.Hide;
				Visibility visibilty2 = Visibility.Visible;

				if (firstPosition < secondPosition)
				{
					visibilty1 = Visibility.Visible;
					visibilty2 = Visibility.Hide;
				}

				WeldDesignProperties tempWeldDesingProp = new WeldDesignProperties(weldDesign)
				{
					LineSegment = tmpLineSegmentOne,
					Visibility = visibilty1
				};

				WeldDesignProperties tempWeldDesingProp2 = new WeldDesignProperties(weldDesign)
				{
					LineSegment = tmpLineSegmentTwo,
					Visibility = visibilty2
				};

				// Each added piece gets its visibility from GetSegmentVisibility, which replaces
				// the value set above.
				if (!ObjectExtensions.EqualPoint(tmpLineSegmentOne.Point1, tmpLineSegmentOne.Point2))
				{
					tempWeldDesingProp.Visibility = GetSegmentVisibility(view, drawingObject, tmpLineSegmentOne);
					weldDesignList.Add(tempWeldDesingProp);
				}

				if (!ObjectExtensions.EqualPoint(tmpLineSegmentTwo.Point1, tmpLineSegmentTwo.Point2))
				{
					tempWeldDesingProp2.Visibility = GetSegmentVisibility(view, drawingObject, tmpLineSegmentTwo);
					weldDesignList.Add(tempWeldDesingProp2);
				}

				isVisible = false;
				result = true;
			}

			return result;
		}

		/// <summary>
		/// Delete Drawing object.
		/// </summary>
		/// <param name="drawingObject">
		/// The drawing object.
		/// </param>
		/// <param name="patternLineDeleteOption">
		/// The pattern line delete option.
		/// </param>
		private static void DeleteDrawingObject(DrawingObject drawingObject, Attributes.PatternLineDeleteOptions patternLineDeleteOption)
		{
			// A failure on one object is swallowed, so the rest of the view is still processed.
			try
			{
				if (drawingObject != null)
				{
					switch (patternLineDeleteOption)
					{
						case Attributes.PatternLineDeleteOptions.Both:
							DeleteWeldPathPatternLine(drawingObject);
							DeletePluginPatternLine(drawingObject);
							break;
						case Attributes.PatternLineDeleteOptions.PatternLinePlugin:
							DeletePluginPatternLine(drawingObject);
							break;
						case Attributes.PatternLineDeleteOptions.WeldPath:
							DeleteWeldPathPatternLine(drawingObject);
							break;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Get drawing object user defined attribute value.
		/// </summary>
		/// <param name="drawingObject">
		/// The drawing object.
		/// </param>
		/// <returns>
		/// The uda value.
		/// </returns>
		private static int GetDrawingObjectUdaValue(DrawingObject drawingObject)
		{
			// int.MinValue stays in place when the lookup leaves the value untouched, and it never
			// equals UdaPropertyValue.
			int result = int.MinValue;

			drawingObject.GetUserProperty(UdaPropertyField, ref result);

			return result;
		}

		/// <summary>
		/// Delete the pattern line created by tekla
		/// </summary>
		/// <param name="drawingObject">
		/// The drawing Object.
		/// </param>
		private static void DeletePluginPatternLine(DrawingObject drawingObject)
		{
			if (drawingObject is Plugin)
			{
				var plugin = drawingObject as Plugin;
				plugin.Select();
				// Deletes only Pattern line plugins without the Weld Path = 1 tag, meaning ones
				// not created by this tool. The Both option runs the tagged deletion as well.
				if (plugin.Name.Equals(PatternLinePluginName) && GetDrawingObjectUdaValue(drawingObject) != UdaPropertyValue)
				{
					drawingObject.Delete();
				}
			}
		}

		/// <summary>
		/// Delete the pattern line created by weld path program.
		/// </summary>
		/// <param name="drawingObject">
		/// The drawing Object.
		/// </param>
		private static void DeleteWeldPathPatternLine(DrawingObject drawingObject)
		{
			// Any tagged object is deleted, both plugin lines from DrawUsingPlugin and symbols
			// from DrawSimbol.
			if (GetDrawingObjectUdaValue(drawingObject) == UdaPropertyValue)
			{
				drawingObject.Delete();
			}
		}

		/// <summary>
		/// Do the path drawing for the welds selected from a model.
		/// </summary>
		/// <param name="viewBase">
		/// The view base.
		/// </param>
		/// <param name="weldListToDrawPath">
		/// The weld list to draw path.
		/// </param>
		/// <param name="divProcent">
		/// The div procent.
		/// </param>
		private static void DoDrawPathForWeldList(ViewBase viewBase, List<BaseWeld> weldListToDrawPath, int divProcent)
		{
			List<WeldDesignProperties> weldNonPerpendicularList = new List<WeldDesignProperties>();
			List<WeldDesignProperties> weldPerpendicularList = new List<WeldDesignProperties>();

			// A view's share is split into thirds: this gathering loop, the parallel paths and the
			// end-on symbols. Worked: a share of 30 gives 10 per stage.
			double currentProgress = ProgressUnitView / 3;
			double weldCountProgress = 0;
			double weldCount = weldListToDrawPath.Count;
			foreach (BaseWeld baseWeld in weldListToDrawPath)
			{
				if (Attributes.BackgroundWorkerForm.CancellationPending)
				{
					continue;
				}

				weldCountProgress++;
				// Select reloads the weld from the model before its geometry is read.
				baseWeld.Select();
				GetWeldPath(viewBase, baseWeld, ref weldNonPerpendicularList, ref weldPerpendicularList);

				ProgressPercent = (int)(ProgressView + ((weldCountProgress / weldCount) * currentProgress));
				Attributes.BackgroundWorkerForm.ReportProgress(ProgressPercent);
			}

			// This is assigned, not added, so each view restarts the offset at one third of its
			// share.
			ProgressWeld = currentProgress;

			if (Attributes.BackgroundWorkerForm.CancellationPending)
			{
				return;
			}
			//// Sorting the list of the welds from the lowest to the biggest.
			if (weldNonPerpendicularList.Count > 1)
			{
				// Sorted by Point1 Z, then shorter first. GetPriorityToDrawList lets entries later
				// in this order win overlaps.
				weldNonPerpendicularList.Sort(new ZPointComparer());
			}

			var weldDesignListToDraw = GetPriorityToDrawList(weldNonPerpendicularList);

			var weldOnFaceList = GetWeldOnFacePosition(viewBase, weldDesignListToDraw);

			// Parallel paths are drawn before end-on symbols, and the progress of both builds on
			// ProgressWeld.
			DrawParallelWeldPath(viewBase, weldOnFaceList, divProcent);

			DrawWeldPathPerpendicular(viewBase, weldPerpendicularList);
		}

		/// <summary>
		/// Draw complex line symbol.
		/// </summary>
		/// <param name="viewBase">
		/// The view base.
		/// </param>
		/// <param name="insertionPoint">
		/// The insertion point.
		/// </param>
		/// <param name="angleToRotate">
		/// The angle to rotate.
		/// </param>
		/// <param name="symbolFile">
		/// The symbol file.
		/// </param>
		/// <param name="symbolIndex">
		/// The symbol index.
		/// </param>
		/// <param name="symbolSize">
		/// The symbol size.
		/// </param>
		private static void DrawSimbol(ViewBase viewBase, Point insertionPoint, double angleToRotate, string symbolFile, int symbolIndex, double symbolSize)
		{
			SymbolInfo symbolInformation = new SymbolInfo(symbolFile, symbolIndex);

			var viewCopy = viewBase as View;
			if (viewCopy != null)
			{
				viewCopy.Select();
				var scale = viewCopy.Attributes.Scale;
				if (Math.Abs(scale - 0) > double.Epsilon)
				{
					// Height scales inversely with the view scale and is doubled: a size of 6 at
					// scale 20 gives 0.6. A scale of 0 leaves the size as given.
					symbolSize = (symbolSize / scale) * 2;
				}
			}

			Symbol symbol = new Symbol(viewBase, insertionPoint, symbolInformation);

			// Angle and height are set after Insert, so the Modify call is what applies them.
			symbol.Insert();
			symbol.Attributes.Angle = angleToRotate;
			symbol.Attributes.Height = symbolSize;

			symbol.Modify();
			// The Weld Path = 1 tag lets DeleteWeldPathPatternLine find these symbols later.
			symbol.SetUserProperty(UdaPropertyField, UdaPropertyValue);
		}

		/// <summary>
		/// Draw line symbol using plugin.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="pointList">
		/// The point list.
		/// </param>
		/// <param name="patternLineToDraw">
		/// The pattern line to draw.
		/// </param>
		/// <param name="symbolSize">
		/// The symbol size.
		/// </param>
		/// <returns>
		/// The inform about the insertion status.
		/// </returns>
		private static bool DrawUsingPlugin(View view, PointList pointList, string patternLineToDraw, double symbolSize)
		{
			bool insertResult = false;

			// Appends a third point at the origin to the caller's list, so the picker input always
			// holds the two segment ends plus this point.
			pointList.Add(new Point());

			// Lines made here are told apart from Pattern line plugins placed by other means only
			// by the Weld Path tag set below.
			Plugin pluginObj = new Plugin(view, PatternLinePluginName);

			PluginPickerInput pickerInputObj = new PluginPickerInput();
			pickerInputObj.Add(new PickerInputNPoints(view, pointList));

			pluginObj.SetPickerInput(pickerInputObj);
			pluginObj.SetAttribute("cLImageComboBox", patternLineToDraw);
			pluginObj.SetAttribute("startComboBox", 1);
			pluginObj.SetAttribute("endComboBox", 1);
			pluginObj.SetAttribute("scalingComboBox", 0);
			pluginObj.SetAttribute("comboBoxColor", 0);
			pluginObj.SetAttribute("spacingComboBox", WeldPathDrawingData.spacingOptions);
			pluginObj.SetAttribute("textBoxSize", symbolSize);

			// The tag is set only after a successful Insert. The result is then the result of
			// Modify, so false can also mean the tag was not stored.
			insertResult = pluginObj.Insert();
			if (insertResult)
			{
				pluginObj.SetUserProperty(UdaPropertyField, UdaPropertyValue);
				insertResult = pluginObj.Modify();
			}

			return insertResult;
		}

		/// <summary>
		/// Draw the weld path for T plates.
		/// </summary>
		/// <param name="viewBase">
		/// The view base.
		/// </param>
		/// <param name="weldPerpendiculatList">
		/// The weld perpendiculat list.
		/// </param>
		private static void DrawWeldPathPerpendicular(ViewBase viewBase, List<WeldDesignProperties> weldPerpendiculatList)
		{
			double unitProgressWeld = ProgressUnitView / 3;
			double progressWeld = 0;
			double weldPerpCount = weldPerpendiculatList.Count;

			foreach (WeldDesignProperties weldPerp in weldPerpendiculatList)
			{
				if (Attributes.BackgroundWorkerForm.CancellationPending)
				{
					continue;
				}

				if (weldPerp.SegmentCondition == SegmentCondition.Tee)
				{
					var viewPerp = viewBase as View;

					// Seen end-on, both ends coincide in the view, so Point1 serves as the
					// insertion point.
					Point insertionPoint = weldPerp.LineSegment.Point1;
					Point tangentPoint = GetPointTransformedToView(viewPerp, insertionPoint);

					double angleToRotate = CalculateSymbolRotation(viewBase, weldPerp);

					double symbolSize = weldPerp.PathSize;

					// Draws symbol index 0 of PatternLineSymbols, at the rotation derived from the
					// face normals.
					DrawSimbol(viewBase, tangentPoint, angleToRotate, SymbolFile, 0, symbolSize);

					progressWeld++;
					// Progress moves only for tee entries but is reported for every entry.
					ProgressPercent = (int)(ProgressView + ProgressWeld + ((progressWeld / weldPerpCount) * unitProgressWeld));
				}

				Attributes.BackgroundWorkerForm.ReportProgress(ProgressPercent);
			}
		}

		/// <summary>
		/// Filter Weld Design Properties.
		/// </summary>
		/// <param name="lineSegment">
		/// The view Line Segment.
		/// </param>
		/// <param name="weldDesignProperties">
		/// The weld Design Properties.
		/// </param>
		/// <param name="partWeldDesignPropertiesList">
		/// The part Weld Design Properties List.
		/// </param>
		/// <param name="isVisibleGlobal">
		/// The is Visible Global.
		/// </param>
		/// <param name="listOfPartWeldDesignPropertiesList">
		/// The list Of Part Weld Design Properties List.
		/// </param>
		/// <returns>
		/// The list of properties.
		/// </returns>
		private static List<WeldDesignProperties> FilterWeldDesignPropertiesList(LineSegment lineSegment, WeldDesignProperties weldDesignProperties, List<WeldDesignProperties> partWeldDesignPropertiesList, bool isVisibleGlobal, List<List<WeldDesignProperties>> listOfPartWeldDesignPropertiesList)
		{
			List<WeldDesignProperties> weldDesignPropertiesOut = new List<WeldDesignProperties>();

			// A member that is still visible throughout adds itself as one more part list, so the
			// intersection below also sees the full segment.
			if (isVisibleGlobal)
			{
				partWeldDesignPropertiesList.Add(weldDesignProperties);
				listOfPartWeldDesignPropertiesList.Add(new List<WeldDesignProperties>(partWeldDesignPropertiesList));
			}

			// With no part lists at all, the result is empty.
			if (listOfPartWeldDesignPropertiesList.Count != 0)
			{
				weldDesignPropertiesOut = GetListSegmentsInvisibile(listOfPartWeldDesignPropertiesList);

				if (weldDesignPropertiesOut.Count != 0)
				{
					weldDesignPropertiesOut = CombineLineSegments(lineSegment, weldDesignPropertiesOut);
				}
				else
				{
					// When no hidden stretch is left, the whole clipped segment is drawn as one
					// Visible entry.
					WeldDesignProperties tempObjectToAdd = new WeldDesignProperties(weldDesignProperties)
					{
						LineSegment = lineSegment,
						Visibility = Visibility.Visible
					};
					weldDesignPropertiesOut.Add(tempObjectToAdd);
				}
			}

			return weldDesignPropertiesOut;
		}

		/// <summary>
		/// Get all parts objects.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <returns>
		/// The DrawingObjectEnumerator.
		/// </returns>
		private static DrawingObjectEnumerator GetAllPartsFromView(View view)
		{
			Type[] allParts = { typeof(DrawingPart) };
			DrawingObjectEnumerator partsFromView = view.GetAllObjects(allParts);

			return partsFromView;
		}

		/// <summary>
		/// Get angle of vector using atan2.
		/// </summary>
		/// <param name="resultantVector">
		/// The resultant vector.
		/// </param>
		/// <param name="viewBase">
		/// The view base.
		/// </param>
		/// <returns>
		/// The Get Angle Of Vector.
		/// </returns>
		private static double GetAngleOfVector(Vector resultantVector, ViewBase viewBase)
		{
			var viewTmp = viewBase as View;
			Point tangentPointTmp = GetPointTransformedToView(viewTmp, new Point());
			
			Point tempPoint = new Point() + (10 * resultantVector);  //// here numbers doesn't have any meaning other than create a 2D vector.
			Point tempTangentPoint = GetPointTransformedToView(viewTmp, tempPoint);

			LineSegment tmpSegment = new LineSegment(tangentPointTmp, tempTangentPoint);
			Vector vectorDirection = tmpSegment.GetDirectionVector();

			Point tmpResult = RoundPointWithThreeDecimals(new Point(vectorDirection.X, vectorDirection.Y, vectorDirection.Z));

			double radAngle = Math.Atan2(tmpResult.Y, tmpResult.X);
			double angleDeg = (radAngle * 180) / Math.PI;

			// Atan2 gives -180 to 180 degrees. Negative angles are moved into 0 to 360; for
			// example, -90 becomes 270.
			if (angleDeg < 0)
			{
				angleDeg = 360 + angleDeg;
			}

			// The result is the on-sheet angle minus 135 degrees, from -135 up to 225. Worked:
			// direction (1,1) is 45 degrees and gives -90; (-1,0) is 180 degrees and gives 45.
			double tmpResultingAngle = angleDeg - 135;

			return tmpResultingAngle;
		}

		/// <summary>
		/// Get angle to rotate.
		/// </summary>
		/// <param name="viewBase">
		/// The view base.
		/// </param>
		/// <param name="mainFacePlane">
		/// The main face plane.
		/// </param>
		/// <param name="secondFacePlane">
		/// The second face plane.
		/// </param>
		/// <returns>
		/// The Get Angle To Rotate.
		/// </returns>
		private static double GetAngleToRotate(ViewBase viewBase, GeometricPlane mainFacePlane, GeometricPlane secondFacePlane)
		{
			Vector tmpFU = mainFacePlane.Normal.GetNormal();
			Vector tmpFV = secondFacePlane.Normal.GetNormal();

			Vector tmpResultant = GetResultantVector(tmpFU, tmpFV);
			// This is the negated sum of the two face normals. With normals (1,0,0) and (0,1,0),
			// in a view whose display axes match the model axes, the vector is (-1,-1,0). Atan2
			// gives -135, which is shifted to 225, so the symbol angle is 90.
			tmpResultant = -1 * tmpResultant;

			double angleToRotate = GetAngleOfVector(tmpResultant, viewBase);

			return angleToRotate;
		}

		/// <summary>
		/// Get common welds from two parts.
		/// </summary>
		/// <param name="weldsEnumFirstPart">
		/// The welds enum first part.
		/// </param>
		/// <param name="weldsEnumSecondPart">
		/// The welds enum second part.
		/// </param>
		/// <returns>
		/// The GetCommonWeldsFromModel.
		/// </returns>
		private static List<BaseWeld> GetCommonWeldsFromModel(ModelObjectEnumerator weldsEnumFirstPart, ModelObjectEnumerator weldsEnumSecondPart)
		{
			List<BaseWeld> commonWeldList = new List<BaseWeld>();

			foreach (ModelObject weldsObject in weldsEnumFirstPart)
			{
				if (Attributes.BackgroundWorkerForm.CancellationPending)
				{
					continue;
				}

				var tempWeldFirstPart = weldsObject as BaseWeld;

				foreach (ModelObject weldObject in weldsEnumSecondPart)
				{
					if (Attributes.BackgroundWorkerForm.CancellationPending)
					{
						continue;
					}

					var tempWeldSecondPart = weldObject as BaseWeld;

					// Matching is by Identifier.ID, and every first-part weld is compared with
					// every second-part weld.
					if (tempWeldFirstPart != null && tempWeldSecondPart != null && tempWeldFirstPart.Identifier.ID == tempWeldSecondPart.Identifier.ID)
					{
						commonWeldList.Add(tempWeldFirstPart);
					}
				}

				// The inner enumerator is reset after every pass so it can be walked again for the
				// next weld. The outer one is reset at the end for the caller.
				weldsEnumSecondPart.Reset();
			}

			weldsEnumFirstPart.Reset();

			return commonWeldList;
		}

		/// <summary>
		/// Get end point from when the new line is vertex with weld line segment.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="weldLineSegmentPoint">
		/// The weld line segment point.
		/// </param>
		/// <returns>
		/// The Get End Point Perpendicular Line Segment.
		/// </returns>
		private static Point GetEndPointPerpendicularLineSegment(View view, Point weldLineSegmentPoint)
		{
			Vector normalViewVector = view.ViewCoordinateSystem.AxisX.Cross(view.ViewCoordinateSystem.AxisY);
			normalViewVector.Normalize();
			Point viewRestrictionBoxMinPoint = new Point(view.RestrictionBox.MinPoint);

			double distanceBetweenPoints = Math.Abs(viewRestrictionBoxMinPoint.Z - weldLineSegmentPoint.Z);
			// Offsets the point along the view normal by its Z distance to the restriction box
			// minimum. When that distance is 0, the offset point equals the input, and the three
			// plane points in GetPointsOfIntersectionPlane fall on one line.
			Point tmpPointToIncludeInPalne = weldLineSegmentPoint + (distanceBetweenPoints * normalViewVector);

			return tmpPointToIncludeInPalne;
		}

		/// <summary>
		/// Get the intersection line segment.
		/// </summary>
		/// <param name="drawingObject">
		/// The drawing object.
		/// </param>
		/// <param name="startPoint">
		/// The start point.
		/// </param>
		/// <param name="endPoint">
		/// The end point.
		/// </param>
		/// <returns>
		/// Array list with intersections.
		/// </returns>
		private static ArrayList GetIntersectionLineSegment(DrawingObject drawingObject, Point startPoint, Point endPoint)
		{
			ArrayList intersectionPointList = new ArrayList();

			var partObject = drawingObject as DrawingPart;
			if (partObject != null)
			{
				var part = Model.SelectModelObject(partObject.ModelIdentifier) as Part;
				if (part != null)
				{
					// Uses the high-accuracy solid. An empty list means either no crossing or that
					// the object is not a model part.
					Solid currentSolid = part.GetSolid(Solid.SolidCreationTypeEnum.HIGH_ACCURACY);

					intersectionPointList = currentSolid.Intersect(startPoint, endPoint);
				}
			}

			return intersectionPointList;
		}
		
		/// <summary>
		/// Get the intersection plane.
		/// </summary>
		/// <param name="drawingObject">
		/// The drawing object.
		/// </param>
		/// <param name="planePoints">
		/// The plane points.
		/// </param>
		/// <returns>
		/// Array list with intersections.
		/// </returns>
		private static ArrayList GetIntersectionPlane(DrawingObject drawingObject, List<Point> planePoints)
		{
			ArrayList intersectionPointList = new ArrayList();

			var partObject = drawingObject as DrawingPart;
			if (partObject != null)
			{
				var part = Model.SelectModelObject(partObject.ModelIdentifier) as Part;
				if (part != null)
				{
					Solid currentSolid = part.GetSolid(Solid.SolidCreationTypeEnum.HIGH_ACCURACY);

					// IntersectAllFaces yields, per face, a list of outlines. These are flattened
					// one level, so the result is a list of point lists, one per outline. Only the
					// first three of planePoints are used, and at least three are needed.
					IEnumerator aux = currentSolid.IntersectAllFaces(planePoints[0], planePoints[1], planePoints[2]);

					while (aux.MoveNext())
					{
						IEnumerator aux2 = (aux.Current as ArrayList).GetEnumerator();

						while (aux2.MoveNext())
						{
							intersectionPointList.Add(aux2.Current as ArrayList);
						}
					}
				}
			}

			return intersectionPointList;
		}

		/// <summary>
		/// Get Line Segment Difference.
		/// </summary>
		/// <param name="firstSegment">
		/// The firstSegment.
		/// </param>
		/// <param name="secondSegment">
		/// The secondSegment.
		/// </param>
		/// <param name="firstSegmentFirstPoint">
		/// The firstSegmentFirstPoint.
		/// </param>
		/// <param name="secondSegmentFirstPoint">
		/// The secondSegmentFirstPoint.
		/// </param>
		/// <param name="firstSegmentSecondPoint">
		/// The firstSegmentSecondPoint.
		/// </param>
		/// <param name="secondSegmentSecondPoint">
		/// The secondSegmentSecondPoint.
		/// </param>
		/// <param name="lineSegmentDifferenceSecond">
		/// The lineSegmentDifferenceSecond.
		/// </param>
		/// <returns>
		/// The Get Line Segment Difference.
		/// </returns>
		private static LineSegment GetLineSegmentDifference(LineSegment firstSegment, LineSegment secondSegment,
			double firstSegmentFirstPoint, double secondSegmentFirstPoint, double firstSegmentSecondPoint, double secondSegmentSecondPoint, out LineSegment lineSegmentDifferenceSecond)
		{
			LineSegment lineSegmentDifferenceFirst = null;
			lineSegmentDifferenceSecond = null;
			// The four values are positions of the ends along one axis, with each segment's first
			// value not above its second. Worked: first 0..30 and second 10..20 give 0..10, plus
			// 20..30 in the out value. First 0..10 and second 5..20 give 0..5. First 10..20 inside
			// a second of 0..30 gives null.
			if (firstSegmentFirstPoint < secondSegmentFirstPoint && firstSegmentSecondPoint < secondSegmentFirstPoint)
			{
				// doesn't intersect
				lineSegmentDifferenceFirst = new LineSegment(firstSegment.Point1, firstSegment.Point2);
			}
			else if (firstSegmentFirstPoint < secondSegmentFirstPoint && firstSegmentSecondPoint == secondSegmentFirstPoint)
			{
				// doesn't intersect
				lineSegmentDifferenceFirst = new LineSegment(firstSegment.Point1, firstSegment.Point2);
			}
			else if (firstSegmentFirstPoint < secondSegmentFirstPoint && firstSegmentSecondPoint > secondSegmentFirstPoint && firstSegmentSecondPoint < secondSegmentSecondPoint)
			{
				// intersect
				lineSegmentDifferenceFirst = new LineSegment(firstSegment.Point1, secondSegment.Point1);
			}
			else if (firstSegmentFirstPoint == secondSegmentFirstPoint && firstSegmentSecondPoint < secondSegmentSecondPoint)
			{
				// intersect complete
				lineSegmentDifferenceFirst = null;
			}
			else if (firstSegmentFirstPoint > secondSegmentFirstPoint && firstSegmentSecondPoint < secondSegmentSecondPoint)
			{
				// intersect complete
				lineSegmentDifferenceFirst = null;
			}
			else if (firstSegmentFirstPoint < secondSegmentFirstPoint && firstSegmentSecondPoint == secondSegmentSecondPoint)
			{
				// intersect
				lineSegmentDifferenceFirst = new LineSegment(firstSegment.Point1, secondSegment.Point1);
			}
			else if (firstSegmentFirstPoint == secondSegmentFirstPoint && firstSegmentSecondPoint == secondSegmentSecondPoint)
			{
				// intersect complete
				lineSegmentDifferenceFirst = null;
			}
			else if (firstSegmentFirstPoint == secondSegmentFirstPoint && firstSegmentSecondPoint > secondSegmentSecondPoint)
			{
				//// just on the second segment is an intersection
				lineSegmentDifferenceFirst = new LineSegment(secondSegment.Point2, firstSegment.Point2);
			}
			else if (firstSegmentFirstPoint > secondSegmentFirstPoint && firstSegmentSecondPoint == secondSegmentSecondPoint)
			{
				// intersect complete
				lineSegmentDifferenceFirst = null;
			}
			else if (firstSegmentFirstPoint > secondSegmentFirstPoint && firstSegmentFirstPoint < secondSegmentSecondPoint && firstSegmentSecondPoint > secondSegmentSecondPoint)
			{
				// intersect
				lineSegmentDifferenceFirst = new LineSegment(secondSegment.Point2, firstSegment.Point2);
			}
			else if (firstSegmentFirstPoint > secondSegmentFirstPoint && firstSegmentFirstPoint == secondSegmentSecondPoint)
			{
				// doesn't intersect
				lineSegmentDifferenceFirst = new LineSegment(firstSegment.Point1, firstSegment.Point2);
			}
			else if (firstSegmentFirstPoint < secondSegmentFirstPoint && firstSegmentSecondPoint > secondSegmentSecondPoint)
			{
				// Second segment strictly inside the first: this is the only case with two
				// remainders.
				lineSegmentDifferenceFirst = new LineSegment(firstSegment.Point1, secondSegment.Point1);
				lineSegmentDifferenceSecond = new LineSegment(secondSegment.Point2, firstSegment.Point2);
			}
			else if (firstSegmentFirstPoint > secondSegmentFirstPoint && firstSegmentFirstPoint > secondSegmentSecondPoint)
			{
				// doesn't intersect
				lineSegmentDifferenceFirst = new LineSegment(firstSegment.Point1, firstSegment.Point2);
			}

			// A combination that matches no branch returns null with no second piece, and callers
			// handle that the same way as full cover.
			return lineSegmentDifferenceFirst;
		}

		/// <summary>
		/// The getLineSegmentIntersection method.
		/// </summary>
		/// <param name="firstSegment">
		/// The first segment.
		/// </param>
		/// <param name="secondSegment">
		/// The second Segment.
		/// </param>
		/// <param name="firstSegmentFirstPoint">
		/// The first segment first point.
		/// </param>
		/// <param name="secondSegmentFirstPoint">
		/// The second segment first point.
		/// </param>
		/// <param name="firstSegmentSecondPoint">
		/// The first segment second point.
		/// </param>
		/// <param name="secondSegmentSecondPoint">
		/// The second segment second point.
		/// </param>
		/// <returns>
		/// The line segment
		/// </returns>
		private static LineSegment GetLineSegmentIntersection(LineSegment firstSegment, LineSegment secondSegment, 
			double firstSegmentFirstPoint, double secondSegmentFirstPoint, double firstSegmentSecondPoint, double secondSegmentSecondPoint)
		{
			LineSegment intersectionSegment = new LineSegment();
			// Uses the same position convention as GetLineSegmentDifference but returns the
			// overlap. First 0..10 with second 5..20 gives 5..10. Segments that only touch at one
			// end give null.
			if (firstSegmentFirstPoint < secondSegmentFirstPoint && firstSegmentSecondPoint < secondSegmentFirstPoint)
			{
				// doesn't intersect
				intersectionSegment = null;
			}
			else if (firstSegmentFirstPoint < secondSegmentFirstPoint && firstSegmentSecondPoint == secondSegmentFirstPoint)
			{
				// doesn't intersect
				intersectionSegment = null;
			}
			else if (firstSegmentFirstPoint < secondSegmentFirstPoint && firstSegmentSecondPoint > secondSegmentFirstPoint && firstSegmentSecondPoint < secondSegmentSecondPoint)
			{
				// intersect with
				intersectionSegment = new LineSegment(secondSegment.Point1, firstSegment.Point2);
			}
			else if (firstSegmentFirstPoint == secondSegmentFirstPoint && firstSegmentSecondPoint < secondSegmentSecondPoint)
			{
				// intersect complete
				intersectionSegment = new LineSegment(firstSegment.Point1, firstSegment.Point2);
			}
			else if (firstSegmentFirstPoint > secondSegmentFirstPoint && firstSegmentSecondPoint < secondSegmentSecondPoint)
			{
				// intersect complete
				intersectionSegment = new LineSegment(firstSegment.Point1, firstSegment.Point2);
			}
			else if (firstSegmentFirstPoint < secondSegmentFirstPoint && firstSegmentSecondPoint >= secondSegmentSecondPoint)
			{
				// intersect complete
				intersectionSegment = new LineSegment(secondSegment.Point1, secondSegment.Point2);
			}
			else if (firstSegmentFirstPoint == secondSegmentFirstPoint && firstSegmentSecondPoint == secondSegmentSecondPoint)
			{
				// intersect complete
				intersectionSegment = new LineSegment(firstSegment.Point1, firstSegment.Point2);
			}
			else if (firstSegmentFirstPoint == secondSegmentFirstPoint && firstSegmentSecondPoint > secondSegmentSecondPoint)
			{
				// intersect complete
				intersectionSegment = new LineSegment(secondSegment.Point1, secondSegment.Point2);
			}
			else if (firstSegmentFirstPoint > secondSegmentFirstPoint && firstSegmentSecondPoint == secondSegmentSecondPoint)
			{
				// intersect complete
				intersectionSegment = new LineSegment(firstSegment.Point1, firstSegment.Point2);
			}
			else if (firstSegmentFirstPoint > secondSegmentFirstPoint && firstSegmentFirstPoint < secondSegmentSecondPoint && firstSegmentSecondPoint > secondSegmentSecondPoint)
			{
				// intersect with
				intersectionSegment = new LineSegment(firstSegment.Point1, secondSegment.Point2);
			}
			else if (firstSegmentFirstPoint > secondSegmentFirstPoint && firstSegmentFirstPoint == secondSegmentSecondPoint)
			{
				// doesn't intersect
				intersectionSegment = null;
			}
			else if (firstSegmentFirstPoint > secondSegmentFirstPoint && firstSegmentFirstPoint > secondSegmentSecondPoint)
			{
				// doesn't intersect
				intersectionSegment = null;
			}

			return intersectionSegment;
		}

		/// <summary>
		/// Get list with segments intersection.
		/// </summary>
		/// <param name="firstList">
		/// the first list.
		/// </param>
		/// <param name="secondList">
		/// The second list.
		/// </param>
		/// <returns>
		/// List with weld intersections.
		/// </returns>
		private static List<WeldDesignProperties> GetListIntersection(List<WeldDesignProperties> firstList, List<WeldDesignProperties> secondList)
		{
			List<WeldDesignProperties> tmpResultList = new List<WeldDesignProperties>();
			for (int i = 0; i < firstList.Count; i++)
			{
				WeldDesignProperties firstWeldDesignProperties = firstList[i];
				for (int j = 0; j < secondList.Count; j++)
				{
					WeldDesignProperties secondWeldDesignProperties = secondList[j];
					IntersectedWeldSegments(firstWeldDesignProperties, secondWeldDesignProperties, ref tmpResultList);
				}
			}

			return tmpResultList;
		}
		
		/// <summary>
		/// Get List Segments Invisibile.
		/// </summary>
		/// <param name="weldDesignPropertiesListOfList">
		/// The weld Design Properties List Of List.
		/// </param>
		/// <returns>
		/// List with weld design properties.
		/// </returns>
		private static List<WeldDesignProperties> GetListSegmentsInvisibile(List<List<WeldDesignProperties>> weldDesignPropertiesListOfList)
		{
			// Folds the list from the back: the last two lists are replaced by their pairwise
			// overlaps until one list is left. The list of lists passed in is consumed. It must
			// hold at least one list, since index 0 is read unconditionally.
			while (weldDesignPropertiesListOfList.Count > 1)
			{
				List<WeldDesignProperties> firstWeldDesignPropertiesList = weldDesignPropertiesListOfList[weldDesignPropertiesListOfList.Count - 1];
				List<WeldDesignProperties> secondWeldDesignPropertiesList = weldDesignPropertiesListOfList[weldDesignPropertiesListOfList.Count - 2];

				List<WeldDesignProperties> intersectionList = GetListIntersection(firstWeldDesignPropertiesList, secondWeldDesignPropertiesList);

				weldDesignPropertiesListOfList.RemoveAt(weldDesignPropertiesListOfList.Count - 1);
				weldDesignPropertiesListOfList.RemoveAt(weldDesignPropertiesListOfList.Count - 1);
				weldDesignPropertiesListOfList.Add(intersectionList);
			}

			// Overlaps survive only where both lists had a piece. Points, visible entries and
			// duplicates are then dropped, in that order.
			List<WeldDesignProperties> unionList = weldDesignPropertiesListOfList[0];
			unionList = CleanListFromPoints(unionList);
			unionList = CleanVisibleWelds(unionList);
			unionList = CleanSameWelds(unionList);

			return unionList;
		}

		/// <summary>
		/// Get point position.
		/// </summary>
		/// <param name="lineSegment">
		/// The line Segment.
		/// </param>
		/// <param name="point">
		/// The point.
		/// </param>
		/// <returns>
		/// The point position.
		/// </returns>
		private static Point GetPointPosition(LineSegment lineSegment, Point point)
		{
			// Each coordinate is scaled by the matching component of the segment's unit direction,
			// not projected onto it. For a segment from (100,0) to (0,0), direction (-1,0,0), the
			// point (30,5) gives (-30,0). Values therefore grow from Point1 to Point2 on each
			// axis, and an axis the segment does not run along always gives 0.
			double firstPointPositionIndex = Math.Round(point.X * lineSegment.GetDirectionVector().X, 3, MidpointRounding.ToEven);
			double lastPointPositionIndex = Math.Round(point.Y * lineSegment.GetDirectionVector().Y, 3, MidpointRounding.ToEven);

			return new Point(firstPointPositionIndex, lastPointPositionIndex);
		}

		/// <summary>
		/// The Get Point Transformed From View method.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="point">
		/// The point.
		/// </param>
		/// <returns>
		/// The point transformed from view.
		/// </returns>
		private static Point GetPointTransformedFromView(View view, Point point)
		{
			CoordinateSystem coordinateSystem = view.DisplayCoordinateSystem;

			Matrix fromMatrix = MatrixFactory.FromCoordinateSystem(coordinateSystem);

			Point result = fromMatrix.Transform(point);
			result = RoundPointWithThreeDecimals(result);

			return result;
		}

		/// <summary>
		/// Get Point Transformed To View.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="point">
		/// The point.
		/// </param>
		/// <returns>
		/// Transformed point.
		/// </returns>
		private static Point GetPointTransformedToView(View view, Point point)
		{
			CoordinateSystem coordinateSystem = view.DisplayCoordinateSystem;

			Matrix toMatrix = MatrixFactory.ToCoordinateSystem(coordinateSystem);

			Point result = toMatrix.Transform(point);
			// Rounded to three decimals, so 12.34567 becomes 12.346. Comparisons downstream see
			// the rounded values.
			result = RoundPointWithThreeDecimals(result);

			return result;
		}

		/// <summary>
		/// Get points of intersection plane.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="weldLineSegment">
		/// The weld line segment.
		/// </param>
		/// <returns>
		/// List of points.
		/// </returns>
		private static List<Point> GetPointsOfIntersectionPlane(View view, LineSegment weldLineSegment)
		{
			List<Point> tmpPointsToIncludeInPlane = new List<Point>();

			// The plane runs through both weld ends and a point offset from Point1 along the view
			// normal, so it holds the weld line and the viewing direction.
			Point tmpPoint = GetEndPointPerpendicularLineSegment(view, weldLineSegment.Point1);

			tmpPointsToIncludeInPlane.Add(weldLineSegment.Point1);
			tmpPointsToIncludeInPlane.Add(weldLineSegment.Point2);
			tmpPointsToIncludeInPlane.Add(tmpPoint);

			return tmpPointsToIncludeInPlane;
		}
		
		/// <summary>
		/// The get resultant vector.
		/// </summary>
		/// <param name="firstVector">
		/// The first Vector.
		/// </param>
		/// <param name="secondVector">
		/// The second vector.
		/// </param>
		/// <returns>
		/// The resultant vector.
		/// </returns>
		private static Vector GetResultantVector(Vector firstVector, Vector secondVector)
		{
			// A componentwise sum, not normalised: two perpendicular unit normals give a length of
			// about 1.414. Only its direction is used later.
			Vector tmpResultantVector = new Vector(
				firstVector.X + secondVector.X,
				firstVector.Y + secondVector.Y,
				firstVector.Z + secondVector.Z);

			return tmpResultantVector;
		}

		/// <summary>
		/// Get Segment Visibility.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="drawingObject">
		/// The drawing object.
		/// </param>
		/// <param name="lineSegment">
		/// The line segment.
		/// </param>
		/// <returns>
		/// Visibility.Visible or Visibility.Hide.
		/// </returns>
		private static Visibility GetSegmentVisibility(View view, DrawingObject drawingObject, LineSegment lineSegment)
		{
			// Calculate the segment mid point
			Point tmpPoint = new Point((lineSegment.Point1.X + lineSegment.Point2.X) / 2, (lineSegment.Point1.Y + lineSegment.Point2.Y) / 2, (lineSegment.Point1.Z + lineSegment.Point2.Z) / 2);

			// Transform the mid point from view coordinate system
			Point midPoint = GetPointTransformedFromView(view, tmpPoint);

			// Create a point to the view direction normal 
			Point minPoint = new Point(view.RestrictionBox.MinPoint);
			Vector viewDirection = new Vector(0, 0, 1);

			// The probe runs from the midpoint along +Z in view coordinates, for the distance
			// between the midpoint's Z and the restriction box minimum Z. Because of the absolute
			// value, the probe always points toward +Z, whichever side the box minimum lies on.
			double distanceTo = Math.Abs(minPoint.Z - tmpPoint.Z);
			Point pointToViewDir = tmpPoint + (distanceTo * viewDirection);

			// Transform the new point from the view coordinate system
			Point tmpPointViewDir = GetPointTransformedFromView(view, pointToViewDir);

			// Both probe ends are global. Only drawingObject's own solid is tested, and any
			// crossing hides the piece.
			ArrayList pointList = GetIntersectionLineSegment(drawingObject, midPoint, tmpPointViewDir);
			Visibility tmpVisibility = pointList.Count > 0 ? Visibility.Hide : Visibility.Visible;

			return tmpVisibility;
		}
		
		/// <summary>
		/// Get Vector To View.
		/// </summary>
		/// <param name="view">
		/// The view
		/// </param>
		/// <param name="normalToFace">
		/// The normalToFace
		/// </param>
		/// <returns>
		/// Vector To View
		/// </returns>
		private static Vector GetVectorToView(View view, Vector normalToFace)
		{
			Point originPoint = GetPointTransformedToView(view, new Point());
			// The normal is mapped as a point and the mapped origin is subtracted, which cancels
			// the translation. The result is a unit direction.
			Point tempPoint = GetPointTransformedToView(view, normalToFace);

			LineSegment tmpSegment = new LineSegment(originPoint, tempPoint);

			return tmpSegment.GetDirectionVector();
		}

		/// <summary>
		/// Get weld design properties list.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="weldLineSegment">
		/// The weld line segment.
		/// </param>
		/// <param name="baseWeld">
		/// The regular weld.
		/// </param>
		/// <param name="alignment">
		/// The alignment.
		/// </param>
		/// <param name="segmentCondition">
		/// The segment condition.
		/// </param>
		/// <param name="pathSize">
		/// The path size.
		/// </param>
		/// <param name="mainWeldFaces">
		/// The Main Weld Faces.
		/// </param>
		/// <param name="secondaryWeldFaces">
		/// The Secondary Weld Faces.
		/// </param>
		/// <param name="grouppedSegment">
		/// The Grouped Segments.
		/// </param>
		/// <returns>
		/// List of weld design properties.
		/// </returns>
		private static List<WeldDesignProperties> GetWeldDesignPropertiesList(View view, LineSegment weldLineSegment, 
			BaseWeld baseWeld, Alignment alignment, SegmentCondition segmentCondition, double pathSize, List<GeometricPlane> mainWeldFaces, List<GeometricPlane> secondaryWeldFaces, GrouppedSegments grouppedSegment)
		{
			// For each member of the group, every part in the view is cut by the plane through
			// that member along the view normal. The section outlines then decide which stretches
			// of the weld stay visible, are split off, or hide the member entirely.
			List<WeldDesignProperties> returnProperties = new List<WeldDesignProperties>();

			foreach (LineSegment groupSegment in grouppedSegment.Segments)
			{
				bool isVisibleGlobal = true;
				bool isHidden = false;

				List<Point> planeIntersectionList = GetPointsOfIntersectionPlane(view, groupSegment);

				// lineSegmentToViewTransformed is the clipped weld segment in view coordinates.
				// representativeLineSegmentToViewTransformed is the current group member.
				LineSegment lineSegmentToViewTransformed = GetWeldSegmentTransformedToView(view, weldLineSegment);

				LineSegment representativeLineSegmentToViewTransformed = GetWeldSegmentTransformedToView(view, groupSegment);

				// These positions follow GetPointPosition, so they increase from Point1 to Point2
				// along each axis the member runs on.
				Point firstPointPosition = GetPointPosition(representativeLineSegmentToViewTransformed, representativeLineSegmentToViewTransformed.Point1);
				Point lastPointPosition = GetPointPosition(representativeLineSegmentToViewTransformed, representativeLineSegmentToViewTransformed.Point2);

				// The entry starts fully visible. A part hiding the whole member flips it to Hide.
				WeldDesignProperties weldDesignPropertiesTotalVisible = new WeldDesignProperties(alignment, representativeLineSegmentToViewTransformed, segmentCondition, Visibility.Visible, baseWeld, mainWeldFaces, secondaryWeldFaces, pathSize) { };
				List<WeldDesignProperties> partWeldDesignPropertiesList = new List<WeldDesignProperties>();

				List<List<WeldDesignProperties>> listOfPartWeldDesignPropertiesList = new List<List<WeldDesignProperties>>();

				DrawingObjectEnumerator partsFromView = GetAllPartsFromView(view);

				foreach (DrawingObject drawingObject in partsFromView)
				{
					if (Attributes.BackgroundWorkerForm.CancellationPending)
					{
						continue;
					}

					bool isVisible = true;

					ArrayList pointList = GetIntersectionPlane(drawingObject, planeIntersectionList);

					if (pointList != null)
					{
						if (pointList.Count != 0)
						{
							foreach (object pointObject in pointList)
							{
								List<Point> intersectionPointList = new List<Point>();

								var tmpPointList = pointObject as ArrayList;
								if (tmpPointList != null)
								{
									// Consecutive outline points form edges. When i reaches Count
									// - 2, the closing edge back to point 0 is tested too.
									for (int i = 0; i < tmpPointList.Count - 1; i++)
									{
										if (!isHidden)
										{
											var point = tmpPointList[i] as Point;
											var nextPoint = tmpPointList[i + 1] as Point;
											var firstPoint = tmpPointList[0] as Point;

											isVisible = VerifyVisibility(view, representativeLineSegmentToViewTransformed, point, nextPoint, ref intersectionPointList, ref isVisible, ref isHidden);

											if (i == tmpPointList.Count - 2)
											{
												isVisible = VerifyVisibility(view, representativeLineSegmentToViewTransformed, nextPoint, firstPoint, ref intersectionPointList, ref isVisible, ref isHidden);
											}
										}
									}

									// One outline hiding the whole member is enough. The outline
									// scan stops here, the part scan below stops as well, and so
									// does the walk over the group.
									if (isHidden)
									{
										weldDesignPropertiesTotalVisible.Visibility = Visibility.Hide;
										break;
									}

									if (!isVisible)
									{
										bool isFound = false;

										for (int j = 0; j < intersectionPointList.Count; j++)
										{
											Point pointPositionIndex = GetPointPosition(representativeLineSegmentToViewTransformed, intersectionPointList[j]);
											// A point counts when its position lies between the
											// member's end positions on X or on Y. An axis the
											// member does not run along gives 0 for every
											// position, and the != 0 checks keep such an axis from
											// passing on its own.
											bool isBetweenBoth = (pointPositionIndex.X >= firstPointPosition.X && pointPositionIndex.X <= lastPointPosition.X && (pointPositionIndex.X != 0 || lastPointPosition.X != 0))
											                     || (pointPositionIndex.Y >= firstPointPosition.Y && pointPositionIndex.Y <= lastPointPosition.Y && (pointPositionIndex.Y != 0 || lastPointPosition.Y != 0));

											if (isBetweenBoth)
											{
												isFound = CreateWeldDesignProperties(view, drawingObject, representativeLineSegmentToViewTransformed, intersectionPointList, j, pointPositionIndex, firstPointPosition, lastPointPosition, weldDesignPropertiesTotalVisible, isFound, ref partWeldDesignPropertiesList, ref isVisibleGlobal);
											}
										}

										// No split by two points or by one point was made, so this
										// falls back to testing whether the outline's span covers
										// the whole member.
										if (!isFound)
										{
											partWeldDesignPropertiesList = AddToWeldDesignList(representativeLineSegmentToViewTransformed, intersectionPointList, firstPointPosition, lastPointPosition, weldDesignPropertiesTotalVisible, ref partWeldDesignPropertiesList, ref isVisibleGlobal, ref isHidden);
										}
									}
								}
							}
						}
					}

					if (partWeldDesignPropertiesList.Count != 0)
					{
						// Pieces of the member equal to GetRepresentativeSegment() are stored as
						// they are. Pieces of other members are first projected onto the clipped
						// weld segment, so all part lists lie on one line.
						if (ObjectExtensions.EqualSegment(grouppedSegment.GetRepresentativeSegment(), groupSegment))
						{
							listOfPartWeldDesignPropertiesList.Add(new List<WeldDesignProperties>(partWeldDesignPropertiesList));
							// The list is copied before Clear, so the stored copy survives when
							// partWeldDesignPropertiesList is reused for the next part.
							partWeldDesignPropertiesList.Clear();
						}
						else
						{
							List<WeldDesignProperties> projectedSegments = new List<WeldDesignProperties>();

							foreach (var partWeld in partWeldDesignPropertiesList)
							{
								WeldDesignProperties weldDesignProperties = ProjectToReprezentativeSegment(partWeld, lineSegmentToViewTransformed);
								if (weldDesignProperties != null)
								{
									projectedSegments.Add(weldDesignProperties);
								}
							}

							listOfPartWeldDesignPropertiesList.Add(projectedSegments);
							partWeldDesignPropertiesList.Clear();
							projectedSegments.Clear();
						}
					}

					if (isHidden)
					{
						break;
					}
				}

				if (!isHidden)
				{
					// A member other than GetRepresentativeSegment() is projected onto the clipped
					// weld segment. If the projection gives null, the unprojected entry is kept.
					if (!ObjectExtensions.EqualSegment(grouppedSegment.GetRepresentativeSegment(), groupSegment))
					{
						WeldDesignProperties result = ProjectToReprezentativeSegment(weldDesignPropertiesTotalVisible, lineSegmentToViewTransformed);
						if (result != null)
						{
							weldDesignPropertiesTotalVisible = result;
						}
					}

					returnProperties.AddRange(FilterWeldDesignPropertiesList(lineSegmentToViewTransformed, weldDesignPropertiesTotalVisible, partWeldDesignPropertiesList, isVisibleGlobal, listOfPartWeldDesignPropertiesList));
				}
				else
				{
					if (!ObjectExtensions.EqualSegment(grouppedSegment.GetRepresentativeSegment(), groupSegment))
					{
						WeldDesignProperties result = ProjectToReprezentativeSegment(weldDesignPropertiesTotalVisible, lineSegmentToViewTransformed);
						if (result != null)
						{
							weldDesignPropertiesTotalVisible = result;
						}
					}

					returnProperties.Add(weldDesignPropertiesTotalVisible);
				}

				if (isHidden)
				{
					break;
				}
			}

			// A segment reported once as visible and once as hidden is set to Hide in both
			// entries.
			for (int i = 0; i < returnProperties.Count; i++)
			{
				WeldDesignProperties tmpReturnProperty = returnProperties[i];
				for (int j = i + 1; j < returnProperties.Count; j++)
				{
					if (ObjectExtensions.EqualSegment(tmpReturnProperty.LineSegment, returnProperties[j].LineSegment)
					    && returnProperties[j].Visibility != tmpReturnProperty.Visibility)
					{
						tmpReturnProperty.Visibility = Visibility.Hide;
						returnProperties[j].Visibility = Visibility.Hide;
					}
				}
			}

			return returnProperties;
		}

		/// <summary>
		/// Project on the line segment.
		/// </summary>
		/// <param name="partWeldDesign">
		/// The weld design.
		/// </param>
		/// <param name="weldReprezentativeSegment">
		/// The weld representative segment.
		/// </param>
		/// <returns>
		/// The project to line segment.
		/// </returns>
		private static WeldDesignProperties ProjectToReprezentativeSegment(WeldDesignProperties partWeldDesign, LineSegment weldReprezentativeSegment)
		{
			WeldDesignProperties weldDesignProperties = new WeldDesignProperties(partWeldDesign);
			Line reprezentativeSegmentLine = new Line(weldReprezentativeSegment);
			Point tmpPoint1 = Projection.PointToLine(partWeldDesign.LineSegment.Point1, reprezentativeSegmentLine);
			Point tmpPoint2 = Projection.PointToLine(partWeldDesign.LineSegment.Point2, reprezentativeSegmentLine);

			// If both projected ends lie on the segment, they are used. If one end is off, it is
			// replaced by the segment end of the same name. If both are off, the result is null.
			// Worked: segment 0..100 on X and piece 80..120 give 80..100.
			if (Distance.PointToLineSegment(tmpPoint1, weldReprezentativeSegment) <= DistanceEpsilon
			    && Distance.PointToLineSegment(tmpPoint2, weldReprezentativeSegment) <= DistanceEpsilon)
			{
				weldDesignProperties.LineSegment = new LineSegment(tmpPoint1, tmpPoint2);
			}
			else if (Distance.PointToLineSegment(tmpPoint1, weldReprezentativeSegment) > DistanceEpsilon
			         && Distance.PointToLineSegment(tmpPoint2, weldReprezentativeSegment) <= DistanceEpsilon)
			{
				weldDesignProperties.LineSegment = new LineSegment(weldReprezentativeSegment.Point1, tmpPoint2);
			}
			else if (Distance.PointToLineSegment(tmpPoint1, weldReprezentativeSegment) <= DistanceEpsilon
			         && Distance.PointToLineSegment(tmpPoint2, weldReprezentativeSegment) > DistanceEpsilon)
			{
				weldDesignProperties.LineSegment = new LineSegment(tmpPoint1, weldReprezentativeSegment.Point2);
			}
			else
			{
				weldDesignProperties = null;
			}

			return weldDesignProperties;
		}

		/// <summary>
		/// Verify that the all the segment are not in the plates.
		/// </summary>
		/// <param name="viewBase">
		/// The view base.
		/// </param>
		/// <param name="weldDesignList">
		/// The weld design list.
		/// </param>
		/// <returns>
		/// List with the weld path .
		/// </returns>
		private static List<WeldDesignProperties> GetWeldOnFacePosition(ViewBase viewBase, List<WeldDesignProperties> weldDesignList)
		{
			// This is a shallow copy: the entries are the same objects, so VerifyPathDirection
			// swaps the ends of the caller's segments too.
			List<WeldDesignProperties> weldDesignListToDraw = new List<WeldDesignProperties>(weldDesignList);

			if (weldDesignListToDraw.Count > 0)
			{
				foreach (WeldDesignProperties weldDesign in weldDesignListToDraw)
				{
					if (weldDesign.SegmentCondition == SegmentCondition.Tee && weldDesign.MainPartWeldFaces.Count != 0 && weldDesign.SecondaryPartWeldFaces.Count != 0)
					{
						bool pathDirectionFound = false;
						foreach (GeometricPlane mainPart in weldDesign.MainPartWeldFaces)
						{
							if (!pathDirectionFound)
							{
								foreach (GeometricPlane secondaryPart in weldDesign.SecondaryPartWeldFaces)
								{
									// Only the first non-parallel main/secondary pair orients the
									// segment.
									if (!pathDirectionFound && !Parallel.PlaneToPlane(mainPart, secondaryPart))
									{
										pathDirectionFound = true;
										Vector tmpFU = mainPart.Normal.GetNormal();
										Vector tmpFV = secondaryPart.Normal.GetNormal();

										// The normal of the part with more weld faces is passed
										// first. On a tie, the secondary part's normal goes first.
										if (weldDesign.MainPartWeldFaces.Count > weldDesign.SecondaryPartWeldFaces.Count)
										{
											VerifyPathDirection(viewBase as View, weldDesign, tmpFU, tmpFV);
										}
										else
										{
											VerifyPathDirection(viewBase as View, weldDesign, tmpFV, tmpFU);
										}

										break;
									}
								}
							}
							else
							{
								break;
							}
						}
					}
				}
			}

			return weldDesignListToDraw;
		}

		/// <summary>
		/// Return a list with weld paths.
		/// </summary>
		/// <param name="viewBase">
		/// The view base.
		/// </param>
		/// <param name="baseWeld">
		/// The base welding.
		/// </param>
		/// <param name="weldNonPerpendicularList">
		/// The weld main list.
		/// </param>
		/// <param name="weldPerpendicularList">
		/// The weld perpendicular list.
		/// </param>
		private static void GetWeldPath(ViewBase viewBase, BaseWeld baseWeld, ref List<WeldDesignProperties> weldNonPerpendicularList, ref List<WeldDesignProperties> weldPerpendicularList)
		{
			List<GrouppedSegments> tmpGrouppedSegments = new List<GrouppedSegments>(GetWeldPathInSegments(baseWeld));

			// sizeOptions 0 takes the weld's SizeAbove. Any other value takes the dialog size in
			// millimetres.
			double pathSize = WeldPathDrawingData.sizeOptions == 0 ? baseWeld.SizeAbove : WeldPathDrawingData.lineSizeTextBox.Millimeters;

			foreach (GrouppedSegments grouppedSegment in tmpGrouppedSegments)
			{
				var weldSegment = grouppedSegment.GetRepresentativeSegment();
				if (Attributes.BackgroundWorkerForm.CancellationPending)
				{
					continue;
				}

				View view = viewBase as View;
				// Each group is handled through its representative segment, clipped to the view's
				// enlarged restriction box. A segment wholly outside the box yields nothing.
				var transformedWeldSegments = GetIntersectionWithRestrictionBox(view, weldSegment);

				foreach (LineSegment transformedWeldSegment in transformedWeldSegments)
				{
					if (Attributes.BackgroundWorkerForm.CancellationPending)
					{
						continue;
					}

					List<GeometricPlane> mainWeldFaces;
					List<GeometricPlane> secondaryWeldFaces;
					SegmentCondition segmentCondition = GetWeldSegmentCondition(transformedWeldSegment, baseWeld, out mainWeldFaces, out secondaryWeldFaces);
					 
					Alignment alignment = GetWeldSegmentAlignment(viewBase, transformedWeldSegment);
					Vector weldSegmentDirection = transformedWeldSegment.GetDirectionVector();

					// A segment not seen end-on goes through visibility processing and becomes a
					// path line. A segment seen end-on becomes a point symbol.
					if (alignment != Alignment.Perpendicular)
					{
						if (view != null)
						{
							if (mainWeldFaces.Count == 0 || secondaryWeldFaces.Count == 0)
							{
								// The ID is recorded every time it is met, so it can appear
								// several times, and nothing here clears the list. The segment is
								// still processed.
								BrokenWeldList.Add(baseWeld.Identifier.ID);
							}

							List<WeldDesignProperties> tmpWeldDesignProperties = GetWeldDesignPropertiesList(view, transformedWeldSegment, baseWeld, alignment, segmentCondition, pathSize, mainWeldFaces, secondaryWeldFaces, grouppedSegment);

							VerifyWeldDesignDirection(weldSegmentDirection, tmpWeldDesignProperties, ref weldNonPerpendicularList);
						}
					}
					else
					{
						// End-on segments need faces on both parts for the symbol rotation.
						// Without them, only the ID is recorded.
						if (mainWeldFaces.Count == 0 || secondaryWeldFaces.Count == 0)
						{
							BrokenWeldList.Add(baseWeld.Identifier.ID);
						}
						else
						{
							weldPerpendicularList.Add(new WeldDesignProperties(alignment, transformedWeldSegment, segmentCondition, Visibility.Visible, baseWeld, mainWeldFaces, secondaryWeldFaces, pathSize));
						}
					}
				}
			}
		}

		/// <summary>
		/// Verify weld design.
		/// </summary>
		/// <param name="weldLineSegmentDirection">
		/// The weld line segment direction.
		/// </param>
		/// <param name="weldDesignPropertiesList">
		/// The weld design properties list.
		/// </param>
		/// <param name="weldNonPerpendicularList">
		/// The weld non perpendicular list.
		/// </param>
		private static void VerifyWeldDesignDirection(Vector weldLineSegmentDirection, List<WeldDesignProperties> weldDesignPropertiesList, ref List<WeldDesignProperties> weldNonPerpendicularList)
		{
			int tmx = 1;
			int tmy = 1;

			// Orients each piece to follow the sign of the weld's direction: on X when the piece
			// has X extent, else on Y. Worked: with weld direction (-1,0) and a piece from 10 to
			// 40 on X, -10 > -40, so the piece is swapped to run from 40 to 10.
			if (weldLineSegmentDirection.X < 0)
			{
				tmx = -1;
			}

			if (weldLineSegmentDirection.Y < 0)
			{
				tmy = -1;
			}

			foreach (WeldDesignProperties weldDesignProperties in weldDesignPropertiesList)
			{
				LineSegment tmpLineSegment = weldDesignProperties.LineSegment;
				bool isOnXAxis = ObjectExtensions.LengthOnX(tmpLineSegment) > DistanceEpsilon;

				if (isOnXAxis)
				{
					if (tmpLineSegment.Point1.X * tmx > tmpLineSegment.Point2.X * tmx)
					{
						Point tmp = weldDesignProperties.LineSegment.Point1;
						weldDesignProperties.LineSegment.Point1 = weldDesignProperties.LineSegment.Point2;
						weldDesignProperties.LineSegment.Point2 = tmp;
					}
				}
				else
				{
					if (tmpLineSegment.Point1.Y * tmy > tmpLineSegment.Point2.Y * tmy)
					{
						Point tmp = weldDesignProperties.LineSegment.Point1;
						weldDesignProperties.LineSegment.Point1 = weldDesignProperties.LineSegment.Point2;
						weldDesignProperties.LineSegment.Point2 = tmp;
					}
				}

				// Pieces are changed in place and appended to the shared list.
				weldNonPerpendicularList.Add(weldDesignProperties);
			}
		}

		/// <summary>
		/// Get the intersection with restriction box.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="lineSegment">
		/// The line segment.
		/// </param>
		/// <returns>
		/// The list of transformed segments.
		/// </returns>
		private static List<LineSegment> GetIntersectionWithRestrictionBox(View view, LineSegment lineSegment)
		{
			List<LineSegment> transformedSegmentList = new List<LineSegment>();

			double extensionForNeighbourParts = view.Attributes.ViewExtensionForNeighbourParts;

			// The restriction box grows by the neighbour-part extension on every axis. A box from
			// 0 to 500 with an extension of 50 becomes -50 to 550.
			Vector auxVector = new Vector(1, 1, 1);
			Point minPointTransformed = view.RestrictionBox.MinPoint - (extensionForNeighbourParts * auxVector);
			Point maxPointTransformed = view.RestrictionBox.MaxPoint + (extensionForNeighbourParts * auxVector);

			AABB viewRestrictionBox = new AABB(minPointTransformed, maxPointTransformed);

			bool isStartPointInside = viewRestrictionBox.IsInside(GetPointTransformedToView(view, lineSegment.Point1));
			bool isEndPointInside = viewRestrictionBox.IsInside(GetPointTransformedToView(view, lineSegment.Point2));

			// isEndPointInside != false is the same as isEndPointInside. When both ends are
			// inside, the segment is kept unchanged in global coordinates.
			if (isStartPointInside && isEndPointInside != false)
			{
				transformedSegmentList.Add(lineSegment);
			}
			else
			{
				IntersectWithRestrictionBox(view, lineSegment, isStartPointInside, isEndPointInside, viewRestrictionBox, ref transformedSegmentList);
			}

			return transformedSegmentList;
		}

		/// <summary>
		/// The intersect with view restriction box.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="lineSegment">
		/// The line segment.
		/// </param>
		/// <param name="isStartPointInside">
		///  The isStartPointInside.
		/// </param>
		/// <param name="isEndPointInside">
		///  The isEndPointInside.
		/// </param>
		/// <param name="viewRestrictionBox">
		///  The viewRestrictionBox.
		/// </param>
		/// <param name="intersectionList">
		/// The intersection list.
		/// </param>
		private static void IntersectWithRestrictionBox(View view, LineSegment lineSegment, bool isStartPointInside, bool isEndPointInside, 
			AABB viewRestrictionBox, ref List<LineSegment> intersectionList)
		{
			List<Point> intersection = new List<Point>();
			Point minViewRestrictionPoint = viewRestrictionBox.MinPoint;
			Point maxViewRestrictionPoint = viewRestrictionBox.MaxPoint;

			Point minPointMin = new Point(minViewRestrictionPoint.X, minViewRestrictionPoint.Y, minViewRestrictionPoint.Z);
			Point maxPointMin = new Point(maxViewRestrictionPoint.X, minViewRestrictionPoint.Y, minViewRestrictionPoint.Z);
			Point maxPointMax = new Point(maxViewRestrictionPoint.X, maxViewRestrictionPoint.Y, minViewRestrictionPoint.Z);
			Point minPointMax = new Point(minViewRestrictionPoint.X, maxViewRestrictionPoint.Y, minViewRestrictionPoint.Z);

			Point minPointMinRightSide = new Point(minViewRestrictionPoint.X, minViewRestrictionPoint.Y, maxViewRestrictionPoint.Z);
			Point maxPointMinRightSide = new Point(maxViewRestrictionPoint.X, minViewRestrictionPoint.Y, maxViewRestrictionPoint.Z);
			Point maxPointMaxRightSide = new Point(maxViewRestrictionPoint.X, maxViewRestrictionPoint.Y, maxViewRestrictionPoint.Z);
			Point minPointMaxRightSide = new Point(minViewRestrictionPoint.X, maxViewRestrictionPoint.Y, maxViewRestrictionPoint.Z);

			// The six box faces are: minPlane at minimum Y, maxPlane at maximum X, midPlanedOne at
			// maximum Y, midPlanedTwo at minimum X, minPlaneRightSide at maximum Z, and
			// maxPlaneRightSide at minimum Z.
			GeometricPlane minPlane = new GeometricPlane(minPointMin, new Vector(maxPointMin - minPointMin), new Vector(minPointMinRightSide - minPointMin));
			GeometricPlane maxPlane = new GeometricPlane(maxPointMin, new Vector(maxPointMax - maxPointMin), new Vector(maxPointMinRightSide - maxPointMin));
			GeometricPlane midPlanedOne = new GeometricPlane(maxPointMax, new Vector(minPointMax - maxPointMax), new Vector(maxPointMaxRightSide - maxPointMax));
			GeometricPlane midPlanedTwo = new GeometricPlane(minPointMax, new Vector(minPointMin - minPointMax), new Vector(minPointMaxRightSide - minPointMax));
			GeometricPlane minPlaneRightSide = new GeometricPlane(minPointMinRightSide, new Vector(maxPointMinRightSide - minPointMinRightSide), new Vector(minPointMaxRightSide - minPointMinRightSide));
			GeometricPlane maxPlaneRightSide = new GeometricPlane(minPointMin, new Vector(maxPointMin - minPointMin), new Vector(minPointMax - minPointMin));

			// The box is in view coordinates, so the segment is tested there. Hits are mapped back
			// to global coordinates before they are stored.
			LineSegment lineSegmentToViewTransformed = GetWeldSegmentTransformedToView(view, lineSegment);

			GetIntersectAABBPoint(viewRestrictionBox, lineSegmentToViewTransformed, minPlane, ref intersection);

			GetIntersectAABBPoint(viewRestrictionBox, lineSegmentToViewTransformed, maxPlane, ref intersection);

			GetIntersectAABBPoint(viewRestrictionBox, lineSegmentToViewTransformed, midPlanedOne, ref intersection);

			GetIntersectAABBPoint(viewRestrictionBox, lineSegmentToViewTransformed, midPlanedTwo, ref intersection);

			GetIntersectAABBPoint(viewRestrictionBox, lineSegmentToViewTransformed, minPlaneRightSide, ref intersection);

			GetIntersectAABBPoint(viewRestrictionBox, lineSegmentToViewTransformed, maxPlaneRightSide, ref intersection);

			// Two hits mean the segment crosses the box, and only the part between the hits is
			// kept.
			if (intersection.Count == 2)
			{
				Point firstPoint = GetPointTransformedFromView(view, intersection[0]);
				Point secondPoint = GetPointTransformedFromView(view, intersection[1]);

				intersectionList.Add(new LineSegment(firstPoint, secondPoint));
			}
			else
			{
				// One hit keeps the stretch from the inside end to the hit. Any other count, zero
				// included, adds nothing, so a segment lying wholly outside is dropped.
				if (intersection.Count == 1)
				{
					if (isStartPointInside)
					{
						Point secondPoint = GetPointTransformedFromView(view, intersection[0]);
						intersectionList.Add(new LineSegment(lineSegment.Point1, secondPoint));
					}
					else
					{
						if (isEndPointInside)
						{
							Point firstPoint = GetPointTransformedFromView(view, intersection[0]);
							intersectionList.Add(new LineSegment(firstPoint, lineSegment.Point2));
						}
					}
				}
			}
		}

		/// <summary>
		/// Get the intersection with AABB.
		/// </summary>
		/// <param name="viewRestrictionBox">
		/// The view restriction box.
		/// </param>
		/// <param name="lineSegment">
		/// The line segment.
		/// </param>
		/// <param name="plane">
		/// The plane.
		/// </param>
		/// <param name="intersectionPointList">
		/// The intersection point list.
		/// </param>
		private static void GetIntersectAABBPoint(AABB viewRestrictionBox, LineSegment lineSegment, GeometricPlane plane, ref List<Point> intersectionPointList)
		{
			Point resInt = Intersection.LineSegmentToPlane(lineSegment, plane);
			if (resInt == null)
			{
				return;
			}

			// The plane is unbounded, so a hit counts only if it lies within the box. A hit on a
			// box edge can come from two planes, and Contains keeps an identical point once.
			if (viewRestrictionBox.IsInside(resInt))
			{
				if (!intersectionPointList.Contains(resInt))
				{
					intersectionPointList.Add(resInt);
				}
			}
		}
		
		/// <summary>
		/// Get weld segment transformed to view.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="weldLineSegment">
		/// The weld line segment.
		/// </param>
		/// <returns>
		/// The weld segment transformed to view.
		/// </returns>
		private static LineSegment GetWeldSegmentTransformedToView(View view, LineSegment weldLineSegment)
		{
			Point tmpPoint1 = GetPointTransformedToView(view, weldLineSegment.Point1);
			Point tmpPoint2 = GetPointTransformedToView(view, weldLineSegment.Point2);

			LineSegment tmpWeldSegment = new LineSegment(tmpPoint1, tmpPoint2);

			return tmpWeldSegment;
		}

		/// <summary>
		/// Returns null for anything that is not a drawing part or whose model part cannot be
		/// selected, so callers check for null.
		/// </summary>
		private static ModelObjectEnumerator GetWeldsFromPart(DrawingObject drawingObject)
		{
			ModelObjectEnumerator weldsFromPart = null;
			drawingObject.Select();
			var partObject = drawingObject as DrawingPart;
			if (partObject != null)
			{
				var part = Model.SelectModelObject(partObject.ModelIdentifier) as Part;
				if (part != null)
				{
					weldsFromPart = part.GetWelds();
				}
			}

			return weldsFromPart;
		}

		/// <summary>
		/// The are segments continue.
		/// </summary>
		/// <param name="lineSegment1">
		/// The line segment 1.
		/// </param>
		/// <param name="lineSegment2">
		/// The line segment 2.
		/// </param>
		/// <returns>
		/// The are segments continue.
		/// </returns>
		private static bool AreSegmentsCollinear(LineSegment lineSegment1, LineSegment lineSegment2)
		{
			bool result = false;

			Point firstSegmentStart = new Point(lineSegment1.Point1) { Z = 0 };
			Point firstSegmentEnd = new Point(lineSegment1.Point2) { Z = 0 };
			Point secondSegmentStart = new Point(lineSegment2.Point1) { Z = 0 };
			Point secondSegmentEnd = new Point(lineSegment2.Point2) { Z = 0 };

			LineSegment tmpLineSegment1 = new LineSegment(firstSegmentStart, firstSegmentEnd);
			LineSegment tmpLineSegment2 = new LineSegment(secondSegmentStart, secondSegmentEnd);

			// The segments are compared flattened to Z = 0: they must be parallel, with the first
			// start within 0.0001 of the second segment's line.
			if (Parallel.LineSegmentToLineSegment(tmpLineSegment1, tmpLineSegment2))
			{
				if (Distance.PointToLine(tmpLineSegment1.Point1, new Line(tmpLineSegment2)) <= DistanceEpsilon)
				{
					result = true;
				}
			}

			return result;
		}

		/// <summary>
		/// The interchangePoints method.
		/// </summary>
		/// <param name="lineSegment">
		/// The line Segment.
		/// </param>
		private static void InterchangeSegmentPoints(LineSegment lineSegment)
		{
			Point tmp = lineSegment.Point1;
			lineSegment.Point1 = lineSegment.Point2;
			lineSegment.Point2 = tmp;
		}

		/// <summary>
		/// Intersect line segment.
		/// </summary>
		/// <param name="firstSegment">
		/// The first Segment.
		/// </param>
		/// <param name="secondSegment">
		/// The second Segment.
		/// </param>
		/// <returns>
		/// The intersect LineSegment.
		/// </returns>
		private static LineSegment IntersectLineSegment(LineSegment firstSegment, LineSegment secondSegment)
		{
			double firstSegmentFirstPointX = firstSegment.Point1.X * firstSegment.GetDirectionVector().X;
			double firstSegmentSecondPointX = firstSegment.Point2.X * firstSegment.GetDirectionVector().X;
			double secondSegmentFirstPointX = secondSegment.Point1.X * secondSegment.GetDirectionVector().X;
			double secondSegmentSecondPointX = secondSegment.Point2.X * secondSegment.GetDirectionVector().X;

			double firstSegmentFirstPointY = firstSegment.Point1.Y * firstSegment.GetDirectionVector().Y;
			double firstSegmentSecondPointY = firstSegment.Point2.Y * firstSegment.GetDirectionVector().Y;
			double secondSegmentFirstPointY = secondSegment.Point1.Y * secondSegment.GetDirectionVector().Y;
			double secondSegmentSecondPointY = secondSegment.Point2.Y * secondSegment.GetDirectionVector().Y;

			LineSegment intersectSegment = new LineSegment();
			// X is used only if both segments extend along X by more than 0.0001; otherwise Y is
			// used if both extend along Y. Positions follow GetPointPosition's scaling.
			bool onXAxis = Math.Abs(ObjectExtensions.LengthOnX(firstSegment)) > DistanceEpsilon && Math.Abs(ObjectExtensions.LengthOnX(secondSegment)) > DistanceEpsilon;
			bool onYAxis = Math.Abs(ObjectExtensions.LengthOnY(firstSegment)) > DistanceEpsilon && Math.Abs(ObjectExtensions.LengthOnY(secondSegment)) > DistanceEpsilon;
			if (onXAxis)
			{
				intersectSegment = GetLineSegmentIntersection(firstSegment, secondSegment, firstSegmentFirstPointX, secondSegmentFirstPointX, firstSegmentSecondPointX, secondSegmentSecondPointX);
			}
			else if (onYAxis)
			{
				intersectSegment = GetLineSegmentIntersection(firstSegment, secondSegment, firstSegmentFirstPointY, secondSegmentFirstPointY, firstSegmentSecondPointY, secondSegmentSecondPointY);
			}

			return intersectSegment;
		}

		/// <summary>
		/// The intersectWeldSegments method.
		/// </summary>
		/// <param name="firstWeldDesign">
		/// The firstWeldDesign.
		/// </param>
		/// <param name="secondWeldDesign">
		/// The secondWeldDesign.
		/// </param>
		/// <param name="weldDesignList">
		/// The weldDesignList.
		/// </param>
		private static void IntersectedWeldSegments(WeldDesignProperties firstWeldDesign, WeldDesignProperties secondWeldDesign, ref List<WeldDesignProperties> weldDesignList)
		{
			LineSegment intersectSegment = IntersectLineSegment(firstWeldDesign.LineSegment, secondWeldDesign.LineSegment);

			if (intersectSegment != null)
			{
				Visibility visibility = Visibility.Visible;
				// Hide wins: an overlap is visible only when both of its sources are visible.
				if (firstWeldDesign.Visibility == Visibility.Hide || secondWeldDesign.Visibility == Visibility.Hide)
				{
					visibility = Visibility.Hide;
				}

				WeldDesignProperties newWeldProperties = new WeldDesignProperties(firstWeldDesign) { LineSegment = intersectSegment, Visibility = visibility };

				// Overlaps shorter than 0.0001 in 2D are dropped. Kept overlaps are reordered low
				// to high on X, or on Y for an overlap without X extent.
				if (!(ObjectExtensions.LengthIn2D(intersectSegment) < DistanceEpsilon))
				{
					if (ObjectExtensions.LengthOnX(intersectSegment) > DistanceEpsilon)
					{
						if (intersectSegment.Point1.X > intersectSegment.Point2.X)
						{
							InterchangeSegmentPoints(newWeldProperties.LineSegment);
						}
					}
					else
					{
						if (intersectSegment.Point1.Y > intersectSegment.Point2.Y)
						{
							InterchangeSegmentPoints(newWeldProperties.LineSegment);
						}
					}

					weldDesignList.Add(newWeldProperties);
				}
			}
		}

		/// <summary>
		/// The lineSegmentDifference method, solution based on axis.
		/// </summary>
		/// <param name="firstSegment">
		/// The firstSegment.
		/// </param>
		/// <param name="secondSegment">
		/// The secondSegment.
		/// </param>
		/// <param name="lineSegmentDifferenceSecondOut">
		/// The lineSegmentDifferenceSecond.
		/// </param>
		/// <returns>
		/// The LineSegment.
		/// </returns>
		private static LineSegment LineSegmentDifference(LineSegment firstSegment, LineSegment secondSegment, out LineSegment lineSegmentDifferenceSecondOut)
		{
			LineSegment lineSegmentDifferenceFirst;
			LineSegment lineSegmentDifferenceSecond;

			int tmx1 = 1;
			int tmy1 = 1;
			int tmx2 = 1;
			int tmy2 = 1;

			// The axis is picked from the first segment alone: X when its X extent exceeds
			// EpsilonOne (0.1), otherwise Y. Both segments are then reordered in place so their
			// ends run low to high on that axis; for example, (50,0)-(10,0) becomes (10,0)-(50,0).
			// Callers holding these segments see the swap.
			if (Math.Abs(firstSegment.Point1.X - firstSegment.Point2.X) > EpsilonOne)
			{
				if (firstSegment.Point1.X > firstSegment.Point2.X)
				{
					InterchangeSegmentPoints(firstSegment);
				}

				if (secondSegment.Point1.X > secondSegment.Point2.X)
				{
					InterchangeSegmentPoints(secondSegment);
				}

				if (firstSegment.GetDirectionVector().X < 0)
				{
					tmx1 = -1;
				}

				double firstSegmentFirstPoint = firstSegment.Point1.X * tmx1;
				double firstSegmentSecondPoint = firstSegment.Point2.X * tmx1;
				double secondSegmentFirstPoint = secondSegment.Point1.X * tmx2;
				double secondSegmentSecondPoint = secondSegment.Point2.X * tmx2;

				lineSegmentDifferenceFirst = GetLineSegmentDifference(firstSegment, secondSegment, firstSegmentFirstPoint, secondSegmentFirstPoint, firstSegmentSecondPoint, secondSegmentSecondPoint, out lineSegmentDifferenceSecond);
			}
			else
			{
				Point tmp;

				if (firstSegment.Point1.Y > firstSegment.Point2.Y)
				{
					tmp = firstSegment.Point1;
					firstSegment.Point1 = firstSegment.Point2;
					firstSegment.Point2 = tmp;
				}

				if (secondSegment.Point1.Y > secondSegment.Point2.Y)
				{
					tmp = secondSegment.Point1;
					secondSegment.Point1 = secondSegment.Point2;
					secondSegment.Point2 = tmp;
				}

				if (secondSegment.GetDirectionVector().Y < 0)
				{
					tmy2 = -1;
				}

				double firstSegmentFirstPoint = firstSegment.Point1.Y * tmy1;
				double firstSegmentSecondPoint = firstSegment.Point2.Y * tmy1;
				double secondSegmentFirstPoint = secondSegment.Point1.Y * tmy2;
				double secondSegmentSecondPoint = secondSegment.Point2.Y * tmy2;

				lineSegmentDifferenceFirst = GetLineSegmentDifference(firstSegment, secondSegment, firstSegmentFirstPoint, secondSegmentFirstPoint, firstSegmentSecondPoint, secondSegmentSecondPoint, out lineSegmentDifferenceSecond);
			}

			lineSegmentDifferenceSecondOut = lineSegmentDifferenceSecond;
			return lineSegmentDifferenceFirst;
		}

		/// <summary>
		/// Round the point coordinates to three decimals.
		/// </summary>
		/// <param name="pointsToViewTransformed">
		/// The points to view transformed.
		/// </param>
		/// <returns>
		/// The round point with three decimals.
		/// </returns>
		private static Point RoundPointWithThreeDecimals(Point pointsToViewTransformed)
		{
			return new Point(
				Math.Round(pointsToViewTransformed.X, 3, MidpointRounding.ToEven),
				 Math.Round(pointsToViewTransformed.Y, 3, MidpointRounding.ToEven),
				 Math.Round(pointsToViewTransformed.Z, 3, MidpointRounding.ToEven));
		}

		/// <summary>
		/// The split In Weld Properties Segments method.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="drawingObject">
		/// The drawing Object.
		/// </param>
		/// <param name="lineSegmentToViewTransformed">
		/// The line Segment To View Transformed.
		/// </param>
		/// <param name="weldDesignProperties">
		/// The weldDesign Properties.
		/// </param>
		/// <param name="firstPoint">
		/// The first Point.
		/// </param>
		/// <param name="secondPoint">
		/// The second Point.
		/// </param>
		/// <param name="pointPositionIndex">
		/// The pointPosition Index.
		/// </param>
		/// <param name="secondPointPosition">
		/// The second Point Position.
		/// </param>
		/// <param name="weldDesignPropertiesList">
		/// The weldDesign Properties List.
		/// </param>
		private static void SplitInWeldPropertiesSegments(View view, DrawingObject drawingObject, LineSegment lineSegmentToViewTransformed, WeldDesignProperties weldDesignProperties, 
			Point firstPoint, Point secondPoint, Point pointPositionIndex, ref Point secondPointPosition, ref List<WeldDesignProperties> weldDesignPropertiesList)
		{
			/*isFound if found all points use two points.
				* Make point before intersection point invisible (0).
				* Make point after intersction point visible (255).
				* Make both intersection point invisible(0).
				*                         |
				* ------------------------------------------
				* visible |       |       |     | not visible |  
				* --------|------- ------- -------|---------|
				*                         |
				* -------|        |       |      | visible  |
				* ------------------------------------------
				*                         | 
				*/

			LineSegment tmpLineSegmentOne;
			LineSegment tmpLineSegmentTwo;
			LineSegment tmpLineSegmentThree;

			double firstPointTransformedZ = lineSegmentToViewTransformed.Point1.Z;

			// Orders the two points along the segment, then cuts it into three. Worked: a segment
			// at 0..100 with points at 60 and 30 gives 0..30, 30..60 and 60..100. All cut points
			// take the segment start's Z.
			if (pointPositionIndex.X < secondPointPosition.X || pointPositionIndex.Y < secondPointPosition.Y)
			{
				tmpLineSegmentOne = new LineSegment(lineSegmentToViewTransformed.Point1, new Point(firstPoint.X, firstPoint.Y, firstPointTransformedZ));
				tmpLineSegmentTwo = new LineSegment(new Point(firstPoint.X, firstPoint.Y, firstPointTransformedZ), new Point(secondPoint.X, secondPoint.Y, firstPointTransformedZ));
				tmpLineSegmentThree = new LineSegment(new Point(secondPoint.X, secondPoint.Y, firstPointTransformedZ), lineSegmentToViewTransformed.Point2);
			}
			else
			{
				tmpLineSegmentOne = new LineSegment(lineSegmentToViewTransformed.Point1, new Point(secondPoint.X, secondPoint.Y, firstPointTransformedZ));
				tmpLineSegmentTwo = new LineSegment(new Point(secondPoint.X, secondPoint.Y, firstPointTransformedZ), new Point(firstPoint.X, firstPoint.Y, firstPointTransformedZ));
				tmpLineSegmentThree = new LineSegment(new Point(firstPoint.X, firstPoint.Y, firstPointTransformedZ), lineSegmentToViewTransformed.Point2);
			}

			WeldDesignProperties tempWeldDesingProp = new WeldDesignProperties(weldDesignProperties) { LineSegment = tmpLineSegmentOne, Visibility = Visibility.Visible };
			WeldDesignProperties tempWeldDesingProp2 = new WeldDesignProperties(weldDesignProperties) { LineSegment = tmpLineSegmentTwo, Visibility = Visibility.Hide };
			WeldDesignProperties tempWeldDesingProp3 = new WeldDesignProperties(weldDesignProperties) { LineSegment = tmpLineSegmentThree, Visibility = Visibility.Visible };

			if (!ObjectExtensions.EqualPoint(tmpLineSegmentOne.Point1, tmpLineSegmentOne.Point2))
			{
				// The visibility of every non-degenerate piece is recomputed against this part,
				// replacing the defaults above.
				tempWeldDesingProp.Visibility = GetSegmentVisibility(view, drawingObject, tmpLineSegmentOne);
				weldDesignPropertiesList.Add(tempWeldDesingProp);
			}

			if (!ObjectExtensions.EqualPoint(tmpLineSegmentTwo.Point1, tmpLineSegmentTwo.Point2))
			{
				tempWeldDesingProp2.Visibility = GetSegmentVisibility(view, drawingObject, tmpLineSegmentTwo);
				weldDesignPropertiesList.Add(tempWeldDesingProp2);
			}

			if (!ObjectExtensions.EqualPoint(tmpLineSegmentThree.Point1, tmpLineSegmentThree.Point2))
			{
				tempWeldDesingProp3.Visibility = GetSegmentVisibility(view, drawingObject, tmpLineSegmentThree);
				weldDesignPropertiesList.Add(tempWeldDesingProp3);
			}
		}

		/// <summary>
		/// Verify if is collinear or coplanar.
		/// </summary>
		/// <param name="lineSegment">
		/// The line Segment.
		/// </param>
		/// <param name="part">
		/// The weldingPart.
		/// </param>
		/// <param name="weldFacePlaneListOut">
		/// The weld face plane list.
		/// </param>
		/// <returns>
		/// True if is colinear or coplanar.
		/// </returns>
		private static TypeDirection VerifyColiniarCoplanar(LineSegment lineSegment, Part part, out List<GeometricPlane> weldFacePlaneListOut)
		{
			bool isColinear = false;
			TypeDirection typeDirection = TypeDirection.Collinear;
			List<GeometricPlane> weldFacePlaneList = new List<GeometricPlane>();

			List<KeyValuePair<Vector, ArrayList>> facesLoop = GetSolidFaces(part);

			//// check if it is collinear
			foreach (var item in facesLoop)
			{
				ArrayList loopPointList = item.Value;
				// Collinear when some face edge is within 0.0873 rad (5 degrees) of the weld line
				// and the weld line's origin lies within AngularEpsilon of that edge's line. Here
				// AngularEpsilon serves as a distance.
				GetIsColinear(loopPointList, ref isColinear, lineSegment, 0.08726646259971647, ref typeDirection);
			}

			//// check if the face is reprezentative
			foreach (var item in facesLoop)
			{
				ArrayList loopPointValuesList = item.Value;
				Vector faceNormalVector = item.Key;

				GeometricPlane geometricPlane = new GeometricPlane(loopPointValuesList[0] as Point, -1 * new Vector(faceNormalVector));
				Vector directionOne = new LineSegment(loopPointValuesList[0] as Point, loopPointValuesList[1] as Point).GetDirectionVector();
				Vector directionTwo = faceNormalVector.Cross(directionOne);

				////check for plane parallelism and distance
				if (Parallel.LineSegmentToPlane(lineSegment, geometricPlane) && Math.Abs(Distance.PointToPlane(lineSegment.Point1, geometricPlane)) < AngularEpsilon)
				{
					// This is reached only for faces parallel to the segment, with its start
					// within AngularEpsilon of the plane. Without a collinear edge, a face is
					// listed only if its outline holds the segment's midpoint, yet the type
					// becomes Coplanar either way.
					if (!isColinear)
					{
						TransformationPlane transPlane = new TransformationPlane(loopPointValuesList[0] as Point, directionOne, directionTwo);
						// These arrays have a fixed capacity: a loop with more than 1000 vertices
						// makes SetValue throw.
						double[] coordinatesOnX = new double[1000];
						double[] coordinatesOnY = new double[1000];

						for (int i = 0; i < loopPointValuesList.Count; i++)
						{
							Point transformedPoint = transPlane.TransformationMatrixToLocal.Transform(loopPointValuesList[i] as Point);
							coordinatesOnX.SetValue(transformedPoint.X, i);
							coordinatesOnY.SetValue(transformedPoint.Y, i);
						}

						double partLength = lineSegment.Length() / 2;
						Point midPartPoint = lineSegment.Point1 + (partLength * lineSegment.GetDirectionVector());

						Point midTransformPointpart = transPlane.TransformationMatrixToLocal.Transform(midPartPoint);

						bool isConteined = PointInPolygon(midTransformPointpart.X, midTransformPointpart.Y, loopPointValuesList.Count, coordinatesOnX, coordinatesOnY);

						if (isConteined)
						{
							weldFacePlaneList.Add(geometricPlane);
						}

						typeDirection = TypeDirection.Coplanar;
					}
					else
					{
						weldFacePlaneList.Add(geometricPlane);
					}
				}
			}

			// With no collinear edge and no face plane along the segment, the result stays
			// Collinear and the plane list stays empty.
			weldFacePlaneListOut = weldFacePlaneList;

			return typeDirection;
		}

		/// <summary>
		/// Get solid faces
		/// </summary>
		/// <param name="part"> Base general part
		/// </param>
		/// <returns> The faces and their normals
		/// </returns>
		private static List<KeyValuePair<Vector, ArrayList>> GetSolidFaces(Part part)
		{
			List<KeyValuePair<Vector, ArrayList>> facesWithPointLoop = new List<KeyValuePair<Vector, ArrayList>>();

			Solid solid = part.GetSolid();
			FaceEnumerator faceEnumerator = solid.GetFaceEnumerator();
			while (faceEnumerator.MoveNext())
			{
				ArrayList pointList = new ArrayList();
				Face face = faceEnumerator.Current;
				if (face != null)
				{
					LoopEnumerator loopEnumerator = face.GetLoopEnumerator();
					while (loopEnumerator.MoveNext())
					{
						Loop loop = loopEnumerator.Current;
						if (loop != null)
						{
							VertexEnumerator vertexEnumerator = loop.GetVertexEnumerator();
							while (vertexEnumerator.MoveNext())
							{
								Point point = vertexEnumerator.Current;
								if (point != null)
								{
									pointList.Add(point);
								}
							}

							// One entry is added per loop, each paired with its face normal.
							KeyValuePair<Vector, ArrayList> tmp = new KeyValuePair<Vector, ArrayList>(face.Normal, pointList);
							facesWithPointLoop.Add(tmp);
						}
					}
				}
			}

			return facesWithPointLoop;
		}

		/// <summary>
		/// The isColinear method.
		/// </summary>
		/// <param name="pointArrayList">
		/// The pointArrayList.
		/// </param>
		/// <param name="isColinear">
		/// The isColinear.
		/// </param>
		/// <param name="lineSegment">
		/// The lineSegment.
		/// </param>
		/// <param name="angularTol">
		/// The angularTol.
		/// </param>
		/// <param name="typeDirection">
		/// The typeDirection.
		/// </param>
		private static void GetIsColinear(ArrayList pointArrayList, ref bool isColinear, LineSegment lineSegment, double angularTol, ref TypeDirection typeDirection)
		{
			if (isColinear)
			{
				return;
			}

			// Edges run between consecutive points, plus the closing edge. The first match sets
			// Collinear and stops; a true isColinear from an earlier face skips the rest.
			for (int i = 0; i < pointArrayList.Count; i++)
			{
				if (i != pointArrayList.Count - 1)
				{
					Line tmpLineFace = new Line(pointArrayList[i] as Point, pointArrayList[i + 1] as Point);
					Line tmpLinePart = new Line(lineSegment);

					if (Parallel.LineToLine(tmpLineFace, tmpLinePart, angularTol) && Math.Abs(Distance.PointToLine(tmpLinePart.Origin, tmpLineFace)) < AngularEpsilon)
					{
						typeDirection = TypeDirection.Collinear;
						isColinear = true;
						return;
					}
				}
				else
				{
					Line tmpLineFace = new Line(pointArrayList[i] as Point, pointArrayList[0] as Point);
					Line tmpLinePart = new Line(lineSegment);

					if (Parallel.LineToLine(tmpLineFace, tmpLinePart, angularTol) && Math.Abs(Distance.PointToLine(tmpLinePart.Origin, tmpLineFace)) < AngularEpsilon)
					{
						typeDirection = TypeDirection.Collinear;
						isColinear = true;
						return;
					}
				}
			}
		}

		/// <summary>
		/// The pointInPolygon method.
		/// </summary>
		/// <param name="x">
		/// The x.
		/// </param>
		/// <param name="y">
		/// The y.
		/// </param>
		/// <param name="polygonSides">
		/// The polygonSides.
		/// </param>
		/// <param name="coordinatesOnX">
		/// The coordinatesOnX.
		/// </param>
		/// <param name="coordinatesOnY">
		/// The coordinatesOnY.
		/// </param>
		/// <returns>
		/// Informs if the point is in polygon.
		/// </returns>
		////Verify the point's position relative to a polygon, in 2D
		private static bool PointInPolygon(double x, double y, int polygonSides, double[] coordinatesOnX, double[] coordinatesOnY)
		{
			int i;
			// j trails i, so the first edge joins the last vertex to the first. polygonSides must
			// not exceed the filled part of the arrays.
			int j = polygonSides - 1;
			bool isContained = false;

			Point point = new Point(x, y);

			for (i = 0; i < polygonSides; i++)
			{
				LineSegment tmpSegment = new LineSegment(new Point(coordinatesOnX[i], coordinatesOnY[i]), new Point(coordinatesOnX[j], coordinatesOnY[j]));
				// A point within 0.0001 of any edge counts as inside at once.
				if (Distance.PointToLineSegment(point, tmpSegment) < DistanceEpsilon)
				{
					return true;
				}

				bool condOne = coordinatesOnY[i] < y && coordinatesOnY[j] >= y;
				bool condTwo = coordinatesOnY[j] < y && coordinatesOnY[i] >= y;

				// Crossing test: the flag toggles for each edge that crosses the horizontal line
				// at y to the left of x. For the square (0,0),(10,0),(10,10),(0,10) and the point
				// (5,5), only the edge at x = 0 lies to the left, so one toggle means inside. The
				// division also runs for horizontal edges and can give infinity or NaN, but its
				// result is used only when condOne or condTwo holds, which needs the two Y values
				// to differ.
				bool condThree = coordinatesOnX[i] + (y - coordinatesOnY[i]) / (coordinatesOnY[j] - coordinatesOnY[i]) * (coordinatesOnX[j] - coordinatesOnX[i]) < x;

				if (condOne || condTwo)
				{
					if (condThree)
					{
						isContained = !isContained;
					}
				}

				j = i;
			}

			return isContained;
		}

		/// <summary>
		/// The verifyPathDirection method.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="weldDesign">
		/// The weldDesign.
		/// </param>
		/// <param name="firstNormal">
		/// The firstNormal.
		/// </param>
		/// <param name="secondNormal">
		/// The secondNormal.
		/// </param>
		private static void VerifyPathDirection(View view, WeldDesignProperties weldDesign, Vector firstNormal, Vector secondNormal)
		{
			Vector normalVector1Transformed = GetVectorToView(view, firstNormal);
			Vector normalVector2Transformed = GetVectorToView(view, secondNormal);

			Vector normalVectorToFace;
			// If the first normal points along the view direction (no X or Y in view coordinates),
			// the second normal is used instead.
			if (Math.Abs(normalVector1Transformed.X) < DistanceEpsilon && Math.Abs(normalVector1Transformed.Y) < DistanceEpsilon)
			{
				// Rotates the chosen normal by 90 degrees in the view plane, so (x, y) becomes
				// (-y, x). Worked: normal (1,0) gives (0,1), and a segment pointing (0,-1) has a
				// dot product of -1, so its ends are swapped.
				normalVectorToFace = new Vector(-normalVector2Transformed.Y, normalVector2Transformed.X, normalVector2Transformed.Z);
			}
			else
			{
				normalVectorToFace = new Vector(-normalVector1Transformed.Y, normalVector1Transformed.X, normalVector1Transformed.Z);
			}

			Vector weldSegmentDirection = weldDesign.LineSegment.GetDirectionVector();
			if (Vector.Dot(normalVectorToFace, weldSegmentDirection) < 0)
			{
				InterchangeSegmentPoints(weldDesign.LineSegment);
			}
		}

		/// <summary>
		/// Verify if the segment is visible.
		/// </summary>
		/// <param name="view">
		/// The view.
		/// </param>
		/// <param name="lineSegmentToView">
		/// The line segment to view.
		/// </param>
		/// <param name="point">
		/// The point.
		/// </param>
		/// <param name="nextPoint">
		/// The nextPoint.
		/// </param>
		/// <param name="intersectionPointList">
		/// The intersection point list.
		/// </param>
		/// <param name="isVisible">
		/// The isVisible.
		/// </param>
		/// <param name="isHidden">
		/// The isHidden.
		/// </param>
		/// <returns>
		/// The  verify visibility.
		/// </returns>
		private static bool VerifyVisibility(View view, LineSegment lineSegmentToView, Point point, Point nextPoint,
			ref List<Point> intersectionPointList, ref bool isVisible, ref bool isHidden)
		{
			if (point != null && nextPoint != null)
			{
				Point pointToViewTransformed = GetPointTransformedToView(view, point);
				Point pointToViewTransformed2 = GetPointTransformedToView(view, nextPoint);

				// The first point of every tested edge is collected, whether or not that edge
				// hides anything. Callers use this list for the split positions.
				intersectionPointList.Add(pointToViewTransformed);

				// An edge is tested against the weld only if one of its ends has a view Z greater
				// than either weld end's Z.
				if (pointToViewTransformed.Z > lineSegmentToView.Point1.Z || pointToViewTransformed.Z > lineSegmentToView.Point2.Z || pointToViewTransformed2.Z > lineSegmentToView.Point1.Z
				    || pointToViewTransformed2.Z > lineSegmentToView.Point2.Z)
				{
					LineSegment lineSegment1 = new LineSegment(new Point(lineSegmentToView.Point1.X, lineSegmentToView.Point1.Y, 0),
						new Point(lineSegmentToView.Point2.X, lineSegmentToView.Point2.Y, 0));
					LineSegment lineSegment2 = new LineSegment(new Point(pointToViewTransformed.X, pointToViewTransformed.Y, 0),
						new Point(pointToViewTransformed2.X, pointToViewTransformed2.Y, 0));

					double lineSegment1DirectionX = lineSegmentToView.Point1.X * (new Vector(1, 0, 0)).X;
					double lineSegment2DirectionX = lineSegmentToView.Point2.X * (new Vector(1, 0, 0)).X;

					////Make lineSegment1 from the lowest to the highest segment

					if (Math.Abs(lineSegment1DirectionX - lineSegment2DirectionX) > DistanceEpsilon)
					{
						if (lineSegment1DirectionX > lineSegment2DirectionX)
						{
							lineSegment1 = new LineSegment(new Point(lineSegmentToView.Point2.X, lineSegmentToView.Point2.Y, 0), new Point(lineSegmentToView.Point1.X, lineSegmentToView.Point1.Y, 0));
						}
					}
					else
					{
						double lineSegmentDirectionY = lineSegmentToView.Point1.Y * (new Vector(0, 1, 0)).Y;
						double weldSegmentDirectionY = lineSegmentToView.Point2.Y * (new Vector(0, 1, 0)).Y;

						if (Math.Abs(lineSegmentDirectionY - weldSegmentDirectionY) > DistanceEpsilon && lineSegmentDirectionY > weldSegmentDirectionY)
						{
							lineSegment1 = new LineSegment(new Point(lineSegmentToView.Point2.X, lineSegmentToView.Point2.Y, 0), new Point(lineSegmentToView.Point1.X, lineSegmentToView.Point1.Y, 0));
						}
					}

					double lineSegment2DirectionX1 = pointToViewTransformed.X * (new Vector(1, 0, 0)).X;
					double lineSegment2DirectionX2 = pointToViewTransformed2.X * (new Vector(1, 0, 0)).X;

					////Make lineSegment2 from the lowest to the highest segment
					if (Math.Abs(lineSegment2DirectionX1 - lineSegment2DirectionX2) > DistanceEpsilon)
					{
						if (lineSegment2DirectionX1 > lineSegment2DirectionX2)
						{
							lineSegment2 = new LineSegment(new Point(pointToViewTransformed2.X, pointToViewTransformed2.Y, 0), new Point(pointToViewTransformed.X, pointToViewTransformed.Y, 0));
						}
					}
					else
					{
						double lineSegmentDirectionY1 = pointToViewTransformed.Y * (new Vector(0, 1, 0)).Y;
						double lineSegmentDirectionY2 = pointToViewTransformed2.Y * (new Vector(0, 1, 0)).Y;

						if (Math.Abs(lineSegmentDirectionY1 - lineSegmentDirectionY2) > DistanceEpsilon && lineSegmentDirectionY1 > lineSegmentDirectionY2)
						{
							lineSegment2 = new LineSegment(new Point(pointToViewTransformed2.X, pointToViewTransformed2.Y, 0), new Point(pointToViewTransformed.X, pointToViewTransformed.Y, 0));
						}
					}

					// Both segments are flattened to Z = 0 and ordered low to high before the
					// overlap is taken, matching the convention of IntersectLineSegment.
					if (lineSegment1.Point1 != lineSegment1.Point2 && lineSegment2.Point1 != lineSegment2.Point2)
					{
						var resultSegment = IntersectLineSegment(lineSegment1, lineSegment2);

						if (resultSegment != null)
						{
							// An overlap equal to the whole flattened weld segment marks it fully
							// hidden. Any other overlap only marks it as partly hidden, through
							// isVisible.
							if (resultSegment == lineSegment1)
							{
								isHidden = true;
							}

							isVisible = false;
						}
					}
				}
			}

			return isVisible;
		}

		/// <summary>
		/// Compare Zpoints.
		/// </summary>
		private class ZPointComparer : IComparer<WeldDesignProperties>
		{
			/// <summary>
			/// Compare Z coordinates.
			/// </summary>
			/// <param name="x">A point</param>
			/// <param name="y">A point</param>
			/// <returns>
			/// If x > y ; 1;
			/// If x == y ; 0;
			/// If x < y ; -1;
			/// </returns>
			public int Compare(WeldDesignProperties x, WeldDesignProperties y)
			{
				// Null segments sort first, then segments are ordered by Point1 Z. On equal Z the
				// shorter segment comes first; otherwise the result is 0.
				if (x.LineSegment == null && y.LineSegment != null)
				{
					return -1;
				}

				if (x.LineSegment != null && y.LineSegment == null)
				{
					return 1;
				}

				if (x.LineSegment == null && y.LineSegment == null)
				{
					return 0;
				}

				if (x.LineSegment.Point1.Z < y.LineSegment.Point1.Z)
				{
					return -1;
				}

				if (x.LineSegment.Point1.Z > y.LineSegment.Point1.Z)
				{
					return 1;
				}

				if (Math.Abs(x.LineSegment.Point1.Z - y.LineSegment.Point1.Z) < DistanceEpsilon)
				{
					if (Distance.PointToPoint(x.LineSegment.Point1, x.LineSegment.Point2) < Distance.PointToPoint(y.LineSegment.Point1, y.LineSegment.Point2))
					{
						return -1;
					}

					if (Distance.PointToPoint(x.LineSegment.Point1, x.LineSegment.Point2) > Distance.PointToPoint(y.LineSegment.Point1, y.LineSegment.Point2))
					{
						return 1;
					}
				}

				return 0;
			}
		}
	}
}
