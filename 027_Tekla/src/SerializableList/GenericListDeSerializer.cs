/*
 * Reads the child elements of the XML element the reader is on into a list, in order. Each child's
 * element name picks an XmlSerializer for the class of that name in this class's namespace, and
 * serializers are cached by name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace SerializableList 
{
    public class GenericListDeSerializer<T> 
    {
        Dictionary<string, XmlSerializer> serializers;

        public GenericListDeSerializer() 
        {
            this.serializers = new Dictionary<string, XmlSerializer>();
        }

        public void Deserialize(XmlReader inputStream, List<T> interfaceList) 
        {
            // The container's name is kept so the loop stops on its closing tag.
            string lastTypeName = inputStream.Name;
            // An empty element such as `<List/>` has no children and no closing tag.
            if (inputStream.IsEmptyElement)
            {
                return;
            }
            inputStream.Read();//move to first item
            while (lastTypeName != inputStream.Name) 
            {
                XmlSerializer s = GetSerializerByTypeName(inputStream.Name);
                // Deserialize reads the whole item element and leaves the reader on the next
                // sibling or on the closing tag.
                interfaceList.Add((T)s.Deserialize(inputStream));
            }
        }

        private XmlSerializer GetSerializerByTypeName(string typeName) 
        {
            XmlSerializer s = null;
            if (this.serializers.ContainsKey(typeName)) 
            {
                s = this.serializers[typeName];
            }
            if (s == null) 
            {
                s = new XmlSerializer(Type.GetType(this.GetType().Namespace + "." + typeName));
                this.serializers.Add(typeName, s);
            }
            return s;
        }
    }
}
