/*
 * Holds the serializable NC generation options for a package. New instances use single-part
 * drawings, assembly drawings and secondary parts in assembly drawings, with empty settings
 * collections.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Tekla.Structures.Drawing;

namespace PackagingTool
{
    [Serializable]
    public class NcGenerationDetails
    {
        public NcGenerationDetails()
        {
            Settings = new Dictionary<String, String>();
            UseSinglePartDrawings = true;
            UseAssemblyDrawings = true;
            UseSecondaryPartsInAssemblyDrawings = true;
            XmlSettings = new List<String>();
        }

        /// <summary>
        /// XmlSerializer cannot write a Dictionary, so these pairs are excluded from XML, while the
        /// XmlSettings list is written.
        /// </summary>
        [XmlIgnore]
        public Dictionary<String, String> Settings { get; set; }

        public bool UseSinglePartDrawings { get; set; }

        public bool UseAssemblyDrawings { get; set; }

        public bool UseSecondaryPartsInAssemblyDrawings { get; set; }

        public List<String> XmlSettings { get; set; }
    }
}
