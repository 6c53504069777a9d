/*
 * Copies analysis results from an imported RawModel onto the matching Tekla model objects as user
 * properties named after GarvanexParameter members. AddAnalysisResults visits each member that has
 * a TsPart. It writes the brace axial maximum for all of them, end shear maxima for gravity-only
 * linear members, and base force maxima and minima for vertical linear members, found by start
 * node. Each writer reads only the cases whose number, as invariant text, is in the combination
 * list. It skips a property when no case matched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using NeutralFileIO.Data;

namespace NeutralFileIO.Tools
{
	public class AnalysisResultsHandler
	{
		#region GARVANEX Results
		/// <summary>
		/// Member names become user property names through ToString, and ColumnAnalysisResults
		/// steps through the first ten in declared order, so renaming or reordering changes which
		/// property gets which value.
		/// </summary>
		public enum GarvanexParameter
		{
			VShearMax,
			VShearMin,
			MajorShearMax,
			MajorShearMin,
			MinorShearMax,
			MinorShearMin,
			MajorMomentMax,
			MajorMomentMin,
			MinorMomentMax,
			MinorMomentMin,
			StartVShearMax,
			EndVShearMax,
			AxialMax,
		}
		#endregion

		#region Data classes
		/// <summary>
		/// One case's base reaction; ColumnAnalysisResults reads all five force values into its
		/// max/min rows.
		/// </summary>
		public class BaseForceCase
		{
			public int CaseNo { get; set; }
			public double Fv { get; set; }
			public double MajorAxisForce { get; set; }
			public double MinorAxisForce { get; set; }
			public double MajorAxisMoment { get; set; }
			public double MinorAxisMoment { get; set; }
		}

		/// <summary>
		/// Cases keyed by case number; the whole base is found by start node number as invariant
		/// text.
		/// </summary>
		public class BaseForceBase
		{
			public BaseForceBase()
			{
				this.BaseForceCases = new Dictionary<int, BaseForceCase>();
			}

			public int NodeNumber { get; set; }
			public Dictionary<int, BaseForceCase> BaseForceCases { get; set; }
		}

		public class BeamEndForceBeam
		{
			public BeamEndForceBeam()
			{
				this.BeamEndForceCases = new Dictionary<int, BeamEndForceCase>();
			}

			public string BeamId { get; set; }
			public string Mark { get; set; }
			public Dictionary<int, BeamEndForceCase> BeamEndForceCases { get; set; }
		}

		/// <summary>
		/// End1 and End2 feed StartVShearMax and EndVShearMax through their ForceZ values only.
		/// </summary>
		public class BeamEndForceCase
		{
			public BeamEndForceEnd End1 { get; set; }
			public BeamEndForceEnd End2 { get; set; }
		}

		public class BeamEndForceEnd
		{
			public int CaseNo { get; set; }
			public double ForceX { get; set; }
			public double ForceY { get; set; }
			public double ForceZ { get; set; }
			public double MomentX { get; set; }
			public double MomentY { get; set; }
			public double MomentZ { get; set; }
		}

		public class BraceForceBrace
		{
			public BraceForceBrace()
			{
				this.BraceForceCases = new Dictionary<int, BraceForceCase>();
			}

			public string BraceId { get; set; }
			public string Mark { get; set; }
			public Dictionary<int, BraceForceCase> BraceForceCases { get; set; }
		}

		public class BraceForceCase
		{
			public double Force { get; set; }
		}
		#endregion

		/// <summary>
		/// With comparisonOnly set, no user property is written at all.
		/// </summary>
		public static void AddAnalysisResults(RawModel importModel, List<ReadFileError> errLog, bool comparisonOnly)
		{
			if (comparisonOnly)
				return;

			for (int i = 0, count = importModel.NumberOfMembers; i < count; i++)
			{
				MemberBase member = importModel.MemberI(i);
				if (null != member.TsPart)
				{
					// The result dictionaries are looked up by uppercase id, so their keys must be
					// uppercase to match.
					string designetMemberId = member.MemberUuid.ToUpper();

					// set GARVANEX parameters
					BraceAnalysisResults(importModel.LoadCombinationCaseNumbers, importModel.BraceForces, designetMemberId, member.TsPart as Tekla.Structures.Model.ModelObject);

					if (member is LinearMember)
					{
						LinearMember linearMember = member as LinearMember;
						if (linearMember.GravityOnly)
						{
							// Passes 1 so the gravity check inside BeamAnalysisResults always
							// passes from this call site.
							BeamAnalysisResults(importModel.LoadCombinationCaseNumbers, importModel.BeamEndForceBeams, designetMemberId, member.TsPart as Tekla.Structures.Model.ModelObject, 1);
						}

						if (linearMember.IsVertical)
						{
							// Columns are matched by start node number rather than by member id.
							ColumnAnalysisResults(linearMember.StartNodeNumber, importModel.BaseForceBases, member.TsPart as Tekla.Structures.Model.ModelObject, importModel.LoadCombinationCaseNumbers);
						}
					}
				}
			}
		}

		public static void ColumnAnalysisResults(int startNode, Dictionary<string, BaseForceBase> baseForceBases, Tekla.Structures.Model.ModelObject member, ArrayList combinationIds)
		{
			// Each row is [max, min] for one force kind, in the same order as the parameter pairs,
			// and starts at opposite extremes so the first matching value sets both.
			double[][] maxMins = new double[5][] { 
				new double[2] { Double.MinValue, Double.MaxValue },
				new double[2] { Double.MinValue, Double.MaxValue },
				new double[2] { Double.MinValue, Double.MaxValue },
				new double[2] { Double.MinValue, Double.MaxValue },
				new double[2] { Double.MinValue, Double.MaxValue },
			};

			// fetch force cases for all requested combinations
			if (combinationIds.Count > 0 && baseForceBases.ContainsKey(startNode.ToString(CultureInfo.InvariantCulture)))
			{
				foreach (var baseForceCase in baseForceBases[startNode.ToString(CultureInfo.InvariantCulture)].BaseForceCases)
				{
					if (combinationIds.Contains(baseForceCase.Key.ToString(CultureInfo.InvariantCulture)))
					{
						ColCheckMaxMinResult(maxMins[0], baseForceCase.Value.Fv);
						ColCheckMaxMinResult(maxMins[1], baseForceCase.Value.MajorAxisForce);
						ColCheckMaxMinResult(maxMins[2], baseForceCase.Value.MinorAxisForce);
						ColCheckMaxMinResult(maxMins[3], baseForceCase.Value.MajorAxisMoment);
						ColCheckMaxMinResult(maxMins[4], baseForceCase.Value.MinorAxisMoment);
					}
				}
			}

			// set GARVANEX parameters
			{
				// Property names come from stepping through GarvanexParameter, so its order must stay
				// max then min for the rows in this order. Rows fill together, so all ten are
				// written or none; Fv values 5 and -3 give VShearMax 5 and VShearMin -3.
				GarvanexParameter parameter = GarvanexParameter.VShearMax;
				foreach (double[] maxMin in maxMins)
				{
					if (maxMin[0] > Double.MinValue)
					{
						member.SetUserProperty((parameter++).ToString(), maxMin[0]);
					}

					if (maxMin[1] < Double.MaxValue)
					{
						member.SetUserProperty((parameter++).ToString(), maxMin[1]);
					}
				}
			}
		}

		public static void BeamAnalysisResults(ArrayList combinationIds, Dictionary<string, BeamEndForceBeam> beamEndForceBeams, string memberId, Tekla.Structures.Model.ModelObject member, int gravityOnly)
		{
			// only if beam carries only gravity loads (no rule checking)
			double[] maxs = new double[2] { Double.MinValue, Double.MinValue };
			// Both maxima start at MinValue. End1 ForceZ values 12 and 8 give StartVShearMax 12,
			// and a property stays unwritten when no case matched.
			if (gravityOnly == 1 && combinationIds.Count > 0 && beamEndForceBeams.ContainsKey(memberId.ToUpper()))
			{
				// fetch max for each end for all requested combinations
				foreach (var beamEndForceCase in beamEndForceBeams[memberId.ToUpper()].BeamEndForceCases)
				{
					if (combinationIds.Contains(beamEndForceCase.Key.ToString(CultureInfo.InvariantCulture)))
					{
						// Signed comparison, so the largest value wins rather than the largest
						// magnitude; all-negative forces keep the one nearest zero.
						maxs[0] = Math.Max(beamEndForceCase.Value.End1.ForceZ, maxs[0]);
						maxs[1] = Math.Max(beamEndForceCase.Value.End2.ForceZ, maxs[1]);
					}
				}
			}

			// set GARVANEX parameters
			{
				for (int i = 0; i < 2; ++i)
				{
					GarvanexParameter parameter = (i == 0) ? GarvanexParameter.StartVShearMax : GarvanexParameter.EndVShearMax;
					if (maxs[i] > Double.MinValue)
					{
						member.SetUserProperty(parameter.ToString(), maxs[i]);
					}
				}
			}
		}

		public static void BraceAnalysisResults(ArrayList combinationIds, Dictionary<string, BraceForceBrace> braceForceBraces, string memberId, Tekla.Structures.Model.ModelObject member)
		{
			bool max99 = false;
			// Starts at zero, so a case only wins with a nonzero magnitude, and all-zero forces
			// write nothing.
			double max = 0.0;

			if (combinationIds.Count > 0 && braceForceBraces.ContainsKey(memberId.ToUpper()))
			{
				// fetch max for all requested combinations
				foreach (var braceForceCase in braceForceBraces[memberId.ToUpper()].BraceForceCases)
				{
					if (combinationIds.Contains(braceForceCase.Key.ToString(CultureInfo.InvariantCulture)))
					{
						double value = braceForceCase.Value.Force;
						// Compares magnitudes but keeps the sign; forces -7 and 5 store -7, and a
						// tie keeps the earlier case.
						if (Math.Abs(value) > Math.Abs(max))
						{
							max = value;
							max99 = true;
						}
					}
				}
			}

			// set GARVANEX parameters
			if (max99)
			{
				member.SetUserProperty(GarvanexParameter.AxialMax.ToString(), max);
			}
		}

		/// <summary>
		/// Updates the row in place, so the caller's maxMins array collects the running max and
		/// min.
		/// </summary>
		private static void ColCheckMaxMinResult(double[] maxMin, double value)
		{
			maxMin[0] = Math.Max(value, maxMin[0]);
			maxMin[1] = Math.Min(value, maxMin[1]);
		}
	}
}
