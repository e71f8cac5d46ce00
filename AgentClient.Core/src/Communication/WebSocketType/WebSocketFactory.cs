/*
 * Picks the IWebSocket implementation. It returns WsNew only when the OS version is at least 6.2
 * and the "UseExternalWsLib" registry setting is false, and WsAll in every other case.
 */
using AgentClient.CrossCutting.Logger;
using System;
using System.Deployment.Application;

namespace AgentClient.Core.Communication.WebSocketType
{
    public static class WebSocketFactory
    {
        public static IWebSocket Create(WebSocketSetting setting)
        {
            IWebSocket webSocket;

            bool configUseExternal = CrossCutting.Helper.RegistryHelper.LoadRegistryValue("UseExternalWsLib", true, ApplicationDeployment.IsNetworkDeployed);

            bool isNewOS = false;

            // Major above 6, or 6 with minor 2 or more: 6.1 gives false, 6.2 and 10.0 give true.
            if (Environment.OSVersion.Version.Major > 6)
            {
                isNewOS = true;
            }
            else
            {
                if (Environment.OSVersion.Version.Major==6 && Environment.OSVersion.Version.Minor >= 2)
                {
                    isNewOS = true;
                }
            } 

            Logger.InfoM("isNewOS = {0}, configUseExternal = {1}", isNewOS, configUseExternal);

            if (isNewOS && !configUseExternal)
            {
                webSocket = new WsNew(setting);
            }
            else
            {
                webSocket = new WsAll(setting);                
            }

            return webSocket;
        }
    }
}
