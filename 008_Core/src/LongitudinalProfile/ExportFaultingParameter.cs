/*
 * Dialog for the faulting export settings: it shows the values of the static Configuration and
 * writes them back when OK is clicked, while Parameter converts the current control values for the
 * caller.
 */
using System.Windows.Forms;

namespace Core.LongitudinalProfile
{
    public partial class ExportFaultingParameter : Form
    {
        /// <summary>
        /// The faulting export's settings, starting from and kept in LongitudinalProfile.Configuration.
        /// Parameter is { laser-to-camera distance (km), flip, faulting range (km), joint keyword }.
        /// </summary>
        public ExportFaultingParameter(Database database, object parameter)
        {
            InitializeComponent();
            // JointOffset is shown as stored; a value outside the spinner's range, or NaN, makes
            // this assignment throw.
            this.distanceNumericUpDown.Value = (decimal)Configuration.JointOffset;
            this.flipCheckBox.Checked = Configuration.IsFlip;
            // FaultingDistance is multiplied by 1,000,000 for the millimetre spinner, e.g.
            // 0.000005 shows as 5.
            this.rangeNumericUpDown.Value = (decimal)(Configuration.FaultingDistance * 1000000);
            this.keywordTextBox.Text = Configuration.JointKeyword;
        }

        public object[] Parameter
        {
            get
            {
                // Controls are read each time the property is called; the metre distance is
                // divided by 1000 here, while JointOffset keeps metres.
                return new object[] { this.distanceNumericUpDown.Value / 1000, this.flipCheckBox.Checked,
                    this.rangeNumericUpDown.Value / 1000000, this.keywordTextBox.Text };
            }
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            Configuration.JointOffset = (double)this.distanceNumericUpDown.Value;
            Configuration.IsFlip = this.flipCheckBox.Checked;
            Configuration.FaultingDistance = (double)this.rangeNumericUpDown.Value / 1000000;
            Configuration.JointKeyword = this.keywordTextBox.Text;
        }
    }
}
