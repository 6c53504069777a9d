// Stand-in for the host API (see stubs/README.md): a clip plane of a model view, the plane through
// Location whose UpVector points to the side that is cut away. It is kept in the open model's store
// ("$type": "Model.UI.ClipPlane") with its view's id ("ViewId") and its location and up vector in
// global coordinates; they are given and read in the current work plane. A view's clip planes are
// the host window's state: a change is written to model.json at once.
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Internal;

namespace Tekla.Structures.Model.UI
{
    public class ClipPlane
    {
        [JsonProperty] internal Identifier Identifier { get; set; } = new Identifier();
        [JsonProperty] internal int ViewId;
        public Point Location { get; set; } = new Point();
        public Vector UpVector { get; set; } = new Vector(0, 0, 1);

        [NotTransformed] View view;
        [JsonIgnore] public View View { get => view; set => view = value; }

        /// <summary>A copy in the current work plane, of the given view.</summary>
        internal ClipPlane InWorkPlane(View owner)
        {
            Transformer.Apply(this, WorkPlaneHandler.Current.TransformationMatrixToLocal);
            view = owner;
            return this;
        }

        void Store(string change)
        {
            ViewId = View.Identifier.ID;
            ClipPlane global = Serialization.Copy(this);
            Transformer.Apply(global, WorkPlaneHandler.Current.TransformationMatrixToGlobal);
            ModelFolder.Store.Put(Identifier.ID, global);
            ModelFolder.Store.Changes.Add(change + " " + global.Describe());
            ModelFolder.Store.Save();
        }

        /// <summary>Adds the plane to its view; false when the view is not stored.</summary>
        public bool Insert()
        {
            if (View == null || !ModelFolder.Store.Contains(View.Identifier.ID)) return false;
            ModelFolder.Store.NewId(Identifier);
            Store("inserted");
            return true;
        }

        public bool Modify()
        {
            if (View == null || !ModelFolder.Store.Contains(Identifier.ID)) return false;
            Store("modified");
            return true;
        }

        public bool Delete()
        {
            if (!(ModelFolder.Store.Get(Identifier.ID) is ClipPlane stored)) return false;
            ModelFolder.Store.Changes.Add("deleted " + stored.Describe());
            ModelFolder.Store.Remove(Identifier.ID);
            ModelFolder.Store.Save();
            return true;
        }

        string Describe() => "ClipPlane " + Identifier.ID + " view=" + ViewId + " at=" + Location + " up=" + UpVector;
    }
}
