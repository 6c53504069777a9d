/*
 * Holds a segment's start and end as Xyz. Setting either end also refreshes a Point copy in Point1
 * or Point2 for subclasses. Evaluate returns the end-minus-start vector scaled by ratio, which is
 * an offset from the start: start (2,0,0), end (10,0,0) and ratio 0.5 give (4,0,0). Arc adds an
 * arc point and flag and repeats the same computation through the public properties.
 */
using Tekla.Structures.Geometry3d;

namespace NeutralFileIO.Tools
{
	public abstract class Curve
	{
		private Xyz endPoint;
		private Xyz startPoint;

		protected Curve(Xyz p1, Xyz p2)
		{
			// Assigning through the properties rather than the fields also fills Point1 and
			// Point2.
			this.StartPoint = p1;
			this.EndPoint = p2;
		}

		public Xyz EndPoint
		{
			get { return this.endPoint; }
			set
			{
				this.endPoint = value;
				this.Point2 = new Point(value.X, value.Y, value.Z);
			}
		}

		public Xyz StartPoint
		{
			get { return this.startPoint; }
			set
			{
				this.startPoint = value;
				this.Point1 = new Point(value.X, value.Y, value.Z);
			}
		}

		protected Point Point1 { get; set; }
		protected Point Point2 { get; set; }

		internal virtual Xyz Evaluate(double ratio, bool something)
		{
			Xyz vec = endPoint.Subtract(startPoint);
			vec *= ratio;
			return vec;
		}

		/// <summary>
		/// 0 gives the start and 1 gives the end; any other number returns null.
		/// </summary>
		internal Xyz GetEndPoint(int endNumber)
		{
			if (endNumber == 0)
				return this.startPoint;
			if (endNumber == 1)
				return this.endPoint;
			return null;
		}
	}

	internal class Arc : Curve
	{
		/// <summary>
		/// Only p1 and p2 become the ends; p3 is kept as ArcPoint, and Center and Radius are left
		/// at their defaults.
		/// </summary>
		public Arc(Xyz p1, Xyz p2, Xyz p3, int arcFlag)
			: base(p1, p2)
		{
			this.ArcPoint = p3;
			this.ArcFlag = arcFlag;
		}

		public int ArcFlag { get; set; }
		public Xyz ArcPoint { get; set; }
		public Xyz Center { get; set; }
		public double Radius { get; set; }

		internal override Xyz Evaluate(double ratio, bool something)
		{
			Xyz vec = EndPoint.Subtract(StartPoint);
			vec *= ratio;
			return vec;
		}
	}
}
