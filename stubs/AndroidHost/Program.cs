// Stand-in for the phone (Android) that starts the app: reads the settings from the command line,
// starts the app as Android would (Host.Start), then runs the text screen on stdin/stdout.
using System;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            HostOptions options;
            try
            {
                options = HostOptions.Parse(args);
            }
            catch (ArgumentException ex)
            {
                Console.Error.WriteLine(ex.Message);
                Console.Error.WriteLine("usage: AndroidHost [--server URL] [--data DIR] [--ip ADDRESS] [--broadcast ADDRESS[,ADDRESS]]");
                return 2;
            }
            // The screen goes to stdout; what the app itself writes to the console goes to stderr.
            var screen = Console.Out;
            Console.SetOut(Console.Error);
            var host = Host.Start(options);
            Print(screen, host.Screen());
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                    continue;
                screen.WriteLine("> " + line.Trim());
                if (!host.Run(line))
                    break;
                Print(screen, host.Screen());
            }
            screen.Flush();
            // The app's threads (gateway search, MQTT) are not all background threads: end the process.
            Environment.Exit(0);
            return 0;
        }

        static void Print(System.IO.TextWriter screen, System.Collections.Generic.List<string> lines)
        {
            foreach (var line in lines)
                screen.WriteLine(line);
            // An empty line ends each screen, so that a program driving the host knows it has it all.
            screen.WriteLine();
            screen.Flush();
        }
    }
}
