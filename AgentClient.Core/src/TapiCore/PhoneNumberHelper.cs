/*
 * Turns a phone number into a dialable digit string using the Windows telephony location settings.
 * The static constructor reads the current location from the registry once, before first use. If
 * any read fails, it falls back to defaults with an outside-access code of "0". PrepareForTapi
 * first validates the number, then adds the prefix, so the length test counts digits only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AgentClient.CrossCutting.Logger;
using Microsoft.Win32;

namespace AgentClient.Core.TapiCore
{
    using global::AgentClient.Core.Communication;

    public static class PhoneNumberHelper
    {

        /// <summary>
        /// Runs once per process; any exception while reading the registry lands in the catch and
        /// applies the defaults.
        /// </summary>
        static PhoneNumberHelper()
        {
            try
            {
                var telephonyRegistry = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Telephony\Locations");
                if (telephonyRegistry == null) return;
                // The cast throws if CurrentID is absent or not an integer, which sends control to
                // the defaults.
                CurrentId = (int)telephonyRegistry.GetValue("CurrentID");
                RegistryKey telephonySetting = telephonyRegistry.OpenSubKey(String.Format("Location{0}", CurrentId));
                if (telephonySetting != null)
                {
                    var currentLocationValueNames = new List<string>(telephonySetting.GetValueNames());
                    Country = currentLocationValueNames.Contains("Country") ? (int)telephonySetting.GetValue("Country") : 0;
                    LongDistanceCarrierCode = currentLocationValueNames.Contains("LongDistanceCarrierCode") ? telephonySetting.GetValue("LongDistanceCarrierCode") as string : string.Empty;
                    Name = currentLocationValueNames.Contains("Name") ? telephonySetting.GetValue("Name") as string : string.Empty;
                    // A location without an OutsideAccess value dials with "0".
                    OutsideAccess = currentLocationValueNames.Contains("OutsideAccess") ? telephonySetting.GetValue("OutsideAccess") as string : "0";
                    // Registry strings can hold embedded NUL characters; they are removed so the
                    // prefix is only the stored text. A non-string value yields null here, Replace
                    // then throws, and the defaults are used.
                    OutsideAccess = OutsideAccess.Replace("\0", string.Empty);
                }
                else
                {
                    SetDefaultPhoneNumberSettings();
                }
            }
            catch
            {
                SetDefaultPhoneNumberSettings();
            }
        }

        private static void SetDefaultPhoneNumberSettings()
        {
            // -1 marks that no location was read.
            CurrentId = -1;
            Country = 0;
            LongDistanceCarrierCode = string.Empty;
            Name = string.Empty;
            OutsideAccess = "0";
        }

        private static int CurrentId;

        public static int Country;

        private static string LongDistanceCarrierCode;

        private static string Name;

        private static string OutsideAccess;

        /// <summary>
        /// Example with internalLength 4: "+49 (30) 1234" becomes "0049301234" (10 digits), which
        /// is longer than 4, so the result is "0" + "0049301234" = "00049301234".
        /// </summary>
        public static string PrepareForTapi(string phonenumber, int internalLength)
        {
            phonenumber = Validate(phonenumber);
            phonenumber = AddPrefix(phonenumber, internalLength);
            return phonenumber;
        }

        public static string Validate(string phonenumber)
        {
            // "+" is mapped to "00" before stripping, because otherwise the plus sign would be
            // dropped like any other non-digit. A null number throws.
            return CleanPhonenumber(phonenumber.Replace("+", "00"));
        }

        public static string CleanPhonenumber(string phonenumber)
        {
            var sb = new StringBuilder();
            var chars = phonenumber.ToCharArray();
            foreach (var c in chars)
            {
                // char.IsNumber also accepts Unicode number characters beyond ASCII 0-9.
                if (char.IsNumber(c)) sb.Append(c);
            }
            return sb.ToString();
        }

        public static string AddPrefix(string phonenumber, int internalLength)
        {
            Logger.Debug("PhoneNumberHelper.AddPrefix OutsideAccess:{0}", OutsideAccess);

            // A number exactly internalLength long counts as internal, so "1234" with length 4
            // gets no prefix.
            if (phonenumber.Length > internalLength)
                 return OutsideAccess + phonenumber;
            else
                return phonenumber;
        }
    }
}
