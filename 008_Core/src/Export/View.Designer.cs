namespace Core.Export
{
    partial class View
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
            this.parameterTextBox = new System.Windows.Forms.TextBox();
            this.filenameTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.columnsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.allSectionsCheckBox = new System.Windows.Forms.CheckBox();
            this.surveyDetailsCheckBox = new System.Windows.Forms.CheckBox();
            this.exportButton = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // parameterTextBox
            // 
            this.parameterTextBox.Location = new System.Drawing.Point(12, 12);
            this.parameterTextBox.Multiline = true;
            this.parameterTextBox.Name = "parameterTextBox";
            this.parameterTextBox.ReadOnly = true;
            this.parameterTextBox.Size = new System.Drawing.Size(360, 60);
            this.parameterTextBox.TabIndex = 0;
            // 
            // filenameTextBox
            // 
            this.filenameTextBox.Location = new System.Drawing.Point(12, 80);
            this.filenameTextBox.Name = "filenameTextBox";
            this.filenameTextBox.Size = new System.Drawing.Size(280, 20);
            this.filenameTextBox.TabIndex = 1;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(297, 78);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(75, 23);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "Browse..";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // columnsCheckedListBox
            // 
            this.columnsCheckedListBox.CheckOnClick = true;
            this.columnsCheckedListBox.Items.AddRange(new object[] {
            "FrameKey",
            "Link_ID",
            "Distance",
            "STA",
            "Lane",
            "SurveyDate",
            "Latitude",
            "Longitude"});
            this.columnsCheckedListBox.Location = new System.Drawing.Point(12, 108);
            this.columnsCheckedListBox.Name = "columnsCheckedListBox";
            this.columnsCheckedListBox.Size = new System.Drawing.Size(180, 124);
            this.columnsCheckedListBox.TabIndex = 3;
            // 
            // allSectionsCheckBox
            // 
            this.allSectionsCheckBox.Location = new System.Drawing.Point(200, 108);
            this.allSectionsCheckBox.Name = "allSectionsCheckBox";
            this.allSectionsCheckBox.Size = new System.Drawing.Size(170, 24);
            this.allSectionsCheckBox.TabIndex = 4;
            this.allSectionsCheckBox.Text = "All sections";
            // 
            // surveyDetailsCheckBox
            // 
            this.surveyDetailsCheckBox.Checked = true;
            this.surveyDetailsCheckBox.Location = new System.Drawing.Point(200, 136);
            this.surveyDetailsCheckBox.Name = "surveyDetailsCheckBox";
            this.surveyDetailsCheckBox.Size = new System.Drawing.Size(170, 24);
            this.surveyDetailsCheckBox.TabIndex = 5;
            this.surveyDetailsCheckBox.Text = "Survey details";
            // 
            // exportButton
            // 
            this.exportButton.Location = new System.Drawing.Point(297, 209);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(75, 23);
            this.exportButton.TabIndex = 6;
            this.exportButton.Text = "Export";
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 240);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 16);
            this.progressBar1.TabIndex = 7;
            // 
            // statusLabel
            // 
            this.statusLabel.Location = new System.Drawing.Point(12, 260);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(360, 30);
            this.statusLabel.TabIndex = 8;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // View
            // 
            this.ClientSize = new System.Drawing.Size(384, 296);
            this.Controls.Add(this.parameterTextBox);
            this.Controls.Add(this.filenameTextBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.columnsCheckedListBox);
            this.Controls.Add(this.allSectionsCheckBox);
            this.Controls.Add(this.surveyDetailsCheckBox);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.statusLabel);
            this.Name = "View";
            this.Text = "Export";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox parameterTextBox;
        private System.Windows.Forms.TextBox filenameTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.CheckedListBox columnsCheckedListBox;
        private System.Windows.Forms.CheckBox allSectionsCheckBox;
        private System.Windows.Forms.CheckBox surveyDetailsCheckBox;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label statusLabel;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
