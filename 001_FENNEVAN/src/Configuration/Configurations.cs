using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace FENNEVAN {
	/// <summary>
	/// A settings file of one "key&lt;separator&gt;value" line per entry, split at the first
	/// separator. Every Set or Delete writes the whole file again, so nobody has to save.
	/// </summary>
	public class Configurations {
		private string filename;
		private string defaultValue = "";
		private char separator = '=';
		private List<string> keys = new List<string>();
		private Dictionary<string, string> values = new Dictionary<string, string>();

		public Configurations( string filename ) {
			this.filename = filename;
			Read();
		}

		/// <summary>
		/// defaultValue is what Get gives for a missing key; createFile writes an empty file when
		/// there is none yet.
		/// </summary>
		public Configurations( string filename, string defaultValue, char separator, bool createFile ) {
			this.filename = filename;
			this.defaultValue = defaultValue;
			this.separator = separator;
			Read();
			if( createFile && !File.Exists( filename ) )
				Save();
		}

		public string Filename { get { return filename; } }

		public List<string> Keys { get { return new List<string>( keys ); } }

		public string[] KeysList { get { return keys.ToArray(); } }

		public bool ContainKey( string key ) {
			return values.ContainsKey( key );
		}

		public string Get( string key ) {
			string value;
			return values.TryGetValue( key, out value ) ? value : defaultValue;
		}

		public void Set( string key, string value ) {
			if( !values.ContainsKey( key ) )
				keys.Add( key );
			values[key] = value;
			Save();
		}

		public void Delete( string key ) {
			if( values.Remove( key ) ) {
				keys.Remove( key );
				Save();
			}
		}

		private void Read() {
			keys.Clear();
			values.Clear();
			if( !File.Exists( filename ) )
				return;
			foreach( string line in File.ReadAllLines( filename ) ) {
				int index = line.IndexOf( separator );
				if( index < 0 )
					continue;
				string key = line.Substring( 0, index );
				if( !values.ContainsKey( key ) )
					keys.Add( key );
				values[key] = line.Substring( index + 1 );
			}
		}

		private void Save() {
			string directory = Path.GetDirectoryName( filename );
			if( directory != "" && !Directory.Exists( directory ) )
				Directory.CreateDirectory( directory );
			List<string> lines = new List<string>();
			foreach( string key in keys )
				lines.Add( key + separator + values[key] );
			File.WriteAllLines( filename, lines.ToArray() );
		}

		/// <summary>
		/// Saves a copy of the file where the user chooses.
		/// </summary>
		public void Export() {
			using( SaveFileDialog dialog = new SaveFileDialog() ) {
				dialog.FileName = Path.GetFileName( filename );
				if( dialog.ShowDialog() != DialogResult.OK )
					return;
				Save();
				File.Copy( filename, dialog.FileName, true );
			}
		}

		/// <summary>
		/// Takes every entry of a file the user chooses; false when none was chosen.
		/// </summary>
		public bool Import() {
			using( OpenFileDialog dialog = new OpenFileDialog() ) {
				if( dialog.ShowDialog() != DialogResult.OK )
					return false;
				Configurations other = new Configurations( dialog.FileName, defaultValue, separator, false );
				foreach( string key in other.keys ) {
					if( !values.ContainsKey( key ) )
						keys.Add( key );
					values[key] = other.values[key];
				}
				Save();
				return true;
			}
		}

		/// <summary>
		/// Every key with its value in a grid; an edited value is saved at once.
		/// </summary>
		public void ShowForm() {
			using( Form form = new Form() ) {
				DataGridView view = new DataGridView();
				view.Dock = DockStyle.Fill;
				view.AllowUserToAddRows = false;
				view.AllowUserToDeleteRows = false;
				view.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				view.Columns.Add( "Key", "Key" );
				view.Columns.Add( "Value", "Value" );
				view.Columns[0].ReadOnly = true;
				foreach( string key in keys )
					view.Rows.Add( key, values[key] );
				view.CellEndEdit += delegate( object sender, DataGridViewCellEventArgs e ) {
					object value = view[1, e.RowIndex].Value;
					Set( (string)view[0, e.RowIndex].Value, value == null ? "" : value.ToString() );
				};
				form.Text = Path.GetFileName( filename );
				form.Size = new System.Drawing.Size( 500, 400 );
				form.StartPosition = FormStartPosition.CenterScreen;
				form.Controls.Add( view );
				form.ShowDialog();
			}
		}
	}
}
