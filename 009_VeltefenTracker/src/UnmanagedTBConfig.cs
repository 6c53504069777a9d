/*
 * Exposes tracker configuration to native code through cdecl entry points exported with DllExport.
 * Strings arrive as UTF-16 pointers and booleans as 32-bit unsigned values. One static ITBConfig
 * is kept for the process: _tbCreateConfig must run first, every setter returns -5 until it has,
 * and a second create returns -6. Each setter stores the ITBConfig returned by the matching config
 * method back into the field, and most then call UnmanagedApp.ReloadConfig so the running app
 * picks up the change. Success is reported as 1.
 */
using RGiesecke.DllExport;
using System;
using System.Runtime.InteropServices;

namespace Veltefen.Tracker
{
    class UnmanagedTBConfig
    {
        /// <summary>
        /// Set once by CreateTBConfig and replaced by each setter's result. Nothing in this class
        /// sets it back to null, so after one successful create every later create returns -6 for
        /// the life of the process.
        /// </summary>
        private static ITBConfig instance;

        internal static ITBConfig Instance { get { return instance; } }

        /// <summary>
        /// Slots of the four-int array that _tbKeyCheck and _tbKeyChanged fill.
        /// </summary>
        internal enum tbLicenseArrayItem
        {
            /// <summary>
            /// Members take the values 0 to 3 in this order, which are the array slots, so
            /// reordering them changes which flag native callers read in each slot.
            /// </summary>
            KeyActivated,
            KeyBlacklisted,
            KeyExpired,
            KeyWhiteListed
        }

        #region helpers
        /// <summary>
        /// Converts a uint (used as Boolean, UInt32 in C++) to C#'s Boolean type,
        /// while  being safe of C++'s croos-OS inconsistency.
        /// </summary>
        /// <param name="uBool">
        /// The UInt32 value to convert.
        /// This value is a C++ Boolean,
        /// which represents only true or false.
        /// </param>
        /// <returns>The safely converted value in C# Boolean.</returns>
        internal static bool convertSafeBool(UInt32 uBool)
        {
            // convert to binary string
            string binaryStr = Convert.ToString(uBool, 2);
            // convert the last char of the binary string to bool and return the value
            return Convert.ToBoolean(byte.Parse(binaryStr[binaryStr.Length - 1].ToString()));
        }
        #endregion

