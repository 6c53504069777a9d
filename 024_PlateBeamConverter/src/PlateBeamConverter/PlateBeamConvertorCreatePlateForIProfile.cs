/*
 * Turns an I-section poly beam into three plate poly beams, a top flange, a bottom flange and a
 * web, and inserts each into the Tekla model. Each Create method copies the original contour and
 * position settings, then builds the plate's profile string and numbering from the flange or web
 * dimensions. It then shifts the plane and depth offsets so the plate lands where that part of the
 * section lay. A shared isCreated flag chains the three calls: a call does nothing and returns
 * null once the flag is false, and a failed Insert sets it false.
 */
using System;
using System.Linq;
using Tekla.Structures.Model;

namespace PlateBeamConverter
{
	public class PlateBeamConvertorCreatePlateForIProfile
	{
		/// <summary>
		/// Builds the plate in the section's upper flange position. For FRONT and TOP it takes the
		/// upper flange data and top names; for BACK, BELOW or any other rotation it takes the
		/// lower flange data and bottom names, since BACK and BELOW turn the section by 180 degrees
		/// from FRONT and TOP.
		/// </summary>
		public PolyBeam CreateTopFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
		{
			// Returns null without touching the model when isCreated is already false, for example
			// after an earlier failed insert.
			if (!isCreated)
				return null;
			var polyBeam = new PolyBeam();
			ProfileInformation profileInfo;
			if (beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT || beam.PolyBeamPosition.Rotation == Position.RotationEnum.TOP)
			{
				AddPropertiesToTopFlange(beam, platesProperties, ref polyBeam, out profileInfo);
			}
			else
			{
				AddPropertiesToBottonFlange(beam, platesProperties, ref polyBeam, out profileInfo);
			}
			// Rotation is not copied here: the helpers below set it, and they compute the plate
			// offsets from the original's plane and depth offsets.
			polyBeam.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
			polyBeam.Position.Plane = beam.PolyBeamPosition.Plane;
			polyBeam.Position.Depth = beam.PolyBeamPosition.Depth;
			polyBeam.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
			// FRONT and BACK give the plate TOP rotation, and TOP and BELOW give it FRONT; any
			// other rotation leaves the plate's rotation and offsets at their defaults.
			switch (beam.PolyBeamPosition.Rotation)
			{
				case Position.RotationEnum.FRONT:
				case Position.RotationEnum.BACK:
					GetTopFlangeFrontRotation(beam, profileInfo, ref polyBeam);
					break;
				case Position.RotationEnum.TOP:
				case Position.RotationEnum.BELOW:
					GetTopFlangeTopRotation(beam, profileInfo, ref polyBeam);
					break;
			}
			// A failed insert clears the flag, so the remaining Create calls that share it return
			// null at once.
			if (!polyBeam.Insert())
			{
				isCreated = false;
				return null;
			}
			return polyBeam;
		}

		/// <summary>
		/// Mirror of CreateTopFlange: builds the plate in the lower flange position, taking lower
		/// flange data for FRONT and TOP and upper flange data otherwise.
		/// </summary>
		public PolyBeam CreateBottonFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
		{
			if (!isCreated)
				return null;
			var polyBeam = new PolyBeam();
			ProfileInformation profileInfo;
			if (beam.PolyBeamPosition.Rotation == Position.RotationEnum.FRONT || beam.PolyBeamPosition.Rotation == Position.RotationEnum.TOP)
			{
				AddPropertiesToBottonFlange(beam, platesProperties, ref polyBeam, out profileInfo);
			}
			else
			{
				AddPropertiesToTopFlange(beam, platesProperties, ref polyBeam, out profileInfo);
			}
			polyBeam.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
			polyBeam.Position.Plane = beam.PolyBeamPosition.Plane;
			polyBeam.Position.Depth = beam.PolyBeamPosition.Depth;
			polyBeam.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
			switch (beam.PolyBeamPosition.Rotation)
			{
				case Position.RotationEnum.FRONT:
				case Position.RotationEnum.BACK:
					GetBottomFlangeFrontRotation(beam, profileInfo, ref polyBeam);
					break;
				case Position.RotationEnum.TOP:
				case Position.RotationEnum.BELOW:
					GetBottomFlangeTopRotation(beam, profileInfo, ref polyBeam);
					break;
			}
			if (!polyBeam.Insert())
			{
				isCreated = false;
				return null;
			}
			return polyBeam;
		}

