using System;
using System.Collections.Generic;

namespace Tekla.BIM.Toolkit
{
	/// <summary>
	/// Compares objects on reference level in a HashSet
	/// </summary>
	public class ObjectReferenceComparer : IEqualityComparer<object>
	{
		private readonly Func<object, int> getHasCodeFunc;

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectReferenceComparer"/> class.
		/// </summary>
		/// <param name="getHasCodeFunc">Optional function to get the hash code. By default value.GetHashCode is used.</param>
		public ObjectReferenceComparer(Func<object, int> getHasCodeFunc = null)
		{
			this.getHasCodeFunc = getHasCodeFunc;
		}

		/// <summary>
		/// Equality is identity only. Two distinct objects whose Equals returns true are still kept
		/// as separate entries in a set.
		/// </summary>
		bool IEqualityComparer<object>.Equals(object x, object y)
		{
			return object.ReferenceEquals(x, y);
		}

		/// <summary>
		/// Returns a hash code for the specified object, using the optional hash code function
		/// if given, otherwise the object's own GetHashCode.
		/// </summary>
		/// <param name="obj">An System.Object, or null.</param>
		/// <returns>
		/// A 32-bit signed integer hash code.
		/// </returns>
		public int GetHashCode(object obj)
		{
			// A custom function must return the same code every time for the same reference, or
			// lookups miss. Without one, a null obj throws NullReferenceException from
			// GetHashCode.
			if (this.getHasCodeFunc != null)
			{
				return this.getHasCodeFunc(obj);
			}
			else
			{
				return obj.GetHashCode();
			}
		}
	}
}
