/*
 * Builds a CXL export file from an export model, and fills the attribute dictionaries of CXL slab,
 * wall and member objects before they are written. WriteToCXLFile serializes the model's
 * FastrakModel into memory under a root element named for the target application, then loads it
 * into an XmlDocument. AddUserDefinedSections appends one SectionItem per user section, and the
 * document is saved to disk. The Add…UserAttributes methods read Tekla user properties through a
 * fixed source-to-target key map. The Add and Set helpers share one pattern: they create the
 * Attributes container when first needed, then either keep the first value stored under a name or
 * overwrite it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using NeutralFileIO.CXL;
using NeutralFileIO.Data;
using NeutralFileIO.Data.Enums;
using NeutralFileIO.MaterialsAndProfiles;
using NeutralFileIO.NeutralFileExport;
using Beam = Tekla.Structures.Model.Beam;

namespace NeutralFileIO.Tools
{
    internal class CxlTools
    {
        /// <summary>
        /// The StreamWriter creates or overwrites the file at filePath. The root name comes from
        /// FileType: ExportToOrionCxl gives Orion, ExportToFastrakCxl gives Fastrak, and every
        /// other type gives Designer. AddUserDefinedSections looks up these same names to find
        /// where to attach sections.
        /// </summary>
        public static void WriteToCXLFile(string filePath, TeklaModelExport teklaModelExport)
        {
            //Make the root element in XML to match the destination application
            XmlAttributes rootAttribute = new XmlAttributes();
            XmlRootAttribute xmlRoot = new XmlRootAttribute();
            if (teklaModelExport.FileType == NeutralFileIOType.ExportToOrionCxl)
            {
                xmlRoot.ElementName = "Orion";
            }
            else if (teklaModelExport.FileType == NeutralFileIOType.ExportToFastrakCxl)
            {
                xmlRoot.ElementName = "Fastrak";
            }
            else
            {
                //designer
                xmlRoot.ElementName = "Designer";
            }

            // An empty namespace on the override keeps the root element out of any XML namespace.
            xmlRoot.Namespace = string.Empty;
            rootAttribute.XmlRoot = xmlRoot;
            XmlAttributeOverrides xmlOverrides = new XmlAttributeOverrides();
            xmlOverrides.Add(typeof(CXLFile), rootAttribute);

            // do not add namespaces
            XmlSerializerNamespaces xmlNameSpace = new XmlSerializerNamespaces();
            // Registering only an empty prefix mapped to an empty namespace stops XmlSerializer
            // from emitting its default xsi and xsd declarations on the root.
            xmlNameSpace.Add(string.Empty, string.Empty);

            // The override replaces any root name declared on CXLFile, so the one class serializes
            // under three different root tags.
            var serializer = new XmlSerializer(typeof(CXLFile), xmlOverrides);
            var stream = new StreamWriter(filePath);
            XmlDocument xmlDoc = new XmlDocument();

            // Serializing to memory first and reloading as an XmlDocument lets the DOM gain nodes
            // that CXLFile does not model before anything reaches the file.
            var ms = new MemoryStream();
            try
            {
                serializer.Serialize(ms, teklaModelExport.FastrakModel, xmlNameSpace);
                // Load reads from the current position, so the stream is rewound after
                // serialization.
                ms.Position = 0;
                xmlDoc.Load(ms);
                // Must run after Load and before Save so the appended sections are part of what is
                // saved.
                AddUserDefinedSections(ref xmlDoc, teklaModelExport);
                xmlDoc.Save(stream);
                stream.Close();
            }
            finally
            {
                ms.Close();
                ms.Dispose();
            }
        }

        /// <summary>
        /// Copies slab user properties into fastrakSlab.SlabAttributes under the target names of
        /// the map. Several source keys share one target; for example, TSD_DECK_REF and
        /// FBD_DECK_REF both feed DECK_REF. An existing target is never replaced, so whichever
        /// source yields a non-empty value first in enumeration order wins and the rest are
        /// ignored. If no property has a value, SlabAttributes stays as it was, possibly null.
        /// </summary>
        internal static void AddSlabUserAttributes(Tekla.Structures.Model.ContourPlate teklaPlate, ref CXL.Slab fastrakSlab)
        {
            Dictionary<string, string> userProperties = new Dictionary<string, string>
            {
                {"SLAB_TYPE", "SLAB_TYPE"},
                {"TSD_DECK_MANUF", "DECK_MANUF"},
                {"TSD_DECK_REF", "DECK_REF"},
                {"TSD_DECK_GAUGE", "DECK_GAUGE"},
                {"FBD_DECK_MANUF", "DECK_MANUF"},
                {"FBD_DECK_REF", "DECK_REF"},
                {"FBD_DECK_GAUGE", "DECK_GAUGE"}
            };

            foreach (var item in userProperties)
            {
                string value = string.Empty;
                // A string read that fails, or that succeeds with an empty string, falls through
                // to the numeric reads, so numeric user properties are still picked up as text.
                if (!teklaPlate.GetUserProperty(item.Key, ref value) || value.Length == 0)
                {
                    double strVal = 0;
                    double douVal = 0;
                    if (teklaPlate.GetUserProperty(item.Key, ref strVal))
                    {
                        bool twoDecimalPlaces = string.Compare(item.Key, "FBD_DECK_GAUGE", StringComparison.OrdinalIgnoreCase) == 0;
                        twoDecimalPlaces = twoDecimalPlaces || string.Compare(item.Key, "TSD_DECK_GAUGE", StringComparison.OrdinalIgnoreCase) == 0;
                        // Gauge keys get one decimal and all other numbers three, e.g. 0.9 gives
                        // "0.9" and 50 gives "50.000", in the invariant culture like the fallback
                        // below.
                        value = strVal.ToString(twoDecimalPlaces ? "f1" : "f3", CultureInfo.InvariantCulture);
                    }
                    else if (teklaPlate.GetUserProperty(item.Key, ref douVal))
                        value = douVal.ToString(CultureInfo.InvariantCulture);
                }

                // Empty values are dropped here, so a property without a value creates neither an
                // entry nor the container.
                if (!string.IsNullOrEmpty(value))
                {
                    if (fastrakSlab.SlabAttributes == null)
                    {
                        fastrakSlab.SlabAttributes = new CXL.Attributes {AttributeList = new Dictionary<string, string>()};
                    }
                    if (!fastrakSlab.SlabAttributes.AttributeList.ContainsKey(item.Value))
                        fastrakSlab.SlabAttributes.AttributeList.Add(item.Value, value);
                }
            }
        }
        /// <summary>
        /// Uses the same mapping scheme as the slab method, written to WallAttributes.
        /// FBD_PART_MARK, MBR_PART_MARK and ORION_PART_MARK all compete for PART_MARK, and the
        /// first non-empty one reached is kept.
        /// </summary>
        internal static void AddWallUserAttributes(Tekla.Structures.Model.Beam teklaWall, ref CXL.ShearWall fastrakWall)
        {
            Dictionary<string, string> userProperties = new Dictionary<string, string>
            {
                {"FBD_EA", "FBD_EA"},
                {"FBD_TYPE", "FBD_TYPE"},
                {"WALL_TYPE", "WALL_TYPE"},
                {"ORION_TYPE", "ORION_TYPE"},
                {"FBD_PART_MARK", "PART_MARK"},
                {"MBR_PART_MARK", "PART_MARK"},
                {"ORION_PART_MARK", "PART_MARK"},
                {"FBD_PART_NAME", "PART_NAME"}
            };

            // Don't add BRACE_CODE - TSD doesn't export this
            foreach (var item in userProperties)
            {
                string value = string.Empty;
                // Unlike the slab method, a successful string read that returns an empty string is
                // not retried as a number; the emptiness test below simply skips it.
                if (!teklaWall.GetUserProperty(item.Key, ref value))
                {
                    double strVal = 0;
                    double douVal = 0;
                    // Numbers are written with three decimals in the invariant culture; for
                    // example, 12.5 becomes "12.500".
                    if (teklaWall.GetUserProperty(item.Key, ref strVal))
                        value = strVal.ToString("f3", CultureInfo.InvariantCulture);
                    else if (teklaWall.GetUserProperty(item.Key, ref douVal))
                        value = douVal.ToString(CultureInfo.InvariantCulture);
                }

                if (!string.IsNullOrEmpty(value))
                {
                    if (fastrakWall.WallAttributes == null)
                    {
                        fastrakWall.WallAttributes = new CXL.Attributes {AttributeList = new Dictionary<string, string>()};
                    }
                    if (!fastrakWall.WallAttributes.AttributeList.ContainsKey(item.Value))
                        fastrakWall.WallAttributes.AttributeList.Add(item.Value, value);
                }
            }
        }

        /// <summary>
        /// Member version of the wall method. The container handling and the first-wins rule come
        /// from AddMemberAttribute, so PART_MARK, PART_NAME and FINISH each take the first
        /// non-empty source reached.
        /// </summary>
        internal static void AddBeamUserAttributes(Tekla.Structures.Model.Part teklaPart, ref Member fastrakMem)
        {
            Dictionary<string, string> userProperties = new Dictionary<string, string>
            {
                {"FBD_EA", "FBD_EA"},
                {"FBD_TYPE", "FBD_TYPE"},
                {"MBR_TYPE", "MBR_TYPE"},
                {"ORION_TYPE", "ORION_TYPE"},
                {"ORION_PART_MARK", "PART_MARK"},
                {"MBR_PART_MARK", "PART_MARK"},
                {"TSD_PART_NAME", "PART_NAME"},
                {"TSD_FINISH", "FINISH"},
                {"FBD_PART_MARK", "PART_MARK"},
                {"FBD_PART_NAME", "PART_NAME"},
                {"FBD_EW", "FBD_EW"},
                {"FBD_FINISH", "FINISH"}
            };

            // Don't add per feature request 61302787B5x -
            // FBD_CONN_DETAIL1
            // FBD_CONN_DETAIL2
            // FBD_FIREFINISH
            // FBD_NOTES1
            // FBD_NOTES2
            // other TSD_ attributes

            foreach (var item in userProperties)
            {
                string value = string.Empty;
                if (!teklaPart.GetUserProperty(item.Key, ref value))
                {
                    double strVal = 0;
                    double douVal = 0;
                    if (teklaPart.GetUserProperty(item.Key, ref strVal))
                        value = strVal.ToString("f3", CultureInfo.InvariantCulture);
                    else if (teklaPart.GetUserProperty(item.Key, ref douVal))
                        value = douVal.ToString(CultureInfo.InvariantCulture);
                }

                AddMemberAttribute(item.Value, value, ref fastrakMem);
            }
        }

        /// <summary>
        /// Adds name and value only when value is non-empty and name is not yet present. An
        /// existing entry is left untouched, so repeated calls keep the first value.
        /// </summary>
        internal static void AddWallAttribute(string name, string value, ref ShearWall wall)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (wall.WallAttributes == null)
                {
                    wall.WallAttributes = new Attributes { AttributeList = new Dictionary<string, string>() };
                }

                if (!wall.WallAttributes.AttributeList.ContainsKey(name))
                {
                    wall.WallAttributes.AttributeList.Add(name, value);
                }
            }
        }

        /// <summary>
        /// Applies the same first-wins rule as AddWallAttribute, but to MemberAttributes;
        /// SetMemberAttribute is the variant in which a later value replaces an earlier one.
        /// </summary>
        internal static void AddMemberAttribute(string name, string value, ref Member fastrakMember)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (fastrakMember.MemberAttributes == null)
                {
                    fastrakMember.MemberAttributes = new Attributes { AttributeList = new Dictionary<string, string>() };
                }

                if (!fastrakMember.MemberAttributes.AttributeList.ContainsKey(name))
                {
                    fastrakMember.MemberAttributes.AttributeList.Add(name, value);
                }
            }
        }

        /// <summary>
        /// Inserts or overwrites, so the last non-empty value for a name wins. A null or empty
        /// value changes nothing: no container is created and no existing entry is touched.
        /// </summary>
        internal static void SetMemberAttribute(string name, string value, ref Member fastrakMember)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (fastrakMember.MemberAttributes == null)
                {
                    fastrakMember.MemberAttributes = new Attributes { AttributeList = new Dictionary<string, string>() };
                }

                if (!fastrakMember.MemberAttributes.AttributeList.ContainsKey(name))
                {
                    fastrakMember.MemberAttributes.AttributeList.Add(name, value);
                }
                else
                {
                    fastrakMember.MemberAttributes.AttributeList[name] = value;
                }
            }
        }

        /// <summary>
        /// Marks the member as a brace, overwriting any type already copied in. TSD exports keep
        /// the type in MBR_TYPE and every other file type in FBD_TYPE, the same keys
        /// AddBeamUserAttributes copies. Unlike the Add and Set helpers, this method creates the
        /// container unconditionally and always writes the value.
        /// </summary>
        internal static void SetFastrakBraceType(ref Member fastrakMember, NeutralFileIOType fileType)
        {
            if (fastrakMember.MemberAttributes == null)
            {
                fastrakMember.MemberAttributes = new Attributes { AttributeList = new Dictionary<string, string>() };
            }

            if (fileType == NeutralFileIOType.ExportToTSDCxl)
            {
                if (!fastrakMember.MemberAttributes.AttributeList.ContainsKey("MBR_TYPE"))
                {
                    fastrakMember.MemberAttributes.AttributeList.Add("MBR_TYPE", "BRACE");
                }
                else
                {
                    // brace MBR_TYPE is already set
                    fastrakMember.MemberAttributes.AttributeList["MBR_TYPE"] = "BRACE";
                }
            }
            else
            {
                if (!fastrakMember.MemberAttributes.AttributeList.ContainsKey("FBD_TYPE"))
                {
                    fastrakMember.MemberAttributes.AttributeList.Add("FBD_TYPE", "BRACE");
                }
                else
                {
                    // brace FBD_TYPE is already set
                    fastrakMember.MemberAttributes.AttributeList["FBD_TYPE"] = "BRACE";
                }
            }
        }

        /// <summary>
        /// Makes sure a UserDefinedSections element exists, then appends one entry per user
        /// section. An existing element found anywhere in the document is reused. Otherwise a new
        /// one goes under the root, which is looked up as Designer for TSD, and as Fastrak then
        /// Orion for other types. If no parent is found, the method returns without writing
        /// anything.
        /// </summary>
        private static void AddUserDefinedSections(ref XmlDocument doc, TeklaModelExport teklaModelExport)
        {
            var userSectExportNode = doc.SelectSingleNode("//UserDefinedSections");
            if (userSectExportNode == null)
            {

                var userSectionsElement = doc.CreateElement("UserDefinedSections");
                XmlNode parent;
                if (teklaModelExport.FileType == NeutralFileIOType.ExportToTSDCxl)
                {
                    //designer
                    parent = doc.SelectSingleNode("//Designer");
                }
                else
                {
                    parent = doc.SelectSingleNode("//Fastrak") ?? doc.SelectSingleNode("//Orion");
                }
                if (parent != null)
                    userSectExportNode = parent.AppendChild(userSectionsElement);
            }

            if (userSectExportNode == null) return;

            // Each section becomes a SectionItem element with a SectionName attribute, a
            // ProfileType child holding the shape, and a Parameters child. With no user sections,
            // the container is still left in place, empty.
            foreach (var userSect in teklaModelExport.UserSections.Values)
            {

                var sectSizeNode = doc.CreateElement("SectionItem");
                XmlNode userSectBaseNode = userSectExportNode.AppendChild(sectSizeNode);

                if (userSectBaseNode == null) continue;

                XmlAttribute userSectNameNode;
                XmlText userSectName;
                userSectNameNode = doc.CreateAttribute("SectionName");
                userSectName = doc.CreateTextNode(userSect.SectionName);

                var userSectTypeNode = doc.CreateElement("ProfileType");
                var userSectTypeName = doc.CreateTextNode(userSect.SectionShape);

                var userSectDimSection = doc.CreateElement("Parameters");
                if (userSectBaseNode.Attributes != null)
                {

                    XmlAttribute userSectionName = userSectBaseNode.Attributes.Append(userSectNameNode);
                    userSectionName.AppendChild(userSectName);
                }
                var usTypeNode = userSectBaseNode.AppendChild(userSectTypeNode);
                usTypeNode.AppendChild(userSectTypeName);

                var usDimNode = sectSizeNode.AppendChild(userSectDimSection);
                // Parameter names become element names, so they must be valid XML names or
                // CreateElement throws. SectionParValues needs at least as many entries as
                // SectionParNames. For example, names {"h","b"} with values {200, 100} give
                // <h>200</h><b>100</b>, formatted in the invariant culture.
                for (int i = 0; i < userSect.SectionParNames.Length; i++)
                {
                    var usDimSection = doc.CreateElement(userSect.SectionParNames[i]);
                    var usDimValue = doc.CreateTextNode(userSect.SectionParValues[i].ToString(CultureInfo.InvariantCulture));

                    var usDim = usDimNode.AppendChild(usDimSection);
                    usDim.AppendChild(usDimValue);
                }
            }
        }
    }

}
