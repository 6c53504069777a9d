/*
 * Tekla Structures plugin that reads the picked main bars and existing stirrup groups, then builds
 * stirrups for each group through StirrupsPlacer. The constructor creates empty containers, Run
 * has GetInput fill them, and the placer receives the model, bars and data. A failed input read,
 * fewer than three main bars, or any exception makes Run return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;

using Point = Tekla.Structures.Geometry3d.Point;

namespace ReinforcementStirrups
{
    [Plugin("StirrupsAroundMultipleBars")]
    [PluginUserInterface("ReinforcementStirrups.StirrupsAroundMultipleBarsForm")]
    public class StirrupsAroundMultipleBarsPlugin : PluginBase
    {
        StirrupsAroundMultipleBarsPluginData data;
        Model model;
        MainBars mainBars;
        List<RebarGroup> existingStirrups;

        public StirrupsAroundMultipleBarsPlugin(StirrupsAroundMultipleBarsPluginData data)
        {
            this.data = data;
            model = new Model();
            mainBars = new MainBars();
            existingStirrups = new List<RebarGroup>();
        }

        public override List<InputDefinition> DefineInput()
        {
            List<InputDefinition> inputs = StirrupsPlacer.SelectInputs(-1);
            return inputs;
        }

        public override bool Run(List<InputDefinition> input)
        {
            try
            {
                // Runs before the placer is built, since the placer is constructed from this data.
                data.ProcessDefaults(this, false);
                // GetInput fills mainBars and existingStirrups, so the count check only holds
                // after it succeeds.
                if (!StirrupsPlacer.GetInput(input, model, mainBars, existingStirrups) || mainBars.Count < 3)
                {
                    return false;
                }
                StirrupsPlacer rft = new StirrupsPlacer(model, mainBars, data);
                // One CreateStirrups call per stirrup group, in input order, all with the same
                // value 20.
                for (int i = 0; i < existingStirrups.Count; ++i)
                {
                    RebarGroup rebarGroup = existingStirrups[i];
                    rft.CreateStirrups(rebarGroup, 20);
                }
            }
            catch (Exception)
            {
                // Any exception ends the run, including one raised partway through the loop.
                return false;
            }
            return true;
        }
    }
}
