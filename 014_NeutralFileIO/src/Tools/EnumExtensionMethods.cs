/*
 * Returns the text of an enum value's DescriptionAttribute through an extension method. A
 * string-keyed dictionary and a lock object are static state shared by all calls. A value without
 * the attribute yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace NeutralFileIO.Tools
{
  /// <summary>
  /// Defines the <see cref="EnumExtensionMethods" />
  /// </summary>
  public static class EnumExtensionMethods
  {
    #region Fields
    /// <summary>
    /// Defines the EnumTypeDescriptionCache
    /// </summary>
    static readonly Dictionary<string, string> EnumTypeDescriptionCache = new Dictionary<string, string>();

    /// <summary>
    /// Defines the locker
    /// </summary>
    static readonly object EnumTypeDescriptionCacheLock = new object();
    #endregion

    #region Methods
    /// <summary>
    /// The Description
    /// </summary>
    /// <param name="en">The en<see cref="Enum"/></param>
    /// <returns>The <see cref="string"/></returns>
    public static string Description(this Enum en)
    {
      // The key joins the enum's full type name and the value name, e.g. "MyNamespace.Color:Red",
      // so equal value names in different enums give different keys.
      string uniqueEnumValueName = string.Format("{0}:{1}", en.GetType().FullName, en);
      string description = string.Empty;
      if (!EnumTypeDescriptionCache.ContainsKey(uniqueEnumValueName))
      {
        lock (EnumTypeDescriptionCacheLock)
        {
          if (!EnumTypeDescriptionCache.ContainsKey(uniqueEnumValueName))
          {
            // Reflection looks up the field named by the value. A value with no named member, such
            // as an undefined number or a combined flags value, gives an empty array, and the
            // result stays empty.
            MemberInfo[] memInfo = en.GetType().GetMember(en.ToString());
            if (memInfo.Length > 0)
            {
              object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

              if (attrs.Length > 0)
              {
                description = ((DescriptionAttribute)attrs[0]).Description;
              }
            }
          }
          else
          {
            description = EnumTypeDescriptionCache[uniqueEnumValueName];
          }
        }
      }
      else
        description = EnumTypeDescriptionCache[uniqueEnumValueName];

      return description;
    }
    #endregion
  }
}
