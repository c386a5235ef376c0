/*
 * Shows a fixed message box when called.
 */
namespace Core.Security
{
    public static  class EasterEggs
    {
        public static void ShowEasterEggs()
        {
            System.Windows.Forms.MessageBox.Show("Easter Eggs!!!");
        }
    }
}
