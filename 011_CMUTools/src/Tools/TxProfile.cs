using System;
using Tekla.Structures.Dialog;

namespace CMUTools.Tools
{
  /// <summary>
  /// This structure provides imperial output, and metric input, regardless of model settings. This structure
  /// can be used to pass profiles between extensions. The Tekla object browser, template editor and selection filter
  /// tools always return metric profiles regardless of the model settings. The Tekla beam creation objects and
  /// CIS always returns imperial profiles regardless of the model settings. Therefore, it seems prudent
  /// to make all extensions conform to a metric only internal standard for profiles, and convert to imperial
  /// later for CIS purposes.
  /// </summary>
  public struct TxProfile
  {
    /// <summary>
    /// This property provides the passed profile value as a metric equivalent. If passed an already metric value
    /// it returns the same string as passed to this structure originally.
    /// </summary>
    private readonly string _metricProfile;
    /// <summary>
    /// Holds the string exactly as given to the constructor. No conversion is done on input.
    /// </summary>
    public string MetricProfile
    {
      get { return _metricProfile; }
    }

    /// <summary>
    /// This property returns the stored profile as per Tekla's belief of the current profile, not any internal
    /// logic or ordering it might represent. Example, an mm model would return an mm profile, etc...
    /// </summary>
    public string CurrentUnitsProfile
    {
      // For default(TxProfile) the field is null, so this getter throws ApplicationException.
      get { return ConvertToCurrentUnits(_metricProfile); }
    }

    /// <summary>
    /// This  constructor employs metric input and output
    /// </summary>
    /// <param name="rawProfile"></param>
    public TxProfile(string rawProfile)
      : this()
    {
      // Rejects null or empty, so a constructed value always holds a non-empty string.
      if (string.IsNullOrEmpty(rawProfile)) throw new ArgumentNullException();
      _metricProfile = rawProfile;
    }

    /// <summary>
    /// Will return passed input unchanged if already imperial.
    /// If passed a metric profile, will convert into an equivalent
    /// imperial profile.
    /// </summary>
    /// <param name="imperialProfileString">An imperial profile.</param>
    /// <returns></returns>
    public string ConvertFromCurrentUnits(string imperialProfileString)
    {
      // Unlike the constructor, empty input here throws ApplicationException.
      if (string.IsNullOrEmpty(imperialProfileString))
      {
        throw new ApplicationException("Passed profile is empty string, can not convert.");
      }

      var actualProfile = string.Empty;
      // The converted string comes back through the ref argument. It stays empty if nothing is
      // written to it.
      ProfileConversion.ConvertFromCurrentUnits(imperialProfileString, ref actualProfile);
      return actualProfile;
    }

    /// <summary>
    /// Returns a profile in terms of what Tekla considers to be current units. For example,
    /// if the current units are metric, then this will return an imperial equivalent at this time,
    /// if the passed param is an imperial profile.
    /// </summary>
    /// <returns></returns>
    public string ConvertToCurrentUnits(string rawProfile)
    {
      if (string.IsNullOrEmpty(rawProfile))
      {
        throw new ApplicationException("Passed profile is empty string, can not convert.");
      }

      var actualProfile = string.Empty;
      ProfileConversion.ConvertToCurrentUnits(rawProfile, ref actualProfile);
      return actualProfile;
    }
  }
}
