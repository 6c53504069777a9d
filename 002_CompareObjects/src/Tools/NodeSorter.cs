namespace CompareObjects.Tools
{
    using System.Collections;
    using System.Windows.Forms;

    /// <summary>
    /// Orders tree nodes by their text, so the two trees list the same rows at the same index.
    /// </summary>
    public class NodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.CompareOrdinal(((TreeNode)x).Text, ((TreeNode)y).Text);
        }
    }
}
