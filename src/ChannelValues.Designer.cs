namespace TalvaLor {
	partial class ChannelValues {
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox ChannelValuesBox;
		private System.Windows.Forms.Panel BottomPanel;
		private System.Windows.Forms.Panel MiddlePanel;
		private System.Windows.Forms.Panel BottomRightpanel;
		private System.Windows.Forms.Panel BottomLeftPanel;
		private System.Windows.Forms.Label MaxLabel;
		private System.Windows.Forms.Label MinValue;
		private System.Windows.Forms.Label MinLabel;
		private System.Windows.Forms.Label MaxValue;
		private System.Windows.Forms.Label ChannelValue;

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.ChannelValuesBox = new System.Windows.Forms.ComboBox();
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.BottomRightpanel = new System.Windows.Forms.Panel();
			this.MaxValue = new System.Windows.Forms.Label();
			this.MaxLabel = new System.Windows.Forms.Label();
			this.BottomLeftPanel = new System.Windows.Forms.Panel();
			this.MinValue = new System.Windows.Forms.Label();
			this.MinLabel = new System.Windows.Forms.Label();
			this.MiddlePanel = new System.Windows.Forms.Panel();
			this.ChannelValue = new System.Windows.Forms.Label();
			this.BottomPanel.SuspendLayout();
			this.BottomRightpanel.SuspendLayout();
			this.BottomLeftPanel.SuspendLayout();
			this.MiddlePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ChannelValuesBox
			// 
			this.ChannelValuesBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.ChannelValuesBox.FormattingEnabled = true;
			this.ChannelValuesBox.Items.AddRange(new object[] {
				"Gear V",
				"RPM",
				"Throttle %",
				"Cut",
				"Blip",
				"Air",
				"Pump",
				"Supply v",
				"Up paddle",
				"Down paddle",
				"Neutral button",
				"Limp home mode",
				"Clutch",
				"Auto mode up active",
				"Auto mode down active",
				"Interlock",
				"Emergency",
				"Up actuator",
				"Down actuator",
				"Shift declined",
				"Aux output",
				"Analogue paddle"});
			this.ChannelValuesBox.Location = new System.Drawing.Point(0, 0);
			this.ChannelValuesBox.Name = "ChannelValuesBox";
			this.ChannelValuesBox.Size = new System.Drawing.Size(150, 21);
			this.ChannelValuesBox.TabIndex = 0;
			this.ChannelValuesBox.SelectedIndexChanged += new System.EventHandler(this.ChannelValuesBox_SelectedIndexChanged);
			// 
			// BottomPanel
			// 
			this.BottomPanel.Controls.Add(this.BottomRightpanel);
			this.BottomPanel.Controls.Add(this.BottomLeftPanel);
			this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomPanel.Location = new System.Drawing.Point(0, 120);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new System.Drawing.Size(150, 30);
			this.BottomPanel.TabIndex = 1;
			// 
			// BottomRightpanel
			// 
			this.BottomRightpanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.BottomRightpanel.Controls.Add(this.MaxValue);
			this.BottomRightpanel.Controls.Add(this.MaxLabel);
			this.BottomRightpanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BottomRightpanel.Location = new System.Drawing.Point(75, 0);
			this.BottomRightpanel.Name = "BottomRightpanel";
			this.BottomRightpanel.Size = new System.Drawing.Size(75, 30);
			this.BottomRightpanel.TabIndex = 1;
			// 
			// MaxValue
			// 
			this.MaxValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MaxValue.Location = new System.Drawing.Point(0, 13);
			this.MaxValue.Name = "MaxValue";
			this.MaxValue.Size = new System.Drawing.Size(73, 15);
			this.MaxValue.TabIndex = 2;
			this.MaxValue.Text = "---";
			this.MaxValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// MaxLabel
			// 
			this.MaxLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.MaxLabel.Location = new System.Drawing.Point(0, 0);
			this.MaxLabel.Name = "MaxLabel";
			this.MaxLabel.Size = new System.Drawing.Size(73, 13);
			this.MaxLabel.TabIndex = 1;
			this.MaxLabel.Text = "Max";
			this.MaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// BottomLeftPanel
			// 
			this.BottomLeftPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.BottomLeftPanel.Controls.Add(this.MinValue);
			this.BottomLeftPanel.Controls.Add(this.MinLabel);
			this.BottomLeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.BottomLeftPanel.Location = new System.Drawing.Point(0, 0);
			this.BottomLeftPanel.Name = "BottomLeftPanel";
			this.BottomLeftPanel.Size = new System.Drawing.Size(75, 30);
			this.BottomLeftPanel.TabIndex = 0;
			// 
			// MinValue
			// 
			this.MinValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MinValue.Location = new System.Drawing.Point(0, 13);
			this.MinValue.Name = "MinValue";
			this.MinValue.Size = new System.Drawing.Size(73, 15);
			this.MinValue.TabIndex = 1;
			this.MinValue.Text = "---";
			this.MinValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// MinLabel
			// 
			this.MinLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.MinLabel.Location = new System.Drawing.Point(0, 0);
			this.MinLabel.Name = "MinLabel";
			this.MinLabel.Size = new System.Drawing.Size(73, 13);
			this.MinLabel.TabIndex = 0;
			this.MinLabel.Text = "Min";
			this.MinLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// MiddlePanel
			// 
			this.MiddlePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MiddlePanel.Controls.Add(this.ChannelValue);
			this.MiddlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MiddlePanel.Location = new System.Drawing.Point(0, 21);
			this.MiddlePanel.Name = "MiddlePanel";
			this.MiddlePanel.Size = new System.Drawing.Size(150, 99);
			this.MiddlePanel.TabIndex = 2;
			// 
			// ChannelValue
			// 
			this.ChannelValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ChannelValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ChannelValue.Location = new System.Drawing.Point(0, 0);
			this.ChannelValue.Name = "ChannelValue";
			this.ChannelValue.Size = new System.Drawing.Size(148, 97);
			this.ChannelValue.TabIndex = 2;
			this.ChannelValue.Text = "---";
			this.ChannelValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ChannelValues
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MiddlePanel);
			this.Controls.Add(this.BottomPanel);
			this.Controls.Add(this.ChannelValuesBox);
			this.Name = "ChannelValues";
			this.Resize += new System.EventHandler(this.ChannelValues_Resize);
			this.BottomPanel.ResumeLayout(false);
			this.BottomRightpanel.ResumeLayout(false);
			this.BottomLeftPanel.ResumeLayout(false);
			this.MiddlePanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
