namespace POP.Devices.IRI
{
    partial class LookupTable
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
            this.minSpeed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.maxSpeed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.slope = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.offset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.minSpeed,
            this.maxSpeed,
            this.slope,
            this.offset});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(460, 220);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // minSpeed
            // 
            this.minSpeed.HeaderText = "Min Speed (km/h)";
            this.minSpeed.Name = "minSpeed";
            // 
            // maxSpeed
            // 
            this.maxSpeed.HeaderText = "Max Speed (km/h)";
            this.maxSpeed.Name = "maxSpeed";
            // 
            // slope
            // 
            this.slope.HeaderText = "Slope";
            this.slope.Name = "slope";
            // 
            // offset
            // 
            this.offset.HeaderText = "Offset";
            this.offset.Name = "offset";
            // 
            // LookupTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 220);
            this.Controls.Add(this.dataGridView1);
            this.Name = "LookupTable";
            this.Text = "IRI Lookup Table";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn minSpeed;
        private System.Windows.Forms.DataGridViewTextBoxColumn maxSpeed;
        private System.Windows.Forms.DataGridViewTextBoxColumn slope;
        private System.Windows.Forms.DataGridViewTextBoxColumn offset;
    }
}
