/*
 * Configures a filter directly on IsmBaseFilter, not on the rebar filter, adding a static manual
 * load case type with LoadCause and Name, then three manual load types.
 */
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmFilter;


namespace BravoLia.TsIsmFilter
{
  public class IsmAnalysisDataFilterWithLoads : IsmBaseFilter
  {
    public IsmAnalysisDataFilterWithLoads()
      : base()
    {
      base.AddKeeperObjectType(IsmObjectType.IsmStaticManualLoadCaseType);
				#region Datenelemente tragen
				base.AddKeeperProperty(	IsmObjectType.IsmStaticManualLoadCaseType, "LoadCause" );
				base.AddKeeperProperty(	IsmObjectType.IsmStaticManualLoadCaseType, "Name" );
      #endregion
      // These three types get no AddKeeperProperty call after them.
      base.AddKeeperObjectType(IsmObjectType.IsmManualPointLoadType);
      base.AddKeeperObjectType(IsmObjectType.IsmManualLineLoadType);
      base.AddKeeperObjectType(IsmObjectType.IsmManualSurfaceLoadType);
    }
  }
}
