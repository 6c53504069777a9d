using System.Linq;

namespace BravoLia.TsIsmCore.Util.Tracker {
    /// <summary>
    /// Supplies localized progress-step and status texts for both synchronization directions. Only
    /// Step belongs to an instance. Every other member is static and resolved at the moment it is
    /// read.
    /// </summary>
    public class TrackInfo {

        /// <summary>
        /// <para>
        /// Define the beginning of inter-creation.
        /// </para>
        /// 
        /// </summary>
        private const string StepTsToIsmCreationInitLabel = "albl_creation_process_init";

        /// <summary>
        /// <para>
        /// Define the step to load ISM API.
        /// </para>
        /// 
        /// </summary>
        private const string StepLoadIsmApiLabel = "albl_loading_ism_api";
        
        /// <summary>
        /// <para>
        /// Define the step to compute Beams.
        /// </para>
        /// 
        /// </summary>
        private const string StepTsToIsmComputingBeamLabel = "albl_computing_beams";

        /// <summary>
        /// <para>
        /// Define the step to compute ContourPlates.
        /// </para>
        /// 
        /// </summary>
        private const string StepTsToIsmComputingContourPlateLabel = "albl_computing_contourplates";        
        
        /// <summary>
        /// <para>
        /// Define the step to compute ContourModifiers.
        /// </para>
        /// 
        /// </summary>
        private const string StepTsToIsmComputingContourModifierLabel = "albl_computing_contourmodifiers";
        
        /// <summary>
        /// <para>
        /// Define the step to compute PlanarBeams.
        /// </para>
        /// 
        /// </summary>
        private const string StepTsToIsmComputingPlateBeamLabel = "albl_computing_planar_beams";
        
        /// <summary>
        /// <para>
        /// Define the step to compute PolyBeams.
        /// </para>
        /// 
        /// </summary>
        private const string StepTsToIsmComputingPolyBeamLabel = "albl_computing_polybeams";

        /// <summary>
        /// <para>
        /// Define the step to compute Footings.
        /// </para>
        /// 
        /// </summary>
        private const string StepTsToIsmComputingFootingLabel = "albl_computing_footings";

        /// <summary>
        /// <para>
        /// Define the beginning of intra synchronization.
        /// </para>
        /// 
        /// </summary>
        private const string StepIsmToTsCreationInitLabel = "albl_ism_to_ts_process_init";
        
        /// <summary>
        /// <para>
        /// Define the step to retrieve the ISM model.
        /// </para>
        /// 
        /// </summary>
        private const string StepGetModelFromRepositoryLabel = "albl_reading_ism_from_repository";
        
        /// <summary>
        /// <para>
        /// Define the step to compute ContourPlates.
        /// </para>
        /// 
        /// </summary>
        private const string StepContourPlateLabel = "albl_computing_contourplates";
        
        /// <summary>
        /// <para>
        /// Define the step to compute Cartesian Grids.
        /// </para>
        /// 
        /// </summary>
        private const string StepCartesianGridsLabel = "albl_computing_cartesian_grids";
        
        /// <summary>
        /// <para>
        /// Define the step to compute Radial Grids.
        /// </para>
        /// 
        /// </summary>
        private const string StepRadialGridsLabel = "albl_computing_radial_grids";
        
        /// <summary>
        /// <para>
        /// Define the step to compute Cuts.
        /// </para>
        /// 
        /// </summary>        
        private const string StepCutLabel = "albl_computing_cuts";
        
        /// <summary>
        /// <para>
        /// Define the step to compute SurfaceModifiers.
        /// </para>
        /// 
        /// </summary>        
        private const string StepSurfaceModifierLabel = "albl_computing_surface_modifiers";
        
        /// <summary>
        /// <para>
        /// Define the step to compute Removed Objects.
        /// </para>
        /// 
        /// </summary>
        private const string StepRemovedLabel = "albl_computing_removed_objects";
        
        /// <summary>
        /// <para>
        /// Define the step to compute Added Objects.
        /// </para>
        /// 
        /// </summary>
        private const string StepAddedLabel = "albl_computing_added_objects";
                
        /// <summary>
        /// <para>
        /// Define the step to compute Modified Objects.
        /// </para>
        /// 
        /// </summary>        
        private const string StepModifiedLabel = "albl_computing_modified_objects";
        
        /// <summary>
        /// <para>
        /// Define the step to compute Analysis Nodes.
        /// </para>
        /// 
        /// </summary>     
        private const string StepAnalysisNodeLabel = "albl_computing_nodes";
        
