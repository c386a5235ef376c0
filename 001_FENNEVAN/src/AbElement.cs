/*
 * Holds one record as an ordered list of string fields that can be joined into a separator string
 * and split back, edited by index, and shown as grid columns or form rows. Header titles come from
 * the static header array, and Count decides how many fields the views treat as present.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace FENNEVAN {
	public abstract class AbElement {
		private ArrayList array = new ArrayList();
		protected static char separator = ',';
		protected static string[] header = new string[] { };
		public string GetHeader( int index ) {
			if( 0 > index || index >= header.Length )
				return "Header" + index;
			else
				return header[index];
		}
		protected AbElement() {

		}
		/// <summary>
		/// The first column, "Key", is hidden; one titled column follows for each field up to
		/// Count.
		/// </summary>
		public DataGridView DefaultView() {
			DataGridView view = new DataGridView();
			int index = view.Columns.Add( "Key", "Key" );
			view.Columns[index].Visible = false;
			int count = Count;
			for( int i = 0; i < count; i++ )
				view.Columns.Add( GetHeader( i ), GetHeader( i ) );
			return view;
		}

		/// <summary>
		/// The separator is appended after every field, including the last.
		/// </summary>
		public override string ToString() {
			string text = "";
			for( int i = 0; i < array.Count; i++ )
				text += array[i] + separator.ToString();
			return text;
		}

		public AbElement From( string text ) {
			FromString( text );
			return this;
		}

		public void FromString( string text ) {
			string[] args = text.Split( separator );
			array.Clear();
			for( int i = 0; i < args.Length; i++ )
				array.Add( args[i] );
		}

		public string Get( int index ) {
			if( 0 > index || index >= array.Count )
				return "";
			else
				return array[index].ToString();
		}

		/// <summary>
		/// In range, separators in the text become spaces. Past the end, blanks pad the gap first,
		/// so Set(4,"x") on two fields adds two empty fields and then "x" at index 4.
		/// </summary>
		public void Set( int index, string text ) {
			if( 0 <= index && index < array.Count )
				array[index] = text.Replace( separator, ' ' );
			else {
				for( int i = array.Count; i < index; i++ )
					array.Add( "" );
				array.Add( text == null ? text : text.Replace( separator, ' ' ) );
			}
		}

		public void Add( string text ) {
			array.Add( text );
		}

		public bool Contain( string text ) {
			return array.Contains( text );
		}

		public void Remove( string text ) {
			array.Remove( text );
		}

		public void New( int count ) {
			array.Clear();
			for( int i = 0; i < count; i++ )
				array.Add( "" );
		}

		/// <summary>
		/// One past the last field that is not blank once spaces are removed, but never less than
		/// the header count: fields "a","","  " give 1, or 3 with three headers.
		/// </summary>
		public int Count {
			get {
				int count = 0;
				for( int i = 0; i < array.Count; i++ )
					if( !array[i].ToString().Replace( " ", "" ).Equals( "" ) )
						count = i + 1;
				return Math.Max( count, header.Length );
			}
		}
	}
}
