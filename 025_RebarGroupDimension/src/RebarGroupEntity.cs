/*
 * Builds and draws the annotation for one set of rebar ranges along a dimension line in a Tekla
 * Structures drawing view: label notes, helper lines from the dimension line toward rebars, group
 * border lines and position symbols. The Complete* methods take a reference point on the dimension
 * line, its axis and an up direction, project each range's rebar positions onto that axis, store
 * the resulting segments and points in lists kept by the entity, and raise a prepare flag for each
 * list they fill. Draw later walks only the flagged lists and sends them to the view through
 * Tools. Many branches depend on whether the annotation type is one of the five radial-line kinds
 * and on the V-lines type; the Type3 kinds also need RadialLinesDrawLinesFlag. Label placement
 * passes radialFrameProperties to the frame step, and the radial line methods later read it to end
 * their lines at the label frame.
 */
namespace RebarGroupDimension
{
  using Entities;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;

  using Tekla.Structures.Drawing;
  using Tekla.Structures.Geometry3d;

  using Compare = cs_net_lib.Compare;
  using DrawingMark = cs_net_lib.Drawings.DrawingMark;

  /// <summary>
  /// The rebar group entity.
  /// </summary>
  public class RebarGroupEntity
  {
    /// <summary>
    /// The label placing point.
    /// </summary>
    private readonly Point labelPlacingPoint;

    /// <summary>
    /// The symbol not visible rebar position list.
    /// </summary>
    private readonly List<List<Point>> symbolNotVisibleRebarPositionList;

    /// <summary>
    /// The symbol visible rebar position list.
    /// </summary>
    private readonly List<List<Point>> symbolVisibleRebarPositionList;

    /// <summary>
    /// The axis.
    /// </summary>
    private Vector axis;

    /// <summary>
    /// The border counted flag.
    /// </summary>
    private bool borderCountedFlag;

    /// <summary>
    /// The border max.
    /// </summary>
    private double borderMax;

    /// <summary>
    /// The border min.
    /// </summary>
    private double borderMin;

    /// <summary>
    /// The lines to group list prepare flag.
    /// </summary>
    private bool linesToGroupListPrepareFlag;

    /// <summary>
    /// The lines to not visible rebar list prepare flag.
    /// </summary>
    private bool linesToNotVisibleRebarListPrepareFlag;

    /// <summary>
    /// The lines to visible rebar list prepare flag.
    /// </summary>
    private bool linesToVisibleRebarListPrepareFlag;

    /// <summary>
    /// The note data list.
    /// </summary>
    private List<MarkData> noteDataList;

    /// <summary>
    /// The radial frame properties.
    /// </summary>
    private RadialFrameProperties radialFrameProperties;

    /// <summary>
    /// The radial lines mid point moving distance.
    /// </summary>
    private double radialLinesMidPointMovingDistance;

    /// <summary>
    /// The symbol group position list prepare flag.
    /// </summary>
    private bool symbolGroupPositionListPrepareFlag;

    /// <summary>
    /// The symbol not visible rebar position list prepare flag.
    /// </summary>
    private bool symbolNotVisibleRebarPositionListPrepareFlag;

    /// <summary>
    /// The symbol visible rebar position list prepare flag.
    /// </summary>
    private bool symbolVisibleRebarPositionListPrepareFlag;

    /// <summary>
    /// Initializes a new instance of the <see cref="RebarGroupEntity"/> class.
    /// </summary>
    public RebarGroupEntity()
    {
      // Border values start at zero and stay zero until CountBorder succeeds. CountBorder needs an
      // axis from SetAxis and at least one range, and the BorderMin and BorderMax getters start it
      // lazily on first access.
      this.borderMax = 0;
      this.borderMin = 0;
      this.RangeDatas = new List<RangeGroupData>();
      this.DimensionLineData = new DimensionLineData();

      // noteDataList holds the mark data that CompleteLabels collects. It is cleared at the start
      // of every CompleteLabels call and handed by reference to PlaceLabelNotes, so both work on
      // the same list.
      this.noteDataList = new List<MarkData>();

      // Each symbol list holds one inner point list per processed range.
      // CompleteSymbolsOnInnerRebars adds an entry to the not-visible list for every range, even
      // an empty one. The visible list also receives single-point entries from the two radial
      // symbol methods.
      this.symbolVisibleRebarPositionList = new List<List<Point>>();
      this.symbolNotVisibleRebarPositionList = new List<List<Point>>();
      // SymbolGroupPositionList receives two points per CompleteSymbolsOnBorderRebars call when
      // any range exists. CompleteSymbolsOnInnerRebars compares new points against it, so no
      // second symbol is drawn on a border point.
      this.SymbolGroupPositionList = new List<Point>();

      // The per-range line lists only get an entry when that range produced at least one distance
      // of the matching visibility. Their indexes therefore need not match RangeDatas indexes.
      this.LinesToVisibleRebarList = new List<List<LineSegment>>();
      this.LinesToNotVisibleRebarList = new List<List<LineSegment>>();
      this.LinesToGroupList = new List<LineSegment>();

      this.labelPlacingPoint = null;

      // Each prepare flag is raised by the Complete* method that fills the matching list and is
      // checked by DrawRebarPositionSymbols or DrawLinesToRebars. Nothing in this class lowers a
      // flag again or clears these lists, so repeated Complete* calls append to what is already
      // stored.
      this.symbolVisibleRebarPositionListPrepareFlag = false;
      this.symbolNotVisibleRebarPositionListPrepareFlag = false;
      this.symbolGroupPositionListPrepareFlag = false;

      this.linesToVisibleRebarListPrepareFlag = false;
      this.linesToNotVisibleRebarListPrepareFlag = false;
      this.linesToGroupListPrepareFlag = false;

      // borderCountedFlag caches the CountBorder result. ProcessedFlag is only stored here for
      // callers; this class never reads it.
      this.borderCountedFlag = false;
      this.ProcessedFlag = false;

      // The moving distance shifts three things along the axis: label points, the group middle
      // used by inner lines, and the radial middle symbols. It can only be written through
      // VLinesMidPointMovingDistance.
      this.radialLinesMidPointMovingDistance = 0;
      this.RadialLinesDrawLinesFlag = false;
      // radialFrameProperties is passed by reference to Tools.CountFrameAroundNoteStructureAndDraw
      // during circle label placement. The radial line methods and
      // CountMaximalBorderPointOnFrameInDirection read it afterwards, so they use the frame data
      // the most recent label placement left here.
      this.radialFrameProperties = new RadialFrameProperties();
    }

    /// <summary>
    /// Gets the Border max.
    /// </summary>
    public double BorderMax
    {
      get
      {
        // If CountBorder cannot run because there is no axis or no range, the flag stays false.
        // The getter then returns the stored value, zero unless computed earlier, and the next
        // access tries again.
        if (!this.borderCountedFlag)
        {
          this.CountBorder();
        }

        return this.borderMax;
      }
    }

    /// <summary>
    /// Gets the Border min.
    /// </summary>
    public double BorderMin
    {
      get
      {
        // This getter uses the same lazy computation as BorderMax; both values come from one
        // CountBorder pass.
        if (!this.borderCountedFlag)
        {
          this.CountBorder();
        }

        return this.borderMin;
      }
    }

    /// <summary>
    /// Gets or sets the dimension line data.
    /// </summary>
    public DimensionLineData DimensionLineData { get; set; }

    /// <summary>
    /// Gets the label placing point.
    /// </summary>
    public Point LabelPlacingPoint
    {
      get { return this.labelPlacingPoint; }
    }

    /// <summary>
    /// Gets or sets the lines to group list.
    /// </summary>
    public List<LineSegment> LinesToGroupList { get; set; }

    /// <summary>
    /// Gets or sets the lines to not visible rebar list.
    /// </summary>
    public List<List<LineSegment>> LinesToNotVisibleRebarList { get; set; }