        /// <summary>
        /// <para>
        /// Define the step to compute Node boundary conditions.
        /// </para>
        /// 
        /// </summary>     
        private const string StepNodeBoundaryConditionsLabel = "albl_computing_node_boundary_conditions";
        
        /// <summary>
        /// <para>
        /// Define the step to compute Analysis Parts.
        /// </para>
        /// 
        /// </summary>   
        private const string StepAnalysisPartLabel = "albl_computing_parts";
        
        /// <summary>
        /// <para>
        /// Define the step to compute Part boundary conditions.
        /// </para>
        /// 
        /// </summary>     
        private const string StepAnalysisBoundaryConditionLabel = "albl_computing_boundary_conditions";
        
        /// <summary>
        /// <para>
        /// Define the step to compute Loadgroups.
        /// </para>
        /// 
        /// </summary> 
        private const string StepAnalysisLoadGroupsLabel = "albl_computing_load_groups";        

        /// <summary>
        /// <para>
        /// Define the step to compute Member Loads.
        /// </para>
        /// 
        /// </summary> 
        private const string StepAnalysisMemberLoadsLabel = "albl_computing_member_loads";       
        
        /// <summary>
        /// <para>
        /// Define the step to compute Node Loads.
        /// </para>
        /// 
        /// </summary> 
        private const string StepAnalysisNodeLoadsLabel = "albl_computing_node_loads";
        
        /// <summary>
        /// <para>
        /// Define the step to compute Area Loads.
        /// </para>
        /// 
        /// </summary> 
        private const string StepAnalysisAreaLoadLabel = "albl_computing_area_loads";
        
        /// <summary>
        /// <para>
        /// Define the postword for processed objects.
        /// </para>
        /// 
        /// </summary> 
        private const string StepPostfixForProcessedObjectsLabel = "albl_objects_processed";
        
        /// <summary>
        /// <para>
        /// Define the label to notify unmapped objects.
        /// </para>
        /// 
        /// </summary> 
        private const string UnmappedObjectsLabel = "albl_unmapped_objects";
        
        /// <summary>
        /// <para>
        /// Define the label to notify objects not created.
        /// </para>
        /// 
        /// </summary> 
        private const string NotCreatedObjectsLabel = "albl_not_created_objects";

        /// <summary>
        /// <para>
        /// Define the label to notify objects not modified.
        /// </para>
        /// 
        /// </summary> 
        private const string NotModifiedObjectsLabel = "albl_not_modified_objects";

        /// <summary>
        /// <para>
        /// Define the label to notify objects not deleted.
        /// </para>
        /// 
        /// </summary> 
        private const string NotDeletedObjectsLabel = "albl_not_deleted_objects";

        /// <summary>
        /// <para>
        /// Define the label to notify materials.
        /// </para>
        /// 
        /// </summary>
        private const string MaterialObjectsLabel = "albl_materials_objects";
        
        /// <summary>
        /// <para>
        /// Define the label to notify sections.
        /// </para>
        /// 
        /// </summary>
        private const string SectionObjectsLabel = "albl_sections_objects";
        
        /// <summary>
        /// <para>
        /// Define the label to notify beams.
        /// </para>
        /// 
        /// </summary>
        private const string BeamObjectsLabel = "albl_beams_objects";
        
        /// <summary>
        /// <para>
        /// Define the label to notify contour plates.
        /// </para>
        /// 
        /// </summary>
        private const string ContourPlateObjectsLabel = "albl_contourplates_objects";
        
        /// <summary>
        /// <para>
        /// Define the label to notify stories.
        /// </para>
        /// 
        /// </summary>
        private const string StoryObjectsLabel = "albl_stories_objects";
        
        /// <summary>
        /// <para>
        /// Define the label to notify grids.
        /// </para>
        /// 
        /// </summary>
        private const string GridObjectsLabel = "albl_grids_objects";

        /// <summary>
        /// <para>
        /// Define the label to notify rebars.
        /// </para>
        /// 
        /// </summary>
        private const string RebarObjectsLabel = "albl_rebar_objects";

        /// <summary>
        /// <para>
        /// Define the label to notify perpendicular rebars.
        /// </para>
        /// 
        /// </summary>
        private const string PerpendicularRebarObjectsLabel = "albl_perpendicular_rebar_objects";

        /// <summary>
        /// <para>
        /// Define the label to notify too few grid lines to correctly define the grid.
        /// </para>
        /// 
        /// </summary>
        private const string TooFewGridLinesLabel = "albl_too_few_gridlines";

