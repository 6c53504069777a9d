/*
 * Declares nested enumerations that only name fixed option sets, such as rebar selection and side,
 * end-hook placement and vertical distance measurement; the file holds no logic.
 */
namespace CrankingOfOverlappingRebars
{
    public class CrackingConstants
    {
        /// <summary>
        /// Members take implicit integer values from 0 in declaration order, so reordering or
        /// inserting members changes any cast or stored numeric value.
        /// </summary>
        public enum HookingTypeTypes
        {
            AllRebarsLeft,
            AllRebarsRight,
            FirstNRebarsLeft,
            FirstNRebarsRight,
            LastNRebarsLeft,
            LastNRebarsRight,
            NthRebarLeft,
            NthRebarRight,
            NToMRebarLeft,
            NToMRebarRight
        }

        public enum SymbolHooksOnRebarEndsTypes
        {
            /// <summary>
            /// As the 0 value, None is what an unassigned field of this enum type holds by default.
            /// </summary>
            None,
            Upper,
            Lower,
            BothSides
        }

        public enum RebarWithHookTypes
        {
            HookAtFirst,
            HookAtSecond
        }

        public enum RebarSideTypes
        {
            Start,
            End
        }

        public enum VerticalDistanceType
        {
            OutToOut,
            CenterToCenter
        }
    }
}
