using Tekla.Structures.Catalogs;

namespace Tekla.Structures.India.Common
{
    /// <summary>
    /// Sizes of profiles and bars, read from the Tekla Structures catalogs.
    /// </summary>
    public static class Profile
    {
        /// <summary>
        /// The nominal diameter of the bar of the grade and size in the rebar catalog; 0 when the
        /// catalog has no such bar.
        /// </summary>
        public static double GetRebarDiameter(string grade, string size)
        {
            return GetRebarDiameter(size, grade, true);
        }

        /// <summary>
        /// The nominal (or else the actual) diameter of the bar of the size and grade in the rebar
        /// catalog; 0 when the catalog has no such bar.
        /// </summary>
        public static double GetRebarDiameter(string size, string grade, bool isNominal)
        {
            RebarItemEnumerator rebarItems = new CatalogHandler().GetRebarItems();
            while (rebarItems.MoveNext())
            {
                RebarItem rebarItem = rebarItems.Current;
                if (rebarItem.Grade == grade && rebarItem.Size == size)
                    return isNominal ? rebarItem.NominalDiameter : rebarItem.ActualDiameter;
            }
            return 0.0;
        }
    }
}
