/*
 * Creates new stirrups around exactly two main bars, one set for each existing stirrup given as
 * input. Run fills the shared model, mainBars and existingStirrups fields through
 * StirrupsPlacer.GetInput. It stops unless exactly two main bars came back, then asks a
 * StirrupsPlacer to build stirrups from each existing stirrup using the configured type raised by
 * 10. Any exception inside Run becomes a false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.India.Common;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;
using TSM = Tekla.Structures.Model;

namespace ReinforcementStirrups
{
    /// <summary>
    /// StirrupsPluginPlacer gives its component this same name when it is handed two main bars.
    /// </summary>
    [Plugin("StirrupsAroudTwoBars")]
    [PluginUserInterface("ReinforcementStirrups.StirrupsAroundTwoBarsForm")]
    public class StirrupsAroundTwoBarsPlugin : PluginBase
    {
        #region Fields

        private StirrupsAroundTwoBarsPluginData data;

        private Model model;
        private MainBars mainBars;
        private List<RebarGroup> existingStirrups;

        #endregion Fields

        #region Constructors

        public StirrupsAroundTwoBarsPlugin(StirrupsAroundTwoBarsPluginData data)
        {
            this.data = data;
            model = new Model();
            mainBars = new MainBars();
            existingStirrups = new List<RebarGroup>();
        }

        #endregion Constructors

        #region Instance Methods

        public override List<InputDefinition> DefineInput()
        {
            // Passes 2, the same main-bar count Run insists on below.
            List<InputDefinition> inputs = StirrupsPlacer.SelectInputs(2);
            return inputs;
        }

        public override bool Run(List<Tekla.Structures.Plugins.PluginBase.InputDefinition> input)
        {
            try
            {
                data.ProcessDefaults(this, false);
                if (!StirrupsPlacer.GetInput(input, model, mainBars, existingStirrups))
                    return false;

                // One bar, or three or more, ends here with nothing created.
                if (mainBars.Count != 2)
                    return false;

                StirrupsPlacer placer = new StirrupsPlacer(model, mainBars, data);
                // One CreateStirrups call is made per existing stirrup, so three picked stirrups
                // give three calls with the same shifted type.
                for (int i = 0; i < existingStirrups.Count; i++)
                {
                    var existingStirrup = existingStirrups[i];
                    // change stirrup type from 20 to 30, 22 to 32, 25 to 35
                    placer.CreateStirrups(existingStirrup, (data.StirrupType + 10));
                }
            }
            catch (Exception)
            {
                // Failures are not reported beyond the false result.
                return false;
            }

            return true;
        }

        #endregion Instance Methods
    }

    [Plugin("StirrupsAroundTwoBars")]
    public class StirrupsAroundTwoBarsPluginData : StirrupsAroundMultipleBarsPluginData
    {
        [StructuresField("FlipBarSide")]
        [StructuresFieldDefaultValue(0)]
        public int FlipBarSide = 0;
    }
}