		/// <summary>
		/// Builds the web plate between the flanges. Each of the four rotations has its own offset
		/// helper, because BACK and BELOW apply the flange thickness difference on the opposite
		/// side from FRONT and TOP.
		/// </summary>
		public PolyBeam CreateWeb(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref bool isCreated)
		{
			if (!isCreated)
				return null;
			var polyBeam = new PolyBeam();
			ProfileInformation profileInfo;
			AddPropertiesToWebPlate(beam, platesProperties, ref polyBeam, out profileInfo);
			polyBeam.Contour.ContourPoints = beam.PolyBeamPolygonPoints;
			polyBeam.Position.Plane = beam.PolyBeamPosition.Plane;
			polyBeam.Position.Depth = beam.PolyBeamPosition.Depth;
			// Unlike the flanges, the web keeps the original rotation, so only its offsets change.
			polyBeam.Position.Rotation = beam.PolyBeamPosition.Rotation;
			polyBeam.Position.RotationOffset = beam.PolyBeamPosition.RotationOffset;
			// A rotation outside these four cases leaves the web's plane and depth offsets unset.
			switch (beam.PolyBeamPosition.Rotation)
			{
				case Position.RotationEnum.FRONT:
					GetWebFrontRotation(beam, profileInfo, ref polyBeam);
					break;
				case Position.RotationEnum.TOP:
					GetWebTopRotation(beam, profileInfo, ref polyBeam);
					break;
				case Position.RotationEnum.BACK:
					GetWebBackRotation(beam, profileInfo, ref polyBeam);
					break;
				case Position.RotationEnum.BELOW:
					GetWebBelowRotation(beam, profileInfo, ref polyBeam);
					break;
			}
			if (!polyBeam.Insert())
			{
				isCreated = false;
				return null;
			}
			return polyBeam;
		}

		/// <summary>
		/// Upper flange data. When the profile gives no single flange thickness, the thickness
		/// falls back to PolyBeamPlateFlangeThickness, or to PolyBeamFlangeThickness1 when that is zero. A non-positive PolyBeamWidth means the flanges
		/// differ in width, so the plate takes PolyBeamFlangeWidth1. WidthDifference is set only
		/// when this flange is the narrower one, so the offset code can centre it on the wider
		/// flange.
		/// </summary>
		private static void GetUpperFlangeProperties(OriginalPolyBeamProperties beam, out ProfileInformation profileInfo)
		{
			profileInfo = new ProfileInformation();
			profileInfo.FlangeThickness = beam.PolyBeamFlangeThickness;
			if (profileInfo.FlangeThickness == 0)
			{
				if (beam.PolyBeamPlateFlangeThickness != 0)
					profileInfo.FlangeThickness = beam.PolyBeamPlateFlangeThickness;
				else
					profileInfo.FlangeThickness = beam.PolyBeamFlangeThickness1;
			}
			profileInfo.Height = beam.PolyBeamHeight;
			if (beam.PolyBeamWidth <= 0)
			{
				profileInfo.Width = beam.PolyBeamFlangeWidth1;
				if (beam.PolyBeamFlangeWidth1 < beam.PolyBeamFlangeWidth2)
					profileInfo.WidthDifference = beam.PolyBeamFlangeWidth2 - beam.PolyBeamFlangeWidth1;
			}
			else
			{
				profileInfo.Width = beam.PolyBeamWidth;
			}
		}

