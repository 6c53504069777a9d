namespace NeutralFileIO.Tools
{
	/// <summary>A point or vector of the section shapes, read from the polygon vertices.</summary>
	public class Xyz
	{
		public Xyz(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public double X { get; set; }

		public double Y { get; set; }

		public double Z { get; set; }

		public Xyz Subtract(Xyz other)
		{
			return new Xyz(X - other.X, Y - other.Y, Z - other.Z);
		}

		public static Xyz operator *(Xyz xyz, double factor)
		{
			return new Xyz(xyz.X * factor, xyz.Y * factor, xyz.Z * factor);
		}
	}

	/// <summary>A point of a section in its own plane.</summary>
	public class Uv
	{
		public Uv()
		{
		}

		public Uv(double u, double v)
		{
			U = u;
			V = v;
		}

		public double U { get; set; }

		public double V { get; set; }
	}
}
