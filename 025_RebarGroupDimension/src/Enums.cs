/*
 * Declares the option sets that the plugin's settings and drawing code choose from, as plain
 * integer-backed enums numbered from 0 in declaration order. Several members are set equal to an
 * earlier member, so they add a name but no new value, and a switch cannot list such a member and
 * its target as separate cases.
 */
using System.Windows.Forms;

using Tekla.Structures;
using Tekla.Structures.Datatype;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Model;
using Tekla.Structures.Drawing;
using Tekla.Structures.Model.UI;

using TSG = Tekla.Structures.Geometry3d;
using TSMUI = Tekla.Structures.Model.UI;

namespace RebarGroupDimension
{
	/// <summary>
	/// ParallelWithAxis and ParallelWithAxisPos are both 0, so the values run 0, 0, 1, 2, 3, 4, 5,
	/// 6, and Vertical is 6.
	/// </summary>
	public enum AngleDirectionTypes
	{
		ParallelWithAxis,
		ParallelWithAxisPos = ParallelWithAxis,
		ParallelWithAxisNeg,
		PerpendicularToAxis,
		AngledAxisPos,
		AngledAxisNeg,
		Horizontal,
		Vertical,
	}
	
	public enum AnnotationTypes
	{
		NoDimensionSets,
		DimlinesOnly,
		DimlinesBetween,
		DimlinesBetweenLeft,
		DimlinesBetweenRight,
		DimlinesAll,
		DimlinesOnlyRadialLines,
		DimlinesBetweenRadialLines,
		DimlinesBetweenLeftRadialLines,
		DimlinesBetweenRightRadialLines,
		DimlinesAllRadialLines,
		DimlinesMark,
	}
	
	// typ kotovoci car rebroveho vedeni od betonu a rebra
	public enum ConcreteLineDistanceToTypeTypes
	{
		Empty,
		FromLineL,
		FromLineLS,
		FromConcreteL,
		FromConcreteLS,
		OnlySymbol,
	}
	
	public enum DimLineSpacingType
	{
		None,
		SpaceBelow,
		Dimension,
	}

	public enum DrawLineUsingTypes
	{
		Rebar,
		Group,
		Concrete,
	}

	public enum DrawLinesToRebasTypesTypes
	{
		LinesToAllRebars,
		OneLineToGroup,
		OneLineToGroupVisualizedOnly,
		/// <summary>
		/// OneLineToRebar and AllRadialLines are both 0, the value of LinesToAllRebars, so a stored
		/// 0 reads back as any of the three names; Enum.ToString does not promise which of them it
		/// returns.
		/// </summary>
		OneLineToRebar = LinesToAllRebars,
		AllRadialLines = LinesToAllRebars,
	}
	
	public enum ExtraMarksGroupPlacingType
	{
		AboveDimensionLine,
		AboveWithDistanceFromDimensionLine,
		CenteredWithDistanceFromDimensionLine,
		Centered,
		BelowWithDistanceFromDimesnionLine,
		BelowDimensionLine,
	}

	public enum ExtremaCountType
	{
		None,
		MainPartExtrema,
		GroupDirectionExtrema,
		GroupDirectionPartIntersect,
		GroupDirectionPartIntersectOpenings,
	}

	public enum GroupingToleranceMeasuringType
	{
		GroupWidth,
		RebarDistance,
		/// <summary>
		/// ModelSize is 0, the same value as GroupWidth; RebarDistance stays 1.
		/// </summary>
		ModelSize = GroupWidth,
	}

	public enum LabelOrientationSourceType
	{
		Normal,
		Radial,
	}
	
	/// <summary>The mark items by their codes in the mark item strings.</summary>
	public enum MarkItemType
	{
		Name,
		Size,
		Grade,
		Class,
		Length,
		Number,
		Position,
	}

	public enum NormalLabelOrientationType
	{
		ParallelBelow,
		PerpendBelow,
		AngledPos,
		AngledNeg,
		Horizontal,
	}

	public enum PlaceNotePositionNumberType
	{
		Empty,
		Not,
		PositionNumberLeft,
		PositionNumberRight,
		PositionNumberTop,
		PositionNumberDown,
	}
	
	public enum PositionNumberFrameType
	{
		None,
		Circle,
		Ellipse,
		Rectangular,
	}
	
	public enum RadialLabelOrientationType
	{
		CircleParallelBelow,
		CircleParallelBehind,
		CircleParallelBefore,
		CirclePerpendBelow,
		CircleAngledNeg,
		CircleAngledPos,
		CircleHorizontal,
		CircleVertical,
		ParallelBelow,
		PerpendBelow,
		AngledNeg,
		AngledPos,
		ParallelAbove,
		/// <summary>
		/// Vertical is 7, the value of CircleVertical; because it comes last, it does not shift the
		/// numbering of the members above it.
		/// </summary>
		Vertical = CircleVertical,
	}

	public enum RangeReinforcementRebarType
	{
		None,
		SingleRebar,
		RebarGroup,
	}

	// typ kotovaci cary rebroveho vedeni od rebro nebo rebroveho balu
	public enum RebarGroupLineDistanceTypes
	{
		Empty,
		FromDimlineL,
		FromDimlineLS,
		FromConcreteL,
		FromConcreteLS,
		FromRebarL,
		FromRebarLS,
		OnlySymbol,
	}

	public enum RebarVisibilityTypes
	{
		All,
		Visible,
		NotVisible,
	}

	/// <summary>
	/// None, SingleRebar and RebarGroup are 0, 1 and 2 here, as in RangeReinforcementRebarType, so
	/// a cast between the two types keeps those names; RebarSet, which is 3, has no counterpart
	/// there.
	/// </summary>
	public enum ReinforcementType
	{
		None,
		SingleRebar,
		RebarGroup,
		RebarSet,
	}

	// typ car spojujicich rebra od betonu
	public enum VLinesToRebarTypeTypes
	{
		None,
		Type1Full,
		Type1Border,
		Type2Full,
		Type2Border,
		Type3Full,
		Type3Border,
	}
	
	public enum WhichGroupRangeItemType
	{
		AllGroups,
		FirstGroup,
	}
}
