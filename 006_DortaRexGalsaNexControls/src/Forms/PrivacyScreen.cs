using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Offline;

namespace DortaRex.GalsaNex.Controls.Forms
{
	/// <summary>
	/// Looks like a login screen, but it isn't.
	/// </summary>
	public class PrivacyScreen : SplashFrm
	{
		/// <summary>
		/// Created lazily on first use. All callers share one hidden-form list and lock state.
		/// </summary>
		private static PrivacyScreen _instance;

		/// <summary>
		/// Starts with an empty handler, so it can be raised without a null check.
		/// </summary>
		public event EventHandler OnLogoutClick = (sender, args) => { };

		private List<Form> HiddenForms;
		private Form ActiveForm;
		private bool privacyIsActive;
		private System.ComponentModel.IContainer components;

		#region .ctor

		private PrivacyScreen()
		{
			InitializeComponent();
		}

		public static PrivacyScreen Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new PrivacyScreen();
				}

				return _instance;
			}
		}

		public bool IsLocked
		{
			get { return privacyIsActive; }
		}

		#endregion

		#region Privacy

		private void HideForm(Form form)
		{
			// Forms are only collected while locked. LoadFormHandler routes forms opened during a
			// lock through here, so they are hidden as well.
			if (privacyIsActive)
			{
				if (HiddenForms == null)
				{
					HiddenForms = new List<Form>();
				}

				// Forms that were already invisible are not recorded, so unlocking won't show
				// them.
				if (form.Visible) // only perserve the forms that are visible. Fix bugzilla 19077
				{
					if (form.Modal)
					{
						// If it's a modal form, you can't just hid it because it's blocking other windows from being used, so you reposition the form to a unreachable x,y window
						// Ideally there is a more elegant solution, but this is a well used one.
						form.Location = new Point((short.MinValue + form.Location.X), (short.MinValue + form.Location.Y));
					}
					else
					{
						// Is not a modal form, so just hide it.
						form.Hide();
					}
					HiddenForms.Add(form);
				}

				if (form.ContainsFocus) //Remember active form
				{
					ActiveForm = form;
				}
			}
		}

		private DialogResult Login()
		{
			return new AccessLoginDialog()
			{
				StartPosition = FormStartPosition.CenterScreen,
				EnableOfflineOptionDisplay = EnvironmentInfo.FeatureList.Offline && OfflineMonitor.OfflineSupported
			}.ShowReEnteringDialog();
		}

		public void Lock()
		{
			lock (this)
			{
				privacyIsActive = true;

				for (int i = 0; i < Application.OpenForms.Count; i++)
				{
					HideForm(Application.OpenForms[i]);
				}

				// show privacy screen.
				Show();
				// Adds the Hided flag and keeps the other state bits. ShowAll replaces the whole
				// state with Running.
				IdleScreenMonitor.Instance.CurrentState = IdleScreenMonitor.Instance.CurrentState | IdleScreenMonitor.StateType.Hided;
			}
		}

		private void ShowForm(Form form)
		{
			if (!form.IsDisposed)
			{
				if (form.Modal)
				{
					// For models forms, it re-repositions the form back to its original xy window location and it is good to go.
					form.Location = new Point(form.Location.X + short.MaxValue + 1, form.Location.Y + short.MaxValue + 1);
				}
				else
				{
					form.Show();
				}

				form.Activate(); //Restore active form
			}

		}

		public bool Unlock()
		{
			DialogResult re = Login();
			// Only OK unlocks. Cancel leaves the screen locked, and Abort raises OnLogoutClick and
			// also stays locked.
			if (re == DialogResult.Cancel) { return false; }
			else if (re == DialogResult.Abort)
			{
				OnLogoutClick(this, EventArgs.Empty);
				return false;
			}
			else if (re == DialogResult.OK)
			{
				ShowAll();
				return true;
			}

			return false;
		}

		private void ShowAll()
		{
			lock (this)
			{
				privacyIsActive = false;
				foreach (Form form in Instance.HiddenForms)
				{
					ShowForm(form);
				}

				Hide();
				// Reset so the next Lock starts with a fresh list.
				HiddenForms = null;
				if (ActiveForm != null)
				{
					ActiveForm.Activate();
				}

				IdleScreenMonitor.Instance.CurrentState = IdleScreenMonitor.StateType.Running;
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// CTRL-H or F12 = Unhide
			if (keyData == (Keys.Control | Keys.H) || keyData == Keys.F12)
			{
				// Ctrl+H, F12 and a mouse click all unhide. The setting decides whether a password
				// is asked first.
				if (ControlsCommon.ALC.RequirePasswordWhenUnhiding)
				{
					Unlock();
				}
				else
				{
					ShowAll();
				}
			}

			return base.ProcessDialogKey(keyData);
		}

		#endregion

		public void LoadFormHandler(object sender, EventArgs e)
		{
			Form newForm = sender as Form;
			if (newForm != null)
			{
				HideForm(newForm);
			}
		}

		protected override void OnSplashFromMouseClick(object sender, MouseEventArgs e)
		{
			if (ControlsCommon.ALC.RequirePasswordWhenUnhiding)
			{
				Unlock();
			}
			else
			{
				ShowAll();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(427, 260);
			this.Name = "PrivacyScreen";
			this.Padding = new Padding(0);
			this.ShowInTaskbar = true;
			this.Text = "GalsaNex";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
