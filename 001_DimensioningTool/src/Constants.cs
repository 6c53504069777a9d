/*
 * Holds the option enums and numeric constants of the dimensioning tool in one static class, so
 * they are reached as Constants.Name without an instance.
 */
namespace DimensioningTool
{
	public static class Constants
	{
		/// <summary>
		/// Each enum sets its values explicitly from 0, so reordering members does not change their
		/// integers.
		/// </summary>
		public enum CastUnitAssemblyOptions
		{
			OnlyConcreteSteelParts = 0,
			AllParts = 1,
			AllPartsAndRebars = 2,
		};

		public enum CastUnitSelectionArea
		{
			Whole = 0,
			UpperHalf = 1,
			LowerHalf = 2,
			RightHalf = 3,
			LeftHalf = 4
		}

		public enum CombineOnOneLineHoles
		{
			All = 0,
			OnlySameSize = 1,
			CutPartName = 2,
			No = 3,
		};

		public enum CombineOnOneLineObjects
		{
			All = 0,
			MainPartName = 1,
			AssemblyPosition = 2,
			No = 3,
		};

		/// <summary>
		/// Puts the object and hole choices in one list after None, so its numbers differ from
		/// CombineOnOneLineObjects and CombineOnOneLineHoles.
		/// </summary>
		public enum CombineXMLElementValues
		{
			None = 0,
			ObjectsAll = 1,
			ObjectsName = 2,
			ObjectsPositionNumber = 3,
			HolesAll = 4,
			HolesSameSize = 5,
			HolesCutpartName = 6
		}

		public enum CombiningDirection
		{
			X = 0,
			Y = 1,
		};

		public enum ComponentObjects
		{
			ByReferencePoint = 0,
			AsSecondaryObjects = 1
		};

		public enum DimensionLineOrientation
		{
			Global = 0,
			Local = 1,
			Both = 2,
		};

		public enum DimensionLinePlacing
		{
			Below = 0,
			Above = 1,
			Left = 2,
			Right = 3
		};

		public enum DimensionToHor
		{
			Both = 0,
			Left = 1,
			Middle = 2,
			Right = 3,
		};

		public enum DimensionToVer
		{
			Both = 0,
			Bottom = 1,
			Middle = 2,
			Top = 3,
		};

		public enum DimensionType
		{
			Angular = 0,
			Straight = 1,
		};

		public enum MeasureFrom
		{
			CastUnitAssembly = 0,
			MainPart = 1,
			PartName = 2,
			Filter = 3,
		};

		public enum RoundHoles
		{
			Diameter = 0,
			Center = 1,
		};

		public enum WhatIsDimensioned
		{
			OverallDimensions = 0,
			EdgeShape = 1,
			SecondaryParts = 2,
			Holes = 3,
			Recesses = 4,
			DistanceToGrid = 5,
			Filter = 6,
			CastUnitOverallDim = 7,
			CastUnitEdgeShape = 8,
			CastUnitSecondaryParts = 9,
		}

		/// <summary>
		/// Equals 180 divided by pi; pi/2 radians times this gives 90 degrees.
		/// </summary>
		public const double RAD_TO_DEG = 57.29577951308232;
		/// <summary>
		/// Equals pi divided by 180, the inverse of RAD_TO_DEG.
		/// </summary>
		public const double DEG_TO_RAD = 0.017453292519943295;

		/// <summary>
		/// Stated in radians; 0.26 times RAD_TO_DEG is about 14.9 degrees.
		/// </summary>
		public const double SkewLineAngleTolerance = 0.26; // = 15 grad

		public const double PointToLineMinimalDistance = 1.0;

		public const int NumberOfScanningPlanes = 5;
	}
}
