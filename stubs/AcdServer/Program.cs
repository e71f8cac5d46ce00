// Stand-in for the agent server (ACD): listens on 127.0.0.1 on the port given and reads typed
// commands that offer calls, e-mails and chats to logged-in agents.
using System;
using System.IO;
using System.Threading;

namespace AcdServer
{
    public static class Program
    {
        /// <summary>Arguments: port [agents file]; the file defaults to agents.txt beside the program.</summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: AcdServer.exe <port> [agents file]");
                return 1;
            }
            var file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "agents.txt");
            var server = new AgentServer(Roster.Load(file)) { DataFolder = Path.GetDirectoryName(Path.GetFullPath(file)), MailPort = args.Length > 2 ? int.Parse(args[2]) : 0 };
            server.Start(int.Parse(args[0]));
            Console.WriteLine("AcdServer listening on 127.0.0.1:{0}; type 'help' for commands", args[0]);
            string line;
            while ((line = Console.ReadLine()) == null || line.Trim() != "quit")
            {
                // Without a console to read from it serves until it is ended.
                if (line == null)
                    Thread.Sleep(Timeout.Infinite);
                Console.WriteLine(server.Command(line));
            }
            server.Stop();
            return 0;
        }
    }
}
