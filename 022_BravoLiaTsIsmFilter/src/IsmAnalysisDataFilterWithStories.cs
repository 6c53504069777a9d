using System;

using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
	/// <summary>
	///   Provides an ISM data filter class that keeps the layers (stories) and their names.
	/// </summary>
	public class IsmAnalysisDataFilterWithStories
		: IsmBaseFilter
	{
		/// <summary>
		///   Initializes a new instance of the <see cref="IsmAnalysisDataFilterWithStories"/> class.
		/// </summary>
		public IsmAnalysisDataFilterWithStories()
		{
			// 
			// Layer ( Object Pag: 2400 )
			// 
			AddKeeperObjectType(IsmObjectType.eIsmLayer);
			// For layers, only the storey name is registered as a property in this filter.
			AddKeeperProperty(IsmObjectType.eIsmLayer, "Name");
		}
	}
}
