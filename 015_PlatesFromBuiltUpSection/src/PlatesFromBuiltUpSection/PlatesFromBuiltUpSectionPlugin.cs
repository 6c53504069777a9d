/*
 * Runs as a Tekla Structures plugin that takes one picked beam or polybeam with a supported
 * profile, plus a picked origin point, and passes them with the dialog attributes to
 * PlatesFromBuiltUpSectionTools, which builds the plates. DefineInput gathers the two inputs
 * through Picker prompts. Run then fills every attribute still at its default: first with
 * localized names and fixed switches, then with mark prefixes and numbers read from the picked
 * part's reports. After that it calls the Beam or PolyBeam creation method. The constructor must
 * run first, because it stores the attributes and a new Model in static members that Run and the
 * error report read.
 */
using System;
using System.Collections.Generic;
using Tekla.Structures.Plugins;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Geometry3d;
using static PlatesFromBuiltUpSection.LocalizationTools;

namespace PlatesFromBuiltUpSection
{
    /// <summary>
    /// Registers the plugin under this name, binds it to the attribute dialog named in
    /// PluginUserInterface, and marks it GEOMETRY_DEPENDENT so Tekla reruns it when the input
    /// part's geometry changes.
    /// </summary>
    [Plugin("Plates from built up section")]
    [PluginUserInterface("PlatesFromBuiltUpSection.Attributes")]
    [InputObjectDependency(PluginBase.InputObjectDependency.GEOMETRY_DEPENDENT)]

