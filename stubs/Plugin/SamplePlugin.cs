// Stand-in plugin for the Tools tab, which loads the DLLs beside POP.exe that implement
// Host.Types.IPlugin. No real plugin ships with this copy; this one shows a plain window with the
// open project's name. Copy SamplePlugin.dll beside POP.exe to try loading.
using System.Drawing;
using System.Windows.Forms;

namespace SamplePlugin
{
    public class SamplePlugin : Host.Types.IPlugin
    {
        private Form window;
        private Core.Project.AbTrack2 track;

        public string Name { get { return "Sample Plugin"; } }

        public Image Icon { get { return new Bitmap(16, 16); } }

        public Core.Project.AbTrack2 Track { set { track = value; } }

        public Form MainInterface
        {
            get
            {
                if (window == null || window.IsDisposed)
                {
                    window = new Form();
                    window.Text = Name;
                    Label label = new Label();
                    label.Dock = DockStyle.Fill;
                    label.Text = track == null ? "No project." : "Project: " + track.ProjectInfo.ShortName;
                    window.Controls.Add(label);
                }
                return window;
            }
        }

        public Form Parent { set { } }

        public bool isShown { get { return window != null && !window.IsDisposed && window.Visible; } }
    }
}
