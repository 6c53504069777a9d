namespace CompareObjects.Tools
{
    using System.Collections.Generic;
    using Tekla.Structures.Catalogs;

    /// <summary>
    /// The catalog's definitions of the user-defined attributes, read once by Initialize and
    /// looked up by attribute name.
    /// </summary>
    public class UdaService
    {
        private static readonly UdaService _instance = new UdaService();
        private readonly Dictionary<string, UserPropertyItem> _definitions = new Dictionary<string, UserPropertyItem>();

        public static UdaService Instance
        {
            get { return _instance; }
        }

        public void Initialize()
        {
            _definitions.Clear();
            foreach (UserPropertyItem item in new CatalogHandler().GetUserPropertyItems())
            {
                _definitions[item.Name] = item;
            }
        }

        /// <summary>
        /// Null when the catalog does not define the attribute.
        /// </summary>
        public UserPropertyItem GetDefinition(string udaName)
        {
            UserPropertyItem item;
            return _definitions.TryGetValue(udaName, out item) ? item : null;
        }
    }
}
