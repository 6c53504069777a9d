using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;

namespace cs_net_lib {
  public static partial class Drawings {
    /// <summary>The width of a character as a part of the text height, as the drawing measures text.</summary>
    const double CharacterWidth = 0.6;

    /// <summary>The text attributes of a text standard (its .drtxt file; the defaults when there is none).</summary>
    static Text.TextAttributes TextAttributes(string textStandard) {
      var attributes = new Text.TextAttributes();
      if (!string.IsNullOrEmpty(textStandard)) attributes.LoadAttributes(textStandard);
      return attributes;
    }

    /// <summary>The text height on paper of a text standard.</summary>
    static double TextHeight(string textStandard) {
      return TextAttributes(textStandard).Font.Height;
    }

    /// <summary>
    /// Composes a main mark with marks before and behind it (on its row), above and below it, and
    /// draws them as drawing texts along a leader line.
    /// </summary>
    public class DrawingMarksCreator {
      public enum DrawingMarkPosition { BeforeMainMark, BehindMainMark, UpperMainMark, BottomMainMark }

      /// <summary>Marks of one place, side by side.</summary>
      public class MarkGroup {
        public List<DrawingMark> MarkList { get; } = new List<DrawingMark>();

        public DrawingSize MarkSize {
          get {
            var sizes = MarkList.Select(m => m.TotalSize).Where(s => s.Width > 0).ToList();
            return new DrawingSize { Width = sizes.Sum(s => s.Width) + Math.Max(0, sizes.Count - 1) * Gap(), Height = sizes.Select(s => s.Height).DefaultIfEmpty(0).Max() };
          }
        }

        internal double Gap() {
          var first = MarkList.FirstOrDefault();
          if (first == null) return 0;
          ReinforcementBase owner;
          string standard;
          first.GetMarkInformation(out owner, out standard);
          return CharacterWidth * TextHeight(standard) * first.Scale;
        }
      }

      readonly string textStandard;
      readonly View view;
      readonly double rowDistance;
      double angle;

      public MarkGroup MainMark { get; } = new MarkGroup();
      public MarkGroup BeforeMark { get; } = new MarkGroup();
      public MarkGroup BehindMark { get; } = new MarkGroup();
      public MarkGroup UpperMark { get; } = new MarkGroup();
      public MarkGroup BottomMark { get; } = new MarkGroup();

      public DrawingMarksCreator(DrawingMark mainMark, string textStandard, View view, double rowDistance) {
        MainMark.MarkList.Add(mainMark);
        this.textStandard = textStandard;
        this.view = view;
        this.rowDistance = rowDistance;
      }

      public void AddDrawingMark(DrawingMark mark, DrawingMarkPosition position) {
        var group = position == DrawingMarkPosition.BeforeMainMark ? BeforeMark
          : position == DrawingMarkPosition.BehindMainMark ? BehindMark
          : position == DrawingMarkPosition.UpperMainMark ? UpperMark : BottomMark;
        group.MarkList.Add(mark);
      }

      /// <summary>The row of before, main and behind marks, with the upper and bottom marks a row distance above and below it.</summary>
      public DrawingSize TotalSize {
        get { return GetSize(false); }
      }

      public DrawingSize GetSize(bool calculateReferencePoints) {
        var row = new[] { BeforeMark, MainMark, BehindMark }.Where(g => g.MarkSize.Width > 0).ToList();
        var upper = UpperMark.MarkSize;
        var bottom = BottomMark.MarkSize;
        double rowWidth = row.Sum(g => g.MarkSize.Width) + Math.Max(0, row.Count - 1) * MainMark.Gap();
        double height = row.Select(g => g.MarkSize.Height).DefaultIfEmpty(0).Max();
        if (upper.Height > 0) height += upper.Height + rowDistance;
        if (bottom.Height > 0) height += bottom.Height + rowDistance;
        return new DrawingSize { Width = new[] { rowWidth, upper.Width, bottom.Width }.Max(), Height = height };
      }

      /// <summary>The marks are written along the line's direction (in degrees from the view's X axis).</summary>
      public void SetSymbolAndPullOutAngle(Tekla.Structures.Drawing.Line line) {
        angle = Math.Atan2(line.EndPoint.Y - line.StartPoint.Y, line.EndPoint.X - line.StartPoint.X) * Constants.RAD_TO_DEG;
      }

      /// <summary>
      /// Inserts the texts in the view, point being the top left corner of the block; with setAngle
      /// they run along the line, else along the view's X axis.
      /// </summary>
      public void Draw(Tekla.Structures.Drawing.Line line, Point point, bool setAngle) {
        if (setAngle) SetSymbolAndPullOutAngle(line);
        double radians = setAngle ? angle * Constants.DEG_TO_RAD : 0;
        var along = new Vector(Math.Cos(radians), Math.Sin(radians), 0);
        var up = new Vector(-along.Y, along.X, 0);
        double top = 0;
        if (UpperMark.MarkSize.Height > 0) {
          DrawGroup(UpperMark, point, along, up, 0, top);
          top += UpperMark.MarkSize.Height + rowDistance;
        }
        double x = 0;
        foreach (var group in new[] { BeforeMark, MainMark, BehindMark }.Where(g => g.MarkSize.Width > 0)) {
          DrawGroup(group, point, along, up, x, top);
          x += group.MarkSize.Width + MainMark.Gap();
        }
        top += new[] { BeforeMark, MainMark, BehindMark }.Select(g => g.MarkSize.Height).Max();
        if (BottomMark.MarkSize.Height > 0) DrawGroup(BottomMark, point, along, up, 0, top + rowDistance);
      }

      void DrawGroup(MarkGroup group, Point corner, Vector along, Vector up, double x, double top) {
        foreach (var mark in group.MarkList.Where(m => m.TotalSize.Width > 0)) {
          double y = top;
          foreach (var line in mark.Where(l => l.Any(i => i.IsShown))) {
            double itemX = x;
            foreach (var item in line.Where(i => i.IsShown)) {
              double width = mark.ItemWidth(item), height = mark.LineHeight(line);
              var center = corner + (Point)(along * (itemX + width / 2)) - (Point)(up * (y + height / 2));
              if (item.IsSymbol) {
                DrawSymbol(item, center, mark.ItemHeight(item) / mark.Scale);
              } else {
                var text = new Text(view, center, item.Value, TextAttributes(item.TextStandard));
                text.Attributes.Font.Height = mark.ItemHeight(item) / mark.Scale;
                text.Insert();
              }
              itemX += width + mark.SpaceWidth(line);
            }
            y += mark.LineHeight(line) + rowDistance;
          }
          x += mark.TotalSize.Width + group.Gap();
        }
      }

      /// <summary>The symbol "file.number" of the item, upright as the texts, as high as its text standard's text and in its colour.</summary>
      void DrawSymbol(DrawingMark.TextItem item, Point center, double height) {
        int split = item.Value.LastIndexOf('.'), number;
        int.TryParse(item.Value.Substring(split + 1), out number);
        var symbol = new Symbol(view, center, new SymbolInfo(item.Value.Substring(0, split), number));
        symbol.Attributes.Height = height;
        symbol.Attributes.Color = TextAttributes(item.TextStandard).Font.Color;
        symbol.Insert();
      }
    }
  }
}
