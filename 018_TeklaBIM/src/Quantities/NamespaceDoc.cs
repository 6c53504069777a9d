using System.Runtime.CompilerServices;

namespace Tekla.BIM.Quantities
{
	/// <summary>
	/// This class is only added to ensure NamespaceSummaryGenerator.exe will generate a summary file
	/// for this library.
	/// </summary>
	[CompilerGenerated]
	internal class NamespaceDoc
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NamespaceDoc"/> class.
		/// </summary>
		public NamespaceDoc()
		{
		}
	}
}