    /// <summary>
    /// Gets or sets the lines to visible rebar list.
    /// </summary>
    public List<List<LineSegment>> LinesToVisibleRebarList { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether ProcessedFlag.
    /// </summary>
    public bool ProcessedFlag { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether RadialLinesDrawLinesFlag.
    /// </summary>
    public bool RadialLinesDrawLinesFlag { get; set; }

    /// <summary>
    /// Gets or sets the range datas.
    /// </summary>
    public List<RangeGroupData> RangeDatas { get; set; }

    /// <summary>
    /// Gets or sets the symbol group position list.
    /// </summary>
    public List<Point> SymbolGroupPositionList { get; set; }

    /// <summary>
    /// Gets or sets the symbol rebar position list.
    /// </summary>
    public List<List<Point>> SymbolRebarPositionList { get; set; }

    /// <summary>
    /// Sets An item for VLinesMidPointMovingDistance
    /// </summary>
    public double VLinesMidPointMovingDistance
    {
      // This property is write-only. The value goes to radialLinesMidPointMovingDistance and is
      // read by CompleteLabels, CompleteLinesOnInnerDistanceList and CompleteMiddleRebarSymbol.
      set { this.radialLinesMidPointMovingDistance = value; }
    }

    /// <summary>
    /// The complete labels.
    /// </summary>
    /// <param name="view">
    /// The view.
    /// </param>
    /// <param name="referencePoint">
    /// The reference point.
    /// </param>
    /// <param name="axis">
    /// The axis.
    /// </param>
    /// <param name="directionUp">
    /// The direction up.
    /// </param>
    /// <param name="isFirstLayer">
    /// The is first layer.
    /// </param>
    /// <param name="settings">
    /// The settings.
    /// </param>
    /// <param name="baseSettings">
    /// The base settings.
    /// </param>
    /// <returns>
    /// The <see cref="double"/>.
    /// </returns>
    public double CompleteLabels(
      View view, 
      Point referencePoint, 
      Vector axis, 
      Vector directionUp, 
      bool isFirstLayer, 
      DimLineMarkingSetting settings, 
      RebarGroupDimensionBaseSetting baseSettings)
    {
      // Builds one label point per range and, in OneLineToRebar mode, merges ranges with equal
      // rebar characteristics into one counted mark. For group-line modes it reduces the points to
      // one, then places the notes at the chosen anchor. It returns the value from
      // PlaceLabelNotes, or 0 when nothing is placed.
      var groupPositionList = new List<Point>();
      Point point1 = null;
      this.noteDataList.Clear();
      var upVectorProcessed = false;
      Vector upVector = null;
      var radialSymbolsDrawnFlag = false;
      Point symbolPlacingPoint = null;
      double groupAngle = 0;
      var useSpecialDrawLinesFlag = false;
      var isRadialLines = false;

      // The same five annotation types mark the radial-line mode in every method of this class.
      isRadialLines |= 
        baseSettings.AnnotationType == AnnotationTypes.DimlinesAllRadialLines
        || baseSettings.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines
        || baseSettings.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines
        || baseSettings.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines
        || baseSettings.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines;

      ////these conditions check that radial lines type is only draw lines type and is agreed with line coming from rebar to dimensionline
      if (isRadialLines &&
          (baseSettings.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Border ||
           baseSettings.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Full))
      {
        // For radial Type3 V-lines, only an entity whose RadialLinesDrawLinesFlag is set gets
        // labels. The others return 0 at once with noteDataList already cleared. When the flag is
        // set, every label point is later moved onto the reference point.
        if (this.RadialLinesDrawLinesFlag)
        {
          useSpecialDrawLinesFlag = true;
        }
        else
        {
          ////commands to prevent marking of next rebars//
          ////in Label Insertion Point method//
          return groupAngle;
        }
      }

      // In OneLineToRebar mode the ranges are first merged by their characteristic (drawing
      // reinforcement, position, count, size, spacing and custom visibility), using
      // ScoredRebarCharacteristic equality. The first occurrence is stored; each later equal range
      // adds its Count to ScoredRebarCount and 1 to Score. For example, three equal ranges of 4
      // bars give one entry whose ScoredRebarCount grew by 8 and whose Score grew by 2 above their
      // constructor values.
      var countedRebarCharacteristics = new List<ScoredRebarCharacteristic>();
      if (settings.RebarLineSettingsDrawLinesToRebasTypes == DrawLinesToRebasTypesTypes.OneLineToRebar)
      {
        foreach (var rangeGroupData in this.RangeDatas)
        {
          var min = new ScoredRebarCharacteristic(
            rangeGroupData.DrawingReinforcement,
            rangeGroupData.RebarPos,
            rangeGroupData.Count,
            rangeGroupData.Size,
            rangeGroupData.Space,
            rangeGroupData.CustomVisibleRebarFlag);
          if (!countedRebarCharacteristics.Contains(min))
          {
            countedRebarCharacteristics.Add(min);
          }
          else
          {
            // The guard repeats what Contains already proved. IndexOf is evaluated again for each
            // access, so the entry found by equality is updated in place.
            if (countedRebarCharacteristics.IndexOf(min) >= 0 && countedRebarCharacteristics.IndexOf(min) < countedRebarCharacteristics.Count)
            {
              var member = countedRebarCharacteristics[countedRebarCharacteristics.IndexOf(min)];
              if (member != null)
              {
                member.ScoredRebarCount += rangeGroupData.Count;
                member.Score += 1;
                countedRebarCharacteristics[countedRebarCharacteristics.IndexOf(min)] = member;
              }
            }
          }
        }
      }

      // This second pass goes over the ranges in the same order, collects mark data and computes
      // each range's label point.
      foreach (var rangeGroupData in this.RangeDatas)
      {
        if (settings.RebarLineSettingsDrawLinesToRebasTypes == DrawLinesToRebasTypesTypes.OneLineToRebar)
        {
          var dontDrawItFlag = false;
          var useCountedValues = true;
          var scoredRebarCount = 0;
          var score = 0;
          var current = new ScoredRebarCharacteristic(
            rangeGroupData.DrawingReinforcement,
            rangeGroupData.RebarPos,
            rangeGroupData.Count,
            rangeGroupData.Size,
            rangeGroupData.Space,
            rangeGroupData.CustomVisibleRebarFlag);
          // The first range matching an entry takes its accumulated count and score and sets Flag.
          // Later equal ranges therefore keep useCountedValues false and add no mark, and one
          // merged label stands for the whole set of equal ranges.
          if (countedRebarCharacteristics.Contains(current))
          {
            int index = countedRebarCharacteristics.IndexOf(current);
            if (index >= 0 && index < countedRebarCharacteristics.Count)
            {
              var member = countedRebarCharacteristics[index];
              if (member != null)
              {
                if (member.Flag)
                {
                  useCountedValues = false;
                }
                else
                {
                  scoredRebarCount = member.ScoredRebarCount;
                  score = member.Score;
                  member.Flag = true;
                  countedRebarCharacteristics[index] = member;
                }
              }
            }
          }

          if (dontDrawItFlag)
          {
            var markData = rangeGroupData.GetMarkData(view, baseSettings);
            if (markData != null)
            {
              this.noteDataList.Add(markData);
            }
          }
          else if (useCountedValues)
          {
            // The merged count and the range spacing feed Tools.OverridenDrawingAttributies. The
            // score becomes the multiplicity number shown with the text mark.
            var overridenAttributies = Tools.OverridenDrawingAttributies(
              scoredRebarCount, rangeGroupData.Space);
            var labelAttributes = new LabelAttributesEntity(
              true,
              rangeGroupData.MarkString,
              baseSettings.NoteTextProperties,
              true,
              baseSettings.NumberMarkItemsCollection,
              baseSettings.NumberMarkProperties);
            labelAttributes.OverridenTextAttributies = overridenAttributies;
            labelAttributes.TextMarkMultiplicityNumberValue = score;
            // The mark is built directly from the range's drawing and model reinforcement, with a
            // fixed 0.1 as the last argument, instead of through GetMarkData as in the other
            // modes.
            var markData = new MarkData(
              rangeGroupData.DrawingReinforcement, 
            labelAttributes, 
            rangeGroupData.ModelReinforcement, 
            0.1);
            if (markData != null)
            {
              this.noteDataList.Add(markData);
            }
          }
        }
        else
        {
          // In the group modes every range contributes its own mark data when GetMarkData returns
          // one.
          var markData = rangeGroupData.GetMarkData(view, baseSettings);
          if (markData != null)
          {
            this.noteDataList.Add(markData);
          }
        }

        // The label point is measured along the axis normal from the reference point: the range
        // start's offset, plus GetLabelPosition, plus the moving distance. For example, with the
        // reference at (0,0,0), axis (1,0,0), start at x 200, a label position of 50 and a moving
        // distance of 10, the point is (260,0,0).
        double pointToDimlineDistance = axis.GetNormal()
          .Dot(new Vector(rangeGroupData.StartPoint - referencePoint));
        double labelPosition = pointToDimlineDistance
                               + rangeGroupData.GetLabelPosition(axis, baseSettings);
        var point = new Point(referencePoint + (Point)(axis.GetNormal()
                                                       * (labelPosition + this.radialLinesMidPointMovingDistance)));
        // With special draw lines (radial Type3 with the flag set), every label point collapses
        // onto the reference point.
        if (useSpecialDrawLinesFlag)
        {
          point = new Point(referencePoint);
        }

        groupPositionList.Add(point);

        // The first range flagged as custom-visible supplies the symbol placing point. That point
        // is used later only for Normal label orientation.
        if (!radialSymbolsDrawnFlag)
        {
          if (rangeGroupData.CustomVisibleRebarFlag)
          {
            symbolPlacingPoint = point;
            radialSymbolsDrawnFlag = true;
          }
        }

        // The up direction is taken once, from the first range, with its Z set to 0 so that it
        // lies in the drawing plane.
        if (!upVectorProcessed)
        {
          upVector = directionUp;
          upVector.Z = 0;
          upVectorProcessed = true;
        }
      }

      // In the two group-line modes several points are reduced to one: the point whose coordinate
      // along the axis lies closest to the border width |BorderMin - BorderMax|. For example, with
      // borders 100 and 400 the width is 300; of points at 150 and 320 the one at 320 is kept (20
      // away versus 150). The border is only known after SetAxis; otherwise the width is 0.
      if (groupPositionList.Count > 1)
      {
        if (settings.RebarLineSettingsDrawLinesToRebasTypes == DrawLinesToRebasTypesTypes.OneLineToGroup
            || settings.RebarLineSettingsDrawLinesToRebasTypes == DrawLinesToRebasTypesTypes.OneLineToGroupVisualizedOnly)
        {
          var amount = Math.Abs(this.BorderMin - this.BorderMax);
          double resultdouble = double.MaxValue;
          foreach (var pos in groupPositionList)
          {
            var positionDouble = axis.GetNormal()
              .Dot(new Vector(pos));

            if (Math.Abs(positionDouble - amount) < resultdouble)
            {
              point1 = pos;
              resultdouble = Math.Abs(positionDouble - amount);
            }
          }

          groupPositionList.Clear();
          groupPositionList.Add(point1);
        }
      }

      Point symbolPoint = null;
      // With at least one point, Normal orientation with a custom-visible range anchors the labels
      // at that range's point. Otherwise the first remaining point is the anchor.
      if (groupPositionList.Count >= 1)
      {
        if (baseSettings.LabelOrientationSourceType == LabelOrientationSourceType.Normal
            && radialSymbolsDrawnFlag)
        {
          symbolPoint = symbolPlacingPoint;
        }
        else
        {
          symbolPoint = groupPositionList[0];
        }
        
        // noteDataList is passed by reference, so PlaceLabelNotes works on the same list this
        // method filled.
        groupAngle = this.PlaceLabelNotes(ref this.noteDataList, view, symbolPoint, axis, upVector, baseSettings);
      }

      return groupAngle;
    }

    /// <summary>
    /// The complete lines.
    /// </summary>
    /// <param name="referencePoint">
    /// The reference point.
    /// </param>
    /// <param name="axis">
    /// The axis.
    /// </param>
    /// <param name="vectorUp">
    /// The vector up.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    /// <param name="settings">
    /// The settings.
    /// </param>
    public void CompleteLines(
      Point referencePoint,
      Vector axis,
      Vector vectorUp,
      RebarGroupDimensionBaseSetting baseSetting,
      DimLineMarkingSetting settings)
    {
      // Lines toward single rebars are built only for the six line-drawing distance types, the L
      // and LS variants. OnlySymbol, Empty and other values produce no such lines.
      if (settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarL ||
          settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteL ||
          settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteLS ||
          settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineL ||
          settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineLS ||
          settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarLS)
      {
        this.CompleteLinesOnInnerRebars(referencePoint, axis, vectorUp, settings, baseSetting);
      }

      // Group border lines follow the same rule using the group setting. Both calls append to
      // their lists, so calling CompleteLines twice duplicates lines.
      if (settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarL ||
          settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteL ||
          settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteLS ||
          settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineL ||
          settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineLS ||
          settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarLS)
      {
        this.CompleteLinesOnBorderRebars(referencePoint, axis, vectorUp, settings, baseSetting);
      }
    }

    /// <summary>
    /// The complete lines on border rebars.
    /// </summary>
    /// <param name="referencePoint">
    /// The reference point.
    /// </param>
    /// <param name="axis">
    /// The axis.
    /// </param>
    /// <param name="vectorUp">
    /// The vector up.
    /// </param>
    /// <param name="settings">
    /// The settings.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    public void CompleteLinesOnBorderRebars(
      Point referencePoint, 
      Vector axis, 
      Vector vectorUp, 
      DimLineMarkingSetting settings, 
      RebarGroupDimensionBaseSetting baseSetting)
    {
      // Adds at most two segments to LinesToGroupList, one at each end of the range whose start
      // lies furthest back along the axis.
      var completeLine = new LineSegment();
      var minDouble = double.MaxValue;
      var maxDouble = double.MinValue;
      Point minPoint = null;
      Point maxPoint = null;
      RangeGroupData minRangeGroup = null;
      RangeGroupData maxRangeGroup = null;

      var isRadialLines = false;
      isRadialLines |=
        baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines;

      ////these conditions check that radial lines type is only draw lines type and is agreed with line coming from rebar to dimensionline
      if (isRadialLines && !this.RadialLinesDrawLinesFlag)
      {
        // Radial Type3 without RadialLinesDrawLinesFlag returns before any list or flag changes.
        if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Border ||
            baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Full)
        {
          ////commands to prevent marking of next rebars//
          ////in Label Insertion Point method//
          return;
        }
      }

      // The search projects each StartPoint itself onto the axis normal, not its offset from the
      // reference point. minRangeGroup is the range with the smallest start; maxRangeGroup is the
      // range whose start plus TotalWidth is largest. Ties keep the first range found because the
      // comparisons are strict.
      foreach (var rangeGroupData in this.RangeDatas)
      {
        var lineMinPoint = axis.GetNormal().Dot(new Vector(rangeGroupData.StartPoint));
        var lineMaxPoint = lineMinPoint + rangeGroupData.TotalWidth();

        if (lineMinPoint < minDouble)
        {
          minDouble = lineMinPoint;
          minPoint = new Point(rangeGroupData.StartPoint);
          minRangeGroup = rangeGroupData;
        }

        if (lineMaxPoint > maxDouble)
        {
          maxDouble = lineMaxPoint;
          maxPoint = new Point(minPoint + (Point)(axis.GetNormal() * rangeGroupData.TotalWidth()));
          maxRangeGroup = rangeGroupData;
        }
      }

      // Both end distances come from minRangeGroup: its start, and its start plus its TotalWidth,
      // each measured from the reference point. For example, a start 100 from the reference and a
      // width of 500 give distances 100 and 600. maxRangeGroup is used only to pick the rebar data
      // for the second end.
      if (minPoint != null && maxPoint != null && minRangeGroup != null && maxRangeGroup != null)
      {
        var lineMinPoint = axis.GetNormal().Dot(new Vector(minPoint - referencePoint));
        var vectorUpWithoutHeight = new Vector(vectorUp);
        vectorUpWithoutHeight.Z = 0;
        var minPointCorrectPosition = minPoint + (Point)(axis.GetNormal() * minRangeGroup.TotalWidth());
        var pointMinPos = axis.GetNormal().Dot(new Vector(minPointCorrectPosition - referencePoint));
        List<double> pointDistanceList = new List<double>();
        pointDistanceList.Add(lineMinPoint);
        pointDistanceList.Add(pointMinPos);

        // intersectionFlag is true only on the first pass. The FromRebar branch therefore checks
        // rebar index 0 for the first end and index Count - 1 for the second.
        var intersectionFlag = true;

        if (pointDistanceList.Count == 2)
        {
          for (int i = 0; i < pointDistanceList.Count; i++)
          {
            RangeGroupData rangeGroup = null;
            if (i == 0)
            {
              rangeGroup = minRangeGroup;
            }
            else
            {
              rangeGroup = maxRangeGroup;
            }

            completeLine = null;
            // modelPoint is the end position on the dimension line. Each distance-type branch
            // below may leave completeLine null, and then nothing is added for that end.
            var modelPoint = new Point(referencePoint + (Point)(axis.GetNormal() * pointDistanceList[i]));
            // From the dimline, the segment is fixed: it runs DistanceBelowDimlineValue below and
            // DistanceAboveDimlineValue above the dimension line along the flattened up vector.
            // With 10 below and 30 above, the segment is 40 long.
            if (settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineL ||
                settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineLS)
            {
              var point1 = new Point(modelPoint);
              point1 -= (Point)(vectorUpWithoutHeight.GetNormal()
                * settings.GroupLineSettingItem.DistanceBelowDimlineValue);

              var point2 = new Point(modelPoint);
              point2 += (Point)(vectorUpWithoutHeight.GetNormal()
                * settings.GroupLineSettingItem.DistanceAboveDimlineValue);
              completeLine = new LineSegment(point1, point2);
            }
            else if (settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarL ||
                settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarLS)
            {
              // From the rebar, GetVectorToNearestRebar gives the vector from modelPoint to the
              // nearest rebar and fills listOfRebars for the coincidence test. The vector is
              // flattened to Z 0. Without such a vector point2 stays null and this end gets no
              // line.
              var intersectionCountedFlag = false;
              ArrayList listOfRebars = new ArrayList();
              int start = 0;
              var upwardsVectorOfRebar = rangeGroup.GetVectorToNearestRebar(
                modelPoint, 
                vectorUp, 
                ref listOfRebars);
              if (upwardsVectorOfRebar != (Point)null)
              {
                upwardsVectorOfRebar.Z = 0;
              }

              var point1 = new Point(modelPoint);
              point1 -= (Point)(vectorUpWithoutHeight.GetNormal()
                * settings.GroupLineSettingItem.DistanceBelowDimlineValue);

              Point point2 = null;

              if (intersectionFlag)
              {
                start = 0;
                intersectionFlag = false;
              }
              else
              {
                start = rangeGroup.Count - 1;
              }

              // The coincidence test runs only when the end's rebar index is in VisibleRebars;
              // otherwise the line is treated as not coinciding.
              if (rangeGroup.VisibleRebars.Contains(start))
              {
                intersectionCountedFlag = rangeGroup.IsRebarConincidingWithDimensionline(
                  modelPoint, 
                  vectorUp, 
                  listOfRebars);
              }

              // If the rebar lies on the dimension line, the line ends DistanceBelowDimlineValue
              // along the rebar direction, mirroring its start. Otherwise it stops
              // DistanceAboveDimlineValue short of the rebar; a rebar 300 away with an above
              // distance of 20 gives an end 280 from modelPoint.
              if (upwardsVectorOfRebar != (Point)null)
              {
                if (intersectionCountedFlag)
                {
                  point2 = modelPoint + (Point)(upwardsVectorOfRebar.GetNormal()
                                                * settings.GroupLineSettingItem.DistanceBelowDimlineValue);
                }
                else
                {
                  point2 = modelPoint + (Point)upwardsVectorOfRebar;
                  point2 -=
                    (Point)(upwardsVectorOfRebar.GetNormal()
                            * settings.GroupLineSettingItem.DistanceAboveDimlineValue);
                }
              }
              
              if (point2 != (Point)null)
              {
                completeLine = new LineSegment(point1, point2);
              }
            }
            else if (settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteL ||
                settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteLS)
            {
              // From the concrete, Tools.GetNearestIntersectionPointOnShape finds where the up
              // direction from modelPoint meets the shape, and the line ends
              // DistanceAboveDimlineValue before that point. With the shape 500 away and an above
              // distance of 20, the end is 480 from modelPoint. If no intersection is found, no
              // line is added.
              var intersectionPointWithShape = Tools.GetNearestIntersectionPointOnShape(modelPoint, vectorUpWithoutHeight);
              if (intersectionPointWithShape != (Point)null)
              {
                var distanceAboveShape = vectorUpWithoutHeight.GetNormal().Dot(new Vector(intersectionPointWithShape - modelPoint));

                var point1 = new Point(modelPoint);
                point1 -= (Point)(vectorUpWithoutHeight.GetNormal()
                  * settings.GroupLineSettingItem.DistanceBelowDimlineValue);

                var point2 = modelPoint + (Point)(vectorUpWithoutHeight.GetNormal() * distanceAboveShape) - (Point)(vectorUpWithoutHeight.GetNormal()
                  * settings.GroupLineSettingItem.DistanceAboveDimlineValue);

                completeLine = new LineSegment(point1, point2);
              }
            }

            if (completeLine != (LineSegment)null)
            {
              this.LinesToGroupList.Add(completeLine);
            }
          }

          // The flag is raised once both ends were tried, even if neither produced a segment. The
          // list always holds two distances, so the Count check above always passes.
          this.linesToGroupListPrepareFlag = true;
        }
      }
    }