		/// <summary>
		/// Lower counterpart of GetUpperFlangeProperties: thickness falls back to
		/// PolyBeamFlangeThickness2 and width to PolyBeamFlangeWidth2. WidthDifference is set only
		/// when this flange is the narrower: flange widths 300 and 200 give a plate 200 wide with
		/// WidthDifference 100.
		/// </summary>
		private static void GetLowerFlangeProperties(OriginalPolyBeamProperties beam, out ProfileInformation profileInfo)
		{
			profileInfo = new ProfileInformation();
			profileInfo.FlangeThickness = beam.PolyBeamFlangeThickness;
			if (profileInfo.FlangeThickness == 0)
			{
				if (beam.PolyBeamPlateFlangeThickness != 0)
					profileInfo.FlangeThickness = beam.PolyBeamPlateFlangeThickness;
				else
					profileInfo.FlangeThickness = beam.PolyBeamFlangeThickness2;
			}
			profileInfo.Height = beam.PolyBeamHeight;
			if (beam.PolyBeamWidth <= 0)
			{
				profileInfo.Width = beam.PolyBeamFlangeWidth2;
				if (beam.PolyBeamFlangeWidth1 > beam.PolyBeamFlangeWidth2)
					profileInfo.WidthDifference = beam.PolyBeamFlangeWidth1 - beam.PolyBeamFlangeWidth2;
			}
			else
			{
				profileInfo.Width = beam.PolyBeamWidth;
			}
		}

		/// <summary>
		/// Sets the upper flange plate's marks, material, name and class, then writes its profile
		/// as the prefix followed by width and thickness.
		/// </summary>
		private static void AddPropertiesToTopFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref PolyBeam topPlate, out ProfileInformation profileInfo)
		{
			topPlate.PartNumber.Prefix = platesProperties.ITopPartMarkPrefix;
			topPlate.PartNumber.StartNumber = platesProperties.ITopPartStartNumber;
			topPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
			topPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
			topPlate.Material = beam.PolyBeamMaterial;
			topPlate.Name = platesProperties.ITopName;
			topPlate.Class = beam.PolyBeamClass;

			GetUpperFlangeProperties(beam, out profileInfo);

			string profilePrefix = platesProperties.ProfilePrefix;
			// Order 0 writes width first: width 200.5 and thickness 12 give the prefix plus
			// "200.5*12"; any other value gives the prefix plus "12*200.5".
			if (platesProperties.PlateDimensionOrder == 0)
			{
				string dimensionString = profilePrefix + profileInfo.Width + "*" + profileInfo.FlangeThickness;
				// Turns a decimal comma, which the concatenation writes under cultures that use
				// one, into a point.
				topPlate.Profile.ProfileString = dimensionString.Replace(",", ".");
			}
			else
			{
				string dimensionString = profilePrefix + profileInfo.FlangeThickness + "*" + profileInfo.Width;
				topPlate.Profile.ProfileString = dimensionString.Replace(",", ".");
			}
		}

		/// <summary>
		/// Same as AddPropertiesToTopFlange, but with the bottom name, bottom marks and lower
		/// flange dimensions.
		/// </summary>
		private static void AddPropertiesToBottonFlange(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref PolyBeam bottomPlate, out ProfileInformation profileInfo)
		{
			bottomPlate.PartNumber.Prefix = platesProperties.IBottonPartMarkPrefix;
			bottomPlate.PartNumber.StartNumber = platesProperties.IBottonPartStartNumber;
			bottomPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
			bottomPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;
			bottomPlate.Material = beam.PolyBeamMaterial;
			bottomPlate.Name = platesProperties.IBottonName;
			bottomPlate.Class = beam.PolyBeamClass;

			GetLowerFlangeProperties(beam, out profileInfo);

			string profilePrefix = platesProperties.ProfilePrefix;
			if (platesProperties.PlateDimensionOrder == 0)
			{
				string dimensionString = profilePrefix + profileInfo.Width + "*" + profileInfo.FlangeThickness;
				bottomPlate.Profile.ProfileString = dimensionString.Replace(",", ".");
			}
			else
			{
				string dimensionString = profilePrefix + profileInfo.FlangeThickness + "*" + profileInfo.Width;
				bottomPlate.Profile.ProfileString = dimensionString.Replace(",", ".");
			}
		}

