/*
 * Shows one editable row of twelve columns named F1 to F12 and keeps it in step with an
 * EventConfiguration. ShowData fills each cell with config.GetValue for its column name, and
 * finishing an edit writes the cell text back with SetValue. Config must be assigned before
 * ShowData is called or a cell is edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Core.Distress;

namespace Core.Event
{
    public class EventKeys : Form
    {
        DataGridView dataGridView1;
        DataGridViewTextBoxColumn F1;
        DataGridViewTextBoxColumn F2;
        DataGridViewTextBoxColumn F3;
        DataGridViewTextBoxColumn F4;
        DataGridViewTextBoxColumn F5;
        DataGridViewTextBoxColumn F6;
        DataGridViewTextBoxColumn F7;
        DataGridViewTextBoxColumn F8;
        DataGridViewTextBoxColumn F9;
        DataGridViewTextBoxColumn F10;
        DataGridViewTextBoxColumn F11;
        DataGridViewTextBoxColumn F12;
        private EventConfiguration config;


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
            this.F1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.F12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.F1,
            this.F2,
            this.F3,
            this.F4,
            this.F5,
            this.F6,
            this.F7,
            this.F8,
            this.F9,
            this.F10,
            this.F11,
            this.F12});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(1144, 45);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // F1
            // 
            this.F1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.F1.HeaderText = "F1";
            this.F1.Name = "F1";
            this.F1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.F1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // F2
            // 
            this.F2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.F2.HeaderText = "F2";
            this.F2.Name = "F2";
            this.F2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.F2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // F3
            // 
            this.F3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.F3.HeaderText = "F3";
            this.F3.Name = "F3";
            this.F3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.F3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // F4
            // 
            this.F4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.F4.HeaderText = "F4";
            this.F4.Name = "F4";
            this.F4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.F4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // F5
            // 
            this.F5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.F5.HeaderText = "F5";
            this.F5.Name = "F5";
            this.F5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.F5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // F6
            // 
            this.F6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.F6.HeaderText = "F6";
            this.F6.Name = "F6";
            this.F6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.F6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // F7
            // 
            this.F7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.F7.HeaderText = "F7";
            this.F7.Name = "F7";
            this.F7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.F7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // F8
            // 
            this.F8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.F8.HeaderText = "F8";
            this.F8.Name = "F8";
            this.F8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.F8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // F9
            // 
            this.F9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.F9.HeaderText = "F9";
            this.F9.Name = "F9";
            this.F9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.F9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // F10
            // 
            this.F10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.F10.HeaderText = "F10";
            this.F10.Name = "F10";
            // 
            // F11
            // 
            this.F11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.F11.HeaderText = "F11";
            this.F11.Name = "F11";
            // 
            // F12
            // 
            this.F12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.F12.HeaderText = "F12";
            this.F12.Name = "F12";
            // 
            // EventKeys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1144, 45);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EventKeys";
            this.Text = "EventKeys";
            this.Resize += new System.EventHandler(this.EventKeys_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        public EventKeys() : base()
        {
            InitializeComponent();
        }

        public EventConfiguration  Config
        {
            get { return config; }
            set { config = value; }
        }
        /// <summary>
        /// Rebuilds the grid as a single row, using each column's Name as the configuration key.
        /// </summary>
        public void ShowData()
        {
            dataGridView1.Rows.Clear();
            int index =  dataGridView1.Rows.Add();
            foreach (DataGridViewColumn  DGVC in dataGridView1.Columns )
            {
                dataGridView1[DGVC.Name, index].Value = config.GetValue(DGVC.Name);
            }
        }

        /// <summary>
        /// The column name is the key, and Convert.ToString turns a cleared (null) cell into an
        /// empty string before it is stored.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView DGV =  (DataGridView)sender;
            int x =e.ColumnIndex ;
            int y = e.RowIndex;
            config.SetValue(dataGridView1.Columns[x].Name, Convert.ToString(DGV[x,y].Value));
        }

        private void EventKeys_Resize(object sender, EventArgs e)
        {

        }

    }


}
