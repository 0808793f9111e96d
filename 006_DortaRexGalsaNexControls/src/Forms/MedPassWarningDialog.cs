/*
 * Shows a modal warning before a med pass is recorded when an administration breaks a wait-time or
 * dosage rule. The public ShowMessageBox overloads all pass through one private overload. It
 * builds the dialog, fills the labels for the warning type and optionally shows a reason box that
 * must be filled in. It then shows the dialog modally, copies out the reason and disposes it. For
 * the 24-hour maximum case, ProccessGivenDosages queries the last day of administrations to work
 * out when more can be given.
 */
using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Localization;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.AdminResults;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;


namespace DortaRex.GalsaNex.Controls.Forms
{
	public class MedPassWarningDialog : DortaRex.GalsaNex.Controls.BaseForms.SkinnedFormBase
	{
		private const string WAIT_BETWEEN_DOSES = "You must wait {0} between doses of";
		private const string WAIT_BETWEEN_ADMINS = "You must wait {0} between Admins of";
		private const string LAST_GIVEN = "It was last given {0} ago";

		private const string INCORRECT_PRN_AMOUNT = "You are giving {0:G29} {1}";
		private const string INCORRECT_PRN_AMOUNT_RANGE = "Which is outside the recommended range of " + "{0:G29} to {1:G29} {2}";

		private const string NOT_EXCEED_IN_24_HOURS = "You are not to exceed {0:G29} {1} in a 24 hour period for";
		private const string CAN_GIVE_NO_SOONER = "You can give up to {0:G29} {1} no sooner than";
		/// <summary>
		/// {0} is the amount allowed now, {2} the amount allowed later, and {1} is the unit shared
		/// by both lines.
		/// </summary>
		private const string CAN_GIVE_NOW_AND_NO_SOONER = "You can give up to {0:G29} {1} now \n or \n" + "You can give up to {2:G29} {1} no sooner than";

		public MedPassWarningDialog()
		{
			InitializeComponent();
		}

		public string Reason
		{
			get { return txtReason.Text; }
		}

		public bool RequireReason { get; private set; }


		/// <summary>
		/// Always shows the reason box; requireReason only decides whether OK starts disabled and
		/// waits for text.
		/// </summary>
		public static DialogResult ShowMessageBox(TreatmentAdminResult result, Form parentForm, UserWarningType type, bool requireReason, out string reason)
		{
			return ShowMessageBox(result, parentForm, type, true, requireReason, out reason);
		}


		public static DialogResult ShowMessageBox(PickListItem pickItem, Form parentForm, UserWarningType type, bool requireReason, out string reason)
		{
			return ShowMessageBox(pickItem.CreateAdminResult(), parentForm, type, true, requireReason, out reason);
		}

		/// <summary>
		/// Shows no reason box, and the reason text is thrown away.
		/// </summary>
		public static DialogResult ShowMessageBox(PickListItem pickItem, Form parentForm, UserWarningType type)
		{
			string reason;
			return ShowMessageBox(pickItem.CreateAdminResult(), parentForm, type, false, false, out reason);
		}


