/*
 * Turns two picked points and the dialog's CMUdata into one Tekla model object: a Beam block when
 * TypeSwitch is 0, or a Brep item when it is 1. CreateNew stores the data in a static field, and
 * the chosen creator builds and inserts the object. It then reads the object's HEIGHT, WIDTH and
 * LENGTH report properties into static fields, which SetUserProperties copies into CMU_* user
 * attributes along with the design name and group. Because these fields are static and shared,
 * GetReportProperties must run before SetUserProperties for the same object, as both creators do.
 */
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;


namespace CMUTools.CMU
{
  /// <summary>
  /// This is the logic that does the actual modification,
  /// meaning that creates a part or an element. 
  /// </summary>
  public class CMULogic
  {
    /// <summary>
    /// Shared by every static method below; it is set on each CreateNew call before any creator
    /// runs.
    /// </summary>
    private static CMUdata _uiData;
    /// <summary>
    /// Filled by GetReportProperties from the inserted object and read by SetUserProperties.
    /// </summary>
    private static double _height;
    private static double _width;
    private static double _length;

    /// <summary>
    /// Creates a CMU part or a CMU item depending on the type switch.
    /// </summary>
    /// <returns></returns>
    public static bool CreateNew(Point firstPoint, Point secondPoint, CMUdata uiData)
    {
      _uiData = uiData;

      // Any TypeSwitch other than 0 or 1 creates nothing and returns false.
      switch (_uiData.TypeSwitch)
      {
        ////CMU Part
        case 0:
          if (CreateCMUPart(firstPoint) != null) return true;
          break;
        ////CMU Item
        case 1:
          if (CreateCMUItem(firstPoint, secondPoint) != null) return true;
          break;
      }

      return false;
    }

    /// <summary>
    /// This method handles the CMU blocks, uses the Beam class.
    /// </summary>
    /// <returns></returns>
    private static Part CreateCMUPart(Point firstPoint)
    {
      Point p1 = new Point(firstPoint);
      // The block stands along the Y axis for Height. With p1 at (0,0,0) and the default Height of
      // 193.675, p2 is (0,193.675,0); secondPoint is not used for a part.
      Point p2 = new Point(p1.X, p1.Y + _uiData.Height, p1.Z);

      Tekla.Structures.Model.Beam cmu = new Tekla.Structures.Model.Beam()
      {
        Profile = { ProfileString = _uiData.Profile },
        CastUnitType = Part.CastUnitTypeEnum.PRECAST,
        StartPoint = p2,
        EndPoint = p1,
        Material = { MaterialString = _uiData.Material },
        Class = _uiData.PartClass.ToString(),
        Name = _uiData.Name,
        AssemblyNumber = { Prefix = _uiData.AsmPfx, StartNumber = _uiData.AsmStNo },
        Position = { Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE, DepthOffset = 0,
                     Rotation = Tekla.Structures.Model.Position.RotationEnum.TOP, RotationOffset = 0,
                     Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT, PlaneOffset = 0}
      };

      // A failed insert only writes a trace line, and the null return makes CreateNew return
      // false.
      if (!cmu.Insert())
      {
        System.Diagnostics.Trace.WriteLine("Error: CreateCMUPart > core insert failed to insert beam");
      }
      else
      {
        GetReportProperties(cmu);
        SetUserProperties(cmu);
        return cmu;
      }

      return null;
    }

    /// <summary>
    /// This method handles the Items, uses the Brep class.
    /// </summary>
    /// <returns></returns>
    private static Brep CreateCMUItem(Point firstPoint, Point secondPoint)
    {
      // The item runs between both picks and takes its cross-section from Shape, not Profile.
      Brep cmuitem = new Brep()
      {
        StartPoint = firstPoint,
        EndPoint = secondPoint,
        Profile = { ProfileString = _uiData.Shape },
        Material = { MaterialString = _uiData.Material },
        Class = _uiData.PartClass.ToString(),
        Name = _uiData.Name,
        AssemblyNumber = { Prefix = _uiData.AsmPfx, StartNumber = _uiData.AsmStNo },
        Position = { Depth = Tekla.Structures.Model.Position.DepthEnum.MIDDLE, DepthOffset = 0,
                     Rotation = Tekla.Structures.Model.Position.RotationEnum.FRONT, RotationOffset = 0,
                     Plane = Tekla.Structures.Model.Position.PlaneEnum.LEFT, PlaneOffset = 0}
      };

      if (!cmuitem.Insert())
      {
        System.Diagnostics.Trace.WriteLine("Error: CreateCMUItem > core insert failed to insert item");
      }
      else
      {
        GetReportProperties(cmuitem);
        SetUserProperties(cmuitem);
        return cmuitem;
      }

      return null;
    }

    private static void GetReportProperties(ModelObject mo)
    {
      mo.GetReportProperty(Common.GlobalConstants.HeightPropertyName, ref _height);
      mo.GetReportProperty(Common.GlobalConstants.WidthPropertyName, ref _width);
      mo.GetReportProperty(Common.GlobalConstants.LengthPropertyName, ref _length);
    }

    private static void SetUserProperties(ModelObject mo)
    {
      if (mo == null) return;

      mo.SetUserProperty(Common.GlobalConstants.DesignNameUdaName, _uiData.DsnName);
      mo.SetUserProperty(Common.GlobalConstants.DesignGroupUdaName, _uiData.DsnGpMk);

      // For a Brep, the report values map straight onto the matching CMU attributes.
      if (mo is Tekla.Structures.Model.Brep)
      {
        mo.SetUserProperty(Common.GlobalConstants.CmuHeightUdaName, _height);
        mo.SetUserProperty(Common.GlobalConstants.CmuWidthUdaName, _width);
        mo.SetUserProperty(Common.GlobalConstants.CmuLengthUdaName, _length);
      }
      else if (mo is Tekla.Structures.Model.Beam)
      {
        // The beam's axis spans Height along Y, so its reported LENGTH is the block height. The
        // values are rotated so that CMU_HEIGHT gets LENGTH, CMU_WIDTH gets HEIGHT and CMU_LENGTH
        // gets WIDTH.
        mo.SetUserProperty(Common.GlobalConstants.CmuHeightUdaName, _length);
        mo.SetUserProperty(Common.GlobalConstants.CmuWidthUdaName, _height);
        mo.SetUserProperty(Common.GlobalConstants.CmuLengthUdaName, _width);
      }
    }
  }
}
