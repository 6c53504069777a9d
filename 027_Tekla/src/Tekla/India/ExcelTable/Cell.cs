using System;

using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;

namespace Tekla.India.ExcelTable
{
  /// <summary>
  /// Cell with position (XY) and Value.
  /// </summary>
  public class Cell
  {
    #region Fields
    /// <summary>
    /// bottomLeftPoint holds (X, Y), which CalculateXY sets as the cell's top-left corner;
    /// topRightPoint holds the opposite corner (X + Width, Y - Height). Both stay unset until
    /// CaluculateReferencePoints runs.
    /// </summary>
    private Point bottomLeftPoint;
    private Point topRightPoint;
    #endregion Fields

    #region Constructor & Destructor
    /// <summary>
    /// Instantiates a new instance of the <see cref="Cell"/> class.
    /// </summary>
    public Cell()
    {
      // Only this constructor sets Middle. Cell(string) does not chain to it, so cells built from
      // a value keep the enum defaults Left and Top.
      this.HorAlignment = HorizontalAlignment.Left;
      this.VerAlignment = VerticalAlignment.Middle;
    }

    /// <summary>
    /// Instantiates a new instance of the <see cref="Cell"/> class.
    /// </summary>
    /// <param name="value">String value.</param>
    public Cell(string value)
    {
      this.Value = value;
    }

    /// <summary>
    /// Horizontal allignment.
    /// </summary>
    public enum HorizontalAlignment
    {
      /// <summary>
      /// Left.
      /// </summary>
      Left,

      /// <summary>
      /// Middle.
      /// </summary>
      Middle,

      /// <summary>
      /// Right.
      /// </summary>
      Right
    }

    /// <summary>
    /// Vertical allignment.
    /// </summary>
    public enum VerticalAlignment
    {
      /// <summary>
      /// Top.
      /// </summary>
      Top,

      /// <summary>
      /// Middle.
      /// </summary>
      Middle,

      /// <summary>
      /// Bottom.
      /// </summary>
      Bottom
    }
    #endregion Constructor & Destructor

    #region Properties
    /// <summary>
    /// Gets or sets the width of the cell in the table.
    /// </summary>
    public double Width { get; set; }

    /// <summary>
    /// Gets or sets the height of the cell in the table.
    /// </summary>
    public double Height { get; set; }

    /// <summary>
    /// Gets or sets the row index of the cell in the table.
    /// </summary>
    public int RowIndex { get; set; }

    /// <summary>
    /// Gets or sets the column index of the cell in the table.
    /// </summary>
    public int ColumnIndex { get; set; }

    /// <summary>
    /// Gets or sets the X coordinate of the cell in the table.
    /// </summary>
    public double X { get; set; }

    /// <summary>
    /// Gets or sets the Y coordinate of the cell in the table.
    /// </summary>
    public double Y { get; set; }

    /// <summary>
    /// Gets or sets the value of the cell in the table.
    /// </summary>
    public string Value { get; set; }

    /// <summary>
    /// Gets or sets the horizontal alignment of the cell in the table.
    /// </summary>
    public HorizontalAlignment HorAlignment { get; set; }

    /// <summary>
    /// Gets or sets the vertical alignment of the cell in the table.
    /// </summary>
    public VerticalAlignment VerAlignment { get; set; }
    #endregion Properties

    /// <summary>
    /// Convert to string representation.
    /// </summary>
    /// <returns>String representation of cell.</returns>
    public override string ToString()
    {
      return Value;
    }

    /// <summary>
    /// Set Cell's bottomLeft and topRight point coordinates.
    /// </summary>
    public void CaluculateReferencePoints()
    {
      // Call this after X, Y, Width and Height are final and before DrawCell or DrawText, which
      // read these points. Example: X 10, Y 50, Width 20, Height 5 give (10, 50) and (30, 45).
      this.bottomLeftPoint = new Point(this.X, this.Y, 0);
      this.topRightPoint = new Point(this.X + Width, this.Y - Height, 0);
    }

