/*
 * Drawing plugin that lets the user pick two reinforcement objects in the active drawing and
 * passes them, with the dialog settings, to the cranking routine. The constructor loads localized
 * prompt texts from a file under the XSDATADIR folder. DefineInput runs the interactive picking,
 * stores the picks both in the inputList field and in the StructuresDataPlugin wrapper, and warns
 * when the picks are in different views or drawn as filled lines. Run copies the wrapper's
 * settings into a DataEntities object and calls CreateHooks on a CrankingRebars instance. The
 * inputList field is the state shared between the two; Run uses its own argument only while that
 * field is still null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Tekla.Structures;
using Tekla.Structures.Datatype;
using Tekla.Structures.Dialog;
using Tekla.Structures.Drawing;
using Tekla.Structures.Drawing.Tools;
using Tekla.Structures.Drawing.UI;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Plugins;
using cs_net_lib;
using Plugin = Tekla.Structures.Plugins;
using View = Tekla.Structures.Drawing.View;

namespace CrankingOfOverlappingRebars {
    /// <summary>
    /// Registers the plugin under this name, with the form class named in the second attribute as
    /// its dialog.
    /// </summary>
    [Plugin.Plugin("CrankingOfOverlappingRebars")]
    [Plugin.PluginUserInterface("CrankingOfOverlappingRebars.CrankingOfOverlappingRebarsForm")]
    public class CrankingOfOverlappingRebars : Plugin.DrawingPluginBase {
        private Localization localization;
        /// <summary>
        /// Wraps the plugin's StructuresData; it holds the picked inputs and supplies IsInputValid
        /// and every setting that Run reads.
        /// </summary>
        private StructuresDataPlugin dataPlugin;
        private DrawingHandler drawingHandler;
        /// <summary>
        /// Filled by DefineInput; Run falls back to its input argument only while this is null.
        /// </summary>
        private List<Plugin.DrawingPluginBase.InputDefinition> inputList;


        /// <summary>
        /// The language comes from the dialog settings, and the .ail text file is looked up under
        /// the directory given by the XSDATADIR advanced option.
        /// </summary>
        public CrankingOfOverlappingRebars(StructuresData data) {
            dataPlugin = new StructuresDataPlugin(this, data);
            string configurationPath = string.Empty;

            Dialogs.SetSettings(string.Empty);
            localization = new Localization();
            localization.Language = (string)Settings.GetValue("language");
            TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref configurationPath);
            // The relative part uses backslashes, so it is a Windows path below the data
            // directory.
            configurationPath = Path.Combine(configurationPath, "environments\\common\\extensions\\CrankingOfOverlappingRebars\\CrankingOfOverlappingRebars.ail");
            localization.LoadFile(configurationPath);
        }

        /// <summary>
        /// Picks afresh on every call. Nothing is added unless there is a connection, an active
        /// drawing and a view from both picks, so the result holds either zero or two definitions,
        /// first pick first. Any exception raised while picking or checking is swallowed by the
        /// catch, and the list built so far is returned.
        /// </summary>
        public override List<InputDefinition> DefineInput() {
            inputList = new List<Plugin.DrawingPluginBase.InputDefinition>();
            try {
                drawingHandler = new DrawingHandler();
                DrawingObject reinforcement1 = null;
                DrawingObject reinforcement2 = null;
                ViewBase view1 = null;
                ViewBase view2 = null;

                if (drawingHandler.GetConnectionStatus()) {
                    var drawing = drawingHandler.GetActiveDrawing();

                    if (drawing == null) {
                        Operation.DisplayPrompt(localization.GetText("albl_No_active_drawing"));
                    } else {
                        Picker picker = drawingHandler.GetPicker();
                        DrawingObjectSelector drawingObjectSelector = drawingHandler.GetDrawingObjectSelector();

                        var pickReinforcement1Prompt = localization.GetText("albl_Pick_first_reinforcement");
                        picker.PickObject(pickReinforcement1Prompt, out reinforcement1, out view1);
                        // Highlights each pick right after it is made; the helper clears the
                        // selection first, so only the latest pick stays highlighted.
                        MarkSelectedReinforcementObject(drawingObjectSelector, reinforcement1);

                        var pickReinforcement2Prompt = localization.GetText("albl_Pick_second_reinforcement");
                        picker.PickObject(pickReinforcement2Prompt, out reinforcement2, out view2);
                        MarkSelectedReinforcementObject(drawingObjectSelector, reinforcement2);
                        // Clears the highlight once both picks are done.
                        drawingObjectSelector.UnselectAllObjects();


                        if (view1 != null && view2 != null) {
                            this.inputList.Add(InputDefinitionFactory.CreateInputDefinition(view1, reinforcement1));
                            this.inputList.Add(InputDefinitionFactory.CreateInputDefinition(view2, reinforcement2));
                            // Run keeps this list, so the picked bars are handed on here.
                            dataPlugin.SetInputObjects(inputList);
                        }

                        // Only a prompt: the two picks were already stored above and stay in the
                        // input.
                        if (!view1.IsSameDatabaseObject(view2)) {
                            var bothReinforcementInSameViewPrompt = localization.GetText("albl_Select_reinforcements_in_the_same_view");
                            Operation.DisplayPrompt(bothReinforcementInSameViewPrompt);
                        }

                        var filledRepresentationTypes = ReinforcementBase.ReinforcementRepresentationTypes.LineFilled;
                        var filledBillRepresentationTypes = ReinforcementBase.ReinforcementRepresentationTypes.LineBillFilled;

                        // A pick that is not a ReinforcementBase counts as Line in
                        // GetRebarLineRepresentationType, so it never triggers this warning; the
                        // warning does not remove the input.
                        if (GetRebarLineRepresentationType(reinforcement1 as ReinforcementBase) == filledRepresentationTypes
                            || GetRebarLineRepresentationType(reinforcement1 as ReinforcementBase) == filledBillRepresentationTypes
                            || GetRebarLineRepresentationType(reinforcement2 as ReinforcementBase) == filledRepresentationTypes
                            || GetRebarLineRepresentationType(reinforcement2 as ReinforcementBase) == filledBillRepresentationTypes) {
                            Operation.DisplayPrompt(localization.GetText("albl_Representation_is_by_filled_line"));
                        }
                    }
                }
            } catch {
                // ignored
            }

            return inputList;
        }

        /// <summary>
        /// Always returns true, even when the input is invalid or an exception was caught. The
        /// hook, tolerance and text settings reach CrankingRebars only through the DataEntities
        /// copy made here.
        /// </summary>
        public override bool Run(List<InputDefinition> input) {
            try {
                // solution to "Warning: Lines not touching." problem
                var mybeam = new Beam();
                mybeam.Class = "BlOpCl";
                mybeam.StartPoint = new Point(0, 0, 0);
                mybeam.EndPoint = new Point(10, 0, 0);
                mybeam.Profile.ProfileString = "10*10";
                // Delete runs right after Insert, so the temporary beam does not remain in the
                // model.
                mybeam.Insert();
                mybeam.Delete();

                // When DefineInput has run on this instance, inputList already holds the picks;
                // otherwise the input given to Run is used and passed to dataPlugin.
                if (inputList == null) {
                    this.inputList = input;
                    dataPlugin.SetInputObjects(inputList);
                }

                // With invalid input nothing is created and Run still returns true.
                if (dataPlugin.IsInputValid) {
                    DataEntities dataEntities = new DataEntities();
                    dataEntities.FirstReinforcement = dataPlugin.FirstReinforcement;
                    dataEntities.SecondReinforcement = dataPlugin.SecondReinforcement;
                    dataEntities.RebarWithHook = dataPlugin.RebarWithHookTypes;
                    dataEntities.HookingType = dataPlugin.HookingTypeTypes;
                    dataEntities.HookHeight = dataPlugin.HookHeight;
                    dataEntities.SpaceBetweenRebars = dataPlugin.SpaceBetweenRebars;
                    dataEntities.HookAngle = dataPlugin.HookAngle;
                    dataEntities.ParameterN = dataPlugin.ParameterN;
                    dataEntities.ParameterM = dataPlugin.ParameterM;
                    dataEntities.DistanceTolerance = dataPlugin.DistanceTolerance;
                    dataEntities.VerticalDistanceType = dataPlugin.VerticalDistanceType;
                    dataEntities.ShowCrankingLength = dataPlugin.ShowCrankingLength;
                    dataEntities.PrefixString = dataPlugin.PrefixText;
                    dataEntities.PostfixString = dataPlugin.PostfixText;
                    dataEntities.UnitCrankingLength = dataPlugin.LengthUnit;
                    dataEntities.PrecisionCrankingLength = dataPlugin.LengthPrecision;
                    dataEntities.FormatCrankingLength = dataPlugin.LengthFormat;
                    dataEntities.TextProperties = dataPlugin.TextProperties;

                    CrankingRebars crankingRebars = new CrankingRebars();
                    crankingRebars.DataEntities = dataEntities;
                    crankingRebars.CreateHooks();
                }
            } catch (Exception e) {
                e.ToString();
            }
            return true;
        }

        /// <summary>
        /// Falls back to Line when the cast in the caller yields null, so a null or
        /// non-reinforcement pick is treated as not filled.
        /// </summary>
        private ReinforcementBase.ReinforcementRepresentationTypes GetRebarLineRepresentationType(ReinforcementBase reinforcement) {
            var result = ReinforcementBase.ReinforcementRepresentationTypes.Line;
            if (reinforcement != null) {
                result = reinforcement.Attributes.ReinforcementRepresentation;
            }
            return result;
        }

        /// <summary>
        /// Does nothing at all when the selector or object is null. Otherwise it clears the
        /// selection and reselects the object only if its exact type is ReinforcementSingle or
        /// ReinforcementGroup; any other type, including a subclass, leaves nothing selected.
        /// </summary>
        private void MarkSelectedReinforcementObject(DrawingObjectSelector selector, DrawingObject drawingObject) {
            if (selector != null && drawingObject != null) {
                selector.UnselectAllObjects();

                var type = drawingObject.GetType();
                if (type == typeof(ReinforcementSingle) || type == typeof(ReinforcementGroup)) {
                    selector.SelectObject(drawingObject);
                }
            }
        }
    }
}
