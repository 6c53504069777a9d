/*
 * Pairs a Guid with a storey number, where -1 means no storey. It can be parsed from text holding
 * either a bare guid or a guid followed by "-" and an integer. ToString writes the same form back
 * in uppercase, so the two round-trip. Equality and hashing use both parts.
 */
using System;

namespace NeutralFileIO.Structs
{
	public struct OrionGuid
	{
		readonly int storey;
		readonly Guid guid;

		public OrionGuid(string guidString)
		{
			this.guid = Guid.Empty;
			this.storey = -1;

			// is guid only
			Guid g;
			// A bare guid parses here and leaves the storey at -1, so it is never read as carrying
			// a suffix.
			if (Guid.TryParse(guidString, out g))
			{
				this.guid = g;
				this.storey = -1;
				return;
			}

			// possible guid with component number
			int index = guidString.LastIndexOf('-');
			int co;
			// If either part fails to parse, the value stays equal to Empty.
			if ((index > 0) && Guid.TryParse(guidString.Substring(0, index), out g) && int.TryParse(guidString.Substring(index + 1), out co))
			{
				this.guid = g;
				this.storey = co;
			}
		}

		public OrionGuid(Guid guid, int storey)
		{
			this.guid = guid;
			this.storey = storey;
		}

		public static OrionGuid Empty
		{
			get
			{
				return new OrionGuid(Guid.Empty, -1);
			}
		}

		public static OrionGuid NewOrionGuid()
		{
			return new OrionGuid(Guid.NewGuid(), -1);
		}

		public override bool Equals(Object obj)
		{
			if (null == obj)
			{
				return false;
			}

			if (GetType() != obj.GetType())
			{
				return false;
			}

			return Equals((OrionGuid)obj);
		}

		public bool Equals(OrionGuid p)
		{
			return ((guid == p.guid) && (storey == p.storey));
		}

		public override int GetHashCode()
		{
			// Multiply-and-add mixing with 17 and 37, so two values that differ only in storey
			// still tend to hash apart.
			int hash = 17;
			hash = hash * 37 + guid.GetHashCode();
			hash = hash * 37 + storey.GetHashCode();
			return hash;
		}

		public bool IsEmpty()
		{
			return ((Guid.Empty == guid) && (storey == -1));
		}

		public bool IsGenerated()
		{
			// True for any storey of zero or more, as from the suffixed text form or from the
			// two-argument constructor.
			return (storey >= 0);
		}

		public override string ToString()
		{
			string ggg = guid.ToString().ToUpper();
			if (storey >= 0)
				ggg += ("-" + storey);
			return ggg;
		}
	}
}
