using System;

namespace cs_net_lib {
  public static class Constants {
    public const double RAD_TO_DEG = 180.0 / Math.PI;
    public const double DEG_TO_RAD = Math.PI / 180.0;
    /// <summary>The tolerance of Compare, in model units (mm).</summary>
    public const double CS_EPSILON = 0.001;
  }
}
