using System;

namespace Veltefen.Cryptography
{
    public static class DateTimeUtilities
    {
        static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Milliseconds since 1 January 1970 UTC.
        /// </summary>
        public static long CurrentUnixMs()
        {
            return (long)(DateTime.UtcNow - UnixEpoch).TotalMilliseconds;
        }
    }
}