    /// <summary>
    /// Draw cell.
    /// </summary>
    /// <param name="viewBase">View in which to create.</param>
    /// <param name="rectAtt">the attributes for the rectangle from the property file.</param>
    /// <returns>The rectangle that has been created.</returns>
    public Rectangle DrawCell(ViewBase viewBase, string rectAtt)
    {
      Rectangle rect = new Rectangle(viewBase, this.bottomLeftPoint, this.topRightPoint);
      rect.Attributes.LoadAttributes(rectAtt);
      rect.Insert();
      return rect;
    }

    /// <summary>
    /// Draw text.
    /// </summary>
    /// <param name="viewBase">View in which to create.</param>
    /// <param name="textAtt">The attributes for the text from the property file.</param>
    /// <returns>The text that has been created.</returns>
    public Text DrawText(ViewBase viewBase, string textAtt)
    {
      // Starts at (X, Y - Height), the lower-left corner of the cell; both corrections below are
      // measured from there.
      Point textBottomLeft = new Point(this.bottomLeftPoint.X, this.topRightPoint.Y);
      Text text = new Text(viewBase, textBottomLeft, this.Value);
      text.Attributes.LoadAttributes(textAtt);
      // Fixed placement keeps the text at the insertion point set below.
      text.Attributes.PlacingAttributes.IsFixed = true;
      bool inserted = text.Insert();
      // The frame size is read only after insertion, so the text is inserted first, then moved and
      // modified. If insertion fails, the text is returned unmoved.
      if (inserted)
      {
        double frameWidth;
        double frameHeight;
        this.GetTextSize(text, out frameWidth, out frameHeight);
        double horCorrection;
        // The corrections treat the insertion point as the centre of the text frame. Example:
        // Width 20 and frame width 8 give Left 4, Middle 10, Right 16.
        switch (this.HorAlignment)
        {
          case HorizontalAlignment.Left:
            horCorrection = frameWidth / 2;
            break;
          case HorizontalAlignment.Middle:
            horCorrection = this.Width / 2;
            break;
          case HorizontalAlignment.Right:
            horCorrection = this.Width - (frameWidth / 2);
            break;
          default:
            horCorrection = 0;
            break;
        }

        // Measured up from the cell bottom. Example: Height 6 and frame height 2 give Top 5,
        // Middle 3, Bottom 1. An unknown value is treated as Top.
        double verCorrection;
        switch (this.VerAlignment)
        {
          case VerticalAlignment.Top:
            verCorrection = this.Height - (frameHeight / 2);
            break;
          case VerticalAlignment.Middle:
            verCorrection = this.Height / 2;
            break;
          case VerticalAlignment.Bottom:
            verCorrection = (frameHeight / 2);
            break;
          default:
            verCorrection = this.Height - (frameHeight / 2);
            break;
        }

        textBottomLeft.X += horCorrection;
        textBottomLeft.Y += verCorrection;
        text.InsertionPoint = textBottomLeft;
        text.Modify();
      }

      return text;
    }

    /// <summary>
    /// get frame width of text.
    /// </summary>
    /// <param name="text">text.</param>
    /// <param name="frameWidth">calculated frame width.</param>
    /// <param name="frameHeight">calculated frame height.</param>
    private void GetTextSize(Text text, out double frameWidth, out double frameHeight)
    {
      frameHeight = 0;
      frameWidth = 0;
      if (text == null)
      {
        return;
      }

      // FrameWidth and FrameHeight are read by reflection, public or not. A missing property, a
      // non-double value or any exception leaves that size at 0, which centres Left and Bottom
      // text on the cell edge.
      Type xType = (text as object).GetType();
      System.Reflection.PropertyInfo myWidthPropInfo = xType.GetProperty(
          "FrameWidth",
          System.Reflection.BindingFlags.Public
              | System.Reflection.BindingFlags.NonPublic
              | System.Reflection.BindingFlags.Instance);
      System.Reflection.PropertyInfo myHeightPropInfo = xType.GetProperty(
          "FrameHeight",
          System.Reflection.BindingFlags.Public
              | System.Reflection.BindingFlags.NonPublic
              | System.Reflection.BindingFlags.Instance);
      try
      {
        if (myWidthPropInfo != null)
        {
          frameWidth = (double)myWidthPropInfo.GetValue(text, null);
        }

        if (myHeightPropInfo != null)
        {
          frameHeight = (double)myHeightPropInfo.GetValue(text, null);
        }
      }
      catch (Exception)
      {
      }
    }
  }
}
