namespace NeutralFileIO.MaterialsAndProfiles
{
    /// <summary>
    /// The built-in tables: design package section name = host profile name, one standard a table,
    /// for the sections of the host's catalog and its parametric names.
    /// </summary>
    public partial class ProfTable
    {
        static ProfTable()
        {
            AustralianProfileConversionStrings = new[] { "310UB40.4=310UB40.4", "250PFC=PFC250" };
            CanadianProfileConversionStrings = new[] { "W310x39=W310X39" };
            ChineseProfileConversionStrings = new[] { "HN300x150=HN300*150" };
            IndianTwinProfileConversionStrings = new[] { "2ISA80x80x8=L80*8:10(LL)" };
            JapaneseProfileConversionStrings = new[] { "H-300x150=H300*150" };
            SouthAfricanProfileConversionStrings = new[] { "305x165x40 I=305X165X40I" };
            IndianProfileConversionStrings = new[] { "ISMB300=ISMB300" };
            ColdRolledProfileConversionStrings = new[] { "Z200-20=Z200*2.0" };
            ConcreteProfileConversionStrings = new[] { "300x300=300*300", "300x600=300*600", "C300=D300" };
            EuropeanProfileConversionStrings = new[] { "HE200A=HEA200", "HE300A=HEA300", "HE300B=HEB300", "IPE300=IPE300", "IPE400=IPE400", "UPN200=UPN200" };
            UKProfileConversionStrings = new[] { "UB305x165x40=UB305*165*40", "UC203x203x46=UC203*203*46" };
            UKTimberProfileConversionStrings = new[] { "47x200 C24=47*200" };
            USImperialProfileConversionStrings = new[] { "W12x26=W12X26" };
            USMetricProfileConversionStrings = new[] { "W310x38.7=W310X38.7" };
        }
    }
}
