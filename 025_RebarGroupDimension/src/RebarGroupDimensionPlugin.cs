/*
 * Tekla Structures drawing plug-in that adds dimension lines and marks for reinforcement the user
 * has selected in a drawing view, placed at a point the user picks. DefineInput asks a creator
 * object for the selected reinforcement and its view, prompts for a point, and returns the
 * view-and-point definition first, followed by one definition per bar. Run reads that list back in
 * the same order and pairs each drawing bar with its model object, dropping repeats by model ID.
 * It then hands those links to a freshly configured creator that draws into the view.
 * InitializeRebarGroupDimensionCreator turns the integer codes and strings stored in pluginData
 * into creator settings. PostInitializeSettings then applies rules that depend on several of those
 * settings together, and it runs last, so its values win.
 */
using System.Collections.Generic;
using System.IO;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Drawing;
using Tekla.Structures.Drawing.Tools;
using Tekla.Structures.Drawing.UI;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Plugins;
using cs_lib = cs_net_lib;

namespace RebarGroupDimension
{
	/// <summary>
	/// The first attribute registers the plug-in name; the second names the form class whose stored
	/// values arrive here as the StructureData passed to the constructor.
	/// </summary>
	[Plugin("RebarGroupDimension")]
	[PluginUserInterface("RebarGroupDimension.RebarGroupDimensionForm")]
	public class RebarGroupDimensionPlugin : DrawingPluginBase
	{
		/// <summary>
		/// Dialog values for this run. Both DefineInput and Run build their creator from this same
		/// object through InitializeRebarGroupDimensionCreator, so the two phases see identical
		/// settings.
		/// </summary>
		readonly StructureData pluginData;
	    /// <summary>
	    /// Text lookup used for the pick prompt, the error message and the words for rounds and
	    /// pieces. It is filled once in the constructor and only read afterwards.
	    /// </summary>
	    readonly Localization localization;

		/// <summary>
		/// Stores the dialog data and prepares localized texts before any other member runs, since
		/// DefineInput, Run and the settings builder all read from localization.
		/// </summary>
		public RebarGroupDimensionPlugin(StructureData data)
		{
			pluginData = data;
            localization = new Localization();
            // Starts empty and is filled by reference from the XSDATADIR advanced option two lines
            // below.
            string path = string.Empty;
            Dialogs.SetSettings(string.Empty);
            // The language is taken from the running application's "language" setting and assigned
            // before the text file is loaded.
            localization.Language = (string)Tekla.Structures.Datatype.Settings.GetValue("language");
            TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref path);
            // The fixed relative path is joined onto the data folder, so the text file is looked
            // up in the common extensions folder under that directory.
            path = System.IO.Path.Combine(path, @"environments\common\extensions\RebarGroupDimension\RebarGroupDimension.ail");
            localization.LoadFile(path);
		}

		/// <summary>
		/// Returns null when GetConnectionStatus reports no connection to the drawing side.
		/// Otherwise it returns a list that stays empty unless a point was picked in the same view
		/// as the selected reinforcement.
		/// </summary>
		public override List<DrawingPluginBase.InputDefinition> DefineInput()
		{
		    // Stays null, and is returned as null, when there is no connection.
		    List<DrawingPluginBase.InputDefinition> inputDefinitions = null;


		    DrawingHandler drawingHandler = new DrawingHandler();
		    if (drawingHandler.GetConnectionStatus())
		    {
                inputDefinitions = new List<DrawingPluginBase.InputDefinition>();
                // This creator is used here only to read the current selection; Run builds its own
                // creator from the same plugin data.
                RebarGroupDimensionCreator creator = this.InitializeRebarGroupDimensionCreator();
		        Picker picker = drawingHandler.GetPicker();
		        View tmpView = null;
                ViewBase tmpPickedView = null;
                Point pickedPoint = null;
                // Reads the selection before the user is prompted, and reports through tmpView the
                // view that the selected bars belong to.
                List<ReinforcementBase> reinforcements = creator.GetSelectedRebarGroups(out tmpView);

                try
                {
                    // The prompt text comes from the loaded text file under the key shown;
                    // pickedPoint and tmpPickedView are filled only when the pick succeeds.
                    picker.PickPoint(localization.GetText("albl_Pick_location_for_dimension_line"), out pickedPoint, out tmpPickedView);
                }
                catch (System.Exception ex)
                {
                    // A failed or interrupted pick is discarded here. tmpPickedView then stays
                    // null, so the finally block adds nothing and the caller gets an empty list.
                    ex.ToString();
                }
                finally
                {
                    // Both views must exist before they can be compared; a missing selection view
                    // or a missing pick leaves the list empty.
                    if (tmpView != null && tmpPickedView != null)
                    {
                        // A point picked in a different view than the one holding the selected
                        // bars produces no input at all, so nothing is drawn.
                        if (tmpView.IsSameDatabaseObject(tmpPickedView))
                        {
                            // The view-and-point definition goes first. Run reads inputs[0] as
                            // this pair and treats every later entry as reinforcement, so this
                            // order must be kept.
                            inputDefinitions.Add(InputDefinitionFactory.CreateInputDefinition(tmpPickedView, pickedPoint));

                            // One definition per selected bar, each tied to the selection view,
                            // which the check above has shown to be the same object as the picked
                            // view.
                            foreach (ReinforcementBase reinforcementBase in reinforcements)
                            {
                                inputDefinitions.Add(InputDefinitionFactory.CreateInputDefinition(tmpView, reinforcementBase));
                            }
                            
                        }
                    }
                }
		    }
		    return inputDefinitions;
	    }

