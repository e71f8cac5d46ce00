/*
 * Builds the softphone engine, preferring the headset-aware SoftphoneEngine and falling back to
 * SoftphoneEngineNoSpokes when its construction throws.
 */
using AgentClient.CrossCutting.Logger;
using System;
using System.Reflection;

namespace AgentClient.Softphone.Engine
{
    internal static class SoftphoneEngineFactory
    {
        internal static ISoftphoneEngineBase Create(Version applicationVersion)
        {
            ISoftphoneEngineBase softphoneEngine = null;

            try
            {
                softphoneEngine = new SoftphoneEngine(applicationVersion);
            }
            catch (Exception ex)
            {
                // A TargetException is not logged, but like any other exception it still leads to
                // the fallback.
                if (!(ex is TargetException))
                {
                    Logger.ErrorException(ex);
                }

                // release special COM if there was a problem
                try
                {
                    if (softphoneEngine != null)
                    {
                        softphoneEngine.DisposeAbtoPhone();
                    }
                }
                catch (Exception exc)
                {
                    Logger.ErrorException(exc);
                }

                // This fallback is outside any try, so an exception from SoftphoneEngineNoSpokes
                // reaches the caller.
                softphoneEngine = new SoftphoneEngineNoSpokes(applicationVersion);
            }

            return softphoneEngine;
        }
    }
}