        #region configFunctions
        ///<summary>
        ///Determines if the assembly is correctly referenced
        ///</summary>
        ///<returns>
        ///1 if the assembly is correctly set up,
        ///0 if there is an error
        ///</returns>
        [DllExport("_tbSelfTest", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static int SelfTest()
        {
            // The TBConfig is built and thrown away without being stored. The test only checks
            // that construction with empty values does not throw.
            try
            {
                new TBConfig("", "", "", "", false);
            }
            catch (Exception)
            {
                // Any exception during construction is reported to the native side as 0 rather
                // than crossing the native boundary.
                return 0;
            }

            return 1;
        }

        ///<summary>
        ///Initialization of the TBConfig instance for the whole session.
        ///</summary>
        ///<param name="url">
        ///The domain URL from which the data will be collected.
        ///</param>
        ///<param name="productID">
        ///Sets the product ID (just a product identifier).
        ///</param>
        ///<param name="productVersion">
        ///Only numbers and dots, e.g. "x.x.x"
        ///</param>
        ///<param name="productBuildNumber">
        ///Only numbers and dots, e.g. "x.x.x".
        ///This is usually just one number.
        ///If the application has only 1 build
        ///then this value should be set as "1".
        ///</param>
        ///<param name="uMultiSessionEnabled">
        ///Multi-session flag, a Boolean represented as UInt32
        ///(because of cross-OS completability).
        ///</param>
        ///<returns>
        ///1 if initialized correctly.
        ///-6 means that there is already some initialization
        ///of TBConfig. Multiple initializations are not supported.
        ///</returns>
        [DllExport("_tbCreateConfig", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static int CreateTBConfig
                (
                    [MarshalAs(UnmanagedType.LPWStr)] string url,
                    [MarshalAs(UnmanagedType.LPWStr)] string productID,
                    [MarshalAs(UnmanagedType.LPWStr)] string productVersion,
                    [MarshalAs(UnmanagedType.LPWStr)] string productBuildNumber,
                    [MarshalAs(UnmanagedType.U4)] UInt32 uMultiSessionEnabled
                )
        {
            // This check runs before anything is built, so a repeated call leaves the existing
            // config untouched. After it, the multi-session flag goes through convertSafeBool,
            // where only the lowest bit counts: 1 and 3 give true, while 0 and 2 give false. The
            // new TBConfig is then marked as built for "cpp", and ReloadConfig runs only after the
            // instance is stored, so it sees the new settings.
            if (instance != null)
            {
                // alert because it's not supported
                return -6;
            }

            // convert boolean
            Boolean multiSessionEnabled = convertSafeBool(uMultiSessionEnabled);

            // create the TBConfig instance
            instance = new TBConfig(url, productID, productVersion, productBuildNumber, multiSessionEnabled);

            ((TBConfig)instance).SDKBuiltFor = "cpp";

            // reload the configuration
            UnmanagedApp.ReloadConfig();

            // return 1 if success
            return 1;
        }

        #region configSetters
        ///<summary> Sets the license file path.</summary>
        ///<param name="filePath">
        ///The location of the license key file.
        ///</param>
        ///<returns>
        ///1 if success,
        ///-5 if not initialized, an error occder.
        ///</returns>
        [DllExport("_tbSetFilePath", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static int SetFilePath([MarshalAs(UnmanagedType.LPWStr)] string filePath)
        {
            // The same guard opens every setter: with no CreateTBConfig yet there is nothing to
            // modify, so the call returns -5 and changes nothing.
            if (instance == null)
            {
                return -5;
            }

            // The setter's return value replaces the stored instance, so if it returns a new
            // object the field follows it and the change is kept.
            instance = instance.SetFilePath(filePath);
            // Reloads the app's configuration so the new path takes effect before this call
            // returns.
            UnmanagedApp.ReloadConfig();
            return 1;
        }

        ///<summary>Sets the license activated flag</summary>
        ///<param name="uActivated">
        ///Boolean represented as UInt32
        ///(because of cross-OS completability).
        ///</param>
        ///<returns>
        ///-5 if not initialized, an error occder.
        ///</returns>
        [DllExport("_tbSetKeyActivated", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static int SetKeyActivated
            ([MarshalAs(UnmanagedType.U4)] UInt32 uActivated)
        {
            if (instance == null)
            {
                return -5;
            }

            // convert boolean
            Boolean activated = convertSafeBool(uActivated);
            // The flag is reduced to its lowest bit first, so a native value of 2 sets activated
            // to false.
            instance = instance.SetKeyActivated(activated);
            UnmanagedApp.ReloadConfig();
            return 1;
        }

        ///<summary>Sets the license blacklisted flag</summary>
        ///<param name="uBlacklisted">
        ///Boolean represented as UInt32
        ///(because of cross-OS completability).
        ///</param>
        ///<returns>
        ///-5 if not initialized, an error occder.
        ///</returns>
        [DllExport("_tbSetKeyBlacklisted", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static int SetKeyBlacklisted
            ([MarshalAs(UnmanagedType.U4)] UInt32 uBlacklisted)
        {
            if (instance == null)
            {
                return -5;
            }

            // convert boolean
            Boolean blacklisted = convertSafeBool(uBlacklisted);
            // Same pattern as SetKeyActivated: convert the lowest bit, store the returned config,
            // reload.
            instance = instance.SetKeyBlacklisted(blacklisted);
            UnmanagedApp.ReloadConfig();
            return 1;
        }

        ///<summary>Sets the license expired flag</summary>
        ///<param name="uExpired">
        ///Boolean represented as UInt32
        ///(because of cross-OS completability).
        ///</param>
        ///<returns>
        ///-5 if not initialized, an error occder.
        ///</returns>
        [DllExport("_tbSetKeyExpired", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static int SetKeyExpired([MarshalAs(UnmanagedType.U4)] UInt32 uExpired)
        {
            if (instance == null)
            {
                return -5;
            }

            // convert boolean
            Boolean expired = convertSafeBool(uExpired);
            // Same pattern as the other flag setters, applied to the expired flag.
            instance = instance.SetKeyExpired(expired);
            UnmanagedApp.ReloadConfig();
            return 1;
        }

        ///<summary>Sets the license whitelisted flag</summary>
        ///<param name="uWhitelisted">
        ///Boolean represented as UInt32
        ///(because of cross-OS completability).
        ///</param>
        ///<returns>
        ///-5 if not initialized, an error occder.
        ///</returns>
        [DllExport("_tbSetKeyWhitelisted", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static int SetKeyWhitelisted
            ([MarshalAs(UnmanagedType.U4)] UInt32 uWhitelisted)
        {
            if (instance == null)
            {
                return -5;
            }

            // convert boolean
            Boolean whitelisted = convertSafeBool(uWhitelisted);
            // The whitelisted flag is stored back into the instance the same way as the other
            // flags.
            instance = instance.SetKeyWhitelisted(whitelisted);
            return 1;
        }

        ///<summary>Sets the key type.</summary>
        ///<param name="keyType">
        ///Sets the key type. Look at KeyType enumerator.
        ///</param>
        ///<returns>
        ///-5 if not initialized, an error occder.
        ///</returns>
        [DllExport("_tbSetKeyType", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static int SetKeyType(int keyType)
        {
            if (instance == null)
            {
                return -5;
            }

            // A cast from int to an enum does not check range, so the native value must use
            // KeyType's own numbers. Any other number is passed on as is.
            instance = instance.SetKeyType((KeyType)keyType);
            UnmanagedApp.ReloadConfig();
            return 1;
        }

        ///<summary>Sets the privacy mode.</summary>
        ///<param name="privacyMode">
        ///Sets the privacy mode.
        ///See the 'TBPrivacyMode' data type.
        ///</param>
        ///<returns>
        ///1 if success,
        ///-5 if not initialized, an error occder.
        ///</returns>
        [DllExport("_tbSetPrivacyMode", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static int SetPrivacyMode
            (int privacyMode)
        {
            if (instance == null)
            {
                return -5;
            }

            // As with SetKeyType, the int is cast straight to TBPrivacyMode without a range check.
            instance = instance.SetPrivacyMode((TBPrivacyMode)privacyMode);
            UnmanagedApp.ReloadConfig();
            return 1;
        }

        ///<summary>Sets the product build number, e.g. "1.5.1".</summary>
        ///<param name="productBuildNumber">
        ///product build number, e.g. "1.5.1"
        ///</param>
        ///<returns>
        ///-5 if not initialized, an error occder.
        ///</returns>
        [DllExport("_tbSetProductBuildNumber", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static int SetProductBuildNumber
            ([MarshalAs(UnmanagedType.LPWStr)] string productBuildNumber)
        {
            if (instance == null)
            {
                return -5;
            }

            // String setters pass the UTF-16 text through unchanged and then reload, like the flag
            // setters.
            instance = instance.SetProductBuildNumber(productBuildNumber);
            UnmanagedApp.ReloadConfig();
            return 1;
        }

        ///<summary>Sets the product edition, e.g. "Ultimate".</summary>
        ///<param name="productEdition">
        ///The product edition, e.g. "Ultimate"
        ///</param>
        ///<returns>
        ///-5 if not initialized, an error occder.
        ///</returns>
        [DllExport("_tbSetProductEdition", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static int SetProductEdition
            ([MarshalAs(UnmanagedType.LPWStr)] string productEdition)
        {
            if (instance == null)
            {
                return -5;
            }

            // Stores the returned config with the new edition, then reloads.
            instance = instance.SetProductEdition(productEdition);
            UnmanagedApp.ReloadConfig();
            return 1;
        }

        ///<summary>Sets the product language.</summary>
        ///<param name="productLanguage">
        ///The product language.
        ///</param>
        ///<returns>
        ///-5 if not initialized, an error occder.
        ///</returns>
        [DllExport("_tbSetProductLanguage", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static int SetProductLanguage
            ([MarshalAs(UnmanagedType.LPWStr)] string productLanguage)
        {
            if (instance == null)
            {
                return -5;
            }

            // Stores the returned config with the new language, then reloads.
            instance = instance.SetProductLanguage(productLanguage);
            UnmanagedApp.ReloadConfig();
            return 1;
        }

        ///<summary>Sets the product version.</summary>
        ///<param name="productVersion">
        ///The product version.
        ///</param>
        ///<returns>
        ///-5 if not initialized, an error occder.
        ///</returns>
        [DllExport("_tbSetProductVersion", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static int SetProductVersion
            ([MarshalAs(UnmanagedType.LPWStr)] string productVersion)
        {
            if (instance == null)
            {
                return -5;
            }

            // Stores the returned config with the new version, then reloads.
            instance = instance.SetProductVersion(productVersion);
            UnmanagedApp.ReloadConfig();
            return 1;
        }
        #endregion
        #endregion
    }
}