    /// <summary>
    /// The Complete lines on inner distance list.
    /// </summary>
    /// <param name="placingOrienatationEntity">
    /// The placing orienatation entity.
    /// </param>
    /// <param name="rebarGroupLinesEntity">
    /// The rebar group lines entity.
    /// </param>
    /// <param name="vectorFromDimLineToObject">
    /// The vector from dim line to object.
    /// </param>
    /// <param name="rangeGroupData">
    /// The range group data.
    /// </param>
    /// <param name="settings">
    /// The settings.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    /// <returns>
    /// The <see cref="List"/>.
    /// </returns>
    public List<LineSegment> CompleteLinesOnInnerDistanceList(
      PluginOrientationPlacingEntity placingOrienatationEntity,
      RebarGroupLinesEntity rebarGroupLinesEntity,
      Vector vectorFromDimLineToObject,
      RangeGroupData rangeGroupData,
      DimLineMarkingSetting settings,
      RebarGroupDimensionBaseSetting baseSetting)
    {
      // Returns one segment per rebar distance of the given visibility. The settings item and
      // distance type come from the visualized or the not-visualized group, according to
      // rebarGroupLinesEntity.IsVisible.
      var returnedLineSegmentList = new List<LineSegment>();
      double distanceBelowDimline = 0;
      double distanceAboveDimline = 0;
      var settingType = RebarGroupLineDistanceTypes.Empty;
      if (rebarGroupLinesEntity.IsVisible)
      {
        distanceBelowDimline = settings.VisualizedRebarLineSettingItem.DistanceBelowDimlineValue;
        distanceAboveDimline = settings.VisualizedRebarLineSettingItem.DistanceAboveDimlineValue;
        settingType = settings.RebarLineSettingLineDistanceToType;
      }
      else
      {
        distanceBelowDimline = settings.NotVisualizedRebarLineSettingItem.DistanceBelowDimlineValue;
        distanceAboveDimline = settings.NotVisualizedRebarLineSettingItem.DistanceAboveDimlineValue;
        settingType = settings.NotVisualizedRebarLineSettingLineDistanceToType;
      }
      // pointOnDimensionLine is the group middle on the dimension line: RebarGroupMiddle plus the
      // moving distance, measured from the reference point. It is the same for every rebar of the
      // group.
      var axis = placingOrienatationEntity.Axis.GetNormal();
      double groupMiddle = rebarGroupLinesEntity.RebarGroupMiddle
        + this.radialLinesMidPointMovingDistance;
      Point pointOnDimensionLine = new Point(placingOrienatationEntity.ReferencePoint + (Point)(axis
        * groupMiddle));
      LineSegment lineSegment = null;
      for (int i = 0; i < rebarGroupLinesEntity.DistanceList.Count; i++)
      {
        bool drawAlsoMinimalAndMaximalRebarFlag =
          baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines
          || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines
          || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines
          || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines
          || baseSetting.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines;

        // Because && binds tighter than ||, non-radial mode skips rebars at distance 0 or at
        // TotalWidth (the group ends), while radial mode processes every distance. For example,
        // distances 0, 200, 400 and 600 with width 600 give lines at 200 and 400 only in
        // non-radial mode.
        if (!Compare.EQ(rebarGroupLinesEntity.DistanceList[i], 0) &&
            !Compare.EQ(rebarGroupLinesEntity.DistanceList[i], rangeGroupData.TotalWidth()) ||
            drawAlsoMinimalAndMaximalRebarFlag)
        {
          lineSegment = null;
          // The rebar's point on the dimension line is the group start plus its distance, measured
          // from the reference point along the axis.
          double rebarPositionOnDimensionLine = rebarGroupLinesEntity.RebarGroupStart 
            + rebarGroupLinesEntity.DistanceList[i];
          Point pointOnRebar = new Point(placingOrienatationEntity.ReferencePoint 
            + (Point)(placingOrienatationEntity.Axis.GetNormal() * rebarPositionOnDimensionLine));
          LinesToObjectEntity linesToObjectEntity = new LinesToObjectEntity(
            pointOnRebar, 
            pointOnDimensionLine, 
            vectorFromDimLineToObject, 
            distanceBelowDimline, 
            distanceAboveDimline);

          // The distance type chooses the end rule. Any other type, such as OnlySymbol, leaves
          // lineSegment null and nothing is returned for that rebar.
          if (settingType == RebarGroupLineDistanceTypes.FromDimlineL
            || settingType == RebarGroupLineDistanceTypes.FromDimlineLS)
          {
            lineSegment = this.GetLineFromDimlineOnInnerDistanceList(
              rangeGroupData, placingOrienatationEntity.ReferencePoint,
              rebarGroupLinesEntity.DistanceList[i],
              linesToObjectEntity,
              baseSetting);
          }
          else if (settingType == RebarGroupLineDistanceTypes.FromRebarL
            || settingType == RebarGroupLineDistanceTypes.FromRebarLS)
          {
            lineSegment = this.GetLineFromRebarOnInnerDistanceList(
              rangeGroupData,
              placingOrienatationEntity.ReferencePoint,
              placingOrienatationEntity.VectorUp,
              rebarGroupLinesEntity.DistanceList[i],
              rebarGroupLinesEntity.IsVisible,
              linesToObjectEntity,
              baseSetting);
          }
          else if (settingType == RebarGroupLineDistanceTypes.FromConcreteL
            || settingType == RebarGroupLineDistanceTypes.FromConcreteLS)
          {
            lineSegment = this.GetLineFromConcreteOnInnerDistanceList(
              rangeGroupData,
              placingOrienatationEntity.ReferencePoint,
              placingOrienatationEntity.VectorUp,
              rebarGroupLinesEntity.DistanceList[i],
              linesToObjectEntity,
              baseSetting);
          }

          if (lineSegment != (LineSegment)null)
          {
            returnedLineSegmentList.Add(lineSegment);
          }
        }
      }

      return returnedLineSegmentList;
    }

