using System;

namespace Veltefen.Tracker
{
    /// <summary>
    /// A feature name of the config's FeatureList; Sent tells whether a sync has already reported it.
    /// </summary>
    [Serializable]
    public class Feature
    {
        public string FeatureName { get; set; }
        public bool Sent { get; set; }

        public Feature()
        {
        }

        public Feature(string featureName, bool sent)
        {
            FeatureName = featureName;
            Sent = sent;
        }
    }

    /// <summary>
    /// Timing of one session: when its current log began, its last event, and the log number.
    /// </summary>
    class SessionInfo
    {
        internal DateTime currLogStartTime;
        internal DateTime lastEventTime;
        internal long currLogSeqNum;

        internal SessionInfo(DateTime start, long seq)
        {
            currLogStartTime = start;
            lastEventTime = start;
            currLogSeqNum = seq;
        }
    }
}
