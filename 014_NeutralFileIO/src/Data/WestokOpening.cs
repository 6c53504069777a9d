/*
 * Extends a web opening with an infill kind, its thickness and an optional ring stiffener.
 */
namespace NeutralFileIO.Data
{
	internal class WestokOpening : WebOpening
	{
		public enum WestokInfillType
		{
			None,
			HalfTop,
			HalfBottom,
			HalfLeft,
			HalfRight,
			Full
		}

		public WestokInfillType InfillType { get; set; }

		public double InfillThickness { get; set; }

		public WestokRingStiffener RingStiffener { get; set; }
	}
}
