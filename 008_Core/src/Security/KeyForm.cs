using System;
using System.Collections;
using System.Windows.Forms;

namespace Core.Security
{
    /// <summary>
    /// The registration window: the installation key to send to the vendor, the stored key's
    /// status, a box for the activation key (stored in Core.Configuration.Serial), and whether
    /// that key covers each plugin. Exit sets IsForceExit.
    /// </summary>
    public partial class KeyForm : Form
    {
        private ArrayList pluginNames;
        private bool isForceExit = false;

        public KeyForm(ArrayList pluginNames)
        {
            InitializeComponent();
            this.pluginNames = pluginNames;
            installationTextBox.Text = InstallationKey.GetInstallationKey();
            keyTextBox.Text = Core.Configuration.Serial;
            ShowStatus();
        }

        public bool IsForceExit { get { return isForceExit; } }

        private void ShowStatus()
        {
            string serial = Core.Configuration.Serial;
            string text = InstallationKey.KeyInfo(serial);
            foreach (string name in pluginNames)
                text += "\r\n" + name + ": " + (InstallationKey.IsContainPlugin(serial, name) == 0 ? "Registered" : "Not registered");
            statusTextBox.Text = text;
        }

        private void registerButton_Click(object sender, EventArgs e)
        {
            Core.Configuration.Serial = keyTextBox.Text.Trim();
            ShowStatus();
        }

        private void continueButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            isForceExit = true;
            Close();
        }
    }
}
