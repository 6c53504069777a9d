// Stand-in for the host API (see stubs/README.md): a drawing object that shows a model object,
// whose id it keeps.
namespace Tekla.Structures.Drawing
{
    public abstract class ModelObject : DrawingObject
    {
        protected ModelObject() { }
        protected ModelObject(ViewBase view, Identifier modelIdentifier) : base(view) { ModelIdentifier = modelIdentifier; }

        public Identifier ModelIdentifier { get; set; } = new Identifier();

        internal override string Describe() => base.Describe() + " model=" + ModelIdentifier.ID;
    }
}
