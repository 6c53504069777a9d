using System;
using Tekla.Structures;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Model;

namespace Clip
{
    class lEnvironment
    {
        public static bool Imp = false;

        /// <summary>
        /// Imp stays false, meaning metric, until this method has been called.
        /// </summary>
        public static void Env()
        {
            //boolean determines whether to display values in Imperial or Metric Unit
            //example: Inputs/Outputs using Inch or mm
            //true = Imperial
            //false = Metric
            Imp = TeklaStructures.Environment.UseUSImperialUnitsInInput;        
        }
    }
}
