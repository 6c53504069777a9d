using System;
using System.Collections;
using System.Collections.Generic;

using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;
using Tekla.Structures.India.Common.Localization;
using System.Windows.Forms;

namespace ChairBars
{
    /// <summary>
    /// Chair Bars plugin class, starting point.
    /// Includes methods for user inputs pickup and validation.
    /// </summary>
    [Plugin("ChairBars")]
    [PluginUserInterface("ChairBars.ChairBarsForm")]
    [PluginDescription("enu", "albl_Chair_Bars")]
    public class ChairBarsPlugin: PluginBase
    {
        /// <summary>
        /// Chair Bars Plugin Constructor
        /// </summary>
        /// <param name="data">Structural data is ChairBarsData</param>
        public ChairBarsPlugin(ChairBarsData data)
        {
            LocalizationTools.LocalizationFileName = LocalizationTools.GetLocalizationFileFullName("ChairBars", "ChairBars");
            Model = new Tekla.Structures.Model.Model();
            PluginData = data;
            SlabsList = new List<Part>();
            SlabsPolygonsList = new List<Polygon>();
            SlabArrangementArea = new Polygon();
            ChairBarDirPoints = new List<Point>();
            SlabAreaRemovalPartsList = new List<ModelObject>();
            SlabAreaRemovalPolygons = new List<Polygon>();
        }

        /// <summary>
        /// Reference to Tekla Model
        /// </summary>
        private Tekla.Structures.Model.Model Model { get; set; }
        /// <summary>
        /// Reference to Plugin Data
        /// </summary>
        private ChairBarsData PluginData { get; set; }
        /// <summary>
        /// List of slabs selected
        /// </summary>
        private List<Part> SlabsList { get; set; }
        /// <summary>
        /// List of polygons slap
        /// </summary>
        private List<Polygon> SlabsPolygonsList { get; set; }
        /// <summary>
        /// polygon for slap arrangement
        /// </summary>
        private Polygon SlabArrangementArea { get; set; }
        /// <summary>
        /// chairBarDirPoints
        /// </summary>
        private List<Point> ChairBarDirPoints { get; set; }
        /// <summary>
        /// remove list
        /// </summary>
        private List<ModelObject> SlabAreaRemovalPartsList { get; set; }
        /// <summary>
        /// remove polygon
        /// </summary>
        private List<Polygon> SlabAreaRemovalPolygons { get; set; }


