namespace DortaRex.GalsaNex.Controls.Deployment
{
	partial class DeploymentControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.pageView = new Telerik.WinControls.UI.RadPageView();
			this.pageReleases = new Telerik.WinControls.UI.RadPageViewPage();
			this.pageHolds = new Telerik.WinControls.UI.RadPageViewPage();
			this.holdsList = new DortaRex.GalsaNex.Controls.Deployment.HoldList();
			this.releasesList = new DortaRex.GalsaNex.Controls.Deployment.ReleaseList();
			((System.ComponentModel.ISupportInitialize)(this.pageView)).BeginInit();
			this.pageView.SuspendLayout();
			this.pageReleases.SuspendLayout();
			this.pageHolds.SuspendLayout();
			this.SuspendLayout();
			// 
			// pageView
			// 
			this.pageView.Controls.Add(this.pageReleases);
			this.pageView.Controls.Add(this.pageHolds);
			this.pageView.DefaultPage = this.pageReleases;
			this.pageView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pageView.Location = new System.Drawing.Point(0, 0);
			this.pageView.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.pageView.Name = "pageView";
			this.pageView.SelectedPage = this.pageReleases;
			this.pageView.Size = new System.Drawing.Size(695, 506);
			this.pageView.TabIndex = 0;
			// 
			// pageReleases
			// 
			this.pageReleases.Controls.Add(this.releasesList);
			this.pageReleases.ItemSize = new System.Drawing.SizeF(44F, 19F);
			this.pageReleases.Location = new System.Drawing.Point(7, 25);
			this.pageReleases.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.pageReleases.Name = "pageReleases";
			this.pageReleases.Size = new System.Drawing.Size(680, 473);
			this.pageReleases.Text = "Releases";
			// 
			// pageHolds
			// 
			this.pageHolds.Controls.Add(this.holdsList);
			this.pageHolds.ItemSize = new System.Drawing.SizeF(33F, 19F);
			this.pageHolds.Location = new System.Drawing.Point(6, 28);
			this.pageHolds.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.pageHolds.Name = "pageHolds";
			this.pageHolds.Size = new System.Drawing.Size(682, 470);
			this.pageHolds.Text = "Holds";
			// 
			// holdsList
			// 
			this.holdsList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.holdsList.Location = new System.Drawing.Point(0, 0);
			this.holdsList.Name = "holdsList";
			this.holdsList.Size = new System.Drawing.Size(682, 470);
			this.holdsList.TabIndex = 0;
			// 
			// releasesList
			// 
			this.releasesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.releasesList.Location = new System.Drawing.Point(0, 0);
			this.releasesList.Name = "releasesList";
			this.releasesList.Size = new System.Drawing.Size(682, 470);
			this.releasesList.TabIndex = 0;
			// 
			// DeploymentControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pageView);
			this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.Name = "DeploymentControl";
			this.Size = new System.Drawing.Size(695, 506);
			((System.ComponentModel.ISupportInitialize)(this.pageView)).EndInit();
			this.pageView.ResumeLayout(false);
			this.pageReleases.ResumeLayout(false);
			this.pageHolds.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private Telerik.WinControls.UI.RadPageView pageView;
		private Telerik.WinControls.UI.RadPageViewPage pageReleases;
		private Telerik.WinControls.UI.RadPageViewPage pageHolds;
		private HoldList holdsList;
		private ReleaseList releasesList;
	}
}
