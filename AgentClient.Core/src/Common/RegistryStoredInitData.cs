/*
 * Loads and saves client connection settings as named values under one registry key. Load reads
 * each value with a fallback default and converts it to the property type, then returns the same
 * instance so calls can be chained. Store writes the same set of values back. The customer name is
 * the only value passed through the optional TrippleDesCrypter on the way in and out. The key
 * name, its last path segment and a name/value summary string are exposed for display and logging.
 */
namespace AgentClient.Core.Common
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    
    using Microsoft.Win32;

    using AgentClient.Core.Communication;
    using AgentClient.Core.Enums;
    using AgentClient.CrossCutting.Logger;

    public class RegistryStoredInitData : ClientInitData
    {
        private const string ValueNameCustomerName = "CustomerName";
        private const string ValueNameCustomerId = "CustomerId";
        private const string ValueNameServerAddress1 = "ServerAddress1";
        private const string ValueNameServerAddress2 = "ServerAddress2";
        private const string ValueNameProxyAddress = "ProxyAddress";
        private const string ValueNameServerPort1 = "ServerPort1";
        private const string ValueNameServerPort2 = "ServerPort2";
        private const string ValueNameProxyPort = "ProxyPort";
        private const string ValueNameUseProxy = "UseProxy";
        private const string ValueNameUseHttp = "UseHttp";
        private const string ValueNameService = "Service"; 
 
        /// <summary>
        /// May be null, in which case Encrypt and Decrypt pass strings through unchanged.
        /// </summary>
        private readonly TrippleDesCrypter crypter;

        /// <summary>
        /// The key is kept as given and is not opened or owned here. Logging Key.Name means a null
        /// baseKey fails at this point.
        /// </summary>
        protected RegistryStoredInitData(RegistryKey baseKey, TrippleDesCrypter crypter)
        {
            Key = baseKey;
            this.crypter = crypter;
            Logger.Trace("RegistryStoredInitData {0}", Key.Name);
        }

        public virtual RegistryStoredInitData Load()
        {
            try
            {
                Logger.Debug("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);

                // Each value falls back to a default when it is absent: empty strings, zero
                // numbers, false flags and Service.ACD. A value stored with a different registry
                // kind than the cast expects throws InvalidCastException, which the outer catch
                // wraps.
                if (Key != null)
                {
                    // Only the customer name is stored encrypted, so it is the only value
                    // decrypted here.
                    CustomerName = Decrypt((string) Key.GetValue(ValueNameCustomerName, string.Empty));
                    // A registry DWORD is returned as an int, so this cast needs the value to be
                    // stored as a DWORD.
                    CustomerId = (int) Key.GetValue(ValueNameCustomerId, 0);
                    ServerAddress1 = (string) Key.GetValue(ValueNameServerAddress1, string.Empty);
                    ServerAddress2 = (string) Key.GetValue(ValueNameServerAddress2, string.Empty);
                    ProxyAddress = (string) Key.GetValue(ValueNameProxyAddress, string.Empty);
                    // The DWORD is read as an int and then narrowed to short, which keeps only the
                    // low 16 bits. For example, 8080 stays 8080, but 70000 becomes 4464.
                    ServerPort1 = (short) (int) Key.GetValue(ValueNameServerPort1, 0);
                    ServerPort2 = (short) (int) Key.GetValue(ValueNameServerPort2, 0);
                    ProxyPort = (short) (int) Key.GetValue(ValueNameProxyPort, 0);
                    UseHttp = ((int) Key.GetValue(ValueNameUseHttp, 0)) != 0;
                    UseProxy = ((int)Key.GetValue(ValueNameUseProxy, 0)) != 0;
                    // A proxy connection forces HTTP on, so UseProxy = 1 with UseHttp = 0 loads as
                    // both true.
                    if (UseProxy && !UseHttp) UseHttp = true;
                    // The stored number is cast straight to the Service enum, so an unknown number
                    // still loads as an unnamed enum value.
                    Service = (Service) Key.GetValue(ValueNameService, Service.ACD);
                }
                else
                {
                    if (Key != null) throw new Exception(string.Format("Can't open registry key ({0})", Key.Name));
                }
                return this;
            }
            catch (Exception ex)
            {
                // Every load failure surfaces as a plain Exception whose message gets a "Load
                // failed: " prefix, with the cause kept as InnerException.
                throw new Exception("Load failed: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes the stored text through the crypter when there is one; without a crypter the
        /// value is returned as read.
        /// </summary>
        protected string Decrypt(string secret)
        {
            return crypter != null
                       ? crypter.Decrypt(secret)
                       : secret;
        }

        /// <summary>
        /// Writes the same value names that Load reads, so a Store followed by a Load restores the
        /// properties. This is subject to the short narrowing of the ports and the
        /// proxy-forces-HTTP rule on load.
        /// </summary>
        public virtual void Store()
        {
            try
            {
                // The customer name is encrypted before it is written, matching the Decrypt call
                // in Load.
                Key.SetValue(ValueNameCustomerName, Encrypt(CustomerName), RegistryValueKind.String);
                Key.SetValue(ValueNameCustomerId, CustomerId, RegistryValueKind.DWord);
                Key.SetValue(ValueNameServerAddress1, ServerAddress1, RegistryValueKind.String);
                Key.SetValue(ValueNameServerAddress2, ServerAddress2, RegistryValueKind.String);
                Key.SetValue(ValueNameProxyAddress, ProxyAddress, RegistryValueKind.String);
                Key.SetValue(ValueNameServerPort1, ServerPort1, RegistryValueKind.DWord);
                Key.SetValue(ValueNameServerPort2, ServerPort2, RegistryValueKind.DWord);
                Key.SetValue(ValueNameProxyPort, ProxyPort, RegistryValueKind.DWord);
                // The flags are written as DWORDs, and Load treats any non-zero DWORD as true.
                Key.SetValue(ValueNameUseProxy, UseProxy, RegistryValueKind.DWord);
                Key.SetValue(ValueNameUseHttp, UseHttp, RegistryValueKind.DWord);
                Key.SetValue(ValueNameService, (int)Service, RegistryValueKind.DWord);
            }
            catch (Exception ex)
            {
                throw new Exception("LoadData failed", ex);
            }
        }

        protected string Encrypt(string secret)
        {
            return crypter != null
                       ? crypter.Encrypt(secret)
                       : secret;
        }

        /// <summary>
        /// Only the constructor sets this property, so every Load and Store works on the key that
        /// was passed in.
        /// </summary>
        protected RegistryKey Key { get; private set; }

        public string SubRegKeyName
        {
            // Takes the text after the last backslash, so a key named
            // "HKEY_CURRENT_USER\Software\X\Site1" gives "Site1". A name without a backslash gives
            // -1 + 1 = 0 and is returned whole.
            get { return Key.Name.Substring(Key.Name.LastIndexOf(@"\", StringComparison.Ordinal) + 1); }
        }

        public override string ToString()
        {
            return SubRegKeyName;
        }

        [SuppressMessage("Microsoft.Usage", "CA2241:ProvideCorrectArgumentsToFormattingMethods", 
            Justification="format is not formatted to expand to many papameters")]
        public string LogString
        {
            get
            {
                // Produces Name:'value' pairs separated by semicolons, using the value names as
                // labels and the current in-memory property values.
                return string.Format(
                    "{0}:\'{1}\';{2}:\'{3}\';{4}:\'{5}\';{6}:\'{7}\';{8}:\'{9}\';{10}:\'{11}\';{12}:\'{13}\';{14}:\'{15}\';{16}:\'{17}\';{18}:\'{19}\';{20}:\'{21}\'",
                    ValueNameCustomerName, CustomerName,
                    ValueNameCustomerId, CustomerId,
                    ValueNameServerAddress1, ServerAddress1,
                    ValueNameServerAddress2, ServerAddress2,
                    ValueNameProxyAddress, ProxyAddress,
                    ValueNameServerPort1, ServerPort1,
                    ValueNameServerPort2, ServerPort2,
                    ValueNameProxyPort, ProxyPort,
                    ValueNameUseProxy, UseProxy,
                    ValueNameUseHttp, UseHttp,
                    ValueNameService, Service);
            }
        }
    }
}
