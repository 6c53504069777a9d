/*
 * Holds license flags as ints (expired, activated, whitelisted, blacklisted), a LicenseReturn
 * status and an internal call status.
 */
namespace Veltefen.Tracker
{
    public class TBLicenseInfo
    {
        public int LicenseExpired { get; set; }
        public int LicenseActivated { get; set; }
        public int LicenseWhiteListed { get; set; }
        public int LicenseBlacklisted { get; set; }
        public LicenseReturn Status { get; set; }
        internal int CallStatus { get; set; }
    }
}
