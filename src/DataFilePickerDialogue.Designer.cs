namespace TalvaLor
{
    partial class DataFilePickerDialogue
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DateLabel = new System.Windows.Forms.Label();
            this.DateValue = new System.Windows.Forms.TextBox();
            this.TimeLabel = new System.Windows.Forms.Label();
            this.TimeValue = new System.Windows.Forms.TextBox();
            this.CarLabel = new System.Windows.Forms.Label();
            this.CarValue = new System.Windows.Forms.TextBox();
            this.EventLabel = new System.Windows.Forms.Label();
            this.EventValue = new System.Windows.Forms.TextBox();
            this.NotesLabel = new System.Windows.Forms.Label();
            this.NotesValue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // DateLabel
            // 
            this.DateLabel.AutoSize = true;
            this.DateLabel.Location = new System.Drawing.Point(6, 8);
            this.DateLabel.Name = "DateLabel";
            this.DateLabel.Size = new System.Drawing.Size(60, 13);
            this.DateLabel.TabIndex = 0;
            this.DateLabel.Text = "Date:";
            // 
            // DateValue
            // 
            this.DateValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DateValue.Location = new System.Drawing.Point(6, 24);
            this.DateValue.Name = "DateValue";
            this.DateValue.ReadOnly = true;
            this.DateValue.Size = new System.Drawing.Size(208, 20);
            this.DateValue.TabIndex = 1;
            // 
            // TimeLabel
            // 
            this.TimeLabel.AutoSize = true;
            this.TimeLabel.Location = new System.Drawing.Point(6, 54);
            this.TimeLabel.Name = "TimeLabel";
            this.TimeLabel.Size = new System.Drawing.Size(60, 13);
            this.TimeLabel.TabIndex = 2;
            this.TimeLabel.Text = "Time:";
            // 
            // TimeValue
            // 
            this.TimeValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeValue.Location = new System.Drawing.Point(6, 70);
            this.TimeValue.Name = "TimeValue";
            this.TimeValue.ReadOnly = true;
            this.TimeValue.Size = new System.Drawing.Size(208, 20);
            this.TimeValue.TabIndex = 3;
            // 
            // CarLabel
            // 
            this.CarLabel.AutoSize = true;
            this.CarLabel.Location = new System.Drawing.Point(6, 100);
            this.CarLabel.Name = "CarLabel";
            this.CarLabel.Size = new System.Drawing.Size(60, 13);
            this.CarLabel.TabIndex = 4;
            this.CarLabel.Text = "Car:";
            // 
            // CarValue
            // 
            this.CarValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CarValue.Location = new System.Drawing.Point(6, 116);
            this.CarValue.Name = "CarValue";
            this.CarValue.ReadOnly = true;
            this.CarValue.Size = new System.Drawing.Size(208, 20);
            this.CarValue.TabIndex = 5;
            // 
            // EventLabel
            // 
            this.EventLabel.AutoSize = true;
            this.EventLabel.Location = new System.Drawing.Point(6, 146);
            this.EventLabel.Name = "EventLabel";
            this.EventLabel.Size = new System.Drawing.Size(60, 13);
            this.EventLabel.TabIndex = 6;
            this.EventLabel.Text = "Event:";
            // 
            // EventValue
            // 
            this.EventValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EventValue.Location = new System.Drawing.Point(6, 162);
            this.EventValue.Name = "EventValue";
            this.EventValue.ReadOnly = true;
            this.EventValue.Size = new System.Drawing.Size(208, 20);
            this.EventValue.TabIndex = 7;
            // 
            // NotesLabel
            // 
            this.NotesLabel.AutoSize = true;
            this.NotesLabel.Location = new System.Drawing.Point(6, 192);
            this.NotesLabel.Name = "NotesLabel";
            this.NotesLabel.Size = new System.Drawing.Size(60, 13);
            this.NotesLabel.TabIndex = 8;
            this.NotesLabel.Text = "Notes:";
            // 
            // NotesValue
            // 
            this.NotesValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NotesValue.Location = new System.Drawing.Point(6, 208);
            this.NotesValue.Multiline = true;
            this.NotesValue.Name = "NotesValue";
            this.NotesValue.ReadOnly = true;
            this.NotesValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.NotesValue.Size = new System.Drawing.Size(208, 110);
            this.NotesValue.TabIndex = 9;
            // 
            // DataFilePickerDialogue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DateLabel);
            this.Controls.Add(this.DateValue);
            this.Controls.Add(this.TimeLabel);
            this.Controls.Add(this.TimeValue);
            this.Controls.Add(this.CarLabel);
            this.Controls.Add(this.CarValue);
            this.Controls.Add(this.EventLabel);
            this.Controls.Add(this.EventValue);
            this.Controls.Add(this.NotesLabel);
            this.Controls.Add(this.NotesValue);
            this.Name = "DataFilePickerDialogue";
            this.Size = new System.Drawing.Size(220, 320);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label DateLabel;
        private System.Windows.Forms.TextBox DateValue;
        private System.Windows.Forms.Label TimeLabel;
        private System.Windows.Forms.TextBox TimeValue;
        private System.Windows.Forms.Label CarLabel;
        private System.Windows.Forms.TextBox CarValue;
        private System.Windows.Forms.Label EventLabel;
        private System.Windows.Forms.TextBox EventValue;
        private System.Windows.Forms.Label NotesLabel;
        private System.Windows.Forms.TextBox NotesValue;
    }
}
