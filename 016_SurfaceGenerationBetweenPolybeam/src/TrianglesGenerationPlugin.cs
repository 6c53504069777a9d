/*
 * Defines a Tekla Structures plugin that has the user pick two model objects and then asks
 * TrianglesGenerationTools to build a component from them. The constructor stores the dialog data
 * and a new Model in static properties on TrianglesGenerationTools, and the generation and report
 * code read them later, so construction must come before Run. DefineInput returns the two picked
 * identifiers in pick order. Run reads them back by position, fills in fallback values, starts
 * generation and writes an error report when messages were collected.
 */
namespace SurfaceGenerationBetweenPolybeam
{
    using System;
    using System.Collections.Generic;
    using Tekla.Structures;
    using Tekla.Structures.Model;
    using Tekla.Structures.Model.Operations;
    using Tekla.Structures.Model.UI;
    using Tekla.Structures.Plugins;
    using static LocalizationTools;

    [Plugin("Surface generation between polybeams")]
    [PluginUserInterface("SurfaceGenerationBetweenPolybeam.Attributes")]
    public class TrianglesGenerationPlugin : PluginBase
    {
        #region private struct
        /// <summary>
        /// Dialog values. Each field is bound by its StructuresField attribute to the dialog
        /// attribute of the same name, and ModifyComponent passes most of them on to the component.
        /// </summary>
        public class TrianglesGenerationData
        {
            [StructuresField("attributeFile")]
            public string attributeFile;
            [StructuresField("profile")]
            public double profile;
            [StructuresField("partPrefix")]
            public string partPrefix;
            [StructuresField("partNo")]
            public int partNo;
            [StructuresField("assemblyPrefix")]
            public string assemblyPrefix;
            [StructuresField("assemblyNo")]
            public int assemblyNo;
            [StructuresField("material")]
            public string material;
            [StructuresField("name")]
            public string name;
            [StructuresField("classPart")]
            public int classPart;
            [StructuresField("offsetType")]
            public int offsetType;
            [StructuresField("offsetValue")]
            public double offsetValue;
            [StructuresField("joinPlates")]
            public int joinPlates;
            [StructuresField("createPlatesProfile")]
            public int createPlatesProfile;
            [StructuresField("numberExtraPoints")]
            public int numberExtraPoints;
            [StructuresField("methodExtraPoints")]
            public int methodExtraPoints;
            [StructuresField("smoothnessSpline")]
            public double smoothnessSpline;
            [StructuresField("coplanarDistance")]
            public double coplanarDistance;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Static storage means each new plugin instance replaces whatever a previous one left for
        /// the tools class.
        /// </summary>
        public TrianglesGenerationPlugin(TrianglesGenerationData data)
        {
            TrianglesGenerationTools.Data = data;
            TrianglesGenerationTools.Model = new Model();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Changes the shared object in place, giving a fallback to each listed field that
        /// IsDefaultValue reports as unset. Fields without a branch here, such as profile, material
        /// and the numbering fields, are passed on as they arrive.
        /// </summary>
        private void SetDefaultValues(TrianglesGenerationData data)
        {
            if (IsDefaultValue(data.attributeFile))
            {
                data.attributeFile = "standard";
            }
            if (IsDefaultValue(data.coplanarDistance))
            {
                // Falls back to AngularEpsilon, one degree in radians (pi/180, about 0.01745).
                data.coplanarDistance = TrianglesGenerationTools.AngularEpsilon;
            }
            if (IsDefaultValue(data.offsetType))
            {
                data.offsetType = (int)TrianglesGenerationTools.OffsetType.Standard;
            }
            if (IsDefaultValue(data.offsetValue))
            {
                data.offsetValue = 0.0;
            }
            if (IsDefaultValue(data.joinPlates))
            {
                data.joinPlates = 0;
            }
            if (IsDefaultValue(data.createPlatesProfile))
            {
                data.createPlatesProfile = 0;
            }
            if (IsDefaultValue(data.numberExtraPoints))
            {
                data.numberExtraPoints = 0;
            }
            if (IsDefaultValue(data.methodExtraPoints))
            {
                data.methodExtraPoints = 0;
            }
            if (IsDefaultValue(data.smoothnessSpline))
            {
                data.smoothnessSpline = 0.0;
            }
        }
        #endregion

        /// <summary>
        /// Asks for two picks in turn and returns two InputDefinitions, first pick first. If either
        /// pick returns null, it returns null. Any exception raised while picking is written to the
        /// console, and null is returned.
        /// </summary>
        public override List<InputDefinition> DefineInput()
        {
            List<InputDefinition> result = null;
            try
            {
                #region Choose Polybeam's that will be used
                Picker picker = new Picker();
                Picker pickerTwo = new Picker();
                string firstPrompt = LocalizationTools.Localization.GetText("albl_Pick_first_polybeam");
                string secondPrompt = LocalizationTools.Localization.GetText("albl_Pick_second_polybeam");
                ModelObject firstSelection = picker.PickObject(Picker.PickObjectEnum.PICK_ONE_OBJECT, firstPrompt);
                ModelObject sencondSelection = pickerTwo.PickObject(Picker.PickObjectEnum.PICK_ONE_OBJECT, secondPrompt);
                if (firstSelection != null && sencondSelection != null)
                {
                    result = new List<InputDefinition>();
                    InputDefinition mainPolybeam = new InputDefinition(firstSelection.Identifier);
                    result.Add(mainPolybeam);
                    InputDefinition secondPolybeam = new InputDefinition(sencondSelection.Identifier);
                    result.Add(secondPolybeam);
                }
                #endregion
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
            return result;
        }

        public override bool Run(List<InputDefinition> inInputDefinitionList)
        {
            bool result = false;
            try
            {
                #region TrianglePlates
                // Runs only when at least two inputs arrive. Otherwise it returns false without
                // clearing the message lists or writing a report.
                if (inInputDefinitionList != null && inInputDefinitionList.Count > 1)
                {
                    // The lists are static and outlive a single run, so they are emptied here to
                    // keep earlier errors out of this run's report.
                    Utility.MessageList.Clear();
                    Utility.ValueList.Clear();
                    Identifier firstIdentifier = inInputDefinitionList[0].GetInput() as Identifier;
                    Identifier secondIdentifier = inInputDefinitionList[1].GetInput() as Identifier;
                    if (firstIdentifier == null)
                    {
                        Operation.DisplayPrompt(Localization.GetText("albl_First_polybeam_not_found"));
                        return false;
                    }
                    if (secondIdentifier == null)
                    {
                        Operation.DisplayPrompt(Localization.GetText("albl_Second_polybeam_not_found"));
                        return false;
                    }
                    // Defaults must be applied before generation, because CreateComponent and
                    // ModifyComponent read Data directly.
                    SetDefaultValues(TrianglesGenerationTools.Data);
                    result = TrianglesGenerationTools.GenerateTrianglePlates(firstIdentifier,
                                                    secondIdentifier);
                    // The report is written whether or not generation succeeded, but only when a
                    // list holds entries. Its return value is ignored, so the prompt below depends
                    // only on MessageList.
                    Utility.CreateErrorReport();
                    if(Utility.MessageList.Count > 0)
                    {
                        Operation.DisplayPrompt(Localization.GetText("albl_Some_errors_occurs_Please_see_the_log_file_in_model_folder"));
                    }
                }
                #endregion
            }
            catch (Exception exception)
            {
                // The exception is only logged, and the method returns whatever result held at
                // that point.
                Console.WriteLine(exception);
            }
            return result;
        }
    }
}
