namespace Core.Route {
    partial class ManagementForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.routeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.routeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lane = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.begin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.end = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remarks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.routeID,
            this.routeName,
            this.lane,
            this.begin,
            this.end,
            this.status,
            this.remarks});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(688, 266);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // routeID
            // 
            this.routeID.HeaderText = "Route ID";
            this.routeID.Name = "routeID";
            this.routeID.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.routeID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.routeID.Width = 75;
            // 
            // routeName
            // 
            this.routeName.HeaderText = "Route Name";
            this.routeName.Name = "routeName";
            this.routeName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.routeName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.routeName.Width = 245;
            // 
            // lane
            // 
            this.lane.HeaderText = "Lane";
            this.lane.Name = "lane";
            this.lane.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.lane.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.lane.Width = 50;
            // 
            // begin
            // 
            this.begin.HeaderText = "Begin";
            this.begin.Name = "begin";
            this.begin.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.begin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.begin.Width = 50;
            // 
            // end
            // 
            this.end.HeaderText = "End";
            this.end.Name = "end";
            this.end.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.end.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.end.Width = 50;
            // 
            // status
            // 
            this.status.HeaderText = "Status";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.status.Width = 75;
            // 
            // remarks
            // 
            this.remarks.HeaderText = "Remarks";
            this.remarks.Name = "remarks";
            this.remarks.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.remarks.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ManagementForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(688, 266);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ManagementForm";
            this.Text = "RouteInfoForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ManagementForm_FormClosed);
            this.Leave += new System.EventHandler(this.ManagementForm_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn routeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn routeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn lane;
        private System.Windows.Forms.DataGridViewTextBoxColumn begin;
        private System.Windows.Forms.DataGridViewTextBoxColumn end;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.DataGridViewTextBoxColumn remarks;
    }
}
