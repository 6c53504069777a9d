/*
 * Reports facts about the running program: its name, a per-user roaming AppData folder named after
 * it, the version of the assembly holding this class, and a build time read from an assembly
 * file's PE header. ApplicationDataFolder is built from ApplicationName, and every property is
 * recomputed on each read, with no cached state.
 */
using System;
using System.IO;
using System.Reflection;

namespace CompareObjects.Tools
{
    public static class ApplicationInfo
    {
        public static string ApplicationName
        {
            get
            {
                // Uses the entry assembly's simple name, and falls back to the assembly whose code
                // read this property when there is no entry assembly.
                return Assembly.GetEntryAssembly() == null ? Assembly.GetCallingAssembly().GetName().Name : Assembly.GetEntryAssembly().GetName().Name;
            }
        }

        /// <summary>
        /// Returns the users AppData folder on the machine and to the application.
        /// Handles creation of the directory if it doesn't exist.
        /// </summary>
        public static DirectoryInfo ApplicationDataFolder
        {
            get
            {
                DirectoryInfo dirPath = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationInfo.ApplicationName));

                if (!dirPath.Exists)
                {
                    // Runs on any read that finds the folder missing, so callers can write into
                    // the returned folder without creating it first.
                    dirPath.Create();
                }    

                return dirPath;
            }
        }

        public static string AssemblyVersion
        {
            get
            {
                // This is the version of the assembly that contains ApplicationInfo, not the
                // caller's.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Returns linker timestamp of the calling assembly
        /// </summary>
        public static DateTime RetrieveLinkerTimestamp()
        {
            string filePath = Assembly.GetCallingAssembly().Location;
            const int cPeHeaderOffset = 60;
            const int cLinkerTimestampOffset = 8;
            byte[] b = new byte[2048];
            Stream s = null;

            try
            {
                s = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                
                if (s != null)
                {
                    s.Close();    
                }
                
            }
            // The 4-byte value at offset 60 gives the PE header's position, and the timestamp sits
            // 8 bytes past it, so the header must fall within the first 2048 bytes read.
            int i = BitConverter.ToInt32(b, cPeHeaderOffset);
            int secondsSince1970 = BitConverter.ToInt32(b, i + cLinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            // Adds the Hours part of the local UTC offset, e.g. 2 for +02:00, to the UTC build
            // time.
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
            return dt;
        }
    }
}
