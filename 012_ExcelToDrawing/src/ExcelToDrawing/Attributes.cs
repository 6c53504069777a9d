using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;

namespace ExcelToDrawing
{
    #region Main class

    /// <summary>
    /// Attribute class
    /// </summary>
    public partial class Attributes : PluginFormBase
    {
        // Help Link
        private const string HelpUrl = "ext_excel_to_drawing";

        // private fields
        private readonly string ModelPath;

        #region Dialog constructors and destructors
        /// <summary>
        /// Constructor
        /// </summary>
        public Attributes()
        {
            InitializeComponent();
            InitializeHelpLink();
            InvisibleBorderForCustomButtons();
            // Runs once after InitializeComponent so the font controls start in a consistent
            // state. SelectedIndexChanged only fires on a later change. Before any value is
            // loaded, SelectedIndex is -1, which takes the enabled branch.
            FontSizeOptionEnableDisableControls();
            FontNameOptionEnableDisableControls();

            // Initialization Tekla Model        
            ExcelToDrawingTools.UserModel = new Tekla.Structures.Model.Model();
            // UserModel must be assigned before this line, because ModelPath is read through it.
            ModelPath = ExcelToDrawingTools.UserModel.GetInfo().ModelPath;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Returns the system Color Struct.
        /// </summary>
        /// <param name="strColorName"></param>
        /// <returns>Color</returns>
        private static Color GetColorFromString(string strColorName)
        {
            // Maps a colour item name to a swatch colour. The name must match the item text
            // exactly, or the default branch returns Black. "Invisible" becomes Transparent, so
            // its swatch draws nothing visible.
            Color enumColor;

            switch (strColorName)
            {
                case "Invisible":
                    enumColor = Color.Transparent;
                    break;
                case "Black":
                    enumColor = Color.Black;
                    break;
                case "Red":
                    enumColor = Color.Red;
                    break;
                case "Blue":
                    enumColor = Color.Blue;
                    break;
                case "Cyan":
                    enumColor = Color.Cyan;
                    break;
                case "Yellow":
                    enumColor = Color.Yellow;
                    break;
                case "Magenta":
                    enumColor = Color.Magenta;
                    break;
                case "Lime":
                    enumColor = Color.Green;
                    break;
                case "Brown":
                    enumColor = Color.Brown;
                    break;
                case "Green":
                    enumColor = Color.LightGreen;
                    break;
                case "Dark Blue":
                    enumColor = Color.DarkBlue;
                    break;
                case "Teal":
                    enumColor = Color.Teal;
                    break;
                case "Orange Red":
                    enumColor = Color.OrangeRed;
                    break;
                case "Dark Gray":
                    enumColor = Color.DarkGray;
                    break;
                // "Default" (item 0) is never passed in by DrawColorToComboBox, so this branch
                // only catches names missing from the switch.
                default:
                    enumColor = Color.Black;
                    break;
            }
            return enumColor;
        }

        /// <summary>
        /// Allows to draw in a comboBox element a rectangle with the color represented by the item in focus
        /// </summary>
        /// <param name="e"></param>
        /// <param name="comboBoxColor"></param>
        private static void DrawColorToComboBox(DrawItemEventArgs e, ref ComboBox comboBoxColor)
        {
            // Exit if the comboBox in parameter is null
            if (comboBoxColor == null)
                return;

            //Draw background of the combobox dropdown
            e.DrawBackground();
            e.DrawFocusRectangle();

            Graphics itemGraphics = e.Graphics;
            Rectangle rectButtonBounds = e.Bounds;

            // The colour combo boxes bind SelectedIndex as an Integer attribute, so the stored
            // value is the item's position. Reordering or inserting items changes what saved
            // settings mean.
            string itemName = comboBoxColor.Items[e.Index].ToString();

            // Item 0 ("Default") has no colour and is drawn as text. Every other item is drawn as
            // a coloured bar.
            if (e.Index > 0)
            {
                // Draw background.
                e.DrawBackground();          

                // Get the color of the item to draw according to the index of the item
                Color colorItemToDraw = GetColorFromString(itemName);

                // Draw the background
                SolidBrush p = new SolidBrush(colorItemToDraw);

                //Size of the colored rectangle
                rectButtonBounds.Width = 70;
                // The bar is 70 px wide and 5 px high, set 5 px right and 5 px down. For an item
                // at Y=40, it covers Y 45 to 50.
                rectButtonBounds.Height = 5;
                rectButtonBounds.X = 5;
                rectButtonBounds.Y += 5;

                // Draw the rectangle of the color corresponding to the item
                itemGraphics.FillRectangle(p, rectButtonBounds);
            }
            else // This it the first item with the name "Default" and which must display a string
            {
                SolidBrush brush = new SolidBrush(e.ForeColor);
                e.Graphics.DrawString(itemName, e.Font, brush, e.Bounds.Left, e.Bounds.Top);
            }
        }

        /// <summary>
        /// Initializes the help-related controlStructures
        /// </summary>
        private void InitializeHelpLink()
        {
            HelpRequested += DialogHelpRequested;
            // The save/load bar's help uses the same topic key as F1 help on the form.
            customSaveLoad1.HelpKeyword = HelpUrl;
        }

        /// <summary>
        /// Sets the help file to open when clicking on the help button
        /// </summary>
        private void DialogHelpRequested(object sender, HelpEventArgs helpevent)
        {
            HelpViewer.DisplayHelpTopic(HelpUrl);
        }

        /// <summary>
        /// Restrains the border of customButtons
        /// </summary>
        private void InvisibleBorderForCustomButtons()
        {
            // Alpha 0 makes the border fully transparent. This overrides the ButtonHighlight
            // border set in the designer.
            customButtonOpenFile.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            customButtonSelectFont.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            customButtonEditFile.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
        }

        #endregion

        #region Ok, Apply, Modify, Get, OnOff, Cancel buttons

        private void OkApplyModifyGetOnOffCancelOkClicked(object sender, EventArgs e)
        {
            // When clicking the ok button, the attributes are applied and the window is closed
            Apply();
            // Apply runs first so the values are written before the form goes away.
            Close();
        }

        private void OkApplyModifyGetOnOffCancelApplyClicked(object sender, EventArgs e)
        {
            Apply();
        }

        private void OkApplyModifyGetOnOffCancelCancelClicked(object sender, EventArgs e)
        {
            Close();
        }

        private void OkApplyModifyGetOnOffCancelGetClicked(object sender, EventArgs e)
        {
            Get();
        }

        private void OkApplyModifyGetOnOffCancelModifyClicked(object sender, EventArgs e)
        {
            Modify();
        }

        private void OkApplyModifyGetOnOffCancel_OnOffClicked(object sender, EventArgs e)
        {
            ToggleSelection();
        }

        #endregion

        #region Custom buttons

        /// <summary>
        /// When triggering CustomButtonOpenFile, it opens the dialog window to select the Excel file on computer.
        /// Once it is selected, it fills the textBoxExcelPath1 and 2 if the length of the selected Excel file
        /// is more than 81 characters.
        /// </summary>        
        private void CustomButtonOpenFileClick(object sender, EventArgs e)
        {
            // Opens the file dialog
            OpenFileDialog openFileDialog = new OpenFileDialog();

            string itemText1
                = LocalizationTools.Localization.GetText("albl_Excel_97_2003_Worksheet");
            string itemText2
                = LocalizationTools.Localization.GetText("albl_Excel_Worksheet");

            // Filter of Excel file types
            openFileDialog.Filter
                = itemText1 + "(*.xls)|*.xls|" +
                  itemText2 + "(*.xlsx)|*.xlsx";

            // FilterIndex is one-based, so 2 preselects the .xlsx filter.
            openFileDialog.FilterIndex = 2;
            // Restores the process's current directory after the dialog closes.
            openFileDialog.RestoreDirectory = true;

            // Exit if the user canceled the selection of the Excel file
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                // number of characters for the file path
                int fileNameLength = openFileDialog.FileName.Length;

                // If the file path of excel is greater than 81 characters
                if (fileNameLength > 81)
                {
                    string value = openFileDialog.FileName;
                    int valueLength = openFileDialog.FileName.Length / 2;

                    string value1 = value.Substring(0, valueLength);
                    string value2 = value.Substring(valueLength);

                    // Attribution of the excel file path in two parts
                    SetAttributeValue(textBoxExcelPath1, value1);
                    SetAttributeValue(textBoxExcelPath2, value2);

                    // Attribution of the excel file path the textbox which displays the path
                    excelFileTextBox.Text = value1 + value2;
                }
                else // If the Excel path is at most 81 characters
                {
                    SetAttributeValue(textBoxExcelPath1, openFileDialog.FileName);
                    // ExcelFilePath2 is cleared so a half left by an earlier long path does not
                    // get appended on reload.
                    SetAttributeValue(textBoxExcelPath2, string.Empty);

                    // Attribution of the excel file path the textbox which displays the path
                    excelFileTextBox.Text = openFileDialog.FileName;                 
                }

            }
            catch (Exception exception)
            {
                string itemText = LocalizationTools.Localization.GetText("albl_Load_error");
                // Concatenating the exception uses its ToString, which includes the type and stack
                // trace.
                string errorMessage = itemText + @": " + exception;

                MessageBox.Show(errorMessage, itemText, MessageBoxButtons.OK, MessageBoxIcon.Information);
                ExcelToDrawingUtility.MessageList.Add(errorMessage);
            }
        }