        /// <summary>
        /// Define Inputs from user and store it in InputDefinition
        /// </summary>
        /// <returns>List containing Input Defintion</returns>
        public override List<InputDefinition> DefineInput()
        {
            LocalizationTools.LocalizationFileName = LocalizationTools.GetLocalizationFileFullName("ChairBars", "ChairBars");
            //List to calculate input list from user
            List<InputDefinition> input = new List<InputDefinition>();

            // Picks slab from the user
            Picker picker = new Picker();
            string pickPrompt = LocalizationTools.Localization.GetText("albl_Pick_slabs");
            // Input 0 holds the identifiers of every picked object in pick order. The first one
            // also serves as the reference slab further down.
            ModelObjectEnumerator modelObjectEnumerator = picker.PickObjects(Picker.PickObjectsEnum.PICK_N_OBJECTS, pickPrompt);
            ArrayList arr = new ArrayList();

            // adding slab input to arr
            while (modelObjectEnumerator.MoveNext())
            {
                ModelObject modelObject = modelObjectEnumerator.Current;
                arr.Add(modelObject.Identifier);
            }
            input.Add(new InputDefinition(arr));

            // extracting slab to prepare its solid structure for future.
            // since this is a vimp step, hence we are going for 1 slab for now.
            Identifier sl = arr[0] as Identifier;

            // Arrangement Extents of Slabs Input
            string message = LocalizationTools.Localization.GetText("albl_Do_you_want_to_apply_bars_to_specific_region_of_slabs");
            string caption = LocalizationTools.Localization.GetText("albl_Region_Selection");
            

            // SetInputs reads inputs by position: 0 slabs, 1 arrangement region, 2 direction
            // points, 3 exclusion parts, and 4 onward exclusion polygons. Each step here has to
            // add its definition in that order.
            DialogResult result = MessageBox.Show(message, caption, MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                pickPrompt = LocalizationTools.Localization.GetText("albl_Pick_polygon_to_define_the_arrangement_region");
                arr = picker.PickPoints(Picker.PickPointEnum.PICK_POLYGON, pickPrompt);
                input.Add(new InputDefinition(arr));
            }
            else
            {
                ModelObject m = Model.SelectModelObject(sl);
                if (m is ContourPlate)
                {
                    ContourPlate plate = m as ContourPlate;
                    ArrayList a = new ArrayList();
                    // When no region is picked, only the slab's first contour point is stored, as a
                    // marker: SetInputs leaves the arrangement area empty, so the slab outlines are
                    // used. If the first pick is not a ContourPlate, no definition is added here.
                    a.Add(plate.Contour.ContourPoints[0]);

                    input.Add(new InputDefinition(a));
                }
            }

            // ChairBar arrangement direction
            pickPrompt = LocalizationTools.Localization.GetText("albl_Pick_two_Points_to_define_the_chair_bar_arrangement_direction");
            // Run passes the first and second of these points to Arrangement as the laying
            // direction.
            ArrayList arr2 = picker.PickPoints(Picker.PickPointEnum.PICK_TWO_POINTS, pickPrompt);
            input.Add(new InputDefinition(arr2));

            ArrayList exRegions = new ArrayList();
            // Exclusion Region Input
            try
            {
                pickPrompt = LocalizationTools.Localization.GetText("albl_Pick_parts_to_define_the_exclusion_region_click_middle_button_to_end_the_selection");
                modelObjectEnumerator = picker.PickObjects(Picker.PickObjectsEnum.PICK_N_PARTS, pickPrompt);
            }
            catch (Exception) { }
            finally
            {
                // Exceptions from the part pick are discarded. This loop and the definition below
                // still run, so input 3 always exists.
                while (modelObjectEnumerator.MoveNext())
                {
                    ModelObject modelObject = modelObjectEnumerator.Current;
                    exRegions.Add(modelObject.Identifier);
                }
                // When no part is picked, the first slab's identifier is stored instead. SetInputs
                // treats that identifier as the marker for "no exclusion parts".
                if (exRegions.Count == 0 && sl != null)
                {
                    exRegions.Add(sl);
                }
                input.Add(new InputDefinition(exRegions));
            }

            message = LocalizationTools.Localization.GetText("albl_Do_you_want_to_exclude_specific_regions_from_the_arrangement_region");
            caption = LocalizationTools.Localization.GetText("albl_Region_Selection");
            result = MessageBox.Show(message, caption, MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
                return input;

            // This is used only to number the prompt text, starting at 1.
            int polygonNo = 1;

            bool Flag = true;
            do
            {
                message = LocalizationTools.Localization.GetText("albl_Pick_polygon");
                caption = LocalizationTools.Localization.GetText("albl_to_define_the_exclusion_region_for_chair_bars");
                ArrayList polygon = picker.PickPoints(Picker.PickPointEnum.PICK_POLYGON, message + polygonNo.ToString() + caption);
                // Each polygon becomes its own definition, from input 4 onward.
                input.Add(new InputDefinition(polygon));

                polygonNo++;

                message = LocalizationTools.Localization.GetText("albl_Do_you_want_to_exclude_another_specific_region_from_the_arrangement_region");
                caption = LocalizationTools.Localization.GetText("albl_Region_Selection");
                result = MessageBox.Show(message, caption, MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                {
                    Flag = false;
                }
            } while (Flag);


            return input;
        }
        
        /// <summary>
        /// Runs the Plugin Logic with the given user input
        /// </summary>
        /// <param name="input">Input List</param>
        /// <returns>Returns true, or false when the run fails</returns>
        public override bool Run(List<InputDefinition> input)
        {
            try
            {

                // Set user input which is stored in global variables for processing purpose
                SetInputs(input);

                // overwrites the existing plugin data
                PluginData.ProcessDefaults(this, false);
                // need to store the +ve value

                PluginData.XSpacing = Math.Abs(PluginData.XSpacing);
                PluginData.YSpacing = Math.Abs(PluginData.YSpacing);

                // Create an instance of Arrangement
                Arrangement arr = new Arrangement(PluginData,
                    SlabsList,
                    SlabArrangementArea,
                    SlabAreaRemovalPolygons,
                    SlabAreaRemovalPartsList,
                    ChairBarDirPoints[0],
                    ChairBarDirPoints[1],
                    Model.GetWorkPlaneHandler());

                // Calculate Boundaries
                arr.CalculateBoundaries();
            }
            catch (Exception ex)
            {
                // A failed run shows why and reports false.
                Tekla.Structures.Model.Operations.Operation.DisplayPrompt(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the user inputs, this data will be later stored into global private members for processing
        /// </summary>
        /// <param name="input">Input List</param>
        private void SetInputs(List<InputDefinition> input)
        {
            // Set slabs
            ArrayList arr = (ArrayList)input[0].GetInput();
            // Each identifier is reselected from the model, and objects that are not Parts become
            // null entries. Only ContourPlates add a polygon, so SlabsPolygonsList can be shorter
            // than SlabsList and their indices need not match.
            foreach (Identifier sl in arr)
            {
                ModelObject m = Model.SelectModelObject(sl);
                SlabsList.Add(m as Part);

                if(m is ContourPlate)
                {
                    ContourPlate contour = m as ContourPlate; 
                    Polygon polygon = new Polygon()
                    {
                        Points = contour.Contour.ContourPoints,
                    };
                
                    SlabsPolygonsList.Add(polygon);
                }
            }

            // Set SlapArrangementArea
            object obj = input[1].GetInput();
            // This holds either the picked region polygon or the single contour point stored by
            // DefineInput, which stands for no region.
            if (obj is ArrayList && (obj as ArrayList).Count > 1)
            {
                foreach (Point obj2 in obj as ArrayList)
                {
                    SlabArrangementArea.Points.Add(obj2);
                }
            }

            // Set ChairBarDirPoints
            ArrayList a = (ArrayList)input[2].GetInput();
            foreach (Point p in a)
            {
                ChairBarDirPoints.Add(p);
            }

            // exRegions
            ArrayList exRegions = (ArrayList)input[3].GetInput();
            // The whole list is skipped whenever its first identifier is the first slab's, whether
            // it was stored as the marker or picked.
            if (((Identifier)exRegions[0]).ID != ((Identifier)arr[0]).ID)
            {
                foreach (Identifier id in exRegions)
                {
                    SlabAreaRemovalPartsList.Add(Model.SelectModelObject(id));
                }
            }

            // polygon area to exclude chair bar arrangement
            for (int i = 4; i < input.Count; i++)
            {
                // Inputs from index 4 onward are the exclusion polygons in pick order. Inputs that
                // are not lists are ignored.
                object obj1 = input[i].GetInput();
                if (obj1 is ArrayList)
                {
                    Polygon polygon = new Polygon();
                    a = obj1 as ArrayList;
                    foreach (object obj2 in a)
                    {
                        polygon.Points.Add(obj2);
                    }
                    SlabAreaRemovalPolygons.Add(polygon);
                }
            }
        }
    }
}
