/*
 * Holds a named cross-section made of a shape code and a list of named numeric parameters, and
 * turns it into a profile name string. The parameters come from a comma-separated "name=value"
 * string given to the constructor, or from later AddNewParam calls. ConvertToTeklaProfile passes
 * the lower-cased shape code to six converter groups in a fixed order. The first group that
 * recognises the code builds the name from parameters fetched through GetParValue. A missing
 * parameter makes GetParValue throw, and ConvertToTeklaProfile catches that and returns an empty
 * string.
 */
using System;
using System.Collections.Generic;

namespace NeutralFileIO.Data
{
	public class UserProfile
	{
		private readonly string profShape;

		/// <summary>
		/// secParNames and secParValues are parallel lists: the value at index i belongs to the
		/// name at index i.
		/// </summary>
		private readonly List<string> secParNames;

		private readonly List<double> secParValues;

		private string profName;

		/// <summary>
		/// Each read returns a new array copy, so changes made by a caller do not reach the
		/// profile.
		/// </summary>
		public string[] SectionParNames => secParNames.ToArray();

		public double[] SectionParValues => secParValues.ToArray();

		public string SectionName
		{
			get
			{
				return profName;
			}
			set
			{
				profName = value;
			}
		}

		public string SectionShape => profShape;

		public UserProfile(string secName, string secShape, string secParameters)
		{
			profName = secName;
			profShape = secShape;
			string[] array = secParameters.Split(',');
			secParValues = new List<double>();
			secParNames = new List<string>();
			string[] array2 = array;
			foreach (string text in array2)
			{
				string[] array3 = text.Split('=');
				AddNewParam(array3[0], Convert.ToDouble(array3[1]));
			}
		}

		public UserProfile(string secName, string secShape)
		{
			profName = secName;
			profShape = secShape;
			secParValues = new List<double>();
			secParNames = new List<string>();
		}

		/// <summary>
		/// Adds the name and the value together so the two parallel lists keep the same length and
		/// order. Duplicate names are accepted.
		/// </summary>
		public void AddNewParam(string parName, double parValue)
		{
			if (secParValues.Count == secParNames.Count)
			{
				secParValues.Add(parValue);
				secParNames.Add(parName);
			}
			else
			{
				throw new Exception("Convert section error");
			}
		}

		/// <summary>
		/// List.IndexOf compares names case-sensitively, so "t" and "T" are different parameters.
		/// With duplicate names, the first one wins. The throw on a missing name is what makes a
		/// converter abort.
		/// </summary>
		public double GetParValue(string parName)
		{
			int index = secParNames.IndexOf(parName);
			if (index < 0)
			{
				throw new Exception("Convert section error");
			}
			return secParValues[index];
		}

		/// <summary>
		/// When the name is absent, value is left as the caller passed it, so a default set
		/// beforehand survives.
		/// </summary>
		public bool TryGetParValue(string parName, ref double value)
		{
			bool result = false;
			int index = secParNames.IndexOf(parName);
			if (index >= 0)
			{
				result = true;
				value = secParValues[index];
			}

			return result;
		}

		/// <summary>
		/// The groups are tried in the order hollow, cold rolled, generic, fabricated, rolled,
		/// other, and the first that returns true supplies the result.
		/// </summary>
		public string ConvertToTeklaProfile()
		{
			string profileName = string.Empty;
			try
			{
				if (ConvertHollowUserProfileToTeklaProfile(ref profileName))
				{
					return profileName;
				}
				if (ConvertColdRolledUserProfileToTeklaProfile(ref profileName))
				{
					return profileName;
				}
				if (ConvertGenericShapeUserProfileToTeklaProfile(ref profileName))
				{
					return profileName;
				}
				if (ConvertFabricatedUserProfileToTeklaProfile(ref profileName))
				{
					return profileName;
				}
				if (ConvertRolledUserProfilesToTeklaProfile(ref profileName))
				{
					return profileName;
				}
				if (ConvertOtherUserProfileToTeklaProfile(ref profileName))
				{
					return profileName;
				}
			}
			catch (Exception)
			{
			}

			// This is reached for an unknown shape code, or after an exception is swallowed. In
			// both cases profileName is still empty, because each converter assigns it only after
			// the whole string has been built.
			return profileName;
		}

