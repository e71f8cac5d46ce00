/*
 * Turns command-line arguments into a StartUpInfo by reading flag/value pairs and bare telephone
 * arguments. Login data is created only when at least one login field was given.
 */
using System;
using AgentClient.CrossCutting.Logger;

namespace AgentClient.App
{
    public static class StartUpInfoHelper
    {
        public static StartUpInfo GetStartUpInfo(string[] args)
        {
            string fileName = string.Empty;
            string telephoneNumber = string.Empty;
            string userName = string.Empty;
            string pin = string.Empty;
            string password = string.Empty;
            int configId = 0;
            
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    var key = args[i].Trim();

                    // A dash argument takes the next argument as its value even when the flag is
                    // unknown, and a dash argument in last position is skipped. For example,
                    // {"-l", "agent1", "-c", "3", "tel:123"} gives user agent1, config 3 and
                    // number "tel:123".
                    if (key.StartsWith("-") && i + 1 < args.Length)
                    {
                        var value = args[i + 1].Trim();

                        switch (key)
                        {
                            case "-l":
                                userName = value;
                                break;

                            case "-c":
                                // A non-numeric value throws here. The catch below then discards
                                // every argument and returns an empty StartUpInfo.
                                configId = Convert.ToInt32(value);
                                break;

                            case "-p":
                                pin = value;
                                break;

                            case "-w":
                                password = value;
                                break;

                            case "-d":
                                fileName = value;
                                break;

                            case "-t":
                                telephoneNumber = value;
                                break;
                        }

                        i++;
                    }
                    else
                    {
                        // maybe the number was given without the "-t"
                        if (key.StartsWith( "tel" ) || key.StartsWith( "phone" ) )
                        {
                            // The whole argument, prefix included, becomes the number.
                            telephoneNumber = key;
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                Logger.ErrorException( ex );
                return StartUpInfo.CreateEmpty();
            }

            StartUpLoginInfo startUpLoginInfo = null;

            // A configId of 0 counts as not given.
            if (userName.Length > 0 || pin.Length > 0 || password.Length > 0 || configId != 0)
            {
                startUpLoginInfo = new StartUpLoginInfo(userName, pin, password, configId);
            }
            return new StartUpInfo(startUpLoginInfo, fileName, telephoneNumber);
        }
    }
}
