using System;

namespace cs_net_lib {
  /// <summary>
  /// Comparisons of doubles within Constants.CS_EPSILON: two values closer than that are equal.
  /// </summary>
  public static class Compare {
    public static bool EQ(double a, double b) { return Math.Abs(a - b) < Constants.CS_EPSILON; }
    public static bool NE(double a, double b) { return !EQ(a, b); }
    public static bool LT(double a, double b) { return a < b && !EQ(a, b); }
    public static bool LE(double a, double b) { return a < b || EQ(a, b); }
    public static bool GT(double a, double b) { return a > b && !EQ(a, b); }
    public static bool GE(double a, double b) { return a > b || EQ(a, b); }
    public static bool ZR(double a) { return EQ(a, 0); }
    public static bool NZ(double a) { return !ZR(a); }
    /// <summary>True when value lies between low and high, both ends included.</summary>
    public static bool IE(double value, double low, double high) { return GE(value, low) && LE(value, high); }
    public static void Swap<T>(ref T a, ref T b) { T c = a; a = b; b = c; }
  }
}
