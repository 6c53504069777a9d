/*
 * Inserts a stirrups component around picked main bars and existing stirrups, choosing the
 * component by how many main bars there are. PickMainBars and PickStirrups append the user's picks
 * to the shared pickedMainBars and pickedStirrupBars lists. PlacePlugins called with null input
 * reads those lists, so picking must come first; a non-null input list is read from its first two
 * entries instead. After a successful insert and commit, PlacePlugins opens a new
 * StirrupsPluginPlacerForm whose ModifyPlugin starts another pick-and-place round, so the cycle
 * repeats until a pick throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;

namespace ReinforcementStirrups
{
    /// <summary>
    /// Stirrups pluginplacer data
    /// </summary>
    public class StirrupsPluginPlacerData
    {
        /// <summary>
        /// The form's combo box binds its SelectedIndex to this field; PlacePlugins picks the
        /// component from the bar count, not from this value.
        /// </summary>
        [StructuresField("PluginType")]
        public int PluginType;
    }

    /// <summary>
    /// Stirrups placer
    /// </summary>
    [Plugin("PlaceStirrupsPlugin")]
    [PluginUserInterface("ReinforcementStirrups.StirrupsPluginPlacerForm")]
    [InputObjectDependency(PluginBase.InputObjectDependency.INDEPENDENT)]
    public class StirrupsPluginPlacer : PluginBase
    {
        #region Fields
        private Model model;
        private List<ModelObject> pickedMainBars;
        private List<ModelObject> pickedStirrupBars;
        private StirrupsPluginPlacerData data;
        #endregion

        public StirrupsPluginPlacer(StirrupsPluginPlacerData data)
        {
            model = new Model();
            pickedMainBars = new List<ModelObject>();
            pickedStirrupBars = new List<ModelObject>();
            this.data = data;
        }

        #region Overridden methods

        public override List<PluginBase.InputDefinition> DefineInput()
        {
            // No inputs are requested; PlacePlugins treats a null list as a request to use the
            // picked lists.
            return null;
        }

        public override bool Run(List<Tekla.Structures.Plugins.PluginBase.InputDefinition> input)
        {
            return PlacePlugins(input);
        }

        public bool PlacePlugins(List<Tekla.Structures.Plugins.PluginBase.InputDefinition> input)
        {
            try
            {
                var mainBars = new ArrayList();
                var existingStirrups = new ArrayList();

                // if no input list then gather list from picked objects list
                if (input == null)
                {
                    mainBars.AddRange(pickedMainBars);
                    existingStirrups.AddRange(pickedStirrupBars);

                    // At least two main bars and one stirrup are required, otherwise nothing is
                    // inserted.
                    if (pickedMainBars == null || pickedMainBars.Count < 2 || pickedStirrupBars == null || pickedStirrupBars.Count < 1)
                        return false;
                }
                else
                {
                    // Entry 0 holds the main bars and entry 1 the stirrups; an entry that is not
                    // an ArrayList becomes null and fails the check below.
                    var mainBarPickedAsterisk = input[0].GetInput() as ArrayList;
                    var existingStirrupsPickedAsterisk = input[1].GetInput() as ArrayList;

                    if (mainBarPickedAsterisk == null || mainBarPickedAsterisk.Count < 2 || existingStirrupsPickedAsterisk == null || existingStirrupsPickedAsterisk.Count < 1)
                        return false;

                    // main bars
                    foreach (var modelObject in mainBarPickedAsterisk.OfType<Identifier>().Select(id => model.SelectModelObject(id)))
                    {
                        mainBars.Add(modelObject);
                    }

                    // existing stirrups
                    foreach (var modelObject in existingStirrupsPickedAsterisk.OfType<Identifier>().Select(id => model.SelectModelObject(id)))
                    {
                        existingStirrups.Add(modelObject);
                    }
                }

                ComponentInput componentInput = new ComponentInput();
                componentInput.AddInputObjects(mainBars);
                // Main bars go in before stirrups, the same order in which input[0] and input[1]
                // are read above.
                componentInput.AddInputObjects(existingStirrups);

                Tekla.Structures.Model.Component component = new Tekla.Structures.Model.Component();
                component.Number = -100000;
                // For example, 3 bars select the three-bar component, while 5 or any other count
                // outside 2 to 4 falls to the multiple-bars one.
                var nBars = mainBars.Count;
                if (nBars == 2)
                {
                    component.Name = "StirrupsAroudTwoBars";
                }
                else if (nBars == 3)
                {
                    component.Name = "StirrupsAroudThreeBars";
                }
                else if (nBars == 4)
                {
                    component.Name = "StirrupsAroudFourBars";
                }
                else
                {
                    component.Name = "StirrupsAroundMultipleBars";
                }

                component.SetComponentInput(componentInput);
                // Attributes saved under the name standard are applied before Insert.
                component.LoadAttributesFromFile("standard");
                component.Insert();
            }
            catch (Exception)
            {
                // Any failure, including a failed insert, skips the commit and the next pick
                // round.
                return false;
            }

            model.CommitChanges();
            StirrupsPluginPlacerForm pluginForm = new StirrupsPluginPlacerForm();
            pluginForm.ModifyPlugin();
            return true;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Picks are appended without clearing, so a second call adds to the earlier picks; the
        /// form uses a new placer each round, so its lists start empty.
        /// </summary>
        public void PickMainBars()
        {
            
            try
            {
                Picker picker = new Picker();

                ModelObjectEnumerator mainBars = picker.PickObjects(Picker.PickObjectsEnum.PICK_N_REINFORCEMENTS, "Pick main bars.");
                while (mainBars.MoveNext())
                {
                    pickedMainBars.Add(mainBars.Current);
                }
            }
            catch (Exception)
            {
                // Rethrown so the caller can stop the sequence; the form catches it.
                throw;
            }
            
        }

        public void PickStirrups()
        {
            try
            {
                Picker picker = new Picker();
                ModelObjectEnumerator existingStirrups = picker.PickObjects(Picker.PickObjectsEnum.PICK_N_REINFORCEMENTS, "Pick existing stirrups.");
                while (existingStirrups.MoveNext())
                {
                    pickedStirrupBars.Add(existingStirrups.Current);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
