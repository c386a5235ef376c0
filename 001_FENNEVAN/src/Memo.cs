/*
 * Saves and restores control values by control name through a configuration object built from a
 * file name. Load walks a control tree recursively and fills only controls whose name is a stored
 * key. The Set overloads write values in the text form Load reads.
 */
using System;
using System.Windows.Forms;

namespace FENNEVAN {
	public class Memo {
		Configurations config = null;
		public Memo( string filename ) {
			config = new Configurations( filename );
		}

		public void Load( System.Windows.Forms.Control.ControlCollection controls ) {
			foreach( Control control in controls ) {
				if( control.HasChildren )
					Load( control.Controls );
				if( !config.ContainKey( control.Name ) )
					continue;
				// Types are compared exactly, so subclasses of these controls are skipped. A check
				// box is checked only for the exact text "true", which the bool Set writes.
				if( control.GetType() == typeof( TextBox ) )
					control.Text = config.Get( control.Name );
				else if( control.GetType() == typeof( CheckBox ) )
					((CheckBox)control).Checked = config.Get( control.Name ).Equals( "true" );
				else if( control.GetType() == typeof( NumericUpDown ) ) {
					double value;
					if( double.TryParse( config.Get( control.Name ), out value ) ) {
						NumericUpDown num = (NumericUpDown)control;
						// Out-of-range values are clamped, so a stored 25 with Maximum 10 becomes
						// 10.
						num.Value = (double)num.Maximum < value ? num.Maximum : (double)num.Minimum > value ? num.Minimum : (decimal)value;
					}
				}
			}
		}

		public void Set( string name, string value ) {
			config.Set( name, value );
		}

		public void Set( string name, bool value ) {
			config.Set( name, value ? "true" : "false" );
		}

		public void Set( string name, double value ) {
			config.Set( name, value.ToString() );
		}

		public string Get( string name ) {
			return config.ContainKey( name ) ? config.Get( name ) : "";
		}
	}
}
