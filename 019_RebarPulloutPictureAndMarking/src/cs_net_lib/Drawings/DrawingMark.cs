using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using TSM = Tekla.Structures.Model;

namespace cs_net_lib {
  public static partial class Drawings {
    /// <summary>
    /// The text of a reinforcement mark: lines of items, each item the value of one attribute of
    /// the bars. The items come as a ";;;"-separated list of codes (AttributeTypes), a code
    /// followed by its settings after a dot where it has some: "4.units.format.precision" (length),
    /// "9.units.format.precision" (spacings), "15.text", "16.user attribute", "17.file.number"
    /// (symbol), "20.report property". Sizes are in view units (the owner's view scale).
    /// </summary>
    public class DrawingMark : List<DrawingMark.TextLine> {
      public enum AttributeTypes {
        Name, Size, Grade, Class, Length, Number, Position, NewLine, PulloutPicture,
        CC, CCMin, CCMax, CCExact, CCTarget, CCSeparator, Text, UDA, Symbol, LengthItemized1, LengthItemized2, Template
      }

      /// <summary>One item: its attribute, the text it shows and the text standard it is written in.</summary>
      public class TextItem {
        public AttributeTypes Type { get; set; }
        public string Value { get; set; }
        public string TextStandard { get; set; }

        public TextItem(AttributeTypes type, string value, string textStandard) {
          Type = type;
          Value = value;
          TextStandard = textStandard;
        }

        /// <summary>Pull-out pictures and symbols take no room in the text.</summary>
        internal bool IsText { get { return Type != AttributeTypes.PulloutPicture && Type != AttributeTypes.Symbol && Value.Length > 0; } }

        /// <summary>A symbol "file.number", drawn in its place in the line.</summary>
        internal bool IsSymbol { get { return Type == AttributeTypes.Symbol && Value.LastIndexOf('.') > 0; } }

        /// <summary>Texts and symbols take room in the mark.</summary>
        internal bool IsShown { get { return IsText || IsSymbol; } }

        public override string ToString() { return Value; }
      }

      /// <summary>A line of items, written one after another with a space between.</summary>
      public class TextLine : List<TextItem> {
        public override string ToString() { return string.Join(" ", this.Where(i => i.IsText)); }
      }

      readonly ReinforcementBase owner;
      readonly TSM.Reinforcement reinforcement;
      readonly string textStandard;
      readonly double rowDistance;

      public DrawingMark(ReinforcementBase owner, string items, string textStandard, string extraStandard, int extraMark, double rowDistance)
        : this(owner, items, textStandard, extraStandard, extraMark, rowDistance, ModelReinforcement(owner)) { }

      /// <summary>A mark of a bar set: counts and spacings are taken over all the bars of the list.</summary>
      public DrawingMark(ReinforcementBase owner, string items, string textStandard, string extraStandard, int extraMark, List<TSM.Reinforcement> reinforcements, double rowDistance)
        : this(owner, textStandard, rowDistance, reinforcements.FirstOrDefault()) {
        Fill(items, reinforcements, extraStandard, extraMark);
      }

      /// <summary>A mark of the given lines, with the pull-out picture item as a line of its own.</summary>
      public DrawingMark(ReinforcementBase owner, string textStandard, string extraStandard, int extraMark, TSM.Reinforcement reinforcement, List<TextLine> textLines, TextItem pullOut, double rowDistance)
        : this(owner, textStandard, rowDistance, reinforcement) {
        AddRange(textLines);
        if (pullOut != null) Add(new TextLine { pullOut });
        AddPosition(new List<TSM.Reinforcement> { reinforcement }, extraStandard, extraMark);
      }

      public DrawingMark(ReinforcementBase owner, string items, string textStandard, string extraStandard, int extraMark, double rowDistance, TSM.Reinforcement reinforcement)
        : this(owner, textStandard, rowDistance, reinforcement) {
        Fill(items, new List<TSM.Reinforcement> { reinforcement }, extraStandard, extraMark);
      }

