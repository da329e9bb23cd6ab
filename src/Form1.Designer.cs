#pragma warning disable 1591

namespace WhyIGotInfected
{
	#region Partial Class
	
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region Members
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.ComponentModel.BackgroundWorker bwHistory;
		private System.ComponentModel.BackgroundWorker bwPlugins;
		private System.ComponentModel.BackgroundWorker bwSendHistory;

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPagePlugins;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

		
		private System.Windows.Forms.ListView listViewPlugins;
		private System.Windows.Forms.ColumnHeader columnHeaderPluginName;
		private System.Windows.Forms.ColumnHeader columnHeaderPluginCurrent;
		private System.Windows.Forms.ColumnHeader columnHeaderPluginLatest;
		private System.Windows.Forms.ColumnHeader columnHeaderPluginOutdated;
		private System.Windows.Forms.ColumnHeader columnHeaderPluginLink;

		private System.Windows.Forms.GroupBox groupBoxPlugins;
		private System.Windows.Forms.ProgressBar progressBarPlugins;
		private System.Windows.Forms.Label labelOutdated;
		private System.Windows.Forms.Button buttonScanPlugins;
		
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		#endregion

		#region Methods
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if resources should be disposed, false if not</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPagePlugins = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.listViewPlugins = new System.Windows.Forms.ListView();
			this.columnHeaderPluginName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPluginCurrent = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPluginLatest = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPluginOutdated = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPluginLink = new System.Windows.Forms.ColumnHeader();
			this.groupBoxPlugins = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.labelOutdated = new System.Windows.Forms.Label();
			this.progressBarPlugins = new System.Windows.Forms.ProgressBar();
			this.buttonScanPlugins = new System.Windows.Forms.Button();
			this.bwHistory = new System.ComponentModel.BackgroundWorker();
			this.bwPlugins = new System.ComponentModel.BackgroundWorker();
			this.bwSendHistory = new System.ComponentModel.BackgroundWorker();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPagePlugins.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.groupBoxPlugins.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
			this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPagePlugins);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPagePlugins
			// 
			this.tabPagePlugins.Controls.Add(this.tableLayoutPanel3);
			resources.ApplyResources(this.tabPagePlugins, "tabPagePlugins");
			this.tabPagePlugins.Name = "tabPagePlugins";
			this.tabPagePlugins.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.listViewPlugins, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.groupBoxPlugins, 0, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// listViewPlugins
			// 
			this.listViewPlugins.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listViewPlugins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderPluginName,
			this.columnHeaderPluginCurrent,
			this.columnHeaderPluginLatest,
			this.columnHeaderPluginOutdated,
			this.columnHeaderPluginLink});
			this.tableLayoutPanel3.SetColumnSpan(this.listViewPlugins, 5);
			resources.ApplyResources(this.listViewPlugins, "listViewPlugins");
			this.listViewPlugins.FullRowSelect = true;
			this.listViewPlugins.MultiSelect = false;
			this.listViewPlugins.Name = "listViewPlugins";
			this.listViewPlugins.UseCompatibleStateImageBehavior = false;
			this.listViewPlugins.View = System.Windows.Forms.View.Details;
			this.listViewPlugins.DoubleClick += new System.EventHandler(this.ListViewPluginsDoubleClick);
			// 
			// columnHeaderPluginName
			// 
			resources.ApplyResources(this.columnHeaderPluginName, "columnHeaderPluginName");
			// 
			// columnHeaderPluginCurrent
			// 
			resources.ApplyResources(this.columnHeaderPluginCurrent, "columnHeaderPluginCurrent");
			// 
			// columnHeaderPluginLatest
			// 
			resources.ApplyResources(this.columnHeaderPluginLatest, "columnHeaderPluginLatest");
			// 
			// columnHeaderPluginOutdated
			// 
			resources.ApplyResources(this.columnHeaderPluginOutdated, "columnHeaderPluginOutdated");
			// 
			// columnHeaderPluginLink
			// 
			resources.ApplyResources(this.columnHeaderPluginLink, "columnHeaderPluginLink");
			// 
			// groupBoxPlugins
			// 
			this.tableLayoutPanel3.SetColumnSpan(this.groupBoxPlugins, 5);
			this.groupBoxPlugins.Controls.Add(this.tableLayoutPanel2);
			resources.ApplyResources(this.groupBoxPlugins, "groupBoxPlugins");
			this.groupBoxPlugins.Name = "groupBoxPlugins";
			this.groupBoxPlugins.TabStop = false;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.labelOutdated, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.progressBarPlugins, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this.buttonScanPlugins, 2, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// labelOutdated
			// 
			resources.ApplyResources(this.labelOutdated, "labelOutdated");
			this.labelOutdated.Name = "labelOutdated";
			// 
			// progressBarPlugins
			// 
			resources.ApplyResources(this.progressBarPlugins, "progressBarPlugins");
			this.progressBarPlugins.Name = "progressBarPlugins";
			// 
			// buttonScanPlugins
			// 
			resources.ApplyResources(this.buttonScanPlugins, "buttonScanPlugins");
			this.buttonScanPlugins.Name = "buttonScanPlugins";
			this.buttonScanPlugins.UseVisualStyleBackColor = true;
			this.buttonScanPlugins.Click += new System.EventHandler(this.ButtonScanPluginsClick);
			// 
			// bwPlugins
			// 
			this.bwPlugins.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwPlugins_DoWork);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.toolStripMenuItem1});
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.Name = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItemClick);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.checkForUpdatesToolStripMenuItem,
			this.aboutToolStripMenuItem});
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// checkForUpdatesToolStripMenuItem
			// 
			this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
			resources.ApplyResources(this.checkForUpdatesToolStripMenuItem, "checkForUpdatesToolStripMenuItem");
			this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.CheckForUpdatesToolStripMenuItemClick);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItemClick);
			// 
			// Form1
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightGray;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.menuStrip1);
			this.ForeColor = System.Drawing.Color.Black;
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Load += new System.EventHandler(this.Form1_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPagePlugins.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.groupBoxPlugins.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#endregion
	}
	#endregion
}
#pragma warning restore 1591
