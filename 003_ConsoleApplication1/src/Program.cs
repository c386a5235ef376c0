/*
 * Finds the first "/u=<code>" argument and starts the system folder's msiexec with "/x" to
 * uninstall that product code.
 */
using System;
using System.Diagnostics;

namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            foreach (string argument in args)
            {
                // The switch name is case-insensitive, so "/U=X" also matches.
                if (argument.Split('=')[0].ToLower() == "/u")
                {
                    string productCode = argument.Split('=')[1];

                    String systemFolder = Environment.GetFolderPath(Environment.SpecialFolder.System);
                    // Quotes are stripped so the code stays one quoted argument.
                    ProcessStartInfo startInfo = new ProcessStartInfo(systemFolder+"/msiexec.exe", "/x \"" + productCode.Replace("\"", string.Empty) + "\"");
                    Process.Start(startInfo);
                    // Returns at once after launching, without waiting for msiexec.
                    return;
                }
            }
        }
    }
}
