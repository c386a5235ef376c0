namespace Core.Distress
{
    partial class TypeConfigurationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.exportButton = new System.Windows.Forms.Button();
            this.importButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Columns.Add("name", "Name");
            this.dataGridView1.Columns.Add("unit", "Unit");
            this.dataGridView1.Columns.Add("exportUnit", "Export Unit");
            this.dataGridView1.Columns.Add("color", "Color");
            this.dataGridView1.Columns.Add("shortKey", "Key");
            this.dataGridView1.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn());
            this.dataGridView1.Columns[3].ReadOnly = true;
            this.dataGridView1.Columns[5].HeaderText = "Visible";
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.exportButton);
            this.panel1.Controls.Add(this.importButton);
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Size = new System.Drawing.Size(560, 34);
            // 
            // exportButton
            // 
            this.exportButton.Location = new System.Drawing.Point(6, 6);
            this.exportButton.Size = new System.Drawing.Size(75, 23);
            this.exportButton.Text = "Export..";
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // importButton
            // 
            this.importButton.Location = new System.Drawing.Point(87, 6);
            this.importButton.Size = new System.Drawing.Size(75, 23);
            this.importButton.Text = "Import..";
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(479, 6);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            // 
            // TypeConfigurationForm
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(560, 300);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Name = "TypeConfigurationForm";
            this.Text = "Rating Types";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.Button okButton;
    }
}
