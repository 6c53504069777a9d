using System.Linq;
using CMUTools.Tools;

namespace CMUTools.Common
{
  public static class EnumHelper
  {
    /// <summary>
    /// Converts a c# Enum into a localized collection of objects, for use in combo box usage as
    /// an itemsource, etc.
    /// Cannot be generics, becuase of the Enum.GetValues(T)
    /// </summary>
    /// <param name="T">System.Type</param>
    /// <returns>Object[]</returns>
    public static object[] GetEnumList(this System.Type T)
    {
      // Returns translated names, not enum values, ordered by underlying value. Callers must map a
      // selection back by index.
      return System.Enum.GetValues(T).Cast<object>()
        .Select(obj => TxLocalization.GetTranslated(obj.ToString())).Cast<object>()
        .ToArray();
    }

  }
}
