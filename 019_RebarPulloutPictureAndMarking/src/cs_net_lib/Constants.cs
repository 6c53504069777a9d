using System;
using Tekla.Structures.Drawing;

namespace cs_net_lib {
  public static class Constants {
    public const double RAD_TO_DEG = 180.0 / Math.PI;
    public const double DEG_TO_RAD = Math.PI / 180.0;
    /// <summary>The tolerance of Compare, in model units (mm).</summary>
    public const double CS_EPSILON = 0.001;
    /// <summary>The line types of the line type combo boxes, by index; the last (7) draws no line.</summary>
    public static readonly LineTypes[] LineTypes = {
      Tekla.Structures.Drawing.LineTypes.SolidLine, Tekla.Structures.Drawing.LineTypes.DashedLine, Tekla.Structures.Drawing.LineTypes.SlashedLine,
      Tekla.Structures.Drawing.LineTypes.DashDot, Tekla.Structures.Drawing.LineTypes.DottedLine, Tekla.Structures.Drawing.LineTypes.DashDoubleDot,
      Tekla.Structures.Drawing.LineTypes.SlashDash, Tekla.Structures.Drawing.LineTypes.UndefinedLine };
    /// <summary>The DrawingColors names of the colour combo boxes, by index.</summary>
    public static readonly string[] SymbolColorComboboxColorNames = {
      "Invisible", "Black", "Red", "Green", "Blue", "Cyan", "Yellow", "Magenta", "NewLine1", "NewLine2", "NewLine3", "NewLine4", "NewLine5", "NewLine6" };
  }
}
