/*
 * Turns an XML dimensioning rule and a model assembly into sorted lists of dimension points for
 * drawing dimension lines, keeping every setting and intermediate result in static fields shared
 * by all callers. Initialize must run first: it parses the rule into those fields, and later
 * methods read the fields instead of taking parameters. The caller supplies extent, restrictionBox
 * and ObjectsInAssembly (which GetObjectsIDsInAssembly can build). The collecting methods then
 * pick objects from that ID list, narrow them to a half of extent, and group them by size, name,
 * position or XY alignment. GetPartPoints and AddPartPoint reduce each object's box to points in a
 * SortedList keyed by a coordinate times startX or startY, so the list runs from the chosen start
 * side. CreateConnectedDimPoints fills the eight side limits that DimensionExtent then uses for
 * the end points of each line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Plugins;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using cs_net_lib;
using Model = Tekla.Structures.Model.Model;

namespace DimensioningTool
{
	/// <summary>
	/// Static, so one rule is active at a time: Initialize overwrites the shared fields and every
	/// other method reads them.
	/// </summary>
	public static class Utils
	{
		/// <summary>
		/// Each enum field starts at its type's zero value. Initialize overwrites most of them, but
		/// the optional ones (DimensionToHor, DimensionToVer, DimRoundX, DimRoundY,
		/// CombiningDirection, ComponentObjects) are only set when their element exists. A rule
		/// that omits one keeps whatever the previous Initialize call left.
		/// </summary>
		public static Constants.WhatIsDimensioned RuleType = new Constants.WhatIsDimensioned();
		public static Constants.DimensionType DimType = new Constants.DimensionType();
		public static Constants.MeasureFrom MeasureFrom = new Constants.MeasureFrom();
		public static Constants.CastUnitAssemblyOptions CastUnitAssemblyOption = new Constants.CastUnitAssemblyOptions();
		public static Constants.CastUnitSelectionArea SelectionArea = new Constants.CastUnitSelectionArea();
		public static Constants.CombineXMLElementValues Combine = new Constants.CombineXMLElementValues();
		public static Constants.DimensionToHor DimensionToHor = new Constants.DimensionToHor();
		public static Constants.DimensionToVer DimensionToVer = new Constants.DimensionToVer();
		public static Constants.RoundHoles DimRoundX = new Constants.RoundHoles();
		public static Constants.RoundHoles DimRoundY = new Constants.RoundHoles();
		public static Constants.CombiningDirection CombiningDirection = new Constants.CombiningDirection();
		public static Constants.DimensionLineOrientation DimensionLineOrientation = new Constants.DimensionLineOrientation();
		public static Constants.ComponentObjects ComponentObjects = new Constants.ComponentObjects();
		/// <summary>
		/// Sign multipliers, 1 or -1. Point keys are the coordinate times this sign, so an
		/// ascending SortedList lists points from the start side: with startX -1, X values 100 and
		/// 500 get keys -100 and -500, and the point at 500 comes first. Initialize sets both from
		/// the rule, and GetPartPoints may flip them for NearestEdge.
		/// </summary>
		public static int startX;
		public static int startY;
		/// <summary>
		/// Matched exactly against Part.Name when measureFrom is PartName, first on the main part
		/// and then on the secondaries.
		/// </summary>
		public static string partName;
		public static string dimPropertiesHorizontal;
		public static string dimPropertiesVertical;
		/// <summary>
		/// Filter name handed to Operation.ObjectMatchesToFilter. It is only read from the rule
		/// when measureFrom is Filter.
		/// </summary>
		public static string MeasureFromFilter;
		/// <summary>
		/// Minimum size for holes and recesses. getBooleans keeps a boolean only when the larger of
		/// its X and Y box sizes is at least this value. While no rule has set it, it is 0 and
		/// every size passes.
		/// </summary>
		public static double holeLimit;
		public static double dimLimit;
		/// <summary>
		/// Largest difference between two object centers, along the axis being grouped, for
		/// CombineObjectsXY to put them in one group. It must not be negative, because the seed
		/// object is only removed when its own zero distance passes the test.
		/// </summary>
		public static double xyTolerance;
		public static double SkewSection;
		/// <summary>
		/// When false, DimensionExtent drops the end point farthest from the line's start side.
		/// Initialize copies closeLinesX into closeLinesY when vertical settings mirror horizontal
		/// ones.
		/// </summary>
		public static bool closeLinesX;
		public static bool closeLinesY;
		public static bool xyGrouping;
		public static bool displayTagsHorizontal;
		public static bool displayTagsVertical;
		/// <summary>
		/// True when any of the four position linking flags in the rule is true.
		/// </summary>
		public static bool DimensionLinesLinked;
		/// <summary>
		/// Box of whatever is being measured, set by the caller. Its center splits objects into
		/// halves in GetBySelectedArea and CheckPointPositionAccordingToPlacing. Its Z faces trim
		/// boolean boxes in getBooleanPartVolume, and its corners feed GetExtentPoints and
		/// DimensionExtent.
		/// </summary>
		public static AABB extent;
		/// <summary>
		/// Limiting box set by the caller. IsPointInside tests X and Y against it, GetPoints clamps
		/// the sampled Z range to it, and SetExtents can clip to it. Extent ends lying outside it
		/// get no extent point.
		/// </summary>
		public static AABB restrictionBox;
		public static AABB dimensionExtent;
		/// <summary>
		/// Backing field for the Model property, created on first read.
		/// </summary>
		private static Model model;
		/// <summary>
		/// IDs of the objects that count as part of the current assembly; the collecting methods
		/// only take objects whose ID appears here. Lookups are linear, since this is a List.
		/// </summary>
		public static List<int> ObjectsInAssembly = new List<int>();
		/// <summary>
		/// Placings parsed from the rule, sorted by enum value in Initialize.
		/// </summary>
		public static List<Constants.DimensionLinePlacing> DimensionLinePlacings = new List<Constants.DimensionLinePlacing>();
		/// <summary>
		/// Side limits written by CreateConnectedDimPoints and read by DimensionExtent. The above
		/// and below pairs hold the X range that material spans along the top and bottom edges. The
		/// left and right pairs hold the Y range along the left and right edges.
		/// </summary>
		public static double aboveMin;
		public static double aboveMax;
		public static double belowMin;
		public static double belowMax;
		public static double leftMin;
		public static double leftMax;
		public static double rightMin;
		public static double rightMax;
		/// <summary>
		/// Rule node from the last Initialize call. GetPartPoints re-reads the start point settings
		/// from it, so Initialize must have run with this rule first.
		/// </summary>
		public static XmlNode Rule;

		/// <summary>
		/// Created lazily on first access, then reused for every later read.
		/// </summary>
		public static Model Model
		{
			get
			{
				if (model == null)
				{
					model = new Model();
				}
				return model;
			}
		}

		/// <summary>
		/// Returns false when no placing element exists or when anything throws. A missing required
		/// element gives a null node whose InnerText throws, an unknown enum name fails Enum.Parse,
		/// and bad bool or number text fails parsing. Fields parsed before the failure keep their
		/// new values, since nothing is rolled back. Required elements include the selection type,
		/// dimensionType, measureFrom, selectionArea, combine, the placings, the linking flags,
		/// orientation, both start points and minDistanceToCreate.
		/// </summary>
		public static bool Initialize(XmlNode rule)
		{
			try
			{
				Rule = rule;
				// Enum.Parse here is case-sensitive, so the XML text must match an enum member
				// name exactly.
				RuleType = (Constants.WhatIsDimensioned)Enum.Parse(typeof(Constants.WhatIsDimensioned), rule.SelectSingleNode("./selection/@type").InnerText);
				// Cast-unit variants are folded into their plain counterparts, so later code only
				// has to test OverallDimensions, SecondaryParts and EdgeShape.
				if (RuleType == Constants.WhatIsDimensioned.CastUnitOverallDim) RuleType = Constants.WhatIsDimensioned.OverallDimensions;
				if (RuleType == Constants.WhatIsDimensioned.CastUnitSecondaryParts) RuleType = Constants.WhatIsDimensioned.SecondaryParts;
				if (RuleType == Constants.WhatIsDimensioned.CastUnitEdgeShape) RuleType = Constants.WhatIsDimensioned.EdgeShape;
				DimType = (Constants.DimensionType)Enum.Parse(typeof(Constants.DimensionType), rule.SelectSingleNode("./settings/dimensionType").InnerText);
				MeasureFrom = (Constants.MeasureFrom)Enum.Parse(typeof(Constants.MeasureFrom), rule.SelectSingleNode("./settings/measureFrom").InnerText);
				// The extra setting is read only for the mode that uses it. In other modes
				// CastUnitAssemblyOption and MeasureFromFilter keep their previous values.
				if (MeasureFrom.Equals(Constants.MeasureFrom.CastUnitAssembly))
					CastUnitAssemblyOption = (Constants.CastUnitAssemblyOptions)Enum.Parse(typeof(Constants.CastUnitAssemblyOptions), rule.SelectSingleNode("./settings/castUnitAssemblyOption").InnerText);
				else if (MeasureFrom.Equals(Constants.MeasureFrom.Filter))
					MeasureFromFilter = rule.SelectSingleNode("./settings/measureFromFilterName").InnerText;
				SelectionArea = (Constants.CastUnitSelectionArea)Enum.Parse(typeof(Constants.CastUnitSelectionArea), rule.SelectSingleNode("./position/selectionArea").InnerText);
				Combine = (Constants.CombineXMLElementValues)Enum.Parse(typeof(Constants.CombineXMLElementValues), rule.SelectSingleNode("./settings/combine").InnerText);
				// Optional. When absent, DimensionToHor keeps its previous value, which the
				// vertical mapping below also reads.
				if (rule.SelectNodes("./settings/dimensionToHorizontal").Count > 0)
					DimensionToHor = (Constants.DimensionToHor)Enum.Parse(typeof(Constants.DimensionToHor), rule.SelectSingleNode("./settings/dimensionToHorizontal").InnerText);
				//Dim Line Placing
				DimensionLinePlacings = new List<Constants.DimensionLinePlacing>();
				// The list is rebuilt on every call, so placings from an earlier rule do not
				// accumulate. Each placing node's text must be a DimensionLinePlacing name.
				Constants.DimensionLinePlacing dimLinePlacing;
				foreach (XmlNode dimLinePlacingNode in rule.SelectNodes("./position/placing"))
				{
					dimLinePlacing = (Constants.DimensionLinePlacing)Enum.Parse(typeof(Constants.DimensionLinePlacing), dimLinePlacingNode.InnerText);
					DimensionLinePlacings.Add(dimLinePlacing);
				}
				// Without a placing there is nothing to draw. Returning here leaves every field
				// parsed after this point as the previous rule set it.
				if (DimensionLinePlacings.Count == 0)
				{
					return false;
				}
				// Sorting by enum value makes the later processing order independent of the order
				// of placing elements in the XML.
				DimensionLinePlacings.Sort();
				// getLinkingStatus throws on a missing linking flag unless an earlier flag was
				// already true. Such a throw lands in the catch below.
				DimensionLinesLinked = getLinkingStatus(rule);
				DimensionLineOrientation = (Constants.DimensionLineOrientation)Enum.Parse(typeof(Constants.DimensionLineOrientation), rule.SelectSingleNode("./position/orientation").InnerText);
				// Invariant culture means the XML must use a dot as the decimal separator, e.g.
				// 12.5, whatever the machine's regional settings are.
				if (rule.SelectSingleNode("./position/skewSection") != null)
				{
					SkewSection = double.Parse(rule.SelectSingleNode("./position/skewSection").InnerText, System.Globalization.CultureInfo.InvariantCulture);

				}
				if (MeasureFrom.Equals(Constants.MeasureFrom.PartName))
					partName = rule.SelectSingleNode("./settings/partName").InnerText;
				// Start sides: startX is -1 only for the exact text Right, and startY is -1 only
				// for Top. Any other text, NearestEdge included, gives 1, and GetPartPoints may
				// flip the sign later for NearestEdge.
				startX = 1;
				if (rule.SelectSingleNode("./settings/startPointHorizontal").InnerText.Equals("Right"))
					startX = -1;
				startY = 1;
				if (rule.SelectSingleNode("./settings/startPointVertical").InnerText.Equals("Top"))
					startY = -1;
				if (rule.SelectNodes("./settings/dimPropertiesHorizontal").Count > 0)
					dimPropertiesHorizontal = rule.SelectSingleNode("./settings/dimPropertiesHorizontal").InnerText;
				if (rule.SelectNodes("./settings/displayTagsHorizontal").Count > 0)
					displayTagsHorizontal = bool.Parse(rule.SelectSingleNode("./settings/displayTagsHorizontal").InnerText);
				if (rule.SelectNodes("./settings/roundHolesHorizontal").Count > 0)
					DimRoundX = (Constants.RoundHoles)Enum.Parse(typeof(Constants.RoundHoles), rule.SelectSingleNode("./settings/roundHolesHorizontal").InnerText);
				if (rule.SelectNodes("./settings/closeLinesHorizontal").Count > 0)
					closeLinesX = bool.Parse(rule.SelectSingleNode("./settings/closeLinesHorizontal").InnerText);
				if (rule.SelectNodes("./settings/displayTagsVertical").Count > 0)
					displayTagsVertical = bool.Parse(rule.SelectSingleNode("./settings/displayTagsVertical").InnerText);
				// Vertical settings default to mirroring the horizontal ones when this element is
				// absent.
				bool verticalHorizontalEquals = true;
				if (rule.SelectNodes("./settings/verticalEqualsHorizontal").Count > 0)
					verticalHorizontalEquals = bool.Parse(rule.SelectSingleNode("./settings/verticalEqualsHorizontal").InnerText);
				if (verticalHorizontalEquals)
				{
					// Horizontal targets map to vertical ones: Left becomes Top, Right becomes
					// Bottom, and Middle and Both stay. DimRoundY is copied only when the
					// horizontal element exists, while closeLinesY and dimPropertiesVertical are
					// always copied.
					if (DimensionToHor.Equals(Constants.DimensionToHor.Both)) DimensionToVer = Constants.DimensionToVer.Both;
					else if (DimensionToHor.Equals(Constants.DimensionToHor.Left)) DimensionToVer = Constants.DimensionToVer.Top;
					else if (DimensionToHor.Equals(Constants.DimensionToHor.Middle)) DimensionToVer = Constants.DimensionToVer.Middle;
					else if (DimensionToHor.Equals(Constants.DimensionToHor.Right)) DimensionToVer = Constants.DimensionToVer.Bottom;
					if (rule.SelectNodes("./settings/roundHolesHorizontal").Count > 0)
						DimRoundY = DimRoundX;
					closeLinesY = closeLinesX;
					dimPropertiesVertical = dimPropertiesHorizontal;
				}
				else
				{
					// Independent vertical settings. Each is optional and keeps its previous value
					// when absent.
					if (rule.SelectNodes("./settings/dimensionToVertical").Count > 0)
						DimensionToVer = (Constants.DimensionToVer)Enum.Parse(typeof(Constants.DimensionToVer), rule.SelectSingleNode("./settings/dimensionToVertical").InnerText);
					if (rule.SelectNodes("./settings/roundHolesVertical").Count > 0)
						DimRoundY = (Constants.RoundHoles)Enum.Parse(typeof(Constants.RoundHoles), rule.SelectSingleNode("./settings/roundHolesVertical").InnerText);
					if (rule.SelectNodes("./settings/closeLinesVertical").Count > 0)
						closeLinesY = bool.Parse(rule.SelectSingleNode("./settings/closeLinesVertical").InnerText);
					if (rule.SelectNodes("./settings/dimPropertiesVertical").Count > 0)
						dimPropertiesVertical = rule.SelectSingleNode("./settings/dimPropertiesVertical").InnerText;
				}
				if (rule.SelectNodes("./settings/minHolesToDim").Count > 0)
					holeLimit = double.Parse(rule.SelectSingleNode("./settings/minHolesToDim").InnerText, System.Globalization.CultureInfo.InvariantCulture);
				// Required: a missing minDistanceToCreate throws, and Initialize returns false.
				dimLimit = double.Parse(rule.SelectSingleNode("./settings/minDistanceToCreate").InnerText, System.Globalization.CultureInfo.InvariantCulture);
				// Unlike most optional settings, combineXY is reset to false when absent instead
				// of being kept from the previous rule.
				if (rule.SelectNodes("./settings/combineXY").Count > 0)
					xyGrouping = bool.Parse(rule.SelectSingleNode("./settings/combineXY").InnerText);
				else
					xyGrouping = false;
				if (rule.SelectSingleNode("./settings/combineTolerance") != null)
					xyTolerance = double.Parse(rule.SelectSingleNode("./settings/combineTolerance").InnerText, System.Globalization.CultureInfo.InvariantCulture);
				if (rule.SelectSingleNode("./settings/preferredCombiningDirection") != null)
					CombiningDirection = (Constants.CombiningDirection)Enum.Parse(typeof(Constants.CombiningDirection), rule.SelectSingleNode("./settings/preferredCombiningDirection").InnerText);
				if (rule.SelectSingleNode("./settings/componentObjects") != null)
					ComponentObjects = (Constants.ComponentObjects)Enum.Parse(typeof(Constants.ComponentObjects), rule.SelectSingleNode("./settings/componentObjects").InnerText);
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Looks for name plus .DimRuleXml in each standard property directory, in the order the
		/// environment returns them. Returns the full path of the first file that exists, or null
		/// if none does.
		/// </summary>
		public static string GetRulePath(string name)
		{
			FileInfo file;
			foreach (string itemDir in EnvironmentFiles.GetStandardPropertyFileDirectories())
			{
				file = new FileInfo(Path.Combine(itemDir, name + ".DimRuleXml"));
				if (file.Exists) return file.FullName;
			}
			return null;
		}

		/// <summary>
		/// Builds the outline of a solid at half its height. The three points lie at Z midway
		/// between the solid's lowest and highest points and so define a horizontal plane; only the
		/// first loop of the section is used. Consecutive loop points become lines, and a last line
		/// closes the loop, so four points give four lines and a one-point loop gives an empty
		/// list. If the plane yields no loop at all, intersect[0] throws.
		/// </summary>
		public static ArrayList GetLines(Solid solid)
		{
			double z = solid.MinimumPoint.Z + (solid.MaximumPoint.Z - solid.MinimumPoint.Z) / 2;
			ArrayList intersect = solid.Intersect(new Point(solid.MinimumPoint.X, solid.MinimumPoint.Y, z), new Point(solid.MaximumPoint.X, solid.MinimumPoint.Y, z), new Point(solid.MaximumPoint.X, solid.MaximumPoint.Y, z));
			ArrayList loop1 = (ArrayList)intersect[0];
			ArrayList lines = new ArrayList();
			if (loop1.Count > 1)
			{
				for (int i = 0; i < loop1.Count - 1; i++)
				{
					Line line = new Line((Point)loop1[i], (Point)loop1[i + 1]);
					lines.Add(line);
				}
				lines.Add(new Line((Point)loop1[loop1.Count - 1], (Point)loop1[0]));
			}
			return lines;
		}

		/// <summary>
		/// Finds a plan outline of the solid by sectioning it at five heights, flattening the
		/// sections to Z 0 and merging them by union. The Z range is the solid's, clamped to
		/// restrictionBox, shrunk by grid at both ends and truncated to whole units. For Z 0..100
		/// inside the box, minZ 1 and maxZ 99 give delta 98, layerStep 24 and layers 1, 25, 49, 73
		/// and 97. When delta is under 4, the step is 0 and all five sections are taken at one
		/// height.
		/// </summary>
		public static List<Point> GetPoints(Solid solid)
		{
			double grid = 1.0;

			double minZ = solid.MinimumPoint.Z;
			double maxZ = solid.MaximumPoint.Z;
			if (solid.MinimumPoint.Z < restrictionBox.MinPoint.Z) minZ = restrictionBox.MinPoint.Z;
			if (solid.MaximumPoint.Z > restrictionBox.MaxPoint.Z) maxZ = restrictionBox.MaxPoint.Z;
			// Shrinking by one unit at each end means no cutting plane lies on the bottom or top
			// face of the range.
			minZ = minZ + grid;
			maxZ = maxZ - grid;
			int delta = (int)(maxZ - minZ);
			int layerStep = delta / 4;
			int startZ = (int)minZ;
			int[] layers = new int[5];
			for (int i = 0; i < 5; i++)
			{
				layers[i] = startZ + (layerStep * i);
			}
			Point p1 = new Point(solid.MinimumPoint.X, solid.MinimumPoint.Y, startZ);
			Point p2 = new Point(solid.MaximumPoint.X, solid.MinimumPoint.Y, startZ);
			Point p3 = new Point(solid.MaximumPoint.X, solid.MaximumPoint.Y, startZ);
			List<List<Point>> wholePointList = new List<List<Point>>();
			foreach (var z in layers)
			{
				// The same three points are reused for every layer and only their Z changes. This
				// works because each section is taken before the next change.
				p1.Z = p2.Z = p3.Z = z;
				List<List<Point>> pointList = GetSolidIntersectionPoints(solid, p1, p2, p3);
				wholePointList.AddRange(pointList);
			}
			// Z is zeroed so the polygon union works in plan, comparing only X and Y.
			wholePointList.ForEach((List<Point> listOfPoints) => listOfPoints.ForEach((Point point) => point.Z = 0));
			List<Polygon> poly = new List<Polygon>(wholePointList.Count);
			foreach (List<Point> item in wholePointList)
			{
				Polygon p = new Polygon();
				p.Points.AddRange(item);
				poly.Add(p);
			}
			PolygonOperation pOp = new PolygonOperation();

			// + performing polygon combining
			for (int i = 0; i < poly.Count; i++)
			{
				for (int j = i + 1; j < poly.Count; j++)
				{
					List<PolygonOperation.PolygonWithHoles> resPoly = pOp.PolygonOperations(poly[i], poly[j],
						PolygonOperation.PolygonOperationsEnum.Union);
					// When two polygons union into one, both are removed and the union is appended
					// at the end. j is removed before i because j > i, which keeps i's index
					// valid. Decrementing i and breaking makes the outer loop revisit index i,
					// which now holds the next polygon, so merging repeats until no pair unions
					// into a single polygon.
					if (resPoly.Count == 1)
					{
						poly.RemoveAt(j);
						poly.RemoveAt(i);
						poly.Add(resPoly[0].contourPolygon);
						i -= 1;
						j = 0;
						break;
					}
				}
			}
			List<Point> pointsFinal = new List<Point>();
			// Only the first remaining polygon is returned; with no sections at all, the result is
			// empty. Coordinates are rounded to 3 decimals after redundant points are removed.
			if (poly.Count > 0)
			{
				pointsFinal.AddRange(poly[0].Points.Cast<Point>());
				LineUtils.RemoveRedundantPointsFromPolygon(pointsFinal);
				pointsFinal.ForEach(point => { point.X = Math.Round(point.X, 3); point.Y = Math.Round(point.Y, 3); });
			}

			return pointsFinal;
		}

		/// <summary>
		/// Fills partPoints with the dimension points of every object for one line direction. X and
		/// -X measure along X at the top or bottom of each box; Y and -Y measure along Y at its
		/// right or left side. The box points used depend on DimensionToHor or DimensionToVer, or
		/// on DimRoundX or DimRoundY for circular booleans. relatedObject ends as the value from
		/// the last point-adding call, which is null when AddPartPoint found its key taken.
		/// </summary>
		public static void GetPartPoints(Dictionary<ModelObject, AABB> parts, string dir, out SortedList<double, Point> partPoints, out ModelObject relatedObject)
		{
			// NearestEdge makes the start side whichever extent edge lies closest to some object
			// center. Example: extent X 0..1000 with centers at 300 and 900 gives 300 from the
			// left and 100 from the right, so startX becomes -1 and points run from the right. The
			// vertical check runs only when the horizontal start point is not NearestEdge. An
			// empty parts dictionary makes First() throw.
			if (Rule.SelectSingleNode("./settings/startPointHorizontal").InnerText.Equals("NearestEdge"))
			{
				if (dir.Equals("X") || dir.Equals("-X"))
				{
					AABB first = parts.Values.First();
					AABB last = parts.Values.Last();
					double extentToFirst = first.GetCenterPoint().X - extent.MinPoint.X;
					double lastToExtent = extent.MaxPoint.X - last.GetCenterPoint().X;
					foreach (KeyValuePair<ModelObject, AABB> item in parts)
					{
						var val = item;
						if (val.Value.GetCenterPoint().X - extent.MinPoint.X < extentToFirst)
							extentToFirst = val.Value.GetCenterPoint().X - extent.MinPoint.X;
						if (extent.MaxPoint.X - val.Value.GetCenterPoint().X < lastToExtent)
							lastToExtent = extent.MaxPoint.X - val.Value.GetCenterPoint().X;
					}

					startX = 1;
					if (lastToExtent < extentToFirst) startX = -1;
				}
			}
			else if (Rule.SelectSingleNode("./settings/startPointVertical").InnerText.Equals("NearestEdge"))
			{
				if (dir.Equals("Y") || dir.Equals("-Y"))
				{
					AABB first = parts.Values.First();
					AABB last = parts.Values.Last();
					double extentToFirst = first.GetCenterPoint().Y - extent.MinPoint.Y;
					double lastToExtent = extent.MaxPoint.Y - last.GetCenterPoint().Y;
					foreach (KeyValuePair<ModelObject, AABB> item in parts)
					{
						var val = item;
						if (val.Value.GetCenterPoint().Y - extent.MinPoint.Y < extentToFirst)
							extentToFirst = val.Value.GetCenterPoint().Y - extent.MinPoint.Y;
						if (extent.MaxPoint.Y - val.Value.GetCenterPoint().Y < lastToExtent)
							lastToExtent = extent.MaxPoint.Y - val.Value.GetCenterPoint().Y;
					}
					startY = 1;
					if (lastToExtent < extentToFirst) startY = -1;
				}
			}

			relatedObject = null;

			partPoints = new SortedList<double, Point>();
			foreach (KeyValuePair<ModelObject, AABB> item in parts)
			{
				var val = item;
				// Booleans are added with checkExtent set, so AddPartPoint keeps their points
				// within the father part's box.
				bool rounding = false;
				if (val.Key is BooleanPart)
					rounding = true;
				bool circularNegative = false;
				if (val.Key is BooleanPart)
					circularNegative = isCircularNegative(val.Key);
				if (dir.Equals("X"))
				{
					// Circular cuts follow DimRoundX instead of DimensionToHor: Center adds the
					// box's middle X, and Diameter adds both X edges. Any other DimRoundX value
					// adds no point for the cut.
					if (circularNegative)
					{
						if (DimRoundX.Equals(Constants.RoundHoles.Center))
						{
							Point circularNegativeCenter = new Point(val.Value.GetCenterPoint().X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, circularNegativeCenter, partPoints, rounding, dir);
						}
						else if (DimRoundX.Equals(Constants.RoundHoles.Diameter))
						{
							Point circularNegative1 = new Point(val.Value.MinPoint.X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, circularNegative1, partPoints, rounding, dir);
							Point circularNegative2 = new Point(val.Value.MaxPoint.X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, circularNegative2, partPoints, rounding, dir);
						}
					}
					else
					{
						// Middle uses the box center, with two exceptions. A custom part uses its
						// coordinate system origin, and an object inside a custom part component
						// uses the component's origin when ComponentObjects is ByReferencePoint. X
						// and Z come from that origin, and Y is then set to the box top.
						if (DimensionToHor.Equals(Constants.DimensionToHor.Middle))
						{
							Point middlePoint = new Point(val.Value.GetCenterPoint().X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							if (val.Key is CustomPart)
								middlePoint = val.Key.GetCoordinateSystem().Origin;
							CustomPart parent = val.Key.GetFatherComponent() as CustomPart;
							if (parent != null)
							{
								if (ComponentObjects.Equals(Constants.ComponentObjects.ByReferencePoint))
									middlePoint = parent.GetCoordinateSystem().Origin;
							}
							bool addDimensionPoint = true;
							// Rebar groups, strands and bolt arrays add their own points and
							// return false, so the middle point is skipped. A rebar group that is
							// not a straight two-point polygon returns true and gets the middle
							// point.
							if (val.Key is RebarGroup)
								addDimensionPoint = createReinforcementPoints((RebarGroup)val.Key, ref partPoints, ref relatedObject, dir);
							else if (val.Key is RebarStrand)
								addDimensionPoint = createReinforcementPoints((RebarStrand)val.Key, ref partPoints, ref relatedObject, dir);
							else if (val.Key is BoltArray)
								addDimensionPoint = createBoltArrayPoints((BoltArray)val.Key, ref partPoints, ref relatedObject, dir);
							if (addDimensionPoint)
							{
								middlePoint.Y = val.Value.MaxPoint.Y;
								relatedObject = AddPartPoint(val.Key, middlePoint, partPoints, rounding, dir);
							}
						}
						else if (DimensionToHor.Equals(Constants.DimensionToHor.Both))
						{
							// Both, Left and Right use box edges on the top of the box for every
							// object type, rebars and bolts included.
							Point bothCircularNegative1 = new Point(val.Value.MinPoint.X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, bothCircularNegative1, partPoints, rounding, dir);
							Point bothCircularNegative2 = new Point(val.Value.MaxPoint.X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, bothCircularNegative2, partPoints, rounding, dir);
						}
						else if (DimensionToHor.Equals(Constants.DimensionToHor.Left))
						{
							Point leftCircularNegative = new Point(val.Value.MinPoint.X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, leftCircularNegative, partPoints, rounding, dir);
						}
						else if (DimensionToHor.Equals(Constants.DimensionToHor.Right))
						{
							Point rightCircularNegative = new Point(val.Value.MaxPoint.X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, rightCircularNegative, partPoints, rounding, dir);
						}
					}
				}
				// Same choices as for X, but the points sit on the bottom of each box
				// (MinPoint.Y).
				if (dir.Equals("-X"))
				{
					if (circularNegative)
					{
						if (DimRoundX.Equals(Constants.RoundHoles.Center))
						{
							Point circularNegativeCenter = new Point(val.Value.GetCenterPoint().X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, circularNegativeCenter, partPoints, rounding, dir);
						}
						else if (DimRoundX.Equals(Constants.RoundHoles.Diameter))
						{
							Point circularNegative1 = new Point(val.Value.MinPoint.X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, circularNegative1, partPoints, rounding, dir);
							Point circularNegative2 = new Point(val.Value.MaxPoint.X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, circularNegative2, partPoints, rounding, dir);
						}
					}
					else
					{
						if (DimensionToHor.Equals(Constants.DimensionToHor.Middle))
						{
							Point middlePoint = new Point(val.Value.GetCenterPoint().X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							if (val.Key is CustomPart)
								middlePoint = val.Key.GetCoordinateSystem().Origin;
							CustomPart parent = val.Key.GetFatherComponent() as CustomPart;
							if (parent != null)
							{
								if (ComponentObjects.Equals(Constants.ComponentObjects.ByReferencePoint))
									middlePoint = parent.GetCoordinateSystem().Origin;
							}

							bool addDimensionPoint = true;
							if (val.Key is RebarGroup)
								addDimensionPoint = createReinforcementPoints((RebarGroup)val.Key, ref partPoints, ref relatedObject, dir);
							else if (val.Key is RebarStrand)
								addDimensionPoint = createReinforcementPoints((RebarStrand)val.Key, ref partPoints, ref relatedObject, dir);
							else if (val.Key is BoltArray)
								addDimensionPoint = createBoltArrayPoints((BoltArray)val.Key, ref partPoints, ref relatedObject, dir);
							if (addDimensionPoint)
							{

								middlePoint.Y = val.Value.MinPoint.Y;
								relatedObject = AddPartPoint(val.Key, middlePoint, partPoints, rounding, dir);
							}
									
						}
						else if (DimensionToHor.Equals(Constants.DimensionToHor.Both))
						{
							Point bothCircularNegative1 = new Point(val.Value.MinPoint.X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, bothCircularNegative1, partPoints, rounding, dir);
							Point bothCircularNegative2 = new Point(val.Value.MaxPoint.X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, bothCircularNegative2, partPoints, rounding, dir);
						}
						else if (DimensionToHor.Equals(Constants.DimensionToHor.Left))
						{
							Point leftCircularNegative = new Point(val.Value.MinPoint.X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, leftCircularNegative, partPoints, rounding, dir);
						}
						else if (DimensionToHor.Equals(Constants.DimensionToHor.Right))
						{
							Point rightCircularNegative = new Point(val.Value.MaxPoint.X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, rightCircularNegative, partPoints, rounding, dir);
						}
					}
						
				}
				else if (dir.Equals("Y"))
				{
					// Vertical lines on the right side: points take the box's MaxPoint.X and
					// choose Y by DimRoundY or DimensionToVer. Bottom means MinPoint.Y and Top
					// means MaxPoint.Y.
					if (circularNegative)
					{
						if (DimRoundY.Equals(Constants.RoundHoles.Center))
						{
							Point circularNegativeCenter = new Point(val.Value.MaxPoint.X, val.Value.GetCenterPoint().Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, circularNegativeCenter, partPoints, rounding, dir);
						}
						else if (DimRoundY.Equals(Constants.RoundHoles.Diameter))
						{
							Point circularNegative1 = new Point(val.Value.MaxPoint.X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, circularNegative1, partPoints, rounding, dir);
							Point circularNegative2 = new Point(val.Value.MaxPoint.X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, circularNegative2, partPoints, rounding, dir);
						}
					}
					else
					{
						if (DimensionToVer.Equals(Constants.DimensionToVer.Middle))
						{
							Point middlePoint = new Point(val.Value.MaxPoint.X, val.Value.GetCenterPoint().Y, val.Value.MinPoint.Z);
							if (val.Key is CustomPart)
								middlePoint = val.Key.GetCoordinateSystem().Origin;
							CustomPart parent = val.Key.GetFatherComponent() as CustomPart;
							if (parent != null)
							{
								if (ComponentObjects.Equals(Constants.ComponentObjects.ByReferencePoint))
									middlePoint = parent.GetCoordinateSystem().Origin;
							}
							bool addDimensionPoint = true;
							if (val.Key is RebarGroup)
								addDimensionPoint = createReinforcementPoints((RebarGroup)val.Key, ref partPoints, ref relatedObject, dir);
							else if (val.Key is RebarStrand)
								addDimensionPoint = createReinforcementPoints((RebarStrand)val.Key, ref partPoints, ref relatedObject, dir);
							else if (val.Key is BoltArray)
								addDimensionPoint = createBoltArrayPoints((BoltArray)val.Key, ref partPoints, ref relatedObject, dir);
							if (addDimensionPoint)
							{
								middlePoint.X = val.Value.MaxPoint.X;
								relatedObject = AddPartPoint(val.Key, middlePoint, partPoints, rounding, dir);
							}
						}
						else if (DimensionToVer.Equals(Constants.DimensionToVer.Both))
						{
							Point bothCircularNegative1 = new Point(val.Value.MaxPoint.X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, bothCircularNegative1, partPoints, rounding, dir);
							Point bothCircularNegative2 = new Point(val.Value.MaxPoint.X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, bothCircularNegative2, partPoints, rounding, dir);
						}
						else if (DimensionToVer.Equals(Constants.DimensionToVer.Bottom))
						{
							Point bottomCircularNegative = new Point(val.Value.MaxPoint.X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, bottomCircularNegative, partPoints, rounding, dir);
						}
						else if (DimensionToVer.Equals(Constants.DimensionToVer.Top))
						{
							Point topCircularNegative = new Point(val.Value.MaxPoint.X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, topCircularNegative, partPoints, rounding, dir);
						}
					}
						
				}
				else if (dir.Equals("-Y"))
				{
					// Mirror of the Y case, on the left side of each box (MinPoint.X).
					if (circularNegative)
					{
						if (DimRoundY.Equals(Constants.RoundHoles.Center))
						{
							Point circularNegativeCenter = new Point(val.Value.MinPoint.X, val.Value.GetCenterPoint().Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, circularNegativeCenter, partPoints, rounding, dir);
						}
						else if (DimRoundY.Equals(Constants.RoundHoles.Diameter))
						{
							Point circularNegative1 = new Point(val.Value.MinPoint.X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, circularNegative1, partPoints, rounding, dir);
							Point circularNegative2 = new Point(val.Value.MinPoint.X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, circularNegative2, partPoints, rounding, dir);
						}
					}
					else
					{
						if (DimensionToVer.Equals(Constants.DimensionToVer.Middle))
						{
							Point middlePoint = new Point(val.Value.MinPoint.X, val.Value.GetCenterPoint().Y, val.Value.MinPoint.Z);
							if (val.Key is CustomPart)
								middlePoint = val.Key.GetCoordinateSystem().Origin;
							CustomPart parent = val.Key.GetFatherComponent() as CustomPart;
							if (parent != null)
							{
								if (ComponentObjects.Equals(Constants.ComponentObjects.ByReferencePoint))
									middlePoint = parent.GetCoordinateSystem().Origin;
							}
							bool addDimensionPoint = true;
							if (val.Key is RebarGroup)
								addDimensionPoint = createReinforcementPoints((RebarGroup)val.Key, ref partPoints, ref relatedObject, dir);
							else if (val.Key is RebarStrand)
								addDimensionPoint = createReinforcementPoints((RebarStrand)val.Key, ref partPoints, ref relatedObject, dir);
							else if (val.Key is BoltArray)
								addDimensionPoint = createBoltArrayPoints((BoltArray)val.Key, ref partPoints, ref relatedObject, dir);
							if (addDimensionPoint)
							{
								middlePoint.X = val.Value.MinPoint.X;
								relatedObject = AddPartPoint(val.Key, middlePoint, partPoints, rounding, dir);
							}
						}
						else if (DimensionToVer.Equals(Constants.DimensionToVer.Both))
						{
							Point bothCircularNegative1 = new Point(val.Value.MinPoint.X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, bothCircularNegative1, partPoints, rounding, dir);
							Point bothCircularNegative2 = new Point(val.Value.MinPoint.X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, bothCircularNegative2, partPoints, rounding, dir);
						}
						else if (DimensionToVer.Equals(Constants.DimensionToVer.Bottom))
						{
							Point bottomCircularNegative = new Point(val.Value.MinPoint.X, val.Value.MinPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, bottomCircularNegative, partPoints, rounding, dir);
						}
						else if (DimensionToVer.Equals(Constants.DimensionToVer.Top))
						{
							Point topCircularNegative = new Point(val.Value.MinPoint.X, val.Value.MaxPoint.Y, val.Value.MinPoint.Z);
							relatedObject = AddPartPoint(val.Key, topCircularNegative, partPoints, rounding, dir);
						}
					}
						
				}
			}
		}

		/// <summary>
		/// Collects the view's grid line points keyed by a rounded coordinate. A line whose start
		/// and end X match after rounding to whole units is keyed by its X when dir contains X.
		/// Otherwise, a line whose Y values match is keyed by its Y when dir contains Y. Example: a
		/// line from (500, 0) to (500, 8000) gets key 500. The first line per key wins, and the
		/// SortedList keeps keys ascending.
		/// </summary>
		public static SortedList GetGrids(Model model, Tekla.Structures.Drawing.View view, string dir)
		{
			SortedList gridCoordinates = new SortedList();
			Tekla.Structures.Drawing.DrawingObjectEnumerator viewObjectEnum = view.GetObjects();
			while (viewObjectEnum.MoveNext())
			{
				if (viewObjectEnum.Current is Tekla.Structures.Drawing.Grid)
				{
					Tekla.Structures.Drawing.Grid grid = viewObjectEnum.Current as Tekla.Structures.Drawing.Grid;
					Tekla.Structures.Drawing.DrawingObjectEnumerator gridObjectEnum = grid.GetObjects();
					while (gridObjectEnum.MoveNext())
					{
						if (gridObjectEnum.Current is Tekla.Structures.Drawing.GridLine)
						{
							Tekla.Structures.Drawing.GridLine val = gridObjectEnum.Current as Tekla.Structures.Drawing.GridLine;
							val.Select();
							Point start = val.StartLabel.GridPoint;
							Point end = val.EndLabel.GridPoint;
							if (Math.Round(end.X - start.X, 0).Equals(0) && dir.Contains("X"))
							{
								if (!gridCoordinates.ContainsKey(Math.Round(start.X, 0)))
									gridCoordinates.Add(Math.Round(start.X, 0), start);
							}
							else if (Math.Round(end.Y - start.Y, 0).Equals(0) && dir.Contains("Y"))
							{
								if (!gridCoordinates.ContainsKey(Math.Round(start.Y, 0)))
									gridCoordinates.Add(Math.Round(start.Y, 0), start);
							}
						}
					}
				}
			}
			return gridCoordinates;
		}

		/// <summary>
		/// Collects holes or recesses (type HOLE or RECESS) that cut the main part or the
		/// secondaries. All of them are classified against the main part's solid, whichever part
		/// they cut. A hole is kept only when holesOutside finds that its operative solid crosses
		/// none of the outline edges of the main part's raw solid at mid-height. Recesses are kept
		/// as found, and the result is narrowed to SelectionArea.
		/// </summary>
		public static Dictionary<ModelObject, AABB> GetHolesRecesses(Assembly assembly, string type)
		{
			Solid solid = ((Part)assembly.GetMainPart()).GetSolid();
			Dictionary<ModelObject, AABB> holesRecesses = new Dictionary<ModelObject, AABB>();
			getBooleans((Part)assembly.GetMainPart(), type, solid, ref holesRecesses);
			foreach (Part sPart in assembly.GetSecondaries())
				getBooleans(sPart, type, solid, ref holesRecesses);
			ArrayList linesFromFirstPlate = GetLines(((Part)assembly.GetMainPart()).GetSolid(Solid.SolidCreationTypeEnum.RAW));
			Dictionary<ModelObject, AABB> final = new Dictionary<ModelObject, AABB>();
			foreach (KeyValuePair<ModelObject, AABB> item in holesRecesses)
			{
				if (type.Equals("HOLE"))
				{
					Solid itemSolid = ((BooleanPart)item.Key).OperativePart.GetSolid();
					if (holesOutside(itemSolid, linesFromFirstPlate))
						final.Add(item.Key, item.Value);
				}
				else
					final.Add(item.Key, item.Value);
			}
			return GetBySelectedArea(SelectionArea, final);
		}

		/// <summary>
		/// Keeps objects whose rounded center lies in the chosen half of extent. Whole returns the
		/// input dictionary itself, not a copy. The upper and right halves use &gt;= and the others
		/// use &lt;, so a center on the middle line goes upper or right. With extent Y 0..1000, a
		/// center at Y 499.6 rounds to 500 and counts as upper. An unrecognised area gives an empty
		/// result.
		/// </summary>
		public static Dictionary<ModelObject, AABB> GetBySelectedArea(Constants.CastUnitSelectionArea selectionArea, Dictionary<ModelObject, AABB> items)
		{
			Dictionary<ModelObject, AABB> final = new Dictionary<ModelObject, AABB>();
			Point extCenter = extent.GetCenterPoint();
			if (selectionArea.Equals(Constants.CastUnitSelectionArea.Whole))
				return items;
			else if (selectionArea.Equals(Constants.CastUnitSelectionArea.UpperHalf))
			{
				foreach (KeyValuePair<ModelObject, AABB> item in items)
				{
					var val = item;
					Point objCenter = val.Value.GetCenterPoint();
					if (Math.Round(objCenter.Y, 0) >= Math.Round(extCenter.Y, 0))
						final.Add(val.Key, val.Value);
				}
			}
			else if (selectionArea.Equals(Constants.CastUnitSelectionArea.LowerHalf))
			{
				foreach (KeyValuePair<ModelObject, AABB> item in items)
				{
					var val = item;
					Point objCenter = val.Value.GetCenterPoint();
					if (Math.Round(objCenter.Y, 0) < Math.Round(extCenter.Y, 0))
						final.Add(val.Key, val.Value);
				}
			}
			else if (selectionArea.Equals(Constants.CastUnitSelectionArea.RightHalf))
			{
				foreach (KeyValuePair<ModelObject, AABB> item in items)
				{
					var val = item;
					Point objCenter = val.Value.GetCenterPoint();
					if (Math.Round(objCenter.X, 0) >= Math.Round(extCenter.X, 0))
						final.Add(val.Key, val.Value);
				}
			}
			else if (selectionArea.Equals(Constants.CastUnitSelectionArea.LeftHalf))
			{
				foreach (KeyValuePair<ModelObject, AABB> item in items)
				{
					var val = item;
					Point objCenter = val.Value.GetCenterPoint();
					if (Math.Round(objCenter.X, 0) < Math.Round(extCenter.X, 0))
						final.Add(val.Key, val.Value);
				}
			}
			return final;
		}

		/// <summary>
		/// Keeps each ID in ObjectsInAssembly whose object matches the named filter, paired with
		/// its box. Any exception while selecting, matching or adding skips that ID silently.
		/// </summary>
		public static Dictionary<ModelObject, AABB> GetByFilter(Model model, Assembly assembly, string filterName)
		{
			Dictionary<ModelObject, AABB> all = new Dictionary<ModelObject, AABB>();
			ModelObject modelObject;
			foreach (int val in ObjectsInAssembly)
			{
				try
				{
					modelObject = model.SelectModelObject(new Identifier(val));
					if (Operation.ObjectMatchesToFilter(modelObject, filterName))
						all.Add(modelObject, getAABB(modelObject));
				}
				catch { }
			}
			return GetBySelectedArea(SelectionArea, all);
		}

		/// <summary>
		/// Keeps secondaries that are in ObjectsInAssembly and share the main part's material type.
		/// A secondary that is not a Part fails the cast and is skipped by the catch, as is any
		/// other failure.
		/// </summary>
		public static Dictionary<ModelObject, AABB> GetSecondaries(Model model, Assembly assembly)
		{
			Solid mainPartSolid = ((Part)assembly.GetMainPart()).GetSolid();
			MaterialItem mainPartMaterial = new MaterialItem();
			mainPartMaterial.Select(((Part)assembly.GetMainPart()).Material.MaterialString);
			Dictionary<ModelObject, AABB> all = new Dictionary<ModelObject, AABB>();
			foreach (ModelObject item in assembly.GetSecondaries())
			{
				try
				{
					if (ObjectsInAssembly.Contains(item.Identifier.ID))
					{
						MaterialItem itemMaterial = new MaterialItem();
						itemMaterial.Select(((Part)item).Material.MaterialString);
						if (mainPartMaterial.Type.Equals(itemMaterial.Type))
						{
							item.Select();
							all.Add(item, getAABB(item));
						}					
					}
				}
				catch { }
			}
			return GetBySelectedArea(SelectionArea, all);
		}

		/// <summary>
		/// Greedy grouping along one axis. The first remaining item seeds a group of every
		/// remaining item whose center X, or Y when dir contains Y, is within xyTolerance of the
		/// seed; those items are then removed before the next seed. Distance is measured from the
		/// seed, not chained: with tolerance 10, centers 0, 8 and 16 give groups {0, 8} and {16}.
		/// Groups are appended to combinedItems, which is not cleared first.
		/// </summary>
		public static void CombineObjectsXY(Dictionary<ModelObject, AABB> inputItems, string dir, List<Dictionary<ModelObject, AABB>> combinedItems)
		{
			if (inputItems.Count < 1)
				return;
			Dictionary<ModelObject, AABB> itemsCopy = new Dictionary<ModelObject, AABB>(inputItems);
			while (itemsCopy.Count > 0)
			{
				KeyValuePair<ModelObject, AABB> item = itemsCopy.First();
				Dictionary<ModelObject, AABB> candidates = new Dictionary<ModelObject, AABB>();
				candidates.Add(item.Key, item.Value);
				Point itemCenter = item.Value.GetCenterPoint();
				double itemDirValue = itemCenter.X;
				if (dir.Contains("Y"))
					itemDirValue = itemCenter.Y;
				List<ModelObject> toDelete = new List<ModelObject>();
				foreach (KeyValuePair<ModelObject, AABB> val in itemsCopy)
				{
					Point valCenter = val.Value.GetCenterPoint();
					double valDirValue = valCenter.X;
					if (dir.Contains("Y"))
						valDirValue = valCenter.Y;
					// The seed matches itself at distance 0, so it is always removed and the loop
					// ends, as long as xyTolerance is not negative.
					if (Math.Abs(Math.Max(itemDirValue, valDirValue) - Math.Min(itemDirValue, valDirValue)) <= xyTolerance)
					{
						if (!candidates.ContainsKey(val.Key))
						{
							candidates.Add(val.Key, val.Value);
						}
						toDelete.Add(val.Key);
					}
				}
				combinedItems.Add(candidates);
				foreach (var item2 in toDelete)
				{
					itemsCopy.Remove(item2);
				}
			}
		}

		/// <summary>
		/// Returns the entries of d1 whose key appears in none of the dictionaries in dicts. With
		/// an empty dicts, the result holds all of d1.
		/// </summary>
		public static Dictionary<ModelObject, AABB> CompareDictionaries(Dictionary<ModelObject, AABB> d1, List<Dictionary<ModelObject, AABB>> dicts)
		{
			Dictionary<ModelObject, AABB> final = new Dictionary<ModelObject, AABB>();
			bool containsKey;
			foreach (KeyValuePair<ModelObject, AABB> item in d1)
			{
				containsKey = true;
				foreach (var itemDict in dicts)
				{
					if (itemDict.ContainsKey(item.Key))
					{
						containsKey = false;
						break;
					}
				}
				if (containsKey)
					final.Add(item.Key, item.Value);
			}
			return final;
		}

		/// <summary>
		/// Sorts objects into named groups according to Combine. None gives each object its own key
		/// after RePosition orders them by X center. HolesAll and ObjectsAll put everything under
		/// one key, and HolesSameSize keys by rounded box width and height. The name and position
		/// options key by the object's name or position report property. Objects with an empty name
		/// or position, or of an unlisted type, are left out.
		/// </summary>
		public static SortedList<string, Dictionary<ModelObject, AABB>> CreateGrouping(Dictionary<ModelObject, AABB> objects)
		{
			SortedList<string, Dictionary<ModelObject, AABB>> grouping = new SortedList<string, Dictionary<ModelObject, AABB>>();
			if (Combine.Equals(Constants.CombineXMLElementValues.None))
				objects = RePosition(objects, "X");
			if (Combine.Equals(Constants.CombineXMLElementValues.None))
			{
				int i = 0;
				foreach (var item in objects)
				{
					var val = item;
					string key = "NONE" + i++;
					AddToGrouping(val.Key, val.Value, key, ref grouping);
				}
			}
			else if (Combine.Equals(Constants.CombineXMLElementValues.HolesAll) || Combine.Equals(Constants.CombineXMLElementValues.ObjectsAll))
			{
				foreach (var item in objects)
				{
					var val = item;
					string key = "ALL";
					AddToGrouping(val.Key, val.Value, key, ref grouping);
				}
			}
			else if (Combine.Equals(Constants.CombineXMLElementValues.HolesSameSize))
			{
				foreach (var item in objects)
				{
					var val = item;
					// Example: a box 100.4 wide and 50.6 high gets key 100*51, so cuts of the same
					// rounded size share a group.
					string key = Math.Round(val.Value.MaxPoint.X - val.Value.MinPoint.X, 0) + "*" + Math.Round(val.Value.MaxPoint.Y - val.Value.MinPoint.Y, 0);
					AddToGrouping(val.Key, val.Value, key, ref grouping);
				}
			}
			else if (Combine.Equals(Constants.CombineXMLElementValues.HolesCutpartName) || Combine.Equals(Constants.CombineXMLElementValues.ObjectsName))
			{
				foreach (var item in objects)
				{
					var val = item;
					string key = "";
					if (val.Key is BooleanPart)
						key = ((BooleanPart)val.Key).OperativePart.Name;
					else if (val.Key is Assembly)
					{
						// An assembly with an empty name falls back to its main part's name.
						key = ((Assembly)val.Key).Name;
						if (key.Length.Equals(0))
							key = ((Part)((Assembly)val.Key).GetMainPart()).Name;
					}
					else if (val.Key is Part)
						key = ((Part)val.Key).Name;
					else if (val.Key is SingleRebar)
						key = ((SingleRebar)val.Key).Name;
					else if (val.Key is RebarGroup)
						key = ((RebarGroup)val.Key).Name;
					else if (val.Key is RebarStrand)
						key = ((RebarStrand)val.Key).Name;
					else if (val.Key is RebarMesh)
						key = ((RebarMesh)val.Key).Name;
					if (key.Length > 0)
						AddToGrouping(val.Key, val.Value, key, ref grouping);
				}
			}
			else if (Combine.Equals(Constants.CombineXMLElementValues.ObjectsPositionNumber))
			{
				foreach (var item in objects)
				{
					var val = item;
					string key = "";
					// GetReportProperty writes into key. When key is left empty, the object is
					// skipped below.
					if (val.Key is Assembly)
						((Assembly)val.Key).GetReportProperty("ASSEMBLY_POS", ref key);
					else if (val.Key is Part)
						((Part)val.Key).GetReportProperty("PART_POS", ref key);
					else if (val.Key is SingleRebar)
						((SingleRebar)val.Key).GetReportProperty("REBAR_POS", ref key);
					else if (val.Key is RebarGroup)
						((RebarGroup)val.Key).GetReportProperty("REBAR_POS", ref key);
					else if (val.Key is RebarStrand)
						((RebarStrand)val.Key).GetReportProperty("REBAR_POS", ref key);
					else if (val.Key is RebarMesh)
						((RebarMesh)val.Key).GetReportProperty("REBAR_POS", ref key);
					if (key.Length > 0)
						AddToGrouping(val.Key, val.Value, key, ref grouping);
				}
			}
			return grouping;
		}

		/// <summary>
		/// Returns the tag flag for the axis as the text True or False, or null when dir names
		/// neither axis.
		/// </summary>
		public static string DisplayTags(string dir)
		{
			if (dir.Contains("X"))
				return displayTagsHorizontal.ToString();
			else if (dir.Contains("Y"))
				return displayTagsVertical.ToString();
			return null;
		}

		/// <summary>
		/// Computes the box to measure from. CastUnitAssembly starts from the main part's solid and
		/// grows it by each ID in ObjectsInAssembly. AllParts adds Parts, AllPartsAndRebars adds
		/// every non-boolean object, and OnlyConcreteSteelParts adds Parts sharing the main part's
		/// material type. MainPart uses the main part's solid, PartName the first part with that
		/// name, and Filter the union of the matching objects' boxes. X and Y are then rounded to 3
		/// decimals, Z is left as is, and adjust clips X and Y to restrictionBox.
		/// </summary>
		public static AABB SetExtents(Assembly assembly, Constants.MeasureFrom measureFrom, Constants.CastUnitAssemblyOptions options, bool adjust)
		{
			AABB ext = new AABB();
			if (measureFrom.Equals(Constants.MeasureFrom.CastUnitAssembly))
			{
				Solid solid = ((Part)assembly.GetMainPart()).GetSolid();
				ext = new AABB(solid.MinimumPoint, solid.MaximumPoint);
				if (options.Equals(Constants.CastUnitAssemblyOptions.AllParts))
				{
					foreach (int val in ObjectsInAssembly)
					{
						int id = val;
						ModelObject item = Model.SelectModelObject(new Identifier(id));
						if (item is Part)
						{
							AABB itemAABB = getAABB(item);
							if (itemAABB.MinPoint.X < ext.MinPoint.X)
								ext.MinPoint.X = itemAABB.MinPoint.X;
							if (itemAABB.MinPoint.Y < ext.MinPoint.Y)
								ext.MinPoint.Y = itemAABB.MinPoint.Y;
							if (itemAABB.MinPoint.Z < ext.MinPoint.Z)
								ext.MinPoint.Z = itemAABB.MinPoint.Z;
							if (itemAABB.MaxPoint.X > ext.MaxPoint.X)
								ext.MaxPoint.X = itemAABB.MaxPoint.X;
							if (itemAABB.MaxPoint.Y > ext.MaxPoint.Y)
								ext.MaxPoint.Y = itemAABB.MaxPoint.Y;
							if (itemAABB.MaxPoint.Z > ext.MaxPoint.Z)
								ext.MaxPoint.Z = itemAABB.MaxPoint.Z;
						}
					}
				}
				else if (options.Equals(Constants.CastUnitAssemblyOptions.AllPartsAndRebars))
				{
					foreach (int val in ObjectsInAssembly)
					{
						int id = val;
						ModelObject item = Model.SelectModelObject(new Identifier(id));
						if (!(item is BooleanPart))
						{
							AABB itemAABB = getAABB(item);
							if (itemAABB.MinPoint.X < ext.MinPoint.X)
								ext.MinPoint.X = itemAABB.MinPoint.X;
							if (itemAABB.MinPoint.Y < ext.MinPoint.Y)
								ext.MinPoint.Y = itemAABB.MinPoint.Y;
							if (itemAABB.MinPoint.Z < ext.MinPoint.Z)
								ext.MinPoint.Z = itemAABB.MinPoint.Z;
							if (itemAABB.MaxPoint.X > ext.MaxPoint.X)
								ext.MaxPoint.X = itemAABB.MaxPoint.X;
							if (itemAABB.MaxPoint.Y > ext.MaxPoint.Y)
								ext.MaxPoint.Y = itemAABB.MaxPoint.Y;
							if (itemAABB.MaxPoint.Z > ext.MaxPoint.Z)
								ext.MaxPoint.Z = itemAABB.MaxPoint.Z;
						}
					}
				}
				else if (options.Equals(Constants.CastUnitAssemblyOptions.OnlyConcreteSteelParts))
				{
					MaterialItem mainMaterial = new MaterialItem();
					mainMaterial.Select(((Part)assembly.GetMainPart()).Material.MaterialString);
					foreach (int val in ObjectsInAssembly)
					{
						int id = val;
						ModelObject item = Model.SelectModelObject(new Identifier(id));
						if (item is Part)
						{
							MaterialItem itemMaterial = new MaterialItem();
							itemMaterial.Select(((Part)item).Material.MaterialString);
							if (mainMaterial.Type.Equals(itemMaterial.Type))
							{
								AABB itemAABB = getAABB(item);
								if (itemAABB.MinPoint.X < ext.MinPoint.X)
									ext.MinPoint.X = itemAABB.MinPoint.X;
								if (itemAABB.MinPoint.Y < ext.MinPoint.Y)
									ext.MinPoint.Y = itemAABB.MinPoint.Y;
								if (itemAABB.MinPoint.Z < ext.MinPoint.Z)
									ext.MinPoint.Z = itemAABB.MinPoint.Z;
								if (itemAABB.MaxPoint.X > ext.MaxPoint.X)
									ext.MaxPoint.X = itemAABB.MaxPoint.X;
								if (itemAABB.MaxPoint.Y > ext.MaxPoint.Y)
									ext.MaxPoint.Y = itemAABB.MaxPoint.Y;
								if (itemAABB.MaxPoint.Z > ext.MaxPoint.Z)
									ext.MaxPoint.Z = itemAABB.MaxPoint.Z;
							}
						}
					}
				}
			}
			else if (measureFrom.Equals(Constants.MeasureFrom.MainPart))
			{
				Part part = (Part)assembly.GetMainPart();
				Solid solid = part.GetSolid();
				ext = new AABB(solid.MinimumPoint, solid.MaximumPoint);
			}
			else if (measureFrom.Equals(Constants.MeasureFrom.PartName))
			{
				// The main part wins when its name matches. Otherwise the first secondary with
				// that name is used; with none, the main part is used and a prompt is shown.
				if (((Part)assembly.GetMainPart()).Name.Equals(Utils.partName))
				{
					Solid solid = ((Part)assembly.GetMainPart()).GetSolid();
					ext = new AABB(solid.MinimumPoint, solid.MaximumPoint);
				}
				else
				{
					Part part;
					ArrayList secondaries = new ArrayList();
					foreach (object item in assembly.GetSecondaries())
					{
						part = (Part)item;
						if (part.Name.Equals(Utils.partName))
							secondaries.Add(part);
					}
					if (secondaries.Count > 0)
					{
						part = (Part)secondaries[0];
						Solid solid = part.GetSolid();
						ext = new AABB(solid.MinimumPoint, solid.MaximumPoint);
					}
					else
					{
						part = (Part)assembly.GetMainPart();
						Solid solid = part.GetSolid();
						ext = new AABB(solid.MinimumPoint, solid.MaximumPoint);
						Operation.DisplayPrompt("Given part name not found, using Main part instead.");
					}
				}
			}
			else if (measureFrom.Equals(Constants.MeasureFrom.Filter))
			{
				// Exceptions while selecting or matching an ID are swallowed, so that ID simply
				// adds nothing to the box.
				Dictionary<ModelObject, AABB> filtered = new Dictionary<ModelObject, AABB>();
				foreach (int val in ObjectsInAssembly)
				{
					try
					{
						int id = val;
						ModelObject item = model.SelectModelObject(new Identifier(id));
						if (Operation.ObjectMatchesToFilter(item, MeasureFromFilter))
						{
							if (item is BooleanPart)
							{
								BooleanPart itemBool = item as BooleanPart;
								Part itemBoolPart = itemBool.OperativePart;
								filtered.Add(item, getAABB(item));
							}
							filtered.Add(item, getAABB(item));
						}
					}
					catch { }
				}
				foreach (AABB item in filtered.Values)
				{
					AABB itemAABB = item;
					if (itemAABB.MinPoint.X < ext.MinPoint.X)
						ext.MinPoint.X = itemAABB.MinPoint.X;
					if (itemAABB.MinPoint.Y < ext.MinPoint.Y)
						ext.MinPoint.Y = itemAABB.MinPoint.Y;
					if (itemAABB.MinPoint.Z < ext.MinPoint.Z)
						ext.MinPoint.Z = itemAABB.MinPoint.Z;
					if (itemAABB.MaxPoint.X > ext.MaxPoint.X)
						ext.MaxPoint.X = itemAABB.MaxPoint.X;
					if (itemAABB.MaxPoint.Y > ext.MaxPoint.Y)
						ext.MaxPoint.Y = itemAABB.MaxPoint.Y;
					if (itemAABB.MaxPoint.Z > ext.MaxPoint.Z)
						ext.MaxPoint.Z = itemAABB.MaxPoint.Z;
				}
			}

			ext.MinPoint.X = Math.Round(ext.MinPoint.X, 3);
			ext.MaxPoint.X = Math.Round(ext.MaxPoint.X, 3);
			ext.MinPoint.Y = Math.Round(ext.MinPoint.Y, 3);
			ext.MaxPoint.Y = Math.Round(ext.MaxPoint.Y, 3);

			// Example: ext X -20..1020 with restrictionBox X 0..1000 becomes 0..1000. Only X and Y
			// are clipped.
			if (adjust)
			{
				if (ext.MinPoint.X < restrictionBox.MinPoint.X) ext.MinPoint.X = Math.Round(restrictionBox.MinPoint.X, 3);
				if (ext.MaxPoint.X > restrictionBox.MaxPoint.X) ext.MaxPoint.X = Math.Round(restrictionBox.MaxPoint.X, 3);
				if (ext.MinPoint.Y < restrictionBox.MinPoint.Y) ext.MinPoint.Y = Math.Round(restrictionBox.MinPoint.Y, 3);
				if (ext.MaxPoint.Y > restrictionBox.MaxPoint.Y) ext.MaxPoint.Y = Math.Round(restrictionBox.MaxPoint.Y, 3);
			}

			return ext;
		}

		/// <summary>
		/// Recursively gathers the IDs of objects in the assembly and its sub-assemblies that touch
		/// viewBox. The main part and its colliding bolts and reinforcements are added only when
		/// its solid box collides, but each of its booleans is tested on its own. A colliding
		/// secondary brings its colliding bolts and reinforcements and all its booleans, with no
		/// box test for those booleans. An assembly without a main part contributes nothing, not
		/// even its secondaries.
		/// </summary>
		public static List<int> GetObjectsIDsInAssembly(Assembly assembly, AABB viewBox)
		{
			List<int> temp = new List<int>();
			if (assembly.GetMainPart() != null)
			{
				Part ap = assembly.GetMainPart() as Part;
				Solid solid = ap.GetSolid();
				AABB aabb = new AABB(solid.MinimumPoint, solid.MaximumPoint);
				if (viewBox.Collide(aabb))
				{
					temp.Add(ap.Identifier.ID);
					temp.AddRange(GetBoltsAndRebars(ap, viewBox));
				}
				ModelObjectEnumerator parts = ap.GetBooleans();
				BooleanPart p;
				while (parts.MoveNext())
				{
					p = parts.Current as BooleanPart;
					if (p != null)
					{
						aabb = getAABB(p);
						if (viewBox.Collide(aabb))
							temp.Add(p.Identifier.ID);
					}
				}
				ArrayList secondaries = assembly.GetSecondaries();
				foreach (ModelObject sp in secondaries)
				{
					aabb = getAABB(sp);
					if (viewBox.Collide(aabb))
					{
						temp.Add(sp.Identifier.ID);
						temp.AddRange(GetBoltsAndRebars(sp as Part, viewBox));
						parts = ((Part)sp).GetBooleans();
						while (parts.MoveNext())
						{
							p = parts.Current as BooleanPart;
							if (p != null)
								temp.Add(p.Identifier.ID);
						}
					}
				}
				ArrayList assemblies = assembly.GetSubAssemblies();
				foreach (Assembly a in assemblies)
					temp.AddRange(GetObjectsIDsInAssembly(a, viewBox));
			}
			return temp;
		}

		/// <summary>
		/// Inclusive test in X and Y only, after rounding both sides to 3 decimals; Z is ignored.
		/// Example: with MaxPoint.X 1000, a point at X 1000.0004 rounds to 1000 and counts as
		/// inside.
		/// </summary>
		public static bool IsPointInside(Point p)
		{
			if (Math.Round(p.X, 3) >= Math.Round(restrictionBox.MinPoint.X, 3) && Math.Round(p.X, 3) <= Math.Round(restrictionBox.MaxPoint.X, 3))
			{
				if (Math.Round(p.Y, 3) >= Math.Round(restrictionBox.MinPoint.Y, 3) && Math.Round(p.Y, 3) <= Math.Round(restrictionBox.MaxPoint.Y, 3)) return true;
			}
			return false;
		}

		/// <summary>
		/// Inclusive range test after rounding value, min and max to 3 decimals.
		/// </summary>
		public static bool IsValueInside(double value, double min, double max)
		{
			value = Math.Round(value, 3);
			if (value >= Math.Round(min, 3) && value <= Math.Round(max, 3)) return true;
			else return false;
		}

		/// <summary>
		/// Adds the two ends of extent along the line's axis, keyed by the raw coordinate without
		/// the startX or startY sign. Above places them on extent's top edge, Below on its bottom,
		/// Left on its left edge and Right on its right, all at Z 0. An end is added only when its
		/// whole-unit rounded coordinate lies within restrictionBox and its key is not yet present.
		/// </summary>
		public static void GetExtentPoints(SortedList<double, Point> dimensionLinePoints, Constants.DimensionLinePlacing placing)
		{
			if (placing == Constants.DimensionLinePlacing.Above ||
				placing == Constants.DimensionLinePlacing.Below)
			{
				if (Math.Round(extent.MinPoint.X, 0) >= Math.Round(restrictionBox.MinPoint.X, 0))
				{
					if (!dimensionLinePoints.ContainsKey(extent.MinPoint.X))
					{
						if (placing == Constants.DimensionLinePlacing.Above)
						{
							dimensionLinePoints.Add(extent.MinPoint.X, new Point(extent.MinPoint.X, extent.MaxPoint.Y, 0));
						}
						else if (placing == Constants.DimensionLinePlacing.Below)
						{
							dimensionLinePoints.Add(extent.MinPoint.X, new Point(extent.MinPoint.X, extent.MinPoint.Y, 0));
						}
					}
				}
				if (Math.Round(extent.MaxPoint.X, 0) <= Math.Round(restrictionBox.MaxPoint.X, 0))
				{
					if (!dimensionLinePoints.ContainsKey(extent.MaxPoint.X))
					{
						if (placing == Constants.DimensionLinePlacing.Above)
						{
							dimensionLinePoints.Add(extent.MaxPoint.X, new Point(extent.MaxPoint.X, extent.MaxPoint.Y, 0));
						}
						else if (placing == Constants.DimensionLinePlacing.Below)
						{
							dimensionLinePoints.Add(extent.MaxPoint.X, new Point(extent.MaxPoint.X, extent.MinPoint.Y, 0));
						}
					}
				}
			}
			else if (placing == Constants.DimensionLinePlacing.Left ||
				placing == Constants.DimensionLinePlacing.Right)
			{
				if (Math.Round(extent.MinPoint.Y, 0) >= Math.Round(restrictionBox.MinPoint.Y, 0))
				{
					if (!dimensionLinePoints.ContainsKey(extent.MinPoint.Y))
					{
						if (placing == Constants.DimensionLinePlacing.Left)
						{
							dimensionLinePoints.Add(extent.MinPoint.Y, new Point(extent.MinPoint.X, extent.MinPoint.Y, 0));
						}
						else if (placing == Constants.DimensionLinePlacing.Right)
						{
							dimensionLinePoints.Add(extent.MinPoint.Y, new Point(extent.MaxPoint.X, extent.MinPoint.Y, 0));
						}
					}
				}
				if (Math.Round(extent.MaxPoint.Y, 0) <= Math.Round(restrictionBox.MaxPoint.Y, 0))
				{
					if (!dimensionLinePoints.ContainsKey(extent.MaxPoint.Y))
					{
						if (placing == Constants.DimensionLinePlacing.Left)
						{
							dimensionLinePoints.Add(extent.MaxPoint.Y, new Point(extent.MinPoint.X, extent.MaxPoint.Y, 0));
						}
						else if (placing == Constants.DimensionLinePlacing.Right)
						{
							dimensionLinePoints.Add(extent.MaxPoint.Y, new Point(extent.MaxPoint.X, extent.MaxPoint.Y, 0));
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds the two end points of a dimension line from extent, keyed by the startX or startY
		/// sign times the whole-unit rounded coordinate. The other coordinate comes from the side
		/// limits set by CreateConnectedDimPoints. Above uses leftMax at the min X end and rightMax
		/// at the max X end, and Below uses leftMin and rightMin. Left uses belowMin and aboveMin,
		/// and Right uses belowMax and aboveMax. Ends outside restrictionBox are left out.
		/// </summary>
		public static SortedList<double, Point> DimensionExtent(Constants.DimensionLinePlacing dimLinePlacing)
		{
			SortedList<double, Point> dimensionExtent = new SortedList<double, Point>();
			string dir = "X";
			if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Left) ||
				dimLinePlacing.Equals(Constants.DimensionLinePlacing.Right))
				dir = "Y";
			double key;
			if (dir.Contains("X"))
			{
				if (Math.Round(extent.MinPoint.X, 0) >= Math.Round(restrictionBox.MinPoint.X, 0))
				{
					key = startX * Math.Round(extent.MinPoint.X, 0);
					if (!dimensionExtent.ContainsKey(key))
					{
						if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Above))
							dimensionExtent.Add(key, new Point(extent.MinPoint.X, leftMax, extent.MinPoint.Z));
						else if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Below))
							dimensionExtent.Add(key, new Point(extent.MinPoint.X, leftMin, extent.MinPoint.Z));
					}
				}
				if (Math.Round(extent.MaxPoint.X, 0) <= Math.Round(restrictionBox.MaxPoint.X, 0))
				{
					key = startX * Math.Round(extent.MaxPoint.X, 0);
					if (!dimensionExtent.ContainsKey(key))
					{
						if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Above))
							dimensionExtent.Add(key, new Point(extent.MaxPoint.X, rightMax, extent.MaxPoint.Z));
						else if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Below))
							dimensionExtent.Add(key, new Point(extent.MaxPoint.X, rightMin, extent.MaxPoint.Z));
					}
				}
			}
			else if (dir.Contains("Y"))
			{
				if (Math.Round(extent.MinPoint.Y, 0) >= Math.Round(restrictionBox.MinPoint.Y, 0))
				{
					key = startY * Math.Round(extent.MinPoint.Y, 0);
					if (!dimensionExtent.ContainsKey(key))
					{
						if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Left))
							dimensionExtent.Add(key, new Point(belowMin, extent.MinPoint.Y, extent.MinPoint.Z));
						else if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Right))
							dimensionExtent.Add(key, new Point(belowMax, extent.MinPoint.Y, extent.MinPoint.Z));
					}
				}
				if (Math.Round(extent.MaxPoint.Y, 0) <= Math.Round(restrictionBox.MaxPoint.Y, 0))
				{
					key = startY * Math.Round(extent.MaxPoint.Y, 0);
					if (!dimensionExtent.ContainsKey(key))
					{
						if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Left))
							dimensionExtent.Add(key, new Point(aboveMin, extent.MaxPoint.Y, extent.MaxPoint.Z));
						else if (dimLinePlacing.Equals(Constants.DimensionLinePlacing.Right))
							dimensionExtent.Add(key, new Point(aboveMax, extent.MaxPoint.Y, extent.MaxPoint.Z));
					}
				}
			}
			// With closing lines off, the last entry is dropped. That is the extent end farthest
			// from the start side. Example: extent X 0..1000 with startX 1 gives keys 0 and 1000,
			// so the point at 1000 goes. With startX -1 the keys are -1000 and 0, so the point at
			// X 0 goes. With both ends outside the restriction box there is nothing to drop.
			if (dir.Contains("X") && !closeLinesX && dimensionExtent.Count > 0)
			{
				dimensionExtent.RemoveAt(dimensionExtent.Count - 1);
			}
			if (dir.Contains("Y") && !closeLinesY && dimensionExtent.Count > 0)
			{
				dimensionExtent.RemoveAt(dimensionExtent.Count - 1);
			}
			return dimensionExtent;
		}

		/// <summary>
		/// Splits objects into multi-member lines (itemsM) and leftovers (itemsS). With
		/// CombiningDirection X, objects are first grouped by Y center, and groups of two or more
		/// go to itemsM. They are then grouped by X center, and each group, minus objects already
		/// in itemsM, goes to itemsS if anything is left. Example with tolerance 5: centers A(0,0),
		/// B(100,2) and C(50,300) give itemsM {A,B} and itemsS {C}. Direction Y swaps the axes, and
		/// any other direction adds nothing.
		/// </summary>
		public static void CreateXYGrouping(Dictionary<ModelObject, AABB> inputItems, List<Dictionary<ModelObject, AABB>> itemsM, List<Dictionary<ModelObject, AABB>> itemsS)
		{
			if (inputItems.Count < 1)
				return;
			List<Dictionary<ModelObject, AABB>> centerGroupAll = new List<Dictionary<ModelObject, AABB>>();
			List<Dictionary<ModelObject, AABB>> centerGroupSingles = new List<Dictionary<ModelObject, AABB>>();
			if (CombiningDirection == Constants.CombiningDirection.X)
			{
				CombineObjectsXY(inputItems, "Y", centerGroupAll);
				CombineObjectsXY(inputItems, "X", centerGroupSingles);
			}
			else if (CombiningDirection == Constants.CombiningDirection.Y)
			{
				CombineObjectsXY(inputItems, "X", centerGroupAll);
				CombineObjectsXY(inputItems, "Y", centerGroupSingles);
			}
			foreach (Dictionary<ModelObject, AABB> item in centerGroupAll)
			{
				Dictionary<ModelObject, AABB> i = item;
				if (i.Count > 1)
				{
					itemsM.Add(i);
				}
			}

			foreach (Dictionary<ModelObject, AABB> item in centerGroupSingles)
			{
				Dictionary<ModelObject, AABB> i = item;
				Dictionary<ModelObject, AABB> compareResult = CompareDictionaries(i, itemsM);
				if (compareResult.Count > 0)
				{
					itemsS.Add(compareResult);
				}
			}
		}

		/// <summary>
		/// Returns the index of the first point whose X (for Above or Below) or Y (for Left or
		/// Right) lies strictly within tolerance of valueToFind, or -1 if none does. Because the
		/// test is strict, a tolerance of 0 never matches.
		/// </summary>
		public static int FindIndexOfPointWithValueAccordingToPlacing(List<Point> points, double valueToFind, Constants.DimensionLinePlacing placing, double tolerance)
		{
			int index = -1;
			if (placing == Constants.DimensionLinePlacing.Above || placing == Constants.DimensionLinePlacing.Below)
			{
				for (int i = 0; i < points.Count; i++)
				{
					if (Math.Abs(points[i].X - valueToFind) < tolerance)
					{
						index = i;
						break;
					}
				}
			}
			else if (placing == Constants.DimensionLinePlacing.Left || placing == Constants.DimensionLinePlacing.Right)
			{
				for (int i = 0; i < points.Count; i++)
				{
					if (Math.Abs(points[i].Y - valueToFind) < tolerance)
					{
						index = i;
						break;
					}
				}
			}
			return index;
		}

		/// <summary>
		/// True when the point is inside restrictionBox and on the placing's side of extent's
		/// center. A point exactly at the center counts for Below and Left, not for Above and
		/// Right.
		/// </summary>
		public static bool CheckPointPositionAccordingToPlacing(Point point, Constants.DimensionLinePlacing placing)
		{
			bool correctPlacement = false;
			Point extCenter = extent.GetCenterPoint();
			if (placing == Constants.DimensionLinePlacing.Above)
			{
				correctPlacement = point.Y > extCenter.Y && IsPointInside(point) ? true : false;
			}
			else if (placing == Constants.DimensionLinePlacing.Below)
			{
				correctPlacement = point.Y <= extCenter.Y && IsPointInside(point) ? true : false;
			}
			else if (placing == Constants.DimensionLinePlacing.Left)
			{
				correctPlacement = point.X <= extCenter.X && IsPointInside(point) ? true : false;
			}
			else if (placing == Constants.DimensionLinePlacing.Right)
			{
				correctPlacement = point.X > extCenter.X && IsPointInside(point) ? true : false;
			}
			return correctPlacement;
		}

		/// <summary>
		/// Maps a point from one plane's local coordinates to another's by way of global
		/// coordinates, then rounds each coordinate to 3 decimals.
		/// </summary>
		public static Point TransformPoint(Point point, TransformationPlane fromTransformationPlane, TransformationPlane toTransformationPlane)
		{
			Point globalP = fromTransformationPlane.TransformationMatrixToGlobal.Transform(point);
			Point toLocalP = toTransformationPlane.TransformationMatrixToLocal.Transform(globalP);
			toLocalP.X = Math.Round(toLocalP.X, 3);
			toLocalP.Y = Math.Round(toLocalP.Y, 3);
			toLocalP.Z = Math.Round(toLocalP.Z, 3);
			return toLocalP;
		}

		/// <summary>
		/// Makes a new Point for every entry, so rounding or moving points in the copy leaves the
		/// originals alone.
		/// </summary>
		public static List<Point> CopyPointList(List<Point> points)
		{
			List<Point> newList = new List<Point>(points.Count);
			foreach (Point item in points)
			{
				newList.Add(new Point(item));
			}
			return newList;
		}

		/// <summary>
		/// Orders objects along X by startX times their whole-unit rounded center X, and objects
		/// sharing a key keep their input order. Example with startX 1: centers at 300, 100 and
		/// 100.4 give keys 300, 100 and 100. The result lists the 100 object, then the 100.4
		/// object, then the 300 one. Only direction X is handled; any other direction returns an
		/// empty dictionary.
		/// </summary>
		public static Dictionary<ModelObject, AABB> RePosition(Dictionary<ModelObject, AABB> items, string direction)
		{
			SortedList positioned = new SortedList();
			double key;
			ArrayList val;
			if (direction.Equals("X"))
			{
				foreach (KeyValuePair<ModelObject, AABB> item in items)
				{
					key = Math.Round(startX * item.Value.GetCenterPoint().X, 0);
					if (!positioned.ContainsKey(key))
					{
						val = new ArrayList();
						val.Add(item.Key);
						positioned.Add(key, val);
					}
					else
					{
						((ArrayList)positioned.GetValueList()[positioned.IndexOfKey(key)]).Add(item.Key);
					}
				}
			}
			Dictionary<ModelObject, AABB> final = new Dictionary<ModelObject, AABB>();
			AABB aabb;
			foreach (var item2 in positioned.Values)
			{
				val = (ArrayList)item2;
				foreach (ModelObject item3 in val)
				{
					aabb = new AABB();
					// The box is taken from the input dictionary; TryGetValue replaces the new
					// AABB created above.
					items.TryGetValue(item3, out aabb);
					final.Add(item3, aabb);
				}
			}
			return final;
		}

		/// <summary>
		/// Center of the solid's bounding box.
		/// </summary>
		private static Point getCenter(Solid solid)
		{
			Point p = new Point(
				solid.MinimumPoint.X + ((solid.MaximumPoint.X - solid.MinimumPoint.X) / 2),
				solid.MinimumPoint.Y + ((solid.MaximumPoint.Y - solid.MinimumPoint.Y) / 2),
				solid.MinimumPoint.Z + ((solid.MaximumPoint.Z - solid.MinimumPoint.Z) / 2));
			return p;
		}

		/// <summary>
		/// Picks a center per object type. For a rebar group it is the mean of all bar shape
		/// points, which differs from the box center when points cluster: X values 0, 0 and 30 give
		/// 10 rather than 15. Parts use the center of their solid's box, assemblies that of their
		/// main part, and booleans that of their operative part. Unlisted types give a default
		/// Point.
		/// </summary>
		private static Point getCenter(ModelObject m)
		{
			Point center = new Point();
			if (m is RebarGroup)
			{
				RebarGroup g = (RebarGroup)m;
				ArrayList points = new ArrayList();
				foreach (RebarGeometry rg in g.GetRebarGeometries(false))
				{
					foreach (Point p in rg.Shape.Points)
					{
						points.Add(p);
					}
				}
				center = getMid(points);
			}
			else if (m is SingleRebar)
			{
				SingleRebar r = new SingleRebar();
				ArrayList points = new ArrayList();
				foreach (RebarGeometry rg in r.GetRebarGeometries(false))
				{
					foreach (Point p in rg.Shape.Points)
					{
						points.Add(p);
					}
				}
				center = getMid(points);
			}
			else if (m is Part)
			{
				Solid part = ((Part)m).GetSolid();
				center = new Point(
					part.MinimumPoint.X + ((part.MaximumPoint.X - part.MinimumPoint.X) / 2),
					part.MinimumPoint.Y + ((part.MaximumPoint.Y - part.MinimumPoint.Y) / 2),
					part.MinimumPoint.Z + ((part.MaximumPoint.Z - part.MinimumPoint.Z) / 2));
			}
			else if (m is Beam)
			{
				Solid part = ((Part)m).GetSolid();
				center = new Point(
					part.MinimumPoint.X + ((part.MaximumPoint.X - part.MinimumPoint.X) / 2),
					part.MinimumPoint.Y + ((part.MaximumPoint.Y - part.MinimumPoint.Y) / 2),
					part.MinimumPoint.Z + ((part.MaximumPoint.Z - part.MinimumPoint.Z) / 2));
			}
			else if (m is ContourPlate)
			{
				Solid part = ((Part)m).GetSolid();
				center = new Point(
					part.MinimumPoint.X + ((part.MaximumPoint.X - part.MinimumPoint.X) / 2),
					part.MinimumPoint.Y + ((part.MaximumPoint.Y - part.MinimumPoint.Y) / 2),
					part.MinimumPoint.Z + ((part.MaximumPoint.Z - part.MinimumPoint.Z) / 2));
			}
			else if (m is Assembly)
			{
				Assembly a = (Assembly)m;
				Solid part = ((Part)a.GetMainPart()).GetSolid();
				center = new Point(
					part.MinimumPoint.X + ((part.MaximumPoint.X - part.MinimumPoint.X) / 2),
					part.MinimumPoint.Y + ((part.MaximumPoint.Y - part.MinimumPoint.Y) / 2),
					part.MinimumPoint.Z + ((part.MaximumPoint.Z - part.MinimumPoint.Z) / 2));
			}
			else if (m is BooleanPart)
			{
				BooleanPart bp = (BooleanPart)m;
				Solid part = bp.OperativePart.GetSolid();
				center = new Point(
					part.MinimumPoint.X + ((part.MaximumPoint.X - part.MinimumPoint.X) / 2),
					part.MinimumPoint.Y + ((part.MaximumPoint.Y - part.MinimumPoint.Y) / 2),
					part.MinimumPoint.Z + ((part.MaximumPoint.Z - part.MinimumPoint.Z) / 2));
			}
			return center;
		}

		/// <summary>
		/// On the first use of a key, creates the group with the given box. Later objects under the
		/// same key get a freshly computed getAABB box instead of the extents passed in.
		/// </summary>
		private static void AddToGrouping(ModelObject modelObject, AABB extents, string key, ref SortedList<string,
			Dictionary<ModelObject, AABB>> grouping)
		{
			if (!grouping.ContainsKey(key))
			{
				Dictionary<ModelObject, AABB> item = new Dictionary<ModelObject, AABB>();
				item.Add(modelObject, extents);
				grouping.Add(key, item);
			}
			else
			{
				grouping[key].Add(modelObject, getAABB(modelObject));
			}
		}

		/// <summary>
		/// A boolean counts as circular when its operative part's profile string starts with the
		/// letter D. This is only called for BooleanPart objects.
		/// </summary>
		private static bool isCircularNegative(ModelObject m)
		{
			BooleanPart bp = m as BooleanPart;
			if (bp.OperativePart.Profile.ProfileString.StartsWith("D"))
				return true;
			return false;
		}

		/// <summary>
		/// Returns the IDs of a part's bolts and reinforcements whose boxes collide with viewBox. A
		/// null part gives an empty list.
		/// </summary>
		private static List<int> GetBoltsAndRebars(Part part, AABB viewBox)
		{
			List<int> temp = new List<int>();
			if (part != null)
			{
				ModelObjectEnumerator bolts = part.GetBolts();
				bolts.SelectInstances = false;
				ModelObject b;
				AABB aabb;
				while (bolts.MoveNext())
				{
					b = bolts.Current;
					aabb = getAABB(b);
					if (viewBox.Collide(aabb))
						temp.Add(b.Identifier.ID);
				}
				bolts = part.GetReinforcements();
				bolts.SelectInstances = false;
				while (bolts.MoveNext())
				{
					b = bolts.Current;
					aabb = getAABB(b);
					if (viewBox.Collide(aabb))
						temp.Add(b.Identifier.ID);
				}
			}
			return temp;
		}

		/// <summary>
		/// Arithmetic mean of the points. An empty list divides 0 by 0 and yields NaN coordinates.
		/// </summary>
		private static Point getMid(ArrayList points)
		{
			double midX = 0;
			double midY = 0;
			double midZ = 0;
			foreach (Point item in points)
			{
				midX += item.X;
				midY += item.Y;
				midZ += item.Z;
			}
			return new Point(midX / points.Count, midY / points.Count, midZ / points.Count);
		}

		/// <summary>
		/// Box of a boolean's operative part, trimmed to extent in Z. Where the operative part
		/// reaches below extent's bottom, it is cut with a horizontal plane at that Z, and the min
		/// corner becomes the lowest X, Y and Z of that section. The top is handled the same way
		/// for the max corner. An operative part spanning Z -50..150 against extent Z 0..100 thus
		/// gets its min corner from the Z 0 section and its max corner from the Z 100 section. With
		/// extent null, the full solid box is returned.
		/// </summary>
		private static AABB getBooleanPartVolume(Part operativePart)
		{
			AABB aabb = new AABB(new Point(0, 0, 0), new Point(0, 0, 0));
			Solid partsolid = operativePart.GetSolid();
			if (extent != null)
			{
				Plane plane = new Plane();
				if (partsolid.MinimumPoint.Z < extent.MinPoint.Z)
				{
					plane.Origin = new Point(
						partsolid.MinimumPoint.X,
						partsolid.MinimumPoint.Y,
						extent.MinPoint.Z);
					// The three points (origin, origin plus AxisX, origin plus AxisY) span a
					// horizontal plane at the cut height.
					plane.AxisX = new Vector(-1000, 0, 0);
					plane.AxisY = new Vector(0, 1000, 0);
					ArrayList il = partsolid.Intersect(
						plane.Origin,
						plane.Origin + (Point)plane.AxisX,
						plane.Origin + (Point)plane.AxisY);
					if (il.Count > 0)
					{
						// Large sentinels, so the first section point always replaces them;
						// section points must lie within ±1000000 for this to hold.
						double x = 1000000;
						double y = 1000000;
						double z = 1000000;
						foreach (var item in il)
						{
							ArrayList intersectp = (ArrayList)item;
							foreach (var pitem in intersectp)
							{
								Point p = (Point)pitem;
								if (p.X < x) x = p.X;
								if (p.Y < y) y = p.Y;
								if (p.Z < z) z = p.Z;
							}
						}
						partsolid.MinimumPoint.X = x;
						partsolid.MinimumPoint.Y = y;
						partsolid.MinimumPoint.Z = z;
					}
				}
				if (partsolid.MaximumPoint.Z > extent.MaxPoint.Z)
				{
					plane.Origin = new Point(
						partsolid.MaximumPoint.X,
						partsolid.MaximumPoint.Y,
						extent.MaxPoint.Z);
					plane.AxisX = new Vector(1000, 0, 0);
					plane.AxisY = new Vector(0, 1000, 0);
					ArrayList il = partsolid.Intersect(
						plane.Origin,
						plane.Origin + (Point)plane.AxisX,
						plane.Origin + (Point)plane.AxisY);
					if (il.Count > 0)
					{
						double x = -1000000;
						double y = -1000000;
						double z = -1000000;
						foreach (var item in il)
						{
							ArrayList intersectp = (ArrayList)item;
							foreach (var pitem in intersectp)
							{
								Point p = (Point)pitem;
								if (p.X > x) x = p.X;
								if (p.Y > y) y = p.Y;
								if (p.Z > z) z = p.Z;
							}
						}
						partsolid.MaximumPoint.X = x;
						partsolid.MaximumPoint.Y = y;
						partsolid.MaximumPoint.Z = z;
					}
				}
			}
			aabb.MinPoint = partsolid.MinimumPoint;
			aabb.MaxPoint = partsolid.MaximumPoint;
			return aabb;
		}

		/// <summary>
		/// Bounding box by object type. Rebar groups, single rebars, meshes and strands use the box
		/// of all their bar shape points, and parts use their solid. Assemblies use their main
		/// part's solid, booleans use getBooleanPartVolume, and bolt arrays use the box of their
		/// bolt positions. Rebar types are tested before Part. Any other type, and any rebar or
		/// bolt array without points, gets a zero box at the origin.
		/// </summary>
		public static AABB getAABB(ModelObject m)
		{
			AABB aabb = new AABB(new Point(0, 0, 0), new Point(0, 0, 0));
			if (m is RebarGroup)
			{
				RebarGroup g = (RebarGroup)m;
				ArrayList points = new ArrayList();
				foreach (RebarGeometry rg in g.GetRebarGeometries(false))
				{
					foreach (Point p in rg.Shape.Points)
					{
						points.Add(p);
					}
				}
				if (points.Count > 0)
					aabb = getVolume(points);
			}
			else if (m is SingleRebar)
			{
				SingleRebar r = (SingleRebar)m;
				ArrayList points = new ArrayList();
				foreach (RebarGeometry rg in r.GetRebarGeometries(false))
				{
					foreach (Point p in rg.Shape.Points)
					{
						points.Add(p);
					}
				}
				if (points.Count > 0)
					aabb = getVolume(points);
			}
			else if (m is RebarMesh)
			{
				RebarMesh r = (RebarMesh)m;
				ArrayList points = new ArrayList();
				foreach (RebarGeometry rg in r.GetRebarGeometries(false))
				{
					foreach (Point p in rg.Shape.Points)
					{
						points.Add(p);
					}
				}
				if (points.Count > 0)
					aabb = getVolume(points);
			}
			else if (m is RebarStrand)
			{
				RebarStrand r = (RebarStrand)m;
				ArrayList points = new ArrayList();
				foreach (RebarGeometry rg in r.GetRebarGeometries(false))
				{
					foreach (Point p in rg.Shape.Points)
					{
						points.Add(p);
					}
				}
				if (points.Count > 0)
					aabb = getVolume(points);
			}
			else if (m is Part)
			{
				Solid part = ((Part)m).GetSolid();
				aabb.MinPoint = part.MinimumPoint;
				aabb.MaxPoint = part.MaximumPoint;
			}
			else if (m is Beam)
			{
				Solid part = ((Part)m).GetSolid();
				aabb.MinPoint = part.MinimumPoint;
				aabb.MaxPoint = part.MaximumPoint;
			}
			else if (m is ContourPlate)
			{
				Solid part = ((Part)m).GetSolid();
				aabb.MinPoint = part.MinimumPoint;
				aabb.MaxPoint = part.MaximumPoint;
			}
			else if (m is Assembly)
			{
				Assembly a = (Assembly)m;
				Solid part = ((Part)a.GetMainPart()).GetSolid();
				aabb.MinPoint = part.MinimumPoint;
				aabb.MaxPoint = part.MaximumPoint;
			}
			else if (m is BooleanPart)
			{
				BooleanPart bp = (BooleanPart)m;
				Part operativePart = bp.OperativePart;
				aabb = getBooleanPartVolume(operativePart);
			}
			else if (m is BoltArray)
			{
				BoltArray b = (BoltArray)m;
				ArrayList points = new ArrayList();
				foreach (Point p in b.BoltPositions)
				{
					points.Add(p);
				}
				if (points.Count > 0)
					aabb = getVolume(points);
			}
			return aabb;
		}

		/// <summary>
		/// Per-axis minimum and maximum, seeded from the first point. Callers check Count &gt; 0
		/// because points[0] throws on an empty list.
		/// </summary>
		private static AABB getVolume(ArrayList points)
		{
			Point start = (Point)points[0];
			Point min = new Point(start.X, start.Y, start.Z);
			Point max = new Point(start.X, start.Y, start.Z);
			foreach (Point p in points)
			{
				if (p.X < min.X) min.X = p.X;
				if (p.Y < min.Y) min.Y = p.Y;
				if (p.Z < min.Z) min.Z = p.Z;
				if (p.X > max.X) max.X = p.X;
				if (p.Y > max.Y) max.Y = p.Y;
				if (p.Z > max.Z) max.Z = p.Z;
			}
			return new AABB(min, max);
		}

		/// <summary>
		/// Matches on X and Y rounded to 3 decimals, ignoring Z. The rounding is written back into
		/// p and into every list point visited before a match, so both arguments are changed.
		/// </summary>
		private static bool ArrayContains(Point p, ArrayList list)
		{
			p.X = Math.Round(p.X, 3);
			p.Y = Math.Round(p.Y, 3);
			foreach (Point item in list)
			{
				item.X = Math.Round(item.X, 3);
				item.Y = Math.Round(item.Y, 3);
				if (p.X.Equals(item.X) && p.Y.Equals(item.Y))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Rebuilds each outline line as a segment from its origin to origin plus direction.
		/// Returns false as soon as one segment intersects the solid, and true when none does or
		/// when lines is empty.
		/// </summary>
		private static bool holesOutside(Solid solid, ArrayList lines)
		{
			foreach (Line item in lines)
			{
				LineSegment ls = new LineSegment(new Point(item.Origin.X, item.Origin.Y, item.Origin.Z),
					new Point(item.Origin.X + item.Direction.X, item.Origin.Y + item.Direction.Y, item.Origin.Z + item.Direction.Z));
				if (solid.Intersect(ls).Count > 0)
				{

					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Gathers into one flat list the points of the first loop of every face section that
		/// IntersectAllFaces returns for the plane through p1, p2 and p3.
		/// </summary>
		private static ArrayList getIntersectionPoints(Solid solid, Point p1, Point p2, Point p3)
		{
			ArrayList points = new ArrayList();
			IEnumerator i = solid.IntersectAllFaces(p1, p2, p3);
			while (i.MoveNext())
			{
				ArrayList il = i.Current as ArrayList;
				ArrayList i2 = (ArrayList)il[0];

				if (i2 != null)
				{
					IEnumerator e = i2.GetEnumerator();
					while (e.MoveNext())
					{
						Point p = e.Current as Point;
						if (p != null)
							points.Add(p);
					}
				}
			}
			return points;
		}

		/// <summary>
		/// Like getIntersectionPoints, but keeps each section's first loop as its own list, so
		/// GetPoints can build one polygon per loop. Sections that are empty or not ArrayLists are
		/// skipped.
		/// </summary>
		private static List<List<Point>> GetSolidIntersectionPoints(Solid solid, Point point1, Point point2, Point point3)
		{
			List<List<Point>> points = new List<List<Point>>();
			var intersectionEnum = solid.IntersectAllFaces(point1, point2, point3);
			while (intersectionEnum.MoveNext())
			{
				var section = intersectionEnum.Current as ArrayList;
				if (section != null)
				{
					if (section.Count > 0)
					{
						var outline = section[0] as ArrayList;
						if (outline != null)
						{
							List<Point> pointList = new List<Point>();
							pointList.AddRange(outline.Cast<Point>());
							points.Add(pointList);
						}
					}
				}
			}
			return points;

		}

		/// <summary>
		/// Adds reinforcement points directly, keyed by the unrounded coordinate along the line and
		/// not multiplied by startX or startY. When a key is taken, the stored point moves toward
		/// the line's side. For X the larger Y is kept, for -X the smaller Y, for Y the larger X,
		/// and for -Y the smaller X. Example for X: two bars at X 200 with Y 40 and 90 leave one
		/// point with Y 90. Returns false once points were added, so the caller skips its middle
		/// point.
		/// </summary>
		private static bool createReinforcementPoints(Reinforcement reinf, ref SortedList<double, Point> partPoints, ref ModelObject _relatedObject, string dir)
		{
			if (reinf is RebarGroup)
			{
				RebarGroup item = (RebarGroup)reinf;
				// Only a group whose first polygon has exactly two points is expanded bar by bar.
				// Other groups fall through to return true.
				Polygon p = (Polygon)item.Polygons[0];
				if (p.Points.Count.Equals(2))
				{
					foreach (RebarGeometry rGeom in item.GetRebarGeometries(false))
					{
						foreach (Point point in rGeom.Shape.Points)
						{
							if (dir.Equals("X"))
							{
								if (partPoints.ContainsKey(point.X))
								{
									partPoints[point.X].Y = Math.Max(point.Y, partPoints[point.X].Y);
								}
								else
								{
									partPoints.Add(point.X, new Point(point));
								}
							}
							else if (dir.Equals("-X"))
							{
								if (partPoints.ContainsKey(point.X))
								{
									partPoints[point.X].Y = Math.Min(point.Y, partPoints[point.X].Y);
								}
								else
								{
									partPoints.Add(point.X, new Point(point));
								}
							}
							else if (dir.Equals("-Y"))
							{
								if (partPoints.ContainsKey(point.Y))
								{
									partPoints[point.Y].X = Math.Min(point.X, partPoints[point.Y].X);
								}
								else
								{
									partPoints.Add(point.Y, new Point(point));
								}
							}
							else if (dir.Equals("Y"))
							{
								if (partPoints.ContainsKey(point.Y))
								{
									partPoints[point.Y].X = Math.Max(point.X, partPoints[point.Y].X);
								}
								else
								{
									partPoints.Add(point.Y, new Point(point));
								}
							}
						}
					}
					_relatedObject = item;
					return false;
				}
			}
			else if (reinf is RebarStrand)
			{
				RebarStrand item = (RebarStrand)reinf;
				foreach (RebarGeometry rGeom in item.GetRebarGeometries(false))
				{
					// Only the first shape point of each strand geometry is used.
					Point point = (Point)rGeom.Shape.Points[0];
					if (dir.Equals("X"))
					{
						if (partPoints.ContainsKey(point.X))
						{
							partPoints[point.X].Y = Math.Max(point.Y, partPoints[point.X].Y);
						}
						else
						{
							partPoints.Add(point.X, new Point(point));
						}
					}
					else if (dir.Equals("-X"))
					{
						if (partPoints.ContainsKey(point.X))
						{
							partPoints[point.X].Y = Math.Min(point.Y, partPoints[point.X].Y);
						}
						else
						{
							partPoints.Add(point.X, new Point(point));
						}
					}
					else if (dir.Equals("-Y"))
					{
						if (partPoints.ContainsKey(point.Y))
						{
							partPoints[point.Y].X = Math.Min(point.X, partPoints[point.Y].X);
						}
						else
						{
							partPoints.Add(point.Y, new Point(point));
						}
					}
					else if (dir.Equals("Y"))
					{
						if (partPoints.ContainsKey(point.Y))
						{
							partPoints[point.Y].X = Math.Max(point.X, partPoints[point.Y].X);
						}
						else
						{
							partPoints.Add(point.Y, new Point(point));
						}
					}
				}
				_relatedObject = item;
				return false;
			}
			else if (reinf is SingleRebar)
			{
				// Single rebars use signed keys, add the point object itself without copying it,
				// and keep the first point when a key is taken.
				SingleRebar item = (SingleRebar)reinf;
				foreach (RebarGeometry rGeom in item.GetRebarGeometries(false))
				{
					Point point = (Point)rGeom.Shape.Points[0];
					if (dir.Contains("X"))
					{
						if (!partPoints.ContainsKey(startX * point.X))
							partPoints.Add(startX * point.X, point);
					}
					else if (dir.Contains("Y"))
					{
						if (!partPoints.ContainsKey(startY * point.Y))
							partPoints.Add(startY * point.Y, point);
					}
				}
				_relatedObject = item;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds every bolt position with the same key and side rules as createReinforcementPoints,
		/// then always returns false, so the caller skips the middle point.
		/// </summary>
		private static bool createBoltArrayPoints(BoltArray boltArray, ref SortedList<double, Point> partPoints, ref ModelObject _relatedObject, string dir)
		{
			foreach (Point point in boltArray.BoltPositions)
			{
				if (dir.Equals("X"))
				{
					if (partPoints.ContainsKey(point.X))
					{
						partPoints[point.X].Y = Math.Max(point.Y, partPoints[point.X].Y);
					}
					else
					{
						partPoints.Add(point.X, new Point(point));
					}
				}
				else if (dir.Equals("-X"))
				{
					if (partPoints.ContainsKey(point.X))
					{
						partPoints[point.X].Y = Math.Min(point.Y, partPoints[point.X].Y);
					}
					else
					{
						partPoints.Add(point.X, new Point(point));
					}
				}
				else if (dir.Equals("-Y"))
				{
					if (partPoints.ContainsKey(point.Y))
					{
						partPoints[point.Y].X = Math.Min(point.X, partPoints[point.Y].X);
					}
					else
					{
						partPoints.Add(point.Y, new Point(point));
					}
				}
				else if (dir.Equals("Y"))
				{
					if (partPoints.ContainsKey(point.Y))
					{
						partPoints[point.Y].X = Math.Max(point.X, partPoints[point.Y].X);
					}
					else
					{
						partPoints.Add(point.Y, new Point(point));
					}
				}
			}
			_relatedObject = boltArray;
			return false;
		}

		/// <summary>
		/// Adds the booleans of part that are in ObjectsInAssembly to holesRecesses. A boolean
		/// whose box reaches within 1 unit of both the bottom and the top of solid counts as a
		/// through hole; any other counts as a side recess. For solid Z 0..200, a box at Z
		/// 0.5..199.5 is a hole and one at Z 50..150 is a recess. Either kind is kept only when the
		/// larger of its X and Y sizes is at least holeLimit and it matches type. The box comes
		/// from getAABB, which trims booleans to extent's Z range.
		/// </summary>
		private static void getBooleans(Part part, string type, Solid solid, ref Dictionary<ModelObject, AABB> holesRecesses)
		{
			ModelObjectEnumerator moe = part.GetBooleans();
			while (moe.MoveNext())
			{
				BooleanPart b = moe.Current as BooleanPart;
				if (b != null)
				{
					AABB aabb = getAABB(b);
					if (ObjectsInAssembly.Contains(b.Identifier.ID))
					{
						bool topFace = false;
						bool sideFace = false;
						if (aabb.MinPoint.Z <= solid.MinimumPoint.Z + 1 && aabb.MaxPoint.Z >= solid.MaximumPoint.Z - 1)
							topFace = true;
						else
							sideFace = true;
						double largerDelta = Math.Max(aabb.MaxPoint.X - aabb.MinPoint.X, aabb.MaxPoint.Y - aabb.MinPoint.Y);
						if (largerDelta >= Utils.holeLimit)
						{
							if (type.Equals("HOLE") && topFace)
								holesRecesses.Add(b, aabb);
							else if (type.Equals("RECESS") && sideFace)
								holesRecesses.Add(b, aabb);
						}
					}
				}
			}
		}

		/// <summary>
		/// True when any of the four linking flags is true. The checks stop at the first true flag,
		/// so later flags are not read in that case. A flag that is missing before that point
		/// throws.
		/// </summary>
		private static bool getLinkingStatus(XmlNode rule)
		{
			if (bool.Parse(rule.SelectSingleNode("./position/linkingTopLeft").InnerText)) return true;
			else if (bool.Parse(rule.SelectSingleNode("./position/linkingTopRight").InnerText)) return true;
			else if (bool.Parse(rule.SelectSingleNode("./position/linkingBottomLeft").InnerText)) return true;
			else if (bool.Parse(rule.SelectSingleNode("./position/linkingBottomRight").InnerText)) return true;
			else return false;
		}

		/// <summary>
		/// Appends a new linkingStatus element under group, with the rule's four linking flags
		/// copied in as text. Each call appends another such element.
		/// </summary>
		public static void setLinkingStatus(XmlNode group, XmlNode rule)
		{
			XmlNode status = group.AppendChild(group.OwnerDocument.CreateElement("linkingStatus"));
			status.AppendChild(group.OwnerDocument.CreateElement("linkingTopLeft")).InnerText = rule.SelectSingleNode("./position/linkingTopLeft").InnerText;
			status.AppendChild(group.OwnerDocument.CreateElement("linkingTopRight")).InnerText = rule.SelectSingleNode("./position/linkingTopRight").InnerText;
			status.AppendChild(group.OwnerDocument.CreateElement("linkingBottomLeft")).InnerText = rule.SelectSingleNode("./position/linkingBottomLeft").InnerText;
			status.AppendChild(group.OwnerDocument.CreateElement("linkingBottomRight")).InnerText = rule.SelectSingleNode("./position/linkingBottomRight").InnerText;
		}

		/// <summary>
		/// Finds how far material runs along each edge of dimExtent and stores the result in
		/// aboveMin through rightMax. Each edge gets a slab 2 units thick centered on it, and
		/// objects touching the slab count for that side. MainPart and PartName skip the slab test
		/// and use their one part for all four sides. CastUnitAssembly and Filter test each
		/// non-boolean in ObjectsInAssembly. Parts contribute the points where a plane 1 unit
		/// inside the edge cuts their solid; other objects contribute the two corners of their box
		/// on that edge.
		/// </summary>
		public static void CreateConnectedDimPoints(Assembly ass, AABB dimExtent)
		{
			double tolerance = 1.0;
			Dictionary<ModelObject, AABB> insideUpperSide = new Dictionary<ModelObject, AABB>();
			Dictionary<ModelObject, AABB> insideLowerSide = new Dictionary<ModelObject, AABB>();
			Dictionary<ModelObject, AABB> insideLeftSide = new Dictionary<ModelObject, AABB>();
			Dictionary<ModelObject, AABB> insideRightSide = new Dictionary<ModelObject, AABB>();
			AABB aboveDima = new AABB(new Point(dimExtent.MinPoint.X, dimExtent.MaxPoint.Y - tolerance, dimExtent.MinPoint.Z),
				new Point(dimExtent.MaxPoint.X, dimExtent.MaxPoint.Y + tolerance, dimExtent.MaxPoint.Z));
			AABB belowDima = new AABB(new Point(dimExtent.MinPoint.X, dimExtent.MinPoint.Y - tolerance, dimExtent.MinPoint.Z),
				new Point(dimExtent.MaxPoint.X, dimExtent.MinPoint.Y + tolerance, dimExtent.MaxPoint.Z));
			AABB leftDima = new AABB(new Point(dimExtent.MinPoint.X - tolerance, dimExtent.MinPoint.Y, dimExtent.MinPoint.Z),
				new Point(dimExtent.MinPoint.X + tolerance, dimExtent.MaxPoint.Y, dimExtent.MaxPoint.Z));
			AABB rightDima = new AABB(new Point(dimExtent.MaxPoint.X - tolerance, dimExtent.MinPoint.Y, dimExtent.MinPoint.Z),
				new Point(dimExtent.MaxPoint.X + tolerance, dimExtent.MaxPoint.Y, dimExtent.MaxPoint.Z));
			if (MeasureFrom.Equals(Constants.MeasureFrom.MainPart))
			{
				insideUpperSide.Add(ass.GetMainPart(), getAABB(ass.GetMainPart()));
				insideLowerSide.Add(ass.GetMainPart(), getAABB(ass.GetMainPart()));
				insideLeftSide.Add(ass.GetMainPart(), getAABB(ass.GetMainPart()));
				insideRightSide.Add(ass.GetMainPart(), getAABB(ass.GetMainPart()));
			}
			else if (MeasureFrom.Equals(Constants.MeasureFrom.PartName))
			{
				if (((Part)ass.GetMainPart()).Name.Equals(partName))
				{
					insideUpperSide.Add(ass.GetMainPart(), getAABB(ass.GetMainPart()));
					insideLowerSide.Add(ass.GetMainPart(), getAABB(ass.GetMainPart()));
					insideLeftSide.Add(ass.GetMainPart(), getAABB(ass.GetMainPart()));
					insideRightSide.Add(ass.GetMainPart(), getAABB(ass.GetMainPart()));
				}
				else
				{
					Part part = (Part)ass.GetMainPart();
					ArrayList parts = new ArrayList();
					foreach (Part item in ass.GetSecondaries())
					{
						if (item.Name.Equals(partName))
							parts.Add(item);
					}
					if (parts.Count > 0)
						part = (Part)parts[0];
					insideUpperSide.Add(part, getAABB(part));
					insideLowerSide.Add(part, getAABB(part));
					insideLeftSide.Add(part, getAABB(part));
					insideRightSide.Add(part, getAABB(part));
				}
			}
			else if (MeasureFrom.Equals(Constants.MeasureFrom.CastUnitAssembly))
			{
				foreach (int val in ObjectsInAssembly)
				{
					int id = val;
					try
					{
						ModelObject item = model.SelectModelObject(new Identifier(id));
						if (item is BooleanPart)
						{
							continue;
						}
						AABB eachAABB = getAABB(item);
						if (aboveDima.Collide(eachAABB))
							insideUpperSide.Add(item, eachAABB);
						if (belowDima.Collide(eachAABB))
							insideLowerSide.Add(item, eachAABB);
						if (leftDima.Collide(eachAABB))
							insideLeftSide.Add(item, eachAABB);
						if (rightDima.Collide(eachAABB))
							insideRightSide.Add(item, eachAABB);
					}
					catch { }
				}
			}
			else if (MeasureFrom.Equals(Constants.MeasureFrom.Filter))
			{
				foreach (int val in ObjectsInAssembly)
				{
					int id = val;
					try
					{
						ModelObject item = model.SelectModelObject(new Identifier(id));
						if (item is BooleanPart)
						{
							continue;
						}
						if (Operation.ObjectMatchesToFilter(item, MeasureFromFilter))
						{
							AABB eachAABB = getAABB(item);
							if (aboveDima.Collide(eachAABB))
								insideUpperSide.Add(item, eachAABB);
							if (belowDima.Collide(eachAABB))
								insideLowerSide.Add(item, eachAABB);
							if (leftDima.Collide(eachAABB))
								insideLeftSide.Add(item, eachAABB);
							if (rightDima.Collide(eachAABB))
								insideRightSide.Add(item, eachAABB);
						}
					}
					catch { }
				}
			}
			// Each min starts at the far end and each max at the near end, so the first point
			// moves both. If no point changed one, it falls back to the full dimExtent range. With
			// X 0..1000 and nothing along the top, aboveMin becomes 0 and aboveMax 1000; with a
			// part section spanning 200..800, they stay 200 and 800.
			aboveMin = dimExtent.MaxPoint.X;
			aboveMax = dimExtent.MinPoint.X;
			belowMin = dimExtent.MaxPoint.X;
			belowMax = dimExtent.MinPoint.X;
			leftMin = dimExtent.MaxPoint.Y;
			leftMax = dimExtent.MinPoint.Y;
			rightMin = dimExtent.MaxPoint.Y;
			rightMax = dimExtent.MinPoint.Y;
			ArrayList pointsAbove = new ArrayList();
			foreach (KeyValuePair<ModelObject, AABB> item in insideUpperSide)
			{
				if (item.Key is Part)
				{
					Part temp = item.Key as Part;
					Solid tempPartSolid = temp.GetSolid();
					// The three points span a vertical plane 1 unit below the top edge, covering
					// the full X and Z range of dimExtent.
					pointsAbove.AddRange(getIntersectionPoints(tempPartSolid,
						new Point(dimExtent.MinPoint.X, dimExtent.MaxPoint.Y - 1, dimExtent.MinPoint.Z),
						new Point(dimExtent.MaxPoint.X, dimExtent.MaxPoint.Y - 1, dimExtent.MinPoint.Z),
						new Point(dimExtent.MaxPoint.X, dimExtent.MaxPoint.Y - 1, dimExtent.MaxPoint.Z)));
				}
				else
				{
					AABB temp = item.Value;
					pointsAbove.Add(new Point(temp.MinPoint.X, temp.MaxPoint.Y, temp.MinPoint.Z));
					pointsAbove.Add(new Point(temp.MaxPoint.X, temp.MaxPoint.Y, temp.MinPoint.Z));
				}

			}
			foreach (var item in pointsAbove)
			{
				Point p = (Point)item;
				if (p.X < aboveMin) aboveMin = p.X;
				if (p.X > aboveMax) aboveMax = p.X;
			}
			if (aboveMin.Equals(dimExtent.MaxPoint.X)) aboveMin = dimExtent.MinPoint.X;
			if (aboveMax.Equals(dimExtent.MinPoint.X)) aboveMax = dimExtent.MaxPoint.X;
			ArrayList pointsBelow = new ArrayList();
			foreach (KeyValuePair<ModelObject, AABB> item in insideLowerSide)
			{
				if (item.Key is Part)
				{
					Part temp = item.Key as Part;
					Solid tempPartSolid = temp.GetSolid();
					pointsBelow.AddRange(getIntersectionPoints(tempPartSolid,
						new Point(dimExtent.MinPoint.X, dimExtent.MinPoint.Y + 1, dimExtent.MinPoint.Z),
						new Point(dimExtent.MaxPoint.X, dimExtent.MinPoint.Y + 1, dimExtent.MinPoint.Z),
						new Point(dimExtent.MaxPoint.X, dimExtent.MinPoint.Y + 1, dimExtent.MaxPoint.Z)));
				}
				else
				{
					AABB temp = item.Value;
					pointsBelow.Add(new Point(temp.MinPoint.X, temp.MinPoint.Y, temp.MinPoint.Z));
					pointsBelow.Add(new Point(temp.MaxPoint.X, temp.MinPoint.Y, temp.MinPoint.Z));
				}
			}
			foreach (var item in pointsBelow)
			{
				Point p = (Point)item;
				if (p.X < belowMin) belowMin = p.X;
				if (p.X > belowMax) belowMax = p.X;
			}
			if (belowMin.Equals(dimExtent.MaxPoint.X)) belowMin = dimExtent.MinPoint.X;
			if (belowMax.Equals(dimExtent.MinPoint.X)) belowMax = dimExtent.MaxPoint.X;
			ArrayList pointsLeft = new ArrayList();
			foreach (KeyValuePair<ModelObject, AABB> item in insideLeftSide)
			{
				if (item.Key is Part)
				{
					Part temp = item.Key as Part;
					Solid tempPartSolid = temp.GetSolid();
					pointsLeft.AddRange(getIntersectionPoints(tempPartSolid,
						new Point(dimExtent.MinPoint.X + 1, dimExtent.MinPoint.Y, dimExtent.MinPoint.Z),
						new Point(dimExtent.MinPoint.X + 1, dimExtent.MaxPoint.Y, dimExtent.MinPoint.Z),
						new Point(dimExtent.MinPoint.X + 1, dimExtent.MaxPoint.Y, dimExtent.MaxPoint.Z)));
				}
				else
				{
					AABB temp = item.Value;
					pointsLeft.Add(new Point(temp.MinPoint.X, temp.MinPoint.Y, temp.MinPoint.Z));
					pointsLeft.Add(new Point(temp.MinPoint.X, temp.MaxPoint.Y, temp.MinPoint.Z));
				}
			}
			foreach (var item in pointsLeft)
			{
				Point p = (Point)item;
				if (p.Y < leftMin) leftMin = p.Y;
				if (p.Y > leftMax) leftMax = p.Y;
			}
			if (leftMin.Equals(dimExtent.MaxPoint.Y)) leftMin = dimExtent.MinPoint.Y;
			if (leftMax.Equals(dimExtent.MinPoint.Y)) leftMax = dimExtent.MaxPoint.Y;
			ArrayList pointsRight = new ArrayList();
			foreach (KeyValuePair<ModelObject, AABB> item in insideRightSide)
			{
				if (item.Key is Part)
				{
					Part temp = item.Key as Part;
					Solid tempPartSolid = temp.GetSolid();
					pointsRight.AddRange(getIntersectionPoints(tempPartSolid,
						new Point(dimExtent.MaxPoint.X - 1, dimExtent.MinPoint.Y, dimExtent.MinPoint.Z),
						new Point(dimExtent.MaxPoint.X - 1, dimExtent.MaxPoint.Y, dimExtent.MinPoint.Z),
						new Point(dimExtent.MaxPoint.X - 1, dimExtent.MaxPoint.Y, dimExtent.MaxPoint.Z)));
				}
				else
				{
					AABB temp = item.Value;
					pointsRight.Add(new Point(temp.MaxPoint.X, temp.MinPoint.Y, temp.MinPoint.Z));
					pointsRight.Add(new Point(temp.MaxPoint.X, temp.MaxPoint.Y, temp.MinPoint.Z));
				}
			}
			foreach (var item in pointsRight)
			{
				Point p = (Point)item;
				if (p.Y < rightMin) rightMin = p.Y;
				if (p.Y > rightMax) rightMax = p.Y;
			}
			if (rightMin.Equals(dimExtent.MaxPoint.Y)) rightMin = dimExtent.MinPoint.Y;
			if (rightMax.Equals(dimExtent.MinPoint.Y)) rightMax = dimExtent.MaxPoint.Y;
		}
		/// <summary>
		/// Adds one point to partPoints under the key startX or startY times the whole-unit rounded
		/// coordinate, so points less than a unit apart can merge: X 249.6 and 250.4 both map to
		/// 250. On a new key it returns mo. When the key is taken, it only moves the stored point
		/// outward and returns null. Outward means larger Y for X, smaller Y for -X, larger X for Y
		/// and smaller X for -Y.
		/// </summary>
		public static ModelObject AddPartPoint(ModelObject mo, Point p, SortedList<double, Point> partPoints, bool checkExtent, string dir)
		{

			double key;
			if (dir.Contains("X"))
			{
				key = startX * Math.Round(p.X, 0);
				if (!partPoints.ContainsKey(key))
				{
					// With checkExtent, a point outside the allowed range is replaced by the
					// nearer end of that range. The range is the father part's solid box for a
					// boolean, and extent otherwise. The replacement sits on the box's top for X
					// or its bottom for -X. Example with startX 1 and range 0..1000: X 1040 is 40
					// from the max end, so the max corner is added under key 1000. If that key is
					// taken, nothing is added and null is returned.
					if (checkExtent)
					{
						AABB temp = extent;
						if (mo is BooleanPart)
						{
							BooleanPart bp = mo as BooleanPart;
							Part part = ((Tekla.Structures.Model.Boolean)bp).Father as Part;
							Solid solid = part.GetSolid();
							temp = new AABB(solid.MinimumPoint, solid.MaximumPoint);
						}
						if (p.X >= temp.MinPoint.X && p.X <= temp.MaxPoint.X)
						{

							partPoints.Add(key, p);
							return mo;
						}
						else
						{
							Point tempPoint = (Math.Abs(p.X - temp.MinPoint.X) > Math.Abs(temp.MaxPoint.X - p.X)) ? temp.MaxPoint : temp.MinPoint;
							tempPoint.Y = (dir.Equals("X")) ? temp.MaxPoint.Y : temp.MinPoint.Y;
							double key2 = startX * Math.Round(tempPoint.X, 0);
							if (!partPoints.ContainsKey(key2))
							{

								partPoints.Add(key2, tempPoint);
								return mo;
							}
						}
					}
					else
					{

						partPoints.Add(key, p);
						return mo;
					}
				}
				else
				{
					if (dir.Equals("-X"))
					{
						if (partPoints.Values[partPoints.IndexOfKey(key)].Y > p.Y)
							partPoints.Values[partPoints.IndexOfKey(key)].Y = p.Y;
					}
					else if (dir.Equals("X"))
					{
						if (partPoints.Values[partPoints.IndexOfKey(key)].Y < p.Y)
							partPoints.Values[partPoints.IndexOfKey(key)].Y = p.Y;
					}
				}
			}
			else if (dir.Contains("Y"))
			{
				key = startY * Math.Round(p.Y, 0);
				if (!partPoints.ContainsKey(key))
				{
					// Same range check along Y. The replacement sits on the box's right side for Y
					// and its left side for -Y.
					if (checkExtent)
					{
						AABB temp = extent;
						if (mo is BooleanPart)
						{
							BooleanPart bp = mo as BooleanPart;
							Part part = ((Tekla.Structures.Model.Boolean)bp).Father as Part;
							Solid solid = part.GetSolid();
							temp = new AABB(solid.MinimumPoint, solid.MaximumPoint);
						}
						if (p.Y >= temp.MinPoint.Y && p.Y <= temp.MaxPoint.Y)
						{

							partPoints.Add(key, p);
							return mo;
						}
						else
						{
							Point tempPoint = (Math.Abs(p.Y - temp.MinPoint.Y) > Math.Abs(temp.MaxPoint.Y - p.Y)) ? temp.MaxPoint : temp.MinPoint;
							tempPoint.X = (dir.Equals("Y")) ? temp.MaxPoint.X : temp.MinPoint.X;
							double key2 = startY * Math.Round(tempPoint.Y, 0);
							if (!partPoints.ContainsKey(key2))
							{

								partPoints.Add(key2, tempPoint);
								return mo;
							}
						}
					}
					else
					{

						partPoints.Add(key, p);
						return mo;
					}
				}
				else
				{
					if (dir.Equals("-Y"))
					{
						if (partPoints.Values[partPoints.IndexOfKey(key)].X > p.X)
							partPoints.Values[partPoints.IndexOfKey(key)].X = p.X;
					}
					else if (dir.Equals("Y"))
					{
						if (partPoints.Values[partPoints.IndexOfKey(key)].X < p.X)
							partPoints.Values[partPoints.IndexOfKey(key)].X = p.X;
					}
				}

			}
			return null;
		}
	}
}
