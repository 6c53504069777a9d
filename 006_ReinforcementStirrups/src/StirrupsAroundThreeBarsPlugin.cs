/*
 * Tekla Structures plugin that reads its inputs through StirrupsPlacer, collecting main bars and
 * existing stirrup groups into fields shared with the placer. If input reading succeeds and
 * exactly three main bars are found, it creates stirrups once for each existing stirrup group. Any
 * failed check or exception makes Run return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Tekla.Structures.Datatype;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;

namespace ReinforcementStirrups
{
    [Plugin("StirrupsAroudThreeBars")]
    [PluginUserInterface("ReinforcementStirrups.StirrupsAroundThreeBarsForm")]
	public class StirrupsAroundThreeBarsPlugin : PluginBase
	{
        //Filed to hold on to our plugin data
        private StirrupsAroundThreeBarsPluginData data;
        private Model model;
        /// <summary>
        /// Both collections are filled by StirrupsPlacer.GetInput during Run.
        /// </summary>
        private MainBars mainBars;
        private List<RebarGroup> existingStirrups;

        public StirrupsAroundThreeBarsPlugin(StirrupsAroundThreeBarsPluginData data)
		{
            this.data = data;
            model = new Model();
            mainBars = new MainBars();
            existingStirrups = new List<RebarGroup>();
		}

        public override List<InputDefinition> DefineInput()
        {
            return StirrupsPlacer.SelectInputs(3);
        }

        public override bool Run(List<InputDefinition> input)
        {
            try
            {
                // Defaults are applied before the placer is built, since the placer reads this
                // data.
                data.ProcessDefaults(this);

                if (!StirrupsPlacer.GetInput(input, model, mainBars, existingStirrups))
                {
                    return false;
                }
                // Only three-bar layouts are handled; any other count returns false before any
                // stirrups are created.
                if (mainBars.Count != 3)
                {
                    return false;
                }

                StirrupsPlacer stirrupsPlacer = new StirrupsPlacer(model, mainBars, data);

                // With no existing stirrup groups nothing is created, yet Run still returns true.
                for (int i = 0; i < existingStirrups.Count; i++)
                {
                    RebarGroup existingStirrup = existingStirrups[i];
                    stirrupsPlacer.CreateStirrups(existingStirrup, data.StirrupType + 20);
                }
            }
            //The PluginBase methods should not throw any exceptions.
            //The plugin should handle these exceptions and
            //PluginBase return values should be used to find out.
            catch (Exception) //Exception from TeklaStructures
            {
                return false;
            }
            return true;
        }
    }
}
