namespace AgentClient.CrossCutting.Helper
{
    using System;
    using System.Globalization;
    using System.Security;
    using Microsoft.Win32;

    /// <summary>
    /// Reads and writes the client's settings under the AgentClient registry key. A network
    /// deployed (per-user) client keeps them in HKEY_CURRENT_USER, an installed client in
    /// HKEY_LOCAL_MACHINE; where that hive can't be written, HKEY_CURRENT_USER takes its place.
    /// </summary>
    public static class RegistryHelper
    {
        public static RegistryKey GetAgentClientRegistryKey(bool isNetworkDeployed, bool writable)
        {
            var hive = isNetworkDeployed ? Registry.CurrentUser : Registry.LocalMachine;
            try
            {
                return OpenKey(hive, GlobalConstantValues.AgentClientRegistryKey, writable);
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is SecurityException)
            {
                return OpenKey(Registry.CurrentUser, GlobalConstantValues.AgentClientRegistryKey, writable);
            }
        }

        /// <summary>
        /// The key as a 32-bit installer on 64-bit Windows writes it; null where it doesn't exist.
        /// </summary>
        public static RegistryKey GetAgentClientRegistryWow6432Key()
        {
            return Registry.LocalMachine.OpenSubKey(GlobalConstantValues.AgentClientRegistryWow6432NodeKey);
        }

        /// <summary>
        /// Gives the stored value converted to the type of defaultValue, or defaultValue where
        /// nothing (or nothing convertible) is stored.
        /// </summary>
        public static T LoadRegistryValue<T>(string name, T defaultValue, bool isNetworkDeployed)
        {
            var value = ReadValue(GetAgentClientRegistryKey(isNetworkDeployed, false), name)
                        ?? ReadValue(OpenKey(Registry.CurrentUser, GlobalConstantValues.AgentClientRegistryKey, false), name);
            return ConvertValue(value, defaultValue);
        }

        /// <summary>
        /// Integers are stored as DWORD, everything else as its invariant text.
        /// </summary>
        public static void SaveRegistryValue<T>(string name, T value, bool isNetworkDeployed)
        {
            using (var key = GetAgentClientRegistryKey(isNetworkDeployed, true))
            {
                if (value is int)
                {
                    key.SetValue(name, value, RegistryValueKind.DWord);
                }
                else
                {
                    key.SetValue(name, Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty);
                }
            }
        }

        /// <summary>
        /// Reads a value of the machine-wide sub key subKeyName (e.g. a customer id) below the
        /// AgentClient key.
        /// </summary>
        public static string LoadLocalRegistryValue(string name, string subKeyName, string defaultValue)
        {
            var key = OpenKey(Registry.LocalMachine, GlobalConstantValues.AgentClientRegistryKey + "\\" + subKeyName, false);
            return ConvertValue(ReadValue(key, name), defaultValue);
        }

        private static RegistryKey OpenKey(RegistryKey hive, string path, bool writable)
        {
            return writable ? hive.CreateSubKey(path) : hive.OpenSubKey(path);
        }

        private static object ReadValue(RegistryKey key, string name)
        {
            if (key == null)
            {
                return null;
            }

            using (key)
            {
                return key.GetValue(name);
            }
        }

        private static T ConvertValue<T>(object value, T defaultValue)
        {
            if (value == null)
            {
                return defaultValue;
            }

            try
            {
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return defaultValue;
            }
        }
    }
}
