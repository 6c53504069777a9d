/*
 * Reads the link timestamp from the PE file header of an assembly's file on disk and uses it to
 * decide whether the program may keep running. GetBuildDateTime does the file read and conversion.
 * Each public check calls it, compares the build time and an expiry limit against the current
 * local time, optionally shows a message box, and returns false when outside the window. A build
 * time later than now also fails every check, so a clock set back before the build does not pass.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Tekla.Structures.India.Common
{
    /// <summary>
    /// Class to verify the time constraints of the existing DLL
    /// </summary>
    public static class CheckBuildTime
    {
        #region Structure defitions for determining build time.
        /// <summary>
        /// Mirrors the 20-byte COFF file header field by field. PtrToStructure relies on this
        /// sequential order and these sizes, so reordering or resizing a field would move
        /// TimeDateStamp onto the wrong bytes.
        /// </summary>
        internal struct _IMAGE_FILE_HEADER
        {
            public UInt16 Machine;
            public UInt16 NumberOfSections;
            public UInt32 TimeDateStamp;
            public UInt32 PointerToSymbolTable;
            public UInt32 NumberOfSymbols;
            public UInt16 SizeOfOptionalHeader;
            public UInt16 Characteristics;
        }
        #endregion

        #region Private Methods


        // This function is used to check the DLL is built on Time
        private static DateTime GetBuildDateTime(Assembly assembly)
        {
            // A missing file yields DateTime's default, the earliest possible date. CheckTime then
            // fails because thirty days after it is still before now, while the other two checks
            // depend only on their expiry date.
            if (System.IO.File.Exists(assembly.Location))
            {
                // Sized to the header, 20 bytes, but never below 4, because the same buffer first
                // holds the 4-byte offset and the signature.
                var buffer = new byte[Math.Max(System.Runtime.InteropServices.Marshal.SizeOf(typeof(_IMAGE_FILE_HEADER)), 4)];
                using (System.IO.FileStream fileStream = new System.IO.FileStream(assembly.Location, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // Offset 0x3C of the DOS header holds the 4-byte file offset of the PE
                    // signature.
                    fileStream.Position = 0x3C;
                    fileStream.Read(buffer, 0, 4);
                    fileStream.Position = BitConverter.ToUInt32(buffer, 0); // COFF header offset
                    // Consumes the 4 signature bytes so the stream sits at the start of the file
                    // header.
                    fileStream.Read(buffer, 0, 4); // "PE\0\0"
                    fileStream.Read(buffer, 0, buffer.Length);
                    fileStream.Close();
                }
                // Pinning stops the garbage collector from moving the array while its address is
                // handed to PtrToStructure. Free in finally releases the pin even if marshalling
                // throws.
                var pinnedBuffer = System.Runtime.InteropServices.GCHandle.Alloc(buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
                try
                {
                    var _IMAGE_FILE_HEADER = (_IMAGE_FILE_HEADER)System.Runtime.InteropServices.Marshal.PtrToStructure(pinnedBuffer.AddrOfPinnedObject(), typeof(_IMAGE_FILE_HEADER));
                    // TimeDateStamp counts seconds since the Unix epoch. Multiplying the uint by
                    // the long TicksPerSecond widens to long, so large stamps do not overflow. For
                    // example, a stamp of 86400 gives the epoch plus one day.
                    var now = new DateTime(1970, 1, 1) + new System.TimeSpan(_IMAGE_FILE_HEADER.TimeDateStamp * TimeSpan.TicksPerSecond);
                    // Converted to local time so it is comparable with DateTime.Now in the checks.
                    return TimeZone.CurrentTimeZone.ToLocalTime(now);
                }
                finally
                {
                    pinnedBuffer.Free();
                }
            }
            else
            {
                return new DateTime();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This function is used to check the build and validates the date on which build is used
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="isMessageReqd"></param>
        /// <returns></returns>
        public static bool CheckTime(Assembly assembly, bool isMessageReqd = true)
        {
            DateTime now = DateTime.Now;
            DateTime varBuildDateTime = GetBuildDateTime(assembly);
            DateTime varExpDateTimeFrom = varBuildDateTime.AddDays(30);

            // Example: built on day 1, the limit is day 31, so running on day 32 fails. Running
            // while the clock reads earlier than the build also fails.
            if ((varExpDateTimeFrom < now) || (varBuildDateTime > now))
            {
                if (isMessageReqd == true)
                    MessageBox.Show("Program exits. Contact support for futher information.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same check as CheckTime, but the limit is a fixed date in code that does not depend on
        /// the build time.
        /// </summary>
        public static bool CheckFixedTime(Assembly assembly, bool isMessageReqd = true)
        {
            DateTime now = DateTime.Now;
            DateTime varBuildDateTime = GetBuildDateTime(assembly);
            DateTime varExpDateTimeFrom = new DateTime(2012, 07, 01);

            if ((varExpDateTimeFrom < now) || (varBuildDateTime > now))
            {
                if (isMessageReqd == true)
                    MessageBox.Show("Program exits. Contact support for futher information.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same check against the caller's expiry date. Passing false for isMessageReqd suppresses
        /// the message box for silent callers.
        /// </summary>
        public static bool CheckInputTime(Assembly assembly, DateTime expDate, bool isMessageReqd = true)
        {
            DateTime now = DateTime.Now;
            DateTime varBuildDateTime = GetBuildDateTime(assembly);

            if ((expDate < now) || (varBuildDateTime > now))
            {
                if (isMessageReqd == true)
                    MessageBox.Show("Program exits. Contact support for futher information.");
                return false;
            }
            return true;
        }
        #endregion
    }
}
