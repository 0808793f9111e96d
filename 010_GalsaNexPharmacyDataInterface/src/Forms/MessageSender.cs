/*
 * Windows form for manually testing a socket endpoint given by host and port, with three actions:
 * a connect-only test, one pasted message, or a whole file handed to HL7TestMessageSender. Every
 * button handler first clears the log and the result list. StartAction stores a label in
 * _currentAction, and each later CompleteAction line is printed under that label. File runs report
 * back through BeforeSend and AfterReceive events, which may arrive off the UI thread.
 */
using System;
using System.Windows.Forms;
using GalsaNex.Pharmacy.DataInterface.Util;

namespace GalsaNex.Pharmacy.DataInterface.Forms {
	public partial class MessageSender : Form {
		/// <summary>
		/// Holds the sender for the file run started by btnProcessFile; each new run replaces it
		/// with a fresh instance.
		/// </summary>
		private HL7TestMessageSender _msgSender;

		public MessageSender() {
			InitializeComponent();
		}

		private SocketClient CreateClient() {
			// The port text is parsed here, so a non-numeric port throws inside the callers' try
			// blocks and is logged as a failed action.
			return new SocketClient(txtIP.Text, int.Parse(txtPort.Text));
		}

		private void btnConnect_Click(object sender, EventArgs e) {
			ClearLog();
			StartAction("Connect Test");

			try {
				using (var client = CreateClient()) {
					Log($"Connecting to {txtIP.Text} Port {txtPort.Text}...");
					client.Connect();
					Log("Disconnecting...");
					client.Disconnect();
				}
				CompleteAction(true, "Connect Successful");
			}
			catch (Exception ex) {
				CompleteAction(false, "", error: ex.Message);
			}
		}

		private string _currentAction = null;

		public void ClearLog() {
			txtLog.Text = "";
			lstOutput.Items.Clear();
		}

		public void StartAction(string actionDesc) {
			Log("Starting " + actionDesc + "...");
			this._currentAction = actionDesc;
		}

		public void UpdateAction(string status) {
			Log(status + "...");
		}

		public void CompleteAction(bool success, string completionText, string completionData = null, string error = null) {
			// The line shows the label stored by the last StartAction call, then COMPLETED or
			// FAILED, then any error text.
			Log($"{_currentAction} {(success ? "COMPLETED" : "FAILED")} {error}");
		}

		void Log(string msg) {
			txtLog.Text += $"[{DateTime.Now:HH:mm:ss.fff}] - {msg}" + "\r\n";
		}

		private void btnSendMessage_Click(object sender, EventArgs e) {
			ClearLog();
			using (MessagePrompt msgPrompt = new MessagePrompt())
			if (msgPrompt.ShowDialog(this) == DialogResult.OK) {
				if (!string.IsNullOrEmpty(msgPrompt.Message)) {
					StartAction("Message Test");

					try {
						using (var client = CreateClient()) {
							Log($"Connecting to {txtIP.Text} Port {txtPort.Text}...");
							client.Connect();
							Log("Sending Message...");
							// When the checkbox is set, the message is ended with the FS control
							// character (0x1C) before it is sent.
							string fs = '\u001C'.ToString();
							client
									.SendReceive(msgPrompt.Message + (chkRequireFS.Checked ? fs : ""),
											10000);
							Log("Disconnecting...");
							client.Disconnect();
						}
						CompleteAction(true, "Message Successful");
					}
					catch (Exception ex) {
						CompleteAction(false, "", error: ex.Message);
					}
				}
			}
		}

		private void btnProcessFile_Click(object sender, EventArgs e) {
			ClearLog();
			using (OpenFileDialog fileDialog = new OpenFileDialog())
			if (fileDialog.ShowDialog(this) == DialogResult.OK) {
			    _msgSender = new HL7TestMessageSender(fileDialog.FileName) {
					ConnectEachMessage = chkDisconnect.Checked,
					TerminationCharacter = chkRequireFS.Checked ? (char?) '\u001C' : null,
					SendChunkSize = chkSendChunks.Checked ? 100 : (int?) null,
					MultiThreaded = chkMultiThread.Checked
				};
			    _msgSender.BeforeSend += msgSender_BeforeSend;
				_msgSender.AfterReceive += msgSender_AfterReceive;
				try {
					_msgSender.Start(txtIP.Text, int.Parse(txtPort.Text), 1000);
				}
				catch (Exception ex) {
					CompleteAction(false, "", error: ex.Message);
				}
			}
		}

		void msgSender_AfterReceive(HL7TestMessageSender sender, string msg, string error) {
			if (InvokeRequired) {
				// Events may be raised on a worker thread, so the handler re-posts itself with
				// BeginInvoke and touches the log controls only on the UI thread.
				BeginInvoke(new HL7TestMessageSender.OnMessageEvent(msgSender_AfterReceive), sender, msg, error);
				return;
			}
			StartAction($"MSG {sender.MessageNumber:000}");
			if (!string.IsNullOrEmpty(error)) {
				Log($"ERROR: {error}");
				return;
			}
			Log($"Recieved: {msg}");
		}

		void msgSender_BeforeSend(HL7TestMessageSender sender, string msg, string error) {
			if (InvokeRequired) {
				BeginInvoke(new HL7TestMessageSender.OnMessageEvent(msgSender_BeforeSend), sender, msg, error);
				return;
			}
			// Logs the outcome under the label set by the previous AfterReceive, then logs the
			// outgoing text; an empty or null error counts as success.
			CompleteAction(string.IsNullOrEmpty(error), $"MSG {sender.MessageNumber:000}", msg, error);
			Log($"Sent: {msg}");
		}

	}
}
