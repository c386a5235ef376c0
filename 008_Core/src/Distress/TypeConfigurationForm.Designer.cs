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
            this.typeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exportUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shortKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.visible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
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
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.typeName,
            this.unit,
            this.exportUnit,
            this.typeColor,
            this.shortKey,
            this.visible});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(560, 266);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
            // 
            // typeName
            // 
            this.typeName.HeaderText = "Name";
            this.typeName.Name = "typeName";
            // 
            // unit
            // 
            this.unit.HeaderText = "Unit";
            this.unit.Name = "unit";
            // 
            // exportUnit
            // 
            this.exportUnit.HeaderText = "Export Unit";
            this.exportUnit.Name = "exportUnit";
            // 
            // typeColor
            // 
            this.typeColor.HeaderText = "Color";
            this.typeColor.Name = "typeColor";
            this.typeColor.ReadOnly = true;
            // 
            // shortKey
            // 
            this.shortKey.HeaderText = "Key";
            this.shortKey.Name = "shortKey";
            // 
            // visible
            // 
            this.visible.HeaderText = "Visible";
            this.visible.Name = "visible";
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
        private System.Windows.Forms.DataGridViewTextBoxColumn typeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn exportUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeColor;
        private System.Windows.Forms.DataGridViewTextBoxColumn shortKey;
        private System.Windows.Forms.DataGridViewCheckBoxColumn visible;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.Button okButton;
    }
}
