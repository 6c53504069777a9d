/*
 * Lays out a rectangular grid of chair bars over one or more slabs and inserts every bar that does
 * not overlap an opening or a blocked area. CalculateBoundaries runs a fixed sequence of steps. It
 * projects the inputs onto a plane above the slab bottom face and merges the slab outlines. It
 * shrinks the merged outline and boxes it in a rectangle aligned with the start-to-end direction.
 * It then gathers every no-go polygon, builds the grid, and flags the neighbours of blocked cells.
 * It works out how far those neighbours move, moves them, and inserts the bars. The steps share
 * state through the properties, chiefly PlacementList, AllOpeningsList, BoundingBoxPolygon and
 * XVector/YVector, so each step depends on fields filled by the steps before it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Datatype;
using Tekla.Structures.Solid;
using TDGeo = Tekla.Structures.Geometry3d;
using Tekla.Structures.Dialog;
using Tekla.Structures.India.Common;


namespace ChairBars
{
	/// <summary>
	/// Holds the geometry and the grid shared by the layout steps; construct it, then call
	/// CalculateBoundaries once to compute and insert the bars.
	/// </summary>
	public class Arrangement
	{
		public List<Part> Slabs { get; set; }
		public List<Polygon> SlabPolygonsList { get; set; }
		/// <summary>
		/// Distance by which the merged slab outline is shrunk inward before the bounding rectangle
		/// is taken.
		/// </summary>
		public double SlabOffset { get; set; }
		public Polygon MergedSlabArea { get; set; }
		public Polygon OffsetMergedSlabArea { get; set; }
		public Polygon BoundingBoxPolygon { get; set; }
		public Polygon TotalSlabBoundingBox { get; set; }
		public Point ArrStartPoint { get; set; }
		public Point ArrEndPoint { get; set; }
		public WorkPlaneHandler WpHandler { get; set; }
		/// <summary>
		/// Default outward growth for openings and removal-part sections, used when an opening has
		/// no usable positive USER_FIELD_1 value.
		/// </summary>
		public double OpeningsOffset { get; set; }
		public List<Polygon> SlabLeftOverPolygons { get; set; }
		public List<Polygon> SlabOpeningsPolygons { get; set; }
		/// <summary>
		/// Side lengths of the bounding rectangle along XVector and YVector, set in
		/// SetBoundingBoxPolygon.
		/// </summary>
		public double XDistance { get; set; }
		public double YDistance { get; set; }
		/// <summary>
		/// Full-length edge vectors of the bounding rectangle, not unit vectors; callers copy them
		/// before Normalize so these keep their length.
		/// </summary>
		public Vector XVector { get; set; }
		public Vector YVector { get; set; }
		/// <summary>
		/// Bar dimensions as entered, reduced by the bar diameter in SetPluginParameters; Length is
		/// reduced by only half a diameter for shapes 0 and 1.
		/// </summary>
		public double Length { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public double XSpacing { get; set; }
		public double YSpacing { get; set; }
		/// <summary>
		/// Compared with the ChairBarShapes values to pick the per-shape size and margin terms.
		/// </summary>
		public int ChairBarShape { get; set; }
		public Tekla.Structures.India.Common.RebarProperties RebarProperties { get; set; }
		/// <summary>
		/// Outer list is rows stepping along YVector, inner list is bars stepping along XVector;
		/// every row has the same count, which the column passes rely on.
		/// </summary>
		public List<List<Placement>> PlacementList { get; set; }
		/// <summary>
		/// No-go polygons in a fixed order (leftover, removal, openings, part sections); a
		/// Placement's OpeningNo is an index into this list.
		/// </summary>
		public List<Polygon> AllOpeningsList { get; set; }
		/// <summary>
		/// Insertion points for additional bars gathered by AddAdditionalBlocks and inserted last
		/// by CreateBlock.
		/// </summary>
		List<Point> ExtraBlockList { get; set; }
		public Polygon SlabArrangementArea { get; set; }
		public List<Polygon> SlabRemovalPolygons { get; set; }
		/// <summary>
		/// Model objects cast to Part; each one's section through the slab becomes a no-go polygon.
		/// </summary>
		public List<ModelObject> RemovelParts { get; set; }
		/// <summary>
		/// Plane parallel to the slab through the lifted origin; every polygon and point used for
		/// the layout is projected onto it.
		/// </summary>
		public GeometricPlane Plane { get; set; }
		public GeometricPlane BlockIntPlane { get; set; }
		/// <summary>
		/// Vertical lift of the bar plane above the slab bottom, copied from ChairBarOffset.
		/// </summary>
		public double SlabVertOffset { get; set; }
		public List<Polygon> PartsRemPolygonsList { get; set; }
		public double BarDia { get; set; }
		//Constructor
		public Arrangement(ChairBarsData pluginData,
						   List<Part> slabs,
						   Polygon slabArrangementArea,
						   List<Polygon> slabRemovalPolygons,
						   List<ModelObject> removelParts,
						   Point arrStartPoint,
						   Point arrEndPoint,
						   WorkPlaneHandler wPHandler)
		{

			// Sets RebarProperties, BarDia and the reduced bar sizes;
			// SetPlaneAndBringAllPointsToPlane later needs BarDia and Height from here.
			SetPluginParameters(pluginData);
			SlabVertOffset = pluginData.ChairBarOffset;
			Slabs = new List<Part>();
			Plane = new GeometricPlane();
			SlabArrangementArea = new Polygon();
			SlabRemovalPolygons = new List<Polygon>();
			// The caller's list itself is kept, replacing the empty one; projection later
			// overwrites its polygons' points in place.
			SlabRemovalPolygons = slabRemovalPolygons;
			// Shares the caller's Points ArrayList, so projecting SlabArrangementArea also
			// rewrites the caller's point list.
			SlabArrangementArea.Points = slabArrangementArea.Points;
			SlabOffset = pluginData.SlabOffset;
			Slabs = slabs;
			RemovelParts = new List<ModelObject>();
			RemovelParts = removelParts;
			// Copies are taken, so the projected start and end points replace these copies rather
			// than the caller's points.
			ArrStartPoint = new Point(arrStartPoint);
			ArrEndPoint = new Point(arrEndPoint);
			WpHandler = wPHandler;
			MergedSlabArea = new Polygon();
			OffsetMergedSlabArea = new Polygon();
			TotalSlabBoundingBox = new Polygon();
			BoundingBoxPolygon = new Polygon();
			OpeningsOffset = pluginData.OpeningOffset;
			SlabLeftOverPolygons = new List<Polygon>();
			SlabOpeningsPolygons = new List<Polygon>();
			XVector = new Vector();
			YVector = new Vector();
			PlacementList = new List<List<Placement>>();
			AllOpeningsList = new List<Polygon>();
			ExtraBlockList = new List<Point>();
			SlabPolygonsList = new List<Polygon>();
			PartsRemPolygonsList = new List<Polygon>();
			BlockIntPlane = new GeometricPlane();
		}
		#region method
		/// <summary>
		/// The order matters. SetSlabOpeningPolygons and SetMemberIntersectionArea need
		/// BoundingBoxPolygon and XVector/YVector from SetBoundingBoxPolygon. CalculateActualPoints
		/// needs every no-go list. The flag passes must run before AdjustPlacements sets distances.
		/// AddAdditionalBlocks must fill ExtraBlockList before CreateBlock inserts. The lists are
		/// appended to, so a second call adds onto the first call's results.
		/// </summary>
		public void CalculateBoundaries()
		{
			SetPlaneAndBringAllPointsToPlane();
			MergeSlabArea();
			OffsetSlab();
			SetBoundingBoxPolygon();
			SetIntersectionPolygonsList();
			SetSlabOpeningPolygons();
			SetMemberIntersectionArea();
			CalculateActualPoints();
			SetModifyPostionFlagX();
			SetModifyPostionFlagY();
			AdjustPlacements();
			AddAdditionalBlocks();
			CreateBlock();
		}

		/// <summary>
		/// Builds hookless rebar properties with a single bending radius and reduces the entered
		/// sizes by the bar diameter. Example with diameter 10: ChairBarLen 200 gives Length 195
		/// for shapes 0 and 1, and 190 for any other shape. ChairBarWidth 150 gives Width 140.
		/// </summary>
		private void SetPluginParameters(ChairBarsData pluginData)
		{
			ArrayList CrossRadius = new ArrayList();
			CrossRadius.Add(pluginData.BendingRadius);
			RebarProperties = new Tekla.Structures.India.Common.RebarProperties(pluginData.RebarPrefix, pluginData.RebarStartNo, pluginData.RebarName, pluginData.RebarSize,
																		 pluginData.RebarGrade, CrossRadius, pluginData.RebarClass, Tekla.Structures.Model.RebarHookData.RebarHookShapeEnum.NO_HOOK,
																  Tekla.Structures.Model.RebarHookData.RebarHookShapeEnum.NO_HOOK, 0, 0, 0, 0, 0, 0);
			BarDia = Tekla.Structures.India.Common.Profile.GetRebarDiameter(pluginData.RebarGrade, pluginData.RebarSize);
			ChairBarShape = pluginData.ChairBarShape;

			if (ChairBarShape == 0 || ChairBarShape == 1)
			{
				Length = pluginData.ChairBarLen - (BarDia / 2);
			}
			else
			{
				Length = pluginData.ChairBarLen - BarDia;
			}

			Width = pluginData.ChairBarWidth - BarDia;
			Height = pluginData.ChairBarHeight - BarDia;
			XSpacing = pluginData.XSpacing;
			YSpacing = pluginData.YSpacing;
		}

		/// <summary>
		/// Reads the thickness of the first slab by parsing its profile string as a number, so a
		/// non-numeric profile throws FormatException. It moves the slab origin by half the
		/// thickness against the normal, then lifts it by SlabVertOffset + BarDia/2 + Height.
		/// Example: thickness 200, offset 25, diameter 10 and Height 90 give -100 + 125, a net +25
		/// along the normal. Plane and BlockIntPlane take that origin and the slab normal.
		/// </summary>
		private void SetPlaneAndBringAllPointsToPlane()
		{
			//Get Slab Thickness
			double SlabThikness = Convert.ToDouble(((ContourPlate)Slabs[0]).Profile.ProfileString);
			CoordinateSystem SlabCS = Slabs[0].GetCoordinateSystem();
			Point SlabPOO = new Point(SlabCS.Origin);

			//Set Plane of Slab Bottom Face
			BlockIntPlane.Normal = SlabCS.AxisX.Cross(SlabCS.AxisY);
			// Normal of the slab coordinate system, the cross product of its X and Y axes;
			// Normalize with a negative length turns it around.
			TDGeo.Vector NormalLine = new TDGeo.Vector(SlabCS.AxisX.Cross(SlabCS.AxisY));            
			NormalLine.Normalize(-SlabThikness / 2);
			SlabPOO = SlabPOO + NormalLine;

			NormalLine = new TDGeo.Vector(BlockIntPlane.Normal);
			NormalLine.Normalize(SlabVertOffset + BarDia / 2 + Height);
			SlabPOO = SlabPOO + NormalLine;
			BlockIntPlane.Origin = SlabPOO;
			Plane.Origin = new Point(SlabPOO);
			Plane.Normal = SlabCS.AxisX.Cross(SlabCS.AxisY);



			//Set the Points of Slab Area
			SlabArrangementArea = SetToPlane(SlabArrangementArea);
			//Set the Points of Slab Removal Polygon
			for (int PolyCnt = 0; PolyCnt < SlabRemovalPolygons.Count; PolyCnt++)
			{
				// Replaces each removal polygon's points in place with their projections onto
				// Plane.
				SlabRemovalPolygons[PolyCnt] = SetToPlane(SlabRemovalPolygons[PolyCnt]);
			}
			//Set End and Start Points
			ArrEndPoint = SetToPlane(ArrEndPoint);
			ArrStartPoint = SetToPlane(ArrStartPoint);
		}

		/// <summary>
		/// Returns a new point; the argument is left unchanged.
		/// </summary>
		private Point SetToPlane(Point point)
		{
			//Get the vector distance of point from plane	
			return Projection.PointToPlane(point, Plane);
		}
		/// <summary>
		/// Overwrites the polygon's own points with their projections and returns the same
		/// instance, so any holder of that polygon sees the change.
		/// </summary>
		private Polygon SetToPlane(Polygon polygon)
		{
			for (int PnCnt = 0; PnCnt < polygon.Points.Count; PnCnt++)
			{
				//Get the vector distance of point from plane	
				polygon.Points[PnCnt] = Projection.PointToPlane((Point)polygon.Points[PnCnt], Plane);
			}
			return polygon;
		}

		/// <summary>
		/// Returns the slab outline used for merging. With no CutPlane boolean, it is the contour
		/// points. With one, the solid is walked and each face's loop vertices go into one list per
		/// face. The first face whose normal is parallel to Plane.Normal is taken; both the top and
		/// bottom faces qualify. If no face matches, the contour points are used. The result is not
		/// projected here.
		/// </summary>
		private Polygon CheckLineCut(ContourPlate slab)
		{
			Polygon pol = new Polygon();
			ModelObjectEnumerator MoE = slab.GetBooleans();
			bool hasLineCut = false;
			while (MoE.MoveNext())
			{
				if (MoE.Current is CutPlane)
				{
					hasLineCut = true;
					break;
				}
			}
			if (hasLineCut)
			{
				Solid slabSolid = slab.GetSolid(Solid.SolidCreationTypeEnum.HIGH_ACCURACY);
				FaceEnumerator fcenum = slabSolid.GetFaceEnumerator();
				List<List<Point>> FacesPoints = new List<List<Point>>();



				while (fcenum.MoveNext())
				{
					List<Point> lstpt = new List<Point>();
					{

						Face fc = fcenum.Current;
						if (fc != null)
						{
							LoopEnumerator loopEnum = fc.GetLoopEnumerator();

							while (loopEnum.MoveNext())
							{
								Loop loop = loopEnum.Current;

								if (loop != null)
								{
									VertexEnumerator vrtenum = loop.GetVertexEnumerator();
									while (vrtenum.MoveNext())
									{
										Point pnt = vrtenum.Current;
										if (pnt != null)
										{
											lstpt.Add(pnt);
										}
									}
								}
							}
						}
						FacesPoints.Add(lstpt);
					}
				}
				foreach (List<Point> lpt in FacesPoints)
				{
					// The face normal comes from the first three collected vertices, so a face
					// whose first three points are collinear gives a zero normal.
					TDGeo.Vector vec1 = new TDGeo.Vector(lpt[0] - lpt[1]);
					TDGeo.Vector vec2 = new TDGeo.Vector(lpt[2] - lpt[1]);
					TDGeo.Vector normal = new TDGeo.Vector(vec1.Cross(vec2));
					if (Tekla.Structures.India.Common.Geometry.VectorIsParallel(normal, Plane.Normal))
					{
						pol.Points = new ArrayList(lpt);
						break;
					}
				}
				if (pol.Points.Count == 0)
				{
					pol.Points = slab.Contour.ContourPoints;
				}

			}
			else
			{
				pol.Points = slab.Contour.ContourPoints;
			}

			return pol;
		}

		/// <summary>
		/// A non-empty arrangement area is used as is; it was projected already. Otherwise the slab
		/// outlines are unioned one by one. In that case SlabPolygonsList is filled only here, so
		/// GetAppropriateSlab falls back to the first slab whenever an arrangement area is given.
		/// </summary>
		private void MergeSlabArea()
		{
			if (SlabArrangementArea.Points.Count > 0)
			{
				MergedSlabArea = SlabArrangementArea;
			}
			else
			{
				foreach (Part slab in Slabs)
				{
					SlabPolygonsList.Add(CheckLineCut(slab as ContourPlate));
				}
				if (SlabPolygonsList.Count < 2)
				{
					MergedSlabArea.Points = SlabPolygonsList[0].Points;
				}
				else
				{
					MergedSlabArea.Points = SlabPolygonsList[0].Points;
					// SlabPolygonsList has one entry per slab in Slabs order, so Slabs.Count
					// bounds it.
					for (int i = 1; i < Slabs.Count; i++)
					{
						Polygon poly = new Polygon() { Points = SlabPolygonsList[i].Points };
						Tekla.Structures.India.Common.Polygon.PolygonOperation po = new Tekla.Structures.India.Common.Polygon.PolygonOperation();
						List<Tekla.Structures.India.Common.Polygon.PolygonOperation.PolygonWithHoles> poloph = po.PolygonOperations(MergedSlabArea, poly, Tekla.Structures.India.Common.Polygon.PolygonOperation.PolygonOperationsEnum.UNION);
						// Only the first result's outer contour is kept, so any holes or separate
						// pieces from the union are dropped.
						MergedSlabArea = poloph[0].contourPolygon;
					}
					// Runs only after a union; a single slab outline keeps all its points.
					RemoveColinerPoints();
				}
				MergedSlabArea = SetToPlane(MergedSlabArea);
			}
		}
		/// <summary>
		/// Cuts each removal part's solid with a plane through the bounding rectangle's first
		/// corner. The plane spans XVector and YVector and is shifted half the slab thickness back
		/// along their cross product. It keeps the first intersection loop, grows it outward by
		/// OpeningsOffset, projects it onto Plane and adds it to PartsRemPolygonsList. Parts that
		/// the plane misses add nothing.
		/// </summary>
		private void SetMemberIntersectionArea()
		{
			//Get Slab Thickness
			double SlabThikness = Convert.ToDouble(((ContourPlate)Slabs[0]).Profile.ProfileString);
			//Get Normal 
			TDGeo.Vector normal = new TDGeo.Vector(XVector.Cross(YVector));
			normal.Normalize(-SlabThikness / 2);
			for (int i = 0; i < RemovelParts.Count; i++)
			{
				Solid sol = ((Part)RemovelParts[i]).GetSolid();
				ArrayList intersectPoints = sol.Intersect(BoundingBoxPolygon.Points[0] as Point + normal, BoundingBoxPolygon.Points[0] as Point + XVector + normal, BoundingBoxPolygon.Points[0] as Point + YVector + normal);
				ArrayList finalIntersection = new ArrayList();
				if (intersectPoints.Count > 0)
				{
					finalIntersection = intersectPoints[0] as ArrayList;
				}
				if (finalIntersection.Count > 0)
				{
					Polygon intersectPolygon = new Polygon() { Points = finalIntersection };
					intersectPolygon = OffsetPolygon(intersectPolygon, new List<double>() { OpeningsOffset }, false);

					intersectPolygon = SetToPlane(intersectPolygon);
					PartsRemPolygonsList.Add(intersectPolygon);
				}
			}
		}
		/// <summary>
		/// Appends a copy of the first point so that the wrap-around triples are also tested. It
		/// collects the middle index of each collinear triple and removes those indices from last
		/// to first so that earlier indices stay valid. Finally it drops the appended copy.
		/// Example: A,B,C,D with B on AC becomes A,B,C,D,A'; the triple (A,B,C) removes B. The
		/// first point is never tested as a middle point. The list is edited in place.
		/// </summary>
		private void RemoveColinerPoints()
		{
			ArrayList Points = MergedSlabArea.Points;
			List<int> colinerPoints = new List<int>();
			Points.Add(new Point(Points[0] as Point));
			for (int i = 0; i < Points.Count - 2; i++)
			{
				if (Tekla.Structures.India.Common.Geometry.IsCollinear((Point)Points[i], (Point)Points[i + 1], Points[i + 2] as Point))
				{
					colinerPoints.Add(i + 1);
				}
			}
			colinerPoints.Reverse();
			foreach (int index in colinerPoints)
			{
				Points.RemoveAt(index);
			}
			Points.RemoveAt(Points.Count - 1);
			MergedSlabArea.Points = Points;
		}
		/// <summary>
		/// Works on a copy of the merged points and offsets inward, since isAlwaysIn is true, so
		/// the arrangement stays inside the slab by SlabOffset.
		/// </summary>
		private void OffsetSlab()
		{
			List<double> offsetDistance = new List<double>() { SlabOffset };
			Polygon offsetPolygon = new Polygon() { Points = new ArrayList(MergedSlabArea.Points) };
			offsetPolygon = OffsetPolygon(offsetPolygon, offsetDistance, true);
			OffsetMergedSlabArea = offsetPolygon;

		}

		/// <summary>
		/// Takes the axis-aligned bounds of the shrunk outline in a local system at ArrStartPoint.
		/// Its X axis runs toward ArrEndPoint, and its second axis is the slab normal crossed with
		/// X, so it lies in the slab plane. The result is a rectangle rotated with the arrangement
		/// direction, expressed back in the caller's work plane. The work plane is switched to the
		/// local system and restored further down.
		/// </summary>
		private void SetBoundingBoxPolygon()
		{
			CoordinateSystem slabCS = Slabs[0].GetCoordinateSystem();
			TDGeo.Vector XAxis = new TDGeo.Vector(ArrEndPoint - ArrStartPoint);
			TDGeo.Vector YAxis = new TDGeo.Vector(slabCS.AxisX.Cross(slabCS.AxisY));
			CoordinateSystem localCS = new CoordinateSystem(ArrStartPoint, XAxis, YAxis.Cross(XAxis));
			TransformationPlane transformationPlane = WpHandler.GetCurrentTransformationPlane();
			Matrix matGlobal = transformationPlane.TransformationMatrixToGlobal;

			// Converts the points to global first, because the local system's matrices map between
			// global coordinates and that system.
			List<Point> points = OffsetMergedSlabArea.Points.Cast<Point>().Select(p => new Point(matGlobal.Transform(p))).ToList();

			TransformationPlane tpLocal = new TransformationPlane(localCS);
			WpHandler.SetCurrentTransformationPlane(tpLocal);
			Matrix matLocal = tpLocal.TransformationMatrixToLocal;
			List<Point> localPoints = new List<Point>();
			foreach (Point point in points)
			{
				localPoints.Add(new Point(matLocal.Transform(point)));
			}
			// All points lie on Plane, which is parallel to the local XY plane, so they share one
			// local Z and only X and Y matter here. Example: X from 0 to 5000 and Y from 0 to 3000
			// give XDistance 5000 and YDistance 3000.
			double minx = localPoints.Min(list => list.X);
			double maxx = localPoints.Max(list => list.X);
			double miny = localPoints.Min(list => list.Y);
			double maxy = localPoints.Max(list => list.Y);

			Point tl = new Point(minx, miny, localPoints[0].Z);
			Point br = new Point(maxx, maxy, localPoints[0].Z);
			Point tr = new Point(br.X, tl.Y, localPoints[0].Z);
			Point bl = new Point(tl.X, br.Y, localPoints[0].Z);

			TransformationPlane tpGlobal = WpHandler.GetCurrentTransformationPlane();
			Matrix matLocaltoGlobal = tpGlobal.TransformationMatrixToGlobal;
			tl = matLocaltoGlobal.Transform(tl);
			br = matLocaltoGlobal.Transform(br);
			tr = matLocaltoGlobal.Transform(tr);
			bl = matLocaltoGlobal.Transform(bl);
			WpHandler.SetCurrentTransformationPlane(transformationPlane);
			Matrix matGlobaltoLocal = new Matrix(transformationPlane.TransformationMatrixToLocal);
			tl = matGlobaltoLocal.Transform(tl);
			br = matGlobaltoLocal.Transform(br);
			tr = matGlobaltoLocal.Transform(tr);
			bl = matGlobaltoLocal.Transform(bl);
			// Corner order is tl, tr, br, bl, with tl at the minimum X and Y; later code treats
			// Points[0] as the grid origin.
			BoundingBoxPolygon.Points.Add(tl);
			BoundingBoxPolygon.Points.Add(tr);
			BoundingBoxPolygon.Points.Add(br);
			BoundingBoxPolygon.Points.Add(bl);
			XVector = new TDGeo.Vector((tr - tl));
			YVector = new TDGeo.Vector((bl - tl));
			XDistance = TDGeo.Distance.PointToPoint(tr, tl);
			YDistance = TDGeo.Distance.PointToPoint(bl, tl);
		}

		/// <summary>
		/// Shrinks the bounding rectangle by 5 (isAlwaysIn true) and subtracts the shrunk slab
		/// outline from it. The pieces of the rectangle that the slab does not cover become no-go
		/// polygons, so bars reaching past the slab edges or into notches are not created.
		/// </summary>
		private void SetIntersectionPolygonsList()
		{
			Tekla.Structures.India.Common.Polygon.PolygonOperation OperationObj = new Tekla.Structures.India.Common.Polygon.PolygonOperation();
			Polygon OffsetBoundingBoxPolygon = OffsetPolygon(BoundingBoxPolygon, new List<double>() { 5 }, true);
			List<Tekla.Structures.India.Common.Polygon.PolygonOperation.PolygonWithHoles> OperationOutput = OperationObj.PolygonOperations(OffsetBoundingBoxPolygon, OffsetMergedSlabArea, Tekla.Structures.India.Common.Polygon.PolygonOperation.PolygonOperationsEnum.DIFFERENCE);
			foreach (Tekla.Structures.India.Common.Polygon.PolygonOperation.PolygonWithHoles polhole in OperationOutput)
			{
				SlabLeftOverPolygons.Add(polhole.contourPolygon);
			}
			//Set the Points of Slab Area
			for (int i = 0; i < SlabLeftOverPolygons.Count; i++)
			{
				SlabLeftOverPolygons[i] = SetToPlane(SlabLeftOverPolygons[i]);
			}
		}

		/// <summary>
		/// Gathers every non-CutPlane boolean of every slab. A contour-plate cutter gives its
		/// contour points. A beam cutter gives its section through the same plane that
		/// SetMemberIntersectionArea uses. Any other cutter gives no points. Each outline is grown
		/// outward and projected onto Plane.
		/// </summary>
		private void SetSlabOpeningPolygons()
		{
			//Get Slab Thickness
			double SlabThikness = Convert.ToDouble(((ContourPlate)Slabs[0]).Profile.ProfileString);
			//Get Normal 
			TDGeo.Vector normal = new TDGeo.Vector(XVector.Cross(YVector));
			normal.Normalize(-SlabThikness / 2);
			List<double> offsetDistance = new List<double>() { OpeningsOffset };
			foreach (Part part in Slabs)
			{
				ModelObjectEnumerator booleanEnum = part.GetBooleans();
				while (booleanEnum.MoveNext())
				{
					if (!(booleanEnum.Current is CutPlane))
					{
						BooleanPart subtractedPart = booleanEnum.Current as BooleanPart;
						ArrayList opPoints = new ArrayList();
						if (subtractedPart.OperativePart is ContourPlate)
						{
							opPoints = ((ContourPlate)subtractedPart.OperativePart).Contour.ContourPoints;
						}
						else if (subtractedPart.OperativePart is Beam)
						{
							Solid sol = subtractedPart.OperativePart.GetSolid();
							ArrayList intersectPoints = sol.Intersect(BoundingBoxPolygon.Points[0] as Point + normal, BoundingBoxPolygon.Points[0] as Point + XVector + normal, BoundingBoxPolygon.Points[0] as Point + YVector + normal);
							var finalIntersection = intersectPoints.Count > 0 ? intersectPoints[0] as ArrayList : null;
							if (finalIntersection != null)
							{
								opPoints = finalIntersection;
							}
						}
						Polygon opPolygon = new Polygon() { Points = new ArrayList(opPoints) };
						double offset = 0d;
						try
						{
							string offsetProp = string.Empty;
							// A value that fails to parse becomes -1, and any value of zero or
							// below falls back to OpeningsOffset. Only a positive USER_FIELD_1
							// overrides the default growth for that opening.
							subtractedPart.GetUserProperty("USER_FIELD_1", ref offsetProp);
							offset = Convert.ToDouble(offsetProp);
						}
						catch (Exception)
						{
							offset = -1;
						}
						Polygon offsetOpening;
						if (offset <= 0d)
						{
							offsetOpening = OffsetPolygon(opPolygon, offsetDistance, false);

						}
						else
						{
							List<double> newDist = new List<double>();
							newDist.Add(offset);
							offsetOpening = OffsetPolygon(opPolygon, newDist, false);
						}

						offsetOpening = SetToPlane(offsetOpening);
						SlabOpeningsPolygons.Add(offsetOpening);
					}
				}
			}
			//Set the Points of Slab Area
			for (int i = 0; i < SlabOpeningsPolygons.Count; i++)
			{
				SlabOpeningsPolygons[i] = SetToPlane(SlabOpeningsPolygons[i]);
			}
		}

		/// <summary>
		/// Builds the grid of Placements, one ChairBar per cell, each with its slab and its clash
		/// result. The per-shape span left for bar centres is divided into equal gaps. Example for
		/// shape S with XDistance 5000, Length 195, BarDia 10 and XSpacing 1000: the span is 4800
		/// and 4800/1195 rounds up to 5. That gives gap 960 and 6 bars, the first at 102.5 from the
		/// corner and the last at 4902.5, whose far end reaches 5000.
		/// </summary>
		private void CalculateActualPoints()
		{
			double BarLength = Length;
			double BarWidth = Width;
			double ShapeLength = 0;
			double ShapeWidth = 0;
			if (ChairBarShape == (int)ChairBarShapes.SHAPE_C)
			{
				// A C shape counts twice the reduced length along X.
				ShapeLength = Length * 2;
				ShapeWidth = Width;
			}
			else if (ChairBarShape == (int)ChairBarShapes.SHAPE_S || ChairBarShape == (int)ChairBarShapes.SHAPE_M)
			{
				ShapeLength = Length;
				ShapeWidth = Width;
			}
			else if (ChairBarShape == (int)ChairBarShapes.SHAPE_N)
			{
				ShapeLength = Length;
				ShapeWidth = Width;
			}
			double SpacingInX = XSpacing;
			double SpacingInY = YSpacing;
			double EffectiveLength = 0;
			double EffectiveWidth = 0;
			if (ChairBarShape == (int)ChairBarShapes.SHAPE_C)
			{
				EffectiveLength = XDistance - ShapeLength;
				EffectiveWidth = YDistance - ShapeWidth - BarDia;
			}
			else if (ChairBarShape == (int)ChairBarShapes.SHAPE_S)
			{
				EffectiveLength = XDistance - ShapeLength - BarDia / 2;
				EffectiveWidth = YDistance - ShapeWidth - BarDia;
			}
			else if (ChairBarShape == (int)ChairBarShapes.SHAPE_N)
			{
				EffectiveLength = XDistance - ShapeLength - BarDia;
				EffectiveWidth = YDistance - ShapeWidth - BarDia;
			}
			//Here we check how many bar can accomadate in a row after boolean operation.
			double BarCountInX = EffectiveLength / (ShapeLength + SpacingInX);
			double XGap = SpacingInX + ShapeLength / 2;
			// Rounding the count up makes the actual gap no larger than the requested spacing plus
			// the bar size.
			BarCountInX = Math.Ceiling(BarCountInX);
			XGap = EffectiveLength / BarCountInX;
			// Gaps plus one gives the bar count, so the first and last bars sit at both ends of
			// the span.
			++BarCountInX;
			double BarCountInY = EffectiveWidth / (ShapeWidth + SpacingInY);
			double YGap = SpacingInY + ShapeWidth;
			BarCountInY = Math.Ceiling(BarCountInY);
			YGap = EffectiveWidth / BarCountInY;
			++BarCountInY;
			//Now we need to calculate the distance between first point on the bar from the start point in both direction
			//Vector Calculation
			TDGeo.Vector XDir = new TDGeo.Vector(XVector);
			TDGeo.Vector YDir = new TDGeo.Vector(YVector);
			if (ChairBarShape == (int)ChairBarShapes.SHAPE_C)
			{
				XDir.Normalize(ShapeLength / 2);
				YDir.Normalize((ShapeWidth / 2) + (BarDia / 2));
			}
			else if (ChairBarShape == (int)ChairBarShapes.SHAPE_S || ChairBarShape == (int)ChairBarShapes.SHAPE_M)
			{
				XDir.Normalize((ShapeLength / 2) + (BarDia / 2));
				YDir.Normalize((ShapeWidth / 2) + (BarDia / 2));
			}
			else if (ChairBarShape == (int)ChairBarShapes.SHAPE_N)
			{
				XDir.Normalize((ShapeLength / 2) + BarDia);
				YDir.Normalize((ShapeWidth / 2) + (BarDia / 2));
			}
			//Calculating lefttop point of the first bar with respect to bounding box
			Point LeftTopP = new Point(BoundingBoxPolygon.Points[0] as Point);
			LeftTopP += XDir;
			LeftTopP += YDir;
			TDGeo.Vector normal = new TDGeo.Vector(Slabs[0].GetCoordinateSystem().AxisX.Cross(Slabs[0].GetCoordinateSystem().AxisY));

			// The same direction vectors are reused as the per-step offsets once the first bar's
			// point is fixed.
			XDir.Normalize(XGap);
			YDir.Normalize(YGap);
			Point PreviousLeftTopP = new Point(LeftTopP);

			//list of openings created based on offset and konwn openings
			AllOpeningsList.AddRange(SlabLeftOverPolygons);
			AllOpeningsList.AddRange(SlabRemovalPolygons);
			AllOpeningsList.AddRange(SlabOpeningsPolygons);
			AllOpeningsList.AddRange(PartsRemPolygonsList);
			//Check for opening
			for (int i = 0; i < BarCountInY; i++)
			{
				List<Placement> LstObj = new List<Placement>();
				for (int z = 0; z < BarCountInX; z++)
				{
					Placement PosPlacement = new Placement();
					ChairBar bar = new ChairBar(LeftTopP, RefPositions.MIDDLE, ChairBarShape, Height, BarWidth, BarLength, XVector, YVector, normal, RebarProperties);
					bar.SetSlab(GetAppropriateSlab(bar.GetBoundingBox()));
					PosPlacement.Block = bar;
					int ClashIndex = 0;
					if (IsBarCreation(bar.GetBoundingBox(), out ClashIndex))
					{
						PosPlacement.IsCreate = true;
					}
					else
					{
						PosPlacement.IsCreate = false;
						PosPlacement.OpeningNo = ClashIndex;
					}
					LeftTopP += XDir;
					LstObj.Add(PosPlacement);
				}
				PreviousLeftTopP += YDir;
				// Each row restarts from the previous row's first point moved by one Y gap, so X
				// steps never carry over between rows.
				LeftTopP = new Point(PreviousLeftTopP);
				PlacementList.Add(LstObj);
			}
		}

		/// <summary>
		/// Offsets a copy of the polygon and leaves the original untouched. The original's first
		/// vertex lies inside an outward-grown copy and outside an inward-shrunk one. The test
		/// therefore tells which way the first call went. If it went the wrong way, the offset is
		/// redone from the original points with the third argument true. isAlwaysIn true gives a
		/// shrunk result; false gives a grown one.
		/// </summary>
		private Polygon OffsetPolygon(Polygon polygon, List<double> offsetList, bool isAlwaysIn)
		{
			Polygon offsetPolygon = new Polygon() { Points = new ArrayList(polygon.Points) };
			Tekla.Structures.India.Common.Polygon.PolygonOperation.PolygonOffset(offsetPolygon, offsetList, false, false);
			if (isAlwaysIn)
			{
				if (Tekla.Structures.India.Common.Polygon.Geo.IsPointInsidePolygon2D(offsetPolygon, polygon.Points[0] as Point))
				{
					offsetPolygon.Points = new ArrayList(polygon.Points);
					Tekla.Structures.India.Common.Polygon.PolygonOperation.PolygonOffset(offsetPolygon, offsetList, true, false);
				}
			}
			else
			{
				if (!Tekla.Structures.India.Common.Polygon.Geo.IsPointInsidePolygon2D(offsetPolygon, polygon.Points[0] as Point))
				{
					offsetPolygon.Points = new ArrayList(polygon.Points);
					Tekla.Structures.India.Common.Polygon.PolygonOperation.PolygonOffset(offsetPolygon, offsetList, true, false);
				}
			}
			return offsetPolygon;
		}

		/// <summary>
		/// Tests the bar's bounding box against each no-go polygon in list order. It returns false
		/// with the index of the first one it overlaps, or true with clashIndex -1 when none
		/// overlaps or the list is empty.
		/// </summary>
		private bool IsBarCreation(Polygon polygon, out int clashIndex)
		{
			bool result = true;
			clashIndex = -1;
			Tekla.Structures.India.Common.Polygon.PolygonOperation po = new Tekla.Structures.India.Common.Polygon.PolygonOperation();
			for (int i = 0; i < AllOpeningsList.Count; i++)
			{
				List<Tekla.Structures.India.Common.Polygon.PolygonOperation.PolygonWithHoles> opList = po.PolygonOperations(polygon, AllOpeningsList[i], Tekla.Structures.India.Common.Polygon.PolygonOperation.PolygonOperationsEnum.INTERSECTION);
				if (opList.Count > 0)
				{
					clashIndex = i;
					return false;
				}
			}
			return result;
		}

		/// <summary>
		/// In each row, the created bar just before a run of blocked bars is flagged IsOnSideX and
		/// takes the run's first OpeningNo. The first created bar after the run is flagged not on
		/// side and takes the OpeningNo of the run's last blocked bar. Example: [ok, X, X, ok]
		/// flags index 0 on side and index 3 off side. The jump to z lets scanning resume after
		/// that bar.
		/// </summary>
		private void SetModifyPostionFlagX()
		{
			for (int i = 0; i < PlacementList.Count; i++)
			{
				for (int j = 0; j < PlacementList[i].Count; j++)
				{
					if (PlacementList[i][j].IsCreate == false)
					{
						if (j != 0)
						{
							PlacementList[i][j - 1].IsXDirShift = true;
							PlacementList[i][j - 1].IsOnSideX = true;
							PlacementList[i][j - 1].OpeningNo = PlacementList[i][j].OpeningNo;
						}
						for (int z = j; z < PlacementList[i].Count; z++)
						{
							if (PlacementList[i][z].IsCreate == true)
							{
								PlacementList[i][z].IsXDirShift = true;
								PlacementList[i][z].IsOnSideX = false;
								PlacementList[i][z].OpeningNo = PlacementList[i][z - 1].OpeningNo;
								j = z;
								break;
							}
						}
					}
				}
			}
		}

		private void SetModifyPostionFlagY()
		{
			// Uses the first row's length for every column, since every row has BarCountInX
			// entries. A bar flagged in both passes keeps the OpeningNo of the X pass, since
			// AdjustPlacements then shifts it along X.
			for (int i = 0; i < PlacementList[0].Count; i++)
			{
				for (int j = 0; j < PlacementList.Count; j++)
				{
					if (PlacementList[j][i].IsCreate == false)
					{
						if (j != 0)
						{
							PlacementList[j - 1][i].IsYDirShift = true;
							PlacementList[j - 1][i].IsOnSideY = true;
							if (!PlacementList[j - 1][i].IsXDirShift)
								PlacementList[j - 1][i].OpeningNo = PlacementList[j][i].OpeningNo;

						}
						for (int z = j; z < PlacementList.Count; z++)
						{
							if (PlacementList[z][i].IsCreate == true)
							{
								PlacementList[z][i].IsYDirShift = true;
								PlacementList[z][i].IsOnSideY = false;
								if (!PlacementList[z][i].IsXDirShift)
									PlacementList[z][i].OpeningNo = PlacementList[z - 1][i].OpeningNo;
								j = z;
								break;
							}
						}
					}
				}
			}

		}

		/// <summary>
		/// Inserts each created bar, passing 1 to Insert for bars flagged to shift and 0 otherwise.
		/// It then inserts one bar at each extra point with 2. The extra bars copy their size and
		/// axes from the first grid bar, whether or not that bar was created.
		/// </summary>
		private void CreateBlock()
		{
			//Inerting Static block
			for (int i = 0; i < PlacementList.Count; i++)
			{
				for (int j = 0; j < PlacementList[i].Count; j++)
				{
					if (PlacementList[i][j].IsCreate)
					{
						if (PlacementList[i][j].IsXDirShift || PlacementList[i][j].IsYDirShift)
						{
							PlacementList[i][j].Block.Insert(1);
						}
						else
						{
							PlacementList[i][j].Block.Insert(0);
						}
					}
				}
			}
			//For extra Block
			ChairBar bar = PlacementList[0][0].Block;
			foreach (Point pnt in ExtraBlockList)
			{
				ChairBar tempBar = new ChairBar(pnt, bar.RefPosition, ChairBarShape, bar.Height, bar.Width, bar.Length, bar.XAxis, bar.YAxis, bar.ZAxis, bar.RebarProperties);
				tempBar.SetSlab(GetAppropriateSlab(tempBar.GetBoundingBox()));
				tempBar.Insert(2);
			}
		}

		/// <summary>
		/// For each created and flagged bar, stores the signed shift distance and marks which axis
		/// it applies to. The X flag takes precedence, so a bar flagged in both passes is only
		/// marked XShiftDone. No position changes here; AddAdditionalBlocks applies the shifts.
		/// </summary>
		private void AdjustPlacements()
		{
			for (int i = 0; i < PlacementList.Count; i++)
			{
				for (int j = 0; j < PlacementList[i].Count; j++)
				{
					if (PlacementList[i][j].IsCreate == true)
					{
						if (PlacementList[i][j].IsXDirShift || PlacementList[i][j].IsYDirShift)
						{
							double DistanceToShift = GetAdjustmentDistance(PlacementList[i][j]);
							if (PlacementList[i][j].IsXDirShift)
							{
								TDGeo.Vector XDir = new TDGeo.Vector(XVector);
								PlacementList[i][j].XShiftDone = true;
							}
							else
							{
								TDGeo.Vector YDir = new TDGeo.Vector(YVector);
								PlacementList[i][j].YShiftDone = true;
							}
							PlacementList[i][j].Distance = DistanceToShift;
						}
					}
				}
			}
		}

		/// <summary>
		/// Picks the bar edge facing its opening and draws three infinite lines along the shift
		/// axis through both ends and the middle of that edge. It intersects these lines with every
		/// edge of the opening polygon, closing it last to first. It keeps the smallest distance to
		/// a point where a line truly meets an edge, a zero-length closest segment. An empty set of
		/// hits makes Min throw InvalidOperationException.
		/// </summary>
		private double GetAdjustmentDistance(Placement placement)
		{
			double minDistance = 0d;

			Point A = new Point();
			Point B = new Point();
			Point C = new Point();
			Tekla.Structures.Geometry3d.Line l1 = new Tekla.Structures.Geometry3d.Line();
			Tekla.Structures.Geometry3d.Line l2 = new Tekla.Structures.Geometry3d.Line();
			Tekla.Structures.Geometry3d.Line l3 = new Tekla.Structures.Geometry3d.Line();
			List<double> distances = new List<double>();

			if (placement.IsXDirShift)
			{
				if (placement.IsOnSideX == true)
				{
					A = new Point(placement.Block.TopLeftPoint);
					B = new Point(placement.Block.TopRightPoint);
					C = new Point(Tekla.Structures.India.Common.Geometry.MidPoint(A, B));
				}
				else
				{
					A = new Point(placement.Block.BotLeftPoint);
					B = new Point(placement.Block.BotRightPoint);
					C = new Point(Tekla.Structures.India.Common.Geometry.MidPoint(A, B));
				}
				l1 = new Tekla.Structures.Geometry3d.Line(A, this.XVector);
				l2 = new Tekla.Structures.Geometry3d.Line(B, this.XVector);
				l3 = new Tekla.Structures.Geometry3d.Line(C, this.XVector);
			}
			else
			{
				if (placement.IsOnSideY == true)
				{
					A = new Point(placement.Block.BotRightPoint);
					B = new Point(placement.Block.TopRightPoint);
					C = new Point(Tekla.Structures.India.Common.Geometry.MidPoint(A, B));
				}
				else
				{
					A = new Point(placement.Block.BotLeftPoint);
					B = new Point(placement.Block.TopLeftPoint);
					C = new Point(Tekla.Structures.India.Common.Geometry.MidPoint(A, B));
				}
				l1 = new Tekla.Structures.Geometry3d.Line(A, this.YVector);
				l2 = new Tekla.Structures.Geometry3d.Line(B, this.YVector);
				l3 = new Tekla.Structures.Geometry3d.Line(C, this.YVector);
			}

			List<Tekla.Structures.Geometry3d.Line> edges = new List<Tekla.Structures.Geometry3d.Line>();
			Polygon poly = new Polygon();
			poly.Points = this.AllOpeningsList[placement.OpeningNo].Points;
			for (int i = 0; i < poly.Points.Count - 1; i++)
			{
				Tekla.Structures.Geometry3d.Line line = new Tekla.Structures.Geometry3d.Line(poly.Points[i] as Point, poly.Points[i + 1] as Point);
				edges.Add(line);

			}
			edges.Add(new Tekla.Structures.Geometry3d.Line(poly.Points[0] as Point, poly.Points[poly.Points.Count - 1] as Point));
			foreach (Tekla.Structures.Geometry3d.Line line in edges)
			{
				Tekla.Structures.Geometry3d.LineSegment l1l = Tekla.Structures.Geometry3d.Intersection.LineToLine(l1, line);
				// LineToLine returns the shortest segment between two infinite lines, so a zero
				// length means they meet. Lines that only meet an edge's extension also count.
				if (l1l != null && Tekla.Structures.India.Common.Compare.IsEqual(Tekla.Structures.Geometry3d.Distance.PointToPoint(l1l.Point1, l1l.Point2), 0d))
				{
					distances.Add(Tekla.Structures.Geometry3d.Distance.PointToPoint(A, l1l.Point1));
				}

				Tekla.Structures.Geometry3d.LineSegment l2l = Tekla.Structures.Geometry3d.Intersection.LineToLine(l2, line);
				if (l2l != null && Tekla.Structures.India.Common.Compare.IsEqual(Tekla.Structures.Geometry3d.Distance.PointToPoint(l2l.Point1, l2l.Point2), 0d))
				{
					distances.Add(Tekla.Structures.Geometry3d.Distance.PointToPoint(B, l2l.Point1));
				}

				Tekla.Structures.Geometry3d.LineSegment l3l = Tekla.Structures.Geometry3d.Intersection.LineToLine(l3, line);
				if (l3l != null && Tekla.Structures.India.Common.Compare.IsEqual(Tekla.Structures.Geometry3d.Distance.PointToPoint(l3l.Point1, l3l.Point2), 0d))
				{
					distances.Add(Tekla.Structures.Geometry3d.Distance.PointToPoint(C, l3l.Point1));
				}
			}
			minDistance = distances.Min();
			bool boolonside = false;
			// A bar before its opening keeps a positive distance and moves along the axis vector;
			// a bar after it gets a negative distance and moves against the axis vector.
			boolonside = (placement.IsXDirShift == true) ? placement.IsOnSideX : placement.IsOnSideY;
			if (boolonside == false)
			{
				minDistance = minDistance * -1;
			}
			return minDistance;
		}

		/// <summary>
		/// Applies the recorded shifts. A bar at a row or column end moves only when the shift is
		/// at least half its extent along the shift (BlockLength in X, BlockWidth in Y), and then
		/// an extra bar takes its old position. Inner bars always move. An extra bar goes midway between the new position and the neighbour on the
		/// far side when the clear gap is at least one block. The Y pass runs after the X pass, so
		/// it reads neighbour positions already moved in X.
		/// </summary>
		private void AddAdditionalBlocks()
		{
			for (int i = 0; i < PlacementList.Count; i++)
			{
				for (int j = 0; j < PlacementList[i].Count; j++)
				{
					if (PlacementList[i][j].XShiftDone)
					{
						// End bars of a row have no neighbour on one side. Example: with
						// BlockLength 200, a shift of 80 leaves the bar where it is and adds no
						// extra bar, while a shift of 120 moves it and leaves an extra bar at the
						// old point.
						if (j == 0 || j == PlacementList[i].Count - 1)
						{
							//Calculate shifted point
							Point PntOfIns = new Point(PlacementList[i][j].Block.InsertionPoint);
							TDGeo.Vector XDir = new TDGeo.Vector(this.XVector);
							XDir.Normalize(PlacementList[i][j].Distance);
							PntOfIns = PntOfIns + XDir;
							if (TDGeo.Distance.PointToPoint(PntOfIns, PlacementList[i][j].Block.InsertionPoint) >= PlacementList[i][j].Block.BlockLength / 2)
							{
								this.ExtraBlockList.Add(PlacementList[i][j].Block.InsertionPoint);
								PlacementList[i][j].Block.InsertionPoint = PntOfIns;
							}
						}
						else
						{
							TDGeo.Vector XDir = new TDGeo.Vector(this.XVector);
							Point PntOfIns = new Point(PlacementList[i][j].Block.InsertionPoint);
							// The neighbour on the far side is j-1 for a bar before its opening,
							// since that bar moves away from it, and j+1 for a bar after it.
							Point PntSide = (PlacementList[i][j].IsOnSideX == true) ? new Point(PlacementList[i][j - 1].Block.InsertionPoint) : new Point(PlacementList[i][j + 1].Block.InsertionPoint);
							XDir.Normalize(PlacementList[i][j].Distance);
							PntOfIns = PntOfIns + XDir;
							// Clear gap is the centre distance minus one block. Example: centres
							// 900 apart with BlockLength 200 give 700, which is at least 200, so
							// an extra bar goes at the midpoint.
							double distedge = TDGeo.Distance.PointToPoint(PntOfIns, PntSide) - PlacementList[i][j].Block.BlockLength;
							if (distedge >= PlacementList[i][j].Block.BlockLength)
							{
								ExtraBlockList.Add(Tekla.Structures.India.Common.Geometry.MidPoint(PntOfIns, PntSide));
							}
							PlacementList[i][j].Block.InsertionPoint = PntOfIns;
						}
					}
				}
			}

			// Column pass; it uses the first row's count, since all rows have the same length.
			for (int j = 0; j < PlacementList[0].Count; j++)
			{
				for (int i = 0; i < PlacementList.Count; i++)
				{
					if (PlacementList[i][j].YShiftDone)
					{
						if (i == 0 || i == PlacementList.Count - 1)
						{
							//Calculate shifted point
							Point PntOfIns = new Point(PlacementList[i][j].Block.InsertionPoint);
							TDGeo.Vector YDir = new TDGeo.Vector(this.YVector);
							YDir.Normalize(PlacementList[i][j].Distance);
							PntOfIns = PntOfIns + YDir;
							if (TDGeo.Distance.PointToPoint(PntOfIns, PlacementList[i][j].Block.InsertionPoint) >= PlacementList[i][j].Block.BlockWidth / 2)
							{
								this.ExtraBlockList.Add(PlacementList[i][j].Block.InsertionPoint);
								PlacementList[i][j].Block.InsertionPoint = PntOfIns;
							}
						}
						else
						{
							TDGeo.Vector YDir = new TDGeo.Vector(this.YVector);
							Point PntOfIns = new Point(PlacementList[i][j].Block.InsertionPoint);
							Point PntSide = new Point();
							if (PlacementList[i][j].IsOnSideY == true)
							{
								PntSide = new Point(PlacementList[i - 1][j].Block.InsertionPoint);
							}
							else
							{
								PntSide = new Point(PlacementList[i + 1][j].Block.InsertionPoint);
							}
							YDir.Normalize(PlacementList[i][j].Distance);
							PntOfIns = PntOfIns + YDir;
							double distedge = TDGeo.Distance.PointToPoint(PntOfIns, PntSide) - PlacementList[i][j].Block.BlockWidth;
							if (distedge >= PlacementList[i][j].Block.BlockWidth)
							{
								ExtraBlockList.Add(Tekla.Structures.India.Common.Geometry.MidPoint(PntOfIns, PntSide));
							}
							PlacementList[i][j].Block.InsertionPoint = PntOfIns;
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns the slab whose outline first overlaps the bar's bounding box, in Slabs order,
		/// and falls back to the first slab. Indices match because SlabPolygonsList holds one
		/// outline per slab in order.
		/// </summary>
		Part GetAppropriateSlab(Polygon chairBarBoundingBox)
		{
			Part appropriateSlab = Slabs[0];
			for (int i = 0; i < SlabPolygonsList.Count; i++)
			{
				List<Tekla.Structures.India.Common.Polygon.PolygonOperation.PolygonWithHoles> opList = new List<Tekla.Structures.India.Common.Polygon.PolygonOperation.PolygonWithHoles>();
				Tekla.Structures.India.Common.Polygon.PolygonOperation po = new Tekla.Structures.India.Common.Polygon.PolygonOperation();
				opList = po.PolygonOperations(SlabPolygonsList[i], chairBarBoundingBox, Tekla.Structures.India.Common.Polygon.PolygonOperation.PolygonOperationsEnum.INTERSECTION);
				if (opList.Count > 0)
				{
					return Slabs[i];
				}
			}
			return appropriateSlab;
		}
		#endregion
	}
}
