/*
 * Captures how a dialog control is bound to a Tekla attribute: its attribute name, attribute type
 * name and bind property, either read from a StructuresExtender or passed in directly, together
 * with the control's runtime type. GetDataType maps the type name to the .NET type used for the
 * value.
 */
using System;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;

namespace Tekla.Structures.India.Common.UI
{
    public class TeklaAttribute
    {
        #region Members
        public TeklaAttribute(Control formcontrol, StructuresExtender structuresExtender)
        {
            TeklaAttributeName = structuresExtender.GetAttributeName(formcontrol);
            TeklaAttributeTypeName = structuresExtender.GetAttributeTypeName(formcontrol);
            TeklaBindPropertyName = structuresExtender.GetBindPropertyName(formcontrol);
            // Cleared before GetDataType so that an unknown type name leaves DataType null. The
            // constructors ignore GetDataType's bool result.
            DataType = null;
            GetDataType();
            ControlType = formcontrol.GetType();        
        }
        public TeklaAttribute(string teklaAttributeName, string teklaAttributeTypeName, string teklaBindPropertyName, Type controlType)
        {
            TeklaAttributeName = teklaAttributeName;
            TeklaAttributeTypeName = teklaAttributeTypeName;
            TeklaBindPropertyName = teklaBindPropertyName;
            DataType = null;
            GetDataType();
            ControlType = controlType;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, and both Distance and DistanceList map to double.
        /// For any other name it returns false without changing DataType.
        /// </summary>
        public bool GetDataType()
        {
            switch (TeklaAttributeTypeName)
            {
                case "Distance":
                    DataType = typeof(double);
                    break;
                case "DistanceList":
                    DataType = typeof(double);
                    break;
                case "Integer":
                    DataType = typeof(System.Int32);
                    break;
                case "Double":
                    DataType = typeof(double);
                    break;
                case "String":
                    DataType = typeof(string);
                    break;
                case "Boolean":
                    DataType = typeof(System.Boolean);
                    break;
                default:
                    return false;
            }
            return true;
        }

        public string TeklaAttributeName { get; set; }
        public string TeklaAttributeTypeName { get; set; }
        public string TeklaBindPropertyName { get; set; }
        public Type DataType { get; set; }
        public Type ControlType { get; set; }
        #endregion
    }
}