		private static DialogResult ShowMessageBox(TreatmentAdminResult adminResult, Form parentForm, UserWarningType type, bool showReasonBox, bool requireReason, out string reason)
		{
			MedPassWarningDialog dlg = new MedPassWarningDialog();

			dlg.RequireReason = requireReason;
			// When a reason is required, OK stays disabled until the TextChanged handler below
			// sees non-blank text.
			dlg.btnOK.Enabled = !requireReason;

			dlg.picIcon.Image = MessageBoxOK.GetMessageIconAndPlaySound(MessageBoxIcon.Warning);
			dlg.Caption = "Confirm $(Med Pass)";
			dlg.lblOrderTitle.Text = adminResult.Title;

			switch (type)
			{
				case UserWarningType.MinTimeBetweenAdminViolation:

					dlg.lblMessage.Text = string.Format(adminResult.Type != AdminResultTypes.Medication ? WAIT_BETWEEN_ADMINS : WAIT_BETWEEN_DOSES, GetElapsedTimeString(adminResult.MiniumWaitHours));
					// Takes the later of the fallback chain (LastGivenDateTime, then the split
					// time, then AdministeredTime) and the split time, with nulls dropped; at
					// least one must have a value, since Max over an empty sequence throws.
					DateTime lasGiven = (new DateTime?[] { adminResult.LastGivenDateTime ?? adminResult.LastGivenDateTimeForSplits ?? adminResult.AdministeredTime, adminResult.LastGivenDateTimeForSplits }).Where(x => x.HasValue).Select(x => x.Value).Max();
					dlg.lblLastGivenHours.Text = string.Format(LAST_GIVEN, GetElapsedTimeString(lasGiven));
					dlg.lblGivenTime.Text = "at " + lasGiven.ToString(DateFormat.ShortDateTimeFormat);
					break;

				case UserWarningType.DayMaximumDosageExceeding:
					// Falls back from the recorded doses to the minimum PRN dose (PRN orders) or
					// the scheduled dosage, then to 0 when the PRN minimum is null.
					decimal dosesGiven = adminResult.DosesGivenValue ?? (adminResult.IsPRN ? adminResult.MinPRNDosage : adminResult.Dosage) ?? 0;
					dlg.ProccessGivenDosages(adminResult, dosesGiven);
					break;

				case UserWarningType.MaxSingleDosageExceeding:
				case UserWarningType.MinSingleDosageViolation:
					decimal selectedAmount = adminResult.Dosage;
					decimal minAmount = adminResult.MinPRNDosage ?? 0;
					decimal maxAmount = adminResult.MaxPRNDosage ?? 0;

					dlg.lblMessage.Text = string.Format(INCORRECT_PRN_AMOUNT, selectedAmount, adminResult.GiveUnits, minAmount, maxAmount);
					dlg.lblLastGivenHours.Text = string.Format(INCORRECT_PRN_AMOUNT_RANGE, minAmount, maxAmount, adminResult.GiveUnits);
					dlg.lblGivenTime.Visible = false;
					break;
			}
			dlg.txtReason.Visible = showReasonBox;
			// Without the reason box, the minimum height shrinks by 30 and the height by 80, so
			// the empty row takes no space.
			dlg.MinimumSize = new System.Drawing.Size(dlg.MinimumSize.Width, dlg.MinimumSize.Height - (showReasonBox ? 0 : 30));
			dlg.Height -= showReasonBox ? 0 : 80;

			if (showReasonBox & requireReason)
			{
				dlg.txtReason.TextChanged += (s, e) => 
				{
					bool isEmpty = string.IsNullOrWhiteSpace(dlg.txtReason.Text);
					dlg.txtReason.TextBoxElement.Border.ForeColor = isEmpty ? Color.Red : Color.FromArgb(156, 189, 232); 
					dlg.btnOK.Enabled = !isEmpty;
				};
			}

			Base.LocalizeForm(dlg, dlg.TitleBar);
			DialogResult retVal = dlg.ShowDialog(parentForm);
			// Read before Dispose, and read on Cancel too, so callers get whatever was typed.
			reason = dlg.Reason;
			dlg.Dispose();
			return retVal;
		}


		/// <summary>
		/// Works out how much can still be given and when: dosesOver is how far the 24-hour total
		/// would go past the maximum. Past administrations are summed oldest first until they cover
		/// that excess, and 24 hours after that administration the new dose fits. Example: max 8,
		/// given 2 at 08:00 and 4 at 14:00, request 4. dosesOver = 6+4-8 = 2; the 08:00 dose alone
		/// reaches 2, so the time shown is 08:00 the next day.
		/// </summary>
		private void ProccessGivenDosages(TreatmentAdminResult adminResult, decimal dosesValue)
		{
			if (dosesValue > adminResult.Max24HourDosage)
			{
				dosesValue = adminResult.Max24HourDosage;
			}

			DateTime now = DateTime.Now;
			DateTime yesterday = now.AddDays(-1);

			decimal dosesOver = ((adminResult.GivenForLast24Hours + dosesValue) - adminResult.Max24HourDosage);

			// The query is deferred, so the Sum and the loop below each re-run the filter, sort
			// and projection.
			var administrations = TreatmentResultList.Get(adminResult.TreatmentId, yesterday, now, true).
				Where(x => x.AdministeredTime >= yesterday).OrderBy(x => x.AdministeredTime).
				Select(x => new System.Tuple<DateTime, decimal>(x.AdministeredTime, x.DosesGiven ?? x.ScheduledDosage));

			decimal totalGiven = administrations.Sum(x => x.Item2);
			decimal totalRough = 0;


			// Stays at one day from now if the running total never reaches dosesOver.
			DateTime give24HourLastAdminChange = now.AddDays(1);
			foreach (var xx in administrations)
			{
				totalRough += xx.Item2;
				if (totalRough >= dosesOver)
				{
					give24HourLastAdminChange = xx.Item1.AddDays(1);
					break;
				}
			}

			// A zero dose is replaced by what the walk covered beyond the excess. Example: excess
			// 2 and running total 3 gives 1.
			if (dosesValue <= 0M)
			{
				dosesValue = totalRough - dosesOver;
			}

			lblMessage.Text = string.Format(NOT_EXCEED_IN_24_HOURS, adminResult.Max24HourDosage, adminResult.GiveUnits);

			// Uses the sum of the queried administrations, not GivenForLast24Hours, to decide
			// whether anything can be given right now.
			decimal maxMinusTotalGiven = adminResult.Max24HourDosage - totalGiven;

			if (maxMinusTotalGiven <= 0M)
			{
				lblLastGivenHours.Text = string.Format(CAN_GIVE_NO_SOONER, dosesValue, adminResult.GiveUnits);
			}
			else
			{
				lblLastGivenHours.Text = string.Format(CAN_GIVE_NOW_AND_NO_SOONER, maxMinusTotalGiven, adminResult.GiveUnits, dosesValue);
			}

			lblGivenTime.Text = "at " + give24HourLastAdminChange.ToString(DateFormat.ShortDateTimeFormat);
		}

