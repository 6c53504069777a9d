namespace WeldPathDrawing
{
	/// <summary>
	/// How a weld segment lies to the view: along its plane, seen end-on, or neither.
	/// </summary>
	public enum Alignment
	{
		Parallel,
		Perpendicular,
		Otherwise,
	}

	/// <summary>
	/// The joint at a weld segment: a seam (an edge of both parts), a tee (an edge of one part on a face of the other) or other.
	/// </summary>
	public enum SegmentCondition
	{
		Seam,
		Tee,
		Other,
	}

	/// <summary>
	/// Whether a stretch of weld is seen or hidden behind a part.
	/// </summary>
	public enum Visibility
	{
		Visible,
		Hide,
	}

	/// <summary>
	/// How a weld segment lies on a part: along one of its edges or in one of its faces.
	/// </summary>
	public enum TypeDirection
	{
		Collinear,
		Coplanar,
	}
}