        /// <summary>
        /// <para>
        /// Define the label to notify too many points for the contour.
        /// </para>
        /// 
        /// </summary>
        private const string TooManyContourPointsLabel = "albl_too_many_cp_points";

        /// <summary>
        /// <para>
        /// Define the label to notify that a varying section has been replaced by a beginning section.
        /// </para>
        /// 
        /// </summary>
        private const string VaryingSectionReplacedLabel = "albl_varying_section_replaced";


        /// <summary>
        /// Every static property below follows the same rule. It looks up its key, and if the
        /// result equals the key it takes that as "no translation" and returns a fixed English
        /// text. A new label therefore needs both a key constant and an English fallback here.
        /// </summary>
        public static string StepTsToIsmCreationInit {
            get {
                // Nothing is cached. Every read of the property calls GetText again, so reading it
                // inside a loop repeats the lookup on each pass.
                string label = View.MessageLocalization.GetText(StepTsToIsmCreationInitLabel);

                // Plain string equality is ordinal. A translation that is spelled exactly like its
                // key is therefore replaced by the English fallback. A null result is not equal to
                // the key, so null is passed through to the caller unchanged.
                if (label == StepTsToIsmCreationInitLabel) {
                    return "Creation process init";
                }

                return label;
            }
        }

        public static string StepLoadIsmApi {
            get {
                string label = View.MessageLocalization.GetText(StepLoadIsmApiLabel);

                if (label == StepLoadIsmApiLabel) {
                    return "Loading ISM API";
                }

                return label;
            }
        }        

        public static string StepTsToIsmComputingBeam {
            get {
                string label = View.MessageLocalization.GetText(StepTsToIsmComputingBeamLabel);

                if (label == StepTsToIsmComputingBeamLabel) {
                    return "Computing Beams";
                }

                return label;
            }
        }

        public static string StepTsToIsmComputingContourPlate {
            get {
                string label = View.MessageLocalization.GetText(StepTsToIsmComputingContourPlateLabel);

                if (label == StepTsToIsmComputingContourPlateLabel) {
                    return "Computing ContourPlates";
                }

                return label;
            }
        }        
        
        public static string StepTsToIsmComputingContourModifier {
            get {
                string label = View.MessageLocalization.GetText(StepTsToIsmComputingContourModifierLabel);

                if (label == StepTsToIsmComputingContourModifierLabel) {
                    return "Computing ContourModifiers";
                }

                return label;
            }
        }

        public static string StepTsToIsmComputingPlateBeam {
            get {
                string label = View.MessageLocalization.GetText(StepTsToIsmComputingPlateBeamLabel);

                if (label == StepTsToIsmComputingPlateBeamLabel) {
                    return "Computing Planar Beams";
                }

                return label;
            }
        }

        public static string StepTsToIsmComputingPolyBeam {
            get {
                string label = View.MessageLocalization.GetText(StepTsToIsmComputingPolyBeamLabel);

                if (label == StepTsToIsmComputingPolyBeamLabel) {
                    return "Computing Polybeams";
                }

                return label;
            }
        }

        public static string StepTsToIsmComputingFooting {
            get {
                string label = View.MessageLocalization.GetText(StepTsToIsmComputingFootingLabel);

                if (label == StepTsToIsmComputingFootingLabel) {
                    return "Computing footings";
                }

                return label;
            }
        }        

        /// <summary>
        /// The ISM-to-TS group of steps starts here. Its keys are separate from the TS-to-ISM keys
        /// above, except for the contour-plate key, which both groups share.
        /// </summary>
        public static string StepIsmToTsCreationInit {
            get {
                string label = View.MessageLocalization.GetText(StepIsmToTsCreationInitLabel);

                if (label == StepIsmToTsCreationInitLabel) {
                    return "ISM to TS process init";
                }

                return label;
            }
        }        

        public static string StepGetModelFromRepository {
            get {
                string label = View.MessageLocalization.GetText(StepGetModelFromRepositoryLabel);

                if (label == StepGetModelFromRepositoryLabel) {
                    return "Reading ISM model from repository";
                }

                return label;
            }
        }

        /// <summary>
        /// This reads the same key as StepTsToIsmComputingContourPlate, so both properties always
        /// show the same text.
        /// </summary>
        public static string StepContourPlate {
            get {
                string label = View.MessageLocalization.GetText(StepTsToIsmComputingContourPlateLabel);

                if (label == StepTsToIsmComputingContourPlateLabel) {
                    return "Computing ContourPlates";
                }

                return label;
            }
        }

