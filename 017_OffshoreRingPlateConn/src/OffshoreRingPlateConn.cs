/*
 * Implements a Tekla Structures plugin connection that places ring plates around a round primary
 * column. Run selects the primary as a Beam and stops with false when it cannot be selected or
 * reports a negative profile diameter. Otherwise SetDefaults repairs the user-entered values in
 * the shared OffshoreRingPlateData in place, and the repaired object is passed with the primary
 * and the secondaries to RingPlateConnection, whose CreateConnection result Run returns.
 * OffshoreRingPlateData keeps each row's values in ten numbered fields; PopulateLists copies them
 * into indexed lists, which SetDefaults then corrects row by row. Any exception inside Run yields
 * false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Datatype;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using String = System.String;

namespace OffshoreRingPlateConn
{
	/// <summary>
	/// Registers the connection under the name "OffshoreRingPlate" and binds it to its dialog; the
	/// multiple secondary type lets it take any number of secondary parts, which Run forwards
	/// unchanged.
	/// </summary>
	[Plugin("OffshoreRingPlate")]
	[PluginUserInterface("OffshoreRingPlateConn.OffshoreRingPlate")]
	[SecondaryType(ConnectionBase.SecondaryType.SECONDARY_TYPE_MULTIPLE)]
	[AutoDirectionType(AutoDirectionTypeEnum.AUTODIR_NA)]
	[PositionType(PositionTypeEnum.POSITION_UNDEFINED)]
	public class OffshoreRingPlateConn : ConnectionBase
	{
		/// <summary>
		/// One instance is shared: SetDefaults overwrites its fields, and RingPlateConnection
		/// receives the same object, so it sees the corrected values rather than the raw dialog
		/// input.
		/// </summary>
		private OffshoreRingPlateData Data { get; set; }
		public OffshoreRingPlateConn(OffshoreRingPlateData data)
		{
			Data = data;
		}
		/// <summary>
		/// SetDefaults runs only after the primary is validated, because it reads the column
		/// diameter from that part.
		/// </summary>
		public override bool Run()
		{
			var result = false;
			try
			{
				Beam primary;
				if (InvalidPrimary(Primary, out primary))
					return false;

				SetDefaults(primary);

				var connection = new RingPlateConnection(Data, primary, Secondaries);

				result = connection.CreateConnection();
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Replaces unset values (as judged by IsDefaultValue) and out-of-range values with
		/// defaults derived from the column or the component options. Example with diameter 500 and
		/// gap 10 when cutting around the column: an unset radius becomes 375; a radius of 200 is
		/// below 500*0.5+10+1 = 261, so it becomes 500*0.5+10+5 = 265.
		/// </summary>
		internal void SetDefaults(Beam column)
		{
			Data.ColumnDiameter = Utilities.GetColumnDiameter(column);
			var settings = new ComponentOptions();
			TeklaStructuresSettings.GetOptions(ref settings);

			Data.PlateProfileName = settings.PlateProfileName;
			// CutAroundColumn is treated as a flag, so only 0 and 1 survive.
			if (IsDefaultValue(Data.CutAroundColumn) || Data.CutAroundColumn < 0 || Data.CutAroundColumn > 1)
				Data.CutAroundColumn = 1;
			if (IsDefaultValue(Data.Gap) || Data.Gap < 0)
				Data.Gap = 0;
			if (IsDefaultValue(Data.PlateRadius))
				Data.PlateRadius = 0.75 * Data.ColumnDiameter;
			// A negative radius is made positive before the minimum checks below.
			Data.PlateRadius = Math.Abs(Data.PlateRadius);
			if (Data.CutAroundColumn == 1 && Data.PlateRadius < 0.5 * Utilities.GetColumnDiameter(column) + Data.Gap + 1)
				Data.PlateRadius = 0.5 * Data.ColumnDiameter + Data.Gap + 5;
			// Without the cut around the column, a radius under 10 falls back to 0.75 of the
			// diameter.
			if (Data.CutAroundColumn == 0 && Data.PlateRadius < 10)
				Data.PlateRadius = 0.75 * Data.ColumnDiameter;
			if (IsDefaultValue(Data.Alignment) || Data.Alignment < 0 || Data.Alignment > 3)
				Data.Alignment = 0;
			if (IsDefaultValue(Data.AlignmentBot) || Data.AlignmentBot < 0 || Data.AlignmentBot > 3)
				Data.AlignmentBot = 0;
			if (IsDefaultValue(Data.VerticalOffset))
				Data.VerticalOffset = 0;
			if (IsDefaultValue(Data.VerticalOffsetBot))
				Data.VerticalOffsetBot = 0;
			if (IsDefaultValue(Data.PlateThickness) || Data.PlateThickness <= 0)
				Data.PlateThickness = 30;
			// Prefixes, start numbers and material fall back to the component options read above.
			if (IsDefaultValue(Data.PlatePrefix))
				Data.PlatePrefix = settings.LoosePartPositionPrefix;
			if (IsDefaultValue(Data.PlateStartNo) || Data.PlateStartNo <= 0)
				Data.PlateStartNo = settings.LoosePartStartNumber;
			if (IsDefaultValue(Data.PlateMaterial) || Data.PlateMaterial == string.Empty)
				Data.PlateMaterial = settings.PartMaterial;
			if (IsDefaultValue(Data.PlateName))
				Data.PlateName = "RINGPLATE";
			if (IsDefaultValue(Data.AssemblyPrefix))
				Data.AssemblyPrefix = settings.PartWeldedToPrimaryPositionPrefix;
			if (IsDefaultValue(Data.AssemblyStartNo) || Data.AssemblyStartNo <= 0)
				Data.AssemblyStartNo = settings.PartWeldedToPrimaryStartNumber;
			if (IsDefaultValue(Data.Finish))
				Data.Finish = string.Empty;
			if (IsDefaultValue(Data.Class) || Data.Class == string.Empty)
				Data.Class = "99";
			if (IsDefaultValue(Data.SplitPlate) || Data.SplitPlate < 0 || Data.SplitPlate > 1)
				Data.SplitPlate = 0;
			if (IsDefaultValue(Data.AngleADegrees))
				Data.AngleADegrees = 45;
			// Folds the angle into the range 0 to 180, keeping both ends: -30 becomes 150, and 400
			// becomes 220 and then 40.
			while (Data.AngleADegrees < 0)
				Data.AngleADegrees = Data.AngleADegrees + 180;
			while (Data.AngleADegrees > 180)
				Data.AngleADegrees = Data.AngleADegrees - 180;
			if (IsDefaultValue(Data.DimEt))
				Data.DimEt = 0;
			if (IsDefaultValue(Data.DimEx) || Data.DimEx < 0)
				Data.DimEx = 0;
			if (IsDefaultValue(Data.DimEy) || Data.DimEy < 0)
				Data.DimEy = 0;
			// Derived rather than entered; it must be computed after DimEx and DimEy are clamped,
			// and needs both positive and a split plate.
			Data.CreateWeldTabs = Data.DimEx > 0 && Data.DimEy > 0 && Data.SplitPlate == 1;
			if (IsDefaultValue(Data.DimEr) || Data.DimEr < 0)
				Data.DimEr = 0;
			// Caps DimEr at DimEx: with DimEx 20, a DimEr of 30 becomes 20.
			if (Data.DimEr > 0 && Data.DimEr > Data.DimEx)
				Data.DimEr = Data.DimEx;
			if (IsDefaultValue(Data.Class2))
				Data.Class2 = "99";

			// After one call each list holds ten entries, with index i matching the fields ending
			// in i. The loop below corrects only the list entries; the numbered fields keep their
			// raw values.
			Data.PopulateLists();
			for (var i = 0; i < Data.BeamNo.Count(); i++)
			{
				// Only read for rows that are not active, and row 0 is always active, so it is
				// never -1 when used.
				var ii = i - 1;
				var hasBeamNo = Data.BeamNo[i] != string.Empty;
				var firstRow = i == 0;
				// An active row (it has a beam number, or it is the first row) gets fresh defaults
				// from the column. Any other row copies the already corrected value from the row
				// above. For example, row 3 with an empty beam number and an unset length takes
				// row 2's length.
				var active = hasBeamNo || firstRow;
				if (IsDefaultValue(Data.DimL[i]) || Data.DimL[i] <= 0)
					Data.DimL[i] = active ? Data.ColumnDiameter : Data.DimL[ii];
				if (IsDefaultValue(Data.DimE[i]) || Data.DimE[i] < 0)
					Data.DimE[i] = active ? 0 : Data.DimE[ii];
				if (IsDefaultValue(Data.DimT[i]) || Data.DimT[i] < 0)
					Data.DimT[i] = active ? 0 : Data.DimT[ii];
				if (IsDefaultValue(Data.DimFl[i]) || Data.DimFl[i] <= 0)
					Data.DimFl[i] = active ? 0.25 * Data.ColumnDiameter : Data.DimFl[ii];
				// Reads DimFl[i] after the line above corrected it, so the right width defaults to
				// the repaired left width.
				if (IsDefaultValue(Data.DimFr[i]) || Data.DimFr[i] <= 0)
					Data.DimFr[i] = active ? Data.DimFl[i] : Data.DimFr[ii];
				if (IsDefaultValue(Data.Shape[i]) || Data.Shape[i] < 0 || Data.Shape[i] > 2)
					Data.Shape[i] = active ? 0 : Data.Shape[ii];
				// The alternative radius must clear the same minimum as the plate radius (half
				// diameter + gap + 1); otherwise it takes the already adjusted PlateRadius.
				if (IsDefaultValue(Data.DimRalt[i]) || Data.DimRalt[i] <= 0.5 * Data.ColumnDiameter + Data.Gap + 1)
					Data.DimRalt[i] = active ? Data.PlateRadius : Data.DimRalt[ii];
			}
			if (IsDefaultValue(Data.PlateHalves) || Data.PlateHalves < 0 || Data.PlateHalves > 2)
				Data.PlateHalves = 0;
		}

		/// <summary>
		/// Builds a Beam from the primary identifier and loads it with Select; the out value is
		/// assigned even when the result is invalid.
		/// </summary>
		private static bool InvalidPrimary(Identifier primaryId, out Beam column)
		{
			column = new Beam { Identifier = primaryId };
			// Stops when the part cannot be selected or when IsNotRoundShape returns true.
			return !column.Select() || IsNotRoundShape(column);
		}

		private static bool IsNotRoundShape(Beam beam)
		{
			// Seeded with a negative value, so if the report property is not written the part
			// counts as not round.
			double diameter = int.MinValue;
			beam.GetReportProperty("PROFILE.DIAMETER", ref diameter);
			return diameter < 0;
		}
	}
	
	/// <summary>
	/// Holds the connection parameters. Fields tagged with StructuresField are bound by the plugin
	/// framework to the dialog attribute named in the tag. ColumnDiameter, PlateProfileName and
	/// CreateWeldTabs have no tag and are set only in SetDefaults.
	/// </summary>
	public class OffshoreRingPlateData
	{
		public double ColumnDiameter;
		public string PlateProfileName;

        #region Fields

		[StructuresField("PlateRadius")]
		public double PlateRadius;
		
		[StructuresField("CutAroundColumn")]
		public int CutAroundColumn;
		
		[StructuresField("Gap")]
		public double Gap;
		
		[StructuresField("Alignment")]
		public int Alignment;
		
		[StructuresField("AlignmentBot")]
		public int AlignmentBot;
		
		[StructuresField("VerticalOffset")]
		public double VerticalOffset;
		
		[StructuresField("VerticalOffsetBot")]
		public double VerticalOffsetBot;
		
		[StructuresField("PlateThickness")]
		public double PlateThickness;
		
		[StructuresField("PlatePrefix")]
		public string PlatePrefix;
		
		[StructuresField("PlateStartNo")]
		public int PlateStartNo;
		
		[StructuresField("PlateMaterial")]
		public string PlateMaterial;
		
		[StructuresField("PlateName")]
		public string PlateName;
		
		[StructuresField("AssemblyPrefix")]
		public string AssemblyPrefix;
		
		[StructuresField("AssemblyStartNo")]
		public int AssemblyStartNo;
		
		[StructuresField("PltProfilePrefix")]
		public string PlateProfilePrefix;
		
		[StructuresField("Finish")]
		public string Finish;
		
		[StructuresField("Class")]
		public string Class;
		
		[StructuresField("group_no")]
		public int GroupNo;
		
		[StructuresField("SplitPlate")]
		public int SplitPlate;
		
		[StructuresField("AngleADegrees")]
		public double AngleADegrees;
		
		[StructuresField("DimEt")]
		public double DimEt;
		
		[StructuresField("DimEx")]
		public double DimEx;
		
		[StructuresField("DimEy")]
		public double DimEy;
		
		/// <summary>
		/// Computed in SetDefaults from DimEx, DimEy and SplitPlate; any value set elsewhere is
		/// overwritten there.
		/// </summary>
		public bool CreateWeldTabs;
		
		[StructuresField("DimEr")]
		public double DimEr;

		[StructuresField("Class2")]
		public string Class2;

        #region Beam list

		/// <summary>
		/// Ten beam rows, numbered 0 to 9. Each row's data is spread across the eight field
		/// families below, all sharing that suffix.
		/// </summary>
		[StructuresField("Beam0")]
		public String BeamNo0;
		
		[StructuresField("Beam1")]
		public String BeamNo1;
		
		[StructuresField("Beam2")]
		public String BeamNo2;
		
		[StructuresField("Beam3")]
		public String BeamNo3;
		
		[StructuresField("Beam4")]
		public String BeamNo4;
		
		[StructuresField("Beam5")]
		public String BeamNo5;
		
		[StructuresField("Beam6")]
		public String BeamNo6;
		
		[StructuresField("Beam7")]
		public String BeamNo7;

		[StructuresField("Beam8")]
		public String BeamNo8;
		
		[StructuresField("Beam9")]
		public String BeamNo9;
		
		[StructuresField("L0")]
		public double L0;
		
		[StructuresField("L1")]
		public double L1;
		
		[StructuresField("L2")]
		public double L2;
		
		[StructuresField("L3")]
		public double L3;
		
		[StructuresField("L4")]
		public double L4;
		
		[StructuresField("L5")]
		public double L5;
		
		[StructuresField("L6")]
		public double L6;
		
		[StructuresField("L7")]
		public double L7;
		
		[StructuresField("L8")]
		public double L8;
		
		[StructuresField("L9")]
		public double L9;
		
		[StructuresField("E0")]
		public double E0;
		
		[StructuresField("E1")]
		public double E1;
		
		[StructuresField("E2")]
		public double E2;
		
		[StructuresField("E3")]
		public double E3;
		
		[StructuresField("E4")]
		public double E4;
		
		[StructuresField("E5")]
		public double E5;
		
		[StructuresField("E6")]
		public double E6;
		
		[StructuresField("E7")]
		public double E7;
		
		[StructuresField("E8")]
		public double E8;
		
		[StructuresField("E9")]
		public double E9;
		
		[StructuresField("T0")]
		public double T0;
		
		[StructuresField("T1")]
		public double T1;
		
		[StructuresField("T2")]
		public double T2;
		
		[StructuresField("T3")]
		public double T3;
		
		[StructuresField("T4")]
		public double T4;
		
		[StructuresField("T5")]
		public double T5;
		
		[StructuresField("T6")]
		public double T6;
		
		[StructuresField("T7")]
		public double T7;
		
		[StructuresField("T8")]
		public double T8;
		
		[StructuresField("T9")]
		public double T9;
		
		[StructuresField("FL0")]
		public double Fl0;
		
		[StructuresField("FL1")]
		public double Fl1;
		
		[StructuresField("FL2")]
		public double Fl2;
		
		[StructuresField("FL3")]
		public double Fl3;
		
		[StructuresField("FL4")]
		public double Fl4;
		
		[StructuresField("FL5")]
		public double Fl5;
		
		[StructuresField("FL6")]
		public double Fl6;
		
		[StructuresField("FL7")]
		public double Fl7;
		
		[StructuresField("FL8")]
		public double Fl8;
		
		[StructuresField("FL9")]
		public double Fl9;
		
		[StructuresField("FR0")]
		public double Fr0;
		
		[StructuresField("FR1")]
		public double Fr1;
		
		[StructuresField("FR2")]
		public double Fr2;
		
		[StructuresField("FR3")]
		public double Fr3;
		
		[StructuresField("FR4")]
		public double Fr4;
		
		[StructuresField("FR5")]
		public double Fr5;
		
		[StructuresField("FR6")]
		public double Fr6;
		
		[StructuresField("FR7")]
		public double Fr7;
		
		[StructuresField("FR8")]
		public double Fr8;
		
		[StructuresField("FR9")]
		public double Fr9;
		
		[StructuresField("Shape0")]
		public int Shape0;
		
		[StructuresField("Shape1")]
		public int Shape1;
		
		[StructuresField("Shape2")]
		public int Shape2;
		
		[StructuresField("Shape3")]
		public int Shape3;
		
		[StructuresField("Shape4")]
		public int Shape4;
		
		[StructuresField("Shape5")]
		public int Shape5;
		
		[StructuresField("Shape6")]
		public int Shape6;
		
		[StructuresField("Shape7")]
		public int Shape7;
		
		[StructuresField("Shape8")]
		public int Shape8;
		
		[StructuresField("Shape9")]
		public int Shape9;

		[StructuresField("Ralt0")]
		public double Ralt0;
		
		[StructuresField("Ralt1")]
		public double Ralt1;
		
		[StructuresField("Ralt2")]
		public double Ralt2;
		
		[StructuresField("Ralt3")]
		public double Ralt3;
		
		[StructuresField("Ralt4")]
		public double Ralt4;
		
		[StructuresField("Ralt5")]
		public double Ralt5;
		
		[StructuresField("Ralt6")]
		public double Ralt6;
		
		[StructuresField("Ralt7")]
		public double Ralt7;
		
		[StructuresField("Ralt8")]
		public double Ralt8;
		
		[StructuresField("Ralt9")]
		public double Ralt9;

        #endregion

		/// <summary>
		/// SetDefaults does not read this count; it always processes all ten rows.
		/// </summary>
		[StructuresField("RowCount")]
		public int Rows;

		[StructuresField("PlateHalves")]
		public int PlateHalves;

        #endregion

        /// <summary>
        /// Appends rather than replaces, so it is meant to run once per data object; SetDefaults
        /// calls it before its row loop.
        /// </summary>
        internal void PopulateLists()
		{
			BeamNo.AddRange(new[] { BeamNo0, BeamNo1, BeamNo2, BeamNo3, BeamNo4 });
			BeamNo.AddRange(new[] { BeamNo5, BeamNo6, BeamNo7, BeamNo8, BeamNo9 });

			DimL.AddRange(new[] { L0, L1, L2, L3, L4, L5, L6, L7, L8, L9 });
			DimE.AddRange(new[] { E0, E1, E2, E3, E4, E5, E6, E7, E8, E9 });
			DimT.AddRange(new[] { T0, T1, T2, T3, T4, T5, T6, T7, T8, T9 });
			DimFl.AddRange(new[] { Fl0, Fl1, Fl2, Fl3, Fl4, Fl5, Fl6, Fl7, Fl8, Fl9 });
			DimFr.AddRange(new[] { Fr0, Fr1, Fr2, Fr3, Fr4, Fr5, Fr6, Fr7, Fr8, Fr9 });
			// Filled in two halves of five, which gives the same 0 to 9 order as the single
			// ten-element calls above.
			Shape.AddRange(new[] { Shape0, Shape1, Shape2, Shape3, Shape4 });
			Shape.AddRange(new[] { Shape5, Shape6, Shape7, Shape8, Shape9 });
			DimRalt.AddRange(new[] { Ralt0, Ralt1, Ralt2, Ralt3, Ralt4 });
			DimRalt.AddRange(new[] { Ralt5, Ralt6, Ralt7, Ralt8, Ralt9 });
		}

		/// <summary>
		/// Parallel lists indexed by row, filled by PopulateLists and corrected in SetDefaults;
		/// they start empty until PopulateLists runs.
		/// </summary>
		public List<string> BeamNo = new List<string>();
		public List<double> DimL = new List<double>();
		public List<double> DimE = new List<double>();
		public List<double> DimT = new List<double>();
		public List<double> DimFl = new List<double>();
		public List<double> DimFr = new List<double>();
		public List<int> Shape = new List<int>();
		public List<double> DimRalt = new List<double>();
	}
}