      DrawingMark(ReinforcementBase owner, string textStandard, double rowDistance, TSM.Reinforcement reinforcement) {
        this.owner = owner;
        this.textStandard = textStandard;
        this.rowDistance = rowDistance;
        this.reinforcement = reinforcement;
      }

      /// <summary>The widest line and the lines' heights with rowDistance between them.</summary>
      public DrawingSize TotalSize {
        get {
          var lines = this.Where(l => l.Any(i => i.IsShown)).ToList();
          return new DrawingSize {
            Width = lines.Count == 0 ? 0 : lines.Max(l => LineWidth(l)),
            Height = lines.Sum(l => LineHeight(l)) + Math.Max(0, lines.Count - 1) * rowDistance
          };
        }
      }

      /// <summary>The owner and text standard of the mark; returns its model reinforcement.</summary>
      public TSM.Reinforcement GetMarkInformation(out ReinforcementBase ownerObject, out string textStandardName) {
        ownerObject = owner;
        textStandardName = textStandard;
        return reinforcement;
      }

      internal double Scale { get { return owner != null && owner.GetView() is View view ? view.Attributes.Scale : 1; } }

      internal double ItemHeight(TextItem item) { return TextHeight(item.TextStandard) * Scale; }

      /// <summary>A text's characters, or a symbol as wide as it is high.</summary>
      internal double ItemWidth(TextItem item) { return item.IsSymbol ? ItemHeight(item) : item.Value.Length * CharacterWidth * ItemHeight(item); }

      internal double LineWidth(TextLine line) {
        var items = line.Where(i => i.IsShown).ToList();
        return items.Sum(i => ItemWidth(i)) + Math.Max(0, items.Count - 1) * SpaceWidth(line);
      }

      internal double LineHeight(TextLine line) {
        return line.Where(i => i.IsShown).Select(i => ItemHeight(i)).DefaultIfEmpty(0).Max();
      }

      internal double SpaceWidth(TextLine line) { return CharacterWidth * LineHeight(line); }

      static TSM.Reinforcement ModelReinforcement(ReinforcementBase owner) {
        return owner == null ? null : new TSM.Model().SelectModelObject(owner.ModelIdentifier) as TSM.Reinforcement;
      }

      void Fill(string items, List<TSM.Reinforcement> reinforcements, string extraStandard, int extraMark) {
        var line = new TextLine();
        Add(line);
        foreach (string token in (items ?? "").Split(new[] { ";;;" }, StringSplitOptions.RemoveEmptyEntries)) {
          string[] fields = token.Split('.');
          int code;
          if (!int.TryParse(fields[0], out code) || !Enum.IsDefined(typeof(AttributeTypes), code)) continue;
          var type = (AttributeTypes)code;
          if (type == AttributeTypes.NewLine) {
            line = new TextLine();
            Add(line);
            continue;
          }
          string setting = token.Length > fields[0].Length ? token.Substring(fields[0].Length + 1) : "";
          line.Add(new TextItem(type, Value(type, setting, fields, reinforcements), textStandard));
        }
        AddPosition(reinforcements, extraStandard, extraMark);
      }

      /// <summary>extraMark 1 writes the position before the first line, any other positive value behind it.</summary>
      void AddPosition(List<TSM.Reinforcement> reinforcements, string extraStandard, int extraMark) {
        if (extraMark <= 0 || Count == 0) return;
        var position = new TextItem(AttributeTypes.Position, Value(AttributeTypes.Position, "", new string[0], reinforcements), extraStandard);
        if (extraMark == 1) this[0].Insert(0, position);
        else this[0].Add(position);
      }

