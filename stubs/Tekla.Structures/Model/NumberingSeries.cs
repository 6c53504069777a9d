// Stand-in for the host API (see stubs/README.md): a numbering prefix and start number.
namespace Tekla.Structures.Model
{
    public class NumberingSeries
    {
        public string Prefix { get; set; } = "";
        public int StartNumber { get; set; } = 1;

        public NumberingSeries() { }
        public NumberingSeries(string prefix, int startNumber) { Prefix = prefix; StartNumber = startNumber; }
    }
}