		/// <summary>
		/// Web plate data: its height is the clear distance between the flanges, its width the
		/// narrower flange width and its thickness the web thickness, with fallbacks when the
		/// profile gives no single values.
		/// </summary>
		private static void GetWebProperties(ref OriginalPolyBeamProperties beam, out ProfileInformation profileInfo)
		{
			profileInfo = new ProfileInformation();
			profileInfo.FlangeThickness = beam.PolyBeamFlangeThickness;
			profileInfo.WebThickness = beam.PolyBeamWebThickness;
			profileInfo.FlangeThicknessDifference = 0;
			profileInfo.WidthDifference = 0;
			// Computed first with the single flange thickness: height 400 and flanges 20 give a
			// web 360 high. Each fallback below recomputes it, because a zero flange thickness
			// would leave the full 400.
			profileInfo.Height = beam.PolyBeamHeight - profileInfo.FlangeThickness * 2;
			if (profileInfo.FlangeThickness == 0)
			{
				if (beam.PolyBeamPlateFlangeThickness != 0)
				{
					profileInfo.FlangeThickness = beam.PolyBeamPlateFlangeThickness;
					profileInfo.Height = beam.PolyBeamHeight - profileInfo.FlangeThickness * 2;
				}
				else
				{
					profileInfo.FlangeThickness = beam.PolyBeamFlangeThickness1;
					// Unequal flanges: height 400 with flanges 15 and 25 thick gives 360, and
					// FlangeThicknessDifference 10, which the web offset helpers use to move the
					// web off the section's middle.
					profileInfo.Height = beam.PolyBeamHeight - (beam.PolyBeamFlangeThickness1 + beam.PolyBeamFlangeThickness2);
					profileInfo.FlangeThicknessDifference = beam.PolyBeamFlangeThickness2 - beam.PolyBeamFlangeThickness1;
				}
			}
			// With no web thickness given, the web falls back to the same flange thickness fields.
			if (profileInfo.WebThickness == 0)
			{
				if (beam.PolyBeamPlateFlangeThickness != 0)
					profileInfo.WebThickness = beam.PolyBeamPlateFlangeThickness;
				else
					profileInfo.WebThickness = beam.PolyBeamFlangeThickness1;
			}
			if (beam.PolyBeamWidth <= 0)
			{
				// With unequal flange widths the web uses the narrower one, and WidthDifference is
				// never negative: widths 300 and 200 give width 200 and difference 100.
				profileInfo.Width = Math.Min(beam.PolyBeamFlangeWidth1, beam.PolyBeamFlangeWidth2);
				profileInfo.WidthDifference = Math.Abs(beam.PolyBeamFlangeWidth2 - beam.PolyBeamFlangeWidth1);
			}
			else
			{
				profileInfo.Width = beam.PolyBeamWidth;
			}
		}

		/// <summary>
		/// Sets the web's marks, profile, material, name and class; the profile is the web height
		/// followed by the web thickness.
		/// </summary>
		private static void AddPropertiesToWebPlate(OriginalPolyBeamProperties beam, ProfileProperties platesProperties, ref PolyBeam webPlate, out ProfileInformation profileInfo)
		{
			webPlate.PartNumber.Prefix = platesProperties.IWebPartMarkPrefix;
			webPlate.PartNumber.StartNumber = platesProperties.IWebPartStartNumber;
			webPlate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
			webPlate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

			GetWebProperties(ref beam, out profileInfo);

			string profilePrefix = platesProperties.ProfilePrefix;
			if (platesProperties.PlateDimensionOrder == 0)
			{
				// Height 360 and thickness 10 give the prefix plus "360*10", with any decimal
				// comma turned into a point.
				string str = profilePrefix + profileInfo.Height + "*" + profileInfo.WebThickness;
				webPlate.Profile.ProfileString = str.Replace(",", ".");
			}
			else
			{
				string str = profilePrefix + profileInfo.Height + "*" + profileInfo.WebThickness;
				webPlate.Profile.ProfileString = str.Replace(",", ".");
			}
			webPlate.Material = beam.PolyBeamMaterial;
			webPlate.Name = platesProperties.IWebName;
			webPlate.Class = beam.PolyBeamClass;
		}

