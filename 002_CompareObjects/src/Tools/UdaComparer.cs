/*
 * Reads the user-defined attributes of two model objects into two lists of SmartProperty, then
 * builds for each side the list of entries the other side lacks. The two-argument constructor does
 * all the work in a fixed order: create the empty collections, store the objects, fetch both
 * objects' attributes, then compare. Attributes whose catalog definition says they do not affect
 * numbering are dropped. Attributes with no definition are kept, and their type is guessed from
 * the text of the value.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Model;
using System.Text.RegularExpressions;
using Tekla.Structures.Catalogs;

namespace CompareObjects.Tools
{
    public class UdaComparer : ObservableObject
    {
        public ModelObject ModelObject1 { get; set; }
        public ModelObject ModelObject2 { get; set; }
        public ObservableCollection<SmartProperty> Part1SmartProperties { get; set; }
        public ObservableCollection<SmartProperty> Part2SmartProperties { get; set; }

        /// <summary>
        /// Filled only by CompareProperties, so these two lists stay empty unless the two-argument
        /// constructor ran.
        /// </summary>
        public ObservableCollection<SmartProperty> Part1DifferentProperties { get; set; }
        public ObservableCollection<SmartProperty> Part2DifferentProperties { get; set; }

        /// <summary>
        /// Leaves both model objects null and all four collections empty; nothing is fetched or
        /// compared.
        /// </summary>
        public UdaComparer()
        {
            InitializeVariables();
        }

        public UdaComparer(ModelObject mo1, ModelObject mo2)
        {
            if (mo1 == null)
                throw new ArgumentNullException("mo1");
            if (mo2 == null)
                throw new ArgumentNullException("mo2");

            // The collections must exist before FetchProperties adds to them, and the comparison
            // must follow the fetch or both difference lists stay empty.
            InitializeVariables();

            ModelObject1 = mo1;
            ModelObject2 = mo2;

            FetchProperties();

            CompareProperties();
        }

        private void InitializeVariables()
        {
            Part1SmartProperties = new ObservableCollection<SmartProperty>();
            Part2SmartProperties = new ObservableCollection<SmartProperty>();
            Part1DifferentProperties = new ObservableCollection<SmartProperty>();
            Part2DifferentProperties = new ObservableCollection<SmartProperty>();
        }

        /// <summary>
        /// Each side is checked against the other with Contains, so a match depends on
        /// SmartProperty's equality. The cost grows with the product of the two list sizes.
        /// </summary>
        private void CompareProperties()
        {
            foreach (SmartProperty prop in Part1SmartProperties)
            {
                if (!Part2SmartProperties.Contains(prop))
                {
                    Part1DifferentProperties.Add(prop);
                }
            }

            foreach (SmartProperty prop in Part2SmartProperties)
            {
                if (!Part1SmartProperties.Contains(prop))
                {
                    Part2DifferentProperties.Add(prop);
                }
            }
        }

        private void FetchProperties()
        {
            // load object1
            var allUserProperties = new Hashtable();
            // The Hashtable passed in is filled with attribute name to value pairs, so each name
            // appears at most once per object.
            ModelObject1.GetAllUserProperties(ref allUserProperties);

            foreach (DictionaryEntry entry in allUserProperties)
            {
                var item = UdaService.Instance.GetDefinition(entry.Key.ToString());

                if (item != null)
                {
                    // A defined attribute is skipped when it does not affect numbering, so it can
                    // never show up as a difference.
                    if (!item.AffectsNumbering) continue;

                    Part1SmartProperties.Add(new SmartProperty(
                        entry.Key.ToString(),
                        entry.Value,
                        item.Type));
                }
                else
                {
                    // With no catalog definition to give the type, the type is inferred from the
                    // value's text.
                    PropertyTypeEnum t1 = TryGetType(entry.Value);

                    Part1SmartProperties.Add(new SmartProperty(
                        entry.Key.ToString(),
                        entry.Value,
                        t1));
                }

            }

            // load object2
            allUserProperties = new Hashtable();
            ModelObject2.GetAllUserProperties(ref allUserProperties);

            foreach (DictionaryEntry entry in allUserProperties)
            {
                var item = UdaService.Instance.GetDefinition(entry.Key.ToString());

                if (item != null)
                {
                    if (!item.AffectsNumbering) continue;

                    Part2SmartProperties.Add(new SmartProperty(
                        entry.Key.ToString(),
                        entry.Value,
                        item.Type));
                }
                else
                {
                    PropertyTypeEnum t2 = TryGetType(entry.Value);

                    Part2SmartProperties.Add(new SmartProperty(
                        entry.Key.ToString(),
                        entry.Value,
                        t2));
                }
            }
        }

        private static PropertyTypeEnum TryGetType(object value)
        {
            string str = value.ToString();

            string pattern = @"^\d+(\.\d+)?$";
            // The pattern accepts only unsigned digits with an optional fractional part. For
            // example, "-5", "1e3" and "3." fall through to TYPE_STRING.
            if (!Regex.IsMatch(str, pattern)) return PropertyTypeEnum.TYPE_STRING;

            bool hasdot = str.Contains(".");
            // Reached only by text like "2.75", which becomes TYPE_DOUBLE, while "275" becomes
            // TYPE_INT.
            if (hasdot) return PropertyTypeEnum.TYPE_DOUBLE;

            return PropertyTypeEnum.TYPE_INT;
        }
    }
}
