// Stand-in for the host API (see stubs/README.md): a list of lengths in millimetres as a dialog
// field holds it: numbers separated by spaces, "n*value" standing for n times the value.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Tekla.Structures.Datatype
{
    public class DistanceList : IEnumerable<Distance>
    {
        readonly List<Distance> distances = new List<Distance>();

        /// <summary>The lengths of the text; a word that is no number throws FormatException.</summary>
        public static DistanceList Parse(string text)
        {
            var list = new DistanceList();
            foreach (string word in (text ?? "").Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                int star = word.IndexOf('*');
                int count = star < 0 ? 1 : int.Parse(word.Substring(0, star));
                list.distances.AddRange(Enumerable.Repeat(Distance.Parse(word.Substring(star + 1)), count));
            }
            return list;
        }

        public IEnumerator<Distance> GetEnumerator() => distances.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => distances.GetEnumerator();
    }
}
