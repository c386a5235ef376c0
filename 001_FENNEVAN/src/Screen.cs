/*
 * Reads the current mouse cursor position in screen coordinates through the Win32 GetCursorPos
 * call.
 */
using System.Drawing;
using System.Runtime.InteropServices;

namespace FENNEVAN
{
    public class Screen
    {
        [DllImport("user32.dll")]
        static extern bool GetCursorPos(ref Point lpPoint);
        public static Point GetCurserPos()
        {
            Point point = new Point();
            GetCursorPos(ref point);
            return point;
        }
    }
}
