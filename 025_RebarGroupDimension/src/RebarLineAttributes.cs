/*
 * Holds one shared, lazily created set of symbol and line drawing settings that start from fixed
 * defaults and can be changed by any caller.
 */
namespace RebarGroupDimension
{
    public class RebarLineAttributes
    {
        private static RebarLineAttributes instance;
        private RebarLineAttributes()
        {
            SymbolFile = "xsteel/0";
            SymbolHeight = 3.0;
            SymbolColour = 1;
            LineColour = 1;
            OverLineDistance = 5.0;
            RebarLineDistance = 6.0;
        }

        public int LineColour { get; set; }

        public double OverLineDistance { get; set; }
        public double RebarLineDistance { get; set; }
        
        public int SymbolColour { get; set; }
        public string SymbolFile { get; set; }
        public double SymbolHeight { get; set; }

        /// <summary>
        /// Builds the instance on the first call and returns that same object afterwards, so a
        /// setter used by one caller changes what every later caller reads.
        /// </summary>
        public static RebarLineAttributes GetInstance()
        {
            if (instance == null)
            {
                instance = new RebarLineAttributes();
            }

            return instance;
        }
    }
}