    public class PlatesFromBuiltUpSectionPlugin : PluginBase
    {
        /// <summary>
        /// Receives the dialog values: the framework writes each field from the attribute named in
        /// its StructuresField tag, so a tag must match the dialog's attribute name exactly, while
        /// the C# field name is free. Fields come in sets per plate (start number, name, mark
        /// prefix), followed by assembly settings and yes/no switches stored as int.
        /// </summary>
        public class PlatesFromBuiltUpSectionaData
        {
            /// <summary>
            /// Start numbers for each plate; any left unset is filled by FillWithBeamData with the
            /// picked part's own part mark number.
            /// </summary>
            [StructuresField("ITopFlangeStartNo")]
            public int ITopPartStartNumber;
            [StructuresField("IWebStartNo")]
            public int IWebPartStartNumber;
            [StructuresField("IButtonStartNo")]
            public int IBottonPartStartNumber;
            [StructuresField("CTopPartStartNo")]
            public int CTopPartStartNumber;
            [StructuresField("CWebPartStartNo")]
            public int CWebPartStartNumber;
            [StructuresField("CButtonPartStartNo")]
            public int CBottonPartStartNumber;
            [StructuresField("RTopStartNo")]
            public int RTopPartStartNumber;
            [StructuresField("RLeftPartStartNo")]
            public int RLeftPartStartNumber;
            [StructuresField("RRightPartStartNo")]
            public int RRightPartStartNumber;
            [StructuresField("RBottonPartStartNo")]
            public int RBottonPartStartNumber;
            [StructuresField("LLongPartStartNo")]
            public int LLongPartStartNumber;
            [StructuresField("LShortPartStartNo")]
            public int LShortPartStartNumber;
            [StructuresField("TTopPartStartNo")]
            public int TTopPartStartNumber;
            [StructuresField("TWebPartStartNo")]
            public int TWebPartStartNumber;
            [StructuresField("BTopPartNumber")]
            public int BTopPartNumber;
            [StructuresField("BLeftPartNumber")]
            public int BLeftPartNumber;
            [StructuresField("BRightPartNumber")]
            public int BRightPartNumber;
            [StructuresField("BBottonPartNumber")]
            public int BBottonPartNumber;
            /// <summary>
            /// Plate names; unset ones get localized labels in SetDefaultValues, with the same
            /// label key reused by several sets.
            /// </summary>
            [StructuresField("ITopFlangeName")]
            public string ITopName;
            [StructuresField("IWebName")]
            public string IWebName;
            [StructuresField("IButtonFlangeName")]
            public string IBottonName;
            [StructuresField("CTopName")]
            public string CTopName;
            [StructuresField("CWebName")]
            public string CWebName;
            [StructuresField("CButtonName")]
            public string CBottonName;
            [StructuresField("RTopName")]
            public string RTopName;
            [StructuresField("RLeftName")]
            public string RLeftName;
            [StructuresField("RRightName")]
            public string RRightName;
            [StructuresField("RBottonName")]
            public string RBottonName;
            [StructuresField("LLongName")]
            public string LLongName;
            [StructuresField("LShortName")]
            public string LShortName;
            [StructuresField("TTopName")]
            public string TTopName;
            [StructuresField("TWebName")]
            public string TWebName;
            [StructuresField("BTopName")]
            public string BTopName;
            [StructuresField("BLeftName")]
            public string BLeftName;
            [StructuresField("BRightName")]
            public string BRightName;
            [StructuresField("BBottonName")]
            public string BBottonName;
            /// <summary>
            /// Part mark prefixes; unset ones are filled with the picked part's own prefix in
            /// FillWithBeamData.
            /// </summary>
            [StructuresField("ITopFlangePrefix")]
            public string ITopPartMarkPrefix;
            [StructuresField("IWebPrefix")]
            public string IWebPartMarkPrefix;
            [StructuresField("IButtonFlangePrefix")]
            public string IBottonPartMarkPrefix;
            [StructuresField("CTopPartPrefix")]
            public string CTopPartMarkPrefix;
            [StructuresField("CWebPartPrefix")]
            public string CWebPartMarkPrefix;
            [StructuresField("CButtonPartPrefix")]
            public string CBottonPartMarkPrefix;
            [StructuresField("RTopPartPrefix")]
            public string RTopPartMarkPrefix;
            [StructuresField("RLeftPartPrefix")]
            public string RLeftPartMarkPrefix;
            [StructuresField("RRightPartPrefix")]
            public string RRightPartMarkPrefix;
            [StructuresField("RBottonPartPrefix")]
            public string RBottonPartMarkPrefix;
            [StructuresField("LLongPartPrefix")]
            public string LLongPartMarkPrefix;
            [StructuresField("LShortPartPrefix")]
            public string LShortPartMarkPrefix;
            [StructuresField("BTopPartPrefix")]
            public string BTopPartPrefix;
            [StructuresField("BLeftPartPrefix")]
            public string BLeftPartPrefix;
            [StructuresField("BRightPartPrefix")]
            public string BRightPartPrefix;
            [StructuresField("BBottonPartPrefix")]
            public string BBottonPartPrefix;
            [StructuresField("TTopPartPrefix")]
            public string TTopPartMarkPrefix;
            [StructuresField("TWebPartPrefix")]
            public string TWebPartMarkPrefix;
            /// <summary>
            /// Assembly prefix and start number default to values read from the picked part's
            /// assembly reports.
            /// </summary>
            [StructuresField("assemblyMarkPrefix")]
            public string AssemblyMarkPrefix;
            [StructuresField("assemblyStartNumber")]
            public int AssemblyStartNumber;
            /// <summary>
            /// Switches and options stored as int; when unset, SetDefaultValues turns weld, part
            /// mark, assembly mark and Guid on with 1, sets PlateDimensionOrder to 0 and leaves
            /// AllUdaYesNo at 0.
            /// </summary>
            [StructuresField("weld")]
            public int WeldYesNo;
            [StructuresField("PlateDimensionOrder")]
            public int PlateDimensionOrder;
            [StructuresField("profilePrefix")]
            public string ProfilePrefix;
            [StructuresField("AssemblyMark")]
            public int AssemblyMarkYesNo;
            [StructuresField("partMark")]
            public int PartMarkYexNo;
            [StructuresField("Guid")]
            public int GuidYesNo;
            [StructuresField("AllUda")]
            public int AllUdaYesNo;
            /// <summary>
            /// Weld attribute text; neither default method touches it, so it keeps whatever the
            /// dialog supplies.
            /// </summary>
            [StructuresField("weldsAttributes")]
            public string WeldAttributes;
        }

