/*
 * Holds the settings for a macro with many cells.
 */
namespace NeutralFileIO.Data
{
	public class WestokData : Macro
	{
		public int NumberOfCells { get; set; }

		public double Diameter { get; set; }

		public double Pitch { get; set; }

		public string UpperSection { get; set; }

		public string LowerSection { get; set; }

		public double SetbackR { get; set; }

		public double SetbackL { get; set; }

		public double S1 { get; set; }

		public WestokData(string name) : base(name)
		{
			// Marks this macro with the Westok macro type.
			Type = MacroType.Westok;
		}
	}
}
