/*
 * Softphone engine without headset support: it only logs and initializes the softphone, leaving
 * everything else to the base class.
 */
using System;

namespace AgentClient.Softphone.Engine
{
    internal class SoftphoneEngineNoSpokes : SoftphoneEngineBase
    {
        internal SoftphoneEngineNoSpokes(Version applicationInfo) : base(applicationInfo)
        {
            CrossCutting.Logger.Logger.Debug(CrossCutting.Logger.Logger.GetMyFullName());

            InitializeAndSetUpSoftphone();
        }
    }
}
