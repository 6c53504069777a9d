/*
 * Exports a flat set of cdecl functions so native code can drive the managed tracker through the
 * static App class. Most exports first check App.IsConfigLoaded and return RESOURCE_FREE_FAILURE
 * without calling App until configuration is loaded. Results go back as Int32 codes cast from
 * ErrorCodes or from App's own status values. Text results are copied into caller-owned byte
 * buffers as UTF-16 with a two-byte zero terminator. The event exports also require a session ID
 * exactly when App.tbc.MultiSessionEnabled is true.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using RGiesecke.DllExport;
using Veltefen.Tracker;

namespace Veltefen.Tracker
{
	//Unmanaged code interface for Veltefen SDK
	internal class UnmanagedApp
	{
        /********************************************************************************************
        Reload the configuration
        ********************************************************************************************/
        internal static void ReloadConfig()
        {
            // Hands the same shared UnmanagedTBConfig.Instance that Start uses to
            // App.ConfigChange; the method is internal and has no export attribute, so only
            // managed code can call it.
            App.ConfigChange(UnmanagedTBConfig.Instance);
        }

		[DllExport("_tbIsConfigLoaded", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 IsConfigLoaded()
		{
			// Native callers get 1 or 0 rather than a marshalled bool, so a C caller can test the
			// result as a plain int.
			if (App.IsConfigLoaded)
				return 1;
			else
				return 0;
		}

		[DllExport("_tbStartStatus", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 StartStatus()
		{
			// Passes the numeric value of App.StartStatus straight through, so the native side
			// must use the same numbering.
			return (Int32)App.StartStatus;
		}

		[DllExport("_tbStart", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 Start()
		{
            // Start does not check App.IsConfigLoaded; it needs only the shared configuration
            // instance and reports FAILED without calling App when that instance is null.
            if (UnmanagedTBConfig.Instance == null)
            {
                return (Int32)ErrorCodes.FAILED;
            }
            // SUCCESS is reported whenever App.Start returns without throwing.
            App.Start(UnmanagedTBConfig.Instance);
            return ((int)ErrorCodes.SUCCESS);
		}

		[DllExport("_tbStop", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 Stop([MarshalAs(UnmanagedType.U4)]UInt32 udoSync)
		{
			//No Resource free
            if (App.IsConfigLoaded == false)
            {
                return (Int32)ErrorCodes.RESOURCE_FREE_FAILURE;
            }
			// The native unsigned flag goes through UnmanagedTBConfig.convertSafeBool before
			// reaching App.Stop, so the rule for which values count as true lives there.
			bool doSync = UnmanagedTBConfig.convertSafeBool(udoSync);
            App.Stop(doSync);
			return ((int) ErrorCodes.SUCCESS);
		}

		[DllExport("_tbStartAutoSync", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 StartAutoSync()
		{
			// The auto-sync pair skips the configuration check that Stop and Sync make, and both
			// report SUCCESS once App returns.
			App.StartAutoSync();
			return ((int) ErrorCodes.SUCCESS);
		}

		[DllExport("_tbStopAutoSync", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 StopAutoSync()
		{
			App.StopAutoSync();
			return ((int) ErrorCodes.SUCCESS);
		}

		[DllExport("_tbMessageCheck", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 MessageCheck([MarshalAs(UnmanagedType.LPArray, SizeConst = 514, SizeParamIndex = 0), Out, In]byte[] message,
            [MarshalAs(UnmanagedType.I4)] out MessageType messageType)
		{
			//No Resource free
			if (App.IsConfigLoaded == false)
			{
                // An out parameter must be assigned on every path, so this early return fills it
                // with AllMessageType even though no message was read.
                messageType = MessageType.AllMessageType;
				return (Int32) ErrorCodes.RESOURCE_FREE_FAILURE;
			}

            string newMessage;
            // App.MessageCheck supplies both the text and its type, and its int result is passed
            // back unchanged as this export's return code.
            int retVal = App.MessageCheck(out newMessage, out messageType);
			// The message is written from index 0 as UTF-16 plus a two-byte zero terminator, so a
			// 513-char message needs 1028 bytes, and Array.CopyTo throws if the caller's buffer is
			// shorter. A null message writes only the terminator, because concatenating null with
			// a string yields that string.
			Encoding.Unicode.GetBytes(newMessage + "\0").CopyTo(message, 0);
			return (Int32) retVal;
		}

		[DllExport("_tbMessageCheckWithMessageType", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static Int32 MessageCheckWithMessageType([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 514, SizeParamIndex = 0)]byte[] message, int messageTypeExpected)
        {
            //No Resource free
            if (App.IsConfigLoaded == false)
            {
                return ((Int32)ErrorCodes.RESOURCE_FREE_FAILURE);
            }

            string newMessage;
            // Unlike MessageCheck, the caller chooses the type here; the int is cast to
            // MessageType without checking that it is a defined value.
            int retVal = App.MessageCheck(out newMessage, (MessageType)messageTypeExpected);
            // Same copy rule as MessageCheck: the caller's buffer must hold every UTF-16 byte plus
            // the terminator.
            Encoding.Unicode.GetBytes(newMessage + "\0").CopyTo(message, 0);
			return ((Int32)retVal);
        }

        [DllExport("_tbGetPrivacyMode", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 GetPrivacyMode()
		{
			//No Resource free
            if (App.IsConfigLoaded == false)
				return ((int) ErrorCodes.RESOURCE_FREE_FAILURE);
            return (Int32)App.GetPrivacyMode();
		}

		[DllExport("_tbVersionCheck", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 VersionCheck([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 46, SizeParamIndex = 0)]byte[] internalNewVersion, 
            [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 46, SizeParamIndex = 0)]byte[] userFriendlyNewVersion, 
            [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 101, SizeParamIndex = 0)]byte[] downloadURL, 
            [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 101, SizeParamIndex = 0)]byte[] changelogURL)
		{	
			//No Resource free
            if (App.IsConfigLoaded == false)
				return ((int) ErrorCodes.RESOURCE_FREE_FAILURE);

            string intNewVer, userNewVer, dURL, cURL;

            // App.VersionCheck returns its status as the result and fills four strings, which are
            // copied into the caller's four buffers below.
            VersionCheckReturn status = App.VersionCheck(out intNewVer, out userNewVer, out dURL, out cURL);

            // Both version strings are copied whole, so their buffers must fit all their bytes
            // plus the terminator; only the two URLs are cut to fit.
            Encoding.Unicode.GetBytes(intNewVer + "\0").CopyTo(internalNewVersion, 0);
            Encoding.Unicode.GetBytes(userNewVer + "\0").CopyTo(userFriendlyNewVersion, 0);
            CopyTerminated(dURL, downloadURL);
            CopyTerminated(cURL, changelogURL);

            return (Int32)status;
		}

        /// <summary>
        /// Writes text into buffer as UTF-16 with a two-byte zero terminator, cutting it to what
        /// fits. For a 101-byte buffer, maxChars is 101 / 2 - 1 = 49, so a 60-char URL is cut to 49
        /// chars: 98 bytes plus 2 for the terminator, 100 in all. A null text writes just the
        /// terminator.
        /// </summary>
        private static void CopyTerminated(string text, byte[] buffer)
        {
            // Cut the text so the UTF-16 bytes and the two-byte terminator fit in the buffer.
            int maxChars = Math.Max(0, buffer.Length / 2 - 1);
            if (text != null && text.Length > maxChars)
            {
                // If the last kept char is the first half of a surrogate pair, one more char is
                // dropped so the pair is not split; with maxChars 49 and a high surrogate at index
                // 48, 48 chars are kept.
                if (maxChars > 0 && char.IsHighSurrogate(text[maxChars - 1]))
                    maxChars--;
                text = text.Substring(0, maxChars);
            }
            Encoding.Unicode.GetBytes(text + "\0").CopyTo(buffer, 0);
        }

        [DllExport("_tbConnectionCheck", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static Int32 ConnectionCheck([MarshalAs(UnmanagedType.LPWStr)]string url)
        {
            // Runs without the configuration check; the URL arrives as a UTF-16 string, and App's
            // result is cast to Int32.
            return (Int32)App.ConnectionCheck(url);
        }

        [DllExport("_tbSetDefaultProxyCredentials", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static void SetDefaultProxyCredentials([MarshalAs(UnmanagedType.LPWStr)]string username, [MarshalAs(UnmanagedType.LPWStr)]string password)
        {
            // Neither proxy export checks configuration or returns a status, so the native caller
            // gets no sign of success or failure.
            App.SetDefaultProxyCredentials(username, password);
        }

        [DllExport("_tbSetProxy", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static void SetProxy([MarshalAs(UnmanagedType.LPWStr)]string address, [MarshalAs(UnmanagedType.LPWStr)]string username, [MarshalAs(UnmanagedType.LPWStr)]string password)
        {
            App.SetProxy(address, username, password);
        }

		[DllExport("_tbKeyCheck", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 KeyCheck([MarshalAs(UnmanagedType.LPWStr)]string licKey, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I4, SizeConst = 4, SizeParamIndex = 0), Out, In]Int32[] tbLicenseArray)
		{
			//No Resource free
			if (App.IsConfigLoaded == false)
				return ((int) ErrorCodes.RESOURCE_FREE_FAILURE);

            // App.KeyCheck returns license flags and a status; the flags are spread into the
            // caller's array, and the status becomes the return code.
            TBLicenseInfo tbLicense = App.KeyCheck(licKey);

            // Each flag goes to the slot named by UnmanagedTBConfig.tbLicenseArrayItem, so the
            // caller's array must be long enough for the largest of those indexes, and the native
            // side must read the slots in the same order.
            tbLicenseArray[(int)UnmanagedTBConfig.tbLicenseArrayItem.KeyActivated] = tbLicense.LicenseActivated;
            tbLicenseArray[(int)UnmanagedTBConfig.tbLicenseArrayItem.KeyBlacklisted] = tbLicense.LicenseBlacklisted;
            tbLicenseArray[(int)UnmanagedTBConfig.tbLicenseArrayItem.KeyExpired] = tbLicense.LicenseExpired;
            tbLicenseArray[(int)UnmanagedTBConfig.tbLicenseArrayItem.KeyWhiteListed] = tbLicense.LicenseWhiteListed;
            return ((Int32)tbLicense.Status);
        }

		[DllExport("_tbKeyChanged", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 KeyChanged([MarshalAs(UnmanagedType.LPWStr)]string newKey, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I1, SizeConst = 4, SizeParamIndex = 0), Out, In]Int32[] tbLicenseArray)
		{
			//No Resource free
            if (App.IsConfigLoaded == false)
                return ((int)ErrorCodes.RESOURCE_FREE_FAILURE);

            // Same as KeyCheck but goes through App.KeyChanged with the new key; the four flags
            // and the status come back the same way.
            TBLicenseInfo tbLicense = App.KeyChanged(newKey);

            tbLicenseArray[(int)UnmanagedTBConfig.tbLicenseArrayItem.KeyActivated] = tbLicense.LicenseActivated;
            tbLicenseArray[(int)UnmanagedTBConfig.tbLicenseArrayItem.KeyBlacklisted] = tbLicense.LicenseBlacklisted;
            tbLicenseArray[(int)UnmanagedTBConfig.tbLicenseArrayItem.KeyExpired] = tbLicense.LicenseExpired;
            tbLicenseArray[(int)UnmanagedTBConfig.tbLicenseArrayItem.KeyWhiteListed] = tbLicense.LicenseWhiteListed;
            return ((Int32)tbLicense.Status);
		}

        [DllExport("_tbKeyStatusChange", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static Int32 KeyStatusChange(Int32 keyType, [MarshalAs(UnmanagedType.U4)]UInt32 uKeyExpired, [MarshalAs(UnmanagedType.U4)]UInt32 uKeyActivated, [MarshalAs(UnmanagedType.U4)]UInt32 uKeyBlacklisted, [MarshalAs(UnmanagedType.U4)]UInt32 uKeyWhitelisted)
        {
            //No Resource free
            if (App.IsConfigLoaded == false)
                return ((int)ErrorCodes.RESOURCE_FREE_FAILURE);

            bool keyExpired = UnmanagedTBConfig.convertSafeBool(uKeyExpired);
            bool keyActivated = UnmanagedTBConfig.convertSafeBool(uKeyActivated);
            bool keyBlacklisted = UnmanagedTBConfig.convertSafeBool(uKeyBlacklisted);
            bool keyWhitelisted = UnmanagedTBConfig.convertSafeBool(uKeyWhitelisted);
            // The int keyType is cast to KeyType without a range check, and SUCCESS is reported
            // once App.KeyStatusChange returns.
            App.KeyStatusChange((KeyType) keyType, keyExpired, keyActivated, keyBlacklisted, keyWhitelisted);
            return ((Int32)ErrorCodes.SUCCESS);
        }

		[DllExport("_tbSync", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 Sync()
		{
			//No Resource free
            if (App.IsConfigLoaded == false)
				return ((int) ErrorCodes.RESOURCE_FREE_FAILURE);
				
            // One sync runs per call, and SUCCESS is reported if App.Sync returns without
            // throwing.
            App.Sync();
			return ((int) ErrorCodes.SUCCESS);
		}

		[DllExport("_tbExceptionTrack", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 ExceptionTrack([MarshalAs(UnmanagedType.LPWStr)]string className, [MarshalAs(UnmanagedType.LPWStr)]string methodName, [MarshalAs(UnmanagedType.LPWStr)]string exceptionMessage)
		{
			//No Resource free
            if (App.IsConfigLoaded == false)
            {
				return ((int) ErrorCodes.RESOURCE_FREE_FAILURE);
            }

            // Only the message crosses the boundary, so it is wrapped in a new Exception that is
            // never thrown and therefore carries no stack trace; class and method names travel as
            // separate strings.
            Exception exception = new Exception(exceptionMessage);
            App.ExceptionTrack(className, methodName, exception);
			return ((int) ErrorCodes.SUCCESS);
		}

		[DllExport("_tbEventTrack", System.Runtime.InteropServices.CallingConvention.Cdecl)]
		internal static Int32 EventTrack([MarshalAs(UnmanagedType.LPWStr)]string customText, [MarshalAs(UnmanagedType.LPWStr)]string sessionID)
		{
			//No Resource free
            if (App.IsConfigLoaded == false)
            {
				return ((int) ErrorCodes.RESOURCE_FREE_FAILURE);
            }

            // These two checks require a session ID exactly when multi-session mode is on. With
            // the mode on and no ID, or the mode off and an ID, the call returns
            // MULTISESSION_NOTENABLED and no event is tracked.
            if (App.tbc.MultiSessionEnabled && sessionID == null)
            {
                return ((int)ErrorCodes.MULTISESSION_NOTENABLED);
            }
            if (App.tbc.MultiSessionEnabled == false && sessionID != null)
            {
                return ((int)ErrorCodes.MULTISESSION_NOTENABLED);
            }
            // A null session ID selects the App.EventTrack overload without one; a native null
            // pointer arrives here as null.
            if (sessionID == null)
            {
                // This export tracks no value, so a null double? is passed, while the value-taking
                // exports pass their double instead.
                App.EventTrack(customText, (double?)null);
            }
            else
            {
                App.EventTrack(customText, (double?)null, sessionID.ToString());
            }
			return ((int) ErrorCodes.SUCCESS);
		}

        [DllExport("_tbEventTrackWithValue", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static Int32 EventTrackWithValue([MarshalAs(UnmanagedType.LPWStr)]string customText, [MarshalAs(UnmanagedType.R8)]double customValue, [MarshalAs(UnmanagedType.LPWStr)]string sessionID)
        {
            //No Resource free
            if (App.IsConfigLoaded == false)
            {
                return ((int)ErrorCodes.RESOURCE_FREE_FAILURE);
            }
            // Same session checks as EventTrack. The value is always passed, so a native caller
            // cannot send "no value" through this export.
            if (App.tbc.MultiSessionEnabled && sessionID == null)
            {
                return ((int)ErrorCodes.MULTISESSION_NOTENABLED);
            }
            if (App.tbc.MultiSessionEnabled == false && sessionID != null)
            {
                return ((int)ErrorCodes.MULTISESSION_NOTENABLED);
            }
            if (sessionID == null)
            {
                // The double is converted to double? so it reaches the same overload that
                // EventTrack calls with null.
                App.EventTrack(customText, (double?)customValue);
            }
            else
            {
                App.EventTrack(customText, (double?)customValue, sessionID.ToString());
            }
            return ((int)ErrorCodes.SUCCESS);
        }

        [DllExport("_tbEventTrackWithGroup", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static Int32 EventTrackWithGroup([MarshalAs(UnmanagedType.LPWStr)]string group, [MarshalAs(UnmanagedType.LPWStr)]string customText, [MarshalAs(UnmanagedType.LPWStr)]string sessionID)
        {
            //No Resource free
            if (App.IsConfigLoaded == false)
            {
                return ((int)ErrorCodes.RESOURCE_FREE_FAILURE);
            }

            if (App.tbc.MultiSessionEnabled && sessionID == null)
            {
                return ((int)ErrorCodes.MULTISESSION_NOTENABLED);
            }
            if (App.tbc.MultiSessionEnabled == false && sessionID != null)
            {
                return ((int)ErrorCodes.MULTISESSION_NOTENABLED);
            }
            if (sessionID == null)
            {
                // The group comes first and selects the group-taking App.EventTrack overloads; the
                // session rules match EventTrack.
                App.EventTrack(group, customText, (double?)null);
            }
            else
            {
                App.EventTrack(group, customText, (double?)null, sessionID.ToString());
            }
            return ((int)ErrorCodes.SUCCESS);
        }

        [DllExport("_tbEventTrackWithGroupAndValue", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static Int32 EventTrackWithGroupAndValue([MarshalAs(UnmanagedType.LPWStr)]string group, [MarshalAs(UnmanagedType.LPWStr)]string customText, [MarshalAs(UnmanagedType.R8)]double customValue, [MarshalAs(UnmanagedType.LPWStr)]string sessionID)
        {
            //No Resource free
            if (App.IsConfigLoaded == false)
            {
                return ((int)ErrorCodes.RESOURCE_FREE_FAILURE);
            }

            if (App.tbc.MultiSessionEnabled && sessionID == null)
            {
                return ((int)ErrorCodes.MULTISESSION_NOTENABLED);
            }
            if (App.tbc.MultiSessionEnabled == false && sessionID != null)
            {
                return ((int)ErrorCodes.MULTISESSION_NOTENABLED);
            }
            if (sessionID == null)
            {
                // Combines the group and value paths: group first, then text, then the value as
                // double?.
                App.EventTrack(group, customText, (double?)customValue);
            }
            else
            {
                App.EventTrack(group, customText, (double?)customValue, sessionID.ToString());
            }
            return ((int)ErrorCodes.SUCCESS);
        }

        [DllExport("_tbSessionStart", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static Int32 SessionStart([MarshalAs(UnmanagedType.LPWStr)] string sessionID)
        {
            //No Resource free
            if (App.IsConfigLoaded == false)
            {
                return ((int)ErrorCodes.RESOURCE_FREE_FAILURE);
            }

            // Sessions can be opened and closed only in multi-session mode; otherwise the call
            // returns MULTISESSION_NOTENABLED without reaching App.
            if (App.tbc.MultiSessionEnabled == false)
            {
                return ((int)ErrorCodes.MULTISESSION_NOTENABLED);
            }

            App.SessionStart(sessionID);
            return ((int)ErrorCodes.SUCCESS);
        }

        [DllExport("_tbSessionStop", System.Runtime.InteropServices.CallingConvention.Cdecl)]
        internal static Int32 SessionStop([MarshalAs(UnmanagedType.LPWStr)] string sessionID)
        {
            //No Resource free
            if (App.IsConfigLoaded == false)
            {
                return ((int)ErrorCodes.RESOURCE_FREE_FAILURE);
            }

            if (App.tbc.MultiSessionEnabled == false)
            {
                return ((int)ErrorCodes.MULTISESSION_NOTENABLED);
            }

            // Runs after the same configuration and multi-session checks as SessionStart.
            App.SessionStop(sessionID);
            return ((int)ErrorCodes.SUCCESS);
        }
	}
}
