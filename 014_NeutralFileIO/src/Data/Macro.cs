/*
 * Stores a macro's name and type, defaulting the type to General; both properties are readable and
 * settable only from derived classes.
 */
namespace NeutralFileIO.Data
{
    /// <summary>
    /// Summary description for Macro.
    /// </summary>
    public class Macro
    {
        public enum MacroType { General, Westok };

        public Macro(string name)
        {
            this.Name = name;
            this.Type = Macro.MacroType.General;
        }


        protected string Name { get; set; }

        protected Macro.MacroType Type { get; set; }
    }
}