		/// <summary>
		/// Above one hour, shows whole hours plus the minute part. Example: 90 minutes elapsed
		/// gives "1 hours 30 minutes"; otherwise only the minute part is shown.
		/// </summary>
		private static string GetElapsedTimeString(DateTime lastGiven)
		{
			TimeSpan elapsedTime = DateTime.Now.Subtract(lastGiven);
			if (elapsedTime.TotalHours > 1)
			{
				return string.Format("{0} hours {1} minutes", (int)elapsedTime.TotalHours, elapsedTime.Minutes);
			}

			return string.Format("{0} minutes", elapsedTime.Minutes);
		}

		/// <summary>
		/// Fractional hours become minutes: 2.0 gives "2 hours", 0.5 gives "30 minutes", 1.75 gives
		/// "1 hours 45 minutes"; null or negative gives an empty string.
		/// </summary>
		private static string GetElapsedTimeString(decimal? hours)
		{
			//Time represents hours. 0.50 = 30 minutes
			int timeCheck = 1;
			if (!hours.HasValue || hours.Value < 0)
			{
				return "";
			}

			int timeToNumber = (int)hours.Value;
			if (timeToNumber == hours.Value)
			{
				return string.Format("{0} hours", timeToNumber);
			}

			if (hours < timeCheck)
			{
				int inmintues = (int)(hours * 60);
				return string.Format("{0} minutes", inmintues);
			}

			return string.Format("{0} hours {1} minutes", timeToNumber, (int)((hours - timeToNumber) * 60));
		}

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;
		protected RadButton btnOK;
		protected RadButton btnCancel;
		private PictureBox picIcon;
		private TableLayoutPanel pnlMain;
		private Label lblConfirm;
		private Label lblGivenTime;
		private Label lblLastGivenHours;
		private Label lblOrderTitle;
		private Label lblMessage;
		private RadTextBox txtReason;
		private TableLayoutPanel pnlBottom;

