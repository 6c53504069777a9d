/*
 * Plain data holder with no logic: a material's modulus of elasticity, Poisson's ratio, thermal
 * dilatation, plate and profile densities, three alias names and a design code name.
 */
namespace BravoLia.TsIsmCore.Model.Bean
{
    public class MaterialBean
    {
        public double ModulusOfElasticity { get; set; }

        public double PoissonsRatio { get; set; }

        public double ThermalDilatation { get; set; }

        public double PlateDensity { get; set; }

        public double ProfileDensity { get; set; }

        public string AliasName1 { get; set; }
        
        public string AliasName2 { get; set; }
        
        public string AliasName3 { get; set; }

        public string ActiveDesignCode { get; set; }
    }
}
