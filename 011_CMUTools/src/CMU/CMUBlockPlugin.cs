using System;
using System.Windows.Forms;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Plugins;

namespace CMUTools.CMU
{
  [Plugin("CMU")]
  [PluginUserInterface("CMUTools.CMU.View.DiaMain")]
  public class CmuBlockPlugin : CustomPartBase
  {
    private readonly CMUdata _uiData;

    public CmuBlockPlugin(CMUdata data)
    {
      _uiData = data;
    }

    public override bool Run()
    {
      if (Positions == null) return false; //we do not use the base version of this call but still need to check
      // Only the first two picks are used, and the part option ignores the second.
      if (Positions.Count < 2) return false; //we need two picks for this tool
      if (_uiData == null) return false; //we do not have a reference to the UI anymore (it was somehow disposed)

      try
      {
        var firstPoint = new Point(Positions[0]);
        var secondPoint = new Point(Positions[1]);

        // Fills unset dialog fields before CreateNew reads them.
        _uiData.CheckDefaults(this);
        var result = CMULogic.CreateNew(firstPoint, secondPoint, _uiData);

        return result;
      }
      catch (Exception ex)
      {
        // Any failure is shown to the user and the run reports false.
        MessageBox.Show(ex.ToString());
        return false;
      }
    }
  }
}