    /// <summary>
    /// The complete lines on inner rebars.
    /// </summary>
    /// <param name="referencePoint">
    /// The reference point.
    /// </param>
    /// <param name="axis">
    /// The axis.
    /// </param>
    /// <param name="vectorUp">
    /// The vector up.
    /// </param>
    /// <param name="settings">
    /// The settings.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    public void CompleteLinesOnInnerRebars(
      Point referencePoint, 
      Vector axis, 
      Vector vectorUp, 
      DimLineMarkingSetting settings, 
      RebarGroupDimensionBaseSetting baseSetting)
    {
      // For each range, collects the axis positions of visible and not-visible rebars and turns
      // them into segments through CompleteLinesOnInnerDistanceList. One list is appended per
      // non-empty visibility group.
      foreach (var rangeGroupData in this.RangeDatas)
      {
        var completeLineSegmentsVisible = new List<LineSegment>();
        var completeLineSegmentsNotVisible = new List<LineSegment>();

        // minRebarPosition is the range start's offset from the reference point along the axis.
        // The middle adds half of TotalWidth; for example 100 + 600 * 0.5 = 400.
        double minRebarPosition = axis.GetNormal().Dot(new Vector(rangeGroupData.StartPoint
                                                     - referencePoint));

        double middleRebarPosition = minRebarPosition + (rangeGroupData.TotalWidth() * 0.5);

        var vectorUpWithoutHeight = new Vector(vectorUp);
        vectorUpWithoutHeight.Z = 0;

        List<double> visibleRebarsDistance = new List<double>();
        List<double> notVisibleRebarsDistance = new List<double>();

        // In OneLineToRebar mode, radial annotation treats every rebar as visible and leaves the
        // not-visible list empty. Otherwise, visible positions come from visualized rebars when
        // CustomVisibleRebarFlag is set and from plain visibility when it is not. In the group
        // modes only visualized rebars are used.
        if (settings.RebarLineSettingsDrawLinesToRebasTypes == DrawLinesToRebasTypesTypes.OneLineToRebar)
        {
          if (baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines
          || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines
          || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines
          || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines
          || baseSetting.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines)
          {
            visibleRebarsDistance = rangeGroupData.GetRebarPositionsByAxis(axis, RebarVisibilityTypes.All, false);
          }
          else
          {
            if (rangeGroupData.CustomVisibleRebarFlag)
            {
              visibleRebarsDistance = rangeGroupData.GetRebarPositionsOfVisualizedRebarsByAxis(axis, false, baseSetting);
            }
            else
            {
              visibleRebarsDistance = rangeGroupData.GetRebarPositionsByAxis(axis, RebarVisibilityTypes.Visible, false);
            }
            notVisibleRebarsDistance = rangeGroupData.GetRebarPositionsByAxis(axis, RebarVisibilityTypes.NotVisible, false);
          }
        }
        else
        {
          visibleRebarsDistance = rangeGroupData.GetRebarPositionsOfVisualizedRebarsByAxis(axis, false, baseSetting);
        }

        // Both visibility groups share the same placing entity and use the flattened up vector as
        // the direction from the dimension line to the rebars.
        var placingOrienatationEntity = new PluginOrientationPlacingEntity(referencePoint, axis, vectorUp);
        if (visibleRebarsDistance.Count > 0)
        {
          var rebarGroupLinesEntity = new RebarGroupLinesEntity(
            visibleRebarsDistance, 
            true, 
            minRebarPosition,
            middleRebarPosition);
          completeLineSegmentsVisible = this.CompleteLinesOnInnerDistanceList(
            placingOrienatationEntity,
            rebarGroupLinesEntity,
            vectorUpWithoutHeight,
            rangeGroupData,
            settings,
            baseSetting);
          this.LinesToVisibleRebarList.Add(completeLineSegmentsVisible);
          this.linesToVisibleRebarListPrepareFlag = true;
        }

        if (notVisibleRebarsDistance.Count > 0)
        {
          var rebarGroupLinesEntity = new RebarGroupLinesEntity(
            notVisibleRebarsDistance, 
            false, 
            minRebarPosition, 
            middleRebarPosition);
          completeLineSegmentsNotVisible = this.CompleteLinesOnInnerDistanceList(
            placingOrienatationEntity,
            rebarGroupLinesEntity,
            vectorUpWithoutHeight,
            rangeGroupData,
            settings,
            baseSetting);
          
          this.LinesToNotVisibleRebarList.Add(completeLineSegmentsNotVisible);
          this.linesToNotVisibleRebarListPrepareFlag = true;
        }
      }
    }

