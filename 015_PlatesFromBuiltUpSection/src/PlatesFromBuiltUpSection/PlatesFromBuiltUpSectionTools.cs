/*
 * Splits a selected Tekla beam or poly beam with an I, C/U, T, rectangular hollow, angle or box
 * girder profile into separate plate parts that rebuild its cross-section. The main methods save
 * the current work plane and read the part's geometry and report values in the part's own
 * coordinate system. They then switch to a plate coordinate system offset by a picked point, build
 * the plates and insert them. Straight beams are built here from computed start and end points and
 * profile strings; poly beams are handed to per-profile convertor classes. After a successful
 * insert, marks and user attributes are copied and the collected welds and bolts or booleans go to
 * the Welds and AssociativeObjectsInsertion helpers with the new plates, but any entry in
 * Utility.MessageList sends the run to an error report instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using static PlatesFromBuiltUpSection.LocalizationTools;

using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Model.UI;

using Tekla.Structures.Catalogs;
using Tekla.Structures.Plugins;

using Identifier = Tekla.Structures.Identifier;

using Polygon = Tekla.Structures.Model.Polygon;

using Vector = Tekla.Structures.Geometry3d.Vector;

namespace PlatesFromBuiltUpSection
{
    public static class PlatesFromBuiltUpSectionTools
    {
        #region Properties
        public static CatalogHandler CatalogHandler { get; set; }
        public static PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData
                      Data { get; set; }
        /// <summary>
        /// Shared model connection used by every method here for work plane changes and object
        /// lookup. It has to be assigned before any call, and all methods share the single work
        /// plane it exposes.
        /// </summary>
        public static Model Model { get; set; }
        #endregion Properties

        #region Main methods
        /// <summary>
        /// Entry point for a straight beam. Returns true only when the plates were inserted; any
        /// exception is caught and shown to the user, leaving the result false. The work plane
        /// captured here is restored after both the normal and the exception path, because helpers
        /// below switch planes and CreateBeamsFromPlates does not switch back.
        /// </summary>
        public static bool CreateBuiltUpSectionBeamPlatesMainMethod(Beam selectedBeam,
                           Point selectedOriginPoint,
                           PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data)
        {
            TransformationPlane currentTransformationPlane =
              Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            bool isBeamCreated = false;
            try
            {
                string messageText = string.Empty;
                isBeamCreated = CreateSupportedProfilesPlateBeams(selectedBeam,
                     selectedOriginPoint,
                     data,
                     ref messageText);
                // messageText stays empty unless the pipeline found logged messages, in which case
                // it holds the localized error text and the report name.
                Attributes.ShowMessage(messageText);
            }
            catch (Exception exception)
            {
                string errorMessage = Localization.GetText("albl_Creation_failed");
                // Concatenating the exception calls its ToString, so the user sees the exception
                // type, message and stack trace after the localized label.
                Attributes.ShowMessage(errorMessage + @" " + exception);
            }

            // Placed after the try/catch, so the caller gets back the plane it had even when an
            // exception was caught above.
            Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(
                currentTransformationPlane);

            return isBeamCreated;
        }

        /// <summary>
        /// Same wrapper as the beam entry point, for a poly beam: saves the work plane, runs the
        /// poly beam pipeline, shows its message or the caught exception, restores the plane and
        /// returns whether the plates were inserted.
        /// </summary>
        public static bool CreateBuiltUpSectionPolyBeamPlatesMainMethod(
                      PolyBeam selectedPolyBeam,
                      Point selectedOriginPoint,
                      PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data)
        {
            TransformationPlane currentTransformationPlane =
              Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            bool isPolyBeamCreated = false;
            try
            {
                string messageText = string.Empty;
                isPolyBeamCreated = CreateSupportedProfilesPlatePolyBeams(
                     selectedPolyBeam,
                     selectedOriginPoint,
                     data,
                     ref messageText);
                Attributes.ShowMessage(messageText);
            }
            catch (Exception exception)
            {
                string errorMessage = Localization.GetText("albl_Creation_failed");
                Attributes.ShowMessage(errorMessage + @" " + exception);
            }

            Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(
                currentTransformationPlane);

            return isPolyBeamCreated;
        }
        #endregion Main methods

        #region Dll specific tools
        /// <summary>
        /// Unpacks the plugin's two picks. The first input is an Identifier resolved through Model
        /// to a Part, the second is the picked point. The list must hold at least two entries; the
        /// as casts give null when the selected object is not a Part or the second input is not a
        /// Point.
        /// </summary>
        public static void GetInputDefinitionValues(
                      List<PluginBase.InputDefinition> inInputDefinitionList,
                      out Part selectedPart,
                      out Point selectedOriginPoint)
        {
            selectedPart =
              Model.SelectModelObject(inInputDefinitionList[0].GetInput() as
              Identifier) as Part;

            selectedOriginPoint =
              inInputDefinitionList[1].GetInput() as Point;
        }

        public enum ProfileISubTypes
        {
            Normal,
            Tapered,
            TaperedWithUnequalFlanges,
            UnEqualFlanges
        }

        /// <summary>
        /// Plate layout families. IdentifyPartType maps catalog profile types onto them: U and C
        /// share one family, P maps to the rectangular hollow section and HK to the box girder, and
        /// anything else becomes ProfileOther, which has no plate layout.
        /// </summary>
        public enum ProfileTypes
        {
            ProfileI,
            ProfileCorU,
            ProfileT,
            ProfileRectangularHollowSection,
            ProfileAngle,
            ProfileBoxGirder,
            ProfileOther
        }

        /// <summary>
        /// Gate for a selection: true for the six families with a plate layout, false for
        /// ProfileOther, for example a profile string the catalogs report as unknown. It runs the
        /// same catalog lookup and mapping as GetProfileType.
        /// </summary>
        public static bool IsSelectedPartProfileOneOfTheSupporterdProfiles(
                             Part selectedPart)
        {
            bool isSelectedPartProfileOneOfTheSupporterdProfiles = false;
            ProfileItem.ProfileItemTypeEnum profileTypeName = GetProfileTypeName(
                selectedPart);

            ProfileTypes profileTypeForPartCreation =
              IdentifyPartType(profileTypeName);

            if (profileTypeForPartCreation == ProfileTypes.ProfileI ||
                profileTypeForPartCreation == ProfileTypes.ProfileCorU ||
                profileTypeForPartCreation == ProfileTypes.ProfileT ||
                profileTypeForPartCreation == ProfileTypes.ProfileRectangularHollowSection ||
                profileTypeForPartCreation == ProfileTypes.ProfileAngle ||
                profileTypeForPartCreation == ProfileTypes.ProfileBoxGirder)
            {
                isSelectedPartProfileOneOfTheSupporterdProfiles = true;
            }

            return isSelectedPartProfileOneOfTheSupporterdProfiles;
        }

        /// <summary>
        /// Collects the part's bolt groups and then its boolean objects into one list, in that
        /// order. The list is stored with the original properties and later reinserted on the
        /// plates; an empty list makes the insertion step do nothing.
        /// </summary>
        private static List<ModelObject> GetAssociativeObjects(Part selectedBeam)
        {
            List<ModelObject> listOfAssociativeObjects =
              new List<ModelObject>();

            AddToAssociativeList(selectedBeam.GetBolts(),
              ref listOfAssociativeObjects);

            AddToAssociativeList(selectedBeam.GetBooleans(),
              ref listOfAssociativeObjects);

            return listOfAssociativeObjects;
        }

        /// <summary>
        /// Dispatches each object by its runtime type name to the matching
        /// AssociativeObjectsInsertion overload. The returned flag is overwritten by each handled
        /// object, so it reflects only the last one handled. Nulls and objects of other types are
        /// skipped and leave it unchanged, so a list containing no handled type returns false.
        /// </summary>
        private static bool InsertAssociativeObjects(
                            List<ModelObject> associativeObjectsList,
                            List<ModelObject> createdPlatesList)
        {
            bool isInsertSuccesfull = false;

            foreach (ModelObject modelObject in associativeObjectsList)
            {
                if (modelObject != null)
                {
                    // Matching on the type name string means only these exact class names are
                    // handled; the three bolt names share the BoltGroup overload and the three
                    // boolean kinds share the Boolean overload.
                    switch (modelObject.GetType().Name)
                    {
                        case "BoltArray":
                        case "BoltCircle":
                        case "BoltXYList":
                            isInsertSuccesfull = AssociativeObjectsInsertion.InsertObjects(
                                                    modelObject as BoltGroup,
                                                    createdPlatesList);
                            break;
                        case "BooleanPart":
                            isInsertSuccesfull = AssociativeObjectsInsertion.InsertObjects(
                                                    modelObject as BooleanPart,
                                                    createdPlatesList);
                            break;
                        case "CutPlane":
                        case "EdgeChamfer":
                        case "Fitting":
                            isInsertSuccesfull = AssociativeObjectsInsertion.InsertObjects(
                                                    modelObject as Tekla.Structures.Model.Boolean,
                                                    createdPlatesList);
                            break;
                    }
                }
            }

            return isInsertSuccesfull;
        }

        /// <summary>
        /// Straight-beam pipeline. Order matters: the beam's properties are read in its own
        /// coordinate system, the plate coordinate system is built from the picked point, welds are
        /// captured before any plates exist, the subtype and family are decided, and only then are
        /// plates built and inserted. The message parameter is written only when messages were
        /// logged.
        /// </summary>
        private static bool CreateSupportedProfilesPlateBeams(
                            Beam selectedBeam,
                            Point selectedOriginPoint,
                            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data,
                            ref string message)
        {
            OriginalBeamProperties originalBeamProperties;
            List<ModelObject> modelObjectsList = new List<ModelObject>();
            CoordinateSystem originalBeamCoordinateSystem;
            List<Welds.WeldInformationStruct> weldInformationList =
              new List<Welds.WeldInformationStruct>();
            List<Welds.PolygonWeldInformationStruct> polygonWeldInformationList =
              new List<Welds.PolygonWeldInformationStruct>();

            // Switches the work plane to the beam's system while reading and switches back;
            // originalBeamCoordinateSystem is taken before the switch, in the plane that was
            // current on entry.
            GetBeamPropertiesAndAssociativeObjects(selectedBeam,
                                                   out originalBeamProperties,
                                                   out originalBeamCoordinateSystem);

            CoordinateSystem plateBeamsGeneralCoordinateSystem =
              CreatePlateBeamsGeneralCoordinateSystem(
                selectedOriginPoint,
                originalBeamCoordinateSystem,
                originalBeamProperties);

            // Captured before the plates are created, so the lists hold only the welds that
            // belonged to the original beam.
            GetAllWeldsFromSelectedBeamAndAddToInformationList(selectedBeam,
              ref weldInformationList, ref polygonWeldInformationList);

            ProfileISubTypes profileSubType = IdentifyIPartSubtype(
              originalBeamProperties);

            ProfileTypes profileType = GetProfileType(selectedBeam);

            bool isCreatePlateBeamsSuccessfull = CreateBeamsFromPlates(
                        data,
                        originalBeamProperties,
                        plateBeamsGeneralCoordinateSystem,
                        profileType,
                        profileSubType,
                        ref modelObjectsList);

            // Any logged message, including ones added before this call such as the logical weld
            // notice, routes to the error report. In that branch no marks, welds or associative
            // objects are passed on even when the plates were inserted, and the returned flag is
            // still the insert result.
            if (Utility.MessageList.Count > 0)
            {
                message = Localization.GetText(
                  "albl_Some_errors_occurred_Please_see_the_log");

                Utility.CreateErrorReport();

                message += @": " + Utility.ReportName;
            }
            else
            {
                if (isCreatePlateBeamsSuccessfull)
                {
                    // Marks and attributes are applied first. The flags in data use 0 to mean the
                    // option is on, here and in AddToCreatedPlatesUdaFildes.
                    AddToCreatedPlatesUdaFildes(modelObjectsList, data,
                      selectedBeam);

                    // Web-to-flange welds between the new plates are created before associative
                    // objects are inserted and before the original welds are handed over; the poly
                    // beam path does these steps in the opposite order.
                    if (data.WeldYesNo == 0)
                    {
                        Welds.CreateWeldsBetweenWebAndFlangesMainMethod(profileType,
                          modelObjectsList, data.WeldAttributes);
                    }

                    InsertAssociativeObjectsMainMethod(originalBeamProperties,
                      modelObjectsList);

                    Welds.WeldsAndPolygonWeldsToPlateBeams(modelObjectsList,
                      weldInformationList, polygonWeldInformationList,
                      originalBeamProperties);
                }
            }
            return isCreatePlateBeamsSuccessfull;
        }

        /// <summary>
        /// Poly beam pipeline, parallel to the beam one with these differences: properties are read
        /// without switching to the part's coordinate system, the plate coordinate system comes
        /// from a default-constructed CoordinateSystem plus the picked point, there is no subtype,
        /// and plates come from per-profile convertor classes.
        /// </summary>
        private static bool CreateSupportedProfilesPlatePolyBeams(
                      PolyBeam selectedPolyBeam,
                      Point selectedOriginPoint,
                      PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data,
                      ref string message)
        {
            OriginalPolyBeamProperties originalPolyBeamProperties;

            List<ModelObject> modelObjectsList = new List<ModelObject>();
            // Default-constructed and never filled from the poly beam, so only the picked point
            // offsets the plate coordinate system built below.
            CoordinateSystem originalBeamCoordinateSystem = new CoordinateSystem();
            List<Welds.WeldInformationStruct> weldInformationList =
              new List<Welds.WeldInformationStruct>();
            List<Welds.PolygonWeldInformationStruct> polygonWeldInformationList =
              new List<Welds.PolygonWeldInformationStruct>();


            GetPolyBeamPropertiesAndAssociativeObjects(selectedPolyBeam,
              out originalPolyBeamProperties);

            CoordinateSystem plateBeamsGeneralCoordinateSystem =
              CreatePlateBeamsGeneralCoordinateSystem(
                selectedOriginPoint,
                originalBeamCoordinateSystem);

            GetAllWeldsFromSelectedBeamAndAddToInformationList(selectedPolyBeam,
              ref weldInformationList, ref polygonWeldInformationList);

            ProfileTypes profileType = GetProfileType(selectedPolyBeam);

            bool isCreatePolyBeamsSuccessfull = false;



            isCreatePolyBeamsSuccessfull = CreatePolyBeamsFromPlates(
                                                data,
                                                originalPolyBeamProperties,
                                                plateBeamsGeneralCoordinateSystem,
                                                profileType,
                                                ref modelObjectsList);

            // Same routing as the beam path: any message in Utility.MessageList diverts to the
            // error report and skips all follow-up work on the plates.
            if (Utility.MessageList.Count > 0)
            {
                message = Localization.GetText(
                  "albl_Some_errors_occurred_Please_see_the_log");

                Utility.CreateErrorReport();

                message += @": " + Utility.ReportName;
            }
            else
            {
                if (isCreatePolyBeamsSuccessfull)
                {
                    AddToCreatedPlatesUdaFildes(modelObjectsList, data,
                      selectedPolyBeam);

                    InsertAssociativeObjectsMainMethod(originalPolyBeamProperties,
                      modelObjectsList);

                    Welds.WeldsAndPolygonWeldsToPlateBeams(modelObjectsList,
                      weldInformationList, polygonWeldInformationList,
                      originalPolyBeamProperties);

                    // Here the web-to-flange welds come last, after associative objects and the
                    // original welds have been passed to the plates.
                    if (data.WeldYesNo == 0)
                    {
                        Welds.CreateWeldsBetweenWebAndFlangesMainMethod(profileType,
                          modelObjectsList, data.WeldAttributes);
                    }
                }
            }

            return isCreatePolyBeamsSuccessfull;
        }

        /// <summary>
        /// Poly beam overload with the same logic as the beam overload below. Nothing happens for
        /// an empty list. A false result adds a log line to Utility.MessageList and shows a
        /// localized message, but the plates stay in the model.
        /// </summary>
        private static void InsertAssociativeObjectsMainMethod(
                            OriginalPolyBeamProperties originalBeamProperties,
                            List<ModelObject> createdPlates)
        {
            List<ModelObject> associativeObjects =
              originalBeamProperties.AssociativeObjects;

            if (associativeObjects.Count > 0)
            {
                bool isAttachedToPlateBeamSuccessfull =
                       InsertAssociativeObjects(associativeObjects, createdPlates);
                if (!isAttachedToPlateBeamSuccessfull)
                {
                    Utility.MessageList.Add("InsertAssociativeObjectsMainMethod" +
                      " method fail: Associative objects not inserted");

                    string errorMessage =
                      Localization.GetText("albl_Associative_objects_insertion_failed");

                    Attributes.ShowMessage(errorMessage);
                }
            }
        }

        /// <summary>
        /// Beam overload of the same routine. It runs after the pipeline's error check, so the log
        /// line it may add does not reach an error report during this run.
        /// </summary>
        private static void InsertAssociativeObjectsMainMethod(
                            OriginalBeamProperties originalBeamProperties,
                            List<ModelObject> createdPlates)
        {
            List<ModelObject> associativeObjects =
              originalBeamProperties.AssociativeObjects;

            if (associativeObjects.Count > 0)
            {
                bool isAttachedToPlateBeamSuccessfull =
                       InsertAssociativeObjects(associativeObjects, createdPlates);
                if (!isAttachedToPlateBeamSuccessfull)
                {
                    Utility.MessageList.Add("InsertAssociativeObjectsMainMethod" +
                      " method fail: Associative objects not inserted");

                    string errorMessage =
                      Localization.GetText("albl_Associative_objects_insertion_failed");

                    Attributes.ShowMessage(errorMessage);
                }
            }
        }

        /// <summary>
        /// Writes up to three identity attributes on each created plate and optionally copies every
        /// attribute of the source part; each option is on when its flag is 0. The full copy runs
        /// last, so a source attribute named Part Mark, Assembly Mark or GUID replaces the value
        /// written just before. Marks are fetched again for every plate.
        /// </summary>
        private static void AddToCreatedPlatesUdaFildes(
            List<ModelObject> createdPlates,
            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
            Part selectedPart)
        {
            foreach (ModelObject plate in createdPlates)
            {
                if (platesProperties.PartMarkYexNo == 0)
                {
                    plate.SetUserProperty("Part Mark",
                    GetValuesFromReports.GetPartMark(selectedPart));
                }
                if (platesProperties.AssemblyMarkYesNo == 0)
                {
                    plate.SetUserProperty("Assembly Mark",
                    GetValuesFromReports.GetAssemblyMark(selectedPart));
                }
                if (platesProperties.GuidYesNo == 0)
                {
                    // Every plate receives the same value, the source part's GUID as text.
                    plate.SetUserProperty("GUID", selectedPart.Identifier.GUID.ToString());
                }
                if (platesProperties.AllUdaYesNo == 0)
                {
                    CopyUdaToCreatedCombinedPart(plate, selectedPart);
                }
            }
        }

        /// <summary>
        /// Copies the source part's user attributes by runtime value type: int, double and string
        /// values are written under the same key, and values of any other type are skipped. Numbers
        /// go through ToString and Parse, both using the current culture.
        /// </summary>
        private static void CopyUdaToCreatedCombinedPart(
            ModelObject createdCombinedPart,
            Part selectedPart)
        {
            Hashtable udaList = new Hashtable();
            selectedPart.GetAllUserProperties(ref udaList);

            foreach (DictionaryEntry uda in udaList)
            {
                if (uda.Value is int)
                {
                    createdCombinedPart.SetUserProperty(uda.Key.ToString(),
                      int.Parse(uda.Value.ToString()));
                }
                else if (uda.Value is double)
                {
                    createdCombinedPart.SetUserProperty(uda.Key.ToString(),
                      double.Parse(uda.Value.ToString()));
                }
                else if (uda.Value is string)
                {
                    createdCombinedPart.SetUserProperty(uda.Key.ToString(),
                      uda.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Builds the system the plates are drawn in: the picked point added to the beam's origin,
        /// with fresh Vector copies of the beam's X and Y axes; the X axis length is later used as
        /// the plate length. Columns also get ColumnBottomLevel added in Z. Example: picked (1000,
        /// 0, 0), beam origin (0, 0, 0) and bottom level 3000 give origin (1000, 0, 3000); a beam
        /// of another type gives (1000, 0, 0).
        /// </summary>
        private static CoordinateSystem CreatePlateBeamsGeneralCoordinateSystem(
                          Point selectedOriginPoint,
                          CoordinateSystem originalBeamCoordinateSystem,
                          OriginalBeamProperties originalBeamProperties)
        {
            CoordinateSystem plateBeamsGeneralCoordinateSystem;
            if (originalBeamProperties.BeamTypeEnum == Beam.BeamTypeEnum.COLUMN)
            {
                Point heightMoving = new Point(0, 0,
                                       originalBeamProperties.ColumnBottomLevel);

                plateBeamsGeneralCoordinateSystem = new CoordinateSystem()
                {
                    Origin =
                    (selectedOriginPoint + originalBeamCoordinateSystem.Origin + heightMoving),
                    AxisX = new Vector(originalBeamCoordinateSystem.AxisX),
                    AxisY = new Vector(originalBeamCoordinateSystem.AxisY)
                };
            }
            else
            {
                plateBeamsGeneralCoordinateSystem = new CoordinateSystem()
                {
                    Origin =
                    (selectedOriginPoint + originalBeamCoordinateSystem.Origin),
                    AxisX = new Vector(originalBeamCoordinateSystem.AxisX),
                    AxisY = new Vector(originalBeamCoordinateSystem.AxisY)
                };
            }

            return plateBeamsGeneralCoordinateSystem;
        }

        /// <summary>
        /// Poly beam variant with no column adjustment; the origin is the picked point plus the
        /// origin of the system passed in, and the axes are copied from it.
        /// </summary>
        private static CoordinateSystem CreatePlateBeamsGeneralCoordinateSystem(
             Point selectedOriginPoint,
             CoordinateSystem originalBeamCoordinateSystem)
        {
            CoordinateSystem plateBeamsGeneralCoordinateSystem;

            plateBeamsGeneralCoordinateSystem = new CoordinateSystem()
            {
                Origin =
                (selectedOriginPoint + originalBeamCoordinateSystem.Origin),
                AxisX = new Vector(originalBeamCoordinateSystem.AxisX),
                AxisY = new Vector(originalBeamCoordinateSystem.AxisY)
            };

            return plateBeamsGeneralCoordinateSystem;
        }

        /// <summary>
        /// Reads the beam's data inside its own coordinate system and then restores the plane
        /// current on entry. The coordinate system returned through the out parameter comes from
        /// the entry plane, while the stored properties, including start and end points, are in
        /// beam-local coordinates.
        /// </summary>
        private static void GetBeamPropertiesAndAssociativeObjects(
                            Beam selectedBeam,
                            out OriginalBeamProperties originalBeamProperties,
                            out CoordinateSystem originalBeamCoordinateSystem)
        {
            TransformationPlane currentTransformationPlane =
              Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            SetToBeamCoordinateSystem(selectedBeam, out originalBeamCoordinateSystem);

            GetSelectedBeamPropertiesAndAssociativeObjects(selectedBeam,
              out originalBeamProperties);

            Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(
              currentTransformationPlane);
        }

        /// <summary>
        /// Poly beam counterpart; it saves and restores the plane but reads the properties in
        /// whatever plane is current on entry, so the contour points are in those coordinates.
        /// </summary>
        private static void GetPolyBeamPropertiesAndAssociativeObjects(
                            PolyBeam selectedPolyBeam,
                            out OriginalPolyBeamProperties originalPolyBeamProperties)
        {
            TransformationPlane currentTransformationPlane =
              Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            GetSelectedPolyBeamPropertiesAndAssociativeObjects(selectedPolyBeam,
              out originalPolyBeamProperties);

            Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(
              currentTransformationPlane);
        }

        /// <summary>
        /// Refreshes the beam from the model with Select, takes its coordinate system in the
        /// current plane and makes that system the work plane; the caller restores the previous
        /// plane.
        /// </summary>
        private static void SetToBeamCoordinateSystem(
                            Beam selectedBeam,
                            out CoordinateSystem originalBeamCoordinateSystem)
        {
            selectedBeam.Select();

            originalBeamCoordinateSystem = selectedBeam.GetCoordinateSystem();

            TransformationPlane transformationPlane = new
              TransformationPlane(originalBeamCoordinateSystem);

            Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(
              transformationPlane);
        }

        private static void GetSelectedBeamPropertiesAndAssociativeObjects(
                            Beam selectedBeam,
                            out OriginalBeamProperties originalBeamProperties)
        {
            GetBeamGeometricalProperties(selectedBeam, out originalBeamProperties);
            originalBeamProperties.AssociativeObjects =
              GetAssociativeObjects(selectedBeam);
        }

        private static void GetSelectedPolyBeamPropertiesAndAssociativeObjects(
                      PolyBeam selectedPolyBeam,
                      out OriginalPolyBeamProperties originalPolyBeamProperties)
        {
            GetPolyBeamGeometricalProperties(selectedPolyBeam,
              out originalPolyBeamProperties);

            originalPolyBeamProperties.AssociativeObjects =
              GetAssociativeObjects(selectedPolyBeam);
        }

        /// <summary>
        /// Snapshots everything later steps need, so plate creation reads this object rather than
        /// the beam. Many report fields can be 0 for a given profile, and the code below treats 0
        /// as absent and falls back to another field.
        /// </summary>
        private static void GetBeamGeometricalProperties(Beam selectedBeam,
                           out OriginalBeamProperties originalBeamPropertiesOut)
        {
            OriginalBeamProperties originalBeamProperties = new OriginalBeamProperties()
            {
                BeamIdentifierGUID = selectedBeam.Identifier.GUID.ToString(),
                BeamCoordinateSystem = selectedBeam.GetCoordinateSystem(),
                BeamClass = selectedBeam.Class,
                BeamFinish = selectedBeam.Finish,
                BeamMaterial = selectedBeam.Material,
                BeamProfile = selectedBeam.Profile,
                BeamPlateFlangeThickness = GetValuesFromReports.GetFlangePlateThickness(
                   selectedBeam),
                BeamFlangeThickness = GetValuesFromReports.GetFlangeThickness(
                   selectedBeam),
                BeamFlangeThickness1 = GetValuesFromReports.GetFlangeThickness1(
                   selectedBeam),
                BeamFlangeThickness2 = GetValuesFromReports.GetFlangeThickness2(
                   selectedBeam),

                BeamFlangeWidth1 = GetValuesFromReports.GetFlangeWidth1(selectedBeam),
                BeamFlangeWidth2 = GetValuesFromReports.GetFlangeWidth2(selectedBeam),
                BeamWebThickness = GetValuesFromReports.GetWebThickness(selectedBeam),
                BeamHeight = GetValuesFromReports.GetBeamHeight(selectedBeam),
                BeamHeight1 = GetValuesFromReports.GetBeamHeight1(selectedBeam),
                BeamHeight2 = GetValuesFromReports.GetBeamHeight2(selectedBeam),
                BeamHeight3 = GetValuesFromReports.GetBeamHeight3(selectedBeam),
                BeamHeight4 = GetValuesFromReports.GetBeamHeight4(selectedBeam),

                BeamWidth = GetValuesFromReports.GetBeamWidth(selectedBeam),
                BeamStartPoint = selectedBeam.StartPoint,
                BeamStartPointOffset = selectedBeam.StartPointOffset,
                BeamEndPoint = selectedBeam.EndPoint,
                BeamEndPointOffset = selectedBeam.EndPointOffset,
                BeamPosition = selectedBeam.Position,
                BeamTypeEnum = selectedBeam.Type,
                ColumnBottomLevel =
                GetValuesFromReports.GetColumnLevelsBottom(selectedBeam),
                ColumnTopLevel =
                GetValuesFromReports.GetColumnLevelsTop(selectedBeam),
                BeamCantilever = GetValuesFromReports.GetBeamCantilever(selectedBeam)
            };

            originalBeamPropertiesOut = originalBeamProperties;
        }

        /// <summary>
        /// Poly beam snapshot with the same report values, plus the per-segment coordinate systems
        /// and the contour points in place of start and end points and offsets.
        /// </summary>
        private static void GetPolyBeamGeometricalProperties(PolyBeam selectedPolyBeam,
                             out OriginalPolyBeamProperties originalPolyBeamPropertiesOut)
        {
            OriginalPolyBeamProperties originalPolyBeamProperties =
              new OriginalPolyBeamProperties()
            {
                PolyBeamIdentifierGUID = selectedPolyBeam.Identifier.GUID.ToString(),
                PolyBeamCoordinateSystem = selectedPolyBeam.GetCoordinateSystem(),
                PolyBeamSegmentCoordinateSystems =
                selectedPolyBeam.GetPolybeamCoordinateSystems(),
                PolyBeamClass = selectedPolyBeam.Class,
                PolyBeamFinish = selectedPolyBeam.Finish,
                PolyBeamMaterial = selectedPolyBeam.Material,
                PolyBeamProfile = selectedPolyBeam.Profile,
                PolyBeamPlateFlangeThickness =
                   GetValuesFromReports.GetFlangePlateThickness(selectedPolyBeam),
                PolyBeamFlangeThickness =
                   GetValuesFromReports.GetFlangeThickness(selectedPolyBeam),
                PolyBeamFlangeThickness1 =
                   GetValuesFromReports.GetFlangeThickness1(selectedPolyBeam),
                PolyBeamFlangeThickness2 =
                   GetValuesFromReports.GetFlangeThickness2(selectedPolyBeam),

                PolyBeamFlangeWidth1 =
                GetValuesFromReports.GetFlangeWidth1(selectedPolyBeam),
                PolyBeamFlangeWidth2 =
                GetValuesFromReports.GetFlangeWidth2(selectedPolyBeam),
                PolyBeamWebThickness =
                GetValuesFromReports.GetWebThickness(selectedPolyBeam),
                PolyBeamHeight =
                GetValuesFromReports.GetBeamHeight(selectedPolyBeam),
                PolyBeamHeight1 =
                GetValuesFromReports.GetBeamHeight1(selectedPolyBeam),
                PolyBeamHeight2 =
                GetValuesFromReports.GetBeamHeight2(selectedPolyBeam),
                PolyBeamHeight3 =
                GetValuesFromReports.GetBeamHeight3(selectedPolyBeam),
                PolyBeamHeight4 =
                GetValuesFromReports.GetBeamHeight4(selectedPolyBeam),
                PolyBeamWidth =
                GetValuesFromReports.GetBeamWidth(selectedPolyBeam),
                PolyBeamPolygonPoints = selectedPolyBeam.Contour.ContourPoints,
                PolyBeamPosition = (selectedPolyBeam).Position,
                PolyBeamTypeEnum = selectedPolyBeam.Type,
                ColumnBottomLevel =
                GetValuesFromReports.GetColumnLevelsBottom(selectedPolyBeam),
                ColumnTopLevel =
                GetValuesFromReports.GetColumnLevelsTop(selectedPolyBeam),
                PolybeamCantilever =
                GetValuesFromReports.GetBeamCantilever(selectedPolyBeam)
            };

            originalPolyBeamPropertiesOut = originalPolyBeamProperties;
        }

        /// <summary>
        /// Switches the work plane to the plate system and leaves it there; the main method
        /// restores the original plane. Plates are placed in local coordinates where X runs from 0
        /// to the AxisX length and the section lies in Y (height) and Z (width). Returns true only
        /// when every plate of the family was inserted.
        /// </summary>
        private static bool CreateBeamsFromPlates(
              PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data,
              OriginalBeamProperties originalBeamProperties,
              CoordinateSystem plateBeamsGeneralCoordinateSystem,
              ProfileTypes profileType,
              ProfileISubTypes profileSubType,
              ref List<ModelObject> modelObjects)
        {
            TransformationPlane transformationPlane = new
              TransformationPlane(
              plateBeamsGeneralCoordinateSystem);

            Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(
              transformationPlane);

            // Length of the plate system's AxisX, used as the end X of every plate.
            double beamLength = BeamLength(plateBeamsGeneralCoordinateSystem);

            // All four are allocated up front so the list and cut plane calls below receive
            // non-null arguments even for plates a family does not use.
            Beam webPlate = new Beam();
            Beam upperFlangePlate = new Beam();
            Beam lowerFlangePlate = new Beam();
            Beam webPlate2 = new Beam();

            bool isBeamCreationSuccessfull = false;

            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    webPlate = CreateWebPlate(data,
                               originalBeamProperties, beamLength, profileType,
                               profileSubType, false);

                    lowerFlangePlate = CreateLowerFlangePlate(data,
                                       originalBeamProperties, beamLength, profileType,
                                       profileSubType);

                    upperFlangePlate = CreateUpperFlangePlate(data,
                                       originalBeamProperties, beamLength, profileType,
                                       profileSubType);

                    // The && chain stops at the first failed insert: later plates are not inserted
                    // and earlier ones remain in the model. Insertion order here is upper flange,
                    // web, lower flange.
                    isBeamCreationSuccessfull = upperFlangePlate.Insert()
                                  && webPlate.Insert() && lowerFlangePlate.Insert();
                    break;
                case ProfileTypes.ProfileI:
                    upperFlangePlate = CreateUpperFlangePlate(data,
                                       originalBeamProperties, beamLength, profileType,
                                       profileSubType);

                    webPlate = CreateWebPlate(data,
                               originalBeamProperties, beamLength, profileType,
                               profileSubType, false);

                    lowerFlangePlate = CreateLowerFlangePlate(data,
                                       originalBeamProperties, beamLength, profileType,
                                       profileSubType);

                    isBeamCreationSuccessfull = upperFlangePlate.Insert()
                                  && webPlate.Insert() && lowerFlangePlate.Insert();
                    break;
                case ProfileTypes.ProfileT:
                    upperFlangePlate = CreateUpperFlangePlate(data,
                                       originalBeamProperties, beamLength, profileType,
                                       profileSubType);

                    webPlate = CreateWebPlate(data,
                               originalBeamProperties, beamLength, profileType,
                               profileSubType, false);

                    isBeamCreationSuccessfull = upperFlangePlate.Insert()
                                  && webPlate.Insert();
                    break;
                // Rectangular hollow sections get two webs: the false flag places the first web
                // and the true flag places the second on the opposite Z side.
                case ProfileTypes.ProfileRectangularHollowSection:
                    upperFlangePlate = CreateUpperFlangePlate(data,
                                       originalBeamProperties, beamLength, profileType,
                                       profileSubType);

                    webPlate = CreateWebPlate(data,
                               originalBeamProperties, beamLength, profileType,
                               profileSubType, false);

                    webPlate2 = CreateWebPlate(data,
                                originalBeamProperties, beamLength, profileType,
                                profileSubType, true);

                    lowerFlangePlate = CreateLowerFlangePlate(data,
                                       originalBeamProperties, beamLength, profileType,
                                       profileSubType);

                    isBeamCreationSuccessfull = upperFlangePlate.Insert()
                                  && webPlate.Insert() && webPlate2.Insert()
                                  && lowerFlangePlate.Insert();
                    break;
                // Angle sections build the short leg as the lower flange and the long leg as the
                // web; no upper flange is inserted.
                case ProfileTypes.ProfileAngle:
                    lowerFlangePlate = CreateLowerFlangePlate(data,
                                      originalBeamProperties, beamLength, profileType,
                                      profileSubType);

                    webPlate = CreateWebPlate(data,
                               originalBeamProperties, beamLength, profileType,
                               profileSubType, false);

                    isBeamCreationSuccessfull =
                                  webPlate.Insert() && lowerFlangePlate.Insert();
                    break;
                case ProfileTypes.ProfileBoxGirder:
                    upperFlangePlate = CreateUpperFlangePlate(data,
                                       originalBeamProperties, beamLength, profileType,
                                       profileSubType);

                    webPlate = CreateWebPlate(data,
                               originalBeamProperties, beamLength, profileType,
                               profileSubType, false);

                    webPlate2 = CreateWebPlate(data,
                                originalBeamProperties, beamLength, profileType,
                                profileSubType, true);

                    lowerFlangePlate = CreateLowerFlangePlate(data,
                                       originalBeamProperties, beamLength, profileType,
                                       profileSubType);

                    isBeamCreationSuccessfull = upperFlangePlate.Insert()
                                  && webPlate.Insert() && webPlate2.Insert()
                                  && lowerFlangePlate.Insert();
                    break;
            }

            // ProfileOther matches no case above, so the flag stays false and the failure branch
            // runs.
            if (isBeamCreationSuccessfull)
            {
                if (profileType == ProfileTypes.ProfileI)
                {
                    CreateCutPlaneForTaperedBeam(originalBeamProperties, profileSubType,
                           beamLength, webPlate, upperFlangePlate);
                }
                AddCreatedPlateBeamsToList(profileType,
                      modelObjects, upperFlangePlate, webPlate, webPlate2, lowerFlangePlate);
            }
            else
            {
                // This log entry makes the pipeline's following MessageList check divert to the
                // error report.
                Utility.MessageList.Add(
                  "CreateBeamsFromPlates method fail: Plate beams creation failed");

                string errorMessageToUser =
                  Tekla.Structures.TeklaStructures.Environment.Localization.GetText(
                  "albl_PlateBeams_creation_failed");

                Operation.DisplayPrompt(errorMessageToUser);
            }

            return isBeamCreationSuccessfull;
        }

        /// <summary>
        /// Poly beam counterpart: switches the work plane to the plate system and lets the
        /// convertor class for the family build each plate. The success flag starts true and is
        /// passed by ref to every convertor call, so any one of them can clear it. ProfileOther
        /// matches no case, leaving it true with nothing added to the list.
        /// </summary>
        private static bool CreatePolyBeamsFromPlates(
              PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data,
              OriginalPolyBeamProperties originalPolyBeamProperties,
              CoordinateSystem plateBeamsGeneralCoordinateSystem,
              ProfileTypes profileType,
              ref List<ModelObject> modelObjects)
        {
            TransformationPlane transformationPlane = new
              TransformationPlane(
                plateBeamsGeneralCoordinateSystem);

            Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(
              transformationPlane);

            PolyBeam web = new PolyBeam();
            PolyBeam upperFlange = new PolyBeam();
            PolyBeam bottomFlange = new PolyBeam();
            PolyBeam web2 = new PolyBeam();

            bool isPolybeamCreationSuccessfull = true;

            switch (profileType)
            {
                case ProfileTypes.ProfileI:
                    PlateBeamConvertorCreatePlateForIProfile plateBeamI =
                      new PlateBeamConvertorCreatePlateForIProfile();

                    bottomFlange = plateBeamI.CreateTopFlange(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);
                    upperFlange = plateBeamI.CreateBottonFlange(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);
                    web = plateBeamI.CreateWeb(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);

                    break;
                case ProfileTypes.ProfileCorU:
                    PlateBeamConvertorCreatePlateForCProfile plateBeamC =
                      new PlateBeamConvertorCreatePlateForCProfile();

                    bottomFlange = plateBeamC.CreateBottonFlange(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);
                    upperFlange = plateBeamC.CreateTopFlange(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);
                    web = plateBeamC.CreateWeb(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);

                    break;
                case ProfileTypes.ProfileT:
                    PlateBeamConvertorCreatePlateForTProfile plateBeamT =
                      new PlateBeamConvertorCreatePlateForTProfile();

                    upperFlange = plateBeamT.CreateTopFlange(
                            originalPolyBeamProperties, data, ref
                            isPolybeamCreationSuccessfull);
                    web = plateBeamT.CreateWeb(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);

                    break;
                // The right web goes into web and the left web into web2.
                case ProfileTypes.ProfileRectangularHollowSection:
                    PlateBeamConvertorCreatePlateForRectangularProfile plateBeamREC =
                      new PlateBeamConvertorCreatePlateForRectangularProfile();

                    bottomFlange = plateBeamREC.CreateBottonFlange(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);
                    upperFlange = plateBeamREC.CreateTopFlange(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);
                    web = plateBeamREC.CreateRightWeb(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);
                    web2 = plateBeamREC.CreateLeftWeb(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);

                    break;
                // The short leg is stored as the bottom flange and the long leg as the web, the
                // same roles as in the straight-beam layout.
                case ProfileTypes.ProfileAngle:
                    PlateBeamConvertorCreatePlateForLProfile plateBeamL =
                      new PlateBeamConvertorCreatePlateForLProfile();

                    bottomFlange = plateBeamL.CreateShortFlange(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);
                    web = plateBeamL.CreateLongFlange(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);
                    break;
                case ProfileTypes.ProfileBoxGirder:
                    PlateBeamConvertorCreatePlateForBoxGirderProfile plateBeamBox =
                      new PlateBeamConvertorCreatePlateForBoxGirderProfile();

                    bottomFlange = plateBeamBox.CreateBottonFlange(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);
                    upperFlange = plateBeamBox.CreateTopFlange(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);
                    web = plateBeamBox.CreateRightWeb(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);
                    web2 = plateBeamBox.CreateLeftWeb(
                            originalPolyBeamProperties, data,
                            ref isPolybeamCreationSuccessfull);

                    break;
            }

            if (isPolybeamCreationSuccessfull)
            {
                AddCreatedPlateBeamsToList(profileType,
                      modelObjects, upperFlange, web, web2, bottomFlange);
            }
            else
            {
                Utility.MessageList.Add("CreatePolyBeamsFromPlates method fail:" +
                  " Plate poly beams creation failed");

                string errorMessageToUser =
                  Tekla.Structures.TeklaStructures.Environment.Localization.GetText(
                  "albl_PlatePolyBeams_creation_failed");

                Operation.DisplayPrompt(errorMessageToUser);
            }

            return isPolybeamCreationSuccessfull;
        }

        /// <summary>
        /// Fixes the order of the created plates in the list: web first, then upper and lower
        /// flanges, with the second web last for the two-web families. Plates a family does not use
        /// are left out, and ProfileOther adds nothing. The weld and attribute steps receive this
        /// list, so changing the order changes what they get in each position.
        /// </summary>
        private static void AddCreatedPlateBeamsToList(
                                ProfileTypes profileType,
                                List<ModelObject> modelObjects,
                                ModelObject upperFlangePlate,
                                ModelObject webPlate,
                                ModelObject webPlate2,
                                ModelObject  lowerFlangePlate)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    modelObjects.Add(webPlate);
                    modelObjects.Add(upperFlangePlate);
                    modelObjects.Add(lowerFlangePlate);
                    break;
                case ProfileTypes.ProfileI:
                    modelObjects.Add(webPlate);
                    modelObjects.Add(upperFlangePlate);
                    modelObjects.Add(lowerFlangePlate);
                    break;
                case ProfileTypes.ProfileT:
                    modelObjects.Add(webPlate);
                    modelObjects.Add(upperFlangePlate);
                    break;
                case ProfileTypes.ProfileAngle:
                    modelObjects.Add(webPlate);
                    modelObjects.Add(lowerFlangePlate);
                    break;
                case ProfileTypes.ProfileRectangularHollowSection:
                    modelObjects.Add(webPlate);
                    modelObjects.Add(upperFlangePlate);
                    modelObjects.Add(lowerFlangePlate);
                    modelObjects.Add(webPlate2);
                    break;
                case ProfileTypes.ProfileBoxGirder:
                    modelObjects.Add(webPlate);
                    modelObjects.Add(upperFlangePlate);
                    modelObjects.Add(lowerFlangePlate);
                    modelObjects.Add(webPlate2);
                    break;
            }
        }
        
        /// <summary>
        /// Does nothing for Normal and UnEqualFlanges. For both tapered subtypes it computes an
        /// origin and X direction from the upper flange plate's points and inserts a cut plane on
        /// the web plate.
        /// </summary>
        private static void CreateCutPlaneForTaperedBeam(
                      OriginalBeamProperties originalBeamProperties,
                      ProfileISubTypes profileSubType, double beamLength,
                      Beam webPlate,
                      Beam upperFlange)
        {
            if (profileSubType == ProfileISubTypes.Tapered ||
                profileSubType == ProfileISubTypes.TaperedWithUnequalFlanges)
            {
                Vector axesX;
                Point originPoint;
                originPoint = CutPlaneOriginPointAndVectorX(originalBeamProperties,
                  beamLength, upperFlange, profileSubType, out axesX);
                
                InsertCutPlane(webPlate, axesX, originPoint);
            }
        }

        /// <summary>
        /// The X direction is the upper flange's start-to-end vector. Example: heights 600 and 400
        /// put the upper flange from (0, 400, 0) to (L, 200, 0), giving direction (L, -200, 0), so
        /// the plane slopes with the flange. The subtype decides which origin helper runs, and both
        /// replace the initial empty segment.
        /// </summary>
        private static Point CutPlaneOriginPointAndVectorX(
                             OriginalBeamProperties originalBeamProperties,
                             double beamLength,
                             Beam upperFlange,
                             ProfileISubTypes profileSubType,
                             out Vector directionXVector)
        {
            double originalBeamHeight1 = originalBeamProperties.BeamHeight1;
            double originalBeamHeight2 = originalBeamProperties.BeamHeight2;
            double beamheight = IdentifyTheBiggerValue(originalBeamHeight1,
                                  originalBeamHeight2);
            double halfBeamHeight = beamheight / 2;
            double flangePlateThickness1 = originalBeamProperties.BeamFlangeThickness1;
            double flangePlateThickness2 = originalBeamProperties.BeamFlangeThickness2;

            Point cutPlaneOriginPoint = new Point();

            LineSegment axesXLineSegment = new LineSegment();
            
            if (profileSubType == ProfileISubTypes.Tapered)
            {
                cutPlaneOriginPoint = GetOriginPoint(originalBeamProperties,
                   beamLength, upperFlange,
                   halfBeamHeight, flangePlateThickness2,
                   flangePlateThickness1, out axesXLineSegment);
            }
            else if (profileSubType == ProfileISubTypes.TaperedWithUnequalFlanges)
            {
                cutPlaneOriginPoint = GetTheOriginPoint(upperFlange,
                flangePlateThickness1, flangePlateThickness2, out axesXLineSegment);
            }

            directionXVector = axesXLineSegment.GetDirectionVector();

            return cutPlaneOriginPoint;
        }
        
        /// <summary>
        /// Places the cut plane origin one flange thickness below the upper flange. When height1
        /// exceeds height2 it sits below the flange start; otherwise it sits at x = beamLength
        /// under the higher end. Example with heights 400 and 600 and BeamFlangeThickness 20: half
        /// height 300 gives origin (L, 280, 0), 20 below the flange end at (L, 300, 0).
        /// </summary>
        private static Point GetOriginPoint(
                             OriginalBeamProperties originalBeamProperties,
                             double beamLength, Beam upperFlange,
                             double halfBeamHeight, double flangeThickness2, double flangeThickness1,
                             out LineSegment axesXLineSegment)
        {
            Point cutPlaneOriginPoint;
            if (IsTaperedHeight1BiggerThanTaperedHeight2(originalBeamProperties))
            {
                cutPlaneOriginPoint =
                  new Point(upperFlange.StartPoint.X,
                  upperFlange.StartPoint.Y -
                  originalBeamProperties.BeamFlangeThickness,
                  upperFlange.StartPoint.Z);

                axesXLineSegment =
                  new LineSegment(new Point(upperFlange.StartPoint),
                  new Point(upperFlange.EndPoint));

                // When flange thickness 1 is the greater, it replaces BeamFlangeThickness; in this
                // branch IdentifyTheBiggerValue always returns flangeThickness1, e.g. 25 over 15
                // gives 25.
                if (flangeThickness1 > flangeThickness2)
                {
                    double biggerThickness = IdentifyTheBiggerValue(flangeThickness1, flangeThickness2);

                    cutPlaneOriginPoint =
                      new Point(upperFlange.StartPoint.X,
                      upperFlange.StartPoint.Y - biggerThickness,
                      upperFlange.StartPoint.Z);

                    axesXLineSegment =
                        new LineSegment(new Point(upperFlange.StartPoint),
                        new Point(upperFlange.EndPoint));
                }
            }
            else
            {
                cutPlaneOriginPoint =
                  new Point(beamLength, halfBeamHeight -
                  originalBeamProperties.BeamFlangeThickness, 0);

                axesXLineSegment =
                  new LineSegment(new Point(upperFlange.StartPoint),
                  new Point(upperFlange.EndPoint));
            }
            return cutPlaneOriginPoint;
        }

        /// <summary>
        /// Origin for tapered sections with unequal flanges, always below the upper flange start
        /// point. Both branches end up subtracting flangeThickness1: 25 and 15 picks the bigger,
        /// 25; 15 and 25 picks the lower, 15. The axis segment is the same in both branches.
        /// </summary>
        private static Point GetTheOriginPoint(
                             Beam upperFlange,
                             double flangeThickness1, 
                             double flangeThickness2,
                             out LineSegment axesXLineSegment)
        {
            Point cutPlaneOriginPoint;
            if (flangeThickness1 > flangeThickness2)
            {
                double biggerThickness =
                  IdentifyTheBiggerValue(flangeThickness1, flangeThickness2);

                cutPlaneOriginPoint =
                  new Point(upperFlange.StartPoint.X,
                  upperFlange.StartPoint.Y - biggerThickness,
                  upperFlange.StartPoint.Z);

                axesXLineSegment =
                  new LineSegment(new Point(upperFlange.StartPoint),
                  new Point(upperFlange.EndPoint));
            }
            else
            {
                double lowerThickness =
                  IdentifyTheLowerValue(flangeThickness1, flangeThickness2);

                cutPlaneOriginPoint =
                  new Point(upperFlange.StartPoint.X,
                  upperFlange.StartPoint.Y - lowerThickness,
                  upperFlange.StartPoint.Z);

                axesXLineSegment =
                  new LineSegment(new Point(upperFlange.StartPoint),
                  new Point(upperFlange.EndPoint));
            }
            return cutPlaneOriginPoint;
        }

        /// <summary>
        /// Builds the cut plane from the origin and the X direction along the upper flange, then
        /// inserts it with the web plate as father, so the cut applies to the web. New Point and
        /// Vector instances are made from the arguments rather than sharing them.
        /// </summary>
        private static void InsertCutPlane(Beam webPlate,
                                    Vector axesX,
                                    Point originPoint)
        {
            CutPlane cut = new CutPlane();
            cut.Plane = new Plane();
            cut.Plane.Origin = new Point(originPoint);
            cut.Plane.AxisX = new Vector(axesX);
            // With the X axis lying in the XY plane, a Y axis along negative Z makes the cut plane
            // contain the Z direction: it stands across the full width and passes along the
            // flange's slope.
            cut.Plane.AxisY = new Vector(0, 0, -1000);
            cut.Father = webPlate;
            cut.Insert();
        }

        /// <summary>
        /// Creates the upper flange with profile, name and marks, then sets its points by subtype:
        /// Normal at half the beam height, both tapered subtypes through TaperedFlangeOrientation.
        /// UnEqualFlanges has no case and leaves the points unset.
        /// </summary>
        private static Beam CreateUpperFlangePlate(
                              PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data,
                              OriginalBeamProperties originalBeamProperties,
                              double beamLength,
                              ProfileTypes profileType,
                              ProfileISubTypes subType)
        {
            Beam upperFlangePlate = TheUpperFlenge(profileType, data,
              originalBeamProperties, subType);

            switch (subType)
            {
                case ProfileISubTypes.Normal:
                    NormalFlangeOrientation(originalBeamProperties,
                      beamLength, upperFlangePlate);
                    break;
                case ProfileISubTypes.Tapered:
                    TaperedFlangeOrientation(originalBeamProperties,
                      beamLength, upperFlangePlate);
                    break;
                case ProfileISubTypes.TaperedWithUnequalFlanges:
                    TaperedFlangeOrientation(originalBeamProperties,
                      beamLength, upperFlangePlate);
                    break;
            }
            return upperFlangePlate;
        }

        /// <summary>
        /// Fills everything about the upper flange except its points. Its position uses the RIGHT
        /// plane, MIDDLE depth and BELOW rotation, while the lower flange uses the LEFT plane with
        /// the same depth and rotation.
        /// </summary>
        private static Beam TheUpperFlenge(ProfileTypes profileType,
                      PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data,
                      OriginalBeamProperties
                      originalBeamProperties,
                      ProfileISubTypes subType)
        {
            Beam upperFlangePlate = CreatePlateWithCommonProperties(
              originalBeamProperties, data);

            upperFlangePlate.Profile.ProfileString =
              GetFlangeProfile(originalBeamProperties, subType, data, true);

            upperFlangePlate.Name = UpperFlangePlateName(profileType, data);
            upperFlangePlate.Position.Plane = Position.PlaneEnum.RIGHT;
            upperFlangePlate.Position.Depth = Position.DepthEnum.MIDDLE;
            upperFlangePlate.Position.Rotation = Position.RotationEnum.BELOW;

            UpperFlangePlatePartMark(profileType, data, ref upperFlangePlate);

            return upperFlangePlate;
        }

        /// <summary>
        /// Names come from the per-family settings; Angle and ProfileOther fall to the fixed name
        /// Top, although CreateBeamsFromPlates creates no upper flange for either.
        /// </summary>
        private static string UpperFlangePlateName(
          ProfileTypes profileType,
          PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    return data.CTopName;
                case ProfileTypes.ProfileI:
                    return data.ITopName;
                case ProfileTypes.ProfileT:
                    return data.TTopName;
                case ProfileTypes.ProfileRectangularHollowSection:
                    return data.RTopName;
                case ProfileTypes.ProfileBoxGirder:
                    return data.BTopName;
                default:
                    return "Top";
            }
        }

        /// <summary>
        /// Sets the part prefix and start number from the family's settings; Angle and ProfileOther
        /// keep the new Beam's defaults.
        /// </summary>
        private static void UpperFlangePlatePartMark(
          ProfileTypes profileType,
          PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data,
          ref Beam beam)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    beam.PartNumber.Prefix = data.CTopPartMarkPrefix;
                    beam.PartNumber.StartNumber = data.CTopPartStartNumber;
                    break;
                case ProfileTypes.ProfileI:
                    beam.PartNumber.Prefix = data.ITopPartMarkPrefix;
                    beam.PartNumber.StartNumber = data.ITopPartStartNumber;
                    break;
                case ProfileTypes.ProfileT:
                    beam.PartNumber.Prefix = data.TTopPartMarkPrefix;
                    beam.PartNumber.StartNumber = data.TTopPartStartNumber;
                    break;
                case ProfileTypes.ProfileRectangularHollowSection:
                    beam.PartNumber.Prefix = data.RTopPartMarkPrefix;
                    beam.PartNumber.StartNumber = data.RTopPartStartNumber;
                    break;
                case ProfileTypes.ProfileBoxGirder:
                    beam.PartNumber.Prefix = data.BTopPartPrefix;
                    beam.PartNumber.StartNumber = data.BTopPartNumber;
                    break;
            }
        }

        /// <summary>
        /// Runs the flange along X at y = half the beam height, e.g. height 300 gives y = 150 from
        /// x = 0 to beamLength.
        /// </summary>
        private static void NormalFlangeOrientation(
                      OriginalBeamProperties
                      originalBeamProperties,
                      double beamLength, Beam upperFlangePlate)
        {
            double beamheight = originalBeamProperties.BeamHeight;

            upperFlangePlate.StartPoint =
              new Point(0, beamheight / 2, 0);

            upperFlangePlate.EndPoint =
              new Point(beamLength, beamheight / 2, 0);
        }

        /// <summary>
        /// Uses the larger of the two heights as the section height. flangeLocation works out to
        /// the smaller height minus half the larger: heights 400 and 600 give 300 - 200 = 100.
        /// </summary>
        private static void TaperedFlangeOrientation(
                      OriginalBeamProperties
                      originalBeamProperties,
                      double beamLength, Beam upperFlangePlate)
        {
            double originalBeamHeight1 = originalBeamProperties.BeamHeight1;
            double originalBeamHeight2 = originalBeamProperties.BeamHeight2;
            double beamheight = IdentifyTheBiggerValue(originalBeamHeight1,
                                  originalBeamHeight2);
            double halfBeamHeight = beamheight / 2;
            double lowerHeight = IdentifyTheLowerValue(originalBeamHeight1,
                                 originalBeamHeight2);
            double flangeLocation = halfBeamHeight - (beamheight - lowerHeight);

            CalculateUpperFlangePlateStartAndEndPoint(
              originalBeamProperties, beamLength, upperFlangePlate, halfBeamHeight,
              flangeLocation, beamheight);
        }

        /// <summary>
        /// Chooses which end of the flange is high. Height1 greater: start at beamHeight -
        /// height2/2, end at height2/2, e.g. 600 and 400 give (0, 400, 0) to (L, 200, 0). Otherwise
        /// start at flangeLocation and end at half the larger height, e.g. 400 and 600 give (0,
        /// 100, 0) to (L, 300, 0). With the lower flange at -200 or -300 in these examples, the
        /// vertical distance is height1 at x = 0 and height2 at x = beamLength.
        /// </summary>
        private static void CalculateUpperFlangePlateStartAndEndPoint(
                            OriginalBeamProperties
                            originalBeamProperties,
                            double beamLength,
                            Beam upperFlangePlate,
                            double halfBeamHeight,
                            double flangeLocation,
                            double beamHeight)
        {
            if (IsTaperedHeight1BiggerThanTaperedHeight2(originalBeamProperties))
            {
                double flangeLocation2 = beamHeight -
                  originalBeamProperties.BeamHeight2 / 2;

                double halfBeamHeight2 =
                  originalBeamProperties.BeamHeight2 / 2;

                upperFlangePlate.StartPoint =
                  new Point(0, flangeLocation2, 0);

                upperFlangePlate.EndPoint =
                  new Point(beamLength, halfBeamHeight2, 0);
            }
            else
            {
                upperFlangePlate.StartPoint = new Point(0, flangeLocation, 0);

                upperFlangePlate.EndPoint = new Point(beamLength, halfBeamHeight, 0);
            }
        }

        /// <summary>
        /// Creates one web plate. The secondWebPlate flag matters only for rectangular hollow and
        /// box sections, where it picks the other Z side, the other name and the other part mark
        /// settings. The position uses the LEFT plane, MIDDLE depth and BACK rotation.
        /// </summary>
        private static Beam CreateWebPlate(
                            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
                            OriginalBeamProperties
                            originalBeamProperties,
                            double beamLength,
                            ProfileTypes profileType,
                            ProfileISubTypes subType,
                            bool secondWebPlate)
        {
            // The same GetTheBeamHeight value drives the lower flange, so both measure from the
            // same minus half height.
            double beamheight = GetTheBeamHeight(originalBeamProperties, subType);

            Beam webPlate =
              CreatePlateWithCommonProperties(
                originalBeamProperties, platesProperties);

            webPlate.Profile.ProfileString =
              GetWebProfile(originalBeamProperties, profileType, subType,
                                        platesProperties);

            CalculateWebPlateStartAndEndPoint(originalBeamProperties,
              beamLength, profileType, subType, beamheight, webPlate, secondWebPlate);

            webPlate.Position.Plane = Position.PlaneEnum.LEFT;
            webPlate.Position.Depth = Position.DepthEnum.MIDDLE;
            webPlate.Position.Rotation = Position.RotationEnum.BACK;

            webPlate.Name = WebPlateName(profileType, platesProperties, secondWebPlate);

            WebPlatePartMark(profileType, platesProperties,
              ref webPlate, secondWebPlate);
            return webPlate;
        }

        /// <summary>
        /// For the two-web families the first web takes the Left name and the second the Right
        /// name; ProfileOther gets an empty name.
        /// </summary>
        private static string WebPlateName(ProfileTypes profileType,
              PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
              bool secondWebPlate)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU :
                    return platesProperties.CWebName;
                case ProfileTypes.ProfileI:
                    return platesProperties.IWebName;
                case ProfileTypes.ProfileT:
                    return platesProperties.TWebName;
                case ProfileTypes.ProfileRectangularHollowSection:
                    if (!secondWebPlate)
                    {
                        return platesProperties.RLeftName;
                    }
                    else
                    {
                        return platesProperties.RRightName;
                    }
                case ProfileTypes.ProfileAngle:
                    return platesProperties.LLongName;
                case ProfileTypes.ProfileBoxGirder:
                    if (!secondWebPlate)
                    {
                        return platesProperties.BLeftName;
                    }
                    else
                    {
                        return platesProperties.BRightName;
                    }

            }
            return string.Empty;
        }

        /// <summary>
        /// Same selection as WebPlateName, applied to the part prefix and start number;
        /// ProfileOther keeps the new Beam's defaults.
        /// </summary>
        private static void WebPlatePartMark(ProfileTypes profileType,
              PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties,
              ref Beam beam,
              bool secondWebPlate)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    beam.PartNumber.Prefix = platesProperties.CWebPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.CWebPartStartNumber;
                    break;
                case ProfileTypes.ProfileI:
                    beam.PartNumber.Prefix = platesProperties.IWebPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.IWebPartStartNumber;
                    break;
                case ProfileTypes.ProfileT:
                    beam.PartNumber.Prefix = platesProperties.TWebPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.TWebPartStartNumber;
                    break;
                case ProfileTypes.ProfileRectangularHollowSection:
                    if (!secondWebPlate)
                    {
                        beam.PartNumber.Prefix = platesProperties.RLeftPartMarkPrefix;
                        beam.PartNumber.StartNumber = platesProperties.RLeftPartStartNumber;
                    }
                    else
                    {
                        beam.PartNumber.Prefix = platesProperties.RRightPartMarkPrefix;
                        beam.PartNumber.StartNumber = platesProperties.RRightPartStartNumber;
                    }
                    break;
                case ProfileTypes.ProfileAngle:
                    beam.PartNumber.Prefix = platesProperties.LLongPartMarkPrefix;
                    beam.PartNumber.StartNumber = platesProperties.LLongPartStartNumber;
                    break;
                case ProfileTypes.ProfileBoxGirder:
                    if (!secondWebPlate)
                    {
                        beam.PartNumber.Prefix = platesProperties.BLeftPartPrefix;
                        beam.PartNumber.StartNumber = platesProperties.BLeftPartNumber;
                    }
                    else
                    {
                        beam.PartNumber.Prefix = platesProperties.BRightPartPrefix;
                        beam.PartNumber.StartNumber = platesProperties.BRightPartNumber;
                    }
                    break;
            }
        }

        private static void CalculateWebPlateStartAndEndPoint(
                      OriginalBeamProperties originalBeamProperties,
                      double beamLength,
                      ProfileTypes profileType,
                      ProfileISubTypes subType,
                      double beamHeight,
                      Beam webPlate,
                      bool isSecondWebPlate)
        {
            double halfOfBeamHeight = beamHeight / 2;
            double heightOfBeamWebEnd = originalBeamProperties.BeamHeight2 / 2;
            double flangePlateThickness = -heightOfBeamWebEnd +
                                 originalBeamProperties.BeamFlangeThickness;
            double flangePlateThickness2 = -heightOfBeamWebEnd +
                                 originalBeamProperties.BeamFlangeThickness2;
            double yCordinateForWebPlate = 0;

            if (profileType == ProfileTypes.ProfileI)
            {
                // Tapered with height1 greater: y = -height2/2 + BeamFlangeThickness, e.g. 400 and
                // 20 give -180. A tapered section with height1 not greater falls to the last
                // branch.
                if (subType == ProfileISubTypes.Tapered &&
                    IsTaperedHeight1BiggerThanTaperedHeight2(originalBeamProperties))
                {
                    webPlate.StartPoint = new Point(0, flangePlateThickness, 0);
                    webPlate.EndPoint = new Point(beamLength, flangePlateThickness, 0);
                }
                else if (subType == ProfileISubTypes.TaperedWithUnequalFlanges)
                {
                    webPlate.StartPoint = new Point(0, flangePlateThickness2, 0);
                    webPlate.EndPoint = new Point(beamLength, flangePlateThickness2, 0);
                }
                else
                {
                    // Flange thickness 2 wins when set; with it 0, BeamFlangeThickness is used,
                    // e.g. height 300 and thickness 10 give y = -140.
                    if (originalBeamProperties.BeamFlangeThickness2 != 0)
                    {
                        yCordinateForWebPlate = -halfOfBeamHeight +
                                   originalBeamProperties.BeamFlangeThickness2;
                    }
                    else
                    {
                        yCordinateForWebPlate = -halfOfBeamHeight +
                                   originalBeamProperties.BeamFlangeThickness;
                    }
                    webPlate.StartPoint = new Point(0, yCordinateForWebPlate, 0);
                    webPlate.EndPoint = new Point(beamLength, yCordinateForWebPlate, 0);
                }
            }
            else if (profileType == ProfileTypes.ProfileT)
            {
                // A T web starts at y = minus half the height, e.g. -100 for height 200.
                yCordinateForWebPlate = -halfOfBeamHeight;
                webPlate.StartPoint = new Point(0, yCordinateForWebPlate, 0);
                webPlate.EndPoint = new Point(beamLength, yCordinateForWebPlate, 0);
            }
            else if (profileType == ProfileTypes.ProfileCorU)
            {
                CalculatePosition(originalBeamProperties, beamLength, webPlate,
                  halfOfBeamHeight, true);
            }
            else if (profileType == ProfileTypes.ProfileRectangularHollowSection)
            {
                if (isSecondWebPlate)
                {
                    CalculatePosition(originalBeamProperties, beamLength, webPlate,
                      halfOfBeamHeight, true);
                }
                else
                {
                    CalculatePosition(originalBeamProperties, beamLength, webPlate,
                      halfOfBeamHeight, false);
                }
            }
            else if (profileType == ProfileTypes.ProfileAngle)
            {
                CalculatePosition(originalBeamProperties, beamLength, webPlate,
                  halfOfBeamHeight, true);
            }
            else if (profileType == ProfileTypes.ProfileBoxGirder)
            {
                if (isSecondWebPlate)
                {
                    CalculatePositionForBox(originalBeamProperties, beamLength, webPlate,
                      halfOfBeamHeight, true);
                }
                else
                {
                    CalculatePositionForBox(originalBeamProperties, beamLength, webPlate,
                      halfOfBeamHeight, false);
                }
            }
        }


        /// <summary>
        /// Webs for C/U, angle and rectangular hollow sections. Y is minus half the height plus a
        /// flange thickness; Z is half the width minus half the web thickness, negated when
        /// isSecondWebPlate is true. Width falls back to BeamHeight when 0. Example: height 200,
        /// width 100, flange 10, web 6 give Y = -90 and Z = 47, or -47 for the second web. C/U and
        /// angle always pass true, so their web is on the negative Z side.
        /// </summary>
        private static void CalculatePosition(
                      OriginalBeamProperties originalBeamProperties,
                      double beamLength,
                      Beam webPlate,
                      double halfOfBeamHeight,
                      bool isSecondWebPlate)
        {
            double yCordinateForWebPlate;
            double width = originalBeamProperties.BeamWidth;

            if (width == 0)
            {
                width = originalBeamProperties.BeamHeight;
            }

            double thickness;
            double zCordinateForWebPlate;
            double halfPlateProfileThickness;
            if (isSecondWebPlate)
            {
                // When both are 0, BeamPlateFlangeThickness sets both offsets; if that is also 0,
                // flange thickness 2 sets Y and flange thickness 1 sets Z.
                // halfPlateProfileThickness holds a full thickness and is halved in the Z formula.
                if (originalBeamProperties.BeamFlangeThickness == 0 &&
                   originalBeamProperties.BeamWebThickness == 0)
                {
                    thickness = originalBeamProperties.BeamPlateFlangeThickness;
                    halfPlateProfileThickness =
                      originalBeamProperties.BeamPlateFlangeThickness;

                    if (thickness == 0)
                    {
                        thickness = originalBeamProperties.BeamFlangeThickness2;
                        halfPlateProfileThickness =
                           originalBeamProperties.BeamFlangeThickness1;
                    }

                    // Example: height 100, width 50, plate thickness 5 give Y = -50 + 5 = -45 and
                    // Z = 25 - 2.5 = 22.5, placed at -22.5.
                    yCordinateForWebPlate = -halfOfBeamHeight + thickness;
                    zCordinateForWebPlate = (width / 2) - halfPlateProfileThickness / 2;
                    webPlate.StartPoint = new Point(0, yCordinateForWebPlate,
                                          -zCordinateForWebPlate);

                    webPlate.EndPoint = new Point(beamLength, yCordinateForWebPlate,
                                        -zCordinateForWebPlate);
                }
                else
                {
                    yCordinateForWebPlate = -halfOfBeamHeight +
                                   originalBeamProperties.BeamFlangeThickness;

                    double zCordinateForWebPlate2 = (width / 2) -
                      originalBeamProperties.BeamWebThickness / 2;

                    webPlate.StartPoint = new Point(0, yCordinateForWebPlate,
                                          -zCordinateForWebPlate2);

                    webPlate.EndPoint = new Point(beamLength, yCordinateForWebPlate,
                                          -zCordinateForWebPlate2);
                }
            }
            else
            {
                // The first web falls back only to BeamPlateFlangeThickness, with no further
                // fallback to flange thicknesses 1 and 2.
                thickness = 0;

                if (originalBeamProperties.BeamFlangeThickness == 0 &&
                   originalBeamProperties.BeamWebThickness == 0)
                {
                    thickness = originalBeamProperties.BeamPlateFlangeThickness;

                    yCordinateForWebPlate = -halfOfBeamHeight + thickness;
                    zCordinateForWebPlate = (width / 2) - thickness / 2;

                    webPlate.StartPoint = new Point(0, yCordinateForWebPlate,
                                          zCordinateForWebPlate);

                    webPlate.EndPoint = new Point(beamLength, yCordinateForWebPlate,
                                        zCordinateForWebPlate);
                }
                else
                {
                    yCordinateForWebPlate = -halfOfBeamHeight +
                                   originalBeamProperties.BeamFlangeThickness;
                    zCordinateForWebPlate = (width / 2) -
                      originalBeamProperties.BeamWebThickness / 2;

                    webPlate.StartPoint = new Point(0, yCordinateForWebPlate,
                                          zCordinateForWebPlate);

                    webPlate.EndPoint = new Point(beamLength, yCordinateForWebPlate,
                                        zCordinateForWebPlate);
                }
            }
        }

        /// <summary>
        /// Box girder webs, inset by the cantilever. Width falls back to the narrower flange width;
        /// flange and web thickness fall back to BeamPlateFlangeThickness and then to flange
        /// thickness 2 and 1 respectively. Z = width/2 - web thickness/2 - cantilever, e.g. 500, 12
        /// and 50 give 194. Unlike CalculatePosition, the second web goes to +Z and the first to
        /// -Z.
        /// </summary>
        private static void CalculatePositionForBox(
          OriginalBeamProperties originalBeamProperties,
          double beamLength,
          Beam webPlate,
          double halfOfBeamHeight,
          bool isSecondWebPlate)
        {
            double yCordinateForWebPlate;
            double width = originalBeamProperties.BeamWidth;
            double cantilever = originalBeamProperties.BeamCantilever;
            if (width == 0)
            {
                width = Math.Min(originalBeamProperties.BeamFlangeWidth1,
                                 originalBeamProperties.BeamFlangeWidth2);
            }

            double flangeThickness = originalBeamProperties.BeamFlangeThickness;
            double webThickness = originalBeamProperties.BeamWebThickness;

            if (flangeThickness == 0)
            {
                if (originalBeamProperties.BeamPlateFlangeThickness != 0)
                {
                    flangeThickness = originalBeamProperties.BeamPlateFlangeThickness;
                }
                else
                {
                    flangeThickness = originalBeamProperties.BeamFlangeThickness2;
                }
            }

            if (webThickness == 0)
            {
                if (originalBeamProperties.BeamPlateFlangeThickness != 0)
                {
                    webThickness = originalBeamProperties.BeamPlateFlangeThickness;
                }
                else
                {
                    webThickness = originalBeamProperties.BeamFlangeThickness1;
                }
            }

            yCordinateForWebPlate = -halfOfBeamHeight + flangeThickness;
            double zCordinateForWebPlate = (width / 2) - webThickness / 2 - cantilever;

            if (isSecondWebPlate)
            {
               webPlate.StartPoint = new Point(0, yCordinateForWebPlate,
                                     zCordinateForWebPlate);
               webPlate.EndPoint = new Point(beamLength, yCordinateForWebPlate,
                                     zCordinateForWebPlate);
            }
            else
            {
               webPlate.StartPoint = new Point(0, yCordinateForWebPlate,
                                     -zCordinateForWebPlate);
               webPlate.EndPoint = new Point(beamLength, yCordinateForWebPlate,
                                     -zCordinateForWebPlate);
            }
        }

        /// <summary>
        /// Creates the lower flange from the common properties, a flange profile using the lower
        /// flange's fallbacks, points from CalculateLowerFlangePlateStartAndEndPoint, and the LEFT
        /// plane with MIDDLE depth and BELOW rotation.
        /// </summary>
        private static Beam CreateLowerFlangePlate(
                              PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data,
                              OriginalBeamProperties originalBeamProperties,
                              double beamLength,
                              ProfileTypes profileType,
                              ProfileISubTypes subType)
        {
            double beamheight = GetTheBeamHeight(originalBeamProperties, subType);

            Beam lowerFlangePlate =
              CreatePlateWithCommonProperties(originalBeamProperties, data);

            lowerFlangePlate.Profile.ProfileString =
              GetFlangeProfile(originalBeamProperties, subType, data, false);

            CalculateLowerFlangePlateStartAndEndPoint(originalBeamProperties,
              beamLength, profileType, subType, beamheight, lowerFlangePlate);

            lowerFlangePlate.Position.Plane = Position.PlaneEnum.LEFT;
            lowerFlangePlate.Position.Depth = Position.DepthEnum.MIDDLE;
            lowerFlangePlate.Position.Rotation = Position.RotationEnum.BELOW;
            lowerFlangePlate.Name = LowerPlateName(profileType, data);

            LowerPlatePartMark(profileType, data, ref lowerFlangePlate);

            return lowerFlangePlate;
        }

        /// <summary>
        /// Angle sections name this plate with the short-leg setting; ProfileOther gets an empty
        /// name.
        /// </summary>
        private static string LowerPlateName(
          ProfileTypes profileType,
          PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    return data.CBottonName;
                case ProfileTypes.ProfileI:
                    return data.IBottonName;
                case ProfileTypes.ProfileT:
                    return data.TWebName;
                case ProfileTypes.ProfileRectangularHollowSection:
                    return data.RBottonName;
                case ProfileTypes.ProfileAngle:
                    return data.LShortName;
                case ProfileTypes.ProfileBoxGirder:
                    return data.BBottonName;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// ProfileT and ProfileOther leave the prefix and start number at the new Beam's defaults.
        /// </summary>
        private static void LowerPlatePartMark(
          ProfileTypes profileType,
          PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data,
          ref Beam beam)
        {
            switch (profileType)
            {
                case ProfileTypes.ProfileCorU:
                    beam.PartNumber.Prefix = data.CBottonPartMarkPrefix;
                    beam.PartNumber.StartNumber = data.CBottonPartStartNumber;
                    break;
                case ProfileTypes.ProfileI:
                    beam.PartNumber.Prefix = data.IBottonPartMarkPrefix;
                    beam.PartNumber.StartNumber = data.IBottonPartStartNumber;
                    break;
                case ProfileTypes.ProfileRectangularHollowSection:
                    beam.PartNumber.Prefix = data.RBottonPartMarkPrefix;
                    beam.PartNumber.StartNumber = data.RBottonPartStartNumber;
                    break;
                case ProfileTypes.ProfileAngle:
                    beam.PartNumber.Prefix = data.LShortPartMarkPrefix;
                    beam.PartNumber.StartNumber = data.LShortPartStartNumber;
                    break;
                case ProfileTypes.ProfileBoxGirder:
                    beam.PartNumber.Prefix = data.BBottonPartPrefix;
                    beam.PartNumber.StartNumber = data.BBottonPartNumber;
                    break;
                case ProfileTypes.ProfileT:
                    break;
            }
        }

        private static void CalculateLowerFlangePlateStartAndEndPoint(
                      OriginalBeamProperties
                      originalBeamProperties,
                      double beamLength,
                      ProfileTypes profileType,
                      ProfileISubTypes subType,
                      double beamHeight,
                      Beam lowerFlangePlate)
        {
            bool isTapered = subType == ProfileISubTypes.Tapered &&
                             IsTaperedHeight1BiggerThanTaperedHeight2(
                               originalBeamProperties);

            bool doubleTapered = subType ==
                       ProfileISubTypes.TaperedWithUnequalFlanges &&
                       IsTaperedHeight1BiggerThanTaperedHeight2(
                               originalBeamProperties);
            
            if (profileType == ProfileTypes.ProfileI)
            {
                if (isTapered || doubleTapered)
                {
                    lowerFlangePlate.StartPoint =
                      new Point(0, -originalBeamProperties.BeamHeight2 / 2, 0);

                    lowerFlangePlate.EndPoint =
                      new Point(beamLength,
                      -originalBeamProperties.BeamHeight2 / 2, 0);
                }
                else
                {
                    lowerFlangePlate.StartPoint =
                      new Point(0, -beamHeight / 2, 0);

                    lowerFlangePlate.EndPoint =
                      new Point(beamLength, -beamHeight / 2, 0);
                }
            }
            else if (profileType == ProfileTypes.ProfileT)
            {
                lowerFlangePlate.StartPoint =
                  new Point(0, -beamHeight / 2, 0);

                lowerFlangePlate.EndPoint =
                  new Point(beamLength, -beamHeight / 2, 0);
            }
            else if (profileType == ProfileTypes.ProfileCorU ||
                    profileType == ProfileTypes.ProfileRectangularHollowSection ||
                    profileType == ProfileTypes.ProfileAngle ||
                    profileType == ProfileTypes.ProfileBoxGirder)
            {
                lowerFlangePlate.StartPoint =
                  new Point(0, -beamHeight / 2, 0);

                lowerFlangePlate.EndPoint =
                  new Point(beamLength, -beamHeight / 2, 0);
            }
        }

        /// <summary>
        /// True only when height1 exceeds height2; equal heights give false and send tapered
        /// sections down the other branches.
        /// </summary>
        private static bool IsTaperedHeight1BiggerThanTaperedHeight2(
                              OriginalBeamProperties originalBeamProperties)
        {
            bool isTaperedHeight1BiggerThanTaperedHeight2 =
              originalBeamProperties.BeamHeight1 > originalBeamProperties.BeamHeight2;

            return isTaperedHeight1BiggerThanTaperedHeight2;
        }

        /// <summary>
        /// Section height used for plate points and profiles: BeamHeight for Normal, the larger of
        /// height1 and height2 for both tapered subtypes, and 0 for UnEqualFlanges, which has no
        /// case.
        /// </summary>
        private static double GetTheBeamHeight(
                              OriginalBeamProperties originalBeamProperties,
                              ProfileISubTypes subType)
        {
            double beamheight = 0;
            double height1 = originalBeamProperties.BeamHeight1;
            double height2 = originalBeamProperties.BeamHeight2;

            switch (subType)
            {
                case ProfileISubTypes.Normal:
                    beamheight = originalBeamProperties.BeamHeight;
                    break;
                case ProfileISubTypes.Tapered:
                    beamheight = IdentifyTheBiggerValue(height1, height2);
                    break;
                case ProfileISubTypes.TaperedWithUnequalFlanges:
                    beamheight = IdentifyTheBiggerValue(height1, height2);
                    break;
            }
            return beamheight;
        }

        /// <summary>
        /// Returns value2 on ties, which gives the same number.
        /// </summary>
        private static double IdentifyTheBiggerValue(double value1, double value2)
        {
            double biggerValue = value1 > value2 ? value1 : value2;
            return biggerValue;
        }

        /// <summary>
        /// Returns value2 on ties, which gives the same number.
        /// </summary>
        private static double IdentifyTheLowerValue(double value1, double value2)
        {
            double lowerValue = value1 < value2 ? value1 : value2;
            return lowerValue;
        }

        /// <summary>
        /// Euclidean length of the AxisX vector, e.g. (3000, 4000, 0) gives 5000.
        /// CreateBeamsFromPlates uses it as the end X of every plate, so the plate length is the
        /// magnitude of the axis copied from the beam's coordinate system.
        /// </summary>
        private static double BeamLength(
           CoordinateSystem plateBeamsGeneralCoordinateSystem)
        {
            double x = plateBeamsGeneralCoordinateSystem.AxisX.X;
            double y = plateBeamsGeneralCoordinateSystem.AxisX.Y;
            double z = plateBeamsGeneralCoordinateSystem.AxisX.Z;
            double length = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2) + Math.Pow(z, 2));
            return length;
        }

        /// <summary>
        /// Starts every straight-beam plate with the source material, finish and class and the
        /// assembly numbering from the settings; profile, points, position, name and part numbering
        /// are set by the caller.
        /// </summary>
        private static Beam CreatePlateWithCommonProperties(
                            OriginalBeamProperties properties,
                            PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties)
        {
            Beam plate = new Beam();

            plate.Material = properties.BeamMaterial;
            plate.Finish = properties.BeamFinish;
            plate.Class = properties.BeamClass;
            plate.AssemblyNumber.Prefix = platesProperties.AssemblyMarkPrefix;
            plate.AssemblyNumber.StartNumber = platesProperties.AssemblyStartNumber;

            return plate;
        }

        /// <summary>
        /// Builds the web's profile string as prefix plus height*thickness, or thickness*height
        /// when PlateDimensionOrder is not 0. The web height is the section height minus the flange
        /// thicknesses of the family.
        /// </summary>
        private static string GetWebProfile(
                              OriginalBeamProperties properties,
                              ProfileTypes profileType,
                              ProfileISubTypes subType,
                              PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData platesProperties)
        {
            double height = 0;
            double height1 = properties.BeamHeight1;
            double height2 = properties.BeamHeight2;
            double flangeThickness = 0;
            double flangeThickness1 = properties.BeamFlangeThickness1;
            double flangeThickness2 = properties.BeamFlangeThickness2;
            double flangeThicknessSum = 0;
            double webThickness = 0;
            double webHeight = 0;
            double webThickness1;

            if (profileType == ProfileTypes.ProfileI)
            {
                webThickness = properties.BeamWebThickness;

                switch (subType)
                {
                    case ProfileISubTypes.Normal:
                        height = properties.BeamHeight;
                        flangeThickness =
                          properties.BeamFlangeThickness;
                        // When flange thicknesses 1 and 2 are both set their sum is removed;
                        // otherwise two BeamFlangeThickness are removed, e.g. height 300 and
                        // flange 10 give a web of 280.
                        if (flangeThickness1 != 0 &&
                           flangeThickness2 != 0)
                        {
                            flangeThicknessSum =
                              flangeThickness1 + flangeThickness2;
                        }
                        else
                        {
                            flangeThicknessSum =
                              2 * flangeThickness;
                        }
                        break;
                    case ProfileISubTypes.Tapered:
                        height = IdentifyTheBiggerValue(height1, height2);
                        flangeThickness =
                          properties.BeamFlangeThickness;
                        flangeThicknessSum =
                          2 * flangeThickness;
                        break;
                    // The bigger plus the lower of the two thicknesses equals their sum, e.g. 25
                    // and 15 remove 40 from the larger height.
                    case ProfileISubTypes.TaperedWithUnequalFlanges:
                        height = IdentifyTheBiggerValue(height1, height2);
                        flangeThickness =
                          IdentifyTheBiggerValue(flangeThickness1,
                                                 flangeThickness2);
                        webThickness1 =
                          IdentifyTheLowerValue(flangeThickness1,
                                                flangeThickness2);
                        flangeThicknessSum =
                          flangeThickness + webThickness1;
                        break;
                }
                webHeight = height - flangeThicknessSum;
            }
            else if (profileType == ProfileTypes.ProfileT)
            {
                // A T section removes one flange: height 200 and flange 12 give a web of 188.
                height = properties.BeamHeight;
                webHeight = height - properties.BeamFlangeThickness;
                webThickness = properties.BeamWebThickness;
            }
            else if (profileType == ProfileTypes.ProfileCorU ||
                     profileType == ProfileTypes.ProfileRectangularHollowSection)
            {
                // C/U and rectangular hollow sections remove two flange thicknesses; when a
                // thickness is 0, BeamPlateFlangeThickness is used for it instead.
                height = properties.BeamHeight;
                flangeThickness =
                  properties.BeamFlangeThickness;
                if (flangeThickness == 0)
                {
                    flangeThickness = properties.BeamPlateFlangeThickness;
                }

                webThickness = properties.BeamWebThickness;

                if (webThickness == 0)
                {
                    webThickness = properties.BeamPlateFlangeThickness;
                }

                flangeThicknessSum = (2 * flangeThickness);
                webHeight = height - flangeThicknessSum;
            }
            else if (profileType == ProfileTypes.ProfileAngle)
            {
                height = properties.BeamHeight;
                // flangeThickness is still 0 here, so an angle always takes BeamFlangeThickness2,
                // then BeamPlateFlangeThickness; the web thickness comes from BeamFlangeThickness1
                // with the same plate fallback.
                if (flangeThickness == 0)
                {
                    flangeThickness = properties.BeamFlangeThickness2;
                    if (flangeThickness == 0)
                    {
                        flangeThickness = properties.BeamPlateFlangeThickness;
                    }
                }

                webHeight = height - flangeThickness;
                webThickness =
                  properties.BeamFlangeThickness1;

                if (webThickness == 0)
                {
                    webThickness = properties.BeamPlateFlangeThickness;
                }
            }
            else if (profileType == ProfileTypes.ProfileBoxGirder)
            {
                flangeThickness = properties.BeamFlangeThickness;
                // The sum is computed from BeamFlangeThickness first and recomputed when that is
                // 0, from the doubled plate thickness or from flange thickness 1 plus 2.
                flangeThicknessSum = 2 * (flangeThickness);

                if (flangeThickness == 0)
                {
                    if (properties.BeamPlateFlangeThickness != 0)
                    {
                        flangeThickness = properties.BeamPlateFlangeThickness;
                        flangeThicknessSum = 2 * flangeThickness;
                    }
                    else
                    {
                        flangeThickness = properties.BeamFlangeThickness2;
                        flangeThicknessSum = properties.BeamFlangeThickness1 +
                                             properties.BeamFlangeThickness2;
                    }
                }

                height = properties.BeamHeight;

                webThickness =
                  properties.BeamWebThickness;
                if (webThickness == 0)
                {
                    if (properties.BeamPlateFlangeThickness != 0)
                    {
                        webThickness = properties.BeamPlateFlangeThickness;
                    }
                    else
                    {
                        webThickness = properties.BeamFlangeThickness1;
                    }
                }

                webHeight = height - flangeThicknessSum;
            }           

            string profile;
            // With order 0 the height comes first, e.g. 280*6; any other value gives 6*280.
            if (platesProperties.PlateDimensionOrder == 0)
            {
                profile = @"" + webHeight + @"*" + webThickness;
            }
            else
            {
                profile = @"" + webThickness + @"*" + webHeight;
            }

            // Doubles are concatenated using the current culture, so a comma decimal separator is
            // turned into a dot, e.g. 280,5*6 becomes 280.5*6, before ProfilePrefix is prepended.
            string profileString =
              platesProperties.ProfilePrefix + profile.Replace(@",", @".");

            return profileString;
        }

        /// <summary>
        /// Builds a flange profile string. Thickness falls back from BeamFlangeThickness to
        /// BeamPlateFlangeThickness and then to flange thickness 1 for the upper or 2 for the lower
        /// flange. The result is ProfilePrefix plus the dimensions with decimal commas turned into
        /// dots.
        /// </summary>
        private static string GetFlangeProfile(
                              OriginalBeamProperties properties,
                              ProfileISubTypes subType,
                              PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data,
                              bool profileForUpperFlange)
        {
            string flangeProfile = string.Empty;
            double webWidth = properties.BeamWidth;

            double thickness = properties.BeamFlangeThickness;
            if (thickness == 0)
            {
                thickness = properties.BeamPlateFlangeThickness;
                if (thickness == 0)
                {
                    if (profileForUpperFlange)
                    {
                        thickness = properties.BeamFlangeThickness1;
                    }
                    else
                    {
                        thickness = properties.BeamFlangeThickness2;
                    }
                }
            }
            
            // When BeamWidth is 0, the width becomes the requested flange's own width if that
            // flange's thickness is set, otherwise BeamHeight; a nonzero BeamWidth is kept.
            if (profileForUpperFlange &&
                properties.BeamFlangeThickness1 != 0 && webWidth == 0)
            {
                webWidth = properties.BeamFlangeWidth1;
            }
            else if (!profileForUpperFlange &&
                      properties.BeamFlangeThickness2 != 0 && webWidth == 0)
            {
                webWidth = properties.BeamFlangeWidth2;
            }
            else if (webWidth == 0)
            {
                webWidth = properties.BeamHeight;
            }

            // Normal and Tapered use the resolved width and thickness; UnEqualFlanges matches
            // neither branch, leaving flangeProfile empty so the result is ProfilePrefix alone.
            if (subType == ProfileISubTypes.Normal ||
                subType == ProfileISubTypes.Tapered)
            {
                if (data.PlateDimensionOrder == 0)
                {
                    flangeProfile = @"" + webWidth + @"*" + thickness;
                }
                else
                {
                    flangeProfile = @"" + thickness + @"*" + webWidth;
                }
            }
            else if (subType == ProfileISubTypes.TaperedWithUnequalFlanges)
            {
                // Unequal flanges skip the fallbacks above and read width and thickness of the
                // requested flange directly.
                flangeProfile = TheFlangeProfile(data, properties,
                  profileForUpperFlange, @"*");
            }

            string profileString =
              data.ProfilePrefix + flangeProfile.Replace(@",", @".");
            return profileString;
        }

        /// <summary>
        /// Joins the upper (width 1, thickness 1) or lower (width 2, thickness 2) flange dimensions
        /// with sign, width first when PlateDimensionOrder is 0; e.g. 250 and 20 give 250*20 or
        /// 20*250. The caller adds the prefix and replaces decimal commas.
        /// </summary>
        private static string TheFlangeProfile(
                      PlatesFromBuiltUpSectionPlugin.PlatesFromBuiltUpSectionaData data,
                      OriginalBeamProperties properties,
                      bool profileForUpperFlange,
                      string sign)
        {
            string flangeProfile;
            double profileDimension1;
            double profileDimension2;
            if (profileForUpperFlange)
            {
                profileDimension1 = properties.BeamFlangeWidth1;
                profileDimension2 = properties.BeamFlangeThickness1;

                if (data.PlateDimensionOrder == 0)
                {
                    flangeProfile = @"" + profileDimension1 + (sign) + profileDimension2;
                }
                else
                {
                    flangeProfile = @"" + profileDimension2 + (sign) + profileDimension1;
                }
            }
            else
            {
                profileDimension1 = properties.BeamFlangeWidth2;
                profileDimension2 = properties.BeamFlangeThickness2;
                if (data.PlateDimensionOrder == 0)
                {
                    flangeProfile = @"" + profileDimension1 + (sign) + profileDimension2;
                }
                else
                {
                    flangeProfile = @"" + profileDimension2 + (sign) + profileDimension1;
                }
            }
            return flangeProfile;
        }

        /// <summary>
        /// Appends every object the enumerator yields, in order and without filtering; null
        /// entries, if any, are skipped later by InsertAssociativeObjects.
        /// </summary>
        private static void AddToAssociativeList(ModelObjectEnumerator objectEnumerator,
          ref List<ModelObject> objectList)
        {
            foreach (ModelObject object_ in objectEnumerator)
            {
                objectList.Add(object_);
            }
        }

        /// <summary>
        /// Looks the profile string up in the library profile catalog first and, only when that
        /// reports unknown, in the parametric profiles; a string neither knows stays
        /// PROFILE_UNKNOWN, which IdentifyPartType turns into ProfileOther.
        /// </summary>
        private static ProfileItem.ProfileItemTypeEnum GetProfileTypeName(Part part)
        {
            ProfileItem.ProfileItemTypeEnum resultProfile =
                ProfileItem.ProfileItemTypeEnum.PROFILE_UNKNOWN;

            LibraryProfileItem libraryProfile = new LibraryProfileItem();
            libraryProfile.Select(part.Profile.ProfileString);
            resultProfile = libraryProfile.ProfileItemType;

            if (resultProfile == ProfileItem.ProfileItemTypeEnum.PROFILE_UNKNOWN)
            {
                ParametricProfileItem parametricProfile = new ParametricProfileItem();
                parametricProfile.Select(part.Profile.ProfileString);
                resultProfile = parametricProfile.ProfileItemType;
            }

            return resultProfile;
        }

        private static ProfileTypes IdentifyPartType(
                                      ProfileItem.ProfileItemTypeEnum profileType)
        {
            ProfileTypes pofileTypeForPartCreation;

            switch (profileType)
            {
                case ProfileItem.ProfileItemTypeEnum.PROFILE_I:
                    pofileTypeForPartCreation = ProfileTypes.ProfileI;
                    break;
                case ProfileItem.ProfileItemTypeEnum.PROFILE_U:
                case ProfileItem.ProfileItemTypeEnum.PROFILE_C:
                    pofileTypeForPartCreation = ProfileTypes.ProfileCorU;
                    break;
                case ProfileItem.ProfileItemTypeEnum.PROFILE_T:
                    pofileTypeForPartCreation = ProfileTypes.ProfileT;
                    break;
                case ProfileItem.ProfileItemTypeEnum.PROFILE_P:
                    pofileTypeForPartCreation =
                      ProfileTypes.ProfileRectangularHollowSection;
                    break;
                case ProfileItem.ProfileItemTypeEnum.PROFILE_L:
                    pofileTypeForPartCreation = ProfileTypes.ProfileAngle;
                    break;
                case ProfileItem.ProfileItemTypeEnum.PROFILE_HK:
                    pofileTypeForPartCreation = ProfileTypes.ProfileBoxGirder;
                    break;
                default:
                    pofileTypeForPartCreation = ProfileTypes.ProfileOther;
                    break;
            }

            return pofileTypeForPartCreation;
        }

        /// <summary>
        /// Runs the same catalog lookup and mapping as
        /// IsSelectedPartProfileOneOfTheSupporterdProfiles and returns the family, with
        /// ProfileOther for anything without a plate layout.
        /// </summary>
        private static ProfileTypes GetProfileType(Part selectedPart)
        {
            ProfileTypes profileTypeForPartCreation;

            ProfileItem.ProfileItemTypeEnum profileTypeName = GetProfileTypeName(
                                                                selectedPart);

            ProfileTypes profileTypeName2 = IdentifyPartType(profileTypeName);

            if (profileTypeName2 == ProfileTypes.ProfileI)
            {
                profileTypeForPartCreation = ProfileTypes.ProfileI;
            }
            else if (profileTypeName2 == ProfileTypes.ProfileCorU)
            {
                profileTypeForPartCreation = ProfileTypes.ProfileCorU;
            }
            else if (profileTypeName2 == ProfileTypes.ProfileT)
            {
                profileTypeForPartCreation = ProfileTypes.ProfileT;
            }
            else if (profileTypeName2 == ProfileTypes.ProfileRectangularHollowSection)
            {
                profileTypeForPartCreation = ProfileTypes.ProfileRectangularHollowSection;
            }
            else if (profileTypeName2 == ProfileTypes.ProfileAngle)
            {
                profileTypeForPartCreation = ProfileTypes.ProfileAngle;
            }
            else if (profileTypeName2 == ProfileTypes.ProfileBoxGirder)
            {
                profileTypeForPartCreation = ProfileTypes.ProfileBoxGirder;
            }
            else
            {
                profileTypeForPartCreation = ProfileTypes.ProfileOther;
            }

            return profileTypeForPartCreation;
        }

        /// <summary>
        /// Decides the subtype from which report heights are nonzero: BeamHeight alone gives
        /// Normal; height1 and height2 alone give Tapered, upgraded to TaperedWithUnequalFlanges
        /// when BeamFlangeThickness is 0 and flange thicknesses 1 and 2 are both set. Any other
        /// pattern, including a set height3 or height4, stays Normal.
        /// </summary>
        private static ProfileISubTypes IdentifyIPartSubtype(
                                        OriginalBeamProperties originalBeamProperties)
        {
            ProfileISubTypes profileSubType = ProfileISubTypes.Normal;

            if (originalBeamProperties.BeamHeight != 0 &&
                originalBeamProperties.BeamHeight1 == 0 &&
                originalBeamProperties.BeamHeight2 == 0 &&
                originalBeamProperties.BeamHeight3 == 0 &&
                originalBeamProperties.BeamHeight4 == 0)
            {
                profileSubType = ProfileISubTypes.Normal;
            }
            else if (originalBeamProperties.BeamHeight == 0 &&
                     originalBeamProperties.BeamHeight1 != 0 &&
                     originalBeamProperties.BeamHeight2 != 0 &&
                     originalBeamProperties.BeamHeight3 == 0 &&
                     originalBeamProperties.BeamHeight4 == 0)
            {
                profileSubType = ProfileISubTypes.Tapered;

                if (originalBeamProperties.BeamFlangeThickness == 0 &&
                    originalBeamProperties.BeamFlangeThickness1 != 0 &&
                    originalBeamProperties.BeamFlangeThickness2 != 0)
                {
                    profileSubType = ProfileISubTypes.TaperedWithUnequalFlanges;
                }
            }

            return profileSubType;
        }

        /// <summary>
        /// Gathers the part's welds for the later weld step. It refreshes the part, switches the
        /// work plane to the part's coordinate system for the enumeration and restores the entry
        /// plane at the end. Plain, polygon and logical welds are handled differently, and other
        /// object types are ignored.
        /// </summary>
        private static void
                GetAllWeldsFromSelectedBeamAndAddToInformationList(
                Part selectedBeam,
                ref List<Welds.WeldInformationStruct> weldInformationList,
                ref List<Welds.PolygonWeldInformationStruct> polygonWeldInformationList)
        {
            selectedBeam.Select();

            TransformationPlane currentTransformationPlane =
              Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();

            CoordinateSystem selectedBeamOriginalCoordinateSystem =
                               selectedBeam.GetCoordinateSystem();

            TransformationPlane beamsCoordinateSystemTransformationPlane =
                               new TransformationPlane(
                               selectedBeamOriginalCoordinateSystem);

            Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(
                                         beamsCoordinateSystemTransformationPlane);

            // GetSize is checked first so an empty enumeration skips the loop; welds of different
            // kinds are told apart by the type tests below.
            ModelObjectEnumerator weldList = selectedBeam.GetWelds();

            if (weldList.GetSize() > 0)
            {
                while (weldList.MoveNext())
                {
                    if (weldList.Current is Weld)
                    {
                        Weld weld = (weldList.Current as Weld);
                        ArrayList weldGeometryList =
                          weld.GetWeldGeometries();

                        // Only the first weld geometry is read, and its polygon points are
                        // collected in order.
                        Tekla.Structures.Model.Welding.WeldGeometry weldGeometry =
                          weldGeometryList[0] as Tekla.Structures.Model.Welding.WeldGeometry;

                        List<Point> weldPointList = new List<Point>();

                        if (weldGeometry != null)
                        {
                            foreach (Polygon polygon in weldGeometry.Polygons)
                            {
                                if (polygon != null && polygon.Points != null)
                                {
                                    foreach (Point point in polygon.Points)
                                    {
                                        if (point != null)
                                        {
                                            // Each point goes from weld-local to global through
                                            // the weld's plane and then into the part's local
                                            // system, matching the beam-local coordinates of the
                                            // stored beam properties.
                                            CoordinateSystem weldCoordinateSystem =
                                              weld.GetCoordinateSystem();

                                            TransformationPlane weldTransformationPlane =
                                              new TransformationPlane(
                                              weldCoordinateSystem);

                                            Point localPoint =
                                              beamsCoordinateSystemTransformationPlane.TransformationMatrixToLocal.
                                              Transform(
                                              weldTransformationPlane.TransformationMatrixToGlobal.
                                              Transform(point));

                                            weldPointList.Add(localPoint);
                                        }
                                    }
                                }
                            }
                        }

                        // The struct keeps the weld, its main and secondary parts, position,
                        // coordinate system and the converted points.
                        Welds.WeldInformationStruct weldInformation =
                          new Welds.WeldInformationStruct()
                        {
                            Weld = weld,
                            MainObject = weld.MainObject,
                            SecondaryObject = weld.SecondaryObject,
                            WeldPositionEnum = weld.Position,
                            WeldCoordinateSystem = weld.GetCoordinateSystem(),
                            WeldPoints = weldPointList
                        };

                        weldInformationList.Add(weldInformation);
                    }
                    else if (weldList.Current is PolygonWeld)
                    {
                        PolygonWeld polyWeld = (weldList.Current as PolygonWeld);

                        // Polygon weld points are stored as the weld returns them, without the
                        // conversion applied to plain welds.
                        Welds.PolygonWeldInformationStruct polyWeldInformation =
                          new Welds.PolygonWeldInformationStruct()
                        {
                            PolygonWeld = polyWeld,
                            MainObject = polyWeld.MainObject,
                            SecondaryObject = polyWeld.SecondaryObject,
                            PolygonWeldPoints = polyWeld.Polygon.Points,
                            WeldCoordinateSystem = polyWeld.GetCoordinateSystem()
                        };

                        polygonWeldInformationList.Add(polyWeldInformation);
                    }
                    else if (weldList.Current is LogicalWeld)
                    {
                        // Logical welds are only logged; this message makes the pipeline take its
                        // error report branch after the plates are created.
                        Utility.MessageList.Add("GetAllWeldsFromSelectedBeamAndAddToInformationList method: Logical welds are not supported");
                    }
                }
            }

            // Puts back the plane current on entry, so the following pipeline steps run in the
            // plane they had before this call.
            Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(
                                        currentTransformationPlane);
        }
        #endregion Dll specific tools
    }
}
