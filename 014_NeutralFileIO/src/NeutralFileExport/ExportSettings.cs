/*
 * Holds the options for one export run and works out the run type from the target file type and
 * the profiles-only flag. FileIOType starts as the CXL target.
 */
namespace NeutralFileIO.NeutralFileExport
{
    using NeutralFileIO.Data.Enums;

    /// <summary>
    /// Defines the ExportSettings
    /// </summary>
    public class ExportSettings
    {
        public ExportSettings()
        {
            this.MaterialConversionFile = string.Empty;
            this.ConversionFile = string.Empty;
            this.ExportFile = string.Empty;
            this.FileIOType = NeutralFileIOType.ExportToFastrakCxl;
        }

        public bool SelectedPartsOnly { get; set; }

        public string ConversionFile { get; set; }

        public string MaterialConversionFile { get; set; }

        public string ExportFile { get; set; }

        public bool ProfilesOnly { get; set; }

        public NeutralFileIOType FileIOType { get; set; }

        public ExportRunType ExportType
        {
            get
            {
                // Any FileIOType other than ExportTo3Dn yields a CXL run. For example, ExportTo3Dn
                // with ProfilesOnly true gives ExportTo3DnProfilesOnly, and the default type with
                // ProfilesOnly true gives ExportToCxlProfilesOnly.
                var type = ExportRunType.ExportToCxl;
                if (this.FileIOType == NeutralFileIOType.ExportTo3Dn)
                {
                    type = ExportRunType.ExportTo3Dn;
                    if (this.ProfilesOnly)
                    {
                        type = ExportRunType.ExportTo3DnProfilesOnly;
                    }
                }
                else if (this.ProfilesOnly)
                {
                    type = ExportRunType.ExportToCxlProfilesOnly;
                }

                return type;
            }
        }
    }
}
