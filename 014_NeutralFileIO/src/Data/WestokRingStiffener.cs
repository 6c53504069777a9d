/*
 * Holds the thickness and length of a ring stiffener.
 */
namespace NeutralFileIO.Data
{
	public class WestokRingStiffener
	{
		public double Thickness { get; set; }

		public double Length { get; set; }
	}
}
