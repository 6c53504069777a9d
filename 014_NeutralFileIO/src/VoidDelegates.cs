/*
 * Callback signatures named for a void return and their parameter types; VoidString is the type of
 * NeutralFileIOLogic.OnAddInfo.
 */
using Tekla.Structures.Model.Operations;

namespace NeutralFileIO
{
    public delegate void VoidStringBool(string stringValue, bool boolValue);
    public delegate void VoidString(string stringValue);
    public delegate void VoidintInt(int value1, int value2);
    public delegate void VoidVoid();
    public delegate void VoidBool(bool boolValue);
}
