/*
 * Static helpers let any thread change Windows Forms controls and strip items. Each setter tests
 * InvokeRequired and, when called off the UI thread, re-invokes itself through a private delegate
 * of the same signature with Invoke, which blocks until the UI thread has run it; on the UI thread
 * it sets the property directly. Classes are grouped by control type, with nested Toolstrip and
 * StatusStrip namespaces for strip items, whose owning strip is passed in to do the thread test.
 * Some setters clamp values into range first, and ProgressBarImage draws a bitmap, then passes it
 * and a percentage to Image and Text, which marshal on their own.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Callback
{
    namespace Toolstrip
    {
        public class Textbox
        {
            /// <summary>
            /// Strip items such as ToolStripTextBox have no InvokeRequired of their own, so each
            /// strip helper takes the owning ToolStrip and uses it both to test the thread and to
            /// marshal the call.
            /// </summary>
            delegate void TextDelegate(ToolStrip toolStrip, ToolStripTextBox textBox, string value);
            public static void Text(ToolStrip toolStrip, ToolStripTextBox textBox, string value)
            {
                // Invoke runs Text again on the UI thread with the same three arguments in
                // delegate order; there InvokeRequired is false, so the else branch does the
                // assignment and the worker resumes afterwards.
                if (toolStrip.InvokeRequired == true) 
                    toolStrip.Invoke(new TextDelegate(Text), new object[] { toolStrip, textBox, value });
                else
                    textBox.Text = value;
            }
            delegate void BackColorDelegate(ToolStrip toolStrip, ToolStripTextBox textBox, Color value);
            public static void BackColor(ToolStrip toolStrip, ToolStripTextBox textBox, Color value)
            {
                if (toolStrip.InvokeRequired == true)
                    toolStrip.Invoke(new BackColorDelegate(BackColor), new object[] { toolStrip, textBox, value });
                else
                    textBox.BackColor = value;
            }
        }
        /// <summary>
        /// Helpers for ToolStripButton items, marshalled through the ToolStrip that hosts the
        /// button.
        /// </summary>
        public class Button
        {
            delegate void ImageDelegate(ToolStrip toolStrip, ToolStripButton button, Bitmap value);
            public static void Image(ToolStrip toolStrip, ToolStripButton button, Bitmap value)
            {
                if (toolStrip.InvokeRequired == true)
                    toolStrip.Invoke(new ImageDelegate(Image), new object[] { toolStrip, button, value });
                else
                    button.Image = value;
            }
            /// <summary>
            /// Overload that always resets the fore color to black, so a color set earlier by the
            /// four-argument form does not remain.
            /// </summary>
            public static void Text(ToolStrip toolStrip, ToolStripButton button, string value)
            {
                Text(toolStrip, button, value, Color.Black);
            }
            delegate void TextDelegate(ToolStrip toolStrip, ToolStripButton button, string value, Color c);
			/// <summary>
			/// Text and ForeColor are assigned inside a single marshalled call, so both change in
			/// the same step on the UI thread.
			/// </summary>
			public static void Text(ToolStrip toolStrip, ToolStripButton button, string value, Color c)
            {
                if (toolStrip.InvokeRequired == true)
					toolStrip.Invoke(new TextDelegate(Text), new object[] { toolStrip, button, value, c });
                else
				{
                    button.Text = value;
					button.ForeColor = c;
				}
            }
            delegate void VisibleDelegate(ToolStrip toolStrip, ToolStripButton button, bool value);
            public static void Visible(ToolStrip toolStrip, ToolStripButton button, bool value)
            {
                if (toolStrip.InvokeRequired == true)
                    toolStrip.Invoke(new VisibleDelegate(Visible), new object[] { toolStrip, button, value });
                else
                    button.Visible = value;
            }

            /// <summary>
            /// Draws a bar image for the button from freespace, a fraction expected between 0 and
            /// 1, and shows a percentage caption.
            /// </summary>
            public static void ProgressBarImage(ToolStrip toolStrip, ToolStripButton button, double freespace)
            {
                // The bitmap is 2 pixels narrower and 4 pixels shorter than the button; example: a
                // 102 by 24 button gives a 100 by 20 bitmap and maximumwidth 100.
                double maximumwidth = button.Width-2;
                int buttonwidth = button.Width-2;
                int buttonheight = button.Height-4;
                // The filled width is the part not free; example: freespace 0.25 and width 100
                // give 100 - 25 = 75 pixels. Convert.ToInt32 rounds to the nearest integer, halves
                // to even.
                int freewidth = buttonwidth - Convert.ToInt32(freespace * maximumwidth);
                
                Bitmap bitmap = new Bitmap(buttonwidth, buttonheight);
                Graphics g = Graphics.FromImage(bitmap);
                // A gradient brush cannot be built on a zero-width rectangle, so a full-free case
                // (freewidth 0) draws a 1-pixel sliver instead.
                Rectangle rect = new Rectangle(0, 0, freewidth == 0 ? 1 : freewidth, buttonheight);
                // Color is chosen from freespace, not from the filled width: above 0.3 green,
                // above 0.15 up to 0.3 yellow, 0.15 or less red; exactly 0.3 is yellow.
                if (freespace > 0.3)
                    g.FillRectangle(new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.LightGreen, Color.Green, System.Drawing.Drawing2D.LinearGradientMode.Horizontal), rect);
                else if (freespace > 0.15)
                    g.FillRectangle(new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.LightYellow, Color.Yellow, System.Drawing.Drawing2D.LinearGradientMode.Horizontal), rect);
                else
                    g.FillRectangle(new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.LightPink, Color.Red, System.Drawing.Drawing2D.LinearGradientMode.Horizontal), rect);
                // Only the Graphics is disposed here; the bitmap is handed on to the button.
                g.Dispose();
                // Image and Text each marshal separately, so the image and caption update in two
                // UI-thread calls.
                Image(toolStrip, button, bitmap);
                // The percentage is the filled share, truncated by the int cast; example: 75 of
                // 100 gives "75 %", 74.6 would give 74. The three-argument Text sets the fore
                // color black.
                Text(toolStrip, button, ((int)((double)freewidth / (double)buttonwidth * 100)).ToString() + " %");
            }
        }
    }
    namespace StatusStrip
    {
        public class Label
        {
            /// <summary>
            /// Same pattern for a ToolStripStatusLabel, with the StatusStrip doing the thread test
            /// and the marshalling.
            /// </summary>
            delegate void TextDelegate(System.Windows.Forms.StatusStrip statusStrip, ToolStripStatusLabel label, string value);
            public static void Text(System.Windows.Forms.StatusStrip statusStrip, ToolStripStatusLabel label, string value)
            {
                if (statusStrip.InvokeRequired == true)
                    statusStrip.Invoke(new TextDelegate(Text), new object[] { statusStrip, label, value });
                else
                    label.Text = value;
            }
        }
    }
    /// <summary>
    /// Helpers for ordinary Button controls; the button itself is a Control, so it does its own
    /// thread test and Invoke.
    /// </summary>
    public class Button
    {
        delegate void ImageDelegate(System.Windows.Forms.Button button, Bitmap value);
        public static void Image(System.Windows.Forms.Button button, Bitmap value)
        {
            if (button.InvokeRequired == true)
                button.Invoke(new ImageDelegate(Image), new object[] { button, value });
            else
                button.Image = value;
        }
        delegate void TextDelegate(System.Windows.Forms.Button button, string value);
        public static void Text(System.Windows.Forms.Button button, string value)
        {
            if (button.InvokeRequired == true)
                button.Invoke(new TextDelegate(Text), new object[] { button, value });
            else
                button.Text = value;
        }
    }
    public class Label
    {
        delegate void TextDelegate(System.Windows.Forms.Label label, string text);
        public static void Text(System.Windows.Forms.Label label, string text)
        {
            if (label.InvokeRequired == true)
                label.Invoke(new TextDelegate(Text), new object[] { label, text });
            else
                label.Text = text;
        }
        delegate void TextCenterDelegate(Form form, System.Windows.Forms.Label label, string text);
        /// <summary>
        /// Sets the label text and centers it horizontally on the form.
        /// </summary>
        public static void TextCenter(Form form, System.Windows.Forms.Label label, string text)
        {
            // Only the label's thread is tested; the form is read later on the same UI-thread
            // call.
            if (label.InvokeRequired == true)
                label.Invoke(new TextCenterDelegate(TextCenter), new object[] { form, label, text });
            else
            {
                // Text is assigned before centering so that a label that sizes itself to its text
                // is centered with its new width.
                label.Text = text;
                // Example: form width 400 and label width 100 give Left = 200 - 50 = 150.
                // Form.Width is the outer width including borders.
                label.Left = form.Width / 2 - label.Width / 2;
            }
        }
        delegate void VisibleDelegate(System.Windows.Forms.Label label, bool value);
        public static void Visible(System.Windows.Forms.Label label, bool value)
        {
            if (label.InvokeRequired == true)
                label.Invoke(new VisibleDelegate(Visible), new object[] { label, value });
            else
                label.Visible = value;
        }
        
    }
    public class Forms
    {
        delegate void TextDelegate(Form form, string text);
        public static void Text(Form form, string text)
        {
            if (form.InvokeRequired == true)
                form.Invoke(new TextDelegate(Text), new object[] { form, text });
            else
                form.Text = text;
        }
        delegate void MdiDelegate(Form form, Form mdiparent);
        /// <summary>
        /// Assigns an MDI parent from any thread; the call runs on the child form's thread.
        /// </summary>
        public static void MdiParent(Form form, Form mdiparent)
        {
            if (form.InvokeRequired == true)
                form.Invoke(new MdiDelegate(MdiParent), new object[] { form, mdiparent });
            else
                form.MdiParent = mdiparent;
        }
        delegate void FormBorderStyleDelegate(Form form, FormBorderStyle border);
        public static void FormBorderStyle(Form form, FormBorderStyle border)
        {
            if (form.InvokeRequired == true)
                form.Invoke(new FormBorderStyleDelegate(FormBorderStyle), new object[] { form, border });
            else
                form.FormBorderStyle = border;
        }
    }
    
    public class Textbox
    {
        delegate void TextDelegate(TextBox textbox, string text);
        public static void Text(TextBox textbox, string text)
        {
            if (textbox.InvokeRequired == true) 
                textbox.Invoke(new TextDelegate(Text), new object[] { textbox, text });
            else
                textbox.Text = text;
        }
        delegate void AppendTextDelegate(TextBox textbox, string text);
        /// <summary>
        /// Appends one line to a log-style text box and keeps the end in view.
        /// </summary>
        public static void AppendText(TextBox textbox, string text)
        {
            if (textbox.InvokeRequired == true)
                textbox.Invoke(new AppendTextDelegate(AppendText), new object[] { textbox, text });
            else
            {
                // When the new text would push the box past MaxLength, the whole box is cleared
                // first, so old lines are dropped at once rather than trimmed; example: MaxLength
                // 32767 with 32760 characters and 10 new ones clears it.
                if (textbox.Text.Length + text.Length > textbox.MaxLength) textbox.Text = "";
                // Each appended entry ends with a CR LF pair, so the next call starts on a new
                // line.
                textbox.AppendText(text + "\r\n");
                // Moving the caret to the end and scrolling to it keeps the newest line visible
                // after the append.
                textbox.SelectionStart = textbox.Text.Length;
                textbox.ScrollToCaret();
            }
        }
        delegate void ClearDelegate(TextBox textbox);
        public static void Clear(TextBox textbox)
        {
            if (textbox.InvokeRequired == true)
                textbox.Invoke(new ClearDelegate(Clear), new object[] { textbox });
            else
                textbox.Text = "";
        }
        delegate void BackColorDelegate(TextBox textbox, Color color);
        public static void BackColor(TextBox textbox, Color color)
        {
            if (textbox.InvokeRequired == true)
                textbox.Invoke(new BackColorDelegate(BackColor), new object[] { textbox, color });
            else
                textbox.BackColor = color;
        }
    }
    public class Picturebox
    {
        delegate void ImageDelegate(PictureBox picture, Bitmap bitmap);
        public static void Image(PictureBox picture, Bitmap bitmap)
        {
            if (picture.InvokeRequired == true) picture.Invoke(new ImageDelegate(Image), new object[] { picture, bitmap });
            else
            {
                picture.Image = bitmap;
                // Refresh repaints the picture box at once instead of waiting for the next paint
                // message.
                picture.Refresh();
            }
        }
        delegate void VisibleDelegate(PictureBox picture, bool value);
        public static void Visible(PictureBox picture, bool value)
        {
            if (picture.InvokeRequired == true)
                picture.Invoke(new VisibleDelegate(Visible), new object[] { picture, value });
            else
                picture.Visible = value;           
        }
        delegate void LocationDelegate(PictureBox picture, Point location);
        public static void Location(PictureBox picture, Point location)
        {
            if (picture.InvokeRequired == true)
                picture.Invoke(new LocationDelegate(Location), new object[] { picture, location });
            else
                picture.Location = location;
        }
        delegate void SizeDelegate(PictureBox picture, Size size);
        public static void Size(PictureBox picture, Size size)
        {
            if (picture.InvokeRequired == true)
                picture.Invoke(new SizeDelegate(Size), new object[] { picture, size });
            else
                picture.Size = size;
        }
    }
    public class Groupbox
    {
        delegate void EnableDelegate(GroupBox groupbox, bool value);
        public static void Enable(GroupBox groupbox, bool value)
        {
            if (groupbox.InvokeRequired == true) groupbox.Invoke(new EnableDelegate(Enable), new object[] { groupbox, value });
            else
                groupbox.Enabled = value;
        }
    }
    /// <summary>
    /// ProgressBar helpers; Value clamps, while Size and Width assign as given.
    /// </summary>
    public class Progressbar
    {
        delegate void ValueDelegate(ProgressBar progressBar, int value);
        public static void Value(ProgressBar progressBar, int value)
        {
            if (progressBar.InvokeRequired == true) progressBar.Invoke(new ValueDelegate(Value), new object[] { progressBar, value });
            else
            {
                // ProgressBar.Value throws outside Minimum..Maximum, so the value is clamped
                // first; example: range 0 to 100, 120 becomes 100 and -5 becomes 0.
                if (value < progressBar.Minimum) value = progressBar.Minimum;
                if (value > progressBar.Maximum) value = progressBar.Maximum;
                progressBar.Value = value;
            }
        }
        delegate void SizeDelegate(ProgressBar progressBar, Size value);
        public static void Size(ProgressBar progressBar, Size value)
        {
            if (progressBar.InvokeRequired == true) progressBar.Invoke(new SizeDelegate(Size), new object[] { progressBar, value });
            else
                progressBar.Size = value;            
        }
        delegate void WidthDelegate(ProgressBar progressBar, int value);
        public static void Width(ProgressBar progressBar, int value)
        {
            if (progressBar.InvokeRequired == true) progressBar.Invoke(new WidthDelegate(Width), new object[] { progressBar, value });
            else
                progressBar.Width = value;
        }
    }
    namespace StatusStrip
    {
        public class Progressbar
        {
            delegate void ValueDelegate(System.Windows.Forms.StatusStrip statusStrip, ToolStripProgressBar progressBar, int value);
            /// <summary>
            /// Same clamped setter for a ToolStripProgressBar, marshalled through its StatusStrip.
            /// </summary>
            public static void Value(System.Windows.Forms.StatusStrip statusStrip, ToolStripProgressBar progressBar, int value)
            {
                if (statusStrip.InvokeRequired == true) 
                    statusStrip.Invoke(new ValueDelegate(Value), new object[] { statusStrip, progressBar, value });
                else
                {
                    if (value < progressBar.Minimum) value = progressBar.Minimum;
                    if (value > progressBar.Maximum) value = progressBar.Maximum;
                    progressBar.Value = value;
                }
            }
            delegate void VisibleDelegate(System.Windows.Forms.StatusStrip statusStrip, ToolStripProgressBar progressBar, bool value);
            public static void Visible(System.Windows.Forms.StatusStrip statusStrip, ToolStripProgressBar progressBar, bool value)
            {
                if (statusStrip.InvokeRequired == true)
                    statusStrip.Invoke(new VisibleDelegate(Visible), new object[] { statusStrip, progressBar, value });
                else
                    progressBar.Visible = value;
            }
        }

        
    }
    namespace Toolstrip
    {
        public class Label
        {
            delegate void TextDelegate(ToolStrip toolStrip, ToolStripLabel label, string value);
            public static void Text(ToolStrip toolStrip, ToolStripLabel label, string value)
            {
                if (toolStrip.InvokeRequired == true)
                    toolStrip.Invoke(new TextDelegate(Text), new object[] { toolStrip, label, value });
                else
                    label.Text = value;
            }
            delegate void AppendDelegate(ToolStrip toolStrip, ToolStripLabel label, string value);
            /// <summary>
            /// Puts the new value in front of the existing text on its own line, so the newest
            /// entry appears first.
            /// </summary>
            public static void Append(ToolStrip toolStrip, ToolStripLabel label, string value)
            {
                if (toolStrip.InvokeRequired == true)
                    toolStrip.Invoke(new AppendDelegate(Append), new object[] { toolStrip, label, value });
                else
                    label.Text = value + "\r\n" + label.Text;
            }

        }
    }
    public class NumericUpdown
    {
        delegate void ValueDelegate(NumericUpDown numeric, int value);
        public static void Value(NumericUpDown numeric, int value)
        {
            if (numeric.InvokeRequired == true)
                numeric.Invoke(new ValueDelegate(Value), new object[] { numeric, value });
            else
                numeric.Value = numeric.Maximum < value ? numeric.Maximum : numeric.Minimum > value ? numeric.Minimum : value;
        }
    }


    public class Trackbar
    {
        delegate void UpdateDelegate(TrackBar trackbar, int value);
        /// <summary>
        /// The value is assigned without clamping, so it must already lie within Minimum..Maximum.
        /// </summary>
        public static void Update(TrackBar trackbar, int value)
        {
            if (trackbar.InvokeRequired == true) trackbar.Invoke(new UpdateDelegate(Update), new object[] { trackbar, value });
            else
                trackbar.Value = value;
        }
    }

    public class Listbox
    {
        delegate void SelectedIndexDelegate(ListBox listbox, int value);
        /// <summary>
        /// Sets the selected index from any thread; -1 clears the selection.
        /// </summary>
        public static void SelectedIndex(ListBox listbox, int value)
        {
            if (listbox.InvokeRequired == true) listbox.Invoke(new SelectedIndexDelegate(SelectedIndex), new object[] { listbox, value });
            else
                listbox.SelectedIndex = value;
        }
    }
    public class HScrollBars
    {
        delegate void ValueDelegate(ScrollBar hScrollBar, int value);
        /// <summary>
        /// Takes any ScrollBar, so vertical bars work too, and clamps to Minimum..Maximum; example:
        /// range 0 to 50, 70 becomes 50. The clamp allows up to Maximum, past the Maximum -
        /// LargeChange + 1 a user can reach by dragging.
        /// </summary>
        public static void Value(ScrollBar hScrollBar, int value)
        {
            if (hScrollBar.InvokeRequired == true) hScrollBar.Invoke(new ValueDelegate(Value), new object[] { hScrollBar, value });
            else
                hScrollBar.Value = value < hScrollBar.Minimum ? hScrollBar.Minimum : value > hScrollBar.Maximum ? hScrollBar.Maximum : value;
        }
    }
    
}
