// Stand-in for the host API (see stubs/README.md): the shift of a part's end from its point.
namespace Tekla.Structures.Model
{
    public class Offset
    {
        public double Dx { get; set; }
        public double Dy { get; set; }
        public double Dz { get; set; }
    }
}
