/*
 * A Tekla Structures drawing plugin that gathers input by picking on a drawing and then hands the
 * work to WeldPathDrawingTools according to the createWeldPath mode. Mode 0 picks two parts, mode
 * 1 picks a view, mode 2 runs on the drawing, and any other value runs on the selected drawings.
 * The constructor stores a new DrawingHandler and the dialog data in static fields of
 * WeldPathDrawingTools, which DefineInput and Run read afterwards. Run clears the shared error and
 * broken-weld lists, runs the chosen mode and lists broken weld IDs. In its finally block it shows
 * a report on a separate thread when one was created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Distance = Tekla.Structures.Datatype.Distance;
using Tekla.Structures.Drawing;
using Tekla.Structures.Drawing.Tools;
using Tekla.Structures.Drawing.UI;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Plugins;
using System.Threading;

namespace WeldPathDrawing
{
	[Plugin("WeldPathDrawing")]
	[PluginUserInterface("WeldPathDrawing.Attributes")]

	public class WeldPathDrawingPlugin : DrawingPluginBase
	{
		/// <summary>
		/// Dialog values bound to the attribute-file controls named in each StructuresField
		/// attribute.
		/// </summary>
		public class WeldPathDrawingData
		{
			/// <summary>
			/// Selects the mode; Run handles 0, 1 and 2 explicitly and sends every other value to
			/// the selected-drawings path.
			/// </summary>
			[StructuresField("createWeldPathComboBox")]
			public int createWeldPath;

			[StructuresField("lineSpacingOptionsComboBox")]
			public int spacingOptions;

			[StructuresField("sizeOptionsComboBox")]
			public int sizeOptions;

			[StructuresField("lineSizeTextBox")]
			public Tekla.Structures.Datatype.Distance lineSizeTextBox;

			[StructuresField("seamVisibleShopComboBox")]
			public String seamVisibleShop;

			[StructuresField("seamVisibleSiteComboBox")]
			public String seamVisibleSite;

			[StructuresField("seamInvisibleShopComboBox")]
			public String seamInvisibleShop;

			[StructuresField("seamInvisibleSiteComboBox")]
			public String seamInvisibleSite;

			[StructuresField("teeVisibleShopComboBox")]
			public String teeVisibleShop;

			[StructuresField("teeVisibleSiteComboBox")]
			public String teeVisibleSite;

			[StructuresField("teeInvisibleShopComboBox")]
			public String teeInvisibleShop;

			[StructuresField("teeInvisibleSiteComboBox")]
			public String teeInvisibleSite;
		}

		/// <summary>
		/// Shared state is set here, so DefineInput and Run see the data of the latest constructed
		/// instance.
		/// </summary>
		public WeldPathDrawingPlugin(WeldPathDrawingData inWeldPathDrawingData)
		{
			WeldPathDrawingTools.DrawingHandler = new DrawingHandler();
			WeldPathDrawingTools.WeldPathDrawingData = inWeldPathDrawingData;
		}

		public override List<InputDefinition> DefineInput()
		{
			var inputDefinitionList = new List<InputDefinition>();
			// Any exception from picking is swallowed, and whatever was added so far is returned,
			// possibly an empty list; an empty list is also returned when there is no connection
			// or the mode is neither 0 nor 1.
			try
			{
				if (WeldPathDrawingTools.DrawingHandler.GetConnectionStatus())
				{
					if (WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == 0)
					{
						Picker picker = WeldPathDrawingTools.DrawingHandler.GetPicker();
						String prompt = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_Please_pick_the_first_part");
						String prompt1 = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_Please_pick_the_second_part");
						ViewBase representationView;
						DrawingObject selectedObject;
						Point pointOnDrawing;
						picker.PickObject(prompt, new[] { typeof(Part) }, out selectedObject, out representationView, out pointOnDrawing);
						// The definition is built before the second pick reuses the same out
						// variables, so it keeps the first view and part.
						InputDefinition inputDefinition = InputDefinitionFactory.CreateInputDefinition(representationView, selectedObject);

						Picker picker1 = WeldPathDrawingTools.DrawingHandler.GetPicker();
						picker1.PickObject(prompt1, new[] { typeof(Part) }, out selectedObject, out representationView, out pointOnDrawing);
						InputDefinition inputDefinition1 = InputDefinitionFactory.CreateInputDefinition(representationView, selectedObject);

						// The first picked part goes to index 0 and the second to index 1, in pick
						// order.
						inputDefinitionList.Add(inputDefinition);
						inputDefinitionList.Add(inputDefinition1);
					}
					else if (WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == 1)
					{
						Picker picker = WeldPathDrawingTools.DrawingHandler.GetPicker();
						String prompt = Tekla.Structures.TeklaStructures.Environment.Localization.GetText("albl_Please_pick_the_view");
						ViewBase representationView;
						DrawingObject selectedObject;
						Point pointOnDrawing;
						// The picked object is itself the view; Run later reads it from index 0 as
						// a ViewBase.
						picker.PickObject(prompt, new[] { typeof(ViewBase) }, out selectedObject, out representationView, out pointOnDrawing);
						InputDefinition inputDefinition = InputDefinitionFactory.CreateInputDefinition(representationView, selectedObject);
						inputDefinitionList.Add(inputDefinition);
					}
				}
			}
			catch (Exception)
			{
			}

			return inputDefinitionList;
		}

		public override bool Run(List<InputDefinition> inInputDefinitionList)
		{
			bool result = false;
			// These lists are static and persist between runs, so they are emptied before each
			// run.
			WeldPathDrawingUtility.ErrorMessageList.Clear();
			WeldPathDrawingTools.BrokenWeldList.Clear();
			List<DrawingObject> drawingObjectList = new List<DrawingObject>();

			try
			{
				if (WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == 0 || WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == 1)
				{
					if (inInputDefinitionList != null && inInputDefinitionList.Count >= 1)
					{
						// Taken from the first definition only; for mode 0 both parts are assumed
						// to lie in this view.
						ViewBase representationView = InputDefinitionFactory.GetView(inInputDefinitionList[0]);
						for (int i = 0; i < inInputDefinitionList.Count; i++)
						{
							drawingObjectList.Add(InputDefinitionFactory.GetDrawingObject(inInputDefinitionList[i]));
						}

						if (WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == 0)
						{
							representationView.Select();
							// 100 / 1 gives the whole 100 to a single unit of work, and progress
							// starts at 0.
							WeldPathDrawingTools.ProgressUnitView = 100.0 / 1.0;
							WeldPathDrawingTools.ProgressView = 0 * WeldPathDrawingTools.ProgressUnitView;

							WeldPathDrawingTools.RunForPart(representationView, drawingObjectList);
						}
						else if (WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == 1)
						{
							drawingObjectList[0].Select();
							WeldPathDrawingTools.ProgressUnitView = 100.0 / 1.0;
							WeldPathDrawingTools.ProgressView = 0 * WeldPathDrawingTools.ProgressUnitView;

							WeldPathDrawingTools.RunForView(drawingObjectList[0] as ViewBase, 1);
						}
					}
				}
				else if (WeldPathDrawingTools.WeldPathDrawingData.createWeldPath == 2)
				{
					WeldPathDrawingTools.ProgressUnitDrawing = 100.0 / 1.0;
					WeldPathDrawingTools.ProgressDrawing = 0 * WeldPathDrawingTools.ProgressUnitView;

					WeldPathDrawingTools.RunForDrawing();
				}
				else
				{
					// Reached for any createWeldPath other than 0, 1 or 2; no picked input is
					// used.
					WeldPathDrawingTools.RunForSelectedDrawings();
				}

				//Output welds not created
				if (WeldPathDrawingTools.BrokenWeldList.Count > 0)
				{
					// The header key comes first, followed by one "ID: " line for each broken
					// weld, in list order.
					WeldPathDrawingUtility.ErrorMessageList.Add("albl_The_follow_welds_are_not_positioned_correctly_");
					for (int i = 0; i < WeldPathDrawingTools.BrokenWeldList.Count; i++)
					{
						WeldPathDrawingUtility.ErrorMessageList.Add("ID: " + WeldPathDrawingTools.BrokenWeldList[i].ToString());
					}
				}

				// Set only when no exception occurred; otherwise Run returns false.
				result = true;
			}
			catch (Exception e)
			{
				// The exception text goes into the report instead of being rethrown.
				WeldPathDrawingUtility.ErrorMessageList.Add(e.ToString());
			}
			finally
			{
				//Check and create the error report
				if (WeldPathDrawingUtility.CreateErrorReport())
				{
					// The report is displayed on a new thread, so Run returns without waiting for
					// it.
					Thread t = new Thread(new ThreadStart(this.ShowErrorReport));
					t.Start();
				}

			}
			return result;
		}

		private void ShowErrorReport()
		{
			// Serialises report display between threads started by the same plugin instance.
			lock (this)
			{	
				//Generate the error report
				Operation.DisplayReport(WeldPathDrawingUtility.ErrorReportName);
			}
		}

	}
}
