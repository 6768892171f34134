namespace TalvaLor
{
    partial class Gear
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
            this.title = new System.Windows.Forms.Label();
            this.GearName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // title
            // 
            this.title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.title.Dock = System.Windows.Forms.DockStyle.Top;
            this.title.Location = new System.Drawing.Point(0, 0);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(130, 22);
            this.title.TabIndex = 0;
            this.title.Text = "Gear";
            this.title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GearName
            // 
            this.GearName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GearName.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GearName.Location = new System.Drawing.Point(0, 22);
            this.GearName.Name = "GearName";
            this.GearName.Size = new System.Drawing.Size(130, 87);
            this.GearName.TabIndex = 1;
            this.GearName.Text = "---";
            this.GearName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Gear
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GearName);
            this.Controls.Add(this.title);
            this.Name = "Gear";
            this.Size = new System.Drawing.Size(130, 109);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label title;
        private System.Windows.Forms.Label GearName;
    }
}