    /// <summary>
    /// The complete middle rebar symbol.
    /// </summary>
    /// <param name="referencePoint">
    /// The reference point.
    /// </param>
    /// <param name="axis">
    /// The axis.
    /// </param>
    /// <param name="vectorUp">
    /// The vector up.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    public void CompleteMiddleRebarSymbol(
      Point referencePoint, 
      Vector axis, 
      Vector vectorUp, 
      RebarGroupDimensionBaseSetting baseSetting)
    {
      // Works only in radial mode and adds one symbol per range at its middle plus the moving
      // distance. With a start 100 from the reference, a width of 400 and a moving distance of 25,
      // the symbol lies 325 along the axis.
      if (baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines)
      {
        foreach (var rangeGroupData in this.RangeDatas)
        {
          double minRebarPosition = axis.GetNormal().Dot(new Vector(rangeGroupData.StartPoint 
                                                               - referencePoint));
          double middleRebarPosition = minRebarPosition + (rangeGroupData.TotalWidth() * 0.5);
          var vectorUpWithoutHeight = new Vector(vectorUp);
          vectorUpWithoutHeight.Z = 0;
          var pointList = new List<Point>();
          Point middlePoint = new Point(referencePoint
                                                 + (Point)(axis.GetNormal() * (middleRebarPosition + this.radialLinesMidPointMovingDistance)));
          pointList.Add(middlePoint);
          this.symbolVisibleRebarPositionList.Add(pointList);
        }

        // The flag is raised even when there are no ranges.
        this.symbolVisibleRebarPositionListPrepareFlag = true;
      }
    }

    /// <summary>
    /// The complete rebar symbol on insertion point position.
    /// </summary>
    /// <param name="referencePoint">
    /// The reference point.
    /// </param>
    /// <param name="axis">
    /// The axis.
    /// </param>
    /// <param name="vectorUp">
    /// The vector up.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    public void CompleteRebarSymbolOnInsertionPointPosition(
      Point referencePoint, 
      Vector axis, 
      Vector vectorUp, 
      RebarGroupDimensionBaseSetting baseSetting)
    {
      if (baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines)
      {
        // Each range whose owning entity has RadialLinesDrawLinesFlag set adds the reference point
        // as a one-point list. Several such ranges therefore put several symbols on the same
        // point.
        foreach (var rangeGroupData in this.RangeDatas)
        {
          if (rangeGroupData.BaseRebarGroupEntity.RadialLinesDrawLinesFlag)
          {
            List<Point> pointList = new List<Point>();
            pointList.Add(referencePoint);
            this.symbolVisibleRebarPositionList.Add(pointList);
            this.symbolVisibleRebarPositionListPrepareFlag = true;
          }
        }
      }
    }

    /// <summary>
    /// The complete symbols.
    /// </summary>
    /// <param name="referencePoint">
    /// The reference point.
    /// </param>
    /// <param name="axis">
    /// The axis.
    /// </param>
    /// <param name="vectorUp">
    /// The vector up.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    /// <param name="settings">
    /// The settings.
    /// </param>
    public void CompleteSymbols(
      Point referencePoint, 
      Vector axis, 
      Vector vectorUp, 
      RebarGroupDimensionBaseSetting baseSetting, 
      DimLineMarkingSetting settings)
    {
      // Border symbols are completed first so that CompleteSymbolsOnInnerRebars can skip inner
      // points that coincide with them. Reversing the two calls would let those points be
      // symbolized twice.
      if (settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteLS ||
          settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineLS ||
          settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarLS ||
          settings.GroupLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.OnlySymbol)
      {
        this.CompleteSymbolsOnBorderRebars(referencePoint, axis);
      }

      if (baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines)
      {
        // In radial mode the symbols follow the V-lines type. Type1 and Type2 get a symbol at each
        // range middle. Type3 gets one at the reference point, and only when this entity's
        // RadialLinesDrawLinesFlag is set.
        if (settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteLS ||
            settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineLS ||
            settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarLS ||
            settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.OnlySymbol)
        {
          if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type1Border ||
              baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type1Full ||
              baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type2Border ||
              baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type2Full)
          {
            this.CompleteMiddleRebarSymbol(referencePoint, axis, vectorUp, baseSetting);
          }

          if ((baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Border ||
              baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Full)
            && this.RadialLinesDrawLinesFlag)
          {
            this.CompleteRebarSymbolOnInsertionPointPosition(referencePoint, axis, vectorUp, baseSetting);
          }
        }
      }
      else
      {
        // Outside radial mode, the inner symbols decide per visibility group from their own
        // settings.
        this.CompleteSymbolsOnInnerRebars(
        referencePoint,
        axis,
        baseSetting,
        settings);
      }
    }

    /// <summary>
    /// The complete symbols on border rebars.
    /// </summary>
    /// <param name="referencePoint">
    /// The reference point.
    /// </param>
    /// <param name="axis">
    /// The axis.
    /// </param>
    public void CompleteSymbolsOnBorderRebars(Point referencePoint, Vector axis)
    {
      // Uses the same border search as CompleteLinesOnBorderRebars and adds two points: the start,
      // and the start plus TotalWidth, of the range with the smallest start. With no ranges
      // nothing is added, but the flag is still raised.
      var minDouble = double.MaxValue;
      var maxDouble = double.MinValue;
      Point minPoint = null;
      Point maxPoint = null;
      RangeGroupData minRangeGroup = null;
      RangeGroupData maxRangeGroup = null;

      foreach (var rangeGroupData in this.RangeDatas)
      {
        var lineMinPoint = axis.GetNormal().Dot(new Vector(rangeGroupData.StartPoint));
        var lineMaxPoint = lineMinPoint + rangeGroupData.TotalWidth();

        if (lineMinPoint < minDouble)
        {
          minDouble = lineMinPoint;
          minPoint = new Point(rangeGroupData.StartPoint);
          minRangeGroup = rangeGroupData;
        }

        if (lineMaxPoint > maxDouble)
        {
          maxDouble = lineMaxPoint;
          maxPoint = new Point(minPoint + (Point)(axis.GetNormal() * rangeGroupData.TotalWidth()));
          maxRangeGroup = rangeGroupData;
        }
      }

      if (minPoint != null && maxPoint != null && minRangeGroup != null && maxRangeGroup != null)
      {
        var lineMinPoint = axis.GetNormal().Dot(new Vector(minPoint - referencePoint));
        var minPointCorrectPosition = minPoint + (Point)(axis.GetNormal() * minRangeGroup.TotalWidth());
        var pointMinPos = axis.GetNormal().Dot(new Vector(minPointCorrectPosition - referencePoint));
        List<double> pointDistanceList = new List<double>();
        pointDistanceList.Add(lineMinPoint);
        pointDistanceList.Add(pointMinPos);

        for (int i = 0; i < pointDistanceList.Count; i++)
        {
          var modelPoint = new Point(referencePoint + (Point)(axis.GetNormal() * pointDistanceList[i]));
          this.SymbolGroupPositionList.Add(modelPoint);
        }
      }

      this.symbolGroupPositionListPrepareFlag = true;
    }

    /// <summary>
    /// The complete symbols on inner rebars.
    /// </summary>
    /// <param name="referencePoint">
    /// The reference point.
    /// </param>
    /// <param name="axis">
    /// The axis.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    /// <param name="settings">
    /// The settings.
    /// </param>
    public void CompleteSymbolsOnInnerRebars(
      Point referencePoint, 
      Vector axis, 
      RebarGroupDimensionBaseSetting baseSetting, 
      DimLineMarkingSetting settings)
    {
      // For each range, appends exactly one not-visible and one visible point list, possibly
      // empty, so the entries added here line up with RangeDatas order.
      foreach (var rangeGroupData in this.RangeDatas)
      {
        var completeSymbolPointsVisible = new List<Point>();
        var completeSymbolPointsNotVisible = new List<Point>();

        double minRebarPosition = axis.GetNormal().Dot(new Vector(rangeGroupData.StartPoint
                                                     - referencePoint));

        var visibleRebarsDistance = new List<double>();
        var notVisibleRebarsDistance = new List<double>();

        // In OneLineToRebar mode each visibility group gets symbols only when its own distance
        // type is an LS variant or OnlySymbol. In the group modes visualized rebars get symbols
        // and the not-visible list stays empty.
        if (settings.RebarLineSettingsDrawLinesToRebasTypes == DrawLinesToRebasTypesTypes.OneLineToRebar)
        {
          if (settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteLS ||
            settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineLS ||
            settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarLS ||
            settings.RebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.OnlySymbol)
          {
            if (rangeGroupData.CustomVisibleRebarFlag)
            {
              visibleRebarsDistance = rangeGroupData.GetRebarPositionsOfVisualizedRebarsByAxis(axis, false, baseSetting);
            }
            else
            {
              visibleRebarsDistance = rangeGroupData.GetRebarPositionsByAxis(axis, RebarVisibilityTypes.Visible, false);
            }
          }

          if (settings.NotVisualizedRebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromConcreteLS ||
            settings.NotVisualizedRebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromDimlineLS ||
            settings.NotVisualizedRebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.FromRebarLS ||
            settings.NotVisualizedRebarLineSettingLineDistanceToType == RebarGroupLineDistanceTypes.OnlySymbol)
          {
            notVisibleRebarsDistance = rangeGroupData.GetRebarPositionsByAxis(axis, RebarVisibilityTypes.NotVisible, false);
          }
        }
        else
        {
          visibleRebarsDistance = rangeGroupData.GetRebarPositionsOfVisualizedRebarsByAxis(axis, false, baseSetting);
        }

        for (int i = 0; i < notVisibleRebarsDistance.Count; i++)
        {
          // Group ends (distance 0 or TotalWidth) are skipped. So is any point already present in
          // SymbolGroupPositionList, once border symbols have been completed, going by Point
          // equality.
          if (!Compare.EQ(notVisibleRebarsDistance[i], 0) &&
            !Compare.EQ(notVisibleRebarsDistance[i], rangeGroupData.TotalWidth()))
          {
            bool symbolDrawFlag = true;
            var rebarPositionOnDimensionLine = minRebarPosition + notVisibleRebarsDistance[i];
            Point pointOnRebar = new Point(referencePoint
                                           + (Point)(axis.GetNormal() * rebarPositionOnDimensionLine));

            if (this.symbolGroupPositionListPrepareFlag)
            {
              if (this.SymbolGroupPositionList.Contains(pointOnRebar))
              {
                symbolDrawFlag = false;
              }
            }

            if (symbolDrawFlag)
            {
              completeSymbolPointsNotVisible.Add(pointOnRebar);
            }
          }
        }

        this.symbolNotVisibleRebarPositionList.Add(completeSymbolPointsNotVisible);
        this.symbolNotVisibleRebarPositionListPrepareFlag = true;

        // The visible rebars go through the same end and border-point filtering.
        for (int i = 0; i < visibleRebarsDistance.Count; i++)
        {
          if (!Compare.EQ(visibleRebarsDistance[i], 0) &&
            !Compare.EQ(visibleRebarsDistance[i], rangeGroupData.TotalWidth()))
          {
            bool symbolDrawFlag = true;
            var rebarPositionOnDimensionLine = minRebarPosition + visibleRebarsDistance[i];
            Point pointOnRebar = new Point(referencePoint
                                           + (Point)(axis.GetNormal() * rebarPositionOnDimensionLine));

            if (this.symbolGroupPositionListPrepareFlag)
            {
              if (this.SymbolGroupPositionList.Contains(pointOnRebar))
              {
                symbolDrawFlag = false;
              }
            }

            if (symbolDrawFlag)
            {
              completeSymbolPointsVisible.Add(pointOnRebar);
            }
          }
        }

        this.symbolVisibleRebarPositionList.Add(completeSymbolPointsVisible);
        this.symbolVisibleRebarPositionListPrepareFlag = true;
      }
    }

    /// <summary>
    /// The draw.
    /// </summary>
    /// <param name="view">
    /// The view.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    /// <param name="setting">
    /// The setting.
    /// </param>
    public void Draw(View view, RebarGroupDimensionBaseSetting baseSetting, DimLineMarkingSetting setting)
    {
      // Symbols are drawn before lines. Each part draws only the lists whose prepare flag a
      // Complete* call has set.
      this.DrawRebarPositionSymbols(view, baseSetting, setting);
      this.DrawLinesToRebars(view, baseSetting, setting);
    }

    /// <summary>
    /// The Get line from concrete on inner distance list.
    /// </summary>
    /// <param name="rangeGroupData">
    /// The range group data.
    /// </param>
    /// <param name="referencePoint">
    /// The reference point.
    /// </param>
    /// <param name="vectorUp">
    /// The vectorUp.
    /// </param>
    /// <param name="rebarDistance">
    /// The rebar distance.
    /// </param>
    /// <param name="linesToObjectEntity">
    /// The lines to object entity.
    /// </param>
    /// <param name="baseSetting">
    /// The general settings.
    /// </param>
    /// <returns>
    /// The <see cref="LineSegment"/>.
    /// </returns>
    public LineSegment GetLineFromConcreteOnInnerDistanceList(
      RangeGroupData rangeGroupData,
      Point referencePoint,
      Vector vectorUp,
      double rebarDistance,
      LinesToObjectEntity linesToObjectEntity,
      RebarGroupDimensionBaseSetting baseSetting)
    {
      // Returns null when no shape intersection is found along the dimline-to-object direction
      // from PointOnDimLine. In radial mode it also returns null when the V-lines type rules out
      // this rebar.
      LineSegment returnedLineSegment = null;
      var intersectionPointWithShape = Tools.GetNearestIntersectionPointOnShape(
        linesToObjectEntity.PointOnDimLine,
        linesToObjectEntity.VectorFromDimlineToObject);
      if (intersectionPointWithShape != (Point)null)
      {
        var drawLinesFlag = false;
        Point orientationPoint = null;
        // pointAboveSecondUnderline sits DistanceAboveDimline before the shape. With the shape 500
        // away and 20 above, it lies 480 from PointOnDimLine.
        double distanceAboveShape = linesToObjectEntity.VectorFromDimlineToObject.GetNormal().Dot(new Vector(
          intersectionPointWithShape - linesToObjectEntity.PointOnDimLine));

        Point pointBelowDimline = new Point(linesToObjectEntity.PointOnDimLine);
        pointBelowDimline -= (Point)(linesToObjectEntity.VectorFromDimlineToObject.GetNormal()
          * linesToObjectEntity.DistanceBelowDimline);

        Vector vectorAboveShape = linesToObjectEntity.VectorFromDimlineToObject.GetNormal() * distanceAboveShape;
        Vector vectorAboveDimline = linesToObjectEntity.VectorFromDimlineToObject.GetNormal()
          * linesToObjectEntity.DistanceAboveDimline;

        var pointAboveSecondUnderline = linesToObjectEntity.PointOnDimLine
          + (Point)vectorAboveShape - (Point)vectorAboveDimline;

        var isRadialLines = false;
        isRadialLines |=
        baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines;

        // Radial rules: Full types draw for every rebar, Border types only for rebars at distance
        // 0 or TotalWidth. Type3 kinds draw only when the range's owning entity has
        // RadialLinesDrawLinesFlag set. orientationPoint is the reference point for Type3 and
        // stays null for Type1 and Type2.
        if (isRadialLines)
        {
          if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type1Full ||
              baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type2Full)
          {
            drawLinesFlag = true;
          }
          else if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Full)
          {
            if (rangeGroupData.BaseRebarGroupEntity.RadialLinesDrawLinesFlag)
            {
              drawLinesFlag = true;
              orientationPoint = referencePoint;
            }
          }
          else if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type1Border ||
              baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type2Border)
          {
            if (Compare.EQ(rebarDistance, 0)
                || Compare.EQ(rebarDistance, rangeGroupData.TotalWidth()))
            {
              drawLinesFlag = true;
            }
          }
          else if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Border &&
              rangeGroupData.BaseRebarGroupEntity.RadialLinesDrawLinesFlag)
          {
            if (Compare.EQ(rebarDistance, 0) || Compare.EQ(rebarDistance, rangeGroupData.TotalWidth()))
            {
              drawLinesFlag = true;
              orientationPoint = referencePoint;
            }
          }

          // In radial mode the segment starts at the point
          // Tools.CountIntersectionPointLineSegmentAndFrame computes from the end point, the
          // orientation point and the stored label frame properties, instead of below the
          // dimension line.
          if (drawLinesFlag)
          {
            var pointBelowShape = Tools.CountIntersectionPointLineSegmentAndFrame(
              pointAboveSecondUnderline,
              orientationPoint,
              this.radialFrameProperties,
              baseSetting);
            returnedLineSegment = new LineSegment(pointBelowShape, pointAboveSecondUnderline);
          }
        }
        else
        {
          // Outside radial mode the segment runs from DistanceBelowDimline below PointOnDimLine to
          // the point before the shape.
          returnedLineSegment = new LineSegment(pointBelowDimline, pointAboveSecondUnderline);
        }
      }

      return returnedLineSegment;
    }

    /// <summary>
    /// The Get line from dimline on inner distance list.
    /// </summary>
    /// <param name="rangeGroupData">
    /// The range group data.
    /// </param>
    /// <param name="referencePoint">
    /// The reference point.
    /// </param>
    /// <param name="rebarDistance">
    /// The rebar distance.
    /// </param>
    /// <param name="linesToObjectEntity">
    /// The lines to object entity.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    /// <returns>
    /// The <see cref="LineSegment"/>.
    /// </returns>
    public LineSegment GetLineFromDimlineOnInnerDistanceList(
      RangeGroupData rangeGroupData,
      Point referencePoint, 
      double rebarDistance, 
      LinesToObjectEntity linesToObjectEntity, 
      RebarGroupDimensionBaseSetting baseSetting)
    {
      // Returns null when linesToObjectEntity is not a correct instance, or in radial mode when
      // the V-lines rules exclude this rebar.
      LineSegment returnedLineSegment = null;
      if (linesToObjectEntity.IsCorrectInstance())
      {
        var drawLinesFlag = false;
        var pointBelowDimline = new Point(linesToObjectEntity.PointOnDimLine);
        var pointAboveDimline = new Point(linesToObjectEntity.PointOnDimLine);
        var pointMiddleDimline = new Point(linesToObjectEntity.MiddlePointOnDimLine);

        // The non-radial result is the straight piece from DistanceBelowDimline below to
        // DistanceAboveDimline above PointOnDimLine; for example, 10 below and 30 above give a
        // segment 40 long.
        pointBelowDimline -= (Point)(linesToObjectEntity.VectorFromDimlineToObject.GetNormal() * linesToObjectEntity.DistanceBelowDimline);
        pointAboveDimline += (Point)(linesToObjectEntity.VectorFromDimlineToObject.GetNormal() * linesToObjectEntity.DistanceAboveDimline);

        var isRadialLines = false;
        isRadialLines |=
        baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines;

        if (isRadialLines)
        {
          // This flag is true when the rebar lies at either group end, distance 0 or TotalWidth.
          // The Type3Border case tests it.
          var rebarIsNotOnStartPointFlag = Compare.EQ(rebarDistance, 0) || Compare.EQ(rebarDistance, rangeGroupData.TotalWidth());

          if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type1Full ||
              baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type2Full)
          {
            drawLinesFlag = true;
          }
          else if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Full)
          {
            if (rangeGroupData.BaseRebarGroupEntity.RadialLinesDrawLinesFlag)
            {
              drawLinesFlag = true;
              pointMiddleDimline = referencePoint;
            }
          }
          else if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type1Border ||
              baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type2Border)
          {
            if (Compare.EQ(rebarDistance, 0)
                || Compare.EQ(rebarDistance, rangeGroupData.TotalWidth()))
            {
              drawLinesFlag = true;
            }
          }
          else if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Border &&
              rangeGroupData.BaseRebarGroupEntity.RadialLinesDrawLinesFlag)
          {
            if (rebarIsNotOnStartPointFlag)
            {
              drawLinesFlag = true;
              pointMiddleDimline = referencePoint;
            }
          }

          // The frame intersection is computed between the point above the dimline and the middle
          // point; the Type3 kinds replace the middle point with the reference point.
          if (drawLinesFlag)
          {
            var endPoint = Tools.CountIntersectionPointLineSegmentAndFrame(
              pointAboveDimline,
              pointMiddleDimline,
              this.radialFrameProperties,
              baseSetting);
            returnedLineSegment = new LineSegment(endPoint, pointAboveDimline);
          }
        }
        else
        {
          returnedLineSegment = new LineSegment(pointBelowDimline, pointAboveDimline);
        }
      }

      return returnedLineSegment;
    }

    /// <summary>
    /// The Get line from rebar on inner distance list.
    /// </summary>
    /// <param name="rangeGroupData">
    /// The range group data.
    /// </param>
    /// <param name="referencePoint">
    /// The reference point.
    /// </param>
    /// <param name="rebarDistance">
    /// The rebar distance.
    /// </param>
    /// <param name="vectorUp">
    /// The vector up.
    /// </param>
    /// <param name="isRebarVisible">
    /// The is rebar visible.
    /// </param>
    /// <param name="linesToObjectEntity">
    /// The lines to object entity.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    /// <returns>
    /// The <see cref="LineSegment"/>.
    /// </returns>
    public LineSegment GetLineFromRebarOnInnerDistanceList(
      RangeGroupData rangeGroupData,
      Point referencePoint, 
      Vector vectorUp, 
      double rebarDistance, 
      bool isRebarVisible,
      LinesToObjectEntity linesToObjectEntity,
      RebarGroupDimensionBaseSetting baseSetting)
    {
      // Returns null in three cases: the entity is not a correct instance, no vector to the
      // nearest rebar exists, or in radial mode the V-lines rules exclude this rebar.
      var drawLinesFlag = false;
      LineSegment returnedLineSegment = null;
      if (linesToObjectEntity.IsCorrectInstance())
      {
        var intersectionFlag = isRebarVisible;
        var intersectionCountedFlag = false;
        ArrayList listOfRebars = new ArrayList();
        Point pointBelowDimline = new Point(linesToObjectEntity.PointOnDimLine);
        pointBelowDimline -= (Point)(linesToObjectEntity.VectorFromDimlineToObject.GetNormal() * linesToObjectEntity.DistanceBelowDimline);
        Point pointMiddleDimline = linesToObjectEntity.MiddlePointOnDimLine;
        Point pointAtRebarPosition = null;

        // The vector to the nearest rebar is flattened to Z 0. The listOfRebars filled here is
        // reused by the coincidence test, which runs only for visible rebars.
        Vector upwardsVectorOfRebar = rangeGroupData.GetVectorToNearestRebar(
          linesToObjectEntity.PointOnDimLine, 
          vectorUp, 
          ref listOfRebars);
        if (upwardsVectorOfRebar != (Point)null)
        {
          upwardsVectorOfRebar.Z = 0;
        }

        if (intersectionFlag)
        {
          intersectionCountedFlag = rangeGroupData.IsRebarConincidingWithDimensionline(
            linesToObjectEntity.PointOnDimLine,
            vectorUp,
            listOfRebars);
        }

        if (upwardsVectorOfRebar != (Point)null)
        {
          // rebarHeight is the length of that vector along the dimline-to-object direction, as the
          // absolute difference of the two projections. A coinciding rebar ends the line
          // DistanceBelowDimline beyond the dimension line. Otherwise the end lies rebarHeight
          // minus DistanceAboveDimline away, for example 300 - 15 = 285.
          Point upBorder = linesToObjectEntity.PointOnDimLine + (Point)upwardsVectorOfRebar;
          double dimlineLevel =  linesToObjectEntity.VectorFromDimlineToObject
            .GetNormal()
            .Dot(new Vector(linesToObjectEntity.PointOnDimLine));
          double upBorderLevel = linesToObjectEntity.VectorFromDimlineToObject
            .GetNormal()
            .Dot(new Vector(upBorder));
          double rebarHeight = Math.Abs(upBorderLevel - dimlineLevel);
         
          if (intersectionCountedFlag)
          {
           pointAtRebarPosition = linesToObjectEntity.PointOnDimLine
              + (Point)(linesToObjectEntity.VectorFromDimlineToObject.GetNormal()
              * linesToObjectEntity.DistanceBelowDimline);
          }
          else
          {
            pointAtRebarPosition = linesToObjectEntity.PointOnDimLine
              + (Point)(linesToObjectEntity.VectorFromDimlineToObject.GetNormal()
              * (rebarHeight - linesToObjectEntity.DistanceAboveDimline));
          }
        }

        // Without an end point near the rebar there is no line.
        if (pointAtRebarPosition == (Point)null)
        {
          return returnedLineSegment;
        }

        var isRadialLinesFlag = false;
        isRadialLinesFlag |=
        baseSetting.AnnotationType == AnnotationTypes.DimlinesAllRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines
        || baseSetting.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines;

        if (isRadialLinesFlag)
        {
          // This flag is true at either group end; the Type3Border case uses it.
          var rebarIsNotOnStartPointFlag = Compare.EQ(rebarDistance, 0)
            || Compare.EQ(rebarDistance, rangeGroupData.TotalWidth());

          if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type1Full ||
              baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type2Full)
          {
            drawLinesFlag = true;
          }
          else if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Full)
          {
            if (rangeGroupData.BaseRebarGroupEntity.RadialLinesDrawLinesFlag)
            {
              drawLinesFlag = true;
              pointMiddleDimline = referencePoint;
            }
          }
          else if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type1Border ||
              baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type2Border)
          {
            if (Compare.EQ(rebarDistance, 0)
                || Compare.EQ(rebarDistance, rangeGroupData.TotalWidth()))
            {
              drawLinesFlag = true;
            }
          }
          else if (baseSetting.VLinesToRebarTypeTypes == VLinesToRebarTypeTypes.Type3Border &&
              rangeGroupData.BaseRebarGroupEntity.RadialLinesDrawLinesFlag)
          {
            if (rebarIsNotOnStartPointFlag)
            {
              drawLinesFlag = true;
              pointMiddleDimline = referencePoint;
            }
          }

          // The radial segment runs from the frame intersection up to the point near the rebar.
          if (drawLinesFlag)
          {
            var pointBelowRebarPosition = Tools.CountIntersectionPointLineSegmentAndFrame(
              pointAtRebarPosition,
              pointMiddleDimline,
              this.radialFrameProperties,
              baseSetting);
            returnedLineSegment = new LineSegment(pointBelowRebarPosition, pointAtRebarPosition);
          }
        }
        else
        {
          // The non-radial segment runs from below the dimension line up to the point near the
          // rebar.
          returnedLineSegment = new LineSegment(pointBelowDimline, pointAtRebarPosition);
        }
      }

      return returnedLineSegment;
    }

    /// <summary>
    /// The get longest range.
    /// </summary>
    /// <returns>
    /// The <see cref="RangeGroupData"/>.
    /// </returns>
    public RangeGroupData GetLongestRange()
    {
      // Returns the range with the largest TotalWidth, the first one on ties, or null when
      // RangeDatas is empty.
      RangeGroupData returnedRangeGroupData = null;
      double maxValue = double.MinValue;
      foreach (var rangeGroupData in this.RangeDatas)
      {
        double width = rangeGroupData.TotalWidth();
        if (width > maxValue)
        {
          maxValue = width;
          returnedRangeGroupData = rangeGroupData;
        }
      }

      return returnedRangeGroupData;
    }

    /// <summary>
    /// The set axis.
    /// </summary>
    /// <param name="axis">
    /// The axis.
    /// </param>
    public void SetAxis(Vector axis)
    {
      // The stored axis is read only by CountBorder. Setting it does not reset a border that was
      // already computed.
      this.axis = axis;
    }

    /// <summary>
    /// The count border.
    /// </summary>
    private void CountBorder()
    {
      // Projects each range's StartPoint onto the axis normal. borderMin is the smallest start and
      // borderMax the largest start plus TotalWidth; starts at 100 and 300 with widths 400 and 100
      // give a minimum of 100 and a maximum of 500. These are absolute projections, not offsets
      // from a reference point.
      var minDouble = double.MaxValue;
      var maxDouble = double.MinValue;
      Point minPoint = null;

      if (this.RangeDatas != null && this.RangeDatas.Count > 0)
      {
        if (this.axis != (Point)null)
        {
          foreach (var rangeGroupData in this.RangeDatas)
          {
            var lineMinPoint = this.axis.GetNormal().Dot(new Vector(rangeGroupData.StartPoint));
            var lineMaxPoint = lineMinPoint + rangeGroupData.TotalWidth();

            if (lineMinPoint < minDouble)
            {
              minDouble = lineMinPoint;
              minPoint = new Point(rangeGroupData.StartPoint);
            }

            if (lineMaxPoint > maxDouble)
            {
              maxDouble = lineMaxPoint;
              new Point(minPoint + (Point)(this.axis.GetNormal() * rangeGroupData.TotalWidth()));
            }
          }

          this.borderMin = minDouble;
          this.borderMax = maxDouble;
          this.borderCountedFlag = true;
        }
      }
    }

    /// <summary>
    /// The count maximal border point on frame in direction.
    /// </summary>
    /// <param name="frameCenterPoint">
    /// The frame center point.
    /// </param>
    /// <param name="direction">
    /// The direction.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    /// <param name="borderPointDistance">
    /// The border point distance.
    /// </param>
    private void CountMaximalBorderPointOnFrameInDirection(
      Point frameCenterPoint, 
      Vector direction, 
      RebarGroupDimensionBaseSetting baseSetting,
      ref double borderPointDistance)
    {
      // Sets borderPointDistance to the largest distance from the frame center to a border point
      // of the label frame in radialFrameProperties. With a null center the ref value is left
      // unchanged.
      if (frameCenterPoint != (Point)null)
      {
        List<Point> borderPoints = new List<Point>();
        // For a circle, the single border point lies one CircleFrameDiameter along the direction,
        // so the result equals the diameter.
        if (baseSetting.PositionNumberFrameType == PositionNumberFrameType.Circle)
        {
          Point borderPoint = frameCenterPoint + (Point)(direction.GetNormal() * this.radialFrameProperties.CircleFrameDiameter);
          borderPoints.Add(borderPoint);
        }
        else if (baseSetting.PositionNumberFrameType == PositionNumberFrameType.Ellipse)
        {
          // For an ellipse, the border points come from the two stored horizontal lines, each
          // shifted by half their point distance along global X. They are used only when exactly
          // two lines are stored, and the direction plays no part.
          Vector axis = new Vector(1, 0, 0);
          if (this.radialFrameProperties.EllipseFrameHorizontalLines != null &&
            this.radialFrameProperties.EllipseFrameHorizontalLines.Count == 2)
          {
            LineSegment lineA = this.radialFrameProperties.EllipseFrameHorizontalLines[0];
            LineSegment lineB = this.radialFrameProperties.EllipseFrameHorizontalLines[1];
            double width = Tekla.Structures.Geometry3d.Distance.PointToPoint(lineA.Point1, lineB.Point1);
            Point point1 = lineA.Point1 - (Point)(axis.GetNormal() * width * 0.5);
            Point point2 = lineA.Point1 + (Point)(axis.GetNormal() * width * 0.5);
            Point point3 = lineB.Point1 - (Point)(axis.GetNormal() * width * 0.5);
            Point point4 = lineB.Point2 + (Point)(axis.GetNormal() * width * 0.5);
            borderPoints.Add(point1);
            borderPoints.Add(point2);
            borderPoints.Add(point3);
            borderPoints.Add(point4);
          }
        }
        else if (baseSetting.PositionNumberFrameType == PositionNumberFrameType.Rectangular &&
          this.radialFrameProperties.RectangularFrameLines != null)
        {
          // For a rectangle, the distinct end points of all frame lines are collected.
          foreach (var line in this.radialFrameProperties.RectangularFrameLines)
          {
            if (!borderPoints.Contains((Point)line.Point1))
            {
              borderPoints.Add((Point)line.Point1);
            }

            if (!borderPoints.Contains((Point)line.Point2))
            {
              borderPoints.Add((Point)line.Point2);
            }
          }
        }

        // Starting at 0 means an unknown frame type or missing frame data yields a distance of 0.
        double maximalDistanceToInBetweenPoint = 0;
        foreach (var point in borderPoints)
        {
          double pointDistance = Tekla.Structures.Geometry3d.Distance.PointToPoint(frameCenterPoint, point);
          if (pointDistance > maximalDistanceToInBetweenPoint)
          {
            maximalDistanceToInBetweenPoint = pointDistance;
          }
        }

        borderPointDistance = maximalDistanceToInBetweenPoint;
      }
    }

    /// <summary>
    /// The draw dimension lines.
    /// </summary>
    /// <param name="view">
    /// The view.
    /// </param>
    /// <param name="setting">
    /// The setting.
    /// </param>
    private void DrawDimensionLines(View view, RebarGroupDimensionBaseSetting setting)
    {
      // Creates a straight dimension set from the stored points, up vector and distance, using the
      // dimension line attributes. An exception from the handler is caught and only turned into a
      // string, so the call ends without a dimension set.
      if (this.DimensionLineData != null)
      {
        try
        {
          StraightDimensionSetHandler dimensionHandler = new StraightDimensionSetHandler();
          dimensionHandler.CreateDimensionSet(
            view,
            this.DimensionLineData.PointList,
            this.DimensionLineData.UpVector,
            this.DimensionLineData.Distance,
            setting.AttributesForDimLine);
        }
        catch (Exception e)
        {
          e.ToString();
        }
      }
    }

    /// <summary>
    /// The draw lines to rebars.
    /// </summary>
    /// <param name="view">
    /// The view.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    /// <param name="setting">
    /// The setting.
    /// </param>
    private void DrawLinesToRebars(View view, RebarGroupDimensionBaseSetting baseSetting, DimLineMarkingSetting setting)
    {
      // With FirstGroup representation only the first stored list is drawn, because the flag turns
      // false after it; with any other representation every list is drawn. The first list belongs
      // to the first range that produced lines of this visibility.
      if (this.linesToVisibleRebarListPrepareFlag)
      {
        bool rebarIsNotFirstRebarFlag = true;
        foreach (var linesToRebar in this.LinesToVisibleRebarList)
        {
          if (rebarIsNotFirstRebarFlag)
          {
            foreach (var lineSegment in linesToRebar)
            {
              Tools.DrawLineToRebar(
                view,
                lineSegment.Point1,
                lineSegment.Point2,
                setting.VisualizedRebarLineSettingItem.LineType,
                setting.VisualizedRebarLineSettingItem.LineColor,
                ArrowheadPositions.None);
            }
          }

          if (baseSetting.RebarRepresentationInGroup == WhichGroupRangeItemType.FirstGroup)
          {
            if (rebarIsNotFirstRebarFlag)
            {
              rebarIsNotFirstRebarFlag = false;
            }
          }
        }
      }

      if (this.linesToNotVisibleRebarListPrepareFlag)
      {
        bool rebarIsNotFirstRebarFlag = true;
        foreach (var linesToRebar in this.LinesToNotVisibleRebarList)
        {
          if (rebarIsNotFirstRebarFlag)
          {
            foreach (var lineSegment in linesToRebar)
            {
              Tools.DrawLineToRebar(
                view,
                lineSegment.Point1,
                lineSegment.Point2,
                setting.NotVisualizedRebarLineSettingItem.LineType,
                setting.NotVisualizedRebarLineSettingItem.LineColor,
                ArrowheadPositions.None);
            }
          }

          if (baseSetting.RebarRepresentationInGroup == WhichGroupRangeItemType.FirstGroup)
          {
            if (rebarIsNotFirstRebarFlag)
            {
              rebarIsNotFirstRebarFlag = false;
            }
          }
        }
      }

      // Group border lines are drawn in full, with the group line type and colour.
      if (this.linesToGroupListPrepareFlag)
      {
        foreach (var linesToRebar in this.LinesToGroupList)
        {
          Tools.DrawLineToRebar(
            view,
            linesToRebar.Point1,
            linesToRebar.Point2,
            setting.GroupLineSettingItem.LineType,
            setting.GroupLineSettingItem.LineColor,
            ArrowheadPositions.None);
        }
      }
    }

    /// <summary>
    /// The Draw rebar position symbols.
    /// </summary>
    /// <param name="view">
    /// The view.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    /// <param name="setting">
    /// The setting.
    /// </param>
    private void DrawRebarPositionSymbols(View view, RebarGroupDimensionBaseSetting baseSetting, DimLineMarkingSetting setting)
    {
      // Not-visible symbols follow the same first-list rule as DrawLinesToRebars and use the
      // not-visualized symbol settings.
      if (this.symbolNotVisibleRebarPositionListPrepareFlag)
      {
        bool rebarIsNotFirstRebarFlag = true;
        foreach (var listOfPoint in this.symbolNotVisibleRebarPositionList)
        {
          if (rebarIsNotFirstRebarFlag)
          {
            foreach (var point in listOfPoint)
            {
              Tools.DrawSymbol(
                view,
                point,
                setting.NotVisualizedRebarLineSettingItem.SymbolSourceName,
                setting.NotVisualizedRebarLineSettingItem.SymbolNumber,
                setting.NotVisualizedRebarLineSettingItem.SymbolHeight,
                setting.NotVisualizedRebarLineSettingItem.SymbolColour);
            }
          }

          if (baseSetting.RebarRepresentationInGroup == WhichGroupRangeItemType.FirstGroup)
          {
            if (rebarIsNotFirstRebarFlag)
            {
              rebarIsNotFirstRebarFlag = false;
            }
          }
        }
      }

      // Visible symbols use the visualized settings. In radial mode these lists hold the middle or
      // insertion-point symbols.
      if (this.symbolVisibleRebarPositionListPrepareFlag)
      {
        bool rebarIsNotFirstRebarFlag = true;
        foreach (var listOfPoint in this.symbolVisibleRebarPositionList)
        {
          if (rebarIsNotFirstRebarFlag)
          {
            foreach (var point in listOfPoint)
            {
              Tools.DrawSymbol(
                view,
                point,
                setting.VisualizedRebarLineSettingItem.SymbolSourceName,
                setting.VisualizedRebarLineSettingItem.SymbolNumber,
                setting.VisualizedRebarLineSettingItem.SymbolHeight,
                setting.VisualizedRebarLineSettingItem.SymbolColour);
            }
          }

          if (baseSetting.RebarRepresentationInGroup == WhichGroupRangeItemType.FirstGroup)
          {
            if (rebarIsNotFirstRebarFlag)
            {
              rebarIsNotFirstRebarFlag = false;
            }
          }
        }
      }

      // Border symbols are drawn in full with the group settings.
      if (this.symbolGroupPositionListPrepareFlag)
      {
        foreach (var point in this.SymbolGroupPositionList)
        {
          Tools.DrawSymbol(
            view,
            point,
            setting.GroupLineSettingItem.SymbolSourceName,
            setting.GroupLineSettingItem.SymbolNumber,
            setting.GroupLineSettingItem.SymbolHeight,
            setting.GroupLineSettingItem.SymbolColour);
        }
      }
    }

    /// <summary>
    /// The get drawing model objects by model object.
    /// </summary>
    /// <param name="modelObject">
    /// The model object.
    /// </param>
    /// <returns>
    /// The <see cref="List"/>.
    /// </returns>
    private List<ModelObject> GetDrawingModelObjectsByModelObject(global::Tekla.Structures.Model.ModelObject modelObject)
    {
      // Scans every drawing, its sheet views and their model objects, and collects the drawing
      // objects whose model identifier equals that of the given model object. Returns an empty
      // list for null input or without a drawing connection.
      List<ModelObject> returnedModelObjectList = new List<ModelObject>();
      if (modelObject != null)
      {
        DrawingHandler handler = new DrawingHandler();
        if (handler.GetConnectionStatus())
        {
          DrawingEnumerator drawings = handler.GetDrawings();
          // With SelectInstances off, Select is called explicitly on each drawing and on each
          // drawing object before its properties are read.
          drawings.SelectInstances = false;

          while (drawings.MoveNext())
          {
            Drawing drawing = drawings.Current as Drawing;
            drawing.Select();
            ContainerView containerView = drawing.GetSheet();
            DrawingObjectEnumerator drawingObjectEnum = containerView.GetViews();
            while (drawingObjectEnum.MoveNext())
            {
              View view = drawingObjectEnum.Current as View;
              if (view != null)
              {
                DrawingObjectEnumerator drawingObjectEnumPart = view.GetModelObjects();
                while (drawingObjectEnumPart.MoveNext())
                {
                  Tekla.Structures.Drawing.DrawingObject drawingObject = drawingObjectEnumPart.Current;
                  ModelObject drawingPartObject = drawingObject as ModelObject;
                  if (drawingPartObject != null)
                  {
                    drawingPartObject.Select();
                    Tekla.Structures.Identifier identifier = drawingPartObject.ModelIdentifier;
                    if (identifier.Equals(modelObject.Identifier))
                    {
                      returnedModelObjectList.Add(drawingPartObject);
                    }
                  }
                }
              }
            }
          }
        }
      }

      return returnedModelObjectList;
    }

    /// <summary>
    /// The place label notes.
    /// </summary>
    /// <param name="markDatas">
    /// The mark datas.
    /// </param>
    /// <param name="view">
    /// The view.
    /// </param>
    /// <param name="point">
    /// The point.
    /// </param>
    /// <param name="axis">
    /// The axis.
    /// </param>
    /// <param name="vectorToObject">
    /// The vector to object.
    /// </param>
    /// <param name="baseSetting">
    /// The base setting.
    /// </param>
    /// <returns>
    /// The <see cref="double"/>.
    /// </returns>
    private double PlaceLabelNotes(
      ref List<MarkData> markDatas, 
      View view, 
      Point point, 
      Vector axis,
      Vector vectorToObject,
      RebarGroupDimensionBaseSetting baseSetting)
    {
      // Builds the note structure for the marks, moves it by a setting-based offset, draws it and
      // returns a length measured from the anchor along the reversed object direction. Returns 0
      // when any input is null.
      double pointWithNote = 0;
      if (view != null && markDatas != null && point != (Point)null && axis != (Point)null && vectorToObject != (Point)null)
      {
         var modelPoint = point;

        // vectorToObjectForPlacingParameter is the text direction derived from the axis, the
        // object direction and the settings. The offset verctorWithCorrectLabelPosition is
        // computed by Tools from the axis, the object direction, the view scale and the settings,
        // and is added before the notes are laid out.
        var vectorToObjectForPlacingParameter = Tools.CountVectorFromAxisAndSetting(axis, vectorToObject, baseSetting);
        var verctorWithCorrectLabelPosition = new Vector();
        Tools.GetNoteLabelPlaceMovingVectorBySetting(
          ref verctorWithCorrectLabelPosition, 
          axis, 
          vectorToObject, 
          view.Attributes.Scale, 
          baseSetting);

        // Radial orientation has two forms. The eight Circle types draw a framed position-number
        // structure at the anchor plus a separate text structure beside it; any other radial type
        // draws a single text structure.
        if (baseSetting.LabelOrientationSourceType == LabelOrientationSourceType.Radial)
        {
          var isRadialLabelTypes = false;
          isRadialLabelTypes |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleAngledNeg;
          isRadialLabelTypes |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleAngledPos;
          isRadialLabelTypes |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleHorizontal;
          isRadialLabelTypes |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBefore;
          isRadialLabelTypes |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBehind;
          isRadialLabelTypes |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBelow;
          isRadialLabelTypes |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CirclePerpendBelow;
          isRadialLabelTypes |= baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.CircleVertical;

          if (isRadialLabelTypes)
          {
            // The circle structure is laid out horizontally and centered on the anchor. Its frame
            // is then computed and drawn, with radialFrameProperties passed by reference to that
            // step.
            var circleNoteStructure = Tools.CreateMarkStructure(view, markDatas, false, true, baseSetting.PlaceNoteTextPositionNumberType, baseSetting) as TypingBoxStructureComposite;
            circleNoteStructure.SetDirection(new Vector(1, 0, 0));
            circleNoteStructure.Orientation = TypingStructureComponent.OrientationType.Horizontal;
            Tools.PrepareNotesInPhrase(ref circleNoteStructure, view, modelPoint, baseSetting);
            circleNoteStructure.MoveCenterPointToPoint(modelPoint);
            Tools.CountFrameAroundNoteStructureAndDraw(view, circleNoteStructure, ref this.radialFrameProperties, baseSetting);

            double frameLength = 0;
            var point3 = new Point();
            // The text structure starts at the frame edge: from the center it moves by the largest
            // frame border distance along the placing direction, so the text clears the frame. The
            // Vertical branch instead steps back along the object direction by that distance plus
            // one view-scale unit.
            if (baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.Vertical)
            {
              var vectorHorizontalLabel = new Vector(vectorToObject * -1);
              this.CountMaximalBorderPointOnFrameInDirection(circleNoteStructure.CenterPoint, vectorHorizontalLabel, baseSetting, ref frameLength);
              point3 = circleNoteStructure.CenterPoint - (Point)(vectorToObject.GetNormal() * frameLength);
              point3 -= (Point)(vectorToObject.GetNormal() * view.Attributes.Scale);
            }
            else
            {
              this.CountMaximalBorderPointOnFrameInDirection(circleNoteStructure.GetCenterPoint(), vectorToObjectForPlacingParameter, baseSetting, ref frameLength);
              point3 = circleNoteStructure.GetCenterPoint() + (Point)(vectorToObjectForPlacingParameter.GetNormal() * frameLength);
            }

            // The second structure is text without the position-number circle, placed at point3
            // plus the setting offset.
            var normalNoteStructure = Tools.CreateMarkStructure(view, markDatas, true, false, baseSetting.PlaceNoteTextPositionNumberType, baseSetting) as TypingBoxStructureComposite;
            normalNoteStructure.SetDirection(vectorToObjectForPlacingParameter);
            point3 += (Point)verctorWithCorrectLabelPosition;
            Tools.PrepareNotesInPhrase(ref normalNoteStructure, view, point3, baseSetting);

            var movingVectorForNoteLabelOrientation = new Vector();
            // The insertion point is then shifted. Vertical moves it by half the width against the
            // axis and half the height against the object direction; CirclePerpendBelow keeps it
            // in place; other types move it by the perpendicular vector, reversed and without the
            // half-height scaling used in the other branches.
            if (baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.Vertical)
            {
              var widthPart = (-1 * axis.GetNormal() * normalNoteStructure.Width * 0.5);
              var heightPart = (vectorToObject.GetNormal() * normalNoteStructure.Height * 0.5);
              var movingVector = (Point)widthPart - (Point)heightPart;
              movingVectorForNoteLabelOrientation = new Vector(movingVector);
            }
            else if (baseSetting.RadialLabelOrientationType != RadialLabelOrientationType.CirclePerpendBelow)
            {
              var movingVector = normalNoteStructure.GetPerpendicularVectorWithSenceToPlacingOnScreen(vectorToObjectForPlacingParameter);
              movingVectorForNoteLabelOrientation = new Vector(movingVector);
              movingVectorForNoteLabelOrientation *= -1;
            }

            normalNoteStructure.MoveInsertionPoint(movingVectorForNoteLabelOrientation);

            double minLength = 0;
            double maxLength = 0;
            // The returned value is the second length from
            // Tools.CountMaximalBorderPointsOfNoteStructureInDirection along the reversed object
            // direction, measured from the anchor.
            vectorToObjectForPlacingParameter = new Vector(vectorToObject * -1);
            Tools.CountMaximalBorderPointsOfNoteStructureInDirection(modelPoint, vectorToObjectForPlacingParameter, normalNoteStructure, ref minLength, ref maxLength);
            pointWithNote = maxLength;

            Tools.DrawNotePhrase(circleNoteStructure);
            Tools.DrawNotePhrase(normalNoteStructure);
          }
          else
          {
            // For non-circle radial types, the position number is included unless
            // PlaceNoteTextPositionNumberType is Not, and the anchor itself is shifted by the
            // offset. ParallelBelow centers the text by half its width and height; other types
            // shift it by half the height along the reversed perpendicular.
            bool placeCirclePositionNumberType = true;
            if (baseSetting.PlaceNoteTextPositionNumberType == PlaceNotePositionNumberType.Not)
            {
              placeCirclePositionNumberType = false;
            }

            var normalNoteStructure = Tools.CreateMarkStructure(view, markDatas, true, placeCirclePositionNumberType, baseSetting.PlaceNoteTextPositionNumberType, baseSetting) as TypingBoxStructureComposite;
            normalNoteStructure.SetDirection(vectorToObjectForPlacingParameter);
            modelPoint += (Point)verctorWithCorrectLabelPosition;
            Tools.PrepareNotesInPhrase(ref normalNoteStructure, view, modelPoint, baseSetting);
            var movingVectorForNoteLabelOrientation = new Vector();

            if (baseSetting.RadialLabelOrientationType == RadialLabelOrientationType.ParallelBelow)
            {
              var widthPart = (-1 * axis.GetNormal() * normalNoteStructure.Width * 0.5);
              var heightPart = (vectorToObject.GetNormal() * normalNoteStructure.Height * 0.5);
              var movingVector = (Point)widthPart - (Point)heightPart;
              movingVectorForNoteLabelOrientation = new Vector(movingVector);
            }
            else
            {
              var movingVector = normalNoteStructure.GetPerpendicularVectorWithSenceToPlacingOnScreen(vectorToObjectForPlacingParameter) * normalNoteStructure.Height * 0.5;
              movingVectorForNoteLabelOrientation = new Vector(movingVector) * -1;
            }

            normalNoteStructure.MoveInsertionPoint(movingVectorForNoteLabelOrientation);

            double minLength = 0;
            double maxLength = 0;
            vectorToObjectForPlacingParameter = new Vector(vectorToObject * -1);
            // Here the lengths are passed in the order maxLength, minLength, so the returned
            // minLength holds the second output, as in the circle branch.
            Tools.CountMaximalBorderPointsOfNoteStructureInDirection(modelPoint, vectorToObjectForPlacingParameter, normalNoteStructure, ref maxLength, ref minLength);
            pointWithNote = minLength;

            Tools.DrawNotePhrase(normalNoteStructure);
          }
        }
        else if (baseSetting.LabelOrientationSourceType == LabelOrientationSourceType.Normal)
        {
          // Normal orientation sets up the structure as in the non-circle radial case, but
          // measures the border lengths before the insertion point moves.
          bool placeCirclePositionNumberType = true;
          if (baseSetting.PlaceNoteTextPositionNumberType == PlaceNotePositionNumberType.Not)
          {
            placeCirclePositionNumberType = false;
          }

          var normalNoteStructure = Tools.CreateMarkStructure(view, markDatas, true, placeCirclePositionNumberType, baseSetting.PlaceNoteTextPositionNumberType, baseSetting) as TypingBoxStructureComposite;
          normalNoteStructure.SetDirection(vectorToObjectForPlacingParameter);
          modelPoint += (Point)verctorWithCorrectLabelPosition;
          Tools.PrepareNotesInPhrase(ref normalNoteStructure, view, modelPoint, baseSetting);

          double minLength = 0;
          double maxLength = 0;
          vectorToObjectForPlacingParameter = new Vector(vectorToObject * -1);
          Tools.CountMaximalBorderPointsOfNoteStructureInDirection(modelPoint, vectorToObjectForPlacingParameter, normalNoteStructure, ref maxLength, ref minLength);
          var movingVectorForNoteLabelOrientation = new Vector();
          // Horizontal centers the text by half its width against the axis and half its height
          // against the object direction. AngledNeg and AngledPos shift it by half the height
          // along the reversed perpendicular. Other types leave it in place.
          if (baseSetting.NormalLabelOrientationType == NormalLabelOrientationType.Horizontal)
          {
            Point pointEnd = (-1 * axis.GetNormal() * normalNoteStructure.Width * 0.5)
              - (Point)(vectorToObject.GetNormal() * normalNoteStructure.Height * 0.5);
            movingVectorForNoteLabelOrientation = new Vector(pointEnd);
          }
          else if (baseSetting.NormalLabelOrientationType == NormalLabelOrientationType.AngledNeg ||
            baseSetting.NormalLabelOrientationType == NormalLabelOrientationType.AngledPos)
          {
            Point pointEnd = normalNoteStructure.GetPerpendicularVectorWithSenceToPlacingOnScreen(vectorToObjectForPlacingParameter)
              * normalNoteStructure.Height * 0.5;
            movingVectorForNoteLabelOrientation = new Vector(pointEnd) * -1;
          }

          normalNoteStructure.MoveInsertionPoint(movingVectorForNoteLabelOrientation);

          // The result is the first output plus the second output when that is positive: 120 and
          // 30 give 150, while 120 and -30 give 120.
          pointWithNote = maxLength;
          if (minLength > 0)
          {
            pointWithNote += minLength;
          }

          Tools.DrawNotePhrase(normalNoteStructure);
        }
      }

      return pointWithNote;
    }
  }
}
