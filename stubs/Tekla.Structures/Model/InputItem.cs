// Stand-in for the host API (see stubs/README.md): one item of a pick's input (an object, a list of points).
namespace Tekla.Structures.Model
{
    public class InputItem
    {
        readonly object data;

        internal InputItem(object data) { this.data = data; }

        public object GetData() => data;
    }
}
