/*
 * Keeps controller login entries as subkeys under one key in the local machine registry, with each
 * entry's user name and password stored encrypted through a TrippleDesCrypter. The static
 * constructor opens that base key for writing, or creates it, and all static helpers share it. An
 * error there is logged and rethrown, so the type can't be used afterwards.
 * GetControllerInitDataList opens and loads every existing subkey. CreateControllerInitData
 * returns an unloaded instance over a new subkey, and DeleteControllerInitData removes a subkey by
 * name. Load and Store run the base class first and then read or write the two encrypted values.
 */
using System;
using System.Collections.Generic;
using AgentClient.Core.Common;
using AgentClient.CrossCutting.Logger;
using Microsoft.Win32;

namespace AgentClient.Core.Communication
{
    public class ControllerInitData : RegistryStoredInitData
    {
        private const string KeyController = @"Software\telviTix\ACD TAPI Controller";
        private static readonly RegistryKey controllerBaseKey;

        static ControllerInitData()
        {
            try
            {
                // OpenSubKey returns null when the key is absent, so the fallback creates it.
                // Opening it writable is what lets the helpers create and delete subkeys.
                controllerBaseKey = Registry.LocalMachine.OpenSubKey(KeyController, true)
                      ?? Registry.LocalMachine.CreateSubKey(KeyController);
            }
            catch (Exception exception)
            {
                Logger.ErrorException(exception, null);
                throw;
            }
        }

        /// <summary>
        /// Private, so instances come only from the static helpers, each bound to one subkey.
        /// </summary>
        private ControllerInitData(RegistryKey baseKey, TrippleDesCrypter crypter) : base(baseKey, crypter)
        {
        }

        public override RegistryStoredInitData Load()
        {
            Logger.Debug("{0}.{1}",
                System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name,
                System.Reflection.MethodInfo.GetCurrentMethod().Name);
            base.Load();

            try
            {
                // A missing value is read as an empty string before it reaches Decrypt. This only
                // happens after base.Load has run.
                UserName = Decrypt((string)Key.GetValue("User", string.Empty));
                Password = Decrypt((string)Key.GetValue("Password", string.Empty));
                return this;
            }
            catch (Exception exception)
            {
                throw new Exception("Load failed: " + exception.Message, exception);
            }
        }

        public override void Store()
        {
            base.Store();

            try
            {
                Key.SetValue("User", Encrypt(UserName), RegistryValueKind.String);
                Key.SetValue("Password", Encrypt(Password), RegistryValueKind.String);
            }
            catch (Exception exception)
            {
                throw new Exception("LoadData failed", exception);
            }
        }

        public override string ToString()
        {
            return SubRegKeyName;
        }

        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// There is no stored PIN, so this is always empty.
        /// </summary>
        public string Pin => string.Empty;

        public static IEnumerable<ControllerInitData> GetControllerInitDataList(TrippleDesCrypter crypter)
        {
            Logger.Debug(Logger.GetMyFullName(null));
            var initDataList = new List<ControllerInitData>();
            var keys = controllerBaseKey.GetSubKeyNames();
            foreach (var key in keys)
            {
                var baseKey = controllerBaseKey.OpenSubKey(key, true);
                // Each entry is loaded at once, so an exception from one subkey's Load ends the
                // whole call and no list is returned.
                initDataList.Add((ControllerInitData)new ControllerInitData(baseKey, crypter).Load());
            }
            return initDataList;
        }

        public static ControllerInitData CreateControllerInitData(string name, TrippleDesCrypter crypter)
        {
            try
            {
                // CreateSubKey also opens an existing subkey. A name that is already used gives an
                // instance over that key with its values not yet loaded.
                var controllerKey = controllerBaseKey.CreateSubKey(name);
                return new ControllerInitData(controllerKey, crypter);
            }
            catch (Exception exception)
            {
                throw new Exception("CreateInfo failed", exception);
            }
        }

        public static void DeleteControllerInitData(ControllerInitData initData)
        {
            try
            {
                // Passing false means a subkey that is already gone is not treated as an error.
                controllerBaseKey.DeleteSubKey(initData.SubRegKeyName, false);
            }
            catch (Exception exception)
            {
                throw new Exception("DeleteInfo failed", exception);
            }
        }
    }
}
