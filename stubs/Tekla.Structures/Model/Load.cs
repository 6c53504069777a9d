// Stand-in for the host API (see stubs/README.md): a load of the model (area, line, point, uniform).
using System.Collections;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public abstract class Load : ModelObject
    {
        public enum LoadAttachmentEnum { LOAD_ATTACHMENT_DONT_ATTACH, LOAD_ATTACHMENT_ATTACH_TO_PART }
        public enum LoadSpanningEnum { LOAD_SPANNING_SINGLE, LOAD_SPANNING_DOUBLE }

        public bool AutomaticPrimaryAxisWeight { get; set; }
        public double BoundingBoxDx { get; set; }
        public double BoundingBoxDy { get; set; }
        public double BoundingBoxDz { get; set; }
        public bool CreateFixedSupportConditionsAutomatically { get; set; }
        [Newtonsoft.Json.JsonIgnore] public LoadGroup Group { get; set; } = new LoadGroup();
        [Newtonsoft.Json.JsonProperty] internal int GroupId;
        public LoadAttachmentEnum LoadAttachment { get; set; }
        public double LoadDispersionAngle { get; set; }
        public string PartFilter { get; set; } = "";
        public ArrayList PartNames { get; set; } = new ArrayList();
        public Vector PrimaryAxisDirection { get; set; } = new Vector();
        public Identifier FatherId { get; set; } = new Identifier();
        public LoadSpanningEnum Spanning { get; set; }
        public double Weight { get; set; } = 1;

        internal override void BeforeStore() { if (Group != null) GroupId = Group.Identifier.ID; }
    }
}
