using Bentley.Structural.Ism.Api_5_0;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Bean
{
    /// <summary>
    /// Dùng cho model là panel. 1 panel có thể có nhiều opening và có nhiều contor plate (với tekla ô cắm thì coi như thành 1 panel)
    /// ContourPlate đầu tiên là cha. Các con thì phía sau
    /// </summary>
    public class SurfaceBean : MemberBean
    {
        /// <summary>
        /// Both lists start empty, so a new panel never has null lists unless a caller assigns null
        /// later.
        /// </summary>
        public SurfaceBean(ContourPlate contourPlate) : base(contourPlate)
        {
            ModifierList = new List<ContourPlate>();
            OpeningsList = new List<Contour>();
        }

        public List<ContourPlate> ModifierList { get; set; }

        /// <summary>
        /// Returns null when ModelPart is not a ContourPlate.
        /// </summary>
        public ContourPlate ContourPlate { get { return ModelPart as ContourPlate; } set { ModelPart = value; } }
        public List<Contour> OpeningsList { get; set; }


    }
}