		private bool ConvertOtherUserProfileToTeklaProfile(ref string profileName)
		{
			bool result = true;
			// Lower-casing lets shape codes match whatever their case in the source data.
			switch (profShape.ToLower())
			{
				// Example: D=300, B=150, t=10, T=20 gives "RECTCB300*150-70*280", since (150-10)/2
				// is 70 and 300-20 is 280.
				case "cbeam":
					profileName = string.Format("RECTCB{0}*{1}-{2}*{3}", GetParValue("D"), GetParValue("B"),
						(GetParValue("B") - GetParValue("t")) / 2.0, GetParValue("D") - GetParValue("T"));
					break;
				// Uses the same pattern as "cbeam", but takes B1 and d in place of t and T.
				case "plcap":
					profileName = string.Format("RECTCB{0}*{1}-{2}*{3}", GetParValue("D"), GetParValue("B"),
						(GetParValue("B") - GetParValue("B1")) / 2.0, GetParValue("D") - GetParValue("d"));
					break;
				default:
					result = false;
					break;
			}

			return result;
		}

		private bool ConvertRolledUserProfilesToTeklaProfile(ref string profileName)
		{
			bool result = true;
			switch (profShape.ToLower())
			{
				case "rsj":
				case "ub":
					profileName = GetUniversalBeamUserProfile();
					break;
				case "rsa":
					profileName = GetRolledSteelAngleUserProfile();
					break;
				case "rsc":
					profileName = GetRolledSteelChannelUserProfile();
					break;
				default:
					result = false;
					break;
			}

			return result;
		}

		private bool ConvertFabricatedUserProfileToTeklaProfile(ref string profileName)
		{
			bool result = true;
			switch (profShape.ToLower())
			{
				case "asb":
				case "pg":
					profileName = GetPlateGirderUserProfile();
					break;
				case "pg_fab":
					profileName = GetFabsecUserProfile();
					break;
				case "pg_wstk":
					profileName = GetWestokPlateGirderUserProfile();
					break;
				case "westok":
					profileName = GetWestokUserProfile();
					break;
				default:
					result = false;
					break;
			}

			return result;
		}

		private bool ConvertGenericShapeUserProfileToTeklaProfile(ref string profileName)
		{
			bool result = true;
			switch (profShape.ToLower())
			{
				case "rect":
					profileName = GetRectangularUserProfile();
					break;
				case "flat":
					profileName = GetFlatUserProfile();
					break;
				case "circ":
					profileName = GetCircularUserProfile();
					break;
				case "tee":
				case "tsec":
					profileName = GetTeeUserProfile();
					break;
				case "ellipse":
					profileName = GetEllipseUserProfile();
					break;
				default:
					result = false;
					break;
			}

			return result;
		}

		private bool ConvertColdRolledUserProfileToTeklaProfile(ref string profileName)
		{
			bool result = true;
			switch (profShape.ToLower())
			{
				case "metc":
					profileName = GetMetsecChannelUserProfile();
					break;
				case "alb_eb":
					profileName = GetAlbionEavesBeamUserProfile();
					break;
				case "metz":
					profileName = GetMetsecZUserProfile();
					break;
				default:
					result = false;
					break;
			}

			return result;
		}

		private bool ConvertHollowUserProfileToTeklaProfile(ref string profileName)
		{
			bool result = true;
			switch (profShape.ToLower())
			{
				case "rhs":
					profileName = GetRectangularHollowSectionUserProfile();
					break;
				case "shs":
					profileName = GetSquareHollowSectionUserProfile();
					break;
				case "chs":
					profileName = GetCircularHollowSectionUserProfile();
					break;
				default:
					result = false;
					break;
			}

			return result;
		}

		private string GetCircularUserProfile()
		{
			return $"D{GetParValue("D")}";
		}

		private string GetFlatUserProfile()
		{
			return $"FLT{GetParValue("D")}*{GetParValue("t")}";
		}

		private string GetRectangularUserProfile()
		{
			return $"{GetParValue("D")}*{GetParValue("B")}";
		}

		private string GetRolledSteelChannelUserProfile()
		{
			return $"C{GetParValue("D")}*{GetParValue("B")}*{GetParValue("t")}";
		}

		private string GetRolledSteelAngleUserProfile()
		{
			return $"L{GetParValue("D")}*{GetParValue("B")}*{GetParValue("t")}";
		}

