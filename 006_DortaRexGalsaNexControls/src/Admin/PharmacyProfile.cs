using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Admin
{
	public partial class PharmacyProfile : BaseControls.Base
	{
		private Dictionary<string, string> _dataProviderNames;

		public EventHandler DeleteButtonClicked;
		public EventHandler NewButtonClicked;
		public EventHandler PharmacyChanged;
		/// <summary>
		/// Authorization code as loaded or last saved; Cancel puts it back because this field is
		/// changed outside the binding.
		/// </summary>
		private Guid? _originalWebAuthorizationCode;
		private Objects.Business.Pharmacy _pharmacy = null;

		/// <summary>
		/// Constructs a new Profile control to manage pharamcy information.
		/// </summary>
		public PharmacyProfile()
		{
			InitializeComponent();
			// An empty box is no value (Mono's binding writes each box back as it shows the pharmacy).
			Util.ControlExtensions.TakeEmptyAsNoValue(edServerInstanceName, txtPharmSoftware, txtWebAlias);
			
				// Skips the logged-in user lookup while the designer hosts the control.
				if (!InDesignMode(this))
				{
					// Restrict editing/visibility of Server Processing properties to only
					// those allowed via roles
					if (!UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.ManageInterfaceConfiguration))
					{
						chkIntegratedReordering.Visible = false;
						edServerInstanceName.ReadOnly = true;
						chkEnableServerProcessing.Visible = false;
					}
            }
            
		}

		protected override void OnLoad(EventArgs e)
		{
			chkIsActive.Visible = ShowActiveCheckBox;
			// Parent must be set by load time; New shows only inside a parent named
			// "ProfileContainer".
			editorControl1.NewButtonVisible = Parent.Name.Equals("ProfileContainer");
		}



		#region Properties

		public Objects.Business.Pharmacy Pharmacy
		{
			get { return _pharmacy; }
			set
			{
				// Assigning null only stores it; the fields keep showing the previous pharmacy.
				_pharmacy = value;
				if (_pharmacy != null)
				{
					if (_pharmacy != null)
						bindPharmacy();
				}
			}
		}


	    /// <summary>
	    /// Determines whether or not the IsActive checkbox is visible.  By default this property is
	    /// set to True for instances where the PharmacyProfile is instatiated as part of the
	    /// Administration window and the show/hide of non-active pharmacies in the selection window
	    /// are provided.  When initailized form the Pharmacy Configuration setup window, this 
	    /// property is set to False and is not displayed and the active ManAm that is logged into the 
	    /// session is only one that matters during the configuration process. 
	    /// </summary>
	    public bool ShowActiveCheckBox { get; set; }

	    public Dictionary<string, string> ValidDataProviderNames {
		    get { return _dataProviderNames; }
            set {
                this._dataProviderNames = value;
                // Setting this replaces every interface choice in the combo.
                cboInterface.Items.Clear();
                cboInterface.AddRange(this._dataProviderNames);
            }
	    }


		#endregion

		#region Private methods 

		private void bindPharmacy()
		{
			if (_pharmacy != null && _pharmacy != null)
			{
				this.pharmacyBindingSource.DataSource = _pharmacy;
				picLogo.Image = _pharmacy.CompanyLogo;

				_originalWebAuthorizationCode = _pharmacy.WebServiceAuthorizationGuid;

				// Is ReadOnly or locked?
				this.Enabled = UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.SetupPharmacy);
			}
			else
				ClearForm();
		}

		#endregion

		#region Control event handlers

		private void OnNewButton_Click(object sender, EventArgs e)
		{
			try
			{
				// With no subscriber, adding is reported as a permissions issue.
				if (NewButtonClicked != null)
				{
					Cursor = Cursors.WaitCursor;
					NewButtonClicked(this, new EventArgs());
				}
				else
				{
					Forms.MessageBoxOK.ShowMessageBox
						                   ("Add Pharmacy",
						                    "You may not have permissions set that allow you to add a new Pharmacy.",
						                    this.ParentForm);
				}
			}
			catch (Exception ex)
			{
				Forms.ExceptionDialog.DisplayException(ex, ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void OnSaveButton_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				if (_pharmacy != null && _pharmacy != null)
				{
					// Verify first that the LastSync date is set to a valid date.
					if (_pharmacy.LastSyncDate < System.Data.SqlTypes.SqlDateTime.MinValue)
						_pharmacy.LastSyncDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
					
					// Commits pending edits first so IsSavable and the broken rules reflect them.
					_pharmacy.ApplyEdit();
					if (_pharmacy.IsSavable)
					{
						_pharmacy.Save();
						// The saved code becomes the new baseline for Cancel.
						_originalWebAuthorizationCode = _pharmacy.WebServiceAuthorizationGuid;
					}
					else
					{
						// Only Error-severity rules are listed; if every broken rule has a lower
						// severity, nothing is saved and no message appears.
						List<string> issues = new List<string>();
						foreach (var rule in _pharmacy.BrokenRulesCollection)
						{
							if (rule.Severity == Core.Validation.RuleSeverity.Error)
							{
								issues.Add(rule.Description);
							}
						}

						if (issues.Count > 0)
						{
							Forms.MessageBoxOK.ShowMessageBox
								                   ("Cannot Save",
								                    "Pharmacy data cannot be saved for the following reasons:\r\n\r\n" +
								                    string.Join("\r\n", issues.ToArray()),
								                    ParentForm,
								                    MessageBoxIcon.Error);

						}
					}
					// .NET's binding begins an edit again as a value is next typed, Mono's only on the first pharmacy bound:
					// Cancel (CancelEdit) undid nothing after a save, or after a Cancel.
					_pharmacy.BeginEdit();
				}
			}
			catch (Exception ex)
			{
				Forms.ExceptionDialog.DisplayException(ex, ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void OnCancelButton_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				if (_pharmacy != null && _pharmacy != null)
				{
					_pharmacy.CancelEdit();
					// Runs after CancelEdit so the restored code is the final value.
					_pharmacy.WebServiceAuthorizationGuid = _originalWebAuthorizationCode;
					// The logo has no binding either: the picture shows the restored one (it kept the cancelled logo).
					picLogo.Image = _pharmacy.CompanyLogo;
					_pharmacy.BeginEdit();
				}
			}
			catch (Exception ex)
			{
				Forms.ExceptionDialog.DisplayException(ex, ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		public void ClearForm()
		{
			// With no pharmacy, Save and Cancel do nothing.
			_pharmacy = null;
			nameTextBox.Text = String.Empty;
			address1TextBox.Text = String.Empty;
			address2TextBox.Text = String.Empty;
			cityTextBox.Text = String.Empty;
			stateTextBox.Text = String.Empty;
			zipCodeTextBox.Text = String.Empty;
			txtWebSiteURL.Text = String.Empty;
			edOrganizationId.Text = String.Empty;
			edServerInstanceName.Text = String.Empty;
			picLogo.Image = null;
		}

		#endregion

		private void pharmacyBindingSource_CurrentItemChanged(object sender, EventArgs e)
		{
			if (PharmacyChanged != null)
			{
				PharmacyChanged(this, new EventArgs());
			}
		}

		private void btnChangeLogo_Click(object sender, EventArgs e)
		{
			try
			{
				var fd = new OpenFileDialog
					         {
						         Filter =
							         "Supported Image Files (jpg, jpeg, gif)|*.jpg;*.jpeg;*.gif|All Files (*.*)|*.*",
						         FilterIndex = 0
					         };

				if (fd.ShowDialog(ParentForm) == DialogResult.OK)
				{
					var info = new System.IO.FileInfo(fd.FileName);
					bool load = false;

					// The cast happens before the division, which truncates: 51,500 bytes gives 50
					// and no prompt; the prompt starts at 52,224 bytes (51 KB).
					int fileSizeKb = (int)info.Length / 1024;
					if (fileSizeKb > 50)
					{
						load = MessageBox.Show("Selected file is " + fileSizeKb.ToString() +
							                       "KB in size.  It is preferred " +
							                       "to have Logos that are less than 50KB for performance reasons.\r\n\r\nContinue anyway?",
							                       "Confirm File Upload",
							                       MessageBoxButtons.YesNo,
							                       MessageBoxIcon.Warning) ==
							       DialogResult.Yes;
					}
					else
					{
						load = true;
					}

					if (load)
					{
						Image img = System.Drawing.Image.FromFile(fd.FileName, true);
						picLogo.Image = img;
						// Set directly because the logo has no data binding.
						_pharmacy.CompanyLogo = img;
					}
				}
			}
			catch (Exception ex)
			{
				Forms.ExceptionDialog.DisplayException(ex, ParentForm);
			}
		}

		private void lblUseThisComputer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Written to both the box and the pharmacy, so the value is set without waiting for
			// binding validation. With no pharmacy it does nothing, as Save and Cancel.
			if (_pharmacy != null)
				txtUploadComputer.Text = _pharmacy.InterfaceUploadComputer = Environment.MachineName;
		}

		private void btnEditRegEx_Click(object sender, EventArgs e)
		{
			var frmBarCodeEditor = new Forms.EditBarcodeRegEx();
			var barcodeRegex = barCodeRegexTextBox.Text;

			if (frmBarCodeEditor.ShowDialog(ParentForm, ref barcodeRegex) == DialogResult.OK)
			{
				barCodeRegexTextBox.Text = barcodeRegex;
			}
		}

		private void btnChangeLog_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// Unsaved pharmacies have no history to show.
				if (_pharmacy != null && !_pharmacy.IsNew)
				{ 
					String title = String.Format
                        ("Change History for {0}", 
                        _pharmacy.Name);
                    Forms.ChangeHistoryDialog.ShowHistory(
                        this.ParentForm, title, 
                        "Pharmacy", _pharmacy.OrganizationGUID, false);
				}
			}
			catch (Exception ex)
			{
				Forms.ExceptionDialog.DisplayException(ex, ParentForm);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void muSelectFromAUser_Click(object sender, EventArgs e)
		{
			// Select from a list of current user that are members of THIS Pharmacy.
			try
			{
				var users = UserRoleDetailsList.GetForAlc(_pharmacy.OrganizationId, true);
				var userNameList = users.Select(u => u.UserName).ToList();

				string selectedUser = null;

				if (Forms.SelectItemFromListDialog.ShowDialog(
					ParentForm, "User Accounts", 
					"Select a User Account", 
					userNameList,
					ref selectedUser) == DialogResult.OK)
				{
					// First throws if no name matches; the catch below shows it. With duplicate
					// names, the first user wins. The assignment raises TextChanged, which parses
					// and stores the code.
					txtAuthCode.Text = users.First(u => u.UserName.Equals(selectedUser))
					                        .UserId
					                        .ToString();
				}
			}
			catch (Exception ex)
			{
				Forms.MessageBoxOK.ShowMessageBox(
					"Select User Option",
					"Error\r\n" + ex.Message,
					ParentForm);
			}
		}

		/// <summary>
		/// The Text binding never writes back (DataSourceUpdateMode.Never), so this handler is the
		/// only path from the box to WebServiceAuthorizationGuid. It also runs when binding fills
		/// the box, writing the same value back.
		/// </summary>
		private void txtAuthCode_TextChanged(object sender, EventArgs e)
		{
			// Empty text clears the code to null rather than counting as invalid.
			if (string.IsNullOrEmpty(txtAuthCode.Text))
			{
				_pharmacy.WebServiceAuthorizationGuid = null;
				txtAuthCode.BackColor = Color.White;
				return;
			}

			Guid tryparse;
			bool result = Guid.TryParse(txtAuthCode.Text, out tryparse);
			// Unparseable text leaves the last good Guid on the pharmacy and only tints the box.
			if (result)
			{
				_pharmacy.WebServiceAuthorizationGuid = tryparse;
			}

			txtAuthCode.BackColor = result == false ? Color.MistyRose : Color.White;
		}

		private void toolTip1_Popup(object sender, PopupEventArgs e)
		{
			// One ToolTip serves every control, so the title is reset on each popup.
			if (e.AssociatedControl == this.txtAuthCode ||
			    e.AssociatedControl == this._lblAuthCode)
			{
                toolTip1.ToolTipTitle = "Web Authorization Code";
			}
		    else
		    {
		        toolTip1.ToolTipTitle = "Help";
            }
		}

        private void AuthCodeSelectionMenuControl_Opening(object sender, CancelEventArgs e)
        {
            // Enabled only when a code has been entered.
            muDisplayUserAssignedToThisCode.Enabled = string.IsNullOrEmpty(txtAuthCode.Text) == false;
        }

        private void muDisplayUserAssignedToThisCode_Click(object sender, EventArgs e)
        {
            var users = UserRoleDetailsList.GetForAlc(_pharmacy.OrganizationId, false);
            // Case-insensitive match on the user ID text; if no user matches, nothing is shown.
            var user = users.FirstOrDefault(u => u.UserId.ToString()
                .Equals(txtAuthCode.Text, StringComparison.OrdinalIgnoreCase));

            if (user != null)
            {
                String message = "Name: " + user.LastNameAndFirst +
                    "\r\nTitle: " + user.Title +
                    "\r\nUser name: " + user.UserName;

                Forms.MessageBoxOK.ShowMessageBox("Authorization Code", message, this.ParentForm);

            }
        }
	}
}
