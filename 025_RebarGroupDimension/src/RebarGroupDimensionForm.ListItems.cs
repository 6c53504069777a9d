/*
 * Keeps the form's static item tables and enum numbering for its list boxes and combo boxes. The
 * symbol colour combo box's draw event is handed on to DrawSymbolColorComboBox.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Model;

namespace RebarGroupDimension
{
  public partial class RebarGroupDimensionForm : PluginFormBase
  {
    // -----Listboxes-----
    private static string [] lengthItemizedItems = new [] { "albl_Values_A_B_C_", "albl_Lengths_along_rebar_axis" };
    /// <summary>
    /// Holds three entries, one more than the itemized list. Each entry's array position is its
    /// index.
    /// </summary>
    private static string[] lengthItems = new [] { "albl_Sum_values_A_B_C_", "albl_Sum_segm_rebar_axis", "albl_Length_template_ed_" };
    // -----Listboxes-----

    // -----Attributes and variables
    private static string[] symbolColorComboboxColorNames = new[] { "Invisible", "Black", "Red", "Green", "Blue", "Cyan", "Yellow", "Magenta", "NewLine1", "NewLine2", "NewLine3", "NewLine4", "NewLine5", "NewLine6" };

    /// <summary>
    /// Numbering starts at 1, so Mark1 is 1 and ExtraMarkBehind is 4. No member has the value 0.
    /// </summary>
    private enum MarkComboboxTypes
    {
      Mark1 = 1,
      Mark2,
      ExtraMarkOnFront,
      ExtraMarkBehind
    }

    /// <summary>
    /// Like MarkComboboxTypes, this starts at 1: Units is 1 and Length is 4.
    /// </summary>
    private enum UnitFormatPrecisionComboboxTypes
    {
      Units = 1,
      Format,
      Precision,
      Length
    }
    // -----Attributes and variables

    // -----Methods

    #region  // -----Event Handlers-----
    private void comboBox_Symbol_Color_DrawItem(object sender, DrawItemEventArgs e)
    {
      // The handler does no drawing itself. It passes the event args e straight to
      // DrawSymbolColorComboBox.
      DrawSymbolColorComboBox(e);
    }
    
    #endregion  // -----Event Handlers-----

    // -----Methods
  }
}
