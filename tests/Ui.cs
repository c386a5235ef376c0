using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests
{
    /// <summary>
    /// The tests keep their own settings: before any test runs, the settings folder
    /// (Core.Configuration.AppDataFolder, under XDG_CONFIG_HOME on Mono) moves to a new temporary
    /// folder holding the CORE.config that the survey needs.
    /// </summary>
    static class Settings
    {
        public static string Folder;

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Use()
        {
            string home = Survey.Folder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Folder = Path.Combine(home, "DraleTro");
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(Path.Combine(Folder, "CORE.config"), new[] { "Pavement$Pavement", "PavementList$Left,Right", "Asset$Asset",
                "AssetList$Front,Rear", "UnrouteKeywords$Pause", "MilestoneKeywords$Km", "DistressEvent$Pothole:PotholeBegin:PotholeEnd",
                "MajorDrive$ANY", "MinorDrive$ANY" });
            File.WriteAllLines(Path.Combine(Folder, "Profile.config"), new[] { "JointOffset=0", "FaultingDistance=0.00045", "JointKeyword=Joint" });
            // POP reads Version.txt once, beside its exe, which in a test is the test host's: it
            // stands there while it is read.
            string version = Path.Combine(Application.StartupPath, "Version.txt");
            bool placed = !File.Exists(version);
            if (placed) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Version.txt"), version);
            Core.Version.Contain("POP");
            if (placed) File.Delete(version);
        }
    }

    /// <summary>
    /// Drives the program's windows as a user would: their own handlers, the dialogs they open
    /// answered, and the message loop run while their workers finish.
    /// </summary>
    static class Ui
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Members).GetValue(target);
        }

        /// <summary>
        /// Runs a control's event handler, such as a button's Click.
        /// </summary>
        public static void Click(object target, string handler, object sender = null)
        {
            target.GetType().GetMethod(handler, Members, null, new[] { typeof(object), typeof(EventArgs) }, null)
                .Invoke(target, new object[] { sender, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the message loop until done() holds, as the program's own loop would.
        /// </summary>
        public static void Until(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(60)) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs step while each modal dialog it opens is answered in turn: "OK", "Yes" or "Cancel"
        /// clicks that button; "OK:text" first types the text; an Action&lt;Form&gt; does its own.
        /// </summary>
        public static void Answering(Action step, params object[] answers)
        {
            int next = 0;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (!form.Modal || !form.Visible || next >= answers.Length) continue;
                        if (answers[next] is Action<Form>)
                        {
                            ((Action<Form>)answers[next++])(form);
                            break;
                        }
                        string[] answer = ((string)answers[next++]).Split(new[] { ':' }, 2);
                        foreach (Control control in form.Controls)
                            if (answer.Length > 1 && control is TextBox) control.Text = answer[1];
                        foreach (Control control in form.Controls)
                            if (control is Button && control.Text == answer[0]) ((Button)control).PerformClick();
                        break;
                    }
                };
                timer.Start();
                step();
            }
        }
    }
}
