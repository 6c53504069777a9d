/*
 * Builds a two-way map between material names (the name3Design side and the teklaName side) from
 * lines of the form "name#Type=target". The lines come either from the built-in string tables
 * below or from a text file. The constructor picks the source. Both the file loop and
 * GetStdMaterialConversion split each line at '=', parse the left part with
 * Get3DpNameAndMaterialType, and pass the result to AddEntry. AddEntry keeps only the first entry
 * for each key, so the load order decides which mapping wins for a repeated name.
 * GetTsMaterialName and Get3DesignMaterialName then look up in either direction and echo the input
 * when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace NeutralFileIO.MaterialsAndProfiles
{
    public class Materials
    {
        /// <summary>
        /// A null or empty path leaves both tables empty, so every lookup returns false and hands
        /// back its input unchanged. Any value other than the two sentinel strings is opened as a
        /// file path, and StreamReader throws if it cannot be opened.
        /// </summary>
        public Materials(string filePath)
        {
            toTeklaStructuresTable = new SortedList<string, MaterialData>();
            to3DPlusTable = new SortedList<string, MaterialData>();

            if (!string.IsNullOrEmpty(filePath))
            {
                // "use_system" loads the older tables before the TSD ones, so the older mapping
                // wins for a shared key. For example, "S275 JR" maps to "S275JR" from
                // UKAndEuroMaterialStrings, and the later "S275 JR#Steel=S275-JR" is skipped in
                // toTeklaStructuresTable. It still adds "S275-JR" to to3DPlusTable, because that
                // key is new.
                if (filePath == "use_system")
                {
                    GetStdMaterialConversion(UKAndEuroMaterialStrings);
                    GetStdMaterialConversion(USMaterialConversionStrings);
                    GetStdMaterialConversion(IndiaMaterialConversionStrings);
                    GetStdMaterialConversion(AustralianMaterialConversionStrings);
                    //New Tekla 2018 introduced a more standard set of naming conventions.
                    GetStdMaterialConversion(TSD_UKAndEuroMaterialStrings);
                    GetStdMaterialConversion(TSD_USMaterialConversionStrings);
                }
                else if (filePath == "use_system_TSD")
                {
                    //New Tekla 2018 introduced a more standard set of naming conventions.
                    GetStdMaterialConversion(TSD_UKAndEuroMaterialStrings);
                    GetStdMaterialConversion(TSD_USMaterialConversionStrings);
                    GetStdMaterialConversion(IndiaMaterialConversionStrings);
                    GetStdMaterialConversion(AustralianMaterialConversionStrings);
                    GetStdMaterialConversion(UKAndEuroMaterialStrings);
                    GetStdMaterialConversion(USMaterialConversionStrings);
                }
                else
                {
                    toTeklaStructuresTable = new SortedList<string, MaterialData>();

                    using (var streamReader = new StreamReader(filePath))
                    {
                        // contents starts empty, so the first pass splits an empty string into
                        // zero sections and only reads the first line. The loop ends when ReadLine
                        // returns null at end of file.
                        var contents = string.Empty;
                        while (contents != null)
                        {
                            // Sections are not trimmed, so spaces around '=' become part of the
                            // names. Blank lines and lines without exactly one non-empty part on
                            // each side of '=' give a section count other than two and are
                            // skipped.
                            string[] sections = contents.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                            if (sections.Length == 2)
                            {
                                string name_3DPlus = string.Empty;
                                MaterialTypeEnum materialType;
                                if (Get3DpNameAndMaterialType(sections[0], out materialType, ref name_3DPlus))
                                    AddEntry(name_3DPlus, materialType, sections[1]);
                            }

                            contents = streamReader.ReadLine();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One MaterialData instance is stored in both tables. Each table keeps its first entry per
        /// key independently, so a pair can be reachable in one direction only. Calls made after
        /// construction follow the same first-wins rule and never replace an existing entry.
        /// </summary>
        public void AddEntry(string name3Design, MaterialTypeEnum materialType, string teklaName)
        {
            string materialName = name3Design;
            var materialData = new MaterialData() { Name3Design = name3Design, MaterialType = materialType, TeklaName = teklaName };
            if (!toTeklaStructuresTable.ContainsKey(materialName))
                toTeklaStructuresTable.Add(materialName, materialData);

            if (!to3DPlusTable.ContainsKey(teklaName))
                to3DPlusTable.Add(teklaName, materialData);
        }

        /// <summary>
        /// teklaName is preset to a copy of the input, so callers get a usable name even when the
        /// method returns false. String.Copy throws on a null argument. Only leading whitespace is
        /// trimmed before the lookup, so " S275" finds "S275" but "S275 " does not. For example,
        /// after "use_system", "Conc45" returns "C45/55" and true.
        /// </summary>
        public bool GetTsMaterialName(string name3Design, out string teklaName)
        {
            MaterialData materialData;
            bool ret = false;
            teklaName = String.Copy(name3Design);
            toTeklaStructuresTable.TryGetValue(name3Design.TrimStart(), out materialData);
            if (materialData != null && materialData.TeklaName != null)
            {
                teklaName = materialData.TeklaName;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// This is the mirror of GetTsMaterialName over to3DPlusTable, with the same
        /// copy-as-default and leading-trim behaviour. For example, after "use_system", "C30"
        /// returns "Conc30", because the concrete line loads before "TbrC30#Timber=C30" and claims
        /// the key first.
        /// </summary>
        public bool Get3DesignMaterialName(string teklaName, out string name3Design)
        {
            MaterialData materialData;
            bool ret = false;
            name3Design = String.Copy(teklaName);
            to3DPlusTable.TryGetValue(teklaName.TrimStart(), out materialData);
            if (materialData != null && materialData.Name3Design != null)
            {
                ret = true;
                name3Design = materialData.Name3Design;
            }
            return ret;
        }

        /// <summary>
        /// Keyed by teklaName. Both tables use the default string comparer, so keys are
        /// case-sensitive and "s275" does not match "S275".
        /// </summary>
        private readonly SortedList<string, MaterialData> to3DPlusTable;
        /// <summary>
        /// Keyed by name3Design, the part of the left side before '#'.
        /// </summary>
        private readonly SortedList<string, MaterialData> toTeklaStructuresTable;
        /// <summary>
        /// Holds one name pair and its type. The string fields default to empty rather than null.
        /// </summary>
        class MaterialData
        {
            string name3Design = string.Empty;
            string teklaStructuresName = string.Empty;
            private MaterialTypeEnum materialType;

            public string Name3Design { get { return name3Design; } set { name3Design = value; } }

            public string TeklaName { get { return teklaStructuresName; } set { teklaStructuresName = value; } }

            public MaterialTypeEnum MaterialType { get { return materialType; } set { materialType = value; } }
        }


        /// <summary>
        /// Applies the same per-line parsing as the file loop to a built-in table.
        /// </summary>
        private void GetStdMaterialConversion(IEnumerable<string> profConversionStrings)
        {
            foreach (var pairs in profConversionStrings)
            {
                string[] sections = pairs.Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                if (sections.Length == 2)
                {
                    string name_3DPlus = string.Empty;
                    MaterialTypeEnum materialType;
                    if (Get3DpNameAndMaterialType(sections[0], out materialType, ref name_3DPlus))
                        AddEntry(name_3DPlus, materialType, sections[1]);
                }
            }
        }

        //For materials that have the same name in TS6 (e.g. S300), but different 
        //values in 3D-Plus order them and add '#enum' to the end. Alternativly
        //you can even remove the line in the .ini  e.g:-
        //
        //  S300#Steel=S300
        //  S300=S300 
        //
        //For enum to compile the enum must have the # tag.
        private bool Get3DpNameAndMaterialType(string data_3DPlus, out MaterialTypeEnum materialType, ref string name_3DPlus)
        {
            // The text is split on '#' with empty parts removed, which shapes the edge cases.
            // "S300#" yields one part, so the whole text "S300#" becomes the name, and "#Steel"
            // likewise keeps its leading '#'.
            bool retVal = false;
            string[] names = data_3DPlus.Split("#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            materialType = MaterialTypeEnum.Unknown;
            // With no type tag, the whole text is the name and the type stays Unknown.
            if (names.Length == 1)
            {
                name_3DPlus = data_3DPlus;
                retVal = true;
            }
            else if (names.Length == 2)
            {
                // The type is set only when the tag exactly matches a member name of
                // MaterialTypeEnum. Otherwise it stays Unknown, but the entry is still accepted.
                // For example, "Fe 410 WA#Steel" gives the name "Fe 410 WA" with the Steel type,
                // if Steel is a member.
                if (Enum.IsDefined(typeof(MaterialTypeEnum), names[1]))
                {
                    materialType = (MaterialTypeEnum)Enum.Parse(typeof(MaterialTypeEnum), names[1]);
                }
                name_3DPlus = names[0];
                retVal = true;
            }

            // Three or more '#'-separated parts leave retVal false, and the caller drops that
            // line.
            return retVal;
        }
        

        //Material names in TS6 and 3DPlus are different - hence they have to be remapped.
        private static readonly string[] AustralianMaterialConversionStrings = new[]{
"C250L0#Steel=C250L0",
"C350L0#Steel=C350L0",
"C450L0#Steel=C450L0",
"C20#Concrete=N20",
"C25#Concrete=N25",
"C40#Concrete=N40",
"C50#Concrete=N50",
"300 (AS/NZS 3679.1)#Steel=300",
"350 (AS/NZS 3679.1)#Steel=350",
"300 (AS/NZS 3678)#Steel=300PLUS",
"400 (AS/NZS 3678)#Steel=400",
"C250 (AS1163)#Steel=C250",
"C350 (AS1163)#Steel=C350",
"C450 (AS1163)#Steel=C450",
"Steel#Steel=Steel_Undefined",
"Concrete#Concrete=Concrete_Undefined",
"Timber#Timber=Timber_Undefined"
        };

        /// <summary>
        /// Like the other tables, this ends with generic Steel, Concrete and Timber lines that
        /// repeat across tables. After the first table loads, these repeats add nothing.
        /// </summary>
        private static readonly string[] IndiaMaterialConversionStrings = new[]{
"Fe 290#Steel=FE290",
"Fe 410 WA#Steel=FE410WA",
"Fe 410 WB#Steel=FE410WB",
"Fe 410 WC#Steel=FE410WC",
"Fe 440#Steel=FE440",
"Fe 490#Steel=FE490",
"Fe 540#Steel=FE540",
"Fe 570#Steel=FE570",
"Fe 590#Steel=FE590",
"M 15#Concrete=M15",
"M 20#Concrete=M20",
"M 25#Concrete=M25",
"M 30#Concrete=M30",
"M 40#Concrete=M40",
"M 45#Concrete=M45",
"M 50#Concrete=M50",
"M 55#Concrete=M55",
"Steel#Steel=Steel_Undefined",
"Concrete#Concrete=Concrete_Undefined",
"Timber#Timber=Timber_Undefined"
        };

        //New with Tekla 2018/2018i
        //Add new names for materials incl.svalues for 'TeklaName_value'.
        //Note: The name_idx in the materials.ini may require adding to resolve conflicting
        //materials.
        private static readonly string[]   TSD_UKAndEuroMaterialStrings = new[]{
"Steel#Steel=Steel_Undefined",
"S275#Steel=S275",
"S355#Steel=S355",
"S275 JR#Steel=S275JR",    //already defined - hence legacy value works.
"S355 JR#Steel=S355JR",    //already defined - hence legacy value works.
"S275 J0#Steel=S275J0",    //already defined - hence legacy value works.
"S355 J0#Steel=S355J0",    //already defined - hence legacy value works.
"S275 JR#Steel=S275-JR",
"S355 JR#Steel=S355-JR",
"S275 J0#Steel=S275-J0",
"S355 J0#Steel=S355-J0",
"S275 J2#Steel=S275-J2",
"S355 J2#Steel=S355-J2",
"S460#Steel=S460",
"Conc25#Concrete=C25",
"Conc30#Concrete=C30",
"Conc35#Concrete=C35",
"Conc40#Concrete=C40",
"Conc50#Concrete=C50",
"C16/20#Concrete=C16/20",
"C20/25#Concrete=C20/25",
"C25/30#Concrete=C25/30",
"C30/37#Concrete=C30/37",
"C32/40#Concrete=C32/40",
"C35/45#Concrete=C35/45",
"C40/50#Concrete=C40/50",
"C45/55#Concrete=C45/55",
"C50/60#Concrete=C50/60",
"C14#Timber=C14",
"C16#Timber=C16",
"C18#Timber=C18",
"C22#Timber=C22",
"C24#Timber=C24",
"C27#Timber=C27",
"D30#Timber=D30",
"D35#Timber=D35",
"D40#Timber=D40",
"D50#Timber=D50",
"D60#Timber=D60",
"D70#Timber=D70",
"TRC26#Timber=TR26",
"Concrete#Concrete=Concrete_Undefined",
"Timber#Timber=Timber_Undefined",
"Aluminium#Other=Aluminium",
"Glass#Other=Glass"
        };

        //New with Tekla 2018/2018i -- note that Concrete material DOES NOT have the name_idx value!!!
        private static readonly string[] TSD_USMaterialConversionStrings = new[]{
"A36-36#Steel=A36",
"A500B-42#Steel=A500-GR.B-42",
"A500B-46#Steel=A500-GR.B-46",
"A500C-46#Steel=A500-GR.C-46",
"A500C-50#Steel=A500-GR.C-50",
"A501-36#Steel=A501",
"A529-50#Steel=A529-50",
"A529-55#Steel=A529-55",
"A53B-35#Steel=A53",
"A572-42#Steel=A572-42",
"A572-50#Steel=A572-50",
"A572-55#Steel=A572-55",
"A913-50#Steel=A913-50",
"A913-60#Steel=A913-60",
"A913-65#Steel=A913-65",
"A992-50#Steel=A992",
"3000 psi#Concrete=3000",
"3500 psi#Concrete=3500",
"4000 psi#Concrete=4000",
"4500 psi#Concrete=4500",
"5000 psi#Concrete=5000",
"5500 psi#Concrete=5500",
"6000 psi#Concrete=6000",
"6500 psi#Concrete=6500",
"7000 psi#Concrete=7000",
"7500 psi#Concrete=7500",
"8000 psi#Concrete=8000",
"SLC 3000#Concrete=3000 LWT",
"SLC 3500#Concrete=3500 LWT",
"SLC 4000#Concrete=4000 LWT",
"Wood#Timber=WOOD",
"Steel#Steel=Steel_Undefined",
"Concrete#Concrete=Concrete_Undefined",
"Timber#Timber=Timber_Undefined"
        };

        //Material names in TS6 and 3DPlus are different - hence they have to be remapped.
        //Also if the materials.ini is missing, old unreded files do not have enum tags.
        //Hence this, which are exactly the sane as existing materials.ini.
        private static readonly string[] UKAndEuroMaterialStrings = new[]{
"Steel#Steel=Steel_Undefined",
"S275#Steel=S275",
"S355#Steel=S355",
"S275 JR#Steel=S275JR",
"S355 JR#Steel=S355JR",
"S460#Steel=S460",
"Conc30#Concrete=C30",
"Conc35#Concrete=C35",
"Conc40#Concrete=C40",
"Conc45#Concrete=C45/55",
"Conc50#Concrete=C50",
"TbrC14#Timber=C14",
"TbrC16#Timber=C16",
"TbrC18#Timber=C18",
"TbrC22#Timber=C22",
"TbrC24#Timber=C24",
"TbrTR26#Timber=TR26",
"TbrC27#Timber=C27",
"TbrC30#Timber=C30",
"TbrC35#Timber=C35",
"TbrC40#Timber=C40",
"TbrD30#Timber=D30",
"TbrD35#Timber=D35",
"TbrD40#Timber=D40",
"TbrD50#Timber=D50",
"TbrD60#Timber=D60",
"TbrD70#Timber=D70",
"Concrete#Concrete=Concrete_Undefined",
"Timber#Timber=Timber_Undefined",
"Aluminium#Other=Aluminium",
"Glass#Other=Glass"
        };

        /// <summary>
        /// Uses "ConcNNNN" names where TSD_USMaterialConversionStrings uses "NNNN psi" for the same
        /// target. Whether "3000" maps back to "Conc3000" or "3000 psi" therefore depends on which
        /// constructor branch ran.
        /// </summary>
        private static readonly string[] USMaterialConversionStrings = new[]{
"A36-36#Steel=A36",
"A500B-42#Steel=A500-GR.B-42",
"A500B-46#Steel=A500-GR.B-46",
"A500C-46#Steel=A500-GR.C-46",
"A500C-50#Steel=A500-GR.C-50",
"A501-36#Steel=A501",
"A529-50#Steel=A529-50",
"A529-55#Steel=A529-55",
"A53B-35#Steel=A53",
"A572-42#Steel=A572-42",
"A572-50#Steel=A572-50",
"A572-55#Steel=A572-55",
"A913-50#Steel=A913-50",
"A913-60#Steel=A913-60",
"A913-65#Steel=A913-65",
"A992-50#Steel=A992",
"A1085-50#Steel=A1085",
"Conc1500#Concrete=1500",
"Conc3000#Concrete=3000",
"Conc3500#Concrete=3500",
"Conc4000#Concrete=4000",
"Conc4500#Concrete=4500",
"Conc5000#Concrete=5000",
"Conc5500#Concrete=5500",
"Conc6000#Concrete=6000",
"Conc6500#Concrete=6500",
"Conc7000#Concrete=7000",
"Conc7500#Concrete=7500",
"Conc8000#Concrete=8000",
"Conc8500#Concrete=8500",
"Conc9000#Concrete=9000",
"Conc9500#Concrete=9500",
"Conc10000#Concrete=10000",
"Conc10500#Concrete=10500",
"Conc11000#Concrete=11000",
"Conc11500#Concrete=11500",
"Conc12000#Concrete=12000",
"Steel#Steel=Steel_Undefined",
"Concrete#Concrete=Concrete_Undefined",
"Timber#Timber=Timber_Undefined"
        };

    }
}
