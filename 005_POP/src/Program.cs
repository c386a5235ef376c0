/*
 * Starts the program: when the stored serial is not a valid activation key, a key entry form runs
 * first, and the main window opens only if that form did not end in a forced exit.
 */
using System;
using System.Windows.Forms;

namespace POP
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.SetCompatibleTextRenderingDefault(false);

            if (Core.Security.InstallationKey.IsValidActivateKey2(Core.Configuration.Serial) != Core.Enum.KeyStatus.Valid)
            {
                Core.Security.KeyForm keyFrom = new Core.Security.KeyForm(new System.Collections.ArrayList());

                // Application.Run blocks until the key form closes, so IsForceExit is read after
                // the user is done with it.
                Application.Run(keyFrom);

                if (!keyFrom.IsForceExit)
                {
                    Main mainWindow = new Main();
                    mainWindow.Activate();
                    Application.Run(mainWindow);
                }
            }
            else
            {
                Main mainWindow = new Main();
                mainWindow.Activate();
                Application.Run(mainWindow);
            }
        }
    }
}
