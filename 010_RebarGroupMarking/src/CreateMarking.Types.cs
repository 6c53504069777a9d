/*
 * Declares the option enums used by CreateMarking, several of which give one number many names,
 * and MarkObject, which holds up to three DrawingMarksCreator instances (up, down, end) for one
 * reinforcement together with a count. MarkObject passes each operation on to whichever creators
 * are not null: putting a text mark in front of the main mark, setting symbol and pull-out angle,
 * and comparing texts with another MarkObject. Count changes only through the constructor,
 * IncrementCount and SetCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Drawing;
using cs_net_lib;
using static cs_net_lib.Drawings;
using Tekla.Structures.Model;
using UI = Tekla.Structures.Model.UI;

namespace RebarGroupMarking
{
	public partial class CreateMarking
	{
		/// <summary>
		/// The first five names all carry the value 0, so DefinedByEProperty is 1 and
		/// DefinedByHPropertyAndVProperty is 4; a switch may list only one of the aliases, since
		/// the others are the same constant.
		/// </summary>
		public enum MarkSubType
		{
			DefaultLine,
			NotDefined = DefaultLine,
			NotCreated = DefaultLine,
			Automatic = DefaultLine,
			NormalLine = DefaultLine,
			DefinedByEProperty,
			DefinedByHPropertyOrVProperty,
			DefinedByVPropertyOrEProperty,
			DefinedByHPropertyAndVProperty
		}

		/// <summary>
		/// Values follow declaration order from 0, as in the other enums without explicit values,
		/// so inserting a name shifts the number of every later one.
		/// </summary>
		public enum MarkPosition
		{
			Automatically,
			AtLeftSideP2,
			AtRightSideP2,
			InTheMiddleP2,
			UpAndLeft
		}

		public enum SmallLineOption
		{
			NoLineNoSymbol,
			FromLineNoSymbol,
			FromLineWithSymbol,
			FromPartNoSymbol,
			FromPartWithSymbol,
			FromRebarNoSymbol,
			FromRebarWithSymbol,
			NoLineWithSymbol,
			NoLineNoSymbolNoHelpLine
		}

		// Main type 0 is the line along the bars through P2 with the distribution line landing
		// perpendicularly on it (the "option 0 and 4" steps pair it with LineWithAngles).
		public enum MarkMainType
		{
			ParallelLine,
			PerpendicularLine,
			ParallelWithXAxis,
			ParallelWithYAxis,
			LineWithAngles,
			ParallelAndPerpendicular,
			Customized,
			/// <summary>
			/// Both aliases equal ParallelLine (0), which keeps Customized at 6 as the last
			/// distinct value.
			/// </summary>
			LineWithLandingPerpendicularlyToInput = ParallelLine,
			LineOnRebarLine = ParallelLine
		}

		// The plain ending (0) creates no ending line.
		public enum MarkEndingType
		{
			NormalEnding,
			DefinedByNumber,
			DefinedByAngle,
			WithEndingLine,
			EdgeOfProfile,
			/// <summary>
			/// Both aliases equal NormalEnding (0), so a stored value cannot tell NotCreated from
			/// StandardLine or NormalEnding.
			/// </summary>
			NotCreated = NormalEnding,
			StandardLine = NormalEnding
		}

		public enum MarkPointsType
		{
			MainLineOnly,
			LinesDecreaseToPointP2,
			LinesIncreaseToPointP2,
			LinesDecreaseFromPointP1,
			LinesIncreaseFromPointP1,
			Multiple,
			OnlyCenter,
			PointsAndLine,
			DiffereBackgroundAndLeaderLineColor
		}

		public enum MarkDirection
		{
			Auto,
			Right,
			Left
		}
	}

	// A class with three DrawingMarkCreators to put up marking in a rebar group.
	public class MarkObject {
		public int Count {
			get;
			protected set;
		}
		public DrawingMarksCreator MarksDown {
			get;
			protected set;
		}
		public DrawingMarksCreator MarksEnd {
			get;
			protected set;
		}
		public DrawingMarksCreator MarksUp {
			get;
			protected set;
		}
		public string RebarPosition {
			get;
			protected set;
		}
		public ReinforcementBase Reinforcement {
			get;
			protected set;
		}


		/// <summary>
		/// Any of the three creators may be null; every member below that touches them checks for
		/// null first.
		/// </summary>
		public MarkObject(DrawingMarksCreator marksUp, DrawingMarksCreator marksDown, DrawingMarksCreator marksEnd, ReinforcementBase reinforcement, int count) {
			this.MarksUp = marksUp;
			this.MarksDown = marksDown;
			this.MarksEnd = marksEnd;
			this.Reinforcement = reinforcement;
			this.Count = count;
		}

		// Add text at the beginning.
		public void AddBeforeText(string extraString) {
			// The attribute type text is built once and shared by the marks added to all three
			// creators.
			string attTypeText = cs_net_lib.Drawings.GetCodeValue(DrawingMark.AttributeTypes.Text) + "." + extraString;
			// A creator whose main mark has zero width gets no prefix; otherwise the first entry
			// of its main mark list supplies the owner, postfix and reinforcement, so that list
			// must not be empty here.
			if (this.MarksUp != null && Compare.GT(this.MarksUp.MainMark.MarkSize.Width, 0)) {
				ReinforcementBase ownerObj;
				string attTypePostfix;
				Tekla.Structures.Model.Reinforcement rePut = this.MarksUp.MainMark.MarkList[0].GetMarkInformation(out ownerObj, out attTypePostfix);
				// The new mark takes String.Empty and two zeros for its other arguments and is
				// inserted in front of the main mark.
				DrawingMark mark = new DrawingMark(ownerObj, attTypeText, attTypePostfix, String.Empty, 0, 0, rePut);
				this.MarksUp.AddDrawingMark(mark, DrawingMarksCreator.DrawingMarkPosition.BeforeMainMark);
			}
			if (this.MarksDown != null && Compare.GT(this.MarksDown.MainMark.MarkSize.Width, 0)) {
				ReinforcementBase ownerObj;
				string attTypePostfix;
				Tekla.Structures.Model.Reinforcement rePut = this.MarksDown.MainMark.MarkList[0].GetMarkInformation(out ownerObj, out attTypePostfix);
				DrawingMark mark = new DrawingMark(ownerObj, attTypeText, attTypePostfix, String.Empty, 0, 0, rePut);
				this.MarksDown.AddDrawingMark(mark, DrawingMarksCreator.DrawingMarkPosition.BeforeMainMark);
			}
			if (this.MarksEnd != null && Compare.GT(this.MarksEnd.MainMark.MarkSize.Width, 0)) {
				ReinforcementBase ownerObj;
				string attTypePostfix;
				Tekla.Structures.Model.Reinforcement rePut = this.MarksEnd.MainMark.MarkList[0].GetMarkInformation(out ownerObj, out attTypePostfix);
				DrawingMark mark = new DrawingMark(ownerObj, attTypeText, attTypePostfix, String.Empty, 0, 0, rePut);
				this.MarksEnd.AddDrawingMark(mark, DrawingMarksCreator.DrawingMarkPosition.BeforeMainMark);
			}
		}

		/// <summary>
		/// Returns true when, for each of the up, down and end slots, both objects hold the same
		/// number of entries and the same texts in all five mark lists; a slot where either side is
		/// null is not compared, so two objects with no creators at all count as equal.
		/// </summary>
		public bool CompareTextObj(MarkObject markObject) {
			DrawingMarksCreator _marksUp = this.MarksUp;
			DrawingMarksCreator marksUp = markObject.MarksUp;
			for(int k = 1; k <= 3; k++) {
				int num = k;
				switch (num) {
					case 1:
						_marksUp = this.MarksUp;
						marksUp = markObject.MarksUp;
						break;
					case 2:
						_marksUp = this.MarksDown;
						marksUp = markObject.MarksDown;
						break;
					case 3:
						_marksUp = this.MarksEnd;
						marksUp = markObject.MarksEnd;
						break;
				}
				if (_marksUp != null && marksUp != null) {
					// Counts are checked first so that CompareMarkListItems, which walks only the
					// first list, can index the second without running past its end.
					if (marksUp.MainMark.MarkList.Count != _marksUp.MainMark.MarkList.Count || marksUp.BeforeMark.MarkList.Count != _marksUp.BeforeMark.MarkList.Count || marksUp.BehindMark.MarkList.Count != _marksUp.BehindMark.MarkList.Count || marksUp.UpperMark.MarkList.Count != _marksUp.UpperMark.MarkList.Count || marksUp.BottomMark.MarkList.Count != _marksUp.BottomMark.MarkList.Count) {
						return false;
					}
					if (!this.CompareMarkListItems(_marksUp.MainMark.MarkList, marksUp.MainMark.MarkList) || !this.CompareMarkListItems(_marksUp.BeforeMark.MarkList, marksUp.BeforeMark.MarkList) || !this.CompareMarkListItems(_marksUp.BehindMark.MarkList, marksUp.BehindMark.MarkList) || !this.CompareMarkListItems(_marksUp.UpperMark.MarkList, marksUp.UpperMark.MarkList) || !this.CompareMarkListItems(_marksUp.BottomMark.MarkList, marksUp.BottomMark.MarkList)) {
						return false;
					}
				}
			}
			return true;
		}

		// Increment count.
		public void IncrementCount() {
			this.Count = this.Count + 1;
		}

		public void SetCount(int count) {
			this.Count = count;
		}

		// Set symbol and pull-out angle of the marks.
		public void SetSymbolAndPullOutAngle(Line line) {
			// A missing creator (an empty mark) is skipped.
			this.MarksUp?.SetSymbolAndPullOutAngle(line);
			this.MarksDown?.SetSymbolAndPullOutAngle(line);
			this.MarksEnd?.SetSymbolAndPullOutAngle(line);
		}

		// Compare the texts of two mark lists.
		private bool CompareMarkListItems(List<DrawingMark> markList1, List<DrawingMark> markList2) {
			// Each DrawingMark is indexed as a sequence of parts whose ToString texts are compared
			// with the ordinal, case-sensitive String.Equals, so "A" against "a" returns false;
			// two empty lists are equal.
			for (int i = 0; i < markList1.Count; i++) {
				if (markList1[i].Count == markList2[i].Count) {
					for (int j = 0; j < markList1[i].Count; j++) {
						if (String.Equals(markList1[i][j].ToString(), markList2[i][j].ToString()) == false) {
							// Not equal string.
							return false;
						}
					}
				} else {
					// The number of parts is different.
					return false;
				}
			}
			// All texts are equal to each other.
			return true;
		}
	}
}
