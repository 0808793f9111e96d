/*
 * Lists transaction log entries for a chosen time window and shows the selected entry's details in
 * a text box that can be copied. Show stores the service address and local flag before selecting
 * the first range, because Refresh reads them. Preset ranges set both pickers and fetch at once,
 * while the last item only reveals the pickers and waits for the Refresh button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GalsaNex.Pharmacy.DataInterface;
using GalsaNex.Pharmacy.DataInterface.ServiceCommands;
using GalsaNex.Pharmacy.DataInterface.ServiceCommands.Handlers;


namespace GalsaNexPharmacyAdmin.Forms
{
	public partial class TransactionLogViewer : DortaRex.GalsaNex.Controls.BaseForms.SkinnedFormBase
	{
		private string _serviceUri;
		private bool _isLocal;
		private DataUploadLogDetail _detailDlg;

		public TransactionLogViewer()
		{
			InitializeComponent();
		}

		public void Show(Form parentForm, string destUri, bool isLocal)
		{
			_serviceUri = destUri;
			_isLocal = isLocal;

			this.Show(parentForm);
			// Changing the index raises SelectedIndexChanged, which loads the first preset range.
			cboTimeRange.SelectedIndex = 0;
		}

		private void cboTimeRange_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboTimeRange.SelectedIndex >= 0)
			{
				if (cboTimeRange.SelectedIndex == cboTimeRange.Items.Count - 1)
				{
					//  selected custom time range
					pnlTimeRange.Visible = true;
				}
				else
				{
					pnlTimeRange.Visible = false;
					// Hours per preset, indexed by combo position; for example, "Last 12 Hours" at
					// index 1 sets the start to now minus 12 hours.
					int[] rangeValues = new int[] { 6, 12, 24, 48, 168 };
					dpStart.Value = DateTime.Now.AddHours(-rangeValues[cboTimeRange.SelectedIndex]);
					// Midnight at the start of tomorrow, so the window covers the rest of today.
					dpEnd.Value = DateTime.Today.AddDays(1.0);
					Refresh();
				}
			}
		}

		private void Refresh()
		{
			try
			{
				Cursor = Cursors.WaitCursor;

				GetTransactionLogCommand command = new GetTransactionLogCommand(_serviceUri);
				command.StartDate = dpStart.Value;
				command.EndDate = dpEnd.Value;

				// Local mode runs the command in process; otherwise it goes to the service with a
				// 30,000 ms timeout.
				GetTransactionLogReply reply = (_isLocal)
					? LocalCommandHandler.HandleCommand(command)
					: command.SendReceive<GetTransactionLogReply>(30 * 1000, true);

				lvwLog.Items.Clear();
				lvwLog.SuspendLayout();

				foreach (TransactionLogEntry entry in reply.LogEntries)
				{
					// Inserting each entry at index 0 reverses the reply order, so the last entry
					// returned ends up on top.
					ListViewItem newItem = lvwLog.Items.Insert(0, "");
					DisplayLogEntry(entry, newItem);
				}
			}
			catch (Exception ex)
			{
				DortaRex.GalsaNex.Controls.Forms.ExceptionDialog.DisplayException(ex, this);
			}
			finally
			{
				Cursor = Cursors.Default;
				lvwLog.ResumeLayout();
			}
		}

		private void DisplayLogEntry(TransactionLogEntry entry, ListViewItem newItem)
		{
			newItem.Text = entry.StartTime.ToString("M/d/yy HH:mm:ss");
			// Zero decimals, so a 2.6 second entry shows "3 sec".
			newItem.SubItems.Add(String.Format("{0:0} sec", entry.EndTime.Subtract(entry.StartTime).TotalSeconds));
			newItem.SubItems.Add(entry.LogType);
			newItem.SubItems.Add(entry.RecordId);
			newItem.SubItems.Add(entry.Title);
			newItem.SubItems.Add(entry.Details);

			if (!entry.Success)
			{
				// DisplaySelected copies this color and bold font into the details box.
				newItem.ForeColor = Color.Red;
				newItem.Font = new Font(newItem.Font, FontStyle.Bold);
			}
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			this.Refresh();
		}

		private void DisplaySelected()
		{
			if (lvwLog.SelectedItems.Count > 0)
			{
				ListViewItem selItem = lvwLog.SelectedItems[0];
				txtDetails.Font = selItem.Font;
				txtDetails.ForeColor = selItem.ForeColor;
				txtDetails.BackColor = selItem.BackColor;

				if (selItem.SubItems.Count > 1)
				{
					// Index 5 is the zero-width Details column.
					String details = selItem.SubItems[5].Text;
					// Collapsing CRLF to CR first lets the next step turn every CR into CRLF
					// without doubling existing pairs.
					details = details.Replace("\r\n", "\r");
					details = details.Replace("\r", "\r\n");

					txtDetails.Text = details;
				}
				else
				{
					txtDetails.Text = selItem.Text;
				}
			}
			else
			{
				txtDetails.Text = "";
			}
		}

		private void btnCopyToClipboard_Click(object sender, EventArgs e)
		{
			Clipboard.SetText(txtDetails.Text);
		}

		private void lvwLog_SelectedIndexChanged(object sender, EventArgs e)
		{
			DisplaySelected();
		}
	}
}
