// Stand-in for the ISM SDK's object interface: every object a model holds has an id and a type.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmObject
    {
        string Id { get; }
        IsmObjectType IsmType { get; }
        IIsmModel Model { get; }
        object Command(string command, object argument);
    }
}
