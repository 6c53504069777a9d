// Stand-in for the ISM SDK's custom section: a section known by its name only.
namespace Bentley.Structural.Ism.Api_5_0
{
    public interface IIsmCustomSection : IIsmConstantSection { }

    internal sealed class IsmCustomSection : IsmObject, IIsmCustomSection
    {
        public override IsmObjectType IsmType { get { return IsmObjectType.UndefinedMemberlineMemberRegion; } }
        public string Name { get { return Get<string>("Name"); } set { Set("Name", value); } }

        /// <summary>A section known by its name has no size: every placement point is its centre.</summary>
        public IIsmPoint2D PlacementPointLocation(IsmSectionPlacementPoint point) { return new IsmPoint2D(0, 0); }
    }
}