        /// <summary>
        /// Called by Tekla with the current dialog values. It stores them and a newly opened Model
        /// in static members, so the static helpers in PlatesFromBuiltUpSectionTools and
        /// Utility.CreateErrorReport can reach them without parameters. Each new plugin instance
        /// replaces both.
        /// </summary>
        public PlatesFromBuiltUpSectionPlugin(PlatesFromBuiltUpSectionaData data)
        {
            PlatesFromBuiltUpSectionTools.Data = data;
            PlatesFromBuiltUpSectionTools.Model = new Model();
        }

        /// <summary>
        /// Fills names and switches that still hold their default value, as judged by
        /// PluginBase.IsDefaultValue, and leaves values the user entered untouched. It changes the
        /// object in place, and since Run passes PlatesFromBuiltUpSectionTools.Data, the creation
        /// code sees the filled values. Names come from Localization.GetText, so they follow the
        /// user's language; for example an unset IWebName, CWebName and TWebName all become the
        /// text for "albl_Web".
        /// </summary>
        private void SetDefaultValues(PlatesFromBuiltUpSectionaData data)
        {
            if(IsDefaultValue(data.ITopName))
            {
                string flnageName = Localization.GetText("albl_Top_flange");
                data.ITopName = flnageName;
            }
            if(IsDefaultValue(data.IWebName))
            {
                string flnageName = Localization.GetText("albl_Web");
                data.IWebName = flnageName;
            }
            if(IsDefaultValue(data.IBottonName))
            {
                string flnageName = Localization.GetText("albl_Botton_flange");
                data.IBottonName = flnageName;
            }
            if(IsDefaultValue(data.CTopName))
            {
                string flnageName = Localization.GetText("albl_Top_flange");
                data.CTopName = flnageName;
            }
            if(IsDefaultValue(data.CWebName))
            {
                string flnageName = Localization.GetText("albl_Web");
                data.CWebName = flnageName;
            }
            if(IsDefaultValue(data.CBottonName))
            {
                string flnageName = Localization.GetText("albl_Botton_flange");
                data.CBottonName = flnageName;
            }
            if(IsDefaultValue(data.RTopName))
            {
                string flnageName = Localization.GetText("albl_Top_flange");
                data.RTopName = flnageName;
            }
            if(IsDefaultValue(data.RLeftName))
            {
                string flnageName = Localization.GetText("albl_Left");
                data.RLeftName = flnageName;
            }
            if(IsDefaultValue(data.RRightName))
            {
                string flnageName = Localization.GetText("albl_Right");
                data.RRightName = flnageName;
            }
            if(IsDefaultValue(data.RBottonName))
            {
                string flnageName = Localization.GetText("albl_Botton");
                data.RBottonName = flnageName;
            }
            if(IsDefaultValue(data.BTopName))
            {
                string flnageName = Localization.GetText("albl_Top_flange");
                data.BTopName = flnageName;
            }
            if(IsDefaultValue(data.BLeftName))
            {
                string flnageName = Localization.GetText("albl_Left");
                data.BLeftName = flnageName;
            }
            if(IsDefaultValue(data.BRightName))
            {
                string flnageName = Localization.GetText("albl_Right");
                data.BRightName = flnageName;
            }
            if(IsDefaultValue(data.BBottonName))
            {
                string flnageName = Localization.GetText("albl_Botton");
                data.BBottonName = flnageName;
            }
            if(IsDefaultValue(data.LLongName))
            {
                string flnageName = Localization.GetText("albl_Long");
                data.LLongName = flnageName;
            }
            if(IsDefaultValue(data.LShortName))
            {
                string flnageName = Localization.GetText("albl_Short");
                data.LShortName = flnageName;
            }
            // The T set uses the plain "albl_Top" key, unlike the flange key used by the other top
            // plates.
            if(IsDefaultValue(data.TTopName))
            {
                string flnageName = Localization.GetText("albl_Top");
                data.TTopName = flnageName;
            }
            if(IsDefaultValue(data.TWebName))
            {
                string flnageName = Localization.GetText("albl_Web");
                data.TWebName = flnageName;
            }
            // The profile prefix falls back to "PL" and reaches plate creation through Data.
            if(IsDefaultValue(data.ProfilePrefix))
            {
                data.ProfilePrefix = "PL";
            }
            if(IsDefaultValue(data.PlateDimensionOrder))
            {
                data.PlateDimensionOrder = 0;
            }
            // Weld, part mark, assembly mark and Guid switches default to on, while AllUdaYesNo
            // below defaults to off.
            if(IsDefaultValue(data.WeldYesNo))
            {
                data.WeldYesNo = 1;
            }
            if (IsDefaultValue(data.PartMarkYexNo))
            {
                data.PartMarkYexNo = 1;
            }
            if (IsDefaultValue(data.AssemblyMarkYesNo))
            {
                data.AssemblyMarkYesNo = 1;
            }
            if (IsDefaultValue(data.GuidYesNo))
            {
                data.GuidYesNo = 1;
            }
            if (IsDefaultValue(data.AllUdaYesNo))
            {
                data.AllUdaYesNo = 0;
            }
        }