        private void CustomButtonSelectFontClick(object sender, EventArgs e)
        {
            //font dialog opens to ask the user to select a font
            DialogResult dialogResultSelection = fontDialog1.ShowDialog();

            // Stop transactions if the result is cancel
            if (dialogResultSelection != DialogResult.OK)
            {
                return;               
            }

            // Attribution of the name of the font in the attribute
            string fontName = fontDialog1.Font.Name;
            // Only the family name is stored. Size and style chosen in the font dialog are not
            // kept.
            SetAttributeValue(fontNameTextBox, fontName);          
        }

        private void ComboBoxFontColorDrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can be raised with index -1 when no item is selected. Items[-1] would throw
            // in DrawColorToComboBox.
            if (e.Index >= 0)
            {
                DrawColorToComboBox(e, ref comboBoxFontColor);
            }
        }

        private void CellColorComboBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                DrawColorToComboBox(e, ref cellColorComboBox);        
            }
        }

        private void CellBorderColorComboBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                DrawColorToComboBox(e, ref cellBorderColorComboBox);
            }
        }

        #endregion

        #region others events and functions

        /// <summary>
        /// Allows to enable or disable automatically some controls, 
        /// depending on the font name option selection
        /// </summary>        
        private void FontNameOptionComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            FontNameOptionEnableDisableControls();
        }

        /// <summary>
        /// Allows to enable or disable automatically some controls, 
        /// depending on the font name option selection
        /// </summary>
        private void FontNameOptionEnableDisableControls()
        {
            // Enable or disable the corresponding controls, depending on the font name option selection
            if (fontNameOptionComboBox.SelectedIndex == 0)
            {
                // Index 0 is "From Excel", so the name comes from the workbook and manual entry is
                // turned off.
                fontNameTextBox.Enabled = false;
                customButtonSelectFont.Enabled = false;
            }
            else
            {
                fontNameTextBox.Enabled = true;
                customButtonSelectFont.Enabled = true;
            }
        }

        /// <summary>
        /// Allows to enable or disable automatically some controls, 
        /// depending on the font size option selection
        /// </summary>        
        private void FontSizeOptionComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            FontSizeOptionEnableDisableControls();
        }

        /// <summary>
        /// Allows to enable or disable automatically some controls, 
        /// depending on the font size option selection
        /// </summary>
        private void FontSizeOptionEnableDisableControls()
        {
            // Enable or disable the corresponding controls, depending on the font size option selection
            if (fontSizeOptionComboBox.SelectedIndex == 0)
            {
                // Index 0 is "From Excel", so the size box is not used.
                fontSizeTextBox.Enabled = false;
            }
            else
            {
                fontSizeTextBox.Enabled = true;
            }
        }

        /// <summary>
        /// order to open an Excel file
        /// </summary>        
        private void CustomButtonEditFileClick(object sender, EventArgs e)
        {
            // excelFileTextBox has no attribute name. It only displays the path that is rebuilt
            // from the two stored halves.
            string excelFilePath = excelFileTextBox.Text;

            // Open the Excel file if it exists
            if (excelFilePath != string.Empty)
            {
                if (File.Exists(excelFilePath))
                {
                    Process p = new Process();
                    try
                    {
                        //Open the Excel file
                        p.StartInfo.FileName = excelFilePath;
                        // Starting a document path opens it in the application associated with its
                        // extension.
                        p.Start();
                    }
                    catch (Exception exception)
                    {
                        ExcelToDrawingUtility.MessageList.Add(exception.ToString());
                    }
                    finally
                    {
                        // Close releases this Process object's resources. It does not close the
                        // started application.
                        p.Close();
                    }
                }
                else
                {
                    string linkName = LocalizationTools.Localization.GetText("albl_File");
                    string errorMessage = LocalizationTools.Localization.GetText("albl_not_found");
                    
                    string errorMessage2 = LocalizationTools.Localization
                        .GetText(linkName + @" " + excelFilePath + @" " + errorMessage);

                    string errorTitle = LocalizationTools.Localization
                        .GetText("albl_File_not_found");
                    
                    MessageBox.Show(errorMessage2, errorTitle, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            else
            {
                string errorMessage = LocalizationTools.Localization
                    .GetText("albl_Please_select_a_file");

                string errorTitle = LocalizationTools.Localization
                    .GetText("albl_Select_file");
                
                MessageBox.Show(errorMessage, errorTitle, MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The controlscellColorCheckBox, cellColorComboBox are visible only if show cell = true
        /// </summary>        
        private void ShowCellComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // The controls are disable if show cell is no, else enable
            if (showCellComboBox.SelectedIndex == 1)
            {
                // Index 1 is "albl_No". With cells hidden, the cell colour settings are disabled.
                cellColorCheckBox.Enabled = false;
                cellColorComboBox.Enabled = false;
            }
            else
            {
                cellColorCheckBox.Enabled = true;
                cellColorComboBox.Enabled = true;            
            }
        }

        /// <summary>
        /// The controls cellBorderColorCheckBox, cellBorderColorComboBox, 
        /// and borderLineTypeComboBox are disabled if cell border: no
        /// </summary>
        private void ShowCellBorderComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // The controls are disable if the showCellBorderComboBox = no, else enable
            if (showCellBorderComboBox.SelectedIndex == 1)
            {
                // Index 1 is "albl_No". With borders off, the border type and colour settings are
                // disabled.
                borderLineTypeCheckBox.Enabled = false;
                borderLineTypeComboBox.Enabled = false;
                cellBorderColorCheckBox.Enabled = false;
                cellBorderColorComboBox.Enabled = false;
            }
            else
            {
                borderLineTypeCheckBox.Enabled = true;
                borderLineTypeComboBox.Enabled = true;
                cellBorderColorCheckBox.Enabled = true;
                cellBorderColorComboBox.Enabled = true;
            }
        }

        /// <summary>
        /// if the modeling is loaded, excel file path 1 and 2 to excel file text box        
        /// </summary>
        private void AttributesShown(object sender, EventArgs e)
        {     
            // The two hidden halves are joined to show the full workbook path.
            var textBox1 = GetAttributeValue<string>(textBoxExcelPath1);
            var textBox2 = GetAttributeValue<string>(textBoxExcelPath2);

            // Attribution of the excel file path the textbox which displays the path
            excelFileTextBox.Text = textBox1 + textBox2;
        }

        /// <summary>
        /// Allows the combination of excel file paths 1 and 2 in one type string
        /// </summary>        
        private void CustomSaveLoad1AttributesLoaded(object sender, EventArgs e)
        {
            var textBox1 = GetAttributeValue<string>(textBoxExcelPath1);
            var textBox2 = GetAttributeValue<string>(textBoxExcelPath2);

            // Attribution of the excel file path the textbox which displays the path
            excelFileTextBox.Text = textBox1 + textBox2;
            // Forces a repaint so the rebuilt path shows right after loading.
            excelFileTextBox.Refresh();
        }

        /// <summary>
        /// Clears the text box Excel path when we load attributes
        /// </summary>        
        private void CustomSaveLoad1AttributesLoadClicked(object sender, EventArgs e)
        {
            // Cleared when Load is clicked. AttributesLoaded then refills it from the loaded
            // halves.
            excelFileTextBox.Text = string.Empty;
        }

        /// <summary>
        /// Fills scale factor text box with double  
        /// </summary>        
        private void ScaleFactorTextKeyDown(object sender, KeyEventArgs e)
        {
            TextBoxKeyDownValidator(sender, e);
        }

        /// <summary>
        /// One field is shared by the scale factor and font size boxes. Each box's Enter handler
        /// reseeds it with that box's current value.
        /// </summary>
        private double textValue;

        /// <summary>
        /// Validate de key down
        /// </summary>  
        private void TextBoxKeyDownValidator(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {

                // For the conversion into double type
                double d;

                // TryParse uses the current culture, so the decimal separator follows the user's
                // locale.
                if (double.TryParse(((TextBox)sender).Text, out d))
                {
                    // For the conversion into double type
                    if (textValue != d)
                    {
                        textValue = d;
                    }
                }
                else
                {
                    ((TextBox)sender).Undo();
                }
            }
        }

        /// <summary>
        /// When leaving the tab key, the scale factor text box is checked
        /// </summary>       
        private void ScaleFactorTextValidating(object sender, CancelEventArgs e)
        {
            TextBoxTextValidatingDoubleMethod(sender, e);
        }

        /// <summary>
        /// When leaving the tab key, the text box is checked
        /// </summary> 
        private void TextBoxTextValidatingDoubleMethod(object sender, CancelEventArgs e)
        {
            // For the conversion into double type
            double d;

            if (double.TryParse(((TextBox)sender).Text, out d))
            {
                // For the conversion into double type
                if (textValue != d)
                {
                    textValue = d;
                }
            }
            else
            {
                // Cancelling keeps focus in the box until it holds a number. Undo reverts only the
                // last edit.
                e.Cancel = true;
                ((TextBox)sender).Undo();
            }
        }

        /// <summary>
        /// When entering the text box
        /// </summary>        
        private void ScaleFactorTextEnter(object sender, EventArgs e)
        {
            //// Use TryParse to avoid exceptions
            double.TryParse(((TextBox)sender).Text, out textValue);
        }

        /// <summary>
        /// Text Box font Size Enter
        /// </summary>        
        private void FontSizeTextBoxEnter(object sender, EventArgs e)
        {
            // Use TryParse to avoid exceptions
            double.TryParse(((TextBox)sender).Text, out textValue);
        }

        /// <summary>
        /// When triggering key down in the fonct size text box, 
        /// we check the data set in the text box
        /// </summary>       
        private void FontSizeTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            TextBoxKeyDownValidator(sender, e);
        }

        /// <summary>
        /// When leaving the tab key, the font size text box is checked
        /// </summary>       
        private void FontSizeTextBoxValidating(object sender, CancelEventArgs e)
        {
            TextBoxTextValidatingDoubleMethod(sender, e);
        }
        #endregion

    }
    #endregion
}
