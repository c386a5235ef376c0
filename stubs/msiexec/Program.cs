// Stand-in for Windows Installer's msiexec.exe, which these machines lack. It removes nothing: it
// prints the request it was given, so the uninstall helper (003_ConsoleApplication1) can be tried.
using System;

namespace msiexec
{
    class Program
    {
        static void Main(string[] args)
        {
            string request = string.Join(" ", args);
            if (args.Length == 2 && args[0].ToLower() == "/x")
                Console.WriteLine("msiexec: " + request + " - remove product " + args[1].Trim('"'));
            else
                Console.WriteLine("msiexec: " + request);
        }
    }
}