		/// <summary>
		/// Always returns true, even after an error. Any exception raised while linking or drawing
		/// is caught and shown in a message box instead of propagating.
		/// </summary>
		public override bool Run(List<DrawingPluginBase.InputDefinition> inputs)
		{
			try
			{
				// An empty list, for example from a pick in the wrong view, skips all work without
				// any message.
				if (inputs.Count > 0)
				{
					// The as-cast gives null when the stored view base is not a View; the null
					// check before drawing then skips creation.
					View view = InputDefinitionFactory.GetView(inputs[0]) as View;
					// Assigned to a static property before any bar is read, so later code that
					// reads Tools.View sees this run's view.
					Tools.View = view;
					Point point = InputDefinitionFactory.GetPoint(inputs[0]);
					List<ReinforcementLinkObject> linkObjs = new List<ReinforcementLinkObject>();
					ReinforcementGroup reinforcementGroup = null;
					ReinforcementSingle reinforcementSingle = null;
					ReinforcementSetGroup reinforcementSetGroup = null;
					// Model IDs already linked. They stop the same model bar from being
					// dimensioned twice when it is repeated in the inputs, or when it is selected
					// on its own and also as part of a set.
					List<int> selectedModelIds = new List<int>();
					Tekla.Structures.Model.Model model = new Tekla.Structures.Model.Model();
					// Starts at 1 because index 0 holds the view and point rather than
					// reinforcement.
					for (int i = 1; i < inputs.Count; i++)
					{
						DrawingObject rebarObj = InputDefinitionFactory.GetDrawingObject(inputs[i]);
						// The three type checks are separate ifs, so an object matching one branch
						// is also tested against the others.
						if (rebarObj is ReinforcementGroup)
						{
							reinforcementGroup = rebarObj as ReinforcementGroup;
							// A drawing group that repeats an already linked model ID is skipped.
							// For example, inputs with IDs 50, 50 and 61 give two links, for 50
							// and 61.
							Tekla.Structures.Identifier id = reinforcementGroup.ModelIdentifier;
							if (!selectedModelIds.Contains(id.ID))
							{
								ReinforcementLinkObject link = new ReinforcementLinkObject();
								link.ReinforcementType = ReinforcementType.RebarGroup;
								link.DrawingReinforcementGroup = reinforcementGroup;
								Tekla.Structures.Model.RebarGroup modelRebarGroup = (model.SelectModelObject(id) as Tekla.Structures.Model.RebarGroup);
								// The model group is passed through
								// cs_lib.Model.ConvertToExactSpacingsDistribution, and the
								// returned object is stored on the link.
								link.ModelRebarGroup = cs_lib.Model.ConvertToExactSpacingsDistribution(modelRebarGroup);
								linkObjs.Add(link);
								selectedModelIds.Add(id.ID);
							}
						}
						if (rebarObj is ReinforcementSingle)
						{
							reinforcementSingle = rebarObj as ReinforcementSingle;
							Tekla.Structures.Identifier id = reinforcementSingle.ModelIdentifier;
							if (!selectedModelIds.Contains(id.ID))
							{
								ReinforcementLinkObject link = new ReinforcementLinkObject();
								link.ReinforcementType = ReinforcementType.SingleRebar;
								link.DrawingReinforcementSingle = reinforcementSingle;
								// Single bars are stored as selected, with no conversion, under
								// the SingleRebar type.
								link.ModelSingleRebar = (model.SelectModelObject(id) as Tekla.Structures.Model.SingleRebar);
								linkObjs.Add(link);
								selectedModelIds.Add(id.ID);
							}
						}
						if (rebarObj is ReinforcementSetGroup)
						{
							reinforcementSetGroup = rebarObj as ReinforcementSetGroup;
							// A set group carries several model identifiers, one per member bar;
							// when there are none, the group is ignored.
							List<Identifier> identifiers = reinforcementSetGroup.GetModelIdentifiers();
							if (identifiers.Count > 0)
							{
								// Only the first member is used to find the owning RebarSet that
								// is stored on the link.
								Tekla.Structures.Model.SingleRebar singleRebar = (model.SelectModelObject(identifiers[0]) as Tekla.Structures.Model.SingleRebar);
								Tekla.Structures.Model.RebarSet rebarSet = singleRebar.GetRebarSet();
								Tekla.Structures.Identifier rebarSetId = rebarSet.Identifier;
								ReinforcementLinkObject link = new ReinforcementLinkObject();
								link.ReinforcementType = ReinforcementType.RebarSet;
								link.ModelReinforcement = rebarSet;
								link.DrawingReinforcementSetGroup = reinforcementSetGroup;
								// Members are deduplicated one by one against every bar linked so
								// far. For example, members 11, 12 and 13, where 12 was already
								// linked as a single bar, add only 11 and 13.
								for (int j = 0; j < identifiers.Count; j++)
								{
									Tekla.Structures.Model.SingleRebar tmpSingleRebar = model.SelectModelObject(identifiers[j]) as Tekla.Structures.Model.SingleRebar;
									if (!selectedModelIds.Contains(tmpSingleRebar.Identifier.ID))
									{
										link.ModelSingleRebarsFromRebarSet.Add(tmpSingleRebar);
										selectedModelIds.Add(tmpSingleRebar.Identifier.ID);
									}
								}
								// The link is added even when every member was already taken. In
								// that case its member list receives nothing from this loop.
								linkObjs.Add(link);
							}
						}
					}
					// Select loads the view's current data; drawing happens only when the view is
					// a View and that load succeeds.
					if (view != null && view.Select())
					{
						// A new creator is configured here from pluginData instead of reusing the
						// one from DefineInput, because that one belonged to the input phase.
						RebarGroupDimensionCreator creator = this.InitializeRebarGroupDimensionCreator();
						creator.CreateStirrupDimIntoView(view, point, linkObjs);
					}
				}
			}
			catch (System.Exception exception)
			{
                // The message combines the localized error title with the exception message and
                // its inner exception, so callers never see the failure as a return value.
                System.Windows.Forms.MessageBox.Show(localization.GetText("albl_Error_in_plugin") + "\n\n" + exception.Message + "\n" + exception.InnerException);
			}
			return true;
		}

