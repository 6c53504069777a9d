// Stand-in for the host API (see stubs/README.md): what a weld and a polygon weld share: the main
// part (its father, so it goes when the main part is deleted), the secondary part and the weld's
// symbol values above and below the line. Its solid is plain: a square prism of its size (1 mm when
// none) along each stretch of its geometry.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public abstract class BaseWeld : ModelObject
    {
        public enum WeldContourEnum { CONTOUR_NONE, CONTOUR_FLUSH, CONTOUR_CONVEX, CONTOUR_CONCAVE }
        public enum WeldFinishEnum { FINISH_NONE, FINISH_GRIND, FINISH_MACHINE, FINISH_CHIP, FINISH_FLUSH, FINISH_SMOOTH_BLENDED }
        public enum WeldTypeEnum
        {
            WELD_TYPE_NONE, WELD_TYPE_EDGE_FLANGE, WELD_TYPE_SQUARE_GROOVE_SQUARE_BUTT, WELD_TYPE_BEVEL_GROOVE_SINGLE_V_BUTT,
            WELD_TYPE_BEVEL_GROOVE_SINGLE_BEVEL_BUTT, WELD_TYPE_SINGLE_V_BUTT_WITH_BROAD_ROOT_FACE, WELD_TYPE_SINGLE_BEVEL_BUTT_WITH_BROAD_ROOT_FACE,
            WELD_TYPE_U_GROOVE_SINGLE_U_BUTT, WELD_TYPE_J_GROOVE_J_BUTT, WELD_TYPE_BEVEL_BACKING, WELD_TYPE_FILLET, WELD_TYPE_PLUG,
            WELD_TYPE_SPOT, WELD_TYPE_SEAM, WELD_TYPE_SLOT, WELD_TYPE_FLARE_BEVEL_GROOVE, WELD_TYPE_FLARE_V_GROOVE, WELD_TYPE_CORNER_FLANGE,
            WELD_TYPE_PARTIAL_PENETRATION_SINGLE_BEVEL_BUTT_PLUS_FILLET, WELD_TYPE_PARTIAL_PENETRATION_SQUARE_GROOVE_PLUS_FILLET,
            WELD_TYPE_MELT_THROUGH, WELD_TYPE_STEEP_FLANKED_BEVEL_GROOVE_SINGLE_V_BUTT, WELD_TYPE_STEEP_FLANKED_BEVEL_GROOVE_SINGLE_BEVEL_BUTT,
            WELD_TYPE_EDGE, WELD_TYPE_ISO_SURFACING, WELD_TYPE_FOLD, WELD_TYPE_INCLINED
        }
        public enum WeldElectrodeClassificationEnum
        {
            WELD_ELECTRODE_E60XX, WELD_ELECTRODE_E70XX, WELD_ELECTRODE_E80XX, WELD_ELECTRODE_E90XX, WELD_ELECTRODE_E100XX,
            WELD_ELECTRODE_E120XX, WELD_ELECTRODE_OTHER, WELD_ELECTRODE_UNKNOWN,
            // the names part 024 uses
            WELD_ELECTROD_CLASSIFICATION_NONE, WELD_ELECTROD_CLASSIFICATION_E60, WELD_ELECTROD_CLASSIFICATION_E70, WELD_ELECTROD_CLASSIFICATION_E80,
            WELD_ELECTROD_CLASSIFICATION_E90, WELD_ELECTROD_CLASSIFICATION_E100, WELD_ELECTROD_CLASSIFICATION_E110, WELD_ELECTROD_CLASSIFICATION_E120
        }
        public enum WeldIntermittentTypeEnum { CONTINUOUS, CHAIN_INTERMITTENT, STAGGERED_INTERMITTENT }
        public enum WeldNDTInspectionEnum { WELD_NDT_INSPECTION_NONE, WELD_NDT_INSPECTION_A, WELD_NDT_INSPECTION_B, WELD_NDT_INSPECTION_C, WELD_NDT_INSPECTION_D, WELD_NDT_INSPECTION_E }
        public enum WeldPlacementTypeEnum { WELD_PLACEMENT_UNKNOWN, WELD_PLACEMENT_SHOP, WELD_PLACEMENT_FIELD, PLACEMENT_AUTO, PLACEMENT_MAIN, PLACEMENT_SECONDARY }
        public enum WeldProcessTypeEnum { WELD_PROCESS_MANUAL, WELD_PROCESS_GTAW_TIG, WELD_PROCESS_SMAW, WELD_PROCESS_FCAW, WELD_PROCESS_GMAW, WELD_PROCESS_SAW, WELD_PROCESS_OTHER_OR_UNKNOWN, WELD_PROCESS_NONE, WELD_PROCESS_ESW, WELD_PROCESS_EGW }
        public enum WeldPreparationTypeEnum { PREPARATION_NONE, PREPARATION_MAIN, PREPARATION_SECONDARY, PREPARATION_AUTO }

        [JsonProperty] internal int SecondaryId;
        ModelObject mainObject, secondaryObject;

        [JsonIgnore]
        public ModelObject MainObject { get => mainObject ?? Load(FatherId); set => mainObject = value; }

        [JsonIgnore]
        public ModelObject SecondaryObject { get => secondaryObject ?? Load(SecondaryId); set => secondaryObject = value; }

        public bool ShopWeld { get; set; }
        public bool AroundWeld { get; set; }
        public bool ConnectAssemblies { get; set; }
        public double AngleAbove { get; set; }
        public double AngleBelow { get; set; }
        public WeldContourEnum ContourAbove { get; set; }
        public WeldContourEnum ContourBelow { get; set; }
        public double EffectiveThroatAbove { get; set; }
        public double EffectiveThroatBelow { get; set; }
        public WeldElectrodeClassificationEnum ElectrodeClassification { get; set; }
        public double ElectrodeCoefficient { get; set; }
        public double ElectrodeStrength { get; set; }
        public WeldFinishEnum FinishAbove { get; set; }
        public WeldFinishEnum FinishBelow { get; set; }
        public int IncrementAmountAbove { get; set; }
        public int IncrementAmountBelow { get; set; }
        public WeldIntermittentTypeEnum IntermittentType { get; set; }
        public double LengthAbove { get; set; }
        public double LengthBelow { get; set; }
        public WeldNDTInspectionEnum NDTInspection { get; set; }
        public double PitchAbove { get; set; }
        public double PitchBelow { get; set; }
        public WeldPlacementTypeEnum Placement { get; set; }
        public string PrefixAboveLine { get; set; } = "";
        public string PrefixBelowLine { get; set; } = "";
        public WeldProcessTypeEnum ProcessType { get; set; }
        public string ReferenceText { get; set; } = "";
        public double RootFaceAbove { get; set; }
        public double RootFaceBelow { get; set; }
        public double RootOpeningAbove { get; set; }
        public double RootOpeningBelow { get; set; }
        public double SizeAbove { get; set; }
        public double SizeBelow { get; set; }
        public WeldTypeEnum TypeAbove { get; set; } = WeldTypeEnum.WELD_TYPE_FILLET;
        public WeldTypeEnum TypeBelow { get; set; } = WeldTypeEnum.WELD_TYPE_NONE;
        public WeldPreparationTypeEnum Preparation { get; set; }

        internal override ModelObjectEnum Kind => ModelObjectEnum.WELD;

        internal override void BeforeStore()
        {
            if (mainObject != null) FatherId = mainObject.Identifier.ID;
            if (secondaryObject != null) SecondaryId = secondaryObject.Identifier.ID;
        }

        /// <summary>The weld's shape: Welding.WeldGeometry objects whose polygons hold the weld's path (global); none of its own here.</summary>
        public virtual ArrayList GetWeldGeometries() => new ArrayList();

        public Solid GetSolid()
        {
            double size = SizeAbove > 0 ? SizeAbove : 1;
            var prisms = new List<Internal.Prism>();
            foreach (Welding.WeldGeometry geometry in GetWeldGeometries())
                foreach (Polygon polygon in geometry.Polygons)
                {
                    List<Point> points = polygon.Points.OfType<Point>().ToList();
                    for (int i = 0; i + 1 < points.Count; i++)
                    {
                        Vector along = points[i + 1] - points[i];
                        if (along.GetLength() < 1e-9) continue;
                        Vector u = along.Cross(System.Math.Abs(along.GetNormal().Z) < 0.9 ? new Vector(0, 0, 1) : new Vector(1, 0, 0)), v = along.Cross(u);
                        prisms.Add(new Internal.Prism(points[i], u, v, Internal.Prism.Rectangle(-size / 2, -size / 2, size / 2, size / 2), 0, along.GetLength()));
                    }
                }
            return new Solid(prisms, new List<Internal.Prism>());
        }

        /// <summary>A weld joins two stored parts.</summary>
        public override bool Insert() => MainObject != null && SecondaryObject != null && MainObject.Identifier.ID != 0 && SecondaryObject.Identifier.ID != 0 && base.Insert();

        internal override string Describe() => base.Describe() + " main=" + FatherId + " secondary=" + SecondaryId + " type=" + TypeAbove + " size=" + SizeAbove.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
