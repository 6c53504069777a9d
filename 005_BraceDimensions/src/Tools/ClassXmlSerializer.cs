namespace BraceDimensions.Tools
{
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// Reads and writes one object as an XML file.
    /// </summary>
    public static class ClassXmlSerializer
    {
        public static T DeserializeFromXml<T>(FileInfo file)
        {
            using (var stream = file.OpenRead())
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        /// <summary>
        /// Writes the object over the file, creating its folder when missing.
        /// </summary>
        public static void SerializeToXml<T>(T item, FileInfo file)
        {
            file.Directory.Create();
            using (var stream = file.Create())
            {
                new XmlSerializer(typeof(T)).Serialize(stream, item);
            }
        }
    }
}