        public static string StepCartesianGrids {
            get {
                string label = View.MessageLocalization.GetText(StepCartesianGridsLabel);

                if (label == StepCartesianGridsLabel) {
                    return "Computing Cartesian Grids";
                }

                return label;
            }
        }

        public static string StepRadialGrids {
            get {
                string label = View.MessageLocalization.GetText(StepRadialGridsLabel);

                if (label == StepRadialGridsLabel) {
                    return "Computing Radial Grids";
                }

                return label;
            }
        }

        public static string StepCut {
            get {
                string label = View.MessageLocalization.GetText(StepCutLabel);

                if (label == StepCutLabel) {
                    return "Computing Cuts";
                }

                return label;
            }
        }

        public static string StepSurfaceModifier {
            get {
                string label = View.MessageLocalization.GetText(StepSurfaceModifierLabel);

                if (label == StepSurfaceModifierLabel) {
                    return "Computing Surface Modifiers";
                }

                return label;
            }
        }

        public static string StepRemoved {
            get {
                string label = View.MessageLocalization.GetText(StepRemovedLabel);

                if (label == StepRemovedLabel) {
                    return "Computing Removed Objects";
                }

                return label;
            }
        }

        public static string StepAdded {
            get {
                string label = View.MessageLocalization.GetText(StepAddedLabel);

                if (label == StepAddedLabel) {
                    return "Computing Added Objects";
                }

                return label;
            }
        }

        public static string StepModified {
            get {
                string label = View.MessageLocalization.GetText(StepModifiedLabel);

                if (label == StepModifiedLabel) {
                    return "Computing Modified Objects";
                }

                return label;
            }
        }        

        public static string StepAnalysisNode {
            get {
                string label = View.MessageLocalization.GetText(StepAnalysisNodeLabel);

                if (label == StepAnalysisNodeLabel) {
                    return "Computing Nodes";
                }

                return label;
            }
        }

        public static string StepNodeBoundaryConditions {
            get {
                string label = View.MessageLocalization.GetText(StepNodeBoundaryConditionsLabel);

                if (label == StepNodeBoundaryConditionsLabel) {
                    return "Computing Node boundary conditions";
                }

                return label;
            }
        }

        public static string StepAnalysisPart {
            get {
                string label = View.MessageLocalization.GetText(StepAnalysisPartLabel);

                if (label == StepAnalysisPartLabel) {
                    return "Computing Parts";
                }

                return label;
            }
        }

        public static string StepAnalysisBoundaryCondition {
            get {
                string label = View.MessageLocalization.GetText(StepAnalysisBoundaryConditionLabel);

                if (label == StepAnalysisBoundaryConditionLabel) {
                    return "Computing boundary conditions";
                }

                return label;
            }
        }

        public static string StepAnalysisLoadGroups {
            get {
                string label = View.MessageLocalization.GetText(StepAnalysisLoadGroupsLabel);

                if (label == StepAnalysisLoadGroupsLabel) {
                    return "Computing load groups";
                }

                return label;
            }
        }

        public static string StepAnalysisMemberLoads {
            get {
                string label = View.MessageLocalization.GetText(StepAnalysisMemberLoadsLabel);

                if (label == StepAnalysisMemberLoadsLabel) {
                    return "Computing member loads";
                }

                return label;
            }
        }

        public static string StepAnalysisNodeLoads {
            get {
                string label = View.MessageLocalization.GetText(StepAnalysisNodeLoadsLabel);

                if (label == StepAnalysisNodeLoadsLabel) {
                    return "Computing node loads";
                }

                return label;
            }
        }

        public static string StepAnalysisAreaLoad {
            get {
                string label = View.MessageLocalization.GetText(StepAnalysisAreaLoadLabel);

                if (label == StepAnalysisAreaLoadLabel) {
                    return "Computing area loads";
                }

                return label;
            }
        }

        /// <summary>
        /// The fallback is a bare lowercase plural word with no leading space. Any code that joins
        /// it to a count has to supply the separator itself.
        /// </summary>
        public static string StepPostfixForProcessedObjects {
            get {
                string label = View.MessageLocalization.GetText(StepPostfixForProcessedObjectsLabel);

                if (label == StepPostfixForProcessedObjectsLabel) {
                    return "object(s)";
                }

                return label;
            }
        }

