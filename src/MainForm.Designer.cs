namespace TalvaLor
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridLinesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOptionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.markerStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.channelList = new TalvaLor.ColouredCheckListBox();
            this.channelProperties = new System.Windows.Forms.PropertyGrid();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.channelValues4 = new TalvaLor.ChannelValues();
            this.channelValues3 = new TalvaLor.ChannelValues();
            this.channelValues2 = new TalvaLor.ChannelValues();
            this.channelValues1 = new TalvaLor.ChannelValues();
            this.gear = new TalvaLor.Gear();
            this.graphPanel = new System.Windows.Forms.Panel();
            this.graphControl = new ZedGraph.ZedGraphControl();
            this.scaleBar = new TalvaLor.ScaleOffsetScrollbar();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.graphPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.viewMenu});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1180, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Size = new System.Drawing.Size(37, 20);
            this.fileMenu.Text = "&File";
            // 
            // openMenuItem
            // 
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openMenuItem.Size = new System.Drawing.Size(180, 22);
            this.openMenuItem.Text = "&Open...";
            this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
            // 
            // viewMenu
            // 
            this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomOutAllMenuItem,
            this.gridLinesMenuItem,
            this.backgroundMenuItem,
            this.zoomOptionMenuItem});
            this.viewMenu.Name = "viewMenu";
            this.viewMenu.Size = new System.Drawing.Size(44, 20);
            this.viewMenu.Text = "&View";
            // 
            // zoomOutAllMenuItem
            // 
            this.zoomOutAllMenuItem.Name = "zoomOutAllMenuItem";
            this.zoomOutAllMenuItem.Size = new System.Drawing.Size(220, 22);
            this.zoomOutAllMenuItem.Text = "Zoom &out all";
            this.zoomOutAllMenuItem.Click += new System.EventHandler(this.zoomOutAllMenuItem_Click);
            // 
            // gridLinesMenuItem
            // 
            this.gridLinesMenuItem.CheckOnClick = true;
            this.gridLinesMenuItem.Name = "gridLinesMenuItem";
            this.gridLinesMenuItem.Size = new System.Drawing.Size(220, 22);
            this.gridLinesMenuItem.Text = "&Grid lines";
            this.gridLinesMenuItem.Click += new System.EventHandler(this.gridLinesMenuItem_Click);
            // 
            // backgroundMenuItem
            // 
            this.backgroundMenuItem.Name = "backgroundMenuItem";
            this.backgroundMenuItem.Size = new System.Drawing.Size(220, 22);
            this.backgroundMenuItem.Text = "&Background colour...";
            this.backgroundMenuItem.Click += new System.EventHandler(this.backgroundMenuItem_Click);
            // 
            // zoomOptionMenuItem
            // 
            this.zoomOptionMenuItem.CheckOnClick = true;
            this.zoomOptionMenuItem.Name = "zoomOptionMenuItem";
            this.zoomOptionMenuItem.Size = new System.Drawing.Size(220, 22);
            this.zoomOptionMenuItem.Text = "&Zoom option: values too";
            this.zoomOptionMenuItem.Click += new System.EventHandler(this.zoomOptionMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.markerStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 738);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1180, 22);
            this.statusStrip.TabIndex = 4;
            // 
            // markerStatus
            // 
            this.markerStatus.Name = "markerStatus";
            this.markerStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.channelList);
            this.leftPanel.Controls.Add(this.channelProperties);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Location = new System.Drawing.Point(0, 24);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(220, 714);
            this.leftPanel.TabIndex = 1;
            // 
            // channelList
            // 
            this.channelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.channelList.IntegralHeight = false;
            this.channelList.Location = new System.Drawing.Point(0, 0);
            this.channelList.Name = "channelList";
            this.channelList.Size = new System.Drawing.Size(220, 394);
            this.channelList.TabIndex = 0;
            this.channelList.SelectedIndexChanged += new System.EventHandler(this.channelList_SelectedIndexChanged);
            // 
            // channelProperties
            // 
            this.channelProperties.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.channelProperties.HelpVisible = false;
            this.channelProperties.Location = new System.Drawing.Point(0, 394);
            this.channelProperties.Name = "channelProperties";
            this.channelProperties.Size = new System.Drawing.Size(220, 320);
            this.channelProperties.TabIndex = 1;
            this.channelProperties.ToolbarVisible = false;
            // 
            // rightPanel
            // 
            this.rightPanel.AutoScroll = true;
            this.rightPanel.Controls.Add(this.channelValues4);
            this.rightPanel.Controls.Add(this.channelValues3);
            this.rightPanel.Controls.Add(this.channelValues2);
            this.rightPanel.Controls.Add(this.channelValues1);
            this.rightPanel.Controls.Add(this.gear);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(1010, 24);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(170, 714);
            this.rightPanel.TabIndex = 3;
            // 
            // channelValues4
            // 
            this.channelValues4.Dock = System.Windows.Forms.DockStyle.Top;
            this.channelValues4.Location = new System.Drawing.Point(0, 499);
            this.channelValues4.Name = "channelValues4";
            this.channelValues4.Size = new System.Drawing.Size(170, 130);
            this.channelValues4.TabIndex = 4;
            // 
            // channelValues3
            // 
            this.channelValues3.Dock = System.Windows.Forms.DockStyle.Top;
            this.channelValues3.Location = new System.Drawing.Point(0, 369);
            this.channelValues3.Name = "channelValues3";
            this.channelValues3.Size = new System.Drawing.Size(170, 130);
            this.channelValues3.TabIndex = 3;
            // 
            // channelValues2
            // 
            this.channelValues2.Dock = System.Windows.Forms.DockStyle.Top;
            this.channelValues2.Location = new System.Drawing.Point(0, 239);
            this.channelValues2.Name = "channelValues2";
            this.channelValues2.Size = new System.Drawing.Size(170, 130);
            this.channelValues2.TabIndex = 2;
            // 
            // channelValues1
            // 
            this.channelValues1.Dock = System.Windows.Forms.DockStyle.Top;
            this.channelValues1.Location = new System.Drawing.Point(0, 109);
            this.channelValues1.Name = "channelValues1";
            this.channelValues1.Size = new System.Drawing.Size(170, 130);
            this.channelValues1.TabIndex = 1;
            // 
            // gear
            // 
            this.gear.Dock = System.Windows.Forms.DockStyle.Top;
            this.gear.Location = new System.Drawing.Point(0, 0);
            this.gear.Name = "gear";
            this.gear.Size = new System.Drawing.Size(170, 109);
            this.gear.TabIndex = 0;
            // 
            // graphPanel
            // 
            this.graphPanel.Controls.Add(this.graphControl);
            this.graphPanel.Controls.Add(this.scaleBar);
            this.graphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphPanel.Location = new System.Drawing.Point(220, 24);
            this.graphPanel.Name = "graphPanel";
            this.graphPanel.Size = new System.Drawing.Size(790, 714);
            this.graphPanel.TabIndex = 2;
            // 
            // graphControl
            // 
            this.graphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphControl.Location = new System.Drawing.Point(20, 0);
            this.graphControl.Name = "graphControl";
            this.graphControl.Size = new System.Drawing.Size(770, 714);
            this.graphControl.TabIndex = 1;
            // 
            // scaleBar
            // 
            this.scaleBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.scaleBar.Location = new System.Drawing.Point(0, 0);
            this.scaleBar.Name = "scaleBar";
            this.scaleBar.Size = new System.Drawing.Size(20, 714);
            this.scaleBar.TabIndex = 0;
            this.scaleBar.ValueChanged += new System.EventHandler(this.scaleBar_ValueChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 680);
            this.Controls.Add(this.graphPanel);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Shiftview";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.leftPanel.ResumeLayout(false);
            this.rightPanel.ResumeLayout(false);
            this.graphPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenu;
        private System.Windows.Forms.ToolStripMenuItem zoomOutAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gridLinesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backgroundMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOptionMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel markerStatus;
        private System.Windows.Forms.Panel leftPanel;
        private TalvaLor.ColouredCheckListBox channelList;
        private System.Windows.Forms.PropertyGrid channelProperties;
        private System.Windows.Forms.Panel rightPanel;
        private TalvaLor.ChannelValues channelValues1;
        private TalvaLor.ChannelValues channelValues2;
        private TalvaLor.ChannelValues channelValues3;
        private TalvaLor.ChannelValues channelValues4;
        private TalvaLor.Gear gear;
        private System.Windows.Forms.Panel graphPanel;
        private ZedGraph.ZedGraphControl graphControl;
        private TalvaLor.ScaleOffsetScrollbar scaleBar;
    }
}
