using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Veltefen.Tracker.SystemInfo
{
    /// <summary>
    /// The machine facts of the SYSINFO section, kept in tbinfo.xml.
    /// </summary>
    [Serializable]
    public class SysInfoObj
    {
        public bool LidPresent { get; set; }
        public List<string> CPU { get; set; }
        public ushort CPUArchitecture { get; set; }
        public string CurrentCulture { get; set; }
        public string CurrentUICulture { get; set; }
        public List<string> GPU { get; set; }
        public bool HasBattery { get; set; }
        public List<string> MACAddress { get; set; }
        public string OS { get; set; }
        public int OsWordLength { get; set; }
        public bool PartOfDomain { get; set; }
        public int ProcessorCount { get; set; }
        public int CoreCount { get; set; }
        public ulong RAM { get; set; }
        public int ScreenCount { get; set; }
        public string ScreenRes { get; set; }
        public List<string> CLRVersion { get; set; }
        public string UTCOffset { get; set; }
    }

    /// <summary>
    /// Collects the system information sent at registration and with later syncs. Facts the
    /// runtime cannot tell (GPU names, a lid) stay empty.
    /// </summary>
    static class SysInfo
    {
        static string InfoPath
        {
            get { return App.tbc.FilePath.Equals(String.Empty) ? "tbinfo.xml" : App.tbc.FilePath + "tbinfo.xml"; }
        }

        /// <summary>
        /// Collects the information now, keeps it in tbinfo.xml and stamps the config's check time.
        /// </summary>
        internal static SysInfoObj GetSystemInformationForNewReg()
        {
            SysInfoObj obj = new SysInfoObj();
            obj.CPU = new List<string>();
            obj.GPU = new List<string>();
            obj.MACAddress = new List<string>();
            obj.CLRVersion = new List<string> { Environment.Version.ToString() };
            obj.CPUArchitecture = (ushort)RuntimeInformation.OSArchitecture;
            obj.CurrentCulture = CultureInfo.CurrentCulture.Name;
            obj.CurrentUICulture = CultureInfo.CurrentUICulture.Name;
            obj.OS = Environment.OSVersion.ToString();
            obj.OsWordLength = Environment.Is64BitOperatingSystem ? 64 : 32;
            obj.CoreCount = Environment.ProcessorCount;
            obj.UTCOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).ToString();
            try
            {
                string cpu = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
                if (!String.IsNullOrEmpty(cpu))
                    obj.CPU.Add(cpu);
                else if (File.Exists("/proc/cpuinfo"))
                    obj.CPU.AddRange(File.ReadAllLines("/proc/cpuinfo").Where(l => l.StartsWith("model name")).Select(l => l.Substring(l.IndexOf(':') + 1).Trim()).Distinct());
                obj.ProcessorCount = obj.CPU.Count;
                obj.RAM = new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory;
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    string mac = nic.GetPhysicalAddress().ToString();
                    if (mac.Length > 0 && mac.Trim('0').Length > 0)
                        obj.MACAddress.Add(mac);
                }
                obj.PartOfDomain = !String.IsNullOrEmpty(IPGlobalProperties.GetIPGlobalProperties().DomainName);
                obj.ScreenCount = Screen.AllScreens.Length;
                obj.ScreenRes = String.Join(";", Screen.AllScreens.Select(s => s.Bounds.Width + "x" + s.Bounds.Height));
                obj.HasBattery = SystemInformation.PowerStatus.BatteryChargeStatus != BatteryChargeStatus.NoSystemBattery;
            }
            catch (Exception ex)
            {
                FileHandler.LogError("SysInfo", ex.Message);
            }

            Common.SerializeObject(obj, typeof(SysInfoObj), InfoPath);
            if (App.config != null)
                App.config.LastSystemInfoCheck = DateTime.Now;
            return obj;
        }

        /// <summary>
        /// With collection allowed, the next sync carries fresh system information; otherwise the
        /// kept copy is deleted.
        /// </summary>
        internal static void UpdateSysInfoOnPrivacyModeChange(bool collect)
        {
            if (collect)
                App.config.LastSystemInfoCheck = DateTime.MinValue;
            else if (File.Exists(InfoPath))
                File.Delete(InfoPath);
        }
    }
}
