/*
 * Adds openings and stiffeners to the web of Tekla members during import. AddOpenings sends a
 * member either to the Westok hole routine or to AddWebOpenings, which works from imported opening
 * data. AddWebOpenings first deletes openings and stiffeners that earlier runs tagged. For each
 * opening it then builds a temporary ANTIMATERIAL cut part in member-local coordinates, converts
 * it to world coordinates, adds any stiffeners, cuts the member with a BooleanPart and deletes the
 * cut part. The MBR_TYPE, OPENINGGUID and STIFFENERGUID user properties written here are what the
 * two Remove methods look for later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NeutralFileIO.Data;
using NeutralFileIO.NeutralFileExport;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace NeutralFileIO.Tools
{
	internal static class WebOpeningTools
	{
		/// <summary>
		/// Inserts a round cut part of the given diameter, then trims it with a square cut part for
		/// the chosen half type. For HalfTop with diameter 400, the 400*400 square is centred 200
		/// above the hole centre, so it spans Y to Y+400 and removes the upper half of the D400
		/// disc. The trimmed round part stays in the model and is returned to the caller.
		/// </summary>
		internal static Beam InsertInfilledCutPart(Point holeCenter, Matrix memberToWcs, double diameter, WestokOpening.WestokInfillType westokInfillType)
		{
			// Offsets of minus and plus 30 along local Z give a 60-long extrusion through the web,
			// centred on the hole.
			Point starPositionInfillPlate = memberToWcs.Transform(new Point(holeCenter.X, holeCenter.Y, holeCenter.Z - 30.0));
			Point endPositionInfillPlate = memberToWcs.Transform(new Point(holeCenter.X, holeCenter.Y, holeCenter.Z + 30.0));

			// "F0" rounds the diameter to a whole number, so 254.6 becomes "D255".
			string profileInfillPlate = string.Format("D{0}", diameter.ToString("F0"));

			var cutPartInfillPlate = new Beam(starPositionInfillPlate, endPositionInfillPlate)
			{
				Profile =
				{
					ProfileString = profileInfillPlate
				},
				Class = "BlOpCl",
				Position =
				{
					Plane = Position.PlaneEnum.MIDDLE,
					Depth = Position.DepthEnum.MIDDLE
				},
				Material =
				{
					MaterialString = "ANTIMATERIAL"
				},
				Name = "CUTPART"
			};


			cutPartInfillPlate.Position.RotationOffset = 1.0;

			cutPartInfillPlate.Insert();


			// Unlike the round profile this value is not rounded, so 254.6 gives "254.6*254.6".
			string profileWebOpening = string.Format("{0}*{0}", diameter);

			Point starPositionWebOpening = null;
			Point endPositionWebOpening = null;

			double halfDiameter = diameter/2;

			// If the type matches none of the four half cases, both points stay null, no square is
			// made, and the full circle is returned.
			if (westokInfillType == WestokOpening.WestokInfillType.HalfTop)
			{
				starPositionWebOpening = memberToWcs.Transform(new Point(holeCenter.X, holeCenter.Y + halfDiameter, holeCenter.Z - 30.0));
				endPositionWebOpening = memberToWcs.Transform(new Point(holeCenter.X, holeCenter.Y + halfDiameter, holeCenter.Z + 30.0));
			}

			if (westokInfillType == WestokOpening.WestokInfillType.HalfBottom)
			{
				starPositionWebOpening = memberToWcs.Transform(new Point(holeCenter.X, holeCenter.Y - halfDiameter, holeCenter.Z - 30.0));
				endPositionWebOpening = memberToWcs.Transform(new Point(holeCenter.X, holeCenter.Y - halfDiameter, holeCenter.Z + 30.0));
			}

			if (westokInfillType == WestokOpening.WestokInfillType.HalfRight)
			{
				starPositionWebOpening = memberToWcs.Transform(new Point(holeCenter.X + halfDiameter, holeCenter.Y, holeCenter.Z - 30.0));
				endPositionWebOpening = memberToWcs.Transform(new Point(holeCenter.X + halfDiameter, holeCenter.Y, holeCenter.Z + 30.0));
			}

			if (westokInfillType == WestokOpening.WestokInfillType.HalfLeft)
			{
				starPositionWebOpening = memberToWcs.Transform(new Point(holeCenter.X - halfDiameter, holeCenter.Y, holeCenter.Z - 30.0));
				endPositionWebOpening = memberToWcs.Transform(new Point(holeCenter.X - halfDiameter, holeCenter.Y, holeCenter.Z + 30.0));
			}


			if (starPositionWebOpening != null && endPositionWebOpening != null)
			{
				var cutPartBeamWebOpening = new Beam(starPositionWebOpening, endPositionWebOpening)
				{
					Profile =
					{
						ProfileString = profileWebOpening
					},
					Class = "BlOpCl",
					Position =
					{
						Plane = Position.PlaneEnum.MIDDLE,
						Depth = Position.DepthEnum.MIDDLE
					},
					Material =
					{
						MaterialString = "ANTIMATERIAL"
					},
					Name = "CUTPART"
				};

				cutPartBeamWebOpening.Insert();

				// The father here is the round cut part itself, not a member. Inserting the
				// boolean and then deleting its operative part is the pattern used throughout this
				// file.
				var hsCutPart = new BooleanPart();

				hsCutPart.Father = cutPartInfillPlate;
				BooleanPart fatherHsSolidPart = hsCutPart;
				fatherHsSolidPart.SetOperativePart(cutPartBeamWebOpening);
				fatherHsSolidPart.Insert();

				cutPartBeamWebOpening.Delete();
			}


			return cutPartInfillPlate;
		}

		/// <summary>
		/// Same round, 60-long cut part as above, but with no trimming. It is inserted and returned
		/// for the caller to apply as a cut.
		/// </summary>
		internal static Beam InsertCircularCutPart(Point holeCenter, Matrix memberToWcs, double diameter)
		{
			if (memberToWcs == null)
			{
				throw new ArgumentNullException("memberToWcs");
			}

			string profile = string.Format("D{0}", diameter.ToString("F0"));

			Point starPosition = memberToWcs.Transform(new Point(holeCenter.X, holeCenter.Y, holeCenter.Z - 30.0));
			Point endPosition = memberToWcs.Transform(new Point(holeCenter.X, holeCenter.Y, holeCenter.Z + 30.0));

			var cutPart = new Beam(starPosition, endPosition)
			{
				Profile =
				{
					ProfileString = profile
				},
				Class = "BlOpCl",
				Position =
				{
					Plane = Position.PlaneEnum.MIDDLE,
					Depth = Position.DepthEnum.MIDDLE,
					RotationOffset = 1.0
				},
				Material =
				{
					MaterialString = "ANTIMATERIAL"
				},
				Name = "CUTPART"
			};

			cutPart.Insert();

			return cutPart;
		}

		/// <summary>
		/// Traces a slot as a PLT60 contour in the member XY plane. With radius 100 and Breadth 300
		/// the points are (0,100), an arc point at (-100,0), (0,-100), (300,-100), an arc point at
		/// (400,0), and (300,100). Arc-point chamfers turn the left and right ends into semicircles
		/// through those points.
		/// </summary>
		internal static ContourPlate GetElongatedOpeningCutPart(Point holeCenter, Matrix memberToWcs, WestokOpening opening, double diameter)
		{
			double radius = diameter/2;

			var cutPart = new ContourPlate
			{
				Profile =
				{
					ProfileString = "PLT" + Math.Truncate(60.0)
				},
				Class = "BlOpCl",
				Material =
				{
					MaterialString = "ANTIMATERIAL"
				},
				Name = "CUTPART"
			};

			Point pOuter = new Point(memberToWcs.Transform(new Point(holeCenter.X, holeCenter.Y + radius, holeCenter.Z)));
			var cp = new ContourPoint(pOuter, null);
			cutPart.AddContourPoint(cp);

			Point pInner = new Point(memberToWcs.Transform(new Point(holeCenter.X - radius, holeCenter.Y, holeCenter.Z)));
			cp = new ContourPoint(pInner, new Chamfer(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT));
			cutPart.AddContourPoint(cp);

			pOuter = new Point(memberToWcs.Transform(new Point(holeCenter.X, holeCenter.Y - radius, holeCenter.Z)));
			cp = new ContourPoint(pOuter, null);
			cutPart.AddContourPoint(cp);

			// A Breadth of 0.49 or less drops both straight-edge points. The contour then has only
			// the three left points and the right arc point.
			if (opening.Breadth > 0.49)
			{
				pOuter = new Point(memberToWcs.Transform(new Point(holeCenter.X + opening.Breadth, holeCenter.Y - radius, holeCenter.Z)));
				cp = new ContourPoint(pOuter, null);
				cutPart.AddContourPoint(cp);
			}

			pInner = new Point(memberToWcs.Transform(new Point(holeCenter.X + (opening.Breadth + radius), holeCenter.Y, holeCenter.Z)));
			cp = new ContourPoint(pInner, new Chamfer(0, 0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT));
			cutPart.AddContourPoint(cp);

			if (opening.Breadth > 0.49)
			{
				pOuter = new Point(memberToWcs.Transform(new Point(holeCenter.X + opening.Breadth, holeCenter.Y + radius, holeCenter.Z)));
				cp = new ContourPoint(pOuter, null);
				cutPart.AddContourPoint(cp);
			}

			cutPart.Insert();
			cutPart.Modify();

			return cutPart;
		}

		/// <summary>
		/// Builds a breadth-by-depth rectangle centred on the hole in the member XY plane. The
		/// corners are added bottom-left, top-left, top-right, bottom-right. The plate is inserted
		/// but not applied as a cut; the caller does that.
		/// </summary>
		internal static Part InsertRectangularOpening(Point holeCenter, Matrix memberToWcs, double breadth, double depth)
		{
			var cutPart = new ContourPlate
			{
				Profile =
				{
					ProfileString = "PLT" + Math.Truncate(60.0)
				},
				Class = "BlOpCl",
				Material =
				{
					MaterialString = "ANTIMATERIAL"
				},
				Name = "CUTPART"
			};

			Point pOuter = new Point(memberToWcs.Transform(new Point(holeCenter.X - breadth/2, holeCenter.Y - depth/2, holeCenter.Z)));
			var cp = new ContourPoint(pOuter, null);
			cutPart.AddContourPoint(cp);

			pOuter = new Point(memberToWcs.Transform(new Point(holeCenter.X - breadth/2, holeCenter.Y + depth/2, holeCenter.Z)));
			cp = new ContourPoint(pOuter, null);
			cutPart.AddContourPoint(cp);

			pOuter = new Point(memberToWcs.Transform(new Point(holeCenter.X + breadth/2, holeCenter.Y + depth/2, holeCenter.Z)));
			cp = new ContourPoint(pOuter, null);
			cutPart.AddContourPoint(cp);

			pOuter = new Point(memberToWcs.Transform(new Point(holeCenter.X + breadth/2, holeCenter.Y - depth/2, holeCenter.Z)));
			cp = new ContourPoint(pOuter, null);
			cutPart.AddContourPoint(cp);

			cutPart.Insert();
			cutPart.Modify();

			return cutPart;
		}

		/// <summary>
		/// Only acts when the part has a non-empty member type. It deletes a boolean only if that
		/// boolean's type is WebOpening and its OPENINGGUID equals its own GUID, ignoring case, as
		/// AddWebOpenings writes them. Other cuts on the part are left alone.
		/// </summary>
		internal static void RemoveExistingWebOpenings(Part part)
		{
			if (part == null)
			{
				return;
			}

			string ty = TeklaModelExport.GetCXLMemberType(part);
			if (!string.IsNullOrEmpty(ty))
			{
				foreach (ModelObject mbo in part.GetBooleans())
				{
					var boolPart = mbo as BooleanPart;
					if (boolPart != null)
					{
						bool delete = false;
						string guidValue = string.Empty;
						string boolPartName = boolPart.Identifier.GUID.ToString();
						string ty1 = TeklaModelExport.GetCXLMemberType(boolPart);

						// If this call leaves guidValue empty, it cannot match a GUID string, so
						// the boolean is kept.
						boolPart.GetUserProperty("OPENINGGUID", ref guidValue);

						if (string.CompareOrdinal(ty1, "WebOpening") == 0 && string.Compare(guidValue, boolPartName, StringComparison.OrdinalIgnoreCase) == 0)
						{
							delete = true;
						}

						if (delete)
						{
							boolPart.Delete();
						}
					}
				}
			}
		}

		/// <summary>
		/// Does nothing in comparison-only mode or when the member has no Tekla part. Westok data
		/// takes precedence. Otherwise openings are looked up by the member's upper-cased uuid, and
		/// nothing happens when none are found.
		/// </summary>
		internal static void AddOpenings(RawModel importModel, LinearMember linearMember, List<ReadFileError> errLog, WestokData westokData, List<Point> memberPoints, string uuid)
		{
			if (ComparisonTools.ComparisonsOnly || linearMember.TsPart == null)
			{
				return;
			}

			if (westokData != null)
			{
				var teklaPart = linearMember.TsPart as Part;
				if (WestokTools.AllowWestokHoles(teklaPart, ComparisonTools.ComparisonsOnly, memberPoints))
				{
					MessageHandler.DisplayMessage(MessageHandler.Localization.GetText("albl_Creating_Parts_e") + MessageHandler.Localization.GetText("albl_Adding_Westok_Holes"));
					WestokTools.AddWestokHoles(importModel, linearMember, memberPoints, westokData, errLog);
					MessageHandler.DisplayMessage("albl_Creating_Parts_e");
				}
				else
				{
					// Westok holes refused for this part's shape are logged as a warning with code
					// -10000 and the member uuid; import continues.
					string text = string.Format("{0} ({1})", MessageHandler.Localization.GetText("albl_Unable_to_add_Westok_Holes_to_part_curved_in_this_way"), uuid);
					errLog.Add(new ReadFileError(-10000, string.Empty, text, ReadFileError.ErrorTypes.Warning));
				}
			}
			else
			{
				var openingData = importModel.GetWebOpeningsDataByBeamId(linearMember.MemberUuid.ToUpper());
				if (openingData != null)
				{
					MessageHandler.DisplayMessage(MessageHandler.Localization.GetText("albl_Creating_Parts_e") + MessageHandler.Localization.GetText("albl_Adding_Web_Openings"));
					AddWebOpenings(openingData, linearMember, errLog);
					MessageHandler.DisplayMessage("albl_Creating_Parts_e");
				}
			}
		}

		/// <summary>
		/// Cuts fatherPart with cutPart. The boolean is tagged only when Insert succeeds and both
		/// the property name and value are non-empty. When neither argument is null, the cut part
		/// is deleted whether or not the insert worked.
		/// </summary>
		internal static void InsertCut(ContourPlate cutPart, Part fatherPart, string userPropertyName, string value)
		{
			if (cutPart == null || fatherPart == null)
			{
				return;
			}
			var hsCutPart = new BooleanPart();

			hsCutPart.Father = fatherPart;
			BooleanPart fatherHsSolidPart = hsCutPart;
			fatherHsSolidPart.SetOperativePart(cutPart);
			if (fatherHsSolidPart.Insert() && !string.IsNullOrEmpty(userPropertyName) &&
				!string.IsNullOrEmpty(value))
			{
				fatherHsSolidPart.SetUserProperty(userPropertyName, value);
			}
			cutPart.Delete();
		}

		/// <summary>
		/// Any exception is logged as an Error with the member uuid. Openings processed before the
		/// failure remain in the model.
		/// </summary>
		private static void AddWebOpenings(BeamWebOpeningData openingData, LinearMember linearMember, List<ReadFileError> errLog)
		{
			try
			{
				if (linearMember.TsPart is Part)
				{
					var part = linearMember.TsPart as Part;

					// Old openings and stiffeners are cleared first, so each run starts from an
					// untagged member before new ones are added.
					RemoveExistingWebOpenings(part);

					RemoveExistingWebOpeningStiffeners(part);


					CoordinateSystem cs = part.GetCoordinateSystem();
					Matrix memberToWcs = MatrixFactory.FromCoordinateSystem(cs);

					// Height is measured from the solid and then replaced by PROFILE.HEIGHT when
					// that report property is available. The solid height serves as the fallback.
					double height = GeometryTools.SolidHeight(cs, part);

					part.GetReportProperty("PROFILE.HEIGHT", ref height);

					foreach (WebOpening openings in openingData.GetWebOpenings())
					{
						// DistDown is measured from the top, taking local Y = 0 as mid-height.
						// With height 600, DistDown 150 gives Y = 150 and DistDown 300 gives Y =
						// 0.
						var translatedCutSolidPoint = new Point(openings.DistAlong, height/2 - openings.DistDown, 0.0);
						var transformedCutSolidPoint = new Point(translatedCutSolidPoint);

						Part cutPart;
						// For a circular opening, Depth is used as the diameter.
						if (openings.Type == WebOpening.OpeningType.Circular)
						{
							cutPart = InsertCircularCutPart(transformedCutSolidPoint, memberToWcs, openings.Depth);
						}
						else
						{
							cutPart = InsertRectangularOpening(transformedCutSolidPoint, memberToWcs, openings.Breadth, openings.Depth);
						}

						if (cutPart != null)
						{
							// Stiffeners are placed from the same local hole centre before the cut
							// is applied.
							InsertStiffeners(openings, transformedCutSolidPoint, part);
						}


						if (cutPart != null)
						{
							var boolPart = new BooleanPart();
							boolPart.Father = part;
							var fatherHsSolidPart = boolPart;
							fatherHsSolidPart.SetOperativePart(cutPart);

							if (fatherHsSolidPart.Insert())
							{
								// These tags are exactly what RemoveExistingWebOpenings checks, so
								// later runs can find and delete this cut.
								fatherHsSolidPart.SetUserProperty("MBR_TYPE", "WebOpening");
								fatherHsSolidPart.SetUserProperty("OPENINGGUID", fatherHsSolidPart.Identifier.GUID.ToString());
							}

							cutPart.Delete();
						}
					}
				}
			}
			catch (Exception e)
			{
				string text = MessageHandler.Localization.GetText("albl_Error_in_adding_Westok_Holes_to_part") +
										" " + linearMember.MemberUuid.ToUpper();
				errLog.Add(new ReadFileError(-10000, text, e.Message, ReadFileError.ErrorTypes.Error));
			}
		}

		/// <summary>
		/// Either, both or neither stiffener may be present, and each one is handled separately.
		/// </summary>
		private static void InsertStiffeners(WebOpening webOpenings, Point holeCenter, Part fatherPart)
		{
			if (webOpenings.BottomStiffener != null)
			{
				InsertBottomStiffener(webOpenings, holeCenter, fatherPart);
			}

			if (webOpenings.TopStiffener != null)
			{
				InsertTopStiffener(webOpenings, holeCenter, fatherPart);
			}
		}

		public static void InsertTopStiffener(WebOpening webOpening, Point holeCenter, Part part)
		{
			// With centre Y 0, Depth 300 and Offset 20, the top stiffener sits at Y = 170. It uses
			// plane LEFT, whereas the bottom stiffener uses RIGHT.
			double valueY = holeCenter.Y + webOpening.Depth/2 + webOpening.TopStiffener.Offset;

			AddStiffener(webOpening, holeCenter, part, webOpening.TopStiffener, Position.PlaneEnum.LEFT, valueY);
		}

		private static void AddStiffener(WebOpening webOpening, Point holeCenter, Part part, WebOpeningRectangularStiffener stiffener, Position.PlaneEnum plane,
												  double valueY)
		{
			// Switches the work plane to the member's coordinate system so stiffener points can be
			// given in local coordinates. The previous plane is restored at the end.
			var model = new Model();
			TransformationPlane currentTransformationPlane = model.GetWorkPlaneHandler().GetCurrentTransformationPlane();

			part.Select();
			CoordinateSystem cs = part.GetCoordinateSystem();
			model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(cs));

			string profileString = string.Format("PLT{0}*{1}", Math.Truncate(stiffener.Width), Math.Truncate(stiffener.Thickness));
			var createBeam = new Beam
			{
				StartPoint = new Point(holeCenter.X - stiffener.Length/2, valueY, holeCenter.Z),
				EndPoint = new Point(holeCenter.X + stiffener.Length/2, valueY, holeCenter.Z)
			};

			// Thickness is read in the member-local plane at the stiffener's height, so it is the
			// section thickness at that level.
			double partThickness = GetSolidThicknessAtYValue(part, createBeam.StartPoint.Y);

			createBeam.Profile.ProfileString = profileString;
			createBeam.Material.MaterialString = "Steel_Undefined";
			createBeam.Position.Plane = plane;
			// Half the section thickness offsets the plate from the centre plane onto the section
			// face.
			createBeam.Position.DepthOffset = partThickness/2;

			// For Both, this block inserts a stiffener with Depth FRONT and the next block inserts
			// one with Depth BEHIND. Each successful insert is tagged and welded.
			if (stiffener.Side == WebOpeningRectangularStiffener.StiffenerSide.Both || stiffener.Side == WebOpeningRectangularStiffener.StiffenerSide.Left)
			{
				createBeam.Position.Depth = Position.DepthEnum.FRONT;

				if (createBeam.Insert())
				{
					createBeam.SetUserProperty("MBR_TYPE", "OpeningStiffener");
					createBeam.SetUserProperty("STIFFENERGUID", createBeam.Identifier.GUID.ToString());

					WeldStiffenerToMainPart(createBeam, part);
				}
			}

			if (stiffener.Side == WebOpeningRectangularStiffener.StiffenerSide.Both || stiffener.Side == WebOpeningRectangularStiffener.StiffenerSide.Right)
			{
				createBeam.Position.Depth = Position.DepthEnum.BEHIND;

				if (createBeam.Insert())
				{
					createBeam.SetUserProperty("MBR_TYPE", "OpeningStiffener");
					createBeam.SetUserProperty("STIFFENERGUID", createBeam.Identifier.GUID.ToString());

					WeldStiffenerToMainPart(createBeam, part);
				}
			}

			model.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentTransformationPlane);
			part.Select();
		}

		/// <summary>
		/// Intersects the solid with the plane y = yValue, defined by three points in the current
		/// work plane, and returns the Z extent of all intersection points. Points at Z -5 and 5
		/// give 10. If nothing intersects, it returns 0.
		/// </summary>
		public static double GetSolidThicknessAtYValue(Part part, double yValue)
		{
			Solid solid = part.GetSolid();
			bool found = false;
			double thickness = 0.0;
			double minZ = double.MaxValue;
			double maxZ = double.MinValue;

			IEnumerator intersections = solid.GetAllIntersectionPoints(new Point(0.0, yValue, 0.0), new Point(1000.0, yValue, 0.0), new Point(0.0, yValue, 1000.0));
			while (intersections.MoveNext())
			{
				var point = intersections.Current as Point;
				if (point != null)
				{
					minZ = Math.Min(point.Z, minZ);
					maxZ = Math.Max(point.Z, maxZ);
					found = true;
				}
			}

			if (found)
			{
				thickness = maxZ - minZ;
			}

			return thickness;
		}

		public static void InsertBottomStiffener(WebOpening webOpening, Point holeCenter, Part part)
		{
			double valueY = holeCenter.Y - webOpening.Depth/2 - webOpening.BottomStiffener.Offset;

			AddStiffener(webOpening, holeCenter, part, webOpening.BottomStiffener, Position.PlaneEnum.RIGHT, valueY);
		}

		/// <summary>
		/// Inserts a shop weld with the member as main object and the stiffener as secondary. All
		/// other weld properties keep their defaults.
		/// </summary>
		public static void WeldStiffenerToMainPart(Beam stiffener, Part fatherPart)
		{
			var weld = new Weld();
			weld.MainObject = fatherPart;
			weld.SecondaryObject = stiffener;
			weld.ShopWeld = true;
			weld.Insert();
		}

		/// <summary>
		/// Mirrors RemoveExistingWebOpenings for stiffeners. It only finds stiffeners through welds
		/// on the part, deletes those tagged OpeningStiffener whose STIFFENERGUID equals their own
		/// GUID, and skips null welds and non-part secondaries.
		/// </summary>
		internal static void RemoveExistingWebOpeningStiffeners(Part part)
		{
			if (part == null)
			{
				return;
			}

			string ty = TeklaModelExport.GetCXLMemberType(part);
			if (string.IsNullOrEmpty(ty))
			{
				return;
			}

			foreach (Weld wld in part.GetWelds())
			{
				if (wld == null)
				{
					continue;
				}

				var boolPart = wld.SecondaryObject as Part;
				if (boolPart == null)
				{
					continue;
				}

				string guidValue = string.Empty;
				string boolPartName = boolPart.Identifier.GUID.ToString();
				string ty1 = TeklaModelExport.GetCXLMemberType(boolPart);

				boolPart.GetUserProperty("STIFFENERGUID", ref guidValue);

				if (string.CompareOrdinal(ty1, "OpeningStiffener") != 0 || string.Compare(guidValue, boolPartName, StringComparison.OrdinalIgnoreCase) != 0)
				{
					continue;
				}

				boolPart.Delete();
			}
		}
	}
}