		private string GetCircularHollowSectionUserProfile()
		{
			return $"O{GetParValue("D")}*{GetParValue("t")}";
		}

		/// <summary>
		/// D is written for both sides because the section is square.
		/// </summary>
		private string GetSquareHollowSectionUserProfile()
		{
			return $"RHS{GetParValue("D")}*{GetParValue("D")}*{GetParValue("t")}";
		}

		private string GetRectangularHollowSectionUserProfile()
		{
			return $"RHS{GetParValue("D")}*{GetParValue("B")}*{GetParValue("t")}";
		}

		private string GetPlateGirderUserProfile()
		{
			return $"HI{GetParValue("D")}-{GetParValue("t")}-{GetParValue("T1")}*{GetParValue("B1")}-{GetParValue("T2")}*{GetParValue("B2")}";
		}

		private string GetFabsecUserProfile()
		{
			return $"FABA{GetParValue("D")}-{GetParValue("t")}-{GetParValue("T1")}*{GetParValue("B1")}-{GetParValue("T2")}*{GetParValue("B2")}";
		}

		private string GetWestokPlateGirderUserProfile()
		{
			return $"WPB{GetParValue("D")}-{GetParValue("t")}-{GetParValue("T1")}*{GetParValue("B1")}-{GetParValue("T2")}*{GetParValue("B2")}";
		}

		private string GetMetsecZUserProfile()
		{
			return $"ZZ{GetParValue("D")}-{GetParValue("t")}-{GetParValue("T1")}-{GetParValue("B1")}-{GetParValue("T2")}-{GetParValue("B2")}";
		}

		private string GetEllipseUserProfile()
		{
			// D and B are each written twice in the output.
			return $"ELD{GetParValue("D")}*{GetParValue("B")}*{GetParValue("D")}*{GetParValue("B")}";
		}

		private string GetAlbionEavesBeamUserProfile()
		{
			// The second thickness is t doubled, the two 50.0 values are fixed, and C appears
			// twice.
			return $"ED{GetParValue("D")}-{GetParValue("t")}-{GetParValue("t") * 2.0}-{GetParValue("B")}-{50.0}-{50.0}-{GetParValue("C")}-{GetParValue("C")}-{GetParValue("A")}";
		}

		private string GetMetsecChannelUserProfile()
		{
			return $"CC{GetParValue("D")}-{GetParValue("t")}-{GetParValue("D1")}-{GetParValue("B")}";
		}

		private string GetTeeUserProfile()
		{
			return $"T{GetParValue("D")}*{GetParValue("t")}*{GetParValue("T")}*{GetParValue("B")}";
		}

		private string GetUniversalBeamUserProfile()
		{
			return $"HI{GetParValue("D")}-{GetParValue("t")}-{GetParValue("T")}*{GetParValue("B")}";
		}

		/// <summary>
		/// The total depth starts from the height found in the section name and is split evenly
		/// between the two tees. Explicit dTee1 and dTee2 parameters override either half.
		/// </summary>
		private string GetWestokUserProfile()
		{
			double d = GetWestokProfileHeight();
			double dTee = 0.0;
			double dTee2 = 0.0;
			if (d > 0.0)
			{
				dTee = d / 2.0;
				dTee2 = d / 2.0;
			}

			TryGetParValue("dTee1", ref dTee);
			TryGetParValue("dTee2", ref dTee2);

			// Example: the name "X/Y/600" with no dTee parameters gives 300 + 300 = 600. With
			// dTee1=250 it gives 250 + 300 = 550. With no height in the name and no parameters, d
			// is 0.
			d = dTee + dTee2;

			return string.Format("WESTOK{0}-{1}-{2}-{3}*{4}-{5}-{6}-{7}", d, GetParValue("B1"), GetParValue("t1"), GetParValue("T1"), dTee2, GetParValue("B2"), GetParValue("t2"), GetParValue("T2"));
		}

		/// <summary>
		/// The height is read only when the name splits on '/' into exactly three parts and the
		/// third part parses as a double. Otherwise the result is -1.
		/// </summary>
		private double GetWestokProfileHeight()
		{
			char[] separator = new[] {'/'};
			double height = -1.0;
			string profileName = profName;
			string[] parts = profileName.Split(separator);
			if (parts.Length == 3)
			{
				double temp;
				if (double.TryParse(parts[2], out temp))
				{
					height = temp;
				}
			}

			return height;
		}
	}
}
