/*
 * Shows a modal one-line text prompt and reads its answer, and maps a picture box's client area to
 * screen coordinates. Show builds the form, label, text box and two buttons on each call, waits in
 * ShowDialog, then packs whether OK was chosen and the entered text into an InputBoxResult; the
 * shorter Show and GetString only forward to it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Forms
{
    public class InputBoxResult
    {
        /// <summary>
        /// True only when the dialog closed with OK, by the button or by Enter through
        /// AcceptButton.
        /// </summary>
        public bool OK;
        public string Text;
    }

    /// <summary>
    /// A one-line text prompt with OK and Cancel. The position (-2, -2) centres it on the screen.
    /// </summary>
    public class InputBox
    {
        public static InputBoxResult Show(string prompt, string title, string defaultValue)
        {
            return Show(prompt, title, defaultValue, -2, -2);
        }

        public static InputBoxResult Show(string prompt, string title, string defaultValue, int x, int y)
        {
            // The text is read inside the using block, before the form and its controls are
            // disposed.
            using (Form form = new Form())
            {
                Label label = new Label();
                label.Text = prompt;
                label.SetBounds(9, 10, 322, 20);
                TextBox textBox = new TextBox();
                textBox.Text = defaultValue;
                textBox.SetBounds(12, 32, 316, 20);
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(172, 62, 75, 23);
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(253, 62, 75, 23);

                form.Text = title;
                form.ClientSize = new Size(340, 94);
                form.Controls.AddRange(new Control[] { label, textBox, ok, cancel });
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Both must be -2 to centre; (-2, 100) places the form manually at x = -2, y =
                // 100.
                if (x == -2 && y == -2)
                    form.StartPosition = FormStartPosition.CenterScreen;
                else
                {
                    form.StartPosition = FormStartPosition.Manual;
                    form.Location = new Point(x, y);
                }

                InputBoxResult result = new InputBoxResult();
                // Escape, through CancelButton, or the close box ends the dialog with a result
                // other than OK.
                result.OK = form.ShowDialog() == DialogResult.OK;
                result.Text = result.OK ? textBox.Text : "";
                return result;
            }
        }

        /// <summary>
        /// The text entered, or "" when cancelled.
        /// </summary>
        public static string GetString(string prompt, string title, string defaultValue, int x, int y)
        {
            // An empty entry confirmed with OK and a cancel both give "" here; only Show's OK
            // tells them apart.
            return Show(prompt, title, defaultValue, x, y).Text;
        }
    }

    public class PictureBoxes
    {
        /// <summary>
        /// The box's rectangle in screen coordinates.
        /// </summary>
        public static Rectangle Rectangle(PictureBox box)
        {
            // ClientRectangle starts at (0, 0), so a client area at screen (100, 50) sized 80x60
            // gives (100, 50, 80, 60).
            return box.RectangleToScreen(box.ClientRectangle);
        }
    }
}
