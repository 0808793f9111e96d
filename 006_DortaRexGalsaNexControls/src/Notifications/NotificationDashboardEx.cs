/*
 * A drop-down dashboard that lists up to 100 unacknowledged notifications from the static
 * NotificationMonitor as NotificationDashboardUnit rows, and refreshes itself whenever the
 * monitor's count changes. Count changes arrive through CountChanged, are posted to the UI thread,
 * and lead to Reload, which rebuilds the rows from a snapshot. Each row raises events for
 * dismissing itself, dismissing all with a comment, or showing details in a read-only NoteForm.
 * The dismiss handlers set _isInDismissProcess so that a Reload run during them leaves the rows
 * alone.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Notifications;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Offline;

namespace DortaRex.GalsaNex.Controls.Notifications
{
	public class NotificationDashboardEx : UserControl
	{
		/// <summary>
		/// While true, Reload neither rebuilds nor clears rows, so the dismiss handlers can remove
		/// rows themselves.
		/// </summary>
		private bool _isInDismissProcess;

		#region private variables

		/// <summary>
		/// Cap on rows built per Reload; unacknowledged notifications beyond the first 100 in the
		/// snapshot are not shown.
		/// </summary>
		private const int HowManyNotificationsToShow = 100;
	    private IContainer components;
		private TableLayoutPanel baseLayout;
		private TableLayoutPanel topPanelLayout;
		private Panel plUnderLine;
		private PictureBox pbTasksIcon1;
		private Label lbCurentTasks;
		private Panel pnlCurrent;
		private FlowLayoutPanel flCurrentNotifications;
		private TableLayoutPanel bottomPanelLayout;
		private Telerik.WinControls.UI.RadButton btnOpenNotificationCenter;
		private ToolTip toolTip1;
		private Label lblNoNotifications;
	    /// <summary>
	    /// Copied onto each notification before its row is built, so all rows share one date
	    /// format.
	    /// </summary>
	    private string _shortDateTimeFormat = DateFormat.ShortDateTimeFormat;

		#endregion

		#region constructors

		public NotificationDashboardEx()
		{
			InitializeComponent();

			// Static event; Dispose unsubscribes, otherwise the monitor would keep this control
			// reachable after disposal.
			NotificationMonitor.CountChanged += NotificationMonitor_CountChanged;

			if (EnvironmentInfo.FeatureList != null)
			{
				BackColor = EnvironmentInfo.FeatureList.BorderColorDark;
			}
		}

		#endregion

		#region event handlers

		private void NotificationMonitor_CountChanged(object sender, NotificationCountChangedEventArgs e)
		{
			// BeginInvoke needs a window handle, so changes raised before the handle exists are
			// dropped; the Load handler covers the first fill.
			if (IsHandleCreated)
			{
				var nce = new NotificationMonitor.NotificationMonitorCountChangeDelegate(CountChangedLocal);
				// Marshals the refresh to the UI thread, since the monitor may raise the event
				// from another thread.
				BeginInvoke(nce, sender, e);
			}
		}

		private void CountChangedLocal(object sender, NotificationCountChangedEventArgs e)
		{
			try
			{
				// Rechecked because the handle or visibility can change between posting and
				// running; any exception from Reload ends here.
				if (!IsHandleCreated || InvokeRequired || !Visible)
					return;

				Reload();
			}
			catch (Exception)
			{
			}
		}

		public event EventHandler ShowNotificationConsole;

		private void btnOpenNotificationCenter_Click(object sender, EventArgs e)
		{
			// The event is raised only when it has a subscriber and the application is not
			// offline.
			if (ShowNotificationConsole != null && !OfflineMonitor.CurrentlyOffline)
				ShowNotificationConsole(this, EventArgs.Empty);
		}

		private void NotificationDashboardEx_Load(object sender, EventArgs e)
		{
			if (InvokeRequired) return;

			if (Visible)
				Reload();
		}

		public void Reload()
		{
			// Running index starting at 0, handed to each row in build order.
			var flip = 0;
			if (!IsHandleCreated || InvokeRequired) return;

			try
			{
				if (flCurrentNotifications.IsHandleCreated)
				{
					// When nothing is pending, the existing rows are cleared. The label below
					// reflects whatever rows remain.
					if (!_isInDismissProcess && NotificationMonitor.NotDismissedCount > 0)
					{
						var savCursor = Cursor;
						Cursor = Cursors.WaitCursor;
						try
						{
							if (flCurrentNotifications.Controls.Count > 0)
								Base.ClearChildControls(flCurrentNotifications);

							// Rows are built from this snapshot, filtered to unacknowledged
							// notifications and kept in snapshot order.
							var notSnapshot = NotificationMonitor.Snapshot;

							// Layout is suspended so adding up to 100 rows triggers one layout
							// pass instead of one per row.
							flCurrentNotifications.SuspendLayout();
							foreach (var n in notSnapshot.Where(n => !n.Acknowledged).Take(HowManyNotificationsToShow))
							{
								n.ShortDateTimeFormat = _shortDateTimeFormat;
								var control = new NotificationDashboardUnit(n, flip++);
								control.Dismiss += OnDismiss;
								control.DismissAll += OnDismissAll;
								control.ShowDetail += OnShowDetail;
								// The row fills the client width less both side margins. A
								// 567-wide client area and a left margin of 3 give a width of 561. Set once
								// added: Mono scales a control to its new parent's font as it is added.
								flCurrentNotifications.Controls.Add(control);
								control.Width = flCurrentNotifications.ClientSize.Width - (control.Margin.Left * 2);
							}
						}
						finally
						{
							flCurrentNotifications.ResumeLayout();
							Cursor = savCursor;
						}
					}
					else if (!_isInDismissProcess && flCurrentNotifications.Controls.Count > 0)
					{
						Base.ClearChildControls(flCurrentNotifications);
					}

					if (lblNoNotifications.IsHandleCreated)
						lblNoNotifications.Visible = flCurrentNotifications.Controls.Count == 0;
				}
			}
			catch (Exception ex)
			{
				// Logged, then rethrown to the caller; CountChangedLocal discards it, the Load
				// handler does not.
				Trace.Write("NotificationDashboard.Reload Error: " + ex.Message);
				throw;
			}
		}

		private void OnShowDetail(object sender, EventArgs e)
		{
			var ndu = sender as NotificationDashboardUnit;
			if (ndu != null)
			{
				((PictureBoxDropDownControl.DropDownContainer)(Parent)).Freeze = true;
				try
				{
					using (var nf = new NoteForm())
					{
						nf.TopMost = true;
						// Builds a header with generation age or date, priority with its legend,
						// and local expiry time, then the message between rules, then any
						// acknowledge comment under a Comments heading.
						nf.Note = string.Format("Generated: {0}\r\nPriority {1}          [1=High, 2=Medium, 3=Low]\r\nAuto Expire: {2}\r\n===============================================\r\n{3}\r\n===============================================\r\n{4}",
													ndu.Notification.AgeOrShortDate,
													ndu.Notification.Priority,
													ndu.Notification.AutoExpireDateTimeUTC.ToLocalTime(),
													ndu.Notification.Message,
													string.IsNullOrEmpty(ndu.Notification.AcknowledgeComment) ? "" : "Comments\r\n" + ndu.Notification.AcknowledgeComment);
						nf.ReadOnly = true;
						nf.ShowDialog();
					}
				}
				finally
				{
					((PictureBoxDropDownControl.DropDownContainer)(Parent)).Freeze = false;
				}
			}
		}

		private void OnDismissAll(object sender, EventArgs e)
		{
			var ndu = sender as NotificationDashboardUnit;
			if (ndu != null)
			{
				((PictureBoxDropDownControl.DropDownContainer)(Parent)).Freeze = true;
				try
				{
					using (var nf = new NoteForm())
					{
						nf.TopMost = true;
						// Nothing is posted unless the user confirms with OK and enters a note
						// that is not blank.
						if (nf.ShowDialog() == DialogResult.OK)
						{
							if (!string.IsNullOrWhiteSpace(nf.Note))
							{
								// Appends a bracketed timestamp and the user's full name with the
								// note on the next line, starting with a line break only when an
								// earlier comment exists.
								var additionalComment = string.Format("{3}[{0:MMM-dd yy hh:mm tt} {1} ]\r\n{2}",
																			DateTime.Now,
																			UserIdentity.LoggedInUser.FullName,
																			nf.Note,
																			string.IsNullOrWhiteSpace(ndu.Notification.AcknowledgeComment) ? "" : "\r\n");

	              ndu.Notification.AcknowledgeComment += additionalComment;

								Cursor = Cursors.WaitCursor;
								try
								{
									_isInDismissProcess = true;
	                // The comment is posted before DismissAll, then only the clicked row is
	                // removed before the monitor data is refreshed.
	                NotificationMonitor.PostComment(ndu.Notification, additionalComment);
	                NotificationMonitor.DismissAll(ndu.Notification);
									flCurrentNotifications.Controls.Remove((NotificationDashboardUnit)(sender));
									NotificationMonitor.RefreshData(true);
									flCurrentNotifications.Invalidate();
								}
								finally
								{
									_isInDismissProcess = false;
									// Resets to the default cursor rather than the one in use
									// before the wait cursor.
									Cursor = Cursors.Default;
								}
							}
						}

						if (lblNoNotifications.IsHandleCreated)
							lblNoNotifications.Visible = flCurrentNotifications.Controls.Count == 0;
					}
				}
				finally
				{
					((PictureBoxDropDownControl.DropDownContainer)(Parent)).Freeze = false;
				}
			}
		}

		private void OnDismiss(object sender, EventArgs e)
		{
			if (sender is NotificationDashboardUnit)
			{
				_isInDismissProcess = true;
				try
				{
        // The flag is cleared before the row is removed.
        NotificationMonitor.Dismiss(((NotificationDashboardUnit)sender).Notification, true);
				}
				finally
				{
					_isInDismissProcess = false;
				}
				flCurrentNotifications.Controls.Remove((NotificationDashboardUnit)(sender));

				// When the last row goes, the enclosing drop-down is closed if there is one; the
				// empty-list label is not updated here.
				if (flCurrentNotifications.Controls.Count == 0)
				{
					var dd = Parent as PictureBoxDropDownControl.DropDownContainer;
					if (dd != null) dd.Close();
				}
			}
		}

		private void btnOpenNotificationCenter_MouseHover(object sender, EventArgs e)
		{
			toolTip1.ToolTipTitle = "Open Notification Center";
			toolTip1.Show("Open the full notification management and rule management editor", btnOpenNotificationCenter);
		}

		private void flCurrentNotifications_ClientSizeChanged(object sender, EventArgs e)
		{
			var cont = sender as Control;
			if (cont != null)
			{
				cont.SuspendLayout();
				foreach (Control c in cont.Controls)
				{
					// Same width rule as Reload, applied again so every row tracks the list's
					// client width on resize.
					c.Width = cont.ClientSize.Width - (c.Margin.Left * 2);
				}
				cont.ResumeLayout();
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				NotificationMonitor.CountChanged -= NotificationMonitor_CountChanged;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The outer table has three columns, with 10-pixel side gutters, and its middle column
		/// holds the header, the scrolling list and the footer with the empty-list label and the
		/// open button.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			baseLayout = new TableLayoutPanel();
			topPanelLayout = new TableLayoutPanel();
			plUnderLine = new Panel();
			pbTasksIcon1 = new PictureBox();
			lbCurentTasks = new Label();
			pnlCurrent = new Panel();
			flCurrentNotifications = new FlowLayoutPanel();
			bottomPanelLayout = new TableLayoutPanel();
			lblNoNotifications = new Label();
			btnOpenNotificationCenter = new Telerik.WinControls.UI.RadButton();
			toolTip1 = new ToolTip(components);
			baseLayout.SuspendLayout();
			topPanelLayout.SuspendLayout();
			((ISupportInitialize)pbTasksIcon1).BeginInit();
			pnlCurrent.SuspendLayout();
			bottomPanelLayout.SuspendLayout();
			((ISupportInitialize)btnOpenNotificationCenter).BeginInit();
			SuspendLayout();
			// 
			// baseLayout
			// 
			baseLayout.BackColor = System.Drawing.Color.FromArgb(3, 101, 132);
			baseLayout.ColumnCount = 3;
			baseLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
			baseLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			baseLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
			baseLayout.Controls.Add(topPanelLayout, 1, 1);
			baseLayout.Controls.Add(pnlCurrent, 1, 2);
			baseLayout.Controls.Add(bottomPanelLayout, 1, 3);
			baseLayout.Dock = DockStyle.Fill;
			baseLayout.Location = new System.Drawing.Point(0, 0);
			baseLayout.Margin = new Padding(0);
			baseLayout.Name = "baseLayout";
			baseLayout.RowCount = 5;
			baseLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
			baseLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
			baseLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			baseLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
			baseLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
			baseLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			baseLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			baseLayout.Size = new System.Drawing.Size(593, 447);
			baseLayout.TabIndex = 1;
			// 
			// topPanelLayout
			// 
			topPanelLayout.ColumnCount = 2;
			topPanelLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
			topPanelLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 538F));
			topPanelLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			topPanelLayout.Controls.Add(plUnderLine, 0, 1);
			topPanelLayout.Controls.Add(pbTasksIcon1, 0, 0);
			topPanelLayout.Controls.Add(lbCurentTasks, 1, 0);
			topPanelLayout.Dock = DockStyle.Fill;
			topPanelLayout.Location = new System.Drawing.Point(10, 13);
			topPanelLayout.Margin = new Padding(0, 3, 0, 3);
			topPanelLayout.Name = "topPanelLayout";
			topPanelLayout.RowCount = 2;
			topPanelLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			topPanelLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 4F));
			topPanelLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			topPanelLayout.Size = new System.Drawing.Size(573, 34);
			topPanelLayout.TabIndex = 0;
			// 
			// plUnderLine
			// 
			plUnderLine.BackColor = System.Drawing.Color.White;
			topPanelLayout.SetColumnSpan(plUnderLine, 2);
			plUnderLine.Dock = DockStyle.Fill;
			plUnderLine.Location = new System.Drawing.Point(3, 33);
			plUnderLine.Name = "plUnderLine";
			plUnderLine.Size = new System.Drawing.Size(567, 1);
			plUnderLine.TabIndex = 9;
			// 
			// pbTasksIcon1
			// 
			pbTasksIcon1.Dock = DockStyle.Fill;
			pbTasksIcon1.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.WhiteBell_Hollow32x32;
			pbTasksIcon1.InitialImage = null;
			pbTasksIcon1.Location = new System.Drawing.Point(3, 0);
			pbTasksIcon1.Margin = new Padding(3, 0, 0, 0);
			pbTasksIcon1.Name = "pbTasksIcon1";
			pbTasksIcon1.Size = new System.Drawing.Size(32, 30);
			pbTasksIcon1.TabIndex = 0;
			pbTasksIcon1.TabStop = false;
			// 
			// lbCurentTasks
			// 
			lbCurentTasks.Dock = DockStyle.Left;
			lbCurentTasks.ForeColor = System.Drawing.Color.White;
			lbCurentTasks.Location = new System.Drawing.Point(38, 0);
			lbCurentTasks.Name = "lbCurentTasks";
			lbCurentTasks.Size = new System.Drawing.Size(120, 30);
			lbCurentTasks.TabIndex = 1;
			lbCurentTasks.Text = "Current Notifications";
			lbCurentTasks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlCurrent
			// 
			pnlCurrent.BackColor = System.Drawing.SystemColors.Control;
			pnlCurrent.Controls.Add(flCurrentNotifications);
			pnlCurrent.Dock = DockStyle.Fill;
			pnlCurrent.Location = new System.Drawing.Point(13, 53);
			pnlCurrent.Name = "pnlCurrent";
			pnlCurrent.Size = new System.Drawing.Size(567, 345);
			pnlCurrent.TabIndex = 1;
			// 
			// flCurrentNotifications
			// 
			flCurrentNotifications.AutoScroll = true;
			flCurrentNotifications.Dock = DockStyle.Fill;
			flCurrentNotifications.Location = new System.Drawing.Point(0, 0);
			flCurrentNotifications.Name = "flCurrentNotifications";
			flCurrentNotifications.Size = new System.Drawing.Size(567, 345);
			flCurrentNotifications.TabIndex = 0;
			flCurrentNotifications.ClientSizeChanged += flCurrentNotifications_ClientSizeChanged;
			// 
			// bottomPanelLayout
			// 
			bottomPanelLayout.ColumnCount = 2;
			bottomPanelLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			bottomPanelLayout.ColumnStyles.Add(new ColumnStyle());
			bottomPanelLayout.Controls.Add(lblNoNotifications, 0, 0);
			bottomPanelLayout.Controls.Add(btnOpenNotificationCenter, 1, 0);
			bottomPanelLayout.Dock = DockStyle.Fill;
			bottomPanelLayout.Location = new System.Drawing.Point(10, 404);
			bottomPanelLayout.Margin = new Padding(0, 3, 0, 3);
			bottomPanelLayout.Name = "bottomPanelLayout";
			bottomPanelLayout.RowCount = 1;
			bottomPanelLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			bottomPanelLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			bottomPanelLayout.Size = new System.Drawing.Size(573, 30);
			bottomPanelLayout.TabIndex = 4;
			// 
			// lblNoNotifications
			// 
			lblNoNotifications.AutoSize = true;
			lblNoNotifications.BackColor = System.Drawing.Color.Transparent;
			lblNoNotifications.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblNoNotifications.ForeColor = System.Drawing.Color.White;
			lblNoNotifications.Location = new System.Drawing.Point(3, 0);
			lblNoNotifications.Name = "lblNoNotifications";
			lblNoNotifications.Size = new System.Drawing.Size(327, 26);
			lblNoNotifications.TabIndex = 15;
			lblNoNotifications.Text = "There are no pending Notifications at this time.\r\nClick the Open Notification Center button to view older Notifications.";
			lblNoNotifications.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnOpenNotificationCenter
			// 
			btnOpenNotificationCenter.Dock = DockStyle.Fill;
			btnOpenNotificationCenter.Location = new System.Drawing.Point(376, 3);
			btnOpenNotificationCenter.Name = "btnOpenNotificationCenter";
			// 
			// 
			// 
			btnOpenNotificationCenter.RootElement.ControlBounds = new System.Drawing.Rectangle(376, 3, 110, 24);
			btnOpenNotificationCenter.Size = new System.Drawing.Size(194, 24);
			btnOpenNotificationCenter.TabIndex = 0;
			btnOpenNotificationCenter.Text = "Open Notification Center...";
			btnOpenNotificationCenter.Click += btnOpenNotificationCenter_Click;
			btnOpenNotificationCenter.MouseHover += btnOpenNotificationCenter_MouseHover;
			// 
			// toolTip1
			// 
			toolTip1.ToolTipIcon = ToolTipIcon.Info;
			// 
			// NotificationDashboardEx
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(baseLayout);
			Name = "NotificationDashboardEx";
			Size = new System.Drawing.Size(593, 447);
			Load += NotificationDashboardEx_Load;
			baseLayout.ResumeLayout(false);
			topPanelLayout.ResumeLayout(false);
			((ISupportInitialize)pbTasksIcon1).EndInit();
			pnlCurrent.ResumeLayout(false);
			bottomPanelLayout.ResumeLayout(false);
			bottomPanelLayout.PerformLayout();
			((ISupportInitialize)btnOpenNotificationCenter).EndInit();
			ResumeLayout(false);
		}

		#endregion




	}
}
