using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Model.Mapper;
using log4net;
using BravoLia.TsIsmCore.Util;
using Tekla.Structures.Model.UI;
namespace BravoLia.TsIsmCore.Model.Bean
{
    /// <summary>
    /// Association of Tekla Structures section and ISM section
    /// </summary>
    public class TableSectionBean
    {
        public TableSectionBean(string ismStandarsOrganization, string ismName)
        {
            IsmStandardsOrganization = ismStandarsOrganization;
            IsmSectionName = ismName;
        }

        public string IsmStandardsOrganization { get; set; }
        public string IsmSectionName { get; set; }

        /// <summary>
        /// Both parts are compared with ordinal, case-sensitive string equality, and null matches
        /// only null.
        /// </summary>
        public bool IsEqualsTo(string ismStandarsOrganization, string ismName)
        {
            if (IsmStandardsOrganization == ismStandarsOrganization && IsmSectionName == ismName)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the string representation of the object.
        /// </summary>
        /// <returns>
        /// Returns the string representation of the object.
        /// </returns>
        public override string ToString()
        {
            // Formats the value as "ORG:NAME object:" followed by the type's full name, which is
            // what object.ToString returns.
            return IsmStandardsOrganization + ":" + IsmSectionName + " object:" + base.ToString();
        }
    }
}
