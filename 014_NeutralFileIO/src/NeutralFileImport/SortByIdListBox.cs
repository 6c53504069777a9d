namespace NeutralFileIO.NeutralFileImport
{
    using System.Windows.Forms;
    using NeutralFileIO.Data;

    /// <summary>
    /// A list of comparison items that, when Sorted, orders them as ComparisonForm shows them with
    /// their ids: by model id, new items (no model id yet) by their Uuid.
    /// </summary>
    public class SortByIdListBox : ListBox
    {
        protected override void Sort()
        {
            for (int i = 1; i < Items.Count; i++)
            {
                for (int j = i; j > 0 && Compare(Items[j - 1], Items[j]) > 0; j--)
                {
                    object item = Items[j];
                    Items[j] = Items[j - 1];
                    Items[j - 1] = item;
                }
            }
        }

        private static int Compare(object a, object b)
        {
            var first = (MemberComparison)a;
            var second = (MemberComparison)b;
            int byId = first.Id.CompareTo(second.Id);
            return byId != 0 ? byId : string.CompareOrdinal(first.Uuid, second.Uuid);
        }
    }
}
