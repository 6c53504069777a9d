/*
 * Describes an opening in a web: its shape, position, depth and breadth, plus optional top and
 * bottom stiffeners.
 */
namespace NeutralFileIO.Data
{
	internal class WebOpening
	{
		public enum OpeningType
		{
			Circular,
			Rectangular,
			Elongated,
		}

		public OpeningType Type { get; set; }

		public double DistAlong { get; set; }

		public double DistDown { get; set; }

		public double Depth { get; set; }

		public double Breadth { get; set; }

		/// <summary>
		/// Each stiffener records its side, thickness, width, length and offset, and may be null.
		/// </summary>
		public WebOpeningRectangularStiffener TopStiffener { get; set; }

		public WebOpeningRectangularStiffener BottomStiffener { get; set; }
	}

	public class WebOpeningRectangularStiffener
	{
		public enum StiffenerSide
		{
			None,
			Left,
			Right,
			Both
		}

		public StiffenerSide Side { get; set; }

		public double Thickness { get; set; }

		public double Width { get; set; }

		public double Length { get; set; }

		public double Offset { get; set; }
	}
}
