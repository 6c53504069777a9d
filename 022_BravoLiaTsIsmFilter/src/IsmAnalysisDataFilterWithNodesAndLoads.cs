/*
 * Registers object types with the filter, plus property names for two of them, through calls
 * inherited from IsmBaseFilter. All of this happens in the constructor, after the base constructor
 * has run.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
	/// <summary>
	/// Derives directly from IsmBaseFilter, so the only registrations it holds are these and
	/// whatever the base constructor adds.
	/// </summary>
	public class IsmAnalysisDataFilterWithNodesAndLoads : IsmBaseFilter
	{
		public IsmAnalysisDataFilterWithNodesAndLoads()
			: base()
		{
			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_DiaphragmSupport); // 1475 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DiaphragmSupport, "Location");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DiaphragmSupport, "Members");
			// The six stiffness names cover a translation value and a rotation value for each of
			// the R, S and T axes.
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DiaphragmSupport, "RAxisTranslationStiffness");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DiaphragmSupport, "SAxisTranslationStiffness");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DiaphragmSupport, "TAxisTranslationStiffness");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DiaphragmSupport, "RAxisRotationStiffness");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DiaphragmSupport, "SAxisRotationStiffness");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_DiaphragmSupport, "TAxisRotationStiffness");

			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_LoadCaseStatic); // 1200 
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_LoadCaseStatic, "LoadCause");
			this.AddKeeperProperty(IsmObjectType.IsmObjectType_LoadCaseStatic, "Name");

			// These three types are registered with no property names.
			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_DiaphragmSupportGroup); // 1400 

			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_AbstractLoad); // 400 

			this.AddKeeperObjectType(IsmObjectType.IsmObjectType_LoadCombinationStatic); // 2600 
		}
	}
}
