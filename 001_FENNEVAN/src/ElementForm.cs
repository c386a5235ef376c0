/*
 * Edits an element's fields in a modal dialog, with one label and one text box per field in a
 * two-column table. The constructor builds the designer controls first and then the field rows.
 * Every text change is written straight into the element, so the element Show returns already
 * holds the edits when the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace FENNEVAN {
	public class ElementForm : Form {
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;

		protected override void Dispose( bool disposing ) {
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ElementForm ) );
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
            // 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
			this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point( 0, 0 );
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Size = new System.Drawing.Size( 292, 273 );
			this.tableLayoutPanel1.TabIndex = 0;
            // 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 3, 130 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 35, 13 );
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
            // 
			// textBox1
			// 
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox1.Location = new System.Drawing.Point( 44, 3 );
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size( 245, 267 );
			this.textBox1.TabIndex = 1;
            // 
			// ElementForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size( 292, 273 );
			this.Controls.Add( this.tableLayoutPanel1 );
			this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
			this.Name = "ElementForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ElementForm";
			this.ResumeLayout( false );

		}

		public static AbElement Show( AbElement e, string title ) {
			using( ElementForm f = new ElementForm( e ) ) {
				f.Text = title;
				f.ShowDialog();
				return f.Element;
			}
		}

		public AbElement Element { get { return element; } }
		private AbElement element;
		private Label[] label;
		private TextBox[] textBox;
		private System.ComponentModel.IContainer components = null;

		public ElementForm( AbElement element ) {
			this.element = element;
			InitializeComponent();
			this.Load();
		}

		/// <summary>
		/// The row count equals element.Count, so blank trailing fields beyond the headers get no
		/// row. The final percent-sized row takes up the leftover height.
		/// </summary>
		private void Load() {
			tableLayoutPanel1.RowCount = element.Count;
			label = new Label[tableLayoutPanel1.RowCount];
			textBox = new TextBox[tableLayoutPanel1.RowCount];
			for( int i = 0; i < tableLayoutPanel1.RowCount; i++ ) {
				tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.AutoSize ) );
				label[i] = new System.Windows.Forms.Label();
				label[i].Anchor = System.Windows.Forms.AnchorStyles.Left;
				label[i].AutoSize = true;
				label[i].Name = "label1";
				label[i].TabIndex = 0;
				label[i].Text = element.GetHeader( i );
				textBox[i] = new System.Windows.Forms.TextBox();
				textBox[i].Dock = System.Windows.Forms.DockStyle.Fill;
				// The box name holds the field index, which ElementForm_TextChanged parses back to
				// choose the field to set.
				textBox[i].Name = i.ToString();
				textBox[i].Multiline = true;
				textBox[i].Text = element.Get( i );
				textBox[i].Size = new System.Drawing.Size( 245, 20 );
				textBox[i].TabIndex = 1;
				textBox[i].TextChanged += new EventHandler( ElementForm_TextChanged );
				tableLayoutPanel1.Controls.Add( label[i], 0, i );
				tableLayoutPanel1.Controls.Add( textBox[i], 1, i );
			}
			tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100f ) );
		}

		private void ElementForm_TextChanged( object sender, EventArgs e ) {
			TextBox box = (TextBox)sender;
			int index = Convert.ToInt32( box.Name );
			element.Set( index, box.Text );
		}
	}
}