        /// <summary>
        /// Copies numbering from the picked part into every mark prefix and start number that is
        /// still at its default, keeping values typed in the dialog. The part prefix and number are
        /// read once at the top, so every plate set left blank inherits the beam's own values; for
        /// example, with a prefix read as "B" and number 10, all unset sets get "B" and 10.
        /// </summary>
        public void FillWithBeamData(PlatesFromBuiltUpSectionaData data, Part beam)
        {
            // The part mark prefix and number feed every plate set; the assembly values are used
            // only for the assembly fields.
            string beamPrefix = GetValuesFromReports.GetBeamPrefix(beam);
            int beamPrefixNo = GetValuesFromReports.GetBeamPrefixNo(beam);
            string beamAssembly = GetValuesFromReports.GetBeamAssembly(beam);
            int beamAssemblyNo = GetValuesFromReports.GetBeamAssemblyNo(beam);

            // Assembly prefix and start number are filled from the assembly reports before any
            // plate set is handled.
            if (IsDefaultValue(data.AssemblyMarkPrefix))
            {
                data.AssemblyMarkPrefix =GetValuesFromReports.GetBeamAssembly(beam);
            }
            if (IsDefaultValue(data.AssemblyStartNumber))
            {
                data.AssemblyStartNumber = GetValuesFromReports.GetBeamAssemblyNo(beam);
            }
            // Each unset plate prefix, in every set, receives the same beam prefix.
            if (IsDefaultValue(data.ITopPartMarkPrefix))
            {
                data.ITopPartMarkPrefix = beamPrefix;
            }
            if(IsDefaultValue(data.IBottonPartMarkPrefix))
            {
                data.IBottonPartMarkPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.IWebPartMarkPrefix))
            {
                data.IWebPartMarkPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.CTopPartMarkPrefix))
            {
                data.CTopPartMarkPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.CWebPartMarkPrefix))
            {
                data.CWebPartMarkPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.CBottonPartMarkPrefix))
            {
                data.CBottonPartMarkPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.RTopPartMarkPrefix))
            {
                data.RTopPartMarkPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.RLeftPartMarkPrefix))
            {
                data.RLeftPartMarkPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.RRightPartMarkPrefix))
            {
                data.RRightPartMarkPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.RBottonPartMarkPrefix))
            {
                data.RBottonPartMarkPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.BTopPartPrefix))
            {
                data.BTopPartPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.BLeftPartPrefix))
            {
                data.BLeftPartPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.BRightPartPrefix))
            {
                data.BRightPartPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.BBottonPartPrefix))
            {
                data.BBottonPartPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.LLongPartMarkPrefix))
            {
                data.LLongPartMarkPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.LShortPartMarkPrefix))
            {
                data.LShortPartMarkPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.TTopPartMarkPrefix))
            {
                data.TTopPartMarkPrefix = beamPrefix;
            }
            if (IsDefaultValue(data.TWebPartMarkPrefix))
            {
                data.TWebPartMarkPrefix = beamPrefix;
            }

            // Start numbers follow the same rule, using the part mark number.
            if(IsDefaultValue(data.ITopPartStartNumber))
            {
                data.ITopPartStartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.IWebPartStartNumber))
            {
                data.IWebPartStartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.IBottonPartStartNumber))
            {
                data.IBottonPartStartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.CTopPartStartNumber))
            {
                data.CTopPartStartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.CWebPartStartNumber))
            {
                data.CWebPartStartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.CBottonPartStartNumber))
            {
                data.CBottonPartStartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.RTopPartStartNumber))
            {
                data.RTopPartStartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.RLeftPartStartNumber))
            {
                data.RLeftPartStartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.RRightPartStartNumber))
            {
                data.RRightPartStartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.RBottonPartStartNumber))
            {
                data.RBottonPartStartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.BTopPartNumber))
            {
                data.BTopPartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.BLeftPartNumber))
            {
                data.BLeftPartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.BRightPartNumber))
            {
                data.BRightPartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.BBottonPartNumber))
            {
                data.BBottonPartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.LLongPartStartNumber))
            {
                data.LLongPartStartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.LShortPartStartNumber))
            {
                data.LShortPartStartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.TTopPartStartNumber))
            {
                data.TTopPartStartNumber = beamPrefixNo;
            }
            if(IsDefaultValue(data.TWebPartStartNumber))
            {
                data.TWebPartStartNumber = beamPrefixNo;
            }


            if (IsDefaultValue(data.AssemblyMarkPrefix))
            {
                data.AssemblyMarkPrefix = beamAssembly;
            }
            if (IsDefaultValue(data.AssemblyStartNumber))
            {
                data.AssemblyMarkYesNo = beamAssemblyNo;
            }

        }

        /// <summary>
        /// Asks the user for a part and, only if it is a Beam or PolyBeam whose profile passes the
        /// supported-profile check, for an origin point. The returned list holds the part
        /// identifier followed by the point; on any rejection or cancel it is returned empty.
        /// </summary>
        public override List<InputDefinition> DefineInput()
        {
            List<InputDefinition> picked= new List<InputDefinition>();
            try
            {
                string message = Localization.GetText("albl_Please_pick_a_beam_or_column");
                ModelObject partObj;
                // True only when a part was picked; a cancel inside IsPartPicked returns false
                // rather than throwing.
                bool isTruss= IsPartPicked(out partObj, message);

                if (isTruss)
                {
                    if (partObj is Beam || partObj is PolyBeam)
                    {
                        // Profile support is decided by PlatesFromBuiltUpSectionTools; an
                        // unsupported profile shows a message in the dialog and nothing is added.
                        if (PlatesFromBuiltUpSectionTools.IsSelectedPartProfileOneOfTheSupporterdProfiles(partObj as Part))
                        {
                            message = Localization.GetText("albl_Please_pick_origin_point");
                            Point point;
                            bool isPoint = IsPointPicked(out point, message);
                            if (isPoint)
                            {
                                // The identifier is added before the point; Run needs both and
                                // ignores lists with fewer than two entries.
                                InputDefinition ip = new InputDefinition(point);
                                InputDefinition od = new InputDefinition(partObj.Identifier);
                                picked.Add(od);
                                picked.Add(ip);
                            }
                            else
                            {
                                Utility.MessageList.Add("DefineInput method fail: Selected point is null");
                            }
                        }
                        else
                        {
                            message = Localization.GetText("albl_Profile_not_supported_Please_select_I_U_C_M_L_or_T_profile");
                            Attributes.ShowMessage(message);
                        }
                    }
                    else
                    {
                        message = Localization.GetText("albl_Selected_part_is_not_beam_or_column");
                        Attributes.ShowMessage(message);
                    }
                }
                else
                {
                    Utility.MessageList.Add("DefineInput method fail: Selected object is null");
                }
            }
            catch (Exception ex)
            {
                // Only an exception whose message is exactly "User interrupt" is swallowed, logged
                // with its stack trace, and answered with the possibly empty list; every other
                // exception is rethrown unchanged by the bare throw.
                if (ex.Message != "User interrupt")
                {
                    throw;
                }
                Utility.MessageList.Add("IsPartPicked method fail:" + ex.StackTrace);
            }
            return picked;
        }

        /// <summary>
        /// Acts only when at least two inputs arrive; with fewer, it returns false and shows
        /// nothing. Defaults are applied, messages are cleared, the inputs are unpacked and the
        /// creation method matching the part type is called; its result is both returned and
        /// reported in the dialog. Any exception is caught and written to the console, and Run then
        /// returns done as it stood, false unless creation had already finished.
        /// </summary>
        public override bool Run(List<InputDefinition> inInputDefinitionList)
        {
            bool done = false;
            try
            {
                if (inInputDefinitionList != null && inInputDefinitionList.Count > 1)
                {
                    SetDefaultValues(PlatesFromBuiltUpSectionTools.Data);
                    // Clearing here drops messages from earlier runs and from DefineInput, so the
                    // list reflects only this run.
                    Utility.MessageList.Clear();
                    Part selectedPart;
                    Point selectedPoint;

                    PlatesFromBuiltUpSectionTools.GetInputDefinitionValues(inInputDefinitionList, out selectedPart, out selectedPoint);
                    string message = Localization.GetText("albl_Creation_in_progress");
                    Attributes.ShowMessage(message);

                    // Beam is tested before PolyBeam; a part of neither type leaves done false and
                    // leads to the failure message.
                    if (selectedPart is Beam)
                    {
                        // Defaults are completed from this part's report values just before
                        // creation, so they follow the picked part.
                        FillWithBeamData(PlatesFromBuiltUpSectionTools.Data, selectedPart);
                        done = PlatesFromBuiltUpSectionTools.CreateBuiltUpSectionBeamPlatesMainMethod(selectedPart as Beam, selectedPoint, PlatesFromBuiltUpSectionTools.Data);
                    }
                    else if(selectedPart is PolyBeam)
                    {
                        FillWithBeamData(PlatesFromBuiltUpSectionTools.Data, selectedPart);
                        done = PlatesFromBuiltUpSectionTools.CreateBuiltUpSectionPolyBeamPlatesMainMethod(selectedPart as PolyBeam, selectedPoint, PlatesFromBuiltUpSectionTools.Data);
                    }
                    message = Localization.GetText(done ? "albl_PlateBeams_created" : "albl_PlateBeams_creation_failed");
                    Attributes.ShowMessage(message);
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc);
            }
            return done;
        }

        /// <summary>
        /// Prompts for one part and returns true when one was picked. Cancelling the pick raises an
        /// ApplicationException with the message "User interrupt", which is logged and leaves the
        /// result null, so the method returns false; any other ApplicationException propagates to
        /// DefineInput. Whenever the method returns normally with a null result, that is also
        /// logged.
        /// </summary>
        private static bool IsPartPicked(out ModelObject partOut, string message)
        {
            bool isPartPicked = false;
            Picker selectPart = new Picker();
            ModelObject selectedPart = null;
            try
            {
                selectedPart = (ModelObject) selectPart.PickObject(Picker.PickObjectEnum.PICK_ONE_PART, message);
            }
            catch (ApplicationException ex)
            {
                if (ex.Message != "User interrupt")
                {
                    throw;
                }
                Utility.MessageList.Add("IsPartPicked method fail:" + ex.StackTrace);
            }
            if (selectedPart != null)
            {
                isPartPicked = true;
            }
            else
            {
                Utility.MessageList.Add("IsPartPicked method fail: SelectedPart null");
            }
            partOut = selectedPart;
            return isPartPicked;
        }

        /// <summary>
        /// Same pattern as IsPartPicked for a single point: a cancel yields false, a logged message
        /// and a null output, while other ApplicationExceptions propagate.
        /// </summary>
        private static bool IsPointPicked(out Point pointOut, string message)
        {
            bool isPointPicked = false;
            Picker selectPoint = new Picker();
            Point selectedPoint = null;

            try
            {
                selectedPoint = selectPoint.PickPoint(message);
            }
            catch (ApplicationException ex)
            {
                if (ex.Message != "User interrupt")
                {
                    throw;
                }
                Utility.MessageList.Add("IsPartPicked method fail:" + ex.StackTrace);
            }
            if (selectedPoint != null)
            {
                isPointPicked = true;
            }
            else
            {
                Utility.MessageList.Add("IsPartPicked method fail: SelectedPart null");
            }
            pointOut = selectedPoint;
            return isPointPicked;
        }
    }
}