		/// <summary>
		/// Offsets for the upper flange plate when the original has FRONT or BACK rotation. The
		/// plate gets TOP rotation, so the height-related shift goes into the plane offset and the
		/// width-related shift into the depth offset.
		/// </summary>
		private void GetTopFlangeFrontRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo, ref PolyBeam topFlange)
		{
			topFlange.Position.Rotation = Position.RotationEnum.TOP;
			switch (beam.PolyBeamPosition.Plane)
			{
				case Position.PlaneEnum.MIDDLE:
					// Moves from the section's middle to the flange's middle: height 400 and
					// flange 20 add 200 - 10 = 190 to the original offset.
					topFlange.Position.PlaneOffset = ((beam.PolyBeamPosition.PlaneOffset + profileInfo.Height / 2d) - (profileInfo.FlangeThickness / 2d));
					break;
				case Position.PlaneEnum.LEFT:
					// Adds the full height less one flange: 400 - 20 = 380.
					topFlange.Position.PlaneOffset = (beam.PolyBeamPosition.PlaneOffset + profileInfo.Height) - profileInfo.FlangeThickness;
					break;
				case Position.PlaneEnum.RIGHT:
					// Needs no shift and keeps the original offset.
					topFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
					break;
			}
			switch (beam.PolyBeamPosition.Depth)
			{
				case Position.DepthEnum.MIDDLE:
					topFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
					break;
				case Position.DepthEnum.FRONT:
				case Position.DepthEnum.BEHIND:
					// Centres a narrower flange on the wider one: widths 200 and 300 give
					// WidthDifference 100 and add 50. The difference is zero for the wider flange,
					// so that plate stays put.
					topFlange.Position.DepthOffset = (beam.PolyBeamPosition.DepthOffset + profileInfo.WidthDifference / 2d);
					break;
			}
		}

		/// <summary>
		/// Offsets for the upper flange plate when the original has TOP or BELOW rotation: the
		/// plate gets FRONT rotation, and the height and width shifts swap axes compared with
		/// GetTopFlangeFrontRotation.
		/// </summary>
		private void GetTopFlangeTopRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo, ref PolyBeam topFlange)
		{
			topFlange.Position.Rotation = Position.RotationEnum.FRONT;
			switch (beam.PolyBeamPosition.Plane)
			{
				case Position.PlaneEnum.MIDDLE:
					topFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
					break;
				case Position.PlaneEnum.LEFT:
				case Position.PlaneEnum.RIGHT:
					topFlange.Position.PlaneOffset = (beam.PolyBeamPosition.PlaneOffset + profileInfo.WidthDifference / 2d);
					break;
			}
			switch (beam.PolyBeamPosition.Depth)
			{
				case Position.DepthEnum.MIDDLE:
					// Same middle-to-flange shift as in the FRONT case, here on the depth offset:
					// 400 and 20 give 190.
					topFlange.Position.DepthOffset = ((beam.PolyBeamPosition.DepthOffset + profileInfo.Height / 2d) - (profileInfo.FlangeThickness / 2d));
					break;
				case Position.DepthEnum.FRONT:
					topFlange.Position.DepthOffset = (beam.PolyBeamPosition.DepthOffset + profileInfo.Height) - profileInfo.FlangeThickness;
					break;
				case Position.DepthEnum.BEHIND:
					topFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
					break;
			}
		}

		/// <summary>
		/// Lower flange counterpart of GetTopFlangeFrontRotation: the height shift has the opposite
		/// sign at MIDDLE, and LEFT and RIGHT trade roles.
		/// </summary>
		private void GetBottomFlangeFrontRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo, ref PolyBeam bottonFlange)
		{
			bottonFlange.Position.Rotation = Position.RotationEnum.TOP;
			switch (beam.PolyBeamPosition.Plane)
			{
				case Position.PlaneEnum.MIDDLE:
					// Height 400 and flange 20 give the original offset minus 190, the lower
					// flange's middle.
					bottonFlange.Position.PlaneOffset = ((beam.PolyBeamPosition.PlaneOffset - profileInfo.Height / 2d) + (profileInfo.FlangeThickness / 2d));
					break;
				case Position.PlaneEnum.LEFT:
					bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
					break;
				case Position.PlaneEnum.RIGHT:
					bottonFlange.Position.PlaneOffset = (beam.PolyBeamPosition.PlaneOffset + profileInfo.Height) - profileInfo.FlangeThickness;
					break;
			}
			switch (beam.PolyBeamPosition.Depth)
			{
				case Position.DepthEnum.MIDDLE:
					bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
					break;
				case Position.DepthEnum.FRONT:
				case Position.DepthEnum.BEHIND:
					bottonFlange.Position.DepthOffset = (beam.PolyBeamPosition.DepthOffset + profileInfo.WidthDifference / 2d);
					break;
			}
		}

		/// <summary>
		/// Lower flange counterpart of GetTopFlangeTopRotation, with FRONT and BEHIND trading roles
		/// on the depth offset.
		/// </summary>
		private void GetBottomFlangeTopRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo, ref PolyBeam bottonFlange)
		{
			bottonFlange.Position.Rotation = Position.RotationEnum.FRONT;
			switch (beam.PolyBeamPosition.Plane)
			{
				case Position.PlaneEnum.MIDDLE:
					bottonFlange.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
					break;
				case Position.PlaneEnum.LEFT:
				case Position.PlaneEnum.RIGHT:
					bottonFlange.Position.PlaneOffset = (beam.PolyBeamPosition.PlaneOffset + profileInfo.WidthDifference / 2d);
					break;
			}
			switch (beam.PolyBeamPosition.Depth)
			{
				case Position.DepthEnum.MIDDLE:
					bottonFlange.Position.DepthOffset = ((beam.PolyBeamPosition.DepthOffset - profileInfo.Height / 2d) + (profileInfo.FlangeThickness / 2d));
					break;
				case Position.DepthEnum.FRONT:
					bottonFlange.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
					break;
				case Position.DepthEnum.BEHIND:
					// Height 400 and flange 20 add 380.
					bottonFlange.Position.DepthOffset = (beam.PolyBeamPosition.DepthOffset + (profileInfo.Height - profileInfo.FlangeThickness));
					break;
			}
		}

		/// <summary>
		/// Web offsets for FRONT rotation: the plane offset moves the web past a flange, and the
		/// depth offset centres the web thickness within the flange width.
		/// </summary>
		private void GetWebFrontRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo, ref PolyBeam webPlate)
		{
			switch (beam.PolyBeamPosition.Plane)
			{
				case Position.PlaneEnum.MIDDLE:
					// Puts the web's middle midway between the flanges' inner faces: with flanges
					// 15 and 25 the difference 10 moves it by 5.
					webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.FlangeThicknessDifference / 2d;
					break;
				case Position.PlaneEnum.LEFT:
					// LEFT passes the first flange and adds the difference, reaching the second
					// flange's thickness: 15 + 10 = 25; RIGHT passes only the first flange's
					// thickness.
					webPlate.Position.PlaneOffset = (beam.PolyBeamPosition.PlaneOffset + profileInfo.FlangeThickness) + profileInfo.FlangeThicknessDifference;
					break;
				case Position.PlaneEnum.RIGHT:
					webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.FlangeThickness;
					break;
			}
			switch (beam.PolyBeamPosition.Depth)
			{
				case Position.DepthEnum.MIDDLE:
					webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
					break;
				case Position.DepthEnum.FRONT:
				case Position.DepthEnum.BEHIND:
					// Centres the web in the wider flange: width 200, web 10 and WidthDifference
					// 100 give 100 - 5 + 50 = 145.
					webPlate.Position.DepthOffset = (beam.PolyBeamPosition.DepthOffset + profileInfo.Width / 2d - profileInfo.WebThickness / 2d + profileInfo.WidthDifference / 2d);
					break;
			}
		}

		/// <summary>
		/// TOP rotation: the width shift moves to the plane offset and the flange thickness shift
		/// to the depth offset, as in GetWebFrontRotation with the axes swapped.
		/// </summary>
		private void GetWebTopRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo, ref PolyBeam webPlate)
		{
			switch (beam.PolyBeamPosition.Plane)
			{
				case Position.PlaneEnum.MIDDLE:
					webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
					break;
				case Position.PlaneEnum.LEFT:
				case Position.PlaneEnum.RIGHT:
					webPlate.Position.PlaneOffset = (beam.PolyBeamPosition.PlaneOffset + profileInfo.Width / 2d - profileInfo.WebThickness / 2d + profileInfo.WidthDifference / 2d);
					break;
			}
			switch (beam.PolyBeamPosition.Depth)
			{
				case Position.DepthEnum.MIDDLE:
					webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + profileInfo.FlangeThicknessDifference / 2d;
					break;
				case Position.DepthEnum.FRONT:
					webPlate.Position.DepthOffset = (beam.PolyBeamPosition.DepthOffset + profileInfo.FlangeThickness) + profileInfo.FlangeThicknessDifference;
					break;
				case Position.DepthEnum.BEHIND:
					webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + profileInfo.FlangeThickness;
					break;
			}
		}

		/// <summary>
		/// BACK rotation: as GetWebFrontRotation, but the flange thickness difference applies on
		/// the other side, subtracted at MIDDLE and added for RIGHT instead of LEFT.
		/// </summary>
		private void GetWebBackRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo, ref PolyBeam webPlate)
		{
			switch (beam.PolyBeamPosition.Plane)
			{
				case Position.PlaneEnum.MIDDLE:
					webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset - profileInfo.FlangeThicknessDifference / 2d;
					break;
				case Position.PlaneEnum.LEFT:
					webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset + profileInfo.FlangeThickness;
					break;
				case Position.PlaneEnum.RIGHT:
					webPlate.Position.PlaneOffset = (beam.PolyBeamPosition.PlaneOffset + profileInfo.FlangeThickness) + profileInfo.FlangeThicknessDifference;
					break;
			}
			switch (beam.PolyBeamPosition.Depth)
			{
				case Position.DepthEnum.MIDDLE:
					webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset;
					break;
				case Position.DepthEnum.FRONT:
				case Position.DepthEnum.BEHIND:
					webPlate.Position.DepthOffset = (beam.PolyBeamPosition.DepthOffset + profileInfo.Width / 2d - profileInfo.WebThickness / 2d + profileInfo.WidthDifference / 2d);
					break;
			}
		}

		/// <summary>
		/// BELOW rotation: as GetWebTopRotation, with the flange thickness difference on the other
		/// side, subtracted at MIDDLE and added for BEHIND instead of FRONT.
		/// </summary>
		private void GetWebBelowRotation(OriginalPolyBeamProperties beam, ProfileInformation profileInfo, ref PolyBeam webPlate)
		{
			switch (beam.PolyBeamPosition.Plane)
			{
				case Position.PlaneEnum.MIDDLE:
					webPlate.Position.PlaneOffset = beam.PolyBeamPosition.PlaneOffset;
					break;
				case Position.PlaneEnum.LEFT:
				case Position.PlaneEnum.RIGHT:
					webPlate.Position.PlaneOffset = (beam.PolyBeamPosition.PlaneOffset + profileInfo.Width / 2d - profileInfo.WebThickness / 2d + profileInfo.WidthDifference / 2d);
					break;
			}
			switch (beam.PolyBeamPosition.Depth)
			{
				case Position.DepthEnum.MIDDLE:
					webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset - profileInfo.FlangeThicknessDifference / 2d;
					break;
				case Position.DepthEnum.FRONT:
					webPlate.Position.DepthOffset = beam.PolyBeamPosition.DepthOffset + profileInfo.FlangeThickness;
					break;
				case Position.DepthEnum.BEHIND:
					webPlate.Position.DepthOffset = (beam.PolyBeamPosition.DepthOffset + profileInfo.FlangeThickness) + profileInfo.FlangeThicknessDifference;
					break;
			}
		}
	}
}
