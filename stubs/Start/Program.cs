// The start program: does Android's part in starting the app. It starts the MainLauncher activity
// of the Android head (assembly teacher.Android, or the assembly named by the first argument)
// through the host, prints the screen, then reads one command a line from standard input (a
// terminal or a pipe; end of input quits) and prints the screen after each.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Xamarin.Forms.Platform.Android;

namespace Start
{
    static class Program
    {
        static int Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            if (Console.IsInputRedirected)
                Console.InputEncoding = new UTF8Encoding(false);
            Assembly assembly;
            string name = args.Length > 0 ? args[0] : "teacher.Android";
            try
            {
                assembly = File.Exists(name) ? Assembly.LoadFrom(name) : Assembly.Load(name);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Cannot load " + name + ": " + e.Message);
                return 2;
            }

            Host host;
            try
            {
                host = new Host(assembly);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("The app did not start: " + e);
                return 1;
            }
            using (host)
            {
                bool terminal = !Console.IsInputRedirected;
                if (terminal)
                    Console.WriteLine("Commands: " + Host.Commands);
                Console.WriteLine(host.Screen);
                while (!host.Finished)
                {
                    if (terminal)
                        Console.Write("> ");
                    string line = Console.ReadLine();
                    if (line == null)
                        break;
                    line = line.Trim();
                    if (line.Length == 0)
                        continue;
                    if (!terminal)
                        Console.WriteLine("> " + line);
                    Console.WriteLine(host.Send(line));
                    if (line == "quit")
                        break;
                }
                if (!host.Finished)
                    host.Send("quit");
            }
            return 0;
        }
    }
}
