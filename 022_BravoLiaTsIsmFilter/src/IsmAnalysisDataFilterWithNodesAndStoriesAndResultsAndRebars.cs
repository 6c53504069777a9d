/*
 * Extends an inherited filter by registering reinforcement and design object types, each paired
 * with the property names listed for it. All of the work happens in the parameterless constructor.
 * It calls the inherited AddKeeperObjectType once per object type, then AddKeeperProperty once for
 * each property of that type, naming the type before its properties in every group. The base class
 * constructor runs first, so whatever it registers is already in place before these calls add to
 * it.
 */
using System;
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
	/// <summary>
	/// Because this class inherits, every registration the base constructor makes also applies
	/// here. The shown code only adds types and properties and removes none.
	/// </summary>
	public class IsmAnalysisDataFilterWithNodesAndStoriesAndResultsAndRebars
		: IsmAnalysisDataFilterWithNodesAndStoriesAndResults
	{
		/// <summary>
		/// Constructs a new instance of the IsmAnalysisDataFilterWithNodesAndStoriesAndResultsAndRebars class.
		/// </summary>
		public IsmAnalysisDataFilterWithNodesAndStoriesAndResultsAndRebars()
		{
			//
			// Bar ( Object Pag: 1830 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmBarGroup);
			// The bar group keeps just two properties. It is the only type in this class
			// registered with Name.
			AddKeeperProperty(IsmObjectType.eIsmBarGroup, "Name");
			AddKeeperProperty(IsmObjectType.eIsmBarGroup, "Diameter");

			//
			// BeamDesign ( Object Pag: 1850 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmBeamDesign);
			// Beam design has the longest list, twelve names in alphabetical order, and five of
			// them are bar counts.
			AddKeeperProperty(IsmObjectType.eIsmBeamDesign, "BottomBarCount");
			AddKeeperProperty(IsmObjectType.eIsmBeamDesign, "CornerBarCount");
			AddKeeperProperty(IsmObjectType.eIsmBeamDesign, "Depth");
			AddKeeperProperty(IsmObjectType.eIsmBeamDesign, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmBeamDesign, "LeftBarCount");
			AddKeeperProperty(IsmObjectType.eIsmBeamDesign, "Material");
			AddKeeperProperty(IsmObjectType.eIsmBeamDesign, "Members");
			AddKeeperProperty(IsmObjectType.eIsmBeamDesign, "RightBarCount");
			AddKeeperProperty(IsmObjectType.eIsmBeamDesign, "TAxis");
			AddKeeperProperty(IsmObjectType.eIsmBeamDesign, "TopBarCount");
			AddKeeperProperty(IsmObjectType.eIsmBeamDesign, "Use");
			AddKeeperProperty(IsmObjectType.eIsmBeamDesign, "Width");

			//
			// ColumnDesign ( Object Pag: 1100 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmColumnDesign);
			// Column design records bars through BarsPerLayer and LayerCount instead of the five
			// count names used for beam design, so the two designs share no count property name.
			AddKeeperProperty(IsmObjectType.eIsmColumnDesign, "BarsPerLayer");
			AddKeeperProperty(IsmObjectType.eIsmColumnDesign, "Depth");
			AddKeeperProperty(IsmObjectType.eIsmColumnDesign, "LayerCount");
			AddKeeperProperty(IsmObjectType.eIsmColumnDesign, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmColumnDesign, "Material");
			AddKeeperProperty(IsmObjectType.eIsmColumnDesign, "Members");
			AddKeeperProperty(IsmObjectType.eIsmColumnDesign, "TAxis");
			AddKeeperProperty(IsmObjectType.eIsmColumnDesign, "Use");
			AddKeeperProperty(IsmObjectType.eIsmColumnDesign, "Width");

			//
			// ColumnLineDesign ( Object Pag: 1170 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmColumnLineDesign);
			// Column line design keeps a single BarCount and, unlike column design, no Depth.
			AddKeeperProperty(IsmObjectType.eIsmColumnLineDesign, "BarCount");
			AddKeeperProperty(IsmObjectType.eIsmColumnLineDesign, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmColumnLineDesign, "Material");
			AddKeeperProperty(IsmObjectType.eIsmColumnLineDesign, "Members");
			AddKeeperProperty(IsmObjectType.eIsmColumnLineDesign, "TAxis");
			AddKeeperProperty(IsmObjectType.eIsmColumnLineDesign, "Use");
			AddKeeperProperty(IsmObjectType.eIsmColumnLineDesign, "Width");

			//
			// ExternalBarMark ( Object Pag: 231 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmExternalBarMark);
			// External bar mark pairs BarCount with Diameter. It is one of four types here that
			// keep Diameter, along with the bar group, RebarMark and RebarSetMark.
			AddKeeperProperty(IsmObjectType.eIsmExternalBarMark, "BarCount");
			AddKeeperProperty(IsmObjectType.eIsmExternalBarMark, "Diameter");
			AddKeeperProperty(IsmObjectType.eIsmExternalBarMark, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmExternalBarMark, "Material");
			AddKeeperProperty(IsmObjectType.eIsmExternalBarMark, "Members");
			AddKeeperProperty(IsmObjectType.eIsmExternalBarMark, "TAxis");
			AddKeeperProperty(IsmObjectType.eIsmExternalBarMark, "Use");
			AddKeeperProperty(IsmObjectType.eIsmExternalBarMark, "Width");

			//
			// FreeBar ( Object Pag: 800 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmFreeBar);
			// Free bar keeps BarPositions where the external bar mark keeps BarCount and Diameter.
			// Its other six names, LayoutPath, Material, Members, TAxis, Use and Width, match that
			// block.
			AddKeeperProperty(IsmObjectType.eIsmFreeBar, "BarPositions");
			AddKeeperProperty(IsmObjectType.eIsmFreeBar, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmFreeBar, "Material");
			AddKeeperProperty(IsmObjectType.eIsmFreeBar, "Members");
			AddKeeperProperty(IsmObjectType.eIsmFreeBar, "TAxis");
			AddKeeperProperty(IsmObjectType.eIsmFreeBar, "Use");
			AddKeeperProperty(IsmObjectType.eIsmFreeBar, "Width");

			//
			// GenericMark ( Object Pag: 2220 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmGenericMark);
			// Generic mark keeps only four properties: LayoutPath, Material, Members and Use.
			// These four appear in every group from beam design down to this one.
			AddKeeperProperty(IsmObjectType.eIsmGenericMark, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmGenericMark, "Material");
			AddKeeperProperty(IsmObjectType.eIsmGenericMark, "Members");
			AddKeeperProperty(IsmObjectType.eIsmGenericMark, "Use");

			//
			// InternalMeshMark ( Object Pag: 1860 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmInternalMeshMark);
			// From here to the end, every group keeps Id and SAxis and drops Members. Internal
			// mesh mark, lateral bar mark and both real designs register the same nine names in
			// the same order, so a change meant for all of them has to be repeated in each block.
			AddKeeperProperty(IsmObjectType.eIsmInternalMeshMark, "Id");
			AddKeeperProperty(IsmObjectType.eIsmInternalMeshMark, "TAxis");
			AddKeeperProperty(IsmObjectType.eIsmInternalMeshMark, "SAxis");
			AddKeeperProperty(IsmObjectType.eIsmInternalMeshMark, "Spacing");
			AddKeeperProperty(IsmObjectType.eIsmInternalMeshMark, "Depth");
			AddKeeperProperty(IsmObjectType.eIsmInternalMeshMark, "Width");
			AddKeeperProperty(IsmObjectType.eIsmInternalMeshMark, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmInternalMeshMark, "Material");
			AddKeeperProperty(IsmObjectType.eIsmInternalMeshMark, "Use");

			//
			// LateralBarMark ( Object Pag: 1160 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmLateralBarMark);
			AddKeeperProperty(IsmObjectType.eIsmLateralBarMark, "Id");
			AddKeeperProperty(IsmObjectType.eIsmLateralBarMark, "TAxis");
			AddKeeperProperty(IsmObjectType.eIsmLateralBarMark, "SAxis");
			AddKeeperProperty(IsmObjectType.eIsmLateralBarMark, "Spacing");
			AddKeeperProperty(IsmObjectType.eIsmLateralBarMark, "Depth");
			AddKeeperProperty(IsmObjectType.eIsmLateralBarMark, "Width");
			AddKeeperProperty(IsmObjectType.eIsmLateralBarMark, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmLateralBarMark, "Material");
			AddKeeperProperty(IsmObjectType.eIsmLateralBarMark, "Use");

			//
			// RealBeamDesign ( Object Pag: 1000 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmRealBeamDesign);
			// Real beam design keeps Spacing and SAxis, which beam design above keeps neither of.
			// The two beam types share only Depth, Width, TAxis, LayoutPath, Material and Use.
			AddKeeperProperty(IsmObjectType.eIsmRealBeamDesign, "Id");
			AddKeeperProperty(IsmObjectType.eIsmRealBeamDesign, "TAxis");
			AddKeeperProperty(IsmObjectType.eIsmRealBeamDesign, "SAxis");
			AddKeeperProperty(IsmObjectType.eIsmRealBeamDesign, "Spacing");
			AddKeeperProperty(IsmObjectType.eIsmRealBeamDesign, "Depth");
			AddKeeperProperty(IsmObjectType.eIsmRealBeamDesign, "Width");
			AddKeeperProperty(IsmObjectType.eIsmRealBeamDesign, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmRealBeamDesign, "Material");
			AddKeeperProperty(IsmObjectType.eIsmRealBeamDesign, "Use");

			//
			// RealColumnDesign ( Object Pag: 1270 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmRealColumnDesign);
			AddKeeperProperty(IsmObjectType.eIsmRealColumnDesign, "Id");
			AddKeeperProperty(IsmObjectType.eIsmRealColumnDesign, "TAxis");
			AddKeeperProperty(IsmObjectType.eIsmRealColumnDesign, "SAxis");
			AddKeeperProperty(IsmObjectType.eIsmRealColumnDesign, "Spacing");
			AddKeeperProperty(IsmObjectType.eIsmRealColumnDesign, "Depth");
			AddKeeperProperty(IsmObjectType.eIsmRealColumnDesign, "Width");
			AddKeeperProperty(IsmObjectType.eIsmRealColumnDesign, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmRealColumnDesign, "Material");
			AddKeeperProperty(IsmObjectType.eIsmRealColumnDesign, "Use");

			//
			// RebarMark ( Object Pag: 233 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmRebarMark);
			// Rebar mark keeps Diameter in place of Depth and Width. Otherwise its eight names
			// match, in order, those of the rebar set mark block below.
			AddKeeperProperty(IsmObjectType.eIsmRebarMark, "Id");
			AddKeeperProperty(IsmObjectType.eIsmRebarMark, "TAxis");
			AddKeeperProperty(IsmObjectType.eIsmRebarMark, "SAxis");
			AddKeeperProperty(IsmObjectType.eIsmRebarMark, "Spacing");
			AddKeeperProperty(IsmObjectType.eIsmRebarMark, "Diameter");
			AddKeeperProperty(IsmObjectType.eIsmRebarMark, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmRebarMark, "Material");
			AddKeeperProperty(IsmObjectType.eIsmRebarMark, "Use");

			//
			// RebarSetMark ( Object Pag: 2270 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmRebarSetMark);
			AddKeeperProperty(IsmObjectType.eIsmRebarSetMark, "Id");
			AddKeeperProperty(IsmObjectType.eIsmRebarSetMark, "TAxis");
			AddKeeperProperty(IsmObjectType.eIsmRebarSetMark, "SAxis");
			AddKeeperProperty(IsmObjectType.eIsmRebarSetMark, "Spacing");
			AddKeeperProperty(IsmObjectType.eIsmRebarSetMark, "Diameter");
			AddKeeperProperty(IsmObjectType.eIsmRebarSetMark, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmRebarSetMark, "Material");
			AddKeeperProperty(IsmObjectType.eIsmRebarSetMark, "Use");

			//
			// StirrupMark ( Object Pag: 2420 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmStirrupMark);
			// Stirrup mark is the only type here that keeps Length, and it keeps none of Depth,
			// Width or Diameter.
			AddKeeperProperty(IsmObjectType.eIsmStirrupMark, "Id");
			AddKeeperProperty(IsmObjectType.eIsmStirrupMark, "TAxis");
			AddKeeperProperty(IsmObjectType.eIsmStirrupMark, "SAxis");
			AddKeeperProperty(IsmObjectType.eIsmStirrupMark, "Spacing");
			AddKeeperProperty(IsmObjectType.eIsmStirrupMark, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmStirrupMark, "Material");
			AddKeeperProperty(IsmObjectType.eIsmStirrupMark, "Length");
			AddKeeperProperty(IsmObjectType.eIsmStirrupMark, "Use");

			//
			// SurfaceReinforcementBar ( Object Pag: 820 )
			//
			AddKeeperObjectType(IsmObjectType.eIsmSurfaceReinforcementBar);
			// Surface reinforcement bar adds BarShape, which no other type here keeps. Like every
			// property name in this constructor, it is passed as a plain string, so a misspelling
			// is not caught by the compiler.
			AddKeeperProperty(IsmObjectType.eIsmSurfaceReinforcementBar, "Id");
			AddKeeperProperty(IsmObjectType.eIsmSurfaceReinforcementBar, "TAxis");
			AddKeeperProperty(IsmObjectType.eIsmSurfaceReinforcementBar, "SAxis");
			AddKeeperProperty(IsmObjectType.eIsmSurfaceReinforcementBar, "Spacing");
			AddKeeperProperty(IsmObjectType.eIsmSurfaceReinforcementBar, "BarShape");
			AddKeeperProperty(IsmObjectType.eIsmSurfaceReinforcementBar, "LayoutPath");
			AddKeeperProperty(IsmObjectType.eIsmSurfaceReinforcementBar, "Material");
			AddKeeperProperty(IsmObjectType.eIsmSurfaceReinforcementBar, "Use");

		}
	}
}
