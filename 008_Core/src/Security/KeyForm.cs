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
    public class KeyForm : Form
    {
        private ArrayList pluginNames;
        private bool isForceExit = false;
        private TextBox installationTextBox;
        private TextBox statusTextBox;
        private TextBox keyTextBox;
        private Button registerButton;
        private Button continueButton;
        private Button exitButton;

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

        private void InitializeComponent()
        {
            Label installationLabel = new Label();
            Label keyLabel = new Label();
            this.installationTextBox = new TextBox();
            this.statusTextBox = new TextBox();
            this.keyTextBox = new TextBox();
            this.registerButton = new Button();
            this.continueButton = new Button();
            this.exitButton = new Button();
            this.SuspendLayout();
            installationLabel.SetBounds(12, 12, 440, 18);
            installationLabel.Text = "Installation key (send it to the vendor):";
            this.installationTextBox.SetBounds(12, 32, 440, 20);
            this.installationTextBox.ReadOnly = true;
            this.statusTextBox.SetBounds(12, 60, 440, 110);
            this.statusTextBox.Multiline = true;
            this.statusTextBox.ReadOnly = true;
            this.statusTextBox.ScrollBars = ScrollBars.Vertical;
            keyLabel.SetBounds(12, 178, 440, 18);
            keyLabel.Text = "Activation key:";
            this.keyTextBox.SetBounds(12, 198, 440, 20);
            this.registerButton.SetBounds(215, 228, 75, 23);
            this.registerButton.Text = "Register";
            this.registerButton.Click += new EventHandler(this.registerButton_Click);
            this.continueButton.SetBounds(296, 228, 75, 23);
            this.continueButton.Text = "Continue";
            this.continueButton.Click += new EventHandler(this.continueButton_Click);
            this.exitButton.SetBounds(377, 228, 75, 23);
            this.exitButton.Text = "Exit";
            this.exitButton.Click += new EventHandler(this.exitButton_Click);
            this.ClientSize = new System.Drawing.Size(464, 262);
            this.Controls.AddRange(new Control[] { installationLabel, this.installationTextBox, this.statusTextBox, keyLabel,
                this.keyTextBox, this.registerButton, this.continueButton, this.exitButton });
            this.Name = "KeyForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Registration";
            this.ResumeLayout(false);
        }
    }
}