		/// <summary>
		/// Stacks message, order title, last-given text, time, confirmation and reason box in
		/// pnlMain rows 0 to 5. OK and Cancel carry DialogResult values, so either click closes the
		/// modal dialog with that result.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new Telerik.WinControls.UI.RadButton();
			this.btnCancel = new Telerik.WinControls.UI.RadButton();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.pnlMain = new System.Windows.Forms.TableLayoutPanel();
			this.lblConfirm = new System.Windows.Forms.Label();
			this.lblGivenTime = new System.Windows.Forms.Label();
			this.lblLastGivenHours = new System.Windows.Forms.Label();
			this.lblOrderTitle = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.txtReason = new Telerik.WinControls.UI.RadTextBox();
			this.pnlBottom = new System.Windows.Forms.TableLayoutPanel();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.picIcon);
			this.contentPanel.Controls.Add(this.pnlMain);
			this.contentPanel.Controls.Add(this.pnlBottom);
			this.contentPanel.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnCancel.Location = new System.Drawing.Point(393, 3);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(84, 25);
			this.btnCancel.TabIndex = 18;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnOK.Location = new System.Drawing.Point(287, 3);
			this.btnOK.Name = "btnSave";
			this.btnOK.Size = new System.Drawing.Size(84, 25);
			this.btnOK.TabIndex = 17;
			this.btnOK.Text = "OK";
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			// 
			// picIcon
			// 
			this.picIcon.Image = global::DortaRex.GalsaNex.Controls.Properties.Resources.Warning;
			this.picIcon.Location = new System.Drawing.Point(6, 6);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(32, 32);
			this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picIcon.TabIndex = 7;
			this.picIcon.TabStop = false;
			// 
			// pnlMain
			// 
			this.pnlMain.ColumnCount = 1;
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnlMain.Controls.Add(this.lblMessage, 0, 0);
			this.pnlMain.Controls.Add(this.lblConfirm, 0, 4);
			this.pnlMain.Controls.Add(this.lblGivenTime, 0, 3);
			this.pnlMain.Controls.Add(this.lblLastGivenHours, 0, 2);
			this.pnlMain.Controls.Add(this.lblOrderTitle, 0, 1);
			this.pnlMain.Controls.Add(this.txtReason, 0, 5);
			this.pnlMain.Location = new System.Drawing.Point(44, 7);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.RowCount = 6;
			this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.pnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlMain.TabIndex = 8;
			// 
			// lblConfirm
			// 
			this.lblConfirm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblConfirm.Location = new System.Drawing.Point(3, 129);
			this.lblConfirm.Name = "lblConfirm";
			this.lblConfirm.Size = new System.Drawing.Size(458, 30);
			this.lblConfirm.TabIndex = 5;
			this.lblConfirm.Text = "Cancel, or click OK to give it anyway.";
			this.lblConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblGivenTime
			// 
			this.lblGivenTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblGivenTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGivenTime.ForeColor = System.Drawing.Color.Blue;
			this.lblGivenTime.Location = new System.Drawing.Point(3, 97);
			this.lblGivenTime.Name = "lblGivenTime";
			this.lblGivenTime.Size = new System.Drawing.Size(458, 32);
			this.lblGivenTime.TabIndex = 4;
			this.lblGivenTime.Text = "MM/dd/yyyy hh:mm AM/PM";
			this.lblGivenTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLastGivenHours
			// 
			this.lblLastGivenHours.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblLastGivenHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLastGivenHours.Location = new System.Drawing.Point(3, 62);
			this.lblLastGivenHours.MinimumSize = new System.Drawing.Size(0, 35);
			this.lblLastGivenHours.Name = "lblLastGivenHours";
			this.lblLastGivenHours.Size = new System.Drawing.Size(458, 35);
			this.lblLastGivenHours.TabIndex = 3;
			this.lblLastGivenHours.Text = LAST_GIVEN;
			this.lblLastGivenHours.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblOrderTitle
			// 
			this.lblOrderTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblOrderTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOrderTitle.ForeColor = System.Drawing.Color.Blue;
			this.lblOrderTitle.Location = new System.Drawing.Point(3, 30);
			this.lblOrderTitle.AutoSize = true;
			this.lblOrderTitle.MinimumSize = new System.Drawing.Size(0, 32);
			this.lblOrderTitle.Name = "lblOrderTitle";
			this.lblOrderTitle.Size = new System.Drawing.Size(458, 32);
			this.lblOrderTitle.TabIndex = 2;
			this.lblOrderTitle.Text = "Order Title";
			this.lblOrderTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMessage
			// 
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMessage.Location = new System.Drawing.Point(3, 0);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(458, 30);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "You must wait {0} hours between doses of";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtNotes
			// 
			this.txtReason.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtReason.NullText = "Please provide a reason.";
			this.txtReason.AcceptsReturn = true;
			this.txtReason.AcceptsTab = true;
			this.txtReason.Multiline = true;
			this.txtReason.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtReason.Location = new System.Drawing.Point(123, 477);
			this.txtReason.Name = "txtNotes";
			this.txtReason.Size = new System.Drawing.Size(396, 43);
			this.txtReason.TabIndex = 34;
			this.txtReason.Visible = false;
			// 
			// pnlBottom
			// 
			this.pnlBottom.AutoSize = true;
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.ColumnCount = 4;
			this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(350, 37);
			this.pnlBottom.Padding = new System.Windows.Forms.Padding(3);
			this.pnlBottom.TabIndex = 0;
			this.pnlBottom.RowCount = 1;
			this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlBottom.Controls.Add(this.btnOK, 2, 0);
			this.pnlBottom.Controls.Add(this.btnCancel, 3, 0);

			// 
			// MedPassMinimumWaitDialog
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.Caption = "Confirm PRN Selection";
			this.ClientSize = new System.Drawing.Size(500, 330);
			this.MinimumSize = new System.Drawing.Size(500, 310);
			this.Name = "MedPassMinimumWaitDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Confirm PRN Selection";
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
