/*
 * Holds the serializable report options for a package: the names of reports to generate, whether
 * selected objects are used (on by default), and three title strings that start empty.
 */
using System;
using System.Collections.Generic;

namespace PackagingTool
{
    [Serializable]
    public class ReportGenerationDetails
    {
        public ReportGenerationDetails()
        {
            ReportNames = new List<String>();
            UseSelectedObjects = true;
            Title1 = String.Empty;
            Title2 = String.Empty;
            Title3 = String.Empty;
        }

        public List<String> ReportNames { get; set; }

        public bool UseSelectedObjects { get; set; }

        public String Title1 { get; set; }

        public String Title2 { get; set; }

        public String Title3 { get; set; }
    }
}
