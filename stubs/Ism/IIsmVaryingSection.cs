// Stand-in for the ISM SDK's varying section: segments, each from a start section to an end section.
using System.Collections.Generic;

namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmVaryingSection : IIsmSection
    {
        IList<IIsmVaryingSectionSegment> Segments { get; }
        IList<IIsmVaryingSectionSegment> SegmentsInOrder { get; }
        IIsmVaryingSectionSegment AddSegment();
    }

    public interface IIsmVaryingSectionSegment : IIsmObject
    {
        IIsmConstantSection StartSection { get; set; }
        IIsmConstantSection EndSection { get; set; }
    }

    internal sealed class IsmVaryingSection : IsmObject, IIsmVaryingSection
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.TaperedWideFlangeShapeProperties; } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }
        public IList<IIsmVaryingSectionSegment> Segments { get { return GetObjects<IIsmVaryingSectionSegment>("Segments"); } }
        public IList<IIsmVaryingSectionSegment> SegmentsInOrder { get { return Segments; } }

        public IIsmVaryingSectionSegment AddSegment()
        {
            IsmVaryingSectionSegment segment = Owner.Add(new IsmVaryingSectionSegment(), null);
            AddLink("Segments", segment.Id);
            return segment;
        }
    }

    internal sealed class IsmVaryingSectionSegment : IsmObject, IIsmVaryingSectionSegment
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.MemberSpanDivision; } }
        public IIsmConstantSection StartSection { get { return GetObject<IIsmConstantSection>("StartSection"); } set { SetObject("StartSection", value); } }
        public IIsmConstantSection EndSection { get { return GetObject<IIsmConstantSection>("EndSection"); } set { SetObject("EndSection", value); } }
    }
}