        /// <summary>
        /// This fallback and the three that follow use the "object(s)" form. Since no count is
        /// passed in, one text has to fit zero, one or many items.
        /// </summary>
        public static string UnmappedObjects {
            get {
                string label = View.MessageLocalization.GetText(UnmappedObjectsLabel);

                if (label == UnmappedObjectsLabel) {
                    return "Unmapped object(s)";
                }

                return label;
            }
        }

        public static string NotCreatedObjects {
            get {
                string label = View.MessageLocalization.GetText(NotCreatedObjectsLabel);

                if (label == NotCreatedObjectsLabel) {
                    return "Not Created object(s)";
                }

                return label;
            }
        }

        public static string NotModifiedObjects {
            get {
                string label = View.MessageLocalization.GetText(NotModifiedObjectsLabel);

                if (label == NotModifiedObjectsLabel) {
                    return "Not Modified object(s)";
                }

                return label;
            }
        }

        public static string NotDeletedObjects {
            get {
                string label = View.MessageLocalization.GetText(NotDeletedObjectsLabel);

                if (label == NotDeletedObjectsLabel) {
                    return "Not Deleted object(s)";
                }

                return label;
            }
        }

        /// <summary>
        /// The category labels from here to PerpendicularRebarObjects also use the "(s)" form, for
        /// the same reason: the getter has no count to choose between singular and plural.
        /// </summary>
        public static string MaterialObjects {
            get {
                string label = View.MessageLocalization.GetText(MaterialObjectsLabel);

                if (label == MaterialObjectsLabel) {
                    return "Material(s)";
                }

                return label;
            }
        }

        public static string SectionObjects {
            get {
                string label = View.MessageLocalization.GetText(SectionObjectsLabel);

                if (label == SectionObjectsLabel) {
                    return "Section(s)";
                }

                return label;
            }
        }

        public static string BeamObjects {
            get {
                string label = View.MessageLocalization.GetText(BeamObjectsLabel);

                if (label == BeamObjectsLabel) {
                    return "Beam(s)";
                }

                return label;
            }
        }

        public static string ContourPlateObjects {
            get {
                string label = View.MessageLocalization.GetText(ContourPlateObjectsLabel);

                if (label == ContourPlateObjectsLabel) {
                    return "Contour Plate(s)";
                }

                return label;
            }
        }

        public static string StoryObjects {
            get {
                string label = View.MessageLocalization.GetText(StoryObjectsLabel);

                if (label == StoryObjectsLabel) {
                    return "Story(s)";
                }

                return label;
            }
        }

        public static string GridObjects {
            get {
                string label = View.MessageLocalization.GetText(GridObjectsLabel);

                if (label == GridObjectsLabel) {
                    return "Grid(s)";
                }

                return label;
            }
        }

        public static string RebarObjects {
            get {
                string label = View.MessageLocalization.GetText(RebarObjectsLabel);

                if (label == RebarObjectsLabel) {
                    return "Rebar(s)";
                }

                return label;
            }
        }

        public static string PerpendicularRebarObjects {
            get {
                string label = View.MessageLocalization.GetText(PerpendicularRebarObjectsLabel);

                if (label == PerpendicularRebarObjectsLabel) {
                    return "Perpendicular rebar(s)";
                }

                return label;
            }
        }

        /// <summary>
        /// The warning fallbacks here and in TooManyContourPoints are complete phrases with no
        /// closing punctuation.
        /// </summary>
        public static string TooFewGridLines {
            get {
                string label = View.MessageLocalization.GetText(TooFewGridLinesLabel);

                if (label == TooFewGridLinesLabel) {
                    return "Too few Grid Lines to correctly define the Grid";
                }

                return label;
            }
        }

        public static string TooManyContourPoints {
            get {
                string label = View.MessageLocalization.GetText(TooManyContourPointsLabel);

                if (label == TooManyContourPointsLabel) {
                    return "Too many points for contour";
                }

                return label;
            }
        }

        /// <summary>
        /// The fallback starts in lowercase, so it reads as the end of a sentence rather than a
        /// standalone message.
        /// </summary>
        public static string VaryingSectionReplaced {
            get {
                string label = View.MessageLocalization.GetText(VaryingSectionReplacedLabel);

                if (label == VaryingSectionReplacedLabel) {
                    return "varying section replaced by first segment's start section";
                }

                return label;
            }
        }

        /// <summary>
        /// <para>
        /// Define the step label inside the process.
        /// </para>
        /// </summary>
        public string Step { get; set; }
    }
}
