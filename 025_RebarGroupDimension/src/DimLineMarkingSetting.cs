using Tekla.Structures.Drawing;

namespace RebarGroupDimension
{
    /// <summary>
    /// How lines and symbols are drawn from the dimension line: to the not-visualized and the
    /// visualized bars, to the group borders and to the concrete. Distances are on paper until the
    /// creator scales them by the view scale.
    /// </summary>
    public class DimLineMarkingSetting
    {
        public DimLineMarkingSettingItem NotVisualizedRebarLineSettingItem { get; set; }

        public DimLineMarkingSettingItem VisualizedRebarLineSettingItem { get; set; }

        public DimLineMarkingSettingItem GroupLineSettingItem { get; set; }

        public DimLineMarkingSettingItem ConcreteLineSettingItem { get; set; }

        public RebarGroupLineDistanceTypes NotVisualizedRebarLineSettingLineDistanceToType { get; set; }

        public RebarGroupLineDistanceTypes RebarLineSettingLineDistanceToType { get; set; }

        public RebarGroupLineDistanceTypes GroupLineSettingLineDistanceToType { get; set; }

        public ConcreteLineDistanceToTypeTypes ConcreteLineSettingLineDistanceToType { get; set; }

        public DrawLinesToRebasTypesTypes RebarLineSettingsDrawLinesToRebasTypes { get; set; }

        /// <summary>No lines anywhere, a line to every bar; black solid lines, black symbols 2 high.</summary>
        public void Initialize()
        {
            this.NotVisualizedRebarLineSettingItem = new DimLineMarkingSettingItem();
            this.VisualizedRebarLineSettingItem = new DimLineMarkingSettingItem();
            this.GroupLineSettingItem = new DimLineMarkingSettingItem();
            this.ConcreteLineSettingItem = new DimLineMarkingSettingItem();
            this.NotVisualizedRebarLineSettingLineDistanceToType = RebarGroupLineDistanceTypes.Empty;
            this.RebarLineSettingLineDistanceToType = RebarGroupLineDistanceTypes.Empty;
            this.GroupLineSettingLineDistanceToType = RebarGroupLineDistanceTypes.Empty;
            this.ConcreteLineSettingLineDistanceToType = ConcreteLineDistanceToTypeTypes.Empty;
            this.RebarLineSettingsDrawLinesToRebasTypes = DrawLinesToRebasTypesTypes.LinesToAllRebars;
        }
    }

    /// <summary>One kind of line: how far it reaches above and below the dimension line, its look, and the symbol at its end.</summary>
    public class DimLineMarkingSettingItem
    {
        public double DistanceAboveDimlineValue { get; set; }

        public double DistanceBelowDimlineValue { get; set; }

        public DrawingColors LineColor { get; set; } = DrawingColors.Black;

        public LineTypes LineType { get; set; } = LineTypes.SolidLine;

        public string SymbolSourceName { get; set; } = string.Empty;

        public int SymbolNumber { get; set; }

        public DrawingColors SymbolColour { get; set; } = DrawingColors.Black;

        public double SymbolHeight { get; set; } = 2.0;
    }
}