		/// <summary>
		/// Maps a dialog list index to a symbol library name. An index of 2 with three libraries
		/// returns the third name. With no libraries, or with an index outside 0 to Count-1, it
		/// returns an empty string.
		/// </summary>
		private string GetSymbolFileNameStringByComboCoxIndex(int comboBoxIndex)
        {
            string symbolString = string.Empty;
            // The argument true is passed straight to SymbolLibrary.GetSymbolLibraries; the list
            // order is what gives each dialog index its meaning.
            StringList symbolLibraries = SymbolLibrary.GetSymbolLibraries(true);
            if (symbolLibraries == null || symbolLibraries.Count < 1)
            {
                return symbolString;
            }
            // Guards the array access below, so a stale index saved for a longer library list
            // cannot throw.
            if (comboBoxIndex < 0 || comboBoxIndex >= symbolLibraries.Count)
            {
                return symbolString;
            }
            string[] libraries = symbolLibraries.ToArray();
            symbolString = libraries[comboBoxIndex];
            return symbolString;
        }
        //Initialize Settings
        private RebarGroupDimensionCreator InitializeRebarGroupDimensionCreator()
        {
            // Turns every stored dialog value into creator settings. Most unset values either
            // leave the creator's own value untouched or get a fixed fallback. Its last two steps,
            // InitializeAttributes and then PostInitializeSettings, must stay last, because the
            // post step reads and overrides values set here.
            RebarGroupDimensionCreator creator = new RebarGroupDimensionCreator();
            // Both words are looked up now but applied only further down, after the check for
            // untranslated keys.
            string roundsText = localization.GetText("albl_Rounds");
            string pcsText = localization.GetText("albl_Pcs");
            // Copied as stored, with no default check.
            creator.BaseSettings.CenterToCenterTextPart = this.pluginData.CenterToCenterSeparator;
            // Codes 1–5 give normal annotations and 6–10 radial ones. Any other code, including
            // unset, gives NoDimensionSets with normal label orientation.
            if (this.pluginData.AnnotationType == 1)
            {
                creator.BaseSettings.AnnotationType = AnnotationTypes.DimlinesOnly;
                creator.BaseSettings.LabelOrientationSourceType = LabelOrientationSourceType.Normal;
            }
            else if (this.pluginData.AnnotationType == 2)
            {
                creator.BaseSettings.AnnotationType = AnnotationTypes.DimlinesBetween;
                creator.BaseSettings.LabelOrientationSourceType = LabelOrientationSourceType.Normal;
            }
            else if (this.pluginData.AnnotationType == 3)
            {
                creator.BaseSettings.AnnotationType = AnnotationTypes.DimlinesBetweenLeft;
                creator.BaseSettings.LabelOrientationSourceType = LabelOrientationSourceType.Normal;
            }
            else if (this.pluginData.AnnotationType == 4)
            {
                creator.BaseSettings.AnnotationType = AnnotationTypes.DimlinesBetweenRight;
                creator.BaseSettings.LabelOrientationSourceType = LabelOrientationSourceType.Normal;
            }
            else if (this.pluginData.AnnotationType == 5)
            {
                creator.BaseSettings.AnnotationType = AnnotationTypes.DimlinesAll;
                creator.BaseSettings.LabelOrientationSourceType = LabelOrientationSourceType.Normal;
            }
            else if (this.pluginData.AnnotationType == 6)
            {
                creator.BaseSettings.AnnotationType = AnnotationTypes.DimlinesOnlyRadialLines;
                creator.BaseSettings.LabelOrientationSourceType = LabelOrientationSourceType.Radial;
            }
            else if (this.pluginData.AnnotationType == 7)
            {
                creator.BaseSettings.AnnotationType = AnnotationTypes.DimlinesBetweenRadialLines;
                creator.BaseSettings.LabelOrientationSourceType = LabelOrientationSourceType.Radial;
            }
            else if (this.pluginData.AnnotationType == 8)
            {
                creator.BaseSettings.AnnotationType = AnnotationTypes.DimlinesBetweenLeftRadialLines;
                creator.BaseSettings.LabelOrientationSourceType = LabelOrientationSourceType.Radial;
            }
            else if (this.pluginData.AnnotationType == 9)
            {
                creator.BaseSettings.AnnotationType = AnnotationTypes.DimlinesBetweenRightRadialLines;
                creator.BaseSettings.LabelOrientationSourceType = LabelOrientationSourceType.Radial;
            }
            else if (this.pluginData.AnnotationType == 10)
            {
                creator.BaseSettings.AnnotationType = AnnotationTypes.DimlinesAllRadialLines;
                creator.BaseSettings.LabelOrientationSourceType = LabelOrientationSourceType.Radial;
            }
            else
            {
                creator.BaseSettings.AnnotationType = AnnotationTypes.NoDimensionSets;
                creator.BaseSettings.LabelOrientationSourceType = LabelOrientationSourceType.Normal;
            }
            // Only the orientation family chosen above is configured. For normal labels, codes 1–3
            // select PerpendBelow, AngledPos and AngledNeg, and any other code selects
            // ParallelBelow. The radial orientation is then left at whatever value the creator
            // already holds.
            if (creator.BaseSettings.LabelOrientationSourceType == LabelOrientationSourceType.Normal)
            {
                if (this.pluginData.NormalDirectionType == 1)
                {
                    creator.BaseSettings.NormalLabelOrientationType = NormalLabelOrientationType.PerpendBelow;
                }
                else if (this.pluginData.NormalDirectionType == 2)
                {
                    creator.BaseSettings.NormalLabelOrientationType = NormalLabelOrientationType.AngledPos;
                }
                else if (this.pluginData.NormalDirectionType == 3)
                {
                    creator.BaseSettings.NormalLabelOrientationType = NormalLabelOrientationType.AngledNeg;
                }
                else
                {
                    creator.BaseSettings.NormalLabelOrientationType = NormalLabelOrientationType.ParallelBelow;
                }
            }
            else if (creator.BaseSettings.LabelOrientationSourceType == LabelOrientationSourceType.Radial)
            {
                // Codes 1–7 select the circle-based orientations, which PostInitializeSettings
                // later treats specially by zeroing the first line spacings. Codes 8–11 select the
                // plain orientations. Any other code, including unset, selects
                // CircleParallelBelow, which is outside that special group.
                if (pluginData.RadialDirectionType == 1)
                {
                    creator.BaseSettings.RadialLabelOrientationType = RadialLabelOrientationType.CircleParallelBehind;
                }
                else if (pluginData.RadialDirectionType == 2)
                {
                    creator.BaseSettings.RadialLabelOrientationType = RadialLabelOrientationType.CircleParallelBefore;
                }
                else if (pluginData.RadialDirectionType == 3)
                {
                    creator.BaseSettings.RadialLabelOrientationType = RadialLabelOrientationType.CirclePerpendBelow;
                }
                else if (pluginData.RadialDirectionType == 4)
                {
                    creator.BaseSettings.RadialLabelOrientationType = RadialLabelOrientationType.CircleAngledNeg;
                }
                else if (pluginData.RadialDirectionType == 5)
                {
                    creator.BaseSettings.RadialLabelOrientationType = RadialLabelOrientationType.CircleAngledPos;
                }
                else if (pluginData.RadialDirectionType == 6)
                {
                    creator.BaseSettings.RadialLabelOrientationType = RadialLabelOrientationType.CircleHorizontal;
                }
                else if (pluginData.RadialDirectionType == 7)
                {
                    creator.BaseSettings.RadialLabelOrientationType = RadialLabelOrientationType.CircleVertical;
                }

                else if (pluginData.RadialDirectionType == 8)
                {
                    creator.BaseSettings.RadialLabelOrientationType = RadialLabelOrientationType.ParallelBelow;
                }
                else if (pluginData.RadialDirectionType == 9)
                {
                    creator.BaseSettings.RadialLabelOrientationType = RadialLabelOrientationType.PerpendBelow;
                }
                else if (pluginData.RadialDirectionType == 10)
                {
                    creator.BaseSettings.RadialLabelOrientationType = RadialLabelOrientationType.AngledNeg;
                }
                else if (pluginData.RadialDirectionType == 11)
                {
                    creator.BaseSettings.RadialLabelOrientationType = RadialLabelOrientationType.AngledPos;
                }
                else
                {
                    creator.BaseSettings.RadialLabelOrientationType = RadialLabelOrientationType.CircleParallelBelow;
                }
            }
            // The three style names are copied only when set; otherwise the creator keeps its own
            // values.
            if (!this.IsDefaultValue(this.pluginData.DimLinePorperties))
            {
                creator.BaseSettings.DimLinePorperties = this.pluginData.DimLinePorperties;
            }
            if (!this.IsDefaultValue(this.pluginData.NoteTextProperties))
            {
                creator.BaseSettings.NoteTextProperties = this.pluginData.NoteTextProperties;
            }
            if (!this.IsDefaultValue(this.pluginData.PosTextProperties))
            {
                creator.BaseSettings.NumberMarkProperties = this.pluginData.PosTextProperties;
            }
            // Every lookup key here starts with "albl". A returned text that still starts with it
            // is treated as untranslated and is not applied, so the creator keeps its built-in
            // words.
            if (!roundsText.StartsWith("albl"))
            {
                creator.BaseSettings.TextPartRounds = roundsText;
            }
            if (!pcsText.StartsWith("albl"))
            {
                creator.BaseSettings.TextPartPieces = pcsText;
            }
            // The angle text is read with en-US number rules, so "30.5" gives 30.5 on any system
            // locale. Text that cannot be parsed keeps 45, and an unset value also gives 45.
            if (!this.IsDefaultValue(this.pluginData.NoteAngleString))
            {
                double value = 45;
                try
                {
                    System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US");
                    double angleString = System.Convert.ToDouble(this.pluginData.NoteAngleString, provider);
                    value = angleString;
                }
                catch (System.Exception ex)
                {
                    ex.ToString();
                }
                creator.BaseSettings.TextRotationAngle = value;
            }
            else
            {
                creator.BaseSettings.TextRotationAngle = 45;
            }
            // Both item lists are copied as stored; PostInitializeSettings later scans
            // MarkItemsCollection for the position item.
            creator.BaseSettings.MarkItemsCollection = this.pluginData.MarkItemsCollection;
            creator.BaseSettings.NumberMarkItemsCollection = this.pluginData.NumberMarkItemsCollection;
            // Codes 1–5 select the listed vertical-line types; any other code, including unset,
            // selects Type1Full.
            if (this.pluginData.VLinesToRebarsType == 1)
            {
                creator.BaseSettings.VLinesToRebarTypeTypes = VLinesToRebarTypeTypes.Type1Border;
            }
            else if (this.pluginData.VLinesToRebarsType == 2)
            {
                creator.BaseSettings.VLinesToRebarTypeTypes = VLinesToRebarTypeTypes.Type2Full;
            }
            else if (this.pluginData.VLinesToRebarsType == 3)
            {
                creator.BaseSettings.VLinesToRebarTypeTypes = VLinesToRebarTypeTypes.Type2Border;
            }
            else if (this.pluginData.VLinesToRebarsType == 4)
            {
                creator.BaseSettings.VLinesToRebarTypeTypes = VLinesToRebarTypeTypes.Type3Full;
            }
            else if (this.pluginData.VLinesToRebarsType == 5)
            {
                creator.BaseSettings.VLinesToRebarTypeTypes = VLinesToRebarTypeTypes.Type3Border;
            }
            else
            {
                creator.BaseSettings.VLinesToRebarTypeTypes = VLinesToRebarTypeTypes.Type1Full;
            }
            // Conversion failures fall back to group number 0 instead of stopping the
            // configuration.
            try
            {
                int value = System.Convert.ToInt32(this.pluginData.GroupNumber);
                creator.BaseSettings.GroupNumber = value;
            }
            catch
            {
                creator.BaseSettings.GroupNumber = 0;
            }
            // The flag is inverted: only code 1 turns position-taking off, and every other value,
            // including unset and 0, turns it on.
            if (this.pluginData.RebarPositionsTakeInDimline == 1)
            {
                creator.BaseSettings.RebarPositionsTakeInTheDimline = false;
            }
            else
            {
                creator.BaseSettings.RebarPositionsTakeInTheDimline = true;
            }
            // Code 1 selects an ellipse and code 2 a rectangle; anything else, including unset,
            // selects a circle.
            if (this.pluginData.PositionNumberFrameType == 1)
            {
                creator.BaseSettings.PositionNumberFrameType = PositionNumberFrameType.Ellipse;
            }
            else if (this.pluginData.PositionNumberFrameType == 2)
            {
                creator.BaseSettings.PositionNumberFrameType = PositionNumberFrameType.Rectangular;
            }
            else
            {
                creator.BaseSettings.PositionNumberFrameType = PositionNumberFrameType.Circle;
            }
            // The colour is resolved through the form's combo-box index mapping, and only when a
            // value is set; otherwise the creator's colour stays.
            if (!this.IsDefaultValue(this.pluginData.PositionNumberFrameColor))
            {
                creator.BaseSettings.PositionNumberFrameColor = RebarGroupDimensionForm.
                    GetTeklaColourByComboboxIndex(this.pluginData.PositionNumberFrameColor);
            }
            // Code 1 and code 2 select the part-intersection counting methods; anything else,
            // including unset, selects GroupDirectionExtrema.
            if (this.pluginData.PartExtremaType == 1)
            {
                creator.BaseSettings.ExtremaCountingMethodType = ExtremaCountType.GroupDirectionPartIntersect;
            }
            else if (this.pluginData.PartExtremaType == 2)
            {
                creator.BaseSettings.ExtremaCountingMethodType = ExtremaCountType.GroupDirectionPartIntersectOpenings;
            }
            else
            {
                creator.BaseSettings.ExtremaCountingMethodType = ExtremaCountType.GroupDirectionExtrema;
            }
            // Same inverted rule as the position flag: only code 1 gives false.
            if (this.pluginData.IrregularSpacesAsSeparateGroups == 1)
            {
                creator.BaseSettings.IrregularSpacesAsSeparateGroups = false;
            }
            else
            {
                creator.BaseSettings.IrregularSpacesAsSeparateGroups = true;
            }
            // When the normal direction code is unset, any set first-line spacing is copied, even
            // zero or negative. Once a direction code is set, only positive values are copied. For
            // example, -2 is used in the first case and ignored in the second.
            if (this.IsDefaultValue(this.pluginData.NormalDirectionType))
            {
                if (!this.IsDefaultValue(this.pluginData.FirstSpacingAboveDimline))
                {
                    creator.BaseSettings.FirstLineSpacingAboveDimline = this.pluginData.FirstSpacingAboveDimline;
                }
                if (!this.IsDefaultValue(this.pluginData.FirstSpacingBelowDimline))
                {
                    creator.BaseSettings.FirstLineSpacingBelowDimline = this.pluginData.FirstSpacingBelowDimline;
                }
            }
            else
            {
                if (!this.IsDefaultValue(this.pluginData.FirstSpacingAboveDimline) &&
                    this.pluginData.FirstSpacingAboveDimline > 0)
                {
                    creator.BaseSettings.FirstLineSpacingAboveDimline = this.pluginData.FirstSpacingAboveDimline;
                }
                if (!this.IsDefaultValue(this.pluginData.FirstSpacingBelowDimline) &&
                    this.pluginData.FirstSpacingBelowDimline > 0)
                {
                    creator.BaseSettings.FirstLineSpacingBelowDimline = this.pluginData.FirstSpacingBelowDimline;
                }
            }
            // Only positive spacing values replace the creator's default.
            if (!this.IsDefaultValue(this.pluginData.TextSpacing) && this.pluginData.TextSpacing > 0)
            {
                creator.BaseSettings.NextLineSpacing = this.pluginData.TextSpacing;
            }
            // Only code 1 selects spacing by dimension; unset and any other code select
            // SpaceBelow.
            if (!this.IsDefaultValue(this.pluginData.LineSpacingType) && this.pluginData.LineSpacingType == 1)
            {
                creator.BaseSettings.DimLineSpacing = DimLineSpacingType.Dimension;
            }
            else
            {
                creator.BaseSettings.DimLineSpacing = DimLineSpacingType.SpaceBelow;
            }
            // An unset value gives a free space of 3. Any set value, including 0, is used as
            // stored.
            if (this.IsDefaultValue(this.pluginData.LineSpacing))
            {
                creator.BaseSettings.FreeSpace = 3;
            }
            else
            {
                creator.BaseSettings.FreeSpace = this.pluginData.LineSpacing;
            }
            // These three choices are fixed and not driven by the dialog.
            creator.BaseSettings.GroupDimensionLineSize = WhichGroupRangeItemType.FirstGroup;
            creator.BaseSettings.RebarRepresentationInGroup = WhichGroupRangeItemType.FirstGroup;
            creator.BaseSettings.GroupingToleranceMeasureType = GroupingToleranceMeasuringType.RebarDistance;
            // The tolerance is copied only when it is set and positive; otherwise the creator's
            // default stays.
            if (!this.IsDefaultValue(this.pluginData.DeltaTolerance) && this.pluginData.DeltaTolerance > 0)
            {
                creator.BaseSettings.GroupingDeltaTolerance = this.pluginData.DeltaTolerance;
            }
            // A zero offset, as judged by cs_lib.Compare.NE, leaves the creator's offset in place.
            if (!this.IsDefaultValue(this.pluginData.TextOffsetDimline) &&
                cs_lib.Compare.NE(this.pluginData.TextOffsetDimline, 0))
            {
                creator.BaseSettings.TextOffsetDimline = this.pluginData.TextOffsetDimline;
            }
            // Codes 1–4 select left, right, top and down placement of the position number; any
            // other code, including unset, means no position number.
            if (this.pluginData.PlacingPositionNumberType == 1)
            {
                creator.BaseSettings.PlaceNoteTextPositionNumberType = PlaceNotePositionNumberType.
                    PositionNumberLeft;
            }
            else if (this.pluginData.PlacingPositionNumberType == 2)
            {
                creator.BaseSettings.PlaceNoteTextPositionNumberType = PlaceNotePositionNumberType.
                    PositionNumberRight;
            }
            else if (this.pluginData.PlacingPositionNumberType == 3)
            {
                creator.BaseSettings.PlaceNoteTextPositionNumberType = PlaceNotePositionNumberType.
                    PositionNumberTop;
            }
            else if (this.pluginData.PlacingPositionNumberType == 4)
            {
                creator.BaseSettings.PlaceNoteTextPositionNumberType = PlaceNotePositionNumberType.
                    PositionNumberDown;
            }
            else
            {
                creator.BaseSettings.PlaceNoteTextPositionNumberType = PlaceNotePositionNumberType.Not;
            }
            //With Data
            if (!this.IsDefaultValue(this.pluginData.CB1nv))
            {
                // For this value and the two that follow, the stored integer is cast directly to
                // the enum, so its number must equal an enum member. An unset value gives Empty.
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingLineDistanceToType = (RebarGroupLineDistanceTypes)this.pluginData.CB1nv;
            }
            else
            {
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingLineDistanceToType = RebarGroupLineDistanceTypes.Empty;
            }
            if (!this.IsDefaultValue(this.pluginData.CB1))
            {
                creator.DimlineMarkingSetting.RebarLineSettingLineDistanceToType = (RebarGroupLineDistanceTypes)this.pluginData.CB1;
            }
            else
            {
                creator.DimlineMarkingSetting.RebarLineSettingLineDistanceToType = RebarGroupLineDistanceTypes.Empty;
            }
            if (!this.IsDefaultValue(this.pluginData.CB2))
            {
                creator.DimlineMarkingSetting.GroupLineSettingLineDistanceToType = (RebarGroupLineDistanceTypes)this.pluginData.CB2;
            }
            else
            {
                creator.DimlineMarkingSetting.GroupLineSettingLineDistanceToType = RebarGroupLineDistanceTypes.Empty;
            }
            // Unlike the three values above, these two have no fallback: when unset, the creator's
            // own values stay. The lines-to-rebars choice can be overwritten later for radial
            // annotation types.
            if (!this.IsDefaultValue(this.pluginData.CB3))
            {
                creator.DimlineMarkingSetting.ConcreteLineSettingLineDistanceToType = (ConcreteLineDistanceToTypeTypes)this.pluginData.CB3;
            }

            if (!this.IsDefaultValue(this.pluginData.CB4))
            {
                creator.DimlineMarkingSetting.RebarLineSettingsDrawLinesToRebasTypes = (DrawLinesToRebasTypesTypes)this.pluginData.CB4;
            }


            // Each of the four line-setting items, for bars not visualized, visualized bars,
            // groups and concrete, follows the same pattern. Distances default to 0 and symbol
            // numbers to 0. Colours, line type and symbol height change only when set.
            if (!this.IsDefaultValue(this.pluginData.OverLineDistanceRNotVisualized))
            {
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingItem.DistanceAboveDimlineValue = this.pluginData.OverLineDistanceRNotVisualized;
            }
            else
            {
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingItem.DistanceAboveDimlineValue = 0;
            }
            if (!this.IsDefaultValue(this.pluginData.UnderLineDistanceRNotVisualized))
            {
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingItem.DistanceBelowDimlineValue = this.pluginData.UnderLineDistanceRNotVisualized;
            }
            else
            {
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingItem.DistanceBelowDimlineValue = 0;
            }
            if (!this.IsDefaultValue(this.pluginData.DimLineColourRNotVisualized))
            {
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingItem.LineColor = RebarGroupDimensionForm.
                    GetTeklaColourByComboboxIndex(this.pluginData.DimLineColourRNotVisualized);
            }
            if (!this.IsDefaultValue(this.pluginData.LineTypeRNotVisulized))
            {
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingItem.LineType =
                    (LineTypes)this.pluginData.LineTypeRNotVisulized;
            }
            // An unset file index falls back to index 0, the first library. An index with no
            // matching library gives an empty source name.
            if (!this.IsDefaultValue(this.pluginData.SymbolFileIndexRNotVisualized))
            {
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingItem.SymbolSourceName =
                    this.GetSymbolFileNameStringByComboCoxIndex(this.pluginData.SymbolFileIndexRNotVisualized);
            }
            else
            {
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingItem.SymbolSourceName =
                    this.GetSymbolFileNameStringByComboCoxIndex(0);
            }
            if (!this.IsDefaultValue(this.pluginData.SymbolSymbolIndexRNotVisualized))
            {
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingItem.SymbolNumber =
                    this.pluginData.SymbolSymbolIndexRNotVisualized;
            }
            else
            {
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingItem.SymbolNumber = 0;
            }
            if (!this.IsDefaultValue(this.pluginData.SymbolColourRNotVisualized))
            {
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingItem.SymbolColour = RebarGroupDimensionForm.
                    GetTeklaColourByComboboxIndex(this.pluginData.SymbolColourRNotVisualized);
            }
            if (!this.IsDefaultValue(this.pluginData.SymbolHeightRNotVisualized))
            {
                creator.DimlineMarkingSetting.NotVisualizedRebarLineSettingItem.SymbolHeight =
                    this.pluginData.SymbolHeightRNotVisualized;
            }
            
            // Same pattern for visualized bars.
            if (!this.IsDefaultValue(this.pluginData.OverLineDistanceR))
            {
                creator.DimlineMarkingSetting.VisualizedRebarLineSettingItem.DistanceAboveDimlineValue = this.pluginData.OverLineDistanceR;
            }
            else
            {
                creator.DimlineMarkingSetting.VisualizedRebarLineSettingItem.DistanceAboveDimlineValue = 0;
            }
            if (!this.IsDefaultValue(this.pluginData.UnderLineDistanceR))
            {
                creator.DimlineMarkingSetting.VisualizedRebarLineSettingItem.DistanceBelowDimlineValue = this.pluginData.UnderLineDistanceR;
            }
            else
            {
                creator.DimlineMarkingSetting.VisualizedRebarLineSettingItem.DistanceBelowDimlineValue = 0;
            }
            if (!this.IsDefaultValue(this.pluginData.DimLineColourR))
            {
                creator.DimlineMarkingSetting.VisualizedRebarLineSettingItem.LineColor = RebarGroupDimensionForm.
                    GetTeklaColourByComboboxIndex(this.pluginData.DimLineColourR);
            }
            if (!this.IsDefaultValue(this.pluginData.LineTypeR))
            {
                creator.DimlineMarkingSetting.VisualizedRebarLineSettingItem.LineType =
                    (LineTypes)this.pluginData.LineTypeR;
            }
            // Same library lookup and fallback as for bars that are not visualized.
            if (!this.IsDefaultValue(this.pluginData.SymbolFileIndexR))
            {
                creator.DimlineMarkingSetting.VisualizedRebarLineSettingItem.SymbolSourceName =
                    this.GetSymbolFileNameStringByComboCoxIndex(this.pluginData.SymbolFileIndexR);
            }
            else
            {
                creator.DimlineMarkingSetting.VisualizedRebarLineSettingItem.SymbolSourceName =
                    this.GetSymbolFileNameStringByComboCoxIndex(0);
            }
            if (!this.IsDefaultValue(this.pluginData.SymbolSymbolIndexR))
            {
                creator.DimlineMarkingSetting.VisualizedRebarLineSettingItem.SymbolNumber =
                    this.pluginData.SymbolSymbolIndexR;
            }
            else
            {
                creator.DimlineMarkingSetting.VisualizedRebarLineSettingItem.SymbolNumber = 0;
            }
            if (!this.IsDefaultValue(this.pluginData.SymbolColourR))
            {
                creator.DimlineMarkingSetting.VisualizedRebarLineSettingItem.SymbolColour =
                    RebarGroupDimensionForm.
                    GetTeklaColourByComboboxIndex(this.pluginData.SymbolColourR);
            }
            if (!this.IsDefaultValue(this.pluginData.SymbolHeightR))
            {
                creator.DimlineMarkingSetting.VisualizedRebarLineSettingItem.SymbolHeight = this.pluginData.SymbolHeightR;
            }
            // Same pattern for group lines.
            if (!this.IsDefaultValue(this.pluginData.OverLineDistanceG))
            {
                creator.DimlineMarkingSetting.GroupLineSettingItem.DistanceAboveDimlineValue = this.pluginData.OverLineDistanceG;
            }
            else
            {
                creator.DimlineMarkingSetting.GroupLineSettingItem.DistanceAboveDimlineValue = 0;
            }
            if (!this.IsDefaultValue(this.pluginData.UnderLineDistanceG))
            {
                creator.DimlineMarkingSetting.GroupLineSettingItem.DistanceBelowDimlineValue = this.pluginData.UnderLineDistanceG;
            }
            else
            {
                creator.DimlineMarkingSetting.GroupLineSettingItem.DistanceBelowDimlineValue = 0;
            }
            if (!this.IsDefaultValue(this.pluginData.DimLineColourG))
            {
                creator.DimlineMarkingSetting.GroupLineSettingItem.LineColor = RebarGroupDimensionForm.
                    GetTeklaColourByComboboxIndex(this.pluginData.DimLineColourG);
            }
            if (!this.IsDefaultValue(this.pluginData.LineTypeG))
            {
                creator.DimlineMarkingSetting.GroupLineSettingItem.LineType =
                    (LineTypes)this.pluginData.LineTypeG;
            }
            if (!this.IsDefaultValue(this.pluginData.SymbolFileIndexG))
            {
                creator.DimlineMarkingSetting.GroupLineSettingItem.SymbolSourceName =
                    this.GetSymbolFileNameStringByComboCoxIndex(this.pluginData.SymbolFileIndexG);
            }
            else
            {
                creator.DimlineMarkingSetting.GroupLineSettingItem.SymbolSourceName =
                    this.GetSymbolFileNameStringByComboCoxIndex(0);
            }
            if (!this.IsDefaultValue(this.pluginData.SymbolSymbolIndexG))
            {
                creator.DimlineMarkingSetting.GroupLineSettingItem.SymbolNumber = this.pluginData.SymbolSymbolIndexG;
            }
            else
            {
                creator.DimlineMarkingSetting.GroupLineSettingItem.SymbolNumber = 0;
            }
            if (!this.IsDefaultValue(this.pluginData.SymbolColourG))
            {
                creator.DimlineMarkingSetting.GroupLineSettingItem.SymbolColour = RebarGroupDimensionForm.
                    GetTeklaColourByComboboxIndex(this.pluginData.SymbolColourG);
            }
            if (!this.IsDefaultValue(this.pluginData.SymbolHeightG))
            {
                creator.DimlineMarkingSetting.GroupLineSettingItem.SymbolHeight = this.pluginData.SymbolHeightG;
            }
            // Same pattern for concrete lines.
            if (!this.IsDefaultValue(this.pluginData.OverLineDistanceC))
            {
                creator.DimlineMarkingSetting.ConcreteLineSettingItem.DistanceAboveDimlineValue = this.pluginData.OverLineDistanceC;
            }
            else
            {
                creator.DimlineMarkingSetting.ConcreteLineSettingItem.DistanceAboveDimlineValue = 0;
            }
            if (!this.IsDefaultValue(this.pluginData.UnderLineDistanceC))
            {
                creator.DimlineMarkingSetting.ConcreteLineSettingItem.DistanceBelowDimlineValue = this.pluginData.UnderLineDistanceC;
            }
            else
            {
                creator.DimlineMarkingSetting.ConcreteLineSettingItem.DistanceBelowDimlineValue = 0;
            }
            if (!this.IsDefaultValue(this.pluginData.DimLineColourC))
            {
                creator.DimlineMarkingSetting.ConcreteLineSettingItem.LineColor = RebarGroupDimensionForm.
                    GetTeklaColourByComboboxIndex(this.pluginData.DimLineColourC);
            }
            if (!this.IsDefaultValue(this.pluginData.LineTypeC))
            {
                creator.DimlineMarkingSetting.ConcreteLineSettingItem.LineType =
                    (LineTypes)this.pluginData.LineTypeC;
            }
            // Same library lookup as the other three items; index 0 is used when unset.
            if (!this.IsDefaultValue(this.pluginData.SymbolFileIndexC))
            {
                creator.DimlineMarkingSetting.ConcreteLineSettingItem.SymbolSourceName =
                    this.GetSymbolFileNameStringByComboCoxIndex(this.pluginData.SymbolFileIndexC);
            }
            else
            {
                creator.DimlineMarkingSetting.ConcreteLineSettingItem.SymbolSourceName =
                    this.GetSymbolFileNameStringByComboCoxIndex(0);
            }
            if (!this.IsDefaultValue(this.pluginData.SymbolSymbolIndexC))
            {
                creator.DimlineMarkingSetting.ConcreteLineSettingItem.SymbolNumber =
                    this.pluginData.SymbolSymbolIndexC;
            }
            else
            {
                creator.DimlineMarkingSetting.ConcreteLineSettingItem.SymbolNumber = 0;
            }
            if (!this.IsDefaultValue(this.pluginData.SymbolColourC))
            {
                creator.DimlineMarkingSetting.ConcreteLineSettingItem.SymbolColour = RebarGroupDimensionForm.
                    GetTeklaColourByComboboxIndex(this.pluginData.SymbolColourC);
            }
            if (!this.IsDefaultValue(this.pluginData.SymbolHeightC))
            {
                creator.DimlineMarkingSetting.ConcreteLineSettingItem.SymbolHeight =
                    this.pluginData.SymbolHeightC;
            }

            //Extra notes data


            if (this.IsDefaultValue(this.pluginData.ExtraMarkInFrontActive) || this.pluginData.ExtraMarkInFrontActive == 0)
            {
                // An unset attribute or the dialog's "Yes" (index 0) enables the front mark; "No"
                // disables it.
                creator.BaseSettings.ExtraMarkAtFrontDimensionlineEnabled = true;
            }
            else
            {
                creator.BaseSettings.ExtraMarkAtFrontDimensionlineEnabled = false;
            }
            if (this.IsDefaultValue(this.pluginData.ExtraMarkBehindActive) || this.pluginData.ExtraMarkBehindActive == 0)
            {
                // The same rule applies behind.
                creator.BaseSettings.ExtraMarkBehindDimensionlineEnabled = true;
            }
            else
            {
                creator.BaseSettings.ExtraMarkBehindDimensionlineEnabled = false;
            }
            // Unset text and position-number property names fall back to "standard", both in front
            // of and behind the line.
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkInFrontTextProperties))
            {
                creator.BaseSettings.ExtraMarksAtBeginTextProperties =
                    this.pluginData.ExtraMarkInFrontTextProperties;
            }
            else
            {
                creator.BaseSettings.ExtraMarksAtBeginTextProperties = "standard";
            }
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkBehindTextProperties))
            {
                creator.BaseSettings.ExtraMarksBehindTextProperties =
                    this.pluginData.ExtraMarkBehindTextProperties;
            }
            else
            {
                creator.BaseSettings.ExtraMarksBehindTextProperties = "standard";
            }
            // Codes 0, 1 and 2 select none, left and right. A set value outside those codes
            // matches no branch, so the creator's current value stays. Unset gives none.
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkInFrontPlacingType))
            {
                if (this.pluginData.ExtraMarkInFrontPlacingType == 0)
                {
                    creator.BaseSettings.ExtraMarksAtBeginPositionPlaceType = PlaceNotePositionNumberType.Not;
                }

                if (this.pluginData.ExtraMarkInFrontPlacingType == 1)
                {
                    creator.BaseSettings.ExtraMarksAtBeginPositionPlaceType =
                        PlaceNotePositionNumberType.PositionNumberLeft;
                }

                if (this.pluginData.ExtraMarkInFrontPlacingType == 2)
                {
                    creator.BaseSettings.ExtraMarksAtBeginPositionPlaceType =
                        PlaceNotePositionNumberType.PositionNumberRight;
                }
            }
            else
            {
                creator.BaseSettings.ExtraMarksAtBeginPositionPlaceType = PlaceNotePositionNumberType.Not;
            }
            // Same mapping for marks behind the dimension line.
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkBehindPlacingType))
            {
                if (this.pluginData.ExtraMarkBehindPlacingType == 0)
                {
                    creator.BaseSettings.ExtraMarksBehindPositionPlaceType = PlaceNotePositionNumberType.Not;
                }

                if (this.pluginData.ExtraMarkBehindPlacingType == 1)
                {
                    creator.BaseSettings.ExtraMarksBehindPositionPlaceType =
                        PlaceNotePositionNumberType.PositionNumberLeft;
                }

                if (this.pluginData.ExtraMarkBehindPlacingType == 2)
                {
                    creator.BaseSettings.ExtraMarksBehindPositionPlaceType =
                        PlaceNotePositionNumberType.PositionNumberRight;
                }
            }
            else
            {
                creator.BaseSettings.ExtraMarksBehindPositionPlaceType = PlaceNotePositionNumberType.Not;
            }
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkInFrontPosNrProperties))
            {
                creator.BaseSettings.ExtraMarksAtBeginPositionNumberProperties =
                    this.pluginData.ExtraMarkInFrontPosNrProperties;
            }
            else
            {
                creator.BaseSettings.ExtraMarksAtBeginPositionNumberProperties = "standard";
            }
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkBehindPosNrProperties))
            {
                creator.BaseSettings.ExtraMarksBehindPositionNumberProperties =
                    this.pluginData.ExtraMarkBehindPosNrProperties;
            }
            else
            {
                creator.BaseSettings.ExtraMarksBehindPositionNumberProperties = "standard";
            }
            // Unset spacing values fall back to 1, both between items and from the dimension line.
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkDistanceParameterA))
            {
                creator.BaseSettings.ExtraMarkSpaceBetweenItems = this.pluginData.ExtraMarkDistanceParameterA;
            }
            else
            {
                creator.BaseSettings.ExtraMarkSpaceBetweenItems = 1;
            }
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkDistanceParameterB))
            {
                creator.BaseSettings.ExtraMarkSpaceFromDimline = this.pluginData.ExtraMarkDistanceParameterB;
            }
            else
            {
                creator.BaseSettings.ExtraMarkSpaceFromDimline = 1;
            }
            // Unset extension distances fall back to 5, at the front and behind alike.
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkDistanceParameterC1))
            {
                creator.BaseSettings.ExtraMarkDimlineExtensionDistanceAtFront = this.pluginData.
                    ExtraMarkDistanceParameterC1;
            }
            else
            {
                creator.BaseSettings.ExtraMarkDimlineExtensionDistanceAtFront = 5;
            }
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkDistanceParameterC2))
            {
                creator.BaseSettings.ExtraMarkDimlineExtensionDistanceBehind = this.pluginData.
                    ExtraMarkDistanceParameterC2;
            }
            else
            {
                creator.BaseSettings.ExtraMarkDimlineExtensionDistanceBehind = 5;
            }
            // The stored code is cast straight to the placing enum; unset gives
            // AboveDimensionLine.
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkInFrontMarkType))
            {
                creator.BaseSettings.ExtraMarkGroupPlacingAtFront =
                    (ExtraMarksGroupPlacingType)this.pluginData.ExtraMarkInFrontMarkType;
            }
            else
            {
                creator.BaseSettings.ExtraMarkGroupPlacingAtFront = ExtraMarksGroupPlacingType.
                    AboveDimensionLine;
            }
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkBehindMarkType))
            {
                creator.BaseSettings.ExtraMarkGroupPlacingBehind =
                    (ExtraMarksGroupPlacingType)this.pluginData.ExtraMarkBehindMarkType;
            }
            else
            {
                creator.BaseSettings.ExtraMarkGroupPlacingBehind = ExtraMarksGroupPlacingType.
                    AboveDimensionLine;
            }
            // Item collections replace the creator's own only when set.
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkInFrontItemsCollection))
            {
                creator.BaseSettings.ExtraMarkInFrontItemsCollection = this.pluginData
                    .ExtraMarkInFrontItemsCollection;
            }
            if (!this.IsDefaultValue(this.pluginData.ExtraMarkBehindItemsCollection))
            {
                creator.BaseSettings.ExtraMarkBehindItemsCollection = this.pluginData
                    .ExtraMarkBehindItemsCollection;
            }
            // Runs once all BaseSettings values above are assigned; the adjustments in
            // PostInitializeSettings come after it.
            creator.BaseSettings.InitializeAttributes();

            this.PostInitializeSettings(ref creator);
            return creator;
        }

        /// <summary>
        /// Applies rules that combine several settings and override values assigned earlier. It
        /// must run after InitializeRebarGroupDimensionCreator has filled all settings.
        /// </summary>
        private void PostInitializeSettings(ref RebarGroupDimensionCreator creator)
        {
            // Every radial annotation type forces lines to all bars, replacing whatever
            // lines-to-rebars value was mapped from the dialog.
            if (creator.BaseSettings.AnnotationType == AnnotationTypes.DimlinesAllRadialLines ||
                creator.BaseSettings.AnnotationType == AnnotationTypes.DimlinesBetweenRadialLines ||
                creator.BaseSettings.AnnotationType == AnnotationTypes.DimlinesBetweenLeftRadialLines ||
                creator.BaseSettings.AnnotationType == AnnotationTypes.DimlinesBetweenRightRadialLines ||
                creator.BaseSettings.AnnotationType == AnnotationTypes.DimlinesOnlyRadialLines)
            {
                creator.DimlineMarkingSetting.RebarLineSettingsDrawLinesToRebasTypes =
                    DrawLinesToRebasTypesTypes.LinesToAllRebars;
            }
            // Items are separated by ";;;". For example, "1;;;6;;;3" splits into "1", "6" and "3"
            // and sets the flag. Only an exact "6" counts, so "16" does not.
            string[] items = creator.BaseSettings.MarkItemsCollection.Split(new string[] { ";;;" }, System.StringSplitOptions.None);
            bool isPositionIncluded = false;
            foreach (string item in items)
            {
                if (item.Equals(System.Convert.ToString(6)))
                {
                    isPositionIncluded = true;
                }
            }
            creator.BaseSettings.IsPositionItemInMarkItemsCollection = isPositionIncluded;
            // True for the seven circle-based radial orientations, codes 1–7 in the mapping above.
            // It is false for CircleParallelBelow and for the plain radial types.
            bool old_cond = creator.BaseSettings.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBehind;
            old_cond |= creator.BaseSettings.RadialLabelOrientationType == RadialLabelOrientationType.CircleParallelBefore;
            old_cond |= creator.BaseSettings.RadialLabelOrientationType == RadialLabelOrientationType.CirclePerpendBelow;
            old_cond |= creator.BaseSettings.RadialLabelOrientationType == RadialLabelOrientationType.CircleAngledNeg;
            old_cond |= creator.BaseSettings.RadialLabelOrientationType == RadialLabelOrientationType.CircleAngledPos;
            old_cond |= creator.BaseSettings.RadialLabelOrientationType == RadialLabelOrientationType.CircleHorizontal;
            old_cond |= creator.BaseSettings.RadialLabelOrientationType == RadialLabelOrientationType.CircleVertical;
            // The check applies only to radial labels, because with normal labels the radial
            // orientation was never set from the dialog.
            if (creator.BaseSettings.LabelOrientationSourceType == LabelOrientationSourceType.Radial)
            {
                if (old_cond)
                {
                    // Both first-line spacings become 0 here, overriding any values copied from
                    // the dialog earlier.
                    creator.BaseSettings.FirstLineSpacingAboveDimline = 0;
                    creator.BaseSettings.FirstLineSpacingBelowDimline = 0;
                }
            }
        }
	}
}
