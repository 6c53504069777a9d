using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Plugins;
using BravoLia.TsIsmCore;
using BravoLia.TsIsmCore.View;
using BravoLia.TsIsmCore.Util;
using BravoLia.TsIsmCore.Model.Bean;
using System.Windows.Forms;

namespace BravoLia.TsIsmCore {
    /// <summary>
    /// Registers the plugin by name together with its MainForm UI. INDEPENDENT means it is not tied
    /// to input objects.
    /// </summary>
    [Plugin("TsIsmSynchronizer")]//plugin registration
    [PluginUserInterface("BravoLia.TsIsmCore.View.MainForm")]//define forms to be used
    [InputObjectDependency(PluginBase.InputObjectDependency.INDEPENDENT)]
    [PluginName("it-IT", "Tekla Structures - ISM link")]    
    public class Plugin : PluginBase {


        /// <summary>
        /// <para>
        /// Create a plugin instance (constructor).
        /// </para>
        /// </summary>
        /// <param name="data">You can see some of the structures properties. Not yet used.</param>
        public Plugin(StructuresData data) {

            this.Data = data;

            this.Model = new Tekla.Structures.Model.Model();
        }


        /// <summary>
        /// Get or set the StructuresData
        /// </summary>
        private StructuresData Data { get; set; }

        /// <summary>
        /// Get or set the current model from Tekla Structures
        /// </summary>
        private Tekla.Structures.Model.Model Model { get; set; }

        /// <summary>
        /// <para>
        /// Define the plugin input: no input objects are required.
        /// </para>
        /// </summary>
        /// <returns></returns>
        public override List<InputDefinition> DefineInput() {

            List<InputDefinition> inputObjectDefinitions = new List<InputDefinition>();
            
            return inputObjectDefinitions;
        }


        public override bool Run(List<InputDefinition> input) {

            try {

                

                // Modal: Run stops here until the user dismisses it.
                MessageBox.Show("starting");

                // Initialize the API in background
                Bentley.Structural.Ism.Api_5_0.IsmEntryPoint.BackgroundStartup("ISM_PLUGIN");

                bool isIsmInstalled = Bentley.Structural.Ism.Api_5_0.IsmEntryPoint.IsIsmInstalled();

                // Both calls only take full effect before any window is created.
                // SetCompatibleTextRenderingDefault throws if a window already exists.
                Application.EnableVisualStyles();
                try {
                    Application.SetCompatibleTextRenderingDefault(false);
                } catch (InvalidOperationException) {
                }
                // Blocks until the form closes. The install flag is handed to the form, so Run
                // goes on even when ISM is missing.
                MainForm mainForm = new MainForm(new ModelInformation() { IsIsmInstalled = isIsmInstalled });
                if (Application.MessageLoop) {
                    mainForm.ShowDialog();
                } else {
                    Application.Run(mainForm);
                }

            } catch (System.Exception ex) {
                MessageBox.Show(ex.ToString());
            }

            // Always true, even after an exception.
            return true;
        }


    }
}
