/*
 * Returns the fixed assembly title as a constant string.
 */
namespace RebarGroupDimension.HardcodedTexts
{
	public static class AssemblyText
	{
		public static string AssemblyTitle
		{
			get { return "RebarGroupDimension"; }
		}
	}
}
