/*
 * Creates and rewrites welds for the plates that replace a built-up section's profile. One path
 * builds Weld objects between web and flange plates, chosen by profile type. It fills their
 * settings from a .wld attribute file and, once every insert has succeeded, sets user-defined
 * attributes from a .wld.more file. The other path takes welds recorded on the original beam or
 * poly beam and keeps those whose preparation falls on that original part; for each plate it
 * inserts a polygon weld along the recorded points inside the plate's bounding box, with the plate
 * taking the original part's role. Attribute files are read into key/value dictionaries, values
 * are found by key suffix, and integer codes are mapped to the Tekla weld enums, with a default
 * for codes not listed. Beam and PolyBeam each have their own overloads of the polygon-weld
 * helpers, with the same logic apart from the GUID property and the plate type they accept.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Point = Tekla.Structures.Geometry3d.Point;
using ModelObject = Tekla.Structures.Model.ModelObject;
using ModelObjectEnumerator = Tekla.Structures.Model.ModelObjectEnumerator;
using Part = Tekla.Structures.Model.Part;
using Beam = Tekla.Structures.Model.Beam;

namespace PlatesFromBuiltUpSection
{
  /// <summary>
  /// Holds only static methods and no fields, so each call works only on its arguments, the model
  /// and the attribute files it reads.
  /// </summary>
  public class Welds
  {
    /// <summary>
    /// Polygon weld captured from the original part; PolygonWelds reads the weld object, both
    /// connected objects and PolygonWeldPoints.
    /// </summary>
    public struct PolygonWeldInformationStruct
    {
      public PolygonWeld PolygonWeld;
      public ModelObject MainObject;
      public ModelObject SecondaryObject;
      /// <summary>
      /// Corner points stored as objects; PolygonWelds casts each item to Point and copies it
      /// before testing it against a plate's box.
      /// </summary>
      public ArrayList PolygonWeldPoints;
      public CoordinateSystem WeldCoordinateSystem;
    }

    /// <summary>
    /// Normal weld captured from the original part; NormalWelds reads the weld, both connected
    /// objects and WeldPoints.
    /// </summary>
    public struct WeldInformationStruct
    {
      public Weld Weld;
      public ModelObject MainObject;
      public ModelObject SecondaryObject;
      public Weld.WeldPositionEnum WeldPositionEnum;
      public CoordinateSystem WeldCoordinateSystem;
      /// <summary>
      /// Points along the weld; only those inside a plate's bounding box become that plate's
      /// polygon weld, in this same order.
      /// </summary>
      public List<Point> WeldPoints;
    }

    /// <summary>
    /// Expects platesList in a fixed order. Index 0 is the plate every weld starts from and index 1
    /// the plate it meets. For three- and four-plate profiles, index 2 is a second mating plate and
    /// index 3 is the opposite plate that also meets plates 1 and 2. Returns true only when every
    /// insert for the chosen profile succeeds. A profile type with no case leaves success false and
    /// shows the failure message.
    /// </summary>
    public static bool CreateWeldsBetweenWebAndFlangesMainMethod(PlatesFromBuiltUpSectionTools.ProfileTypes profileType,
      List<ModelObject> platesList, string weldAttributeName)
    {
      var mainPlateA = platesList[0];
      var plateB = platesList[1];

      // All four start as new Welds so that each has a value whatever case runs; profiles with
      // fewer seams leave the rest as these uninserted instances.
      Weld firstWeldAtProfile = new Weld();
      Weld secondWeldAtProfile = new Weld();
      Weld thirdWeldAtProfile = new Weld();
      Weld fourthWeldAtProfile = new Weld();

      bool success = false;

      switch (profileType)
      {
        case PlatesFromBuiltUpSectionTools.ProfileTypes.ProfileCorU:
          var plateC = platesList[2];

          // C or U: plate 0 is welded to plates 1 and 2, so the list needs at least three plates.
          firstWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, mainPlateA, plateB);
          secondWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, mainPlateA, plateC);

          // The && operator stops at the first failed insert, so later welds are not inserted; a
          // weld already inserted before the failure stays in the model.
          success = firstWeldAtProfile.Insert() && secondWeldAtProfile.Insert();

          break;
        case PlatesFromBuiltUpSectionTools.ProfileTypes.ProfileI:
          var plateAX = platesList[2];

          firstWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, mainPlateA, plateB);
          secondWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, mainPlateA, plateAX);

          success = firstWeldAtProfile.Insert() && secondWeldAtProfile.Insert();

          break;
        case PlatesFromBuiltUpSectionTools.ProfileTypes.ProfileT:
          // T profile: a single seam between plates 0 and 1, so only two plates are read.
          firstWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, mainPlateA, plateB);

          success = firstWeldAtProfile.Insert();
          break;
        case PlatesFromBuiltUpSectionTools.ProfileTypes.ProfileRectangularHollowSection:
          var plateBX = platesList[2];
          var plateAXX = platesList[3];

          // Hollow section: plates 0 and 3 each meet plates 1 and 2, which gives four seams around
          // the closed section; needs at least four plates.
          firstWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, mainPlateA, plateB);
          secondWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, mainPlateA, plateBX);
          thirdWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, plateAXX, plateB);
          fourthWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, plateAXX, plateBX);

          success = firstWeldAtProfile.Insert() && secondWeldAtProfile.Insert() && thirdWeldAtProfile.Insert() &&
                    fourthWeldAtProfile.Insert();

          break;
        case PlatesFromBuiltUpSectionTools.ProfileTypes.ProfileBoxGirder:
          var plateBY = platesList[2];
          var plateAY = platesList[3];

          // Box girder uses the same layout as the hollow section: plates 0 and 3 against plates 1
          // and 2.
          firstWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, mainPlateA, plateB);
          secondWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, mainPlateA, plateBY);
          thirdWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, plateAY, plateB);
          fourthWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, plateAY, plateBY);

          success = firstWeldAtProfile.Insert() && secondWeldAtProfile.Insert() && thirdWeldAtProfile.Insert() &&
                    fourthWeldAtProfile.Insert();
          break;
        case PlatesFromBuiltUpSectionTools.ProfileTypes.ProfileAngle:
          // Angle reads index 1 again, so its single weld joins the same pair as the T case.
          var plateBOriginal = platesList[1];

          firstWeldAtProfile = CreateWeldsBetweenWebAndFlanges(weldAttributeName, mainPlateA, plateBOriginal);

          success = firstWeldAtProfile.Insert();

          break;
      }

      // User-defined attributes are set only after all inserts for the profile have succeeded.
      if (success)
      {
        // Both the first and the second weld get the .wld.more values; for T and angle the second
        // is the uninserted Weld created at the start.
        ApplyUserDefinedAttributesOnWelds(weldAttributeName, firstWeldAtProfile, secondWeldAtProfile);
        // Only the four-seam profiles have third and fourth welds that need attributes.
        if (profileType == PlatesFromBuiltUpSectionTools.ProfileTypes.ProfileRectangularHollowSection ||
            profileType == PlatesFromBuiltUpSectionTools.ProfileTypes.ProfileBoxGirder)
        {
          ApplyUserDefinedAttributesOnWelds(weldAttributeName, thirdWeldAtProfile, fourthWeldAtProfile);
        }
      }
      else
      {
        // Failure is added to Utility.MessageList, and then a localized text is shown to the user.
        Utility.MessageList.Add("CreateWeldsBetweenWebAndFlangesMainMethod method fail: Welds between web and flanges not inserted");
        var message = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_Welds_between_web_and_flanges_not_inserted");
        Attributes.ShowMessage(message);
      }

      return success;
    }

    /// <summary>
    /// Beam overload. Sends normal weld records and then polygon weld records to their handlers; an
    /// empty list skips its handler entirely.
    /// </summary>
    public static void WeldsAndPolygonWeldsToPlateBeams(List<ModelObject> platesList,
      List<WeldInformationStruct> weldInformationList, List<PolygonWeldInformationStruct> polygonWeldInformationList,
      OriginalBeamProperties originalBeamProperties)
    {
      if (weldInformationList.Count > 0)
      {
        NormalWelds(weldInformationList, originalBeamProperties, platesList);
      }

      if (polygonWeldInformationList.Count > 0)
      {
        PolygonWelds(polygonWeldInformationList, originalBeamProperties, platesList);
      }
    }

    /// <summary>
    /// PolyBeam overload with the same order and checks; handlers match against
    /// OriginalPolyBeamProperties instead.
    /// </summary>
    public static void WeldsAndPolygonWeldsToPlateBeams(List<ModelObject> platesList,
      List<WeldInformationStruct> weldInformationList, List<PolygonWeldInformationStruct> polygonWeldInformationList,
      OriginalPolyBeamProperties originalPolyBeamProperties)
    {
      if (weldInformationList.Count > 0)
      {
        NormalWelds(weldInformationList, originalPolyBeamProperties, platesList);
      }

      if (polygonWeldInformationList.Count > 0)
      {
        PolygonWelds(polygonWeldInformationList, originalPolyBeamProperties, platesList);
      }
    }

    /// <summary>
    /// A polygon weld needs at least two points, so an empty list or a single point reports success
    /// without touching the model. Otherwise it builds a polygon weld carrying the normal weld's
    /// settings and inserts it. A failure is logged to the message list but not shown to the user.
    /// </summary>
    private static bool InsertPolygonWeldToReplaceNormalWeld(OriginalBeamProperties originalBeamProperties,
      Beam plateBeam, Part originalSecondaryPart, Part originalMainPart, ArrayList pointsArrayList, Weld weld)
    {
      bool success;
      if (pointsArrayList.Count <= 1)
      {
        success = true;
      }
      else
      {
        // Part roles are decided inside CreatePolygonWeldToReplaceWeld: the plate takes the place
        // of whichever part is the original beam.
        var polygonWeld = CreatePolygonWeldToReplaceWeld(weld, originalMainPart, originalSecondaryPart, plateBeam,
          originalBeamProperties, pointsArrayList);

        success = polygonWeld.Insert();

        if (!success)
        {
          Utility.MessageList.Add("InsertPolygonWeldToReplaceNormalWeld method fail: Polygon weld not inserted");
        }
      }
      return success;
    }

    /// <summary>
    /// PolyBeam twin of the method above, with the same point threshold and logging.
    /// </summary>
    private static bool InsertPolygonWeldToReplaceNormalWeld(OriginalPolyBeamProperties originalBeamProperties,
      PolyBeam plateBeam, Part originalSecondaryPart, Part originalMainPart, ArrayList pointsArrayList, Weld weld)
    {
      bool success;
      if (pointsArrayList.Count <= 1)
      {
        success = true;
      }
      else
      {
        var polygonWeld = CreatePolygonWeldToReplaceWeld(weld, originalMainPart, originalSecondaryPart, plateBeam,
          originalBeamProperties, pointsArrayList);

        success = polygonWeld.Insert();

        if (!success)
        {
          Utility.MessageList.Add("InsertPolygonWeldToReplaceNormalWeld method fail: Polygon weld not inserted");
        }
      }
      return success;
    }

    /// <summary>
    /// Polygon.Points is an ArrayList, so the typed list is copied into one item by item, keeping
    /// the order; the Point objects themselves are shared and not cloned.
    /// </summary>
    private static ArrayList PointListToArrayList(List<Point> pointsList)
    {
      var arrayList = new ArrayList();
      foreach (var o in pointsList)
      {
        arrayList.Add(o);
      }
      return arrayList;
    }

    /// <summary>
    /// Builds the replacement weld. The weld's settings are copied and the points are set. The
    /// plate then takes the role of whichever part has the original beam's GUID. The main part is
    /// checked first, so if both matched, the plate would become the main object. If neither
    /// matches, MainObject and SecondaryObject are left unset on the new PolygonWeld.
    /// </summary>
    private static PolygonWeld CreatePolygonWeldToReplaceWeld(Weld weld, Part originalMainPart, Part originalSecondaryPart, Beam plateBeam,
      OriginalBeamProperties originalBeamProperties, ArrayList polygonPointsArrayList)
    {
      var polygonWeld = CopyWeldPropertiesToPolygonWeld(weld);
      polygonWeld.Polygon.Points = polygonPointsArrayList;
      var mainIdentifier = originalMainPart.Identifier;
      var plateBeamGuid = mainIdentifier.GUID;

      // Example: the original beam was the weld's main part, so the plate becomes the main object
      // and the other part stays secondary.
      if (plateBeamGuid.ToString() == originalBeamProperties.BeamIdentifierGUID)
      {
        polygonWeld.MainObject = plateBeam;
        polygonWeld.SecondaryObject = originalSecondaryPart;
      }
      else if (originalSecondaryPart.Identifier.GUID.ToString() == originalBeamProperties.BeamIdentifierGUID)
      {
        polygonWeld.MainObject = originalMainPart;
        polygonWeld.SecondaryObject = plateBeam;
      }
      return polygonWeld;
    }

    /// <summary>
    /// PolyBeam twin of the method above, matching on PolyBeamIdentifierGUID.
    /// </summary>
    private static PolygonWeld CreatePolygonWeldToReplaceWeld(Weld weld, Part originalMainPart, Part originalSecondaryPart, PolyBeam plateBeam,
      OriginalPolyBeamProperties originalBeamProperties, ArrayList polygonPointsArrayList)
    {
      var polygonWeld = CopyWeldPropertiesToPolygonWeld(weld);
      polygonWeld.Polygon.Points = polygonPointsArrayList;
      var mainIdentifier = originalMainPart.Identifier;
      var plateBeamGuid = mainIdentifier.GUID;

      if (plateBeamGuid.ToString() == originalBeamProperties.PolyBeamIdentifierGUID)
      {
        polygonWeld.MainObject = plateBeam;
        polygonWeld.SecondaryObject = originalSecondaryPart;
      }
      else if (originalSecondaryPart.Identifier.GUID.ToString() == originalBeamProperties.PolyBeamIdentifierGUID)
      {
        polygonWeld.MainObject = originalMainPart;
        polygonWeld.SecondaryObject = plateBeam;
      }
      return polygonWeld;
    }

    /// <summary>
    /// Copies the symbol, size, electrode, inspection and process settings of a weld onto a new
    /// PolygonWeld. Parts, points and Weld.Position are not copied; callers set the parts and
    /// points afterwards.
    /// </summary>
    private static PolygonWeld CopyWeldPropertiesToPolygonWeld(Weld weld)
    {
      var polygonWeld = new PolygonWeld
      {
        AngleAbove = weld.AngleAbove,
        AngleBelow = weld.AngleBelow,
        AroundWeld = weld.AroundWeld,
        ConnectAssemblies = weld.ConnectAssemblies,
        ContourAbove = weld.ContourAbove,
        ContourBelow = weld.ContourBelow,
        EffectiveThroatAbove = weld.EffectiveThroatAbove,
        EffectiveThroatBelow = weld.EffectiveThroatBelow,
        ElectrodeClassification = weld.ElectrodeClassification,
        ElectrodeCoefficient = weld.ElectrodeCoefficient,
        ElectrodeStrength = weld.ElectrodeStrength,
        FinishAbove = weld.FinishAbove,
        FinishBelow = weld.FinishBelow,
        IncrementAmountAbove = weld.IncrementAmountAbove,
        IncrementAmountBelow = weld.IncrementAmountBelow,
        IntermittentType = weld.IntermittentType,
        LengthAbove = weld.LengthAbove,
        LengthBelow = weld.LengthBelow,
        NDTInspection = weld.NDTInspection,
        PitchAbove = weld.PitchAbove,
        PitchBelow = weld.PitchBelow,
        Placement = weld.Placement,
        PrefixAboveLine = weld.PrefixAboveLine,
        PrefixBelowLine = weld.PrefixBelowLine,
        Preparation = weld.Preparation,
        ProcessType = weld.ProcessType,
        ReferenceText = weld.ReferenceText,
        RootFaceAbove = weld.RootFaceAbove,
        RootFaceBelow = weld.RootFaceBelow,
        RootOpeningAbove = weld.RootOpeningAbove,
        RootOpeningBelow = weld.RootOpeningBelow,
        ShopWeld = weld.ShopWeld,
        SizeAbove = weld.SizeAbove,
        SizeBelow = weld.SizeBelow,
        TypeAbove = weld.TypeAbove,
        TypeBelow = weld.TypeBelow
      };
      return polygonWeld;
    }

    /// <summary>
    /// Decides preparation from TypeAbove only; TypeBelow is not examined. V, U, broad-root V and
    /// steep-flanked V types return true whatever part is prepared. Bevel, square, J, broad-root
    /// bevel and steep-flanked bevel types return true only when the GUID of the part being
    /// prepared equals the original part's GUID. Every other type, fillet included, gives false.
    /// </summary>
    private static bool CheckIfWeldPreparationIsNeeded(BaseWeld baseWeld, string originalPartGuid, string weldedPartGuid)
    {
      bool prepare = false;
      switch (baseWeld.TypeAbove)
      {
        case BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_GROOVE_SINGLE_V_BUTT:
          prepare = true;
          break;
        // Example: single bevel with originalPartGuid equal to weldedPartGuid gives true; with any
        // other part it gives false.
        case BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_GROOVE_SINGLE_BEVEL_BUTT:
          if (originalPartGuid == weldedPartGuid)
            prepare = true;
          break;
        case BaseWeld.WeldTypeEnum.WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT:
          if (originalPartGuid == weldedPartGuid)
            prepare = true;
          break;
        case BaseWeld.WeldTypeEnum.WELD_TYPE_SINGLE_V_BUTT_WITH_BROAD_ROOT_FACE:
          prepare = true;
          break;
        case BaseWeld.WeldTypeEnum.WELD_TYPE_SINGLE_BEVEL_BUTT_WITH_BROAD_ROOT_FACE:
          if (originalPartGuid == weldedPartGuid)
            prepare = true;
          break;
        case BaseWeld.WeldTypeEnum.WELD_TYPE_U_GROOVE_SINGLE_U_BUTT:
          prepare = true;
          break;
        case BaseWeld.WeldTypeEnum.WELD_TYPE_J_GROOVE_J_BUTT:
          if (originalPartGuid == weldedPartGuid)
            prepare = true;
          break;
        case BaseWeld.WeldTypeEnum.WELD_TYPE_STEEP_FLANKED_BEVEL_GROOVE_SINGLE_V_BUTT:
          prepare = true;
          break;
        case BaseWeld.WeldTypeEnum.WELD_TYPE_STEEP_FLANKED_BEVEL_GROOVE_SINGLE_BEVEL_BUTT:
          if (originalPartGuid == weldedPartGuid)
            prepare = true;
          break;
      }
      return prepare;
    }

    /// <summary>
    /// Chooses which part's GUID goes to the type check. MAIN and AUTO pass the secondary part's
    /// GUID, SECONDARY passes the main part's GUID, and NONE or any unlisted value returns false
    /// without looking at the weld type.
    /// </summary>
    private static bool IsWeldPreparationNeeded(BaseWeld baseWeld, string originalPartGuid, string weldMainPartGuid,
      string weldSecondaryPartGuid)
    {
      bool prepare = false;

      switch (baseWeld.Preparation)
      {
        case BaseWeld.WeldPreparationTypeEnum.PREPARATION_MAIN:
          prepare = CheckIfWeldPreparationIsNeeded(baseWeld, originalPartGuid, weldSecondaryPartGuid);
          break;

        case BaseWeld.WeldPreparationTypeEnum.PREPARATION_SECONDARY:
          prepare = CheckIfWeldPreparationIsNeeded(baseWeld, originalPartGuid, weldMainPartGuid);
          break;

        case BaseWeld.WeldPreparationTypeEnum.PREPARATION_AUTO:
          prepare = CheckIfWeldPreparationIsNeeded(baseWeld, originalPartGuid, weldSecondaryPartGuid);
          break;

        case BaseWeld.WeldPreparationTypeEnum.PREPARATION_NONE:
          //Do not prepare
          break;
      }
      return prepare;
    }

    /// <summary>
    /// Beam overload. Handles each normal weld whose two objects are both Parts and whose
    /// preparation involves the original beam. Its points are split among the plate beams by
    /// bounding box, and each share is inserted as a polygon weld. Records with a non-Part object,
    /// or needing no preparation, are skipped. Insert results are not collected, so failures show
    /// only in the message list.
    /// </summary>
    private static void NormalWelds(List<WeldInformationStruct> weldInformationList,
      OriginalBeamProperties originalBeamProperties, List<ModelObject> platesList)
    {
      foreach (var weldInformationStruct in weldInformationList)
      {
        var weld = weldInformationStruct.Weld;
        var mainPart = weldInformationStruct.MainObject as Part;
        var secondaryPart = weldInformationStruct.SecondaryObject as Part;
        if (mainPart != null && secondaryPart != null)
        {
          // GUIDs are turned into strings because the stored original identifier is compared as
          // text.
          var weldMainPartGuid = mainPart.Identifier.GUID.ToString();
          var weldSecondaryPartGuid = secondaryPart.Identifier.GUID.ToString();

          var prepare = IsWeldPreparationNeeded(weld, originalBeamProperties.BeamIdentifierGUID, weldMainPartGuid,
            weldSecondaryPartGuid);

          // Only welds whose preparation concerns the original beam are spread across the plates.
          if (prepare == false) continue;
          var pointList = weldInformationStruct.WeldPoints;
          foreach (var modelObject in platesList)
          {
            var plateList = new List<Point>();
            var plateBeam = modelObject as Beam;
            if (plateBeam != null)
            {
              // The solid's minimum and maximum points give an axis-aligned box. A point counts as
              // on this plate when it lies in that box, even if it is outside a rotated plate's
              // real shape. A point inside two overlapping boxes goes to both plates.
              var solid = plateBeam.GetSolid();
              var axisAlignedBoundingBoxes = new AABB(solid.MinimumPoint, solid.MaximumPoint);
              // Where keeps the weld's point order, so each plate's polygon follows the original
              // path.
              plateList.AddRange(pointList.Where(axisAlignedBoundingBoxes.IsInside));
              var pointsArrayList = PointListToArrayList(plateList);
              // Secondary part is passed before main part, matching that method's parameter order;
              // the boolean result is not used.
              InsertPolygonWeldToReplaceNormalWeld(originalBeamProperties, plateBeam, secondaryPart, mainPart,
                pointsArrayList, weld);
            }
          }
        }
      }
    }

    /// <summary>
    /// PolyBeam overload. Handles each polygon weld record whose objects are Parts and whose
    /// preparation involves the original poly beam. For each PolyBeam plate, it collects the
    /// recorded points inside the plate's bounding box. When at least two fall inside, it inserts
    /// the record's own PolygonWeld with those points. Returns the outcome of the last insert
    /// attempted, or false if none ran.
    /// </summary>
    private static bool PolygonWelds(List<PolygonWeldInformationStruct> polygonWeldInformationList,
      OriginalPolyBeamProperties originalBeamProperties, List<ModelObject> platesList)
    {
      var success = false;
      foreach (var polygonWeldInformationStruct in polygonWeldInformationList)
      {
        var mainPart = polygonWeldInformationStruct.MainObject as Part;
        var secondaryPart = polygonWeldInformationStruct.SecondaryObject as Part;
        var polygonWeld = polygonWeldInformationStruct.PolygonWeld;
        if (mainPart != null && secondaryPart != null)
        {
          var weldMainPartGuid = mainPart.Identifier.GUID.ToString();
          var weldSecondaryPartGuid = secondaryPart.Identifier.GUID.ToString();

          var prepare = IsWeldPreparationNeeded(polygonWeld, originalBeamProperties.PolyBeamIdentifierGUID,
            weldMainPartGuid,
            weldSecondaryPartGuid);

          if (prepare == false) continue;
          foreach (var modelObject in platesList)
          {
            var plateBeam = modelObject as PolyBeam;
            var plateList = new List<Point>();
            // Walks all recorded points for each plate; the solid and its box are rebuilt for
            // every point, and entries that are not PolyBeam collect nothing.
            for (var pointNumber = 0;
              pointNumber <= polygonWeldInformationStruct.PolygonWeldPoints.Count - 1;
              pointNumber++)
            {
              // Each item is cast to Point and copied, so the new polygon holds fresh Point
              // objects rather than the recorded ones.
              var point =
                new Point(polygonWeldInformationStruct.PolygonWeldPoints[pointNumber] as Point);
              if (plateBeam != null)
              {
                var solid = plateBeam.GetSolid();
                var axisAlignedBoundingBoxes = new AABB(solid.MinimumPoint, solid.MaximumPoint);

                if (axisAlignedBoundingBoxes.IsInside(point))
                {
                  plateList.Add(point);
                }
              }
            }
            // Two points are the fewest a polygon weld path takes; plates with fewer points inside
            // their box are skipped.
            if (plateList.Count >= 2)
            {
              // success holds only the latest plate's outcome, since each call overwrites it.
              success = CreatePolygonWelds(polygonWeld, plateList, plateBeam, mainPart, secondaryPart,
                originalBeamProperties);
            }
          }
        }
      }
      return success;
    }

    /// <summary>
    /// PolyBeam twin of the normal-weld handler above, matching on PolyBeamIdentifierGUID and using
    /// only plates that are PolyBeam.
    /// </summary>
    private static void NormalWelds(List<WeldInformationStruct> weldInformationList,
      OriginalPolyBeamProperties originalBeamProperties, List<ModelObject> platesList)
    {
      foreach (var weldInformationStruct in weldInformationList)
      {
        var weld = weldInformationStruct.Weld;
        var mainPart = weldInformationStruct.MainObject as Part;
        var secondaryPart = weldInformationStruct.SecondaryObject as Part;
        if (mainPart != null && secondaryPart != null)
        {
          var weldMainPartGuid = mainPart.Identifier.GUID.ToString();
          var weldSecondaryPartGuid = secondaryPart.Identifier.GUID.ToString();
          var prepare = IsWeldPreparationNeeded(weld, originalBeamProperties.PolyBeamIdentifierGUID, weldMainPartGuid,
            weldSecondaryPartGuid);

          if (prepare == false) continue;
          var pointList = weldInformationStruct.WeldPoints;
          foreach (var modelObject in platesList)
          {
            var plateList = new List<Point>();
            var plateBeam = modelObject as PolyBeam;
            if (plateBeam != null)
            {
              var solid = plateBeam.GetSolid();
              var axisAlignedBoundingBoxes = new AABB(solid.MinimumPoint, solid.MaximumPoint);
              plateList.AddRange(pointList.Where(axisAlignedBoundingBoxes.IsInside));
              var pointsArrayList = PointListToArrayList(plateList);
              InsertPolygonWeldToReplaceNormalWeld(originalBeamProperties, plateBeam, secondaryPart, mainPart,
                pointsArrayList, weld);
            }
          }
        }
      }
    }

    /// <summary>
    /// Beam twin of the polygon-weld handler above; only plates that are Beam receive points, and
    /// matching uses BeamIdentifierGUID.
    /// </summary>
    private static bool PolygonWelds(List<PolygonWeldInformationStruct> polygonWeldInformationList,
      OriginalBeamProperties originalBeamProperties, List<ModelObject> platesList)
    {
      var success = false;
      foreach (var polygonWeldInformationStruct in polygonWeldInformationList)
      {
        var mainPart = polygonWeldInformationStruct.MainObject as Part;
        var secondaryPart = polygonWeldInformationStruct.SecondaryObject as Part;
        var polygonWeld = polygonWeldInformationStruct.PolygonWeld;
        if (mainPart != null && secondaryPart != null)
        {
          var weldMainPartGuid = mainPart.Identifier.GUID.ToString();
          var weldSecondaryPartGuid = secondaryPart.Identifier.GUID.ToString();

          var prepare = IsWeldPreparationNeeded(polygonWeld, originalBeamProperties.BeamIdentifierGUID, weldMainPartGuid,
            weldSecondaryPartGuid);

          if (prepare == false) continue;
          foreach (var modelObject in platesList)
          {
            var plateBeam = modelObject as Beam;
            var plateList = new List<Point>();
            for (var pointNumber = 0;
              pointNumber <= polygonWeldInformationStruct.PolygonWeldPoints.Count - 1;
              pointNumber++)
            {
              var point =
                new Point(polygonWeldInformationStruct.PolygonWeldPoints[pointNumber] as Point);
              if (plateBeam != null)
              {
                var solid = plateBeam.GetSolid();
                var axisAlignedBoundingBoxes = new AABB(solid.MinimumPoint, solid.MaximumPoint);

                if (axisAlignedBoundingBoxes.IsInside(point))
                {
                  plateList.Add(point);
                }
              }
            }
            if (plateList.Count >= 2)
            {
              success = CreatePolygonWelds(polygonWeld, plateList, plateBeam, mainPart, secondaryPart,
                originalBeamProperties);
            }
          }
        }
      }
      return success;
    }

    /// <summary>
    /// Reuses the record's PolygonWeld object instead of copying it: its points and parts are
    /// overwritten and then it is inserted. With several plates, the same object is changed and
    /// inserted once per plate, and afterwards it holds the last plate's data. An empty point list
    /// returns false and inserts nothing. When neither part matches the beam GUID, the parts
    /// already on the weld are kept.
    /// </summary>
    private static bool CreatePolygonWelds(PolygonWeld originalPolygonWeld, List<Point> pointslist, Beam plateBeam,
      Part originalMainPart, Part originalSecondaryPart, OriginalBeamProperties originalBeamProperties)
    {
      var success = false;

      if (pointslist.Count > 0)
      {
        var polygonWeld = originalPolygonWeld;
        var polygonWeldPointsArrayList = PolygonWeldPointsArrayList(pointslist);
        polygonWeld.Polygon.Points = polygonWeldPointsArrayList;
        var mainIdentifier = originalMainPart.Identifier;
        var plateBeamGuid = mainIdentifier.GUID;

        if (plateBeamGuid.ToString() == originalBeamProperties.BeamIdentifierGUID)
        {
          polygonWeld.MainObject = plateBeam;
          polygonWeld.SecondaryObject = originalSecondaryPart;
        }
        else if (originalSecondaryPart.Identifier.GUID.ToString() == originalBeamProperties.BeamIdentifierGUID)
        {
          polygonWeld.SecondaryObject = plateBeam;
          polygonWeld.MainObject = originalMainPart;
        }

        // A failed insert is logged to the message list and also shown to the user as a localized
        // message.
        success = polygonWeld.Insert();

        if (!success)
        {
          Utility.MessageList.Add("CreatePolygonWelds method fail: Insertion of polygon welds failed");
          var message = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_Insertion_of_polygon_welds_failed");
          Attributes.ShowMessage(message);
        }
      }
      return success;
    }

    /// <summary>
    /// PolyBeam twin of the method above, matching on PolyBeamIdentifierGUID.
    /// </summary>
    private static bool CreatePolygonWelds(PolygonWeld originalPolygonWeld, List<Point> pointslist, PolyBeam plateBeam,
      Part originalMainPart, Part originalSecondaryPart, OriginalPolyBeamProperties originalBeamProperties)
    {
      bool success = false;

      if (pointslist.Count > 0)
      {
        var polygonWeld = originalPolygonWeld;
        var polygonWeldPointsArrayList = PolygonWeldPointsArrayList(pointslist);
        polygonWeld.Polygon.Points = polygonWeldPointsArrayList;
        var mainIdentifier = originalMainPart.Identifier;
        var plateBeamGuid = mainIdentifier.GUID;

        if (plateBeamGuid.ToString() == originalBeamProperties.PolyBeamIdentifierGUID)
        {
          polygonWeld.MainObject = plateBeam;
          polygonWeld.SecondaryObject = originalSecondaryPart;
        }
        else if (originalSecondaryPart.Identifier.GUID.ToString() == originalBeamProperties.PolyBeamIdentifierGUID)
        {
          polygonWeld.SecondaryObject = plateBeam;
          polygonWeld.MainObject = originalMainPart;
        }

        success = polygonWeld.Insert();

        if (!success)
        {
          var fileLoggingMessage = "CreatePolygonWelds method fail: Insertion of polygon welds failed";
          Utility.MessageList.Add(fileLoggingMessage);
          var message = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_Insertion_of_polygon_welds_failed");
          Attributes.ShowMessage(message);
        }
      }
      return success;
    }

    /// <summary>
    /// Same copy as PointListToArrayList: order kept, Point objects shared.
    /// </summary>
    private static ArrayList PolygonWeldPointsArrayList(List<Point> pointslist)
    {
      var arrayList = new ArrayList();
      foreach (var point in pointslist)
      {
        arrayList.Add(point);
      }
      return arrayList;
    }

    /// <summary>
    /// Builds, but does not insert, a weld between the two objects, with settings from the named
    /// .wld file; the caller inserts it.
    /// </summary>
    private static Weld CreateWeldsBetweenWebAndFlanges(string weldAttributeName, ModelObject mainObject,
      ModelObject secondaryObject)
    {
      var weld = new Weld {MainObject = mainObject, SecondaryObject = secondaryObject};
      ApplyWeldProperties(weldAttributeName, weld);
      return weld;
    }

    private static void ApplyWeldProperties(string weldAttributeName, Weld weld)
    {
      // The first standard property directory holding the file wins; if none holds it, the path is
      // empty and the bare file name is tried relative to the working directory.
      var weldPath = ReturnSelectedAttributesPath(weldAttributeName, ".wld");
      var weldProperties = ReadInformationFromAttributesFile(weldPath, weldAttributeName, ".wld");

      // A missing file, or one with no two-token lines, leaves the new weld's settings untouched.
      if (weldProperties.Count > 0)
      {
        AboveWeldProperties(weldProperties, weld);
        BelowWeldProperties(weldProperties, weld);
        WeldCommonProperties(weldProperties, weld);
      }
    }

    /// <summary>
    /// Each key loses its welding_attributes. prefix and each value its double quotes before it is
    /// set as a user property. Values keep the trailing space added by GetValues. Example: the line
    /// welding_attributes.NOTE "a b" yields the name NOTE and the text a b followed by one space.
    /// </summary>
    private static void WeldUserDefinedAttributes(Dictionary<string, string> attributeInternalNameAndValue,
      Weld weld)
    {
      var keyList = new List<string>(attributeInternalNameAndValue.Keys);

      foreach (var key in keyList)
      {
        var attribute = key.Replace("welding_attributes.", string.Empty);

        attributeInternalNameAndValue.TryGetValue(key, out var value);

        if (value != null)
        {
          var attributeValue = value.Replace("\"", string.Empty);
          weld.SetUserProperty(attribute, attributeValue);
        }
      }
    }

    /// <summary>
    /// Reads the settings shared by both sides of the weld. Each integer code goes through a mapper
    /// that falls back to a default for codes it does not list. A missing key passes an empty
    /// string to the parsers.
    /// </summary>
    private static void WeldCommonProperties(Dictionary<string, string> attributeInternalNameAndValue, Weld weld)
    {
      var aroundWeld = GetValueAsInteger(attributeInternalNameAndValue, "w_AroundWeld");
      weld.AroundWeld = IsWeldAround(aroundWeld);

      var electrodeClass = GetValueAsInteger(attributeInternalNameAndValue, "w_ElectrodeClass");
      weld.ElectrodeClassification = GetWeldElectrodeClassification(electrodeClass);
      weld.ElectrodeCoefficient = GetValueAsDouble(attributeInternalNameAndValue, "w_ElectrodeCoefficient");
      weld.ElectrodeStrength = GetValueAsDouble(attributeInternalNameAndValue, "w_ElectrodeStrength");

      var shape = GetValueAsInteger(attributeInternalNameAndValue, "w_Shape");
      weld.IntermittentType = GetWeldIntermittentType(shape);

      var ndtInspection = GetValueAsInteger(attributeInternalNameAndValue, "w_NDTInspection");
      weld.NDTInspection = GetWeldNdtInspection(ndtInspection);

      var placement = GetValueAsInteger(attributeInternalNameAndValue, "w_Placement");
      weld.Placement = GetWeldPlacement(placement);

      var position = GetValueAsInteger(attributeInternalNameAndValue, "w_Position");
      // Position is set on the Weld here, but CopyWeldPropertiesToPolygonWeld does not carry it
      // over to replacement polygon welds.
      weld.Position = GetWeldPosition(position);

      var process = GetValueAsInteger(attributeInternalNameAndValue, "w_WeldingProcessType");
      weld.ProcessType = GetWeldProcessType(process);

      weld.ReferenceText = GetValueAsString(attributeInternalNameAndValue, "w_ReferenceText");

      var wshop = GetValueAsInteger(attributeInternalNameAndValue, "w_WorkshopWeld");
      weld.ShopWeld = IsWeldWorkshopWeld(wshop);

      var weldPreparation = GetValueAsInteger(attributeInternalNameAndValue, "w_Preparation");
      weld.Preparation = GetWeldPreparation(weldPreparation);
    }

    /// <summary>
    /// Codes 0 to 3 map to none, main, secondary and auto; any other code gives none, which
    /// IsWeldPreparationNeeded treats as no preparation.
    /// </summary>
    private static BaseWeld.WeldPreparationTypeEnum GetWeldPreparation(int weldPreparation)
    {
      var value = BaseWeld.WeldPreparationTypeEnum.PREPARATION_NONE;

      switch (weldPreparation)
      {
        case 0:
          value = BaseWeld.WeldPreparationTypeEnum.PREPARATION_NONE;
          break;
        case 1:
          value = BaseWeld.WeldPreparationTypeEnum.PREPARATION_MAIN;
          break;
        case 2:
          value = BaseWeld.WeldPreparationTypeEnum.PREPARATION_SECONDARY;
          break;
        case 3:
          value = BaseWeld.WeldPreparationTypeEnum.PREPARATION_AUTO;
          break;
      }
      return value;
    }

    /// <summary>
    /// Below-line values use the same names with a 2 suffix; because GetValueFromAttribute anchors
    /// at the end, w_Angle never picks up w_Angle2.
    /// </summary>
    private static void BelowWeldProperties(Dictionary<string, string> attributeInternalNameAndValue, Weld weld)
    {
      weld.AngleBelow = GetValueAsDouble(attributeInternalNameAndValue, "w_Angle2");

      var contourBelow = GetValueAsInteger(attributeInternalNameAndValue, "w_Contour2");
      weld.ContourBelow = GetWeldContour(contourBelow);

      weld.EffectiveThroatBelow =
        GetValueAsDouble(attributeInternalNameAndValue, "w_EffectiveThroat2");

      var finishBelow = GetValueAsInteger(attributeInternalNameAndValue, "w_Finish2");
      weld.FinishBelow = GetWeldFinish(finishBelow);

      weld.IncrementAmountBelow =
        GetValueAsInteger(attributeInternalNameAndValue, "w_Increments2");
      weld.LengthBelow = GetValueAsDouble(attributeInternalNameAndValue, "w_Length2");
      weld.PitchBelow = GetValueAsDouble(attributeInternalNameAndValue, "w_Pitch2");
      weld.PrefixBelowLine = GetValueAsString(attributeInternalNameAndValue, "SizePrefix2");
      weld.RootFaceBelow = GetValueAsDouble(attributeInternalNameAndValue, "w_RootFace2");
      weld.RootOpeningBelow = GetValueAsDouble(attributeInternalNameAndValue, "w_RootOpening2");
      weld.SizeBelow = GetValueAsDouble(attributeInternalNameAndValue, "w_Size2");

      var typeBelow = GetValueAsInteger(attributeInternalNameAndValue, "w_Type2");
      weld.TypeBelow = GetWeldType(typeBelow);
    }

    /// <summary>
    /// Above-line values, read from the unsuffixed names.
    /// </summary>
    private static void AboveWeldProperties(Dictionary<string, string> attributeInternalNameAndValue, Weld weld)
    {
      weld.AngleAbove = GetValueAsDouble(attributeInternalNameAndValue, "w_Angle");

      var contourValue = GetValueAsInteger(attributeInternalNameAndValue, "w_Contour");
      weld.ContourAbove = GetWeldContour(contourValue);

      weld.EffectiveThroatAbove =
        GetValueAsDouble(attributeInternalNameAndValue, "w_EffectiveThroat");

      var finishAbove = GetValueAsInteger(attributeInternalNameAndValue, "w_Finish");
      weld.FinishAbove = GetWeldFinish(finishAbove);

      weld.IncrementAmountAbove =
        GetValueAsInteger(attributeInternalNameAndValue, "w_Increments");
      weld.LengthAbove = GetValueAsDouble(attributeInternalNameAndValue, "w_Length");
      weld.PitchAbove = GetValueAsDouble(attributeInternalNameAndValue, "w_Pitch");
      weld.PrefixAboveLine = GetValueAsString(attributeInternalNameAndValue, "SizePrefix");
      weld.RootFaceAbove = GetValueAsDouble(attributeInternalNameAndValue, "w_RootFace");
      weld.RootOpeningAbove = GetValueAsDouble(attributeInternalNameAndValue, "w_RootOpening");
      weld.SizeAbove = GetValueAsDouble(attributeInternalNameAndValue, "w_Size");

      var typeAbove = GetValueAsInteger(attributeInternalNameAndValue, "w_Type");
      weld.TypeAbove = GetWeldType(typeAbove);
    }

    /// <summary>
    /// Reads attributeName.wld.more and sets its entries on both welds; returns without changes
    /// when the file is missing or has no usable lines.
    /// </summary>
    private static void ApplyUserDefinedAttributesOnWelds(string weldAttributeName,
      Weld weldBetweenWebAndUpperFlange, Weld weldBetweenWebAndLowerFlange)
    {
      var weldPath = ReturnSelectedAttributesPath(weldAttributeName, ".wld.more");
      var weldProperties = ReadInformationFromAttributesFile(weldPath, weldAttributeName, ".wld.more");

      if (weldProperties.Count <= 0) return;
      WeldUserDefinedAttributes(weldProperties, weldBetweenWebAndUpperFlange);
      WeldUserDefinedAttributes(weldProperties, weldBetweenWebAndLowerFlange);
    }

    /// <summary>
    /// Returns the value of the first key that ends with the given name. The [A-Za-z0-9_.]* prefix
    /// may match nothing, and the match is not anchored at the start. So w_Size matches w_Size and
    /// weld.w_Size, but not w_Size2. If several keys end with the name, the first one in the
    /// dictionary's enumeration wins. Returns an empty string when no key matches.
    /// </summary>
    private static string GetValueFromAttribute(Dictionary<string, string> attributeInternalNameAndValue, string key)
    {
      foreach (var attributename in attributeInternalNameAndValue.Keys)
      {
        var regex = new System.Text.RegularExpressions.Regex("[A-Za-z0-9_.]*" + key + "\\z");
        var match = regex.Match(attributename);

        if (!match.Success) continue;
        var attributeValue = attributeInternalNameAndValue[attributename];
        return attributeValue;
      }

      return string.Empty;
    }

    /// <summary>
    /// Splits each line on single spaces. The first token becomes the key, and the rest become the
    /// value, each followed by a space. Example: w_Size 6 gives key w_Size and value "6 ". With two
    /// spaces between a and b, the value is " b ", because the empty middle token still adds a
    /// space. A repeated key makes Dictionary.Add throw. A missing file gives an empty dictionary.
    /// </summary>
    private static Dictionary<string, string> ReadInformationFromAttributesFile(string filePath, string fileName,
      string fileExtension)
    {
      var outPutList = new Dictionary<string, string>();

      // Plain concatenation, so filePath is expected to end with a separator or be empty.
      var fullPath = filePath + fileName + fileExtension;

      if (System.IO.File.Exists(fullPath))
      {
        using (var file = new System.IO.StreamReader(fullPath))
        {
          string line;
          while ((line = file.ReadLine()) != null)
          {
            var informationLine = line;
            var lineTokens = informationLine.Split(' ');
            var numberOfTokens = lineTokens.Length;
            var values = GetValues(lineTokens);
            // The three tests together mean two or more tokens; Split always returns at least one,
            // so a line with no space is dropped.
            if (numberOfTokens != 0 && numberOfTokens != 1 && numberOfTokens > 0)
            {
              outPutList.Add(lineTokens[0], values.ToString());
            }
          }
        }
      }

      return outPutList;
    }

    /// <summary>
    /// Example: tokens key, 6 and mm give "6 mm ", with the trailing space left for the callers.
    /// </summary>
    private static System.Text.StringBuilder GetValues(string[] tokens)
    {
      var values = new System.Text.StringBuilder();
      for (var index = 1; index < tokens.Length; index++)
      {
        values.Append(tokens[index] + " ");
      }
      return values;
    }

    /// <summary>
    /// Returns the first standard property directory that holds attributeName plus extension, or an
    /// empty string when none does. Later directories are still looped over but cannot replace the
    /// first hit. Names are joined by plain concatenation, so a match needs the listed directory
    /// string to end with a separator.
    /// </summary>
    private static string ReturnSelectedAttributesPath(string attributeName, string extension)
    {
      var pathsList = EnvironmentFiles.GetStandardPropertyFileDirectories();

      var defaultAttPath = string.Empty;
      var defaultFoundAndSelected = false;

      foreach (var path in pathsList)
      {
        var fullAttributeFilePath = path + attributeName + extension;

        if (defaultFoundAndSelected == false && System.IO.File.Exists(fullAttributeFilePath))
        {
          defaultAttPath = path;
          defaultFoundAndSelected = true;
        }
      }
      return defaultAttPath;
    }

    /// <summary>
    /// The raw text, trailing space included, is passed to Parsers.ParseDouble; a missing key
    /// passes an empty string.
    /// </summary>
    private static double GetValueAsDouble(Dictionary<string, string> attributeInternalNameAndValue, string nameKey)
    {
      var intValueInStringFormat = GetValueFromAttribute(attributeInternalNameAndValue, nameKey);

      var value = Parsers.ParseDouble(intValueInStringFormat);

      return value;
    }

    /// <summary>
    /// Same lookup as GetValueAsDouble, parsed with Parsers.ParseInt.
    /// </summary>
    private static int GetValueAsInteger(Dictionary<string, string> attributeInternalNameAndValue, string nameKey)
    {
      var intValueInStringFormat = GetValueFromAttribute(attributeInternalNameAndValue, nameKey);

      var value = Parsers.ParseInt(intValueInStringFormat);

      return value;
    }

    /// <summary>
    /// Removes double quotes only; the trailing space from GetValues stays, so "A" read from a file
    /// becomes A followed by a space.
    /// </summary>
    private static string GetValueAsString(Dictionary<string, string> attributeInternalNameAndValue, string nameKey)
    {
      var stringValueInStringFormat = GetValueFromAttribute(attributeInternalNameAndValue, nameKey);

      var value = stringValueInStringFormat.Replace("\"", string.Empty);

      return value;
    }

    /// <summary>
    /// Codes 0 to 3 give none, flush, convex and concave; any other code gives none.
    /// </summary>
    private static BaseWeld.WeldContourEnum GetWeldContour(int contourIndex)
    {
      var value = BaseWeld.WeldContourEnum.CONTOUR_NONE;
      switch (contourIndex)
      {
        case 0:
          value = BaseWeld.WeldContourEnum.CONTOUR_NONE;
          break;
        case 1:
          value = BaseWeld.WeldContourEnum.CONTOUR_FLUSH;
          break;
        case 2:
          value = BaseWeld.WeldContourEnum.CONTOUR_CONVEX;
          break;
        case 3:
          value = BaseWeld.WeldContourEnum.CONTOUR_CONCAVE;
          break;
      }
      return value;
    }

    /// <summary>
    /// Codes 0 to 5 give none, grind, machine, chip, flush and smooth blended; any other code gives
    /// none.
    /// </summary>
    private static BaseWeld.WeldFinishEnum GetWeldFinish(int finishIndex)
    {
      var value = BaseWeld.WeldFinishEnum.FINISH_NONE;
      switch (finishIndex)
      {
        case 0:
          value = BaseWeld.WeldFinishEnum.FINISH_NONE;
          break;
        case 1:
          value = BaseWeld.WeldFinishEnum.FINISH_GRIND;
          break;
        case 2:
          value = BaseWeld.WeldFinishEnum.FINISH_MACHINE;
          break;
        case 3:
          value = BaseWeld.WeldFinishEnum.FINISH_CHIP;
          break;
        case 4:
          value = BaseWeld.WeldFinishEnum.FINISH_FLUSH;
          break;
        case 5:
          value = BaseWeld.WeldFinishEnum.FINISH_SMOOTH_BLENDED;
          break;
      }
      return value;
    }

    /// <summary>
    /// Codes 0 to 26 map in order to the types below; an unknown code gives no weld type, for which
    /// CheckIfWeldPreparationIsNeeded returns false.
    /// </summary>
    private static BaseWeld.WeldTypeEnum GetWeldType(int finishIndex)
    {
      var value = BaseWeld.WeldTypeEnum.WELD_TYPE_NONE;
      switch (finishIndex)
      {
        case 0:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_NONE;
          break;
        case 1:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_EDGE_FLANGE;
          break;
        case 2:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT;
          break;
        case 3:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_GROOVE_SINGLE_V_BUTT;
          break;
        case 4:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_GROOVE_SINGLE_BEVEL_BUTT;
          break;
        case 5:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_SINGLE_V_BUTT_WITH_BROAD_ROOT_FACE;
          break;
        case 6:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_SINGLE_BEVEL_BUTT_WITH_BROAD_ROOT_FACE;
          break;
        case 7:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_U_GROOVE_SINGLE_U_BUTT;
          break;
        case 8:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_J_GROOVE_J_BUTT;
          break;
        case 9:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_BEVEL_BACKING;
          break;
        case 10:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_FILLET;
          break;
        case 11:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_PLUG;
          break;
        case 12:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_SPOT;
          break;
        case 13:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_SEAM;
          break;
        case 14:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_SLOT;
          break;
        case 15:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_FLARE_BEVEL_GROOVE;
          break;
        case 16:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_FLARE_V_GROOVE;
          break;
        case 17:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_CORNER_FLANGE;
          break;
        case 18:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_PARTIAL_PENETRATION_SINGLE_BEVEL_BUTT_PLUS_FILLET;
          break;
        case 19:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_PARTIAL_PENETRATION_SQUARE_GROOVE_PLUS_FILLET;
          break;
        case 20:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_MELT_THROUGH;
          break;
        case 21:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_STEEP_FLANKED_BEVEL_GROOVE_SINGLE_V_BUTT;
          break;
        case 22:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_STEEP_FLANKED_BEVEL_GROOVE_SINGLE_BEVEL_BUTT;
          break;
        case 23:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_EDGE;
          break;
        case 24:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_ISO_SURFACING;
          break;
        case 25:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_FOLD;
          break;
        case 26:
          value = BaseWeld.WeldTypeEnum.WELD_TYPE_INCLINED;
          break;
      }
      return value;
    }

    /// <summary>
    /// Only code 1 marks a weld as all around; 0 and any other code give false.
    /// </summary>
    private static bool IsWeldAround(int aroundIndex)
    {
      var value = false;
      switch (aroundIndex)
      {
        case 0:
          //Do nothing
          break;
        case 1:
          value = true;
          break;
      }
      return value;
    }

    /// <summary>
    /// Codes 0 to 7 are mapped; an unknown code falls back to E60XX, the same as code 0.
    /// </summary>
    private static BaseWeld.WeldElectrodeClassificationEnum GetWeldElectrodeClassification(int
      electrodeClassificationIndex)
    {
      var value = BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_E60XX;
      switch (electrodeClassificationIndex)
      {
        case 0:
          value = BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_E60XX;
          break;
        case 1:
          value = BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_E70XX;
          break;
        case 2:
          value = BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_E80XX;
          break;
        case 3:
          value = BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_E90XX;
          break;
        case 4:
          value = BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_E100XX;
          break;
        case 5:
          value = BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_E120XX;
          break;
        case 6:
          value = BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_OTHER;
          break;
        case 7:
          value = BaseWeld.WeldElectrodeClassificationEnum.WELD_ELECTRODE_UNKNOWN;
          break;
      }
      return value;
    }

    /// <summary>
    /// Code 0 gives continuous, 1 chain and 2 staggered; any other code gives continuous.
    /// </summary>
    private static BaseWeld.WeldIntermittentTypeEnum GetWeldIntermittentType(int shapeIndex)
    {
      var value = BaseWeld.WeldIntermittentTypeEnum.CONTINUOUS;
      switch (shapeIndex)
      {
        case 0:
          value = BaseWeld.WeldIntermittentTypeEnum.CONTINUOUS;
          break;
        case 1:
          value = BaseWeld.WeldIntermittentTypeEnum.CHAIN_INTERMITTENT;
          break;
        case 2:
          value = BaseWeld.WeldIntermittentTypeEnum.STAGGERED_INTERMITTENT;
          break;
      }
      return value;
    }

    /// <summary>
    /// Code 0 gives no inspection and 1 to 5 give classes A to E; any other code gives none.
    /// </summary>
    private static BaseWeld.WeldNDTInspectionEnum GetWeldNdtInspection(int index)
    {
      var value = BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE;
      switch (index)
      {
        case 0:
          value = BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_NONE;
          break;
        case 1:
          value = BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_A;
          break;
        case 2:
          value = BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_B;
          break;
        case 3:
          value = BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_C;
          break;
        case 4:
          value = BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_D;
          break;
        case 5:
          value = BaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_E;
          break;
      }
      return value;
    }

    /// <summary>
    /// Code 0 gives shop, 1 field and 2 unknown; any other code gives shop.
    /// </summary>
    private static BaseWeld.WeldPlacementTypeEnum GetWeldPlacement(int index)
    {
      var value = BaseWeld.WeldPlacementTypeEnum.WELD_PLACEMENT_SHOP;
      switch (index)
      {
        case 0:
          value = BaseWeld.WeldPlacementTypeEnum.WELD_PLACEMENT_SHOP;
          break;
        case 1:
          value = BaseWeld.WeldPlacementTypeEnum.WELD_PLACEMENT_FIELD;
          break;
        case 2:
          value = BaseWeld.WeldPlacementTypeEnum.WELD_PLACEMENT_UNKNOWN;
          break;
      }
      return value;
    }

    /// <summary>
    /// There is no case for 0: codes 0 and 5, and any unlisted code, give plus Z, while 1 to 4 and
    /// 6 select the other axis directions.
    /// </summary>
    private static Weld.WeldPositionEnum GetWeldPosition(int index)
    {
      var value = Weld.WeldPositionEnum.WELD_POSITION_PLUS_Z;
      switch (index)
      {
        case 1:
          value = Weld.WeldPositionEnum.WELD_POSITION_PLUS_X;
          break;
        case 2:
          value = Weld.WeldPositionEnum.WELD_POSITION_MINUS_X;
          break;
        case 3:
          value = Weld.WeldPositionEnum.WELD_POSITION_PLUS_Y;
          break;
        case 4:
          value = Weld.WeldPositionEnum.WELD_POSITION_MINUS_Y;
          break;
        case 5:
          value = Weld.WeldPositionEnum.WELD_POSITION_PLUS_Z;
          break;
        case 6:
          value = Weld.WeldPositionEnum.WELD_POSITION_MINUS_Z;
          break;
      }
      return value;
    }

    /// <summary>
    /// Code 0 gives manual and 1 to 6 give the listed processes; unknown codes fall back to manual.
    /// </summary>
    private static BaseWeld.WeldProcessTypeEnum GetWeldProcessType(int index)
    {
      var value = BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_MANUAL;
      switch (index)
      {
        case 0:
          value = BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_MANUAL;
          break;
        case 1:
          value = BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_GTAW_TIG;
          break;
        case 2:
          value = BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_SMAW;
          break;
        case 3:
          value = BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_FCAW;
          break;
        case 4:
          value = BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_GMAW;
          break;
        case 5:
          value = BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_SAW;
          break;
        case 6:
          value = BaseWeld.WeldProcessTypeEnum.WELD_PROCESS_OTHER_OR_UNKNOWN;
          break;
      }
      return value;
    }

    /// <summary>
    /// Only code 1 marks a workshop weld; 0 and any other code give false.
    /// </summary>
    private static bool IsWeldWorkshopWeld(int index)
    {
      var value = false;
      switch (index)
      {
        case 0:
          value = false;
          break;
        case 1:
          value = true;
          break;
      }
      return value;
    }
  }
}
