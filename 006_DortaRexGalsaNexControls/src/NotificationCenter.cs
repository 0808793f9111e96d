/*
 * A user control that shows the logged-in user's notifications in two grids, new and acknowledged,
 * and lets rule administrators manage notification rules on a third tab. Notification rows are
 * rebuilt from NotificationMonitor's snapshot, plus an optional archive list, whenever the
 * monitor's count changes, the archive range changes or the user refreshes. The dismiss handlers
 * update the grids in place and set _isInDismissProcess so that a reload cannot rebuild the grids
 * halfway through. On the rules tab, selecting a rule keeps an editable working copy and an
 * untouched clone; the HTML description shown in the browser is the editing surface, and its
 * double-clicked links open value editors. Save writes the rule and rebuilds its stored values
 * from those links, and Cancel restores the clone.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Controls.Notifications;
using DortaRex.GalsaNex.Controls.Properties;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Notifications;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.ReadOnly;
using GalsaNex.Security;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls
{
	public partial class NotificationCenter : Base
	{
		/// <summary>
		/// One option of the archive date-range combo box: its display text, the UTC cutoff date
		/// passed to the archive query, and whether archived items are wanted at all.
		/// </summary>
		class ArchiveDays
		{
			public bool IncludeArchived { get; private set; }

			public DateTime Date { get; private set; }

			private readonly string _text;

			/// <summary>
			/// Only the day counts in the cases below are recognised; any other value, including
			/// the int.MaxValue the constructor passes, becomes the open-ended option that reaches
			/// back 100 years. 180 and 365 use calendar arithmetic (six months, one year) rather
			/// than a count of days.
			/// </summary>
			public ArchiveDays(int days)
			{
				_text = string.Empty;
				IncludeArchived = true;
				switch (days)
				{
					// Zero is the only case that sets IncludeArchived to false; its date is simply
					// now and is not used for a query.
					case 0:
						_text = "Do not show Archived";
						Date = DateTime.UtcNow;
						IncludeArchived = false;
						break;
					case 7:
						_text = "7 days";
						Date = DateTime.UtcNow.AddDays(-7);
						break;
					case 30:
						_text = "30 days";
						Date = DateTime.UtcNow.AddDays(-30);
						break;
					case 60:
						_text = "60 days";
						Date = DateTime.UtcNow.AddDays(-60);
						break;
					case 90:
						_text = "90 days";
						Date = DateTime.UtcNow.AddDays(-90);
						break;
					case 180:
						_text = "6 months";
						Date = DateTime.UtcNow.AddMonths(-6);
						break;
					case 365:
						_text = "12 months";
						Date = DateTime.UtcNow.AddYears(-1);
						break;
					default:
						_text = "Older than 12 months";
						Date = DateTime.UtcNow.AddYears(-100);
						break;
				}
			}

			public override string ToString()
			{
				return _text;
			}
		}

		/// <summary>
		/// Separator character inside rule values; Body_DoubleClick turns its percent-encoded form
		/// in a link back into this character.
		/// </summary>
		private const char VALUE_SEPARATOR = 'Φ';

		/// <summary>
		/// True while a rule's description has unsaved edits. Set only through SetControlsEnabled,
		/// and read when the host asks to change tabs.
		/// </summary>
		private bool _isEditing = false;
		private DortaRex.GalsaNex.Objects.Business.Notifications.NotificationRule _unchangedSelectedRule;
		private DortaRex.GalsaNex.Objects.Business.Notifications.NotificationRule _workingSelectedRule;
		private NotificationTemplateList _templates;
		private NotificationConditionTypeList _conditionTypeList;
		private Objects.ReadOnly.ContactList _contacts;
		private UserNotificationList _archivedNotifications;
		/// <summary>
		/// Evaluated once when the control is created, so a rights change takes effect only in a
		/// new instance. It decides whether the rules tab is kept and whether the recipient buttons
		/// are shown.
		/// </summary>
		private readonly bool _isAllowedRuleAdmin = Objects.Business.Security.UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditNotificationRule);
		/// <summary>
		/// Local cache of the organisation's rules, filled by ReloadRules and searched by Id when a
		/// grid row is entered.
		/// </summary>
		private List<NotificationRule> _rules = new List<NotificationRule>();
		/// <summary>
		/// The rule being edited. Setting it stores the value as the working copy and a clone as
		/// the baseline used by Cancel and by the "has it changed" checks.
		/// </summary>
		NotificationRule SelectedRule
		{
			get
			{
				return _workingSelectedRule;
			}
			set
			{
				_workingSelectedRule = value;
				_unchangedSelectedRule = value.Clone();

				// If the cache already holds this rule at an older Version, as after a Save, the
				// cached entry is replaced. An equal or newer cached version is left alone.
				var cachedRule = _rules.FirstOrDefault(r => r.Id == value.Id);
				if (cachedRule != null)
				{
					if (cachedRule.Version < value.Version)
					{
						var index = _rules.FindIndex(r => r.Id == value.Id);
						_rules[index] = value;
					}
				}
			}
		}
		private bool _requiresRefresh;
		/// <summary>
		/// Reads the UserNotificationInfo held in the hidden column of the current row, or null
		/// when no row is current.
		/// </summary>
		private UserNotificationInfo SelectedUnAckedNotification
		{
			get
			{
				if (UnAckNoticeGrid.CurrentRow != null)
				{
					return (UserNotificationInfo)UnAckNoticeGrid.CurrentRow.Cells[notification.Index].Value;
				}
				return null;
			}
		}
		private UserNotificationInfo SelectedAckedNotification
		{
			get
			{
				if (AckedNotification.CurrentRow != null)
				{
					// Index 3 is the hidden colAckNotification column, the fourth column added to
					// the acknowledged grid.
					return (UserNotificationInfo)AckedNotification.CurrentRow.Cells[3].Value;
				}
				return null;
			}
		}
		/// <summary>
		/// Guards ReloadNotifications: while a dismiss handler is moving rows between grids,
		/// reloads that the monitor's events trigger are skipped.
		/// </summary>
		private bool _isInDismissProcess = false;
		/// <summary>
		/// The ArchiveDays chosen in the combo box, or null when nothing is selected or the item is
		/// of another type.
		/// </summary>
		private ArchiveDays SelectedArchiveOption
		{
			get
			{
				ArchiveDays days = null;
				if (cbArchiveDays.SelectedItem != null)
				{
					days = cbArchiveDays.SelectedItem as ArchiveDays;
				}
				return days;
			}
		}

		private int _origanizationId = 0;
		private GalsaNexOrganizationBase _organization = null;

		/// <summary>
		/// Non-admins lose the rules tab here, before Load runs. The combo is filled with the 7-day
		/// to 12-month ranges plus the open-ended one, and its text is set to the first option.
		/// </summary>
		public NotificationCenter(GalsaNexOrganizationBase organization)
		{
			InitializeComponent();
			_organization = organization;
			_origanizationId = organization.OrganizationId;
			if (!_isAllowedRuleAdmin)
			{
				MainTabCollection.Pages.Remove(NotificationRuleManagerTab);
			}
			cbArchiveDays.Items.Add(new ArchiveDays(7));
			cbArchiveDays.Items.Add(new ArchiveDays(30));
			cbArchiveDays.Items.Add(new ArchiveDays(60));
			cbArchiveDays.Items.Add(new ArchiveDays(90));
			cbArchiveDays.Items.Add(new ArchiveDays(180));
			cbArchiveDays.Items.Add(new ArchiveDays(365));
			cbArchiveDays.Items.Add(new ArchiveDays(int.MaxValue));
			cbArchiveDays.Text = cbArchiveDays.Items[0].ToString();
		}

		private void NotificationCenter_Load(object sender, EventArgs e)
		{
			// Always opens on the new-notifications tab, even though the designer selects the
			// rules tab.
			MainTabCollection.SelectedPage = UnAcknowledgedNotificationsTab;

			// lets set our contact list, first. Its used for display
			_contacts = Objects.ReadOnly.ContactList.GetListForOrganization(_origanizationId, false);


			// when we first start up, we need to wait for the data to load. 
			if (NotificationMonitor.Count == 0)
			{
				btnRefresh_Click(sender, e);
			}
			else
			{
				ReloadNotifications();
			}

			// The handler is subscribed only after the first load, and Requesting_ChangeTab
			// removes it again before disposing.
			NotificationMonitor.CountChanged += NotificationMonitor_CountChanged;
			if (_isAllowedRuleAdmin)
			{
				ReloadRules();
				btnListRecipientsUNACK.Visible = true;
				panelAkBottomRight.Visible = true;
				btnListRecipientsACK.Visible = true;
			}
			wbRuleDescription.Refresh();   // prevents yellow outlining
		}

		/// <summary>
		/// Also wired to btnRefresh2. It forces the monitor to fetch data, then rebuilds both grids
		/// from the refreshed snapshot, restoring the default cursor even when the fetch throws.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			try
			{
				NotificationMonitor.RefreshData(true);
				ReloadNotifications();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Called by the host before it leaves this screen. With unsaved rule edits the user may
		/// cancel the change; otherwise the monitor event is unhooked and the control disposes
		/// itself, so it cannot be reused afterwards.
		/// </summary>
		public void Requesting_ChangeTab(object sender, CancelEventArgs e)
		{
			if (_isEditing)
			{
				e.Cancel = MessageBoxOKCancel.ShowMessageBox("Close Confirmation", "Are you sure you want to exit this screen without saving changes?", ParentForm, DialogResult.Yes, DialogResult.No, MessageBoxIcon.Question) == DialogResult.No;
			}

			// unhook the data change event, to release resources if the tab is closed before using
			if (!e.Cancel)
			{
				NotificationMonitor.CountChanged -= NotificationMonitor_CountChanged;
				Dispose();
			}
		}

		/// <summary>
		/// Rebuilds both grids from scratch: it remembers the selected notification in each grid,
		/// clears the rows and detail fields, adds the monitor's snapshot newest first, appends
		/// archived rows, and then reselects the remembered notifications by Id.
		/// </summary>
		private void ReloadNotifications()
		{
			if (_isInDismissProcess)
				return;

			UserNotificationInfo activeUnackedNotification = this.SelectedUnAckedNotification;
			UserNotificationInfo activeAckedNotification = this.SelectedAckedNotification;

			UnAckNoticeGrid.Rows.Clear();
			AckedNotification.Rows.Clear();

			// blank prior info
			lblSentDate.Text = string.Empty;
			lblSubject.Text = string.Empty;
			edUnAckComment.Text = string.Empty;

			lblSentDateAK.Text = string.Empty;
			lblSubjectAK.Text = string.Empty;
			lblCommentAK.Text = string.Empty;
			lblDismissedBy.Text = string.Empty;
			lblAcknowledgedDateTime.Text = string.Empty;
			lblExpiresDateTime.Text = string.Empty;

			if (NotificationMonitor.Count > 0)
			{
				var notifications = NotificationMonitor.Snapshot.OrderByDescending(item => item.RowTimeStampUTC);

				//'red:1, yellow:2, blue: 3
				foreach (UserNotificationInfo item in notifications)
				{
					// Unacknowledged items get four cells; acknowledged ones get a fifth "is
					// archived" cell of false, which the acknowledged grid's handlers read as a
					// bool.
					if (!item.Acknowledged)
					{
						var rowIndex = AddNotificationRow(UnAckNoticeGrid, this.GetPriorityImage(item.Priority), this.TimeOfNotification(item.RowTimeStampUTC), item.Message, item);
						// Splitting on '\r' gives more than two parts only when the message has at
						// least two carriage returns. Such rows of three or more lines get a
						// taller height of 66 pixels.
						if (item.Message.Split('\r').Length > 2)
						{
							UnAckNoticeGrid.Rows[rowIndex].Height = 66;
						}
					}
					else
					{
						var rowIndex = AddNotificationRow(AckedNotification, this.GetPriorityImage(item.Priority), this.TimeOfNotification(item.RowTimeStampUTC), item.Message, item, false);
						if (item.Message.Split('\r').Length > 2)
						{
							AckedNotification.Rows[rowIndex].Height = 66;
						}

					}
				}
			}
			// Archived rows are added after the live acknowledged ones, so they appear below them
			// whatever their timestamps.
			this.ReloadArchive();

			if (activeUnackedNotification != null)
			{
				// Restores the selection by Id rather than by row index, because the rebuild can
				// add or remove rows above it. If the notification is gone, nothing is reselected.
				var row = UnAckNoticeGrid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => ((UserNotificationInfo)r.Cells[notification.Index].Value).Id == activeUnackedNotification.Id);
				if (row != null)
				{
					UnAckNoticeGrid.CurrentCell = UnAckNoticeGrid.Rows[row.Index].Cells[0];
				}
			}
			if (activeAckedNotification != null)
			{
				var row = AckedNotification.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => ((UserNotificationInfo)r.Cells[notification.Index].Value).Id == activeAckedNotification.Id);
				if (row != null)
				{
					AckedNotification.CurrentCell = AckedNotification.Rows[row.Index].Cells[0];
				}
			}
		}

		/// <summary>
		/// Appends the cached archive list to the acknowledged grid with the archived flag set to
		/// true. It adds nothing when no range is selected, when the range excludes archives, or
		/// before any archive has been fetched.
		/// </summary>
		private void ReloadArchive()
		{
			var archiveDays = this.SelectedArchiveOption;
			if (archiveDays != null && archiveDays.IncludeArchived && _archivedNotifications != null)
			{
				foreach (var item in _archivedNotifications)
				{
					AddNotificationRow(AckedNotification, GetPriorityImage(item.Priority), this.TimeOfNotification(item.RowTimeStampUTC), item.Message, item, true);
				}
			}
		}

		/// <summary>
		/// Priority 2 gives the yellow bell and 3 the blue bell; every other value, 1 included,
		/// gives the red bell.
		/// </summary>
		private Bitmap GetPriorityImage(int priority)
		{
			switch (priority)
			{
				case 2:
					return Resources.YellowBell_14x14;
				case 3:
					return Resources.BlueBell_14x14;
				default:
					return Resources.RedBell_14x14;
			}
		}

		/// <summary>
		/// For a notification less than 7 days old, the elapsed-time text from OfflineMonitor is
		/// shown followed by " ago", with the long local date added when extended is true. An item
		/// 7 or more days old shows only its short local date and time, extended or not.
		/// </summary>
		private string TimeOfNotification(DateTime utcTime, bool extended = false)
		{
			string localTime;
			var timeDiff = DateTime.Now - utcTime.ToLocalTime();
			if (timeDiff.Days >= 7)
			{
				localTime = utcTime.ToLocalTime().ToString(DateFormat.ShortDateTimeFormat);
			}
			else
			{
				localTime = OfflineMonitor.GetElapsedTimeString(timeDiff);
				localTime += " ago";
				if (extended)
				{
					localTime += string.Format("  ({0})", utcTime.ToLocalTime().ToString(DateFormat.LongDateShortTimeFormat));
				}
			}
			return localTime;
		}

		/// <summary>
		/// An expiry in the past, or exactly now, shows its short local date. A future expiry under
		/// 7 days away shows "In " plus the elapsed-time text, for example for one 2 days ahead;
		/// one further away shows the date.
		/// </summary>
		private string TimeRemaining(DateTime utcTime)
		{
			string localTime = utcTime.ToLocalTime().ToString(DateFormat.ShortDateTimeFormat);
			if (utcTime > DateTime.UtcNow)
			{
				var timeDiff = utcTime.ToLocalTime() - DateTime.Now;
				if (timeDiff.Days >= 7)
				{
					localTime = utcTime.ToLocalTime().ToString(DateFormat.ShortDateTimeFormat);
				}
				else
				{
					localTime = "In " + OfflineMonitor.GetElapsedTimeString(timeDiff);
				}
			}
			return localTime;
		}

		/// <summary>
		/// Shared by both "View Recipients" buttons. The sender decides which grid's selection is
		/// used; only the acknowledged grid can mark the item as archived, and that flag is passed
		/// to the dialog.
		/// </summary>
		private void ListRecipients_Click(object sender, EventArgs e)
		{
			UserNotificationInfo notification = null;

			NotificationRecipientListDialog dialog = null;
			var isArchive = false;
			try
			{
				if (sender == btnListRecipientsACK)
				{
					notification = SelectedAckedNotification;
					if (AckedNotification.CurrentRow != null)
					{
						isArchive = (bool)AckedNotification.CurrentRow.Cells[colIsArchived.Index].Value;
					}
				}
				else if (sender == btnListRecipientsUNACK)
				{
					notification = SelectedUnAckedNotification;
				}

				if (notification != null)
				{
					dialog = new NotificationRecipientListDialog(notification.Id, _contacts, isArchive);
					dialog.ShowDialog();
				}
			}
			finally
			{
				if (dialog != null)
				{
					dialog.Dispose();
				}
			}
		}

		/// <summary>
		/// The monitor may raise this event off the UI thread, so the reload is queued with
		/// BeginInvoke. The event is ignored until the control's window handle exists.
		/// </summary>
		void NotificationMonitor_CountChanged(object sender, NotificationCountChangedEventArgs e)
		{
			if (this.IsHandleCreated)
			{
				this.BeginInvoke(new EventHandler(OnCountChanged), sender, EventArgs.Empty);
			}
		}

		void OnCountChanged(object sender, EventArgs e)
		{
			ReloadNotifications();
		}

		/// <summary>
		/// Fills the detail panel from the entered row: extended sent time, the message cell's text
		/// and the shared note text.
		/// </summary>
		private void UnAckNoticeGrid_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			if ((sender as DataGridView) is DataGridView view)
			{
				if (view.Rows[e.RowIndex].Cells[notification.Index].Value is UserNotificationInfo selected)
				{
					lblSentDate.Text = TimeOfNotification(selected.RowTimeStampUTC, true);
					lblSubject.Text = view.Rows[e.RowIndex].Cells[colMessage.Index].Value.ToString();
					edUnAckComment.Text = selected.AcknowledgeComment;
				}
			}
		}

		private void AckedNotification_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			if ((sender as DataGridView) is DataGridView view)
			{
				// Reads the hidden archived cell as a bool. Every row added to this grid supplies
				// that fifth value.
				var isArchived = (bool)view.Rows[e.RowIndex].Cells[colIsArchived.Index].Value;
				if (view.Rows[e.RowIndex].Cells[colAckNotification.Index].Value is UserNotificationInfo rowNotification)
				{
					lblSubjectAK.Text = view.Rows[e.RowIndex].Cells[colAckedMessage.Index].Value.ToString();
					lblSentDateAK.Text = TimeOfNotification(rowNotification.RowTimeStampUTC, true);
					lblCommentAK.Text = rowNotification.AcknowledgeComment;
					lblDismissedBy.Text = string.Empty;
					if (_contacts != null)
					{
						// The contact is matched by GUID against the list loaded in Load. With no
						// match, or before the list exists, the field stays empty.
						var contact = _contacts.FirstOrDefault(c => c.ContactGUID.Equals(rowNotification.AcknowledgedByContactGuid));
						lblDismissedBy.Text = contact != null ? contact.ContactName : string.Empty;
					}

					// An archived row that was never acknowledged shows an explanation instead of
					// a dismisser and has no dismissal time.
					if (!rowNotification.Acknowledged && isArchived)
					{
						lblDismissedBy.Text = "Archived without Acknowlegement";
						lblAcknowledgedDateTime.Text = string.Empty;
					}
					else
					{
						lblAcknowledgedDateTime.Text = TimeOfNotification(rowNotification.AcknowledgedTimeStampUTC, true);
					}
					lblExpiresDateTime.Text = TimeRemaining(rowNotification.AutoExpireDateTimeUTC);
				}
			}
		}

		/// <summary>
		/// Runs each second (interval 1000 set in the designer). While _requiresRefresh is true,
		/// both refresh buttons toggle between image-only and image-and-text on every tick to draw
		/// attention; otherwise they are put back to image-and-text.
		/// </summary>
		private void RefreshTimer_Tick(object sender, EventArgs e)
		{
			// Update refresh button emphasis
			if (this._requiresRefresh)
			{
				btnRefresh.DisplayStyle = (btnRefresh.DisplayStyle == Telerik.WinControls.DisplayStyle.ImageAndText ? Telerik.WinControls.DisplayStyle.Image : Telerik.WinControls.DisplayStyle.ImageAndText);
				btnRefresh2.DisplayStyle = (btnRefresh2.DisplayStyle == Telerik.WinControls.DisplayStyle.ImageAndText ? Telerik.WinControls.DisplayStyle.Image : Telerik.WinControls.DisplayStyle.ImageAndText);
			}
			else if (btnRefresh.DisplayStyle != Telerik.WinControls.DisplayStyle.ImageAndText)
			{
				btnRefresh.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
				btnRefresh2.DisplayStyle = Telerik.WinControls.DisplayStyle.ImageAndText;
			}
		}

		/// <summary>
		/// Shared by both grids. It greys archived rows that were never acknowledged, and it
		/// reformats the sent column on every paint so that relative times like "ago" stay current
		/// without a reload.
		/// </summary>
		private void NoticeGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if ((sender as DataGridView) is DataGridView view)
			{
				if (e.RowIndex > -1)
				{
					var index = (view == AckedNotification) ? colAckNotification.Index : notification.Index;
					if (view.Rows[e.RowIndex].Cells[index].Value is UserNotificationInfo rowNotification)
					{
						if (view == AckedNotification)
						{
							if ((bool)view.Rows[e.RowIndex].Cells[colIsArchived.Index].Value && !rowNotification.Acknowledged)
							{
								e.CellStyle.BackColor = Color.WhiteSmoke;
								e.CellStyle.SelectionBackColor = Color.LightGray;
							}
						}
						if (e.ColumnIndex == (view == UnAckNoticeGrid ? colDate.Index : colAckSent.Index))
						{

							e.Value = TimeOfNotification(rowNotification.RowTimeStampUTC);
						}
					}
				}
			}
		}

		/// <summary>
		/// Dismisses only the selected notification for this user and moves it to the acknowledged
		/// grid directly instead of reloading. The new row's sent cell holds an invariant-culture
		/// timestamp string, but CellFormatting replaces it with relative text when it is drawn.
		/// </summary>
		private void Dismiss_Click(object sender, EventArgs e)
		{
			_isInDismissProcess = true;
			try
			{
				var notification = SelectedUnAckedNotification;

				if (notification != null)
				{
					{
						// Remove the current editing values
						NotificationMonitor.Dismiss(notification, true);
						AddNotificationRow(AckedNotification, this.GetPriorityImage(notification.Priority), notification.RowTimeStampUTC.ToLocalTime().ToString(CultureInfo.InvariantCulture), notification.Message, notification, false);
						lblSentDate.Text = String.Empty;
						lblSubject.Text = String.Empty;
						edUnAckComment.Text = String.Empty;
						if (UnAckNoticeGrid.CurrentRow != null)
						{
							UnAckNoticeGrid.Rows.Remove(UnAckNoticeGrid.CurrentRow);
						}

						_requiresRefresh = false;
					}
				}
			}
			finally
			{
				_isInDismissProcess = false;
			}
		}

		/// <summary>
		/// Dismisses every row in the new-notifications grid for this user with false for the
		/// second argument, then calls SendEventNotices once after the loop. The grid is cleared
		/// only after all dismissals have run.
		/// </summary>
		private void btnDismissAllMine_Click(object sender, EventArgs e)
		{
			_isInDismissProcess = true;
			try
			{
				Cursor = Cursors.WaitCursor;
				if (UnAckNoticeGrid.RowCount > 0)
				{
					foreach (DataGridViewRow row in UnAckNoticeGrid.Rows)
					{
						var notification = (UserNotificationInfo)row.Cells[this.notification.Index].Value;
						NotificationMonitor.Dismiss(notification, false);
						AddNotificationRow(AckedNotification, this.GetPriorityImage(notification.Priority), notification.RowTimeStampUTC.ToLocalTime().ToString(CultureInfo.InvariantCulture), notification.Message, notification, false);
					}
					UnAckNoticeGrid.Rows.Clear();

					// Remove the current editing values
					lblSentDate.Text = String.Empty;
					lblSubject.Text = String.Empty;
					edUnAckComment.Text = String.Empty;

					// Send clear to those that pulled
					NotificationMonitor.SendEventNotices(false);
					_requiresRefresh = false;
				}
			}
			catch
			{
				Cursor = Cursors.Default;
				throw;
			}
			finally
			{
				Cursor = Cursors.Default;
				_isInDismissProcess = false;
			}
		}

		/// <summary>
		/// Dismissing for everyone needs a note. If the note field is blank, the user must post one
		/// through PostComment first, and a cancelled or failed note stops the dismissal. If a note
		/// already exists, a yes/no confirmation is asked instead.
		/// </summary>
		private void DismissAll_Click(object sender, EventArgs e)
		{
			_isInDismissProcess = true;
			try
			{
				var notification = SelectedUnAckedNotification;

				if (notification != null)
				{
					if (String.IsNullOrWhiteSpace(edUnAckComment.Text))
					{
						if (PostComment())
						{
							// Remove the current editing values
							lblSentDate.Text = String.Empty;
							lblSubject.Text = String.Empty;
							edUnAckComment.Text = String.Empty;
							NotificationMonitor.DismissAll(notification);
							AddNotificationRow(AckedNotification, this.GetPriorityImage(notification.Priority), notification.RowTimeStampUTC.ToLocalTime().ToString(CultureInfo.InvariantCulture), notification.Message, notification, false);
							lblSentDate.Text = String.Empty;
							lblSubject.Text = String.Empty;
							edUnAckComment.Text = String.Empty;
							if (UnAckNoticeGrid.CurrentRow != null)
							{
								UnAckNoticeGrid.Rows.Remove(UnAckNoticeGrid.CurrentRow);
							}

							_requiresRefresh = false;
						}
					}
					else if (MessageBoxYesNo.ShowMessageBox("Dismiss For All", "Do you want to dismiss this notification for everyone?", ParentForm, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// Remove the current editing values
						lblSentDate.Text = String.Empty;
						lblSubject.Text = String.Empty;
						edUnAckComment.Text = String.Empty;
						NotificationMonitor.DismissAll(notification);
						AddNotificationRow(AckedNotification, this.GetPriorityImage(notification.Priority), notification.RowTimeStampUTC.ToLocalTime().ToString(CultureInfo.InvariantCulture), notification.Message, notification, false);
						lblSentDate.Text = String.Empty;
						lblSubject.Text = String.Empty;
						edUnAckComment.Text = String.Empty;
						if (UnAckNoticeGrid.CurrentRow != null)
						{
							UnAckNoticeGrid.Rows.Remove(UnAckNoticeGrid.CurrentRow);
						}

						_requiresRefresh = false;
					}
				}
			}
			finally
			{
				_isInDismissProcess = false;
			}
		}

		/// <summary>
		/// Shows NoteForm and, for a non-blank note, appends a header line with the local time in
		/// "MMM-dd yy hh:mm tt" form, the user's full name and the note. A blank line separates it
		/// from any earlier notes. The whole text is stored on the notification and only the new
		/// entry is sent to the monitor; returns false on cancel, blank note or error.
		/// </summary>
		private bool PostComment()
		{
			var commentposted = false;
			var notification = SelectedUnAckedNotification;

			if (notification != null)
			{
				NoteForm noteForm = new NoteForm();
				try
				{
					if (noteForm.ShowDialog() == DialogResult.OK &&
						!String.IsNullOrWhiteSpace(noteForm.Note))
					{
						var newCommentPost = String.Format("{3}[{0:MMM-dd yy hh:mm tt} {1} ]\r\n{2}", DateTime.Now,
							UserIdentity.LoggedInUser.FullName, noteForm.Note,
							String.IsNullOrWhiteSpace(edUnAckComment.Text) ? "" : "\r\n");
						edUnAckComment.AppendText(newCommentPost);
						notification.AcknowledgeComment = edUnAckComment.Text;
						NotificationMonitor.PostComment(notification, newCommentPost);
						commentposted = true;
					}
				}
				catch (Exception exception)
				{
					// A failure is reported to the user instead of being thrown, so
					// DismissAll_Click sees only false and does not dismiss.
					commentposted = false;
					MessageBoxOK.ShowMessageBox("Add Note", "The note could not be posted.\r\n" + exception.Message, ParentForm);
				}
				finally
				{
					noteForm.Dispose();
				}
			}
			return commentposted;
		}

		private void btnAddComment_Click(object sender, EventArgs e)
		{
			PostComment();
		}

		/// <summary>
		/// Runs when the range changes. It queries the archive for an including range; it clears
		/// the cache and reloads for the excluding range only if an archive had been loaded, so the
		/// no-archive case with nothing cached costs no reload.
		/// </summary>
		private void OnGetArchiveData(object sender, EventArgs e)
		{
			if ((cbArchiveDays.SelectedItem is ArchiveDays days))
			{
				if (days.IncludeArchived || _archivedNotifications != null)
				{
					_archivedNotifications = days.IncludeArchived ? UserNotificationList.GetArchived(days.Date) : null;
					ReloadNotifications();
				}
			}
		}

		/// <summary>
		/// Loads the condition types, which Body_DoubleClick and Save need, and the organisation's
		/// rules. It then replaces the cache and grid rows and leaves edit mode.
		/// </summary>
		private void ReloadRules()
		{
			_conditionTypeList = Objects.Business.Notifications.NotificationConditionTypeList.GetByClientVersion();
			var rules = NotificationRules.Get(_origanizationId);

			_rules.Clear();
			_rules.AddRange(rules.ToArray());

			dgvRules.Rows.Clear();
			foreach (var r in _rules)
			{
				AddRuleRow(r);
			}
			SetControlsEnabled(false);
		}

		/// <summary>
		/// The row gets its values before it joins the grid: Mono's Rows.Add(values) adds an empty row first, whose
		/// RowEnter then finds no rule id.
		/// </summary>
		private void AddRuleRow(NotificationRule rule)
		{
			var row = new DataGridViewRow();
			row.CreateCells(dgvRules, rule.Enabled, rule.Name, rule.Id, rule.OrderIndex);
			dgvRules.Rows.Add(row);
		}

		/// <summary>
		/// As AddRuleRow: Mono's Rows.Add(values) adds an empty row first, and on a grid already shown makes it the current row,
		/// whose RowEnter then finds no notification (the acknowledged grid's threw on its empty "is archived" cell, the row left blank).
		/// </summary>
		private static int AddNotificationRow(DataGridView grid, params object[] values)
		{
			// Returns the new row's index, which ReloadNotifications uses to set the height of
			// multi-line rows.
			var row = new DataGridViewRow();
			row.CreateCells(grid, values);
			return grid.Rows.Add(row);
		}

		/// <summary>
		/// The browser builds a new document on each write, so the double-click handler is attached
		/// again to every link each time a document completes.
		/// </summary>
		private void WbRuleDescription_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			if (wbRuleDescription.Document != null)
			{
				foreach (HtmlElement link in wbRuleDescription.Document.Links)
				{
					link.DoubleClick += Body_DoubleClick;
				}
			}
		}

		/// <summary>
		/// Writes a formatted html page to our Rule Description webbrowser
		/// </summary>
		/// <param name="html">The Text and embeded html</param>
		private void WriteHtml(string html)
		{
			// Fragments not starting with "<html" are wrapped in a page with black text and blue
			// links; a full page is written as given.
			if (!html.StartsWith("<html"))
			{
				html = "<html><body TEXT=BLACK LINK=BLUE VLINK=BLUE ALINK=BLUE>" + html + "</body></html>";
			}
			// Navigating to about:blank makes sure a Document exists before OpenNew and Write use
			// it, where the browser has an engine: Mono's WebBrowser without one has no Document (nothing shown).
			wbRuleDescription.Navigate("about:blank");
			if (wbRuleDescription.Document == null) return;
			wbRuleDescription.Document.OpenNew(false);
			wbRuleDescription.Document.Write(html);
			wbRuleDescription.Refresh();
		}

		/// <summary>
		/// Switches between browsing and editing: in edit mode only Save and Cancel work, and the
		/// rule grid and New Rule are locked. Delete also needs at least one rule row.
		/// </summary>
		private void SetControlsEnabled(bool editing)
		{
			btnApply.Enabled = editing;
			btnCancel.Enabled = editing;
			btnDelete.Enabled = !editing && dgvRules.Rows.Count > 0;
			dgvRules.Enabled = !editing;
			btnNewRule.Enabled = !editing;
			_isEditing = editing;
		}

		/// <summary>
		/// When an html hyperlink is double-clicked, it opens the editor
		/// for the rule value it links to.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Body_DoubleClick(object sender, HtmlElementEventArgs e)
		{
			string paramName = string.Empty;
			string linkUrlText = "";

			if (sender is HtmlElement linkElement)
			{
				// Links are written as about: URLs, so the prefix is stripped, leaving "blank" for
				// empty links or "@Param-Type=value" or "Type=value".
				linkUrlText = linkElement.GetAttribute("href").Replace("about:", "");
			}

			if (linkUrlText.Equals("blank"))
			{
				return;
			}
			// What value is being return to change?
			if (linkUrlText.StartsWith("@"))
			{
				// Split off the parameter name
				paramName = linkUrlText.Split('-')[0];
				linkUrlText = linkUrlText.Substring(paramName.Length + 1);
			}

			var conditionTypeName = linkUrlText.Split('=')[0];

			// Get the rest of the string and replace our reserved characters 
			// to avoid errors when they are used within the DOCType tag of our srt object.
			var conditionValue = linkUrlText.Substring(conditionTypeName.Length + 1);

			// Fill in the spaces and special characters
			conditionValue = conditionValue.Replace("%20", " ");
			// These three replacements undo the percent-encoding of a space, a pipe and the Φ
			// separator; other encoded characters are passed on unchanged.
			conditionValue = conditionValue.Replace("%7C", "|");
			conditionValue = conditionValue.Replace("%CE%A6", "Φ");


			// Find the condition type we are being asked to edit
			var conditionType = _conditionTypeList.Find(conditionTypeName);
			// A type not in the list loaded by ReloadRules cannot be edited, and the user is told
			// so.
			if (conditionType == null)
			{
				MessageBoxOK.ShowMessageBox("Unknown Editor Request", "Your version of GalsaNex does not support this template type: " + conditionTypeName, ParentForm);
				return;
			}
			conditionType.ValueParamName = paramName;
			OpenEditor(conditionType, conditionValue, paramName);
		}

		/// <summary>
		/// Opens the dialog for the condition's editor type. Each dialog edits SelectedRule in
		/// place; after OK, edit mode is entered only if the rule's HTML now differs from the
		/// baseline clone, and the browser is rewritten from it. Editor types not listed here do
		/// nothing.
		/// </summary>
		private void OpenEditor(
			Objects.Business.Notifications.NotificationConditionTypeInfo conditionType,
			string conditionValue,
			string valueParamName)
		{
			switch (conditionType.EditorType)
			{
				case Objects.Business.Notifications.NotificationEditorType.Factor:
				case Objects.Business.Notifications.NotificationEditorType.Enumeration:
				case Objects.Business.Notifications.NotificationEditorType.Frequency:
				case Objects.Business.Notifications.NotificationEditorType.Hours:
				case Objects.Business.Notifications.NotificationEditorType.Location:
				case Objects.Business.Notifications.NotificationEditorType.Minutes:
				case Objects.Business.Notifications.NotificationEditorType.PrnReason:
					using (var dialog = new NotificationParameterEditorDialog(SelectedRule, conditionType, valueParamName, wbRuleDescription.Document, conditionValue))
					{
						if (dialog.ShowDialog() == DialogResult.OK)
						{
							SetControlsEnabled(_unchangedSelectedRule.HtmlDescription != SelectedRule.HtmlDescription);

							// html embeded link returns value
							WriteHtml(SelectedRule.HtmlDescription);
						}
					}
					break;

				case Objects.Business.Notifications.NotificationEditorType.Role:
					// Among Role conditions, only the one named "Recipient" gets the user, role
					// and team dialog, built under ExecuteLongOperation; other Role conditions use
					// the value-list editor.
					if (string.Equals(conditionType.Name, "Recipient"))
					{
						using (var dialog = this.ExecuteLongOperation(() => new NotificationUserRoleTeamDialog(SelectedRule, conditionType, wbRuleDescription.Document, conditionValue, _origanizationId)))
						{
							if (dialog.ShowDialog() == DialogResult.OK)
							{
								SetControlsEnabled(_unchangedSelectedRule.HtmlDescription != SelectedRule.HtmlDescription);

								// html embeded link returns value
								WriteHtml(SelectedRule.HtmlDescription);
							}
						}

						break;
					}
					using (var dialog = new NotificationValueListEditorDialog(SelectedRule, conditionType, wbRuleDescription.Document, conditionValue, _origanizationId))
					{
						if (dialog.ShowDialog() == DialogResult.OK)
						{
							SetControlsEnabled(_unchangedSelectedRule.HtmlDescription != SelectedRule.HtmlDescription);

							// html embeded link returns value
							WriteHtml(SelectedRule.HtmlDescription);
						}
					}
					break;
				case Objects.Business.Notifications.NotificationEditorType.Vital:

					using (var dialog = new Controls.Notifications.NotificationVitalEditorDialog(SelectedRule, conditionType, valueParamName, wbRuleDescription.Document, conditionValue))
					{
						if (dialog.ShowDialog() == DialogResult.OK)
						{
							SetControlsEnabled(_unchangedSelectedRule.HtmlDescription != SelectedRule.HtmlDescription);

							// html embeded link returns value
							WriteHtml(SelectedRule.HtmlDescription);
						}
					}
					break;

				// This editor type has no dialog, so it throws.
				case Objects.Business.Notifications.NotificationEditorType.Configuration:
					throw new Exception("Editor has not been created for this type");
			}
		}

		/// <summary>
		/// Finds the rule by the hidden Id column, which holds a Guid for every row AddRuleRow
		/// creates. Setting SelectedRule takes a new baseline clone on every row change.
		/// </summary>
		private void dgvRules_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			var ruleGuid = (Guid)dgvRules.Rows[e.RowIndex].Cells["Id"].Value;
			SelectedRule = _rules.FirstOrDefault(r => r.Id == ruleGuid);
			if (SelectedRule != null)
			{
				WriteHtml(SelectedRule.HtmlDescription);
			}
		}

		/// <summary>
		/// The checkbox column is not committed through editing: the cell is toggled by hand, and
		/// the rule is saved at once. The saved result becomes SelectedRule, which updates the
		/// cache when its version rises.
		/// </summary>
		private void dgvRules_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == colRuleEnabled.Index && e.RowIndex >= 0)
			{
				bool cellValue = Convert.ToBoolean(dgvRules.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
				dgvRules.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = !cellValue;
				var rule = this.SelectedRule;
				rule.Enabled = !cellValue;
				this.SelectedRule = rule.Save();
			}
			wbRuleDescription.Refresh();   // prevents yellow outlining
		}

		/// <summary>
		/// A rename is saved as soon as the cell edit ends, and only when the text really changed.
		/// Edit mode is then left, as the rename is not part of Save or Cancel.
		/// </summary>
		private void dgvRules_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (dgvRules.Columns[e.ColumnIndex].Name == "colRuleName")
			{
				if (SelectedRule.Name != dgvRules.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
				{
					var rule = this.SelectedRule;
					rule.Name = dgvRules.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
					this.SelectedRule = rule.Save();
					SetControlsEnabled(false);
				}
			}
		}

		/// <summary>
		/// Saves the rule first, then removes its stored values and adds those decoded from the
		/// description's links. Deleting first keeps each saved rule's values a copy of its current
		/// links.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			NotificationRule rule = this.SelectedRule;
			this.SelectedRule = rule.Save();

			NotificationRuleValuesDeleteCommand.Execute(SelectedRule.Id, false);
			NotificationRuleValuesAddCommand.Execute(SelectedRule.DecodeHtmlLinks(_conditionTypeList));
			SetControlsEnabled(false);
		}

		private void btnNewRule_Click(object sender, EventArgs e)
		{
			try
			{
				// Templates are fetched again each time the wizard opens; the condition types come
				// from the list loaded by ReloadRules.
				_templates = NotificationTemplateList.Get();

				var wizard = new NotificationRuleWizardDialog(_conditionTypeList, _templates, _organization);

				SetControlsEnabled(false);
				try
				{
					if (wizard.ShowDialog(this) == DialogResult.OK)
					{
						// The new rule joins the cache and the grid, and becoming the current cell
						// makes RowEnter select it and show its description.
						_rules.Add(wizard.SelectedRule);
						AddRuleRow(wizard.SelectedRule);

						var row = dgvRules.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => ((Guid)r.Cells["Id"].Value) == wizard.SelectedRule.Id);
						if (row != null)
						{
							dgvRules.CurrentCell = row.Cells[0];
						}
						dgvRules.Focus();
					}
				}
				finally
				{
					SetControlsEnabled(false);
					wizard.Dispose();
				}
			}
			catch (Exception exception)
			{
				MessageBoxOK.ShowMessageBox("New Notification Rule", "Error #942, Please report this error to GalsaNex support.\r\n" + exception.Message, ParentForm);
			}
		}

		/// <summary>
		/// The working copy gets the baseline's name and HTML, then SelectedRule points at the
		/// baseline, whose setter takes a fresh clone as the next baseline. The browser then shows
		/// the restored description.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			SelectedRule.Name = _unchangedSelectedRule.Name;
			SelectedRule.HtmlDescription = _unchangedSelectedRule.HtmlDescription;
			SelectedRule = _unchangedSelectedRule;
			SelectedRule.CancelEdit();
			WriteHtml(SelectedRule.HtmlDescription);
			SetControlsEnabled(false);
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			const string message = "Are you sure you want to delete this Rule?";
			if (SelectedRule != null && MessageBoxYesNo.ShowMessageBox("Delete Notification Rule", message,ParentForm, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Delete the NotificationRuleValues
				NotificationRuleValuesDeleteCommand.Execute(SelectedRule.Id, true);

				WriteHtml("");
				// Remove it from the user interface
				if (dgvRules.CurrentRow != null)
				{
					dgvRules.Rows.Remove(dgvRules.CurrentRow);
				}
				SetControlsEnabled(false);
			}
		}

		/// <summary>
		/// An empty handler stops the grid from showing its default error dialog for bad cell
		/// values; the same holds for the two handlers below.
		/// </summary>
		private void UnAckNoticeGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		private void AckedNotification_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		private void dgvRules_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		/// <summary>
		/// Lets the host open this control directly on the rules tab.
		/// </summary>
		public void DisplayRulesTab()
		{
			MainTabCollection.SelectedPage = NotificationRuleManagerTab;
		}
	}
}
