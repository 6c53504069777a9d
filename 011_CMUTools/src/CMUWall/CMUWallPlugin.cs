/*
 * Entry point Tekla Structures runs for the CMUWall custom part. Run checks the picked points and
 * the bound dialog data and fills unset values through CheckDefaults. It then hands the first two
 * points to CMUWallLogic.CreateNew inside a usage-tracking bracket.
 */
using System;
using System.Linq;
using TSMUI = Tekla.Structures.Model.UI;
using TSMSolid = Tekla.Structures.Solid;
using CMUTools.Common;
using CMUTools.CMU;
using CMUTools.Tools;
using System.Windows.Forms;

using Tekla.Structures.Plugins;
using TeklaUsa.Usage;

namespace CMUTools.CMUWall
{
    [Plugin("CMUWall")]
    [PluginUserInterface("CMUTools.CMUWall.View.DiaMain")]
    public class CMUWallPlugin : Tekla.Structures.Plugins.CustomPartBase
    {
        readonly CMUWallData _uiData;

        public CMUWallPlugin(CMUWallData data)
        {
            _uiData = data;
        }

        public override bool Run()
        {
            // Only the first two picked points are used. Fewer than two ends the run before
            // tracking starts.
            if (Positions == null || Positions.Count < 2)
            {
                return false;
            }

            if (_uiData == null)
            {
                return false;
            }

            GeneralExtensions.StartTracking("CMU Wall");

            try
            {
                var point1 = new Tekla.Structures.Geometry3d.Point(Positions[0]);
                var point2 = new Tekla.Structures.Geometry3d.Point(Positions[1]);

                _uiData.CheckDefaults(this);
                return CMUWallLogic.CreateNew(point1, point2, _uiData);
            }
            catch (Exception e)
            {
                // Any exception from the wall logic is shown in full and turns into a false
                // result.
                MessageBox.Show(e.ToString());
                return false;
            }
            finally
            {
                GeneralExtensions.StopTracking();
            }

        }

    }


}