      static string Value(AttributeTypes type, string setting, string[] fields, List<TSM.Reinforcement> reinforcements) {
        var rebars = reinforcements.Where(r => r != null).ToList();
        var first = rebars.FirstOrDefault();
        if (first == null) return type == AttributeTypes.Text || type == AttributeTypes.CCSeparator ? setting : "";
        var geometries = rebars.SelectMany(r => r.GetRebarGeometries(false).Cast<TSM.RebarGeometry>()).ToList();
        var legs = geometries.Count == 0 ? new List<double>() : Legs(geometries[0]);
        var spacings = new List<double>();
        for (int i = 1; i < geometries.Count; i++) spacings.Add(Distance.PointToPoint((Point)geometries[i - 1].Shape.Points[0], (Point)geometries[i].Shape.Points[0]));
        switch (type) {
          case AttributeTypes.Name: return first.Name;
          case AttributeTypes.Size: return SizeOf(first);
          case AttributeTypes.Grade: return first.Grade;
          case AttributeTypes.Class: return first.Class.ToString(CultureInfo.InvariantCulture);
          case AttributeTypes.Length: return Format(legs.Sum(), fields);
          case AttributeTypes.Number: return geometries.Count.ToString(CultureInfo.InvariantCulture);
          case AttributeTypes.Position: return first.NumberingSeries.Prefix + first.NumberingSeries.StartNumber;
          case AttributeTypes.CC: return spacings.Count == 0 ? "" : Format(spacings.GroupBy(s => Math.Round(s, 3)).OrderByDescending(g => g.Count()).First().Key, fields);
          case AttributeTypes.CCMin: return spacings.Count == 0 ? "" : Format(spacings.Min(), fields);
          case AttributeTypes.CCMax: return spacings.Count == 0 ? "" : Format(spacings.Max(), fields);
          case AttributeTypes.CCExact: return string.Join(" ", spacings.Select(s => Format(s, fields)));
          case AttributeTypes.CCTarget:
            var group = first as TSM.BaseRebarGroup;
            return group == null || group.Spacings.Count == 0 ? "" : Format(Convert.ToDouble(group.Spacings[0]), fields);
          case AttributeTypes.UDA: return UserAttribute(first, setting);
          case AttributeTypes.Template: return ReportProperty(first, setting);
          case AttributeTypes.LengthItemized1: return string.Join(" ", legs.Select(l => Format(l, fields)));
          case AttributeTypes.LengthItemized2: return string.Join("+", legs.Select(l => Format(l, fields)));
          default: return setting;
        }
      }

      static List<double> Legs(TSM.RebarGeometry geometry) {
        var points = geometry.Shape.Points.Cast<Point>().ToList();
        return points.Skip(1).Select((p, i) => Distance.PointToPoint(points[i], p)).ToList();
      }

      static string SizeOf(TSM.Reinforcement rebar) {
        if (rebar is TSM.BaseRebarGroup) return ((TSM.BaseRebarGroup)rebar).Size;
        if (rebar is TSM.SingleRebar) return ((TSM.SingleRebar)rebar).Size;
        if (rebar is TSM.RebarMesh) return ((TSM.RebarMesh)rebar).LongitudinalSize;
        return "";
      }

      /// <summary>A length in mm written in the units (0 mm, 1 cm, 2 m) with the number of decimals that fields[1] and fields[3] name.</summary>
      static string Format(double millimetres, string[] fields) {
        int units = 0, decimals = 0;
        if (fields.Length > 1) int.TryParse(fields[1], out units);
        if (fields.Length > 3) int.TryParse(fields[3], out decimals);
        double value = units == 1 ? millimetres / 10 : units == 2 ? millimetres / 1000 : millimetres;
        return Math.Round(value, Math.Max(0, Math.Min(decimals, 6))).ToString("0." + new string('#', Math.Max(0, Math.Min(decimals, 6))), CultureInfo.InvariantCulture);
      }

      static string UserAttribute(TSM.Reinforcement rebar, string name) {
        string text = "";
        double number = 0;
        int whole = 0;
        if (rebar.GetUserProperty(name, ref text)) return text;
        if (rebar.GetUserProperty(name, ref whole)) return whole.ToString(CultureInfo.InvariantCulture);
        return rebar.GetUserProperty(name, ref number) ? number.ToString(CultureInfo.InvariantCulture) : "";
      }

      static string ReportProperty(TSM.Reinforcement rebar, string name) {
        string text = "";
        return rebar.GetReportProperty(name, ref text) ? text : "";
      }
    }
  }
}
