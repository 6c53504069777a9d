/*
 * Option lists for position, rotation, end closure, even/odd, part/item and yes/no choices, each
 * member named with the same albl_ prefix as the dialog title text.
 */
namespace CMUTools.Common
{
    /// <summary>
    /// Members have no explicit values, so they count from 0 in declaration order, and reordering
    /// them changes their numbers.
    /// </summary>
    public enum BeamHorizontalPositonOptions {
        albl_Middle,
        albl_Right,
        albl_Left
    }
    public enum BeamRotationPositionOptions {
        albl_Front,
        albl_Top,
        albl_Back,
        albl_Below
    }
    public enum BeamVerticalPositionOptions {
        albl_Middle,
        albl_Front,
        albl_Behind
    }
    public enum ColumnHorizontalPositonOptions {
        albl_Middle,
        albl_Left,
        albl_Right
    }
    public enum ColumnRotationPositionOptions {
        albl_Front,
        albl_Top,
        albl_Back,
        albl_Below
    }
    public enum ColumnVerticalPositionOptions {
        albl_Middle,
        albl_Down,
        albl_Up
    }
    public enum EndClosureOptions {
        albl_None,
        albl_Start,
        albl_End,
        albl_Both
    }
    public enum EvenOddOption {
        albl_Even,
        albl_Odd
    }
    public enum TypeSwitch {
        albl_Part,
        albl_Item
    }
    /// <summary>
    /// albl_No is 0 and albl_Yes is 1.
    /// </summary>
    public enum YesNoOption {
        albl_No,
        albl_Yes
    }

   
}
