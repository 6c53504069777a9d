/*
 * Adds reinforcement object types to the IsmAnalysisDataFilterWithNodes configuration: fifteen
 * types, each with the property names to keep. The constructor chains to base(), so the parent's
 * registrations are made first and these calls add to them. Each block calls AddKeeperObjectType
 * for its type and then AddKeeperProperty once per property name. Property names are plain
 * strings, so the compiler does not catch a misspelled one. Every type except
 * CouplingRebarStandard keeps LayoutPath, Material and Use.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
	/// <summary>
	/// Inherits from IsmAnalysisDataFilterWithNodes rather than IsmBaseFilter, so whatever the
	/// parent registers is included without being repeated here.
	/// </summary>
	public class IsmAnalysisDataFilterWithNodesAndRebars : IsmAnalysisDataFilterWithNodes
	{
		/// <summary>
		/// The whole configuration is built during construction, and this class adds nothing
		/// afterwards, so changing the kept set means editing this list.
		/// </summary>
		public IsmAnalysisDataFilterWithNodesAndRebars()
			: base()
		{
			// CouplingRebarStandard keeps only Name and Diameter. It is the one type in this list
			// without LayoutPath, Material or Use.
			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_CouplingRebarStandard); // 1830 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_CouplingRebarStandard, "Name");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_CouplingRebarStandard, "Diameter");

			// The rectangular frame keeps twelve properties, listed alphabetically: a bar count
			// for each of Top, Bottom, Left and Right, plus CornerBarCount, with Depth and Width
			// for the size.
			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_DPRebarRectangularFrame); // 1850 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarRectangularFrame, "BottomBarCount");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarRectangularFrame, "CornerBarCount");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarRectangularFrame, "Depth");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarRectangularFrame, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarRectangularFrame, "LeftBarCount");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarRectangularFrame, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarRectangularFrame, "Members");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarRectangularFrame, "RightBarCount");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarRectangularFrame, "TAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarRectangularFrame, "TopBarCount");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarRectangularFrame, "Use");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarRectangularFrame, "Width");

			// DPRebarArr keeps the frame's Depth, Width, TAxis, Members, LayoutPath, Material and
			// Use, but uses BarsPerLayer and LayerCount in place of the five bar-count names.
			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_DPRebarArr); // 1100 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArr, "BarsPerLayer");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArr, "Depth");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArr, "LayerCount");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArr, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArr, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArr, "Members");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArr, "TAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArr, "Use");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArr, "Width");

			// DPRebarPerimetersArr and RebarPerimeter share BarCount, LayoutPath, Material,
			// Members, TAxis, Use and Width. RebarPerimeter also keeps Diameter, and neither keeps
			// Depth.
			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_DPRebarPerimetersArr); // 1170 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarPerimetersArr, "BarCount");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarPerimetersArr, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarPerimetersArr, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarPerimetersArr, "Members");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarPerimetersArr, "TAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarPerimetersArr, "Use");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarPerimetersArr, "Width");

			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_RebarPerimeter); // 231 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarPerimeter, "BarCount");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarPerimeter, "Diameter");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarPerimeter, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarPerimeter, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarPerimeter, "Members");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarPerimeter, "TAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarPerimeter, "Use");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarPerimeter, "Width");

			// DPRebarArbitray keeps BarPositions instead of a count. Its other names (LayoutPath,
			// Material, Members, TAxis, Use and Width) match DPRebarPerimetersArr.
			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_DPRebarArbitray); // 800 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArbitray, "BarPositions");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArbitray, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArbitray, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArbitray, "Members");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArbitray, "TAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArbitray, "Use");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarArbitray, "Width");

			// Of the types that keep Members, RebarSurfaceTrimmed has the smallest set:
			// LayoutPath, Material, Members and Use, with no axis or size property.
			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_RebarSurfaceTrimmed); // 2220 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarSurfaceTrimmed, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarSurfaceTrimmed, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarSurfaceTrimmed, "Members");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarSurfaceTrimmed, "Use");

			// From here to the end, every type keeps Id, TAxis, SAxis and Spacing, and none keeps
			// Members. DPRebarLine, DPRebarStrand, DevelopmentPlateRebar and DPRebarParasitic
			// register the same nine names in the same order, so keeping them in step means
			// editing all four blocks.
			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_DPRebarLine); // 1860 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarLine, "Id");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarLine, "TAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarLine, "SAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarLine, "Spacing");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarLine, "Depth");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarLine, "Width");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarLine, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarLine, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarLine, "Use");

			// Same nine names, in the same order, as the DPRebarLine block.
			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_DPRebarStrand); // 1160 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarStrand, "Id");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarStrand, "TAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarStrand, "SAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarStrand, "Spacing");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarStrand, "Depth");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarStrand, "Width");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarStrand, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarStrand, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarStrand, "Use");

			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_DevelopmentPlateRebar); // 1000 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DevelopmentPlateRebar, "Id");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DevelopmentPlateRebar, "TAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DevelopmentPlateRebar, "SAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DevelopmentPlateRebar, "Spacing");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DevelopmentPlateRebar, "Depth");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DevelopmentPlateRebar, "Width");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DevelopmentPlateRebar, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DevelopmentPlateRebar, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DevelopmentPlateRebar, "Use");

			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_DPRebarParasitic); // 1270 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarParasitic, "Id");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarParasitic, "TAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarParasitic, "SAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarParasitic, "Spacing");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarParasitic, "Depth");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarParasitic, "Width");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarParasitic, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarParasitic, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DPRebarParasitic, "Use");

			// RebarStirrup and RebarLightweightTie share eight names: Id, TAxis, SAxis, Spacing,
			// LayoutPath, Material and Use, with Diameter taking the place of Depth and Width.
			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_RebarStirrup); // 233 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarStirrup, "Id");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarStirrup, "TAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarStirrup, "SAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarStirrup, "Spacing");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarStirrup, "Diameter");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarStirrup, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarStirrup, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarStirrup, "Use");

			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_RebarLightweightTie); // 2270 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarLightweightTie, "Id");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarLightweightTie, "TAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarLightweightTie, "SAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarLightweightTie, "Spacing");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarLightweightTie, "Diameter");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarLightweightTie, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarLightweightTie, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_RebarLightweightTie, "Use");

			// LinearRebar keeps Length and registers none of Depth, Width or Diameter.
			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_LinearRebar); // 2420 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_LinearRebar, "Id");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_LinearRebar, "TAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_LinearRebar, "SAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_LinearRebar, "Spacing");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_LinearRebar, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_LinearRebar, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_LinearRebar, "Length");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_LinearRebar, "Use");

			// ReinforcementPatternRebar is the only type here that keeps BarShape. Apart from that
			// it has LinearRebar's names, minus Length.
			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_ReinforcementPatternRebar); // 820 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_ReinforcementPatternRebar, "Id");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_ReinforcementPatternRebar, "TAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_ReinforcementPatternRebar, "SAxis");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_ReinforcementPatternRebar, "Spacing");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_ReinforcementPatternRebar, "BarShape");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_ReinforcementPatternRebar, "LayoutPath");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_ReinforcementPatternRebar, "Material");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_ReinforcementPatternRebar, "Use");
		}
	}
}
