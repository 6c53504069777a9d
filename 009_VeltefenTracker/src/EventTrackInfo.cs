/*
 * Holds one tracked event's group, custom text, optional numeric value and session ID.
 */
namespace Veltefen.Tracker
{
    class EventTrackInfo
    {
        public string Group { get; set; }
        public string CustomText { get; set; }
        public double? CustomValue { get; set; }
        public string SessionID { get; set; }
    }
}
