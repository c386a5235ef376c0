using System.Windows.Forms;

namespace Core.LongitudinalProfile
{
    public partial class ExportFaultingParameter : Form
    {
        /// <summary>
        /// Form with no controls or behaviour beyond the designer setup.
        /// </summary>
        public ExportFaultingParameter()
        {
            InitializeComponent();
        }
    }
}
