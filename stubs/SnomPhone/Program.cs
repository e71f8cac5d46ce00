// Stand-in for a Snom desk phone: serves its web interface on 127.0.0.1 on the port given and
// reads typed commands that stand for the person at the phone and the party on the line.
using System;
using System.IO;
using System.Threading;

namespace SnomPhone
{
    public static class Program
    {
        /// <summary>Arguments: port [settings file]; the file defaults to phone.txt beside the program.</summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: SnomPhone.exe <port> [settings file]");
                return 1;
            }
            var phone = new DeskPhone(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "phone.txt"));
            phone.Start(int.Parse(args[0]));
            Console.WriteLine("SnomPhone listening on 127.0.0.1:{0}; type 'help' for commands", args[0]);
            string line;
            while ((line = Console.ReadLine()) == null || line.Trim() != "quit")
            {
                // Without a console to read from it serves until it is ended.
                if (line == null)
                    Thread.Sleep(Timeout.Infinite);
                Console.WriteLine(phone.Command(line));
            }
            phone.Stop();
            return 0;
        }
    }
}
