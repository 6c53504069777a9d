using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using T3D = Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.UI;
using TSM = Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using Tekla.Structures.Filtering;
using Tekla.Structures.Filtering.Categories;
using Tekla.Structures;

using System.Windows.Forms;
using Tekla.Structures.India.Common;

namespace ChairBars
{
    [Plugin("ChairBars")]
    public class ChairBarsData : PluginDataBase
    {
        /// <summary>
        /// Each StructuresField string is the key this value is saved and read under, so renaming
        /// one leaves previously saved values unread and back at their default.
        /// </summary>
        [StructuresField("RebarPrefix")]
        [StructuresFieldDefaultValueAttribute("CB")]
        public string RebarPrefix;
        [StructuresField("RebarStartNo")]
        [StructuresFieldDefaultValueAttribute(1)]
        public int RebarStartNo;
        [StructuresField("RebarName")]
        [StructuresFieldDefaultValueAttribute("CHAIR_BAR")]
        public string RebarName;
        /// <summary>
        /// Size is held as text, unlike the numeric fields, so its default is the string "12"
        /// rather than a number.
        /// </summary>
        [StructuresField("RebarSize")]
        [StructuresFieldDefaultValueAttribute("12")]
        public string RebarSize;
        [StructuresField("RebarGrade")]
        [StructuresFieldDefaultValueAttribute("Fe250")]
        public string RebarGrade;
        /// <summary>
        /// Defaults for double fields carry the d suffix so the default value has the same type as
        /// the field; a plain integer literal would not match.
        /// </summary>
        [StructuresField("BendingRadius")]
        [StructuresFieldDefaultValueAttribute(24d)]
        public double BendingRadius;
        [StructuresField("RebarClass")]
        [StructuresFieldDefaultValueAttribute(11)]
        public int RebarClass;
        [StructuresField("ChairBarHeight")]
        [StructuresFieldDefaultValueAttribute(100d)]
        public double ChairBarHeight;//NMS-100, Height from bottom of slab to top of the chair bar.
        [StructuresField("ChairBarWidth")]
        [StructuresFieldDefaultValueAttribute(150d)]
        public double ChairBarWidth;//NMS-150, x direction spacing between 2 chair bars
        [StructuresField("ChairBarLen")]
        [StructuresFieldDefaultValueAttribute(200d)]
        public double ChairBarLen;
        [StructuresField("SlabOffset")]
        [StructuresFieldDefaultValueAttribute(200d)]
        public double SlabOffset;//NMS 200, offset from both sides.
        [StructuresField("OpeningOffset")]
        [StructuresFieldDefaultValueAttribute(100d)]
        public double OpeningOffset;//NMS 100,  offset from opening sides.
        [StructuresField("XSpacing")]
        [StructuresFieldDefaultValueAttribute(200d)]
        public double XSpacing;//NMS 200,  Spacing between bars in X direction
        [StructuresField("YSpacing")]
        [StructuresFieldDefaultValueAttribute(200d)]
        public double YSpacing;//NMS 200,  Spacing between bars in y direction
        [StructuresField("ChairBarOffset")]
        [StructuresFieldDefaultValueAttribute(50d)]
        public double ChairBarOffset;//50,  Distance between Slab Top Bar and Top of Chair bar
        [StructuresField("ChairBarShape")]
        [StructuresFieldDefaultValueAttribute(0)]
        public int ChairBarShape;//  Chair bar shape
    }
}
