/*
 * Edits one assisted living center record for a pharmacy through a binding source tied to the
 * designer's controls. Setting ALC, or pressing New (which builds a record from the pharmacy's id,
 * time zone and server), runs BindAlc, which rebinds under the IsLoading flag, begins an edit and
 * clears the pending-changes state. Changes made through bound controls raise CurrentItemChanged,
 * which marks changes pending, reports them through OnPendingChange and enables Save and Cancel.
 * Save applies the edit, saves when the record is savable and rebinds the returned object; Cancel
 * undoes the edit and rebinds.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls.Admin
{
  public partial class ALCManagementControl : BaseControls.Base
  {
    /// <summary>
    /// The bool says whether unsaved edits exist: each rebind and each Cancel raise it with false,
    /// and a bound-field change made after loading raises it with true.
    /// </summary>
    public delegate void PendingChangeHandler(object sender, bool value);
    public event PendingChangeHandler OnPendingChange;
    public event EventHandler FacilityChanged;
    public delegate void FacilityAddedHandler(object sender, AssistedLivingCenter e);
    /// <summary>
    /// Raised after a record whose OrganizationGUID was empty is saved, and it carries the object
    /// that Save returned.
    /// </summary>
    public event FacilityAddedHandler FacilityAdded;

    private bool _isPendingChanges;
    /// <summary>
    /// Starts true so that binding events fired before Load neither mark changes pending nor toggle
    /// buttons; BindAlc sets it again around each rebind.
    /// </summary>
    private bool IsLoading { get; set; } = true;
    private Pharmacy _pharmacy;

    private AssistedLivingCenter _alc;

    #region Properties

    public Pharmacy Pharmacy
    {
      get { return _pharmacy; }
      set
      {
        _pharmacy = value;
        // Null disables the control and its children, but BindAlc later sets Enabled again from
        // ALC and CanEdit.
        this.Enabled = _pharmacy != null;
      }
    }

    public AssistedLivingCenter ALC
    {
      get { return _alc; }
      set
      {
        // An equal OrganizationId, or two nulls, skips the rebind, so assigning another instance
        // of the same record keeps the current object bound.
        if (_alc?.OrganizationId == value?.OrganizationId)
          return;
        _alc = value;
        if (_alc != null)
        {
          tabMain.Enabled = true;
          BindAlc();
          lblProfile.Text = _alc.Name + " Profile";
        }
        else
        {
          tabMain.Enabled = false;
          // With null, the previous data source stays bound, but BindAlc disables the control and
          // the Save and Cancel buttons.
          BindAlc();
        }
      }
    }

    public bool HasPendingChanges
    {
      get { return _isPendingChanges; }
    }

    #endregion

    #region Constructors and Initializers

    public ALCManagementControl()
    {
      InitializeComponent();
      // Edit rights are read only here, so these controls keep the state they had when the control
      // was built.
      nameTextBox.Enabled = tpConfig.Enabled = tpContactInfo.Enabled = organizationStatusComboBox1.Enabled = chkIsActive.Enabled = CanEdit;
      // An empty box is no value (Mono's binding writes each box back as it shows the facility).
      ControlExtensions.TakeEmptyAsNoValue(txtServicingPharmacyCode, tbPOBottomText, tbPOEveryPageText);
    }

    private void ALCManagementControl_Load(object sender, EventArgs e)
    {
      editorControl1.NewButtonEnable = CanCreate;
      editorControl1.DeleteButtonEnable = false;
      IsLoading = false;
      _isPendingChanges = false;
      OnPendingChange?.Invoke(this, _isPendingChanges);
    }

    #endregion

    #region UI Operations

    private void ToggleButtons()
    {
      if (!IsLoading)
      {
        if (_alc != null)
        {
          // Save needs both a change and the edit right, while Cancel needs only a change; a dirty
          // record with no right therefore enables Cancel and disables Save.
          editorControl1.SaveButtonEnable = (_alc.IsDirty || _isPendingChanges) && CanEdit;
          editorControl1.CancelButtonEnable = _alc.IsDirty || _isPendingChanges;
        }
        else
        {
          editorControl1.SaveButtonEnable = false;
          editorControl1.CancelButtonEnable = false;
        }
      }
    }

    #endregion

    #region Security

    private bool CanEdit
    {
      get
      {
        try
        {
          // DesignMode lets the designer show the control, and any exception thrown while checking
          // the right counts as no right.
          return DesignMode || UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.SetupFacilities);
        }
        catch
        {
          return false;
        }
      }
    }

    private bool CanCreate
    {
      get
      {
        try
        {
          return DesignMode || UserIdentity.LoggedInUser.IsAllowed(global::GalsaNex.Security.SecurityRight.SetupFacilities);
        }
        catch
        {
          return false;
        }
      }
    }
    #endregion

    #region CRUD Operations


    private void BindAlc()
    {
      try
      {

        // IsLoading stops CurrentItemChanged and the date check box handlers from treating the
        // rebind as an edit or writing dates back to the record.
        IsLoading = true;
        this.Cursor = Cursors.WaitCursor;
        Enabled = false;
        if (_alc != null)
        {
          // Suspending keeps control updates from reaching the newly assigned record while the
          // setup steps below run.
          assistedLivingCenterBindingSource.SuspendBinding();
          assistedLivingCenterBindingSource.DataSource = _alc;
          // .NET's binding begins an edit on each facility the binding source is given, Mono's only on the first:
          // Cancel (CancelEdit) undid nothing on a facility bound after another, or bound again by a Cancel.
          _alc.BeginEdit();
          lblALCId.Text = _alc.OrganizationId.ToString();
          _lblServer.Text = "Server: " + (string.IsNullOrEmpty(_alc.ServerGroup)
                              ? "<default>"
                              : _alc.ServerGroup);


          // These raise CheckedChanged, which shows or hides the pickers; under IsLoading the
          // handlers leave the record's dates alone.
          chkEnableGoLive.Checked = _alc.GoLiveDateTime.HasValue;
          chkEnableMARofRecord.Checked = _alc.MARofRecordDate.HasValue;
          assistedLivingCenterBindingSource.ResumeBinding();
          // false refreshes only the values, because the bound schema has not changed.
          assistedLivingCenterBindingSource.ResetBindings(false);
        }
      }
      finally
      {
        // Runs even if binding throws, so the flags, the buttons and the cursor are always
        // restored.
        Enabled = (ALC != null && CanEdit);
        IsLoading = false;
        _isPendingChanges = false;
        OnPendingChange?.Invoke(this, _isPendingChanges);
        ToggleButtons();
        this.Cursor = Cursors.Default;
      }
    }
    #endregion

    #region Event processors

    private void OnNewButton_Click(object sender, System.EventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        // Save treats the record as new while its OrganizationGUID is Guid.Empty.
        _alc = OrganizationBase.Create<AssistedLivingCenter>();
        _alc.PharmacyId = _pharmacy.OrganizationId;
        _alc.TimezoneCode = _pharmacy.TimezoneCode;
        _alc.ServerGroup = _pharmacy.ServerInstance;

        tabMain.Enabled = true;
        BindAlc();
        // Set after BindAlc, because BindAlc writes the id label from the record.
        lblProfile.Text = "<New> Profile";
        lblALCId.Text = "-NEW-";
      }
      catch (Exception ex)
      {
        ExceptionDialog.DisplayException(ex, ParentForm);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }

    }
    private void OnSaveButton_Click(object sender, System.EventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;

        var isNew = false;

        if (_alc != null)
        {
          isNew = _alc.OrganizationGUID == Guid.Empty;

          // Commits the edit begun in BindAlc before IsSavable is checked.
          _alc.ApplyEdit();
          if (_alc.IsSavable)
          {
            // Save returns an object that replaces the old instance, and BindAlc binds this
            // returned object in place of the old one.
            _alc = _alc.Save() as AssistedLivingCenter;
            BindAlc();
            _isPendingChanges = false;
            OnPendingChange?.Invoke(this, _isPendingChanges);

            if (isNew)
            {
              FacilityAdded?.Invoke(this, _alc);
              lblALCId.Text = _alc?.OrganizationId.ToString();
            }
          }

          else
          {
            MessageBoxOK.ShowObjectCannotBeSaved(
              new BrokenRulesCollection[] { _alc.BrokenRulesCollection },
              "$(Facility)", ALC.Name, ParentForm);
          }
          // The facility stays bound after its save: its edit is begun again (see BindAlc).
          _alc?.BeginEdit();
        }
      }
      catch (Exception ex)
      {
        this.Cursor = Cursors.Default;
        ExceptionDialog.DisplayException(ex, ParentForm);
      }
      finally
      {
        ToggleButtons();
        this.Cursor = Cursors.Default;
      }
    }

    private void OnDeleteButton_Click(object sender, System.EventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        if (_alc != null)
        {
          OrganizationBase.Delete<AssistedLivingCenter>(_alc.OrganizationId);
          BindAlc();

          FacilityChanged?.Invoke(this, new EventArgs());

        }
      }
      catch (Exception ex)
      {
        ExceptionDialog.DisplayException(ex, ParentForm);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }
    private void OnCancelButton_Click(object sender, System.EventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        if (_alc != null)
        {
          // Reverts the record to its state at the last BeginEdit, and the rebind then shows those
          // values.
          _alc.CancelEdit();
          BindAlc();
        }
      }
      catch (Exception ex)
      {
        ExceptionDialog.DisplayException(ex, ParentForm);
      }
      finally
      {
        this.Cursor = Cursors.Default;

        // Reported as false even when Cancel threw.
        OnPendingChange?.Invoke(this, false);

        editorControl1.SaveButtonEnable = false;
        editorControl1.NewButtonEnable = CanCreate;
      }
    }

    private void assistedLivingCenterBindingSource_CurrentItemChanged(object sender, EventArgs e)
    {
      if (!IsLoading)
      {
        ToggleButtons();
        if (_alc != null)
        {
          // Rewrites the corporate id box from the record after each change, with an empty string
          // when there is no id.
          txtCorpId.Text = _alc.CorporateOrganizationId.HasValue ? _alc.CorporateOrganizationId.Value.ToString() : string.Empty;
          _isPendingChanges = true;
          OnPendingChange?.Invoke(this, _isPendingChanges);
        }
      }
    }

    private void txtCorpId_Validating(object sender, CancelEventArgs e)
    {
      if (_alc != null)
      {
        // An empty box clears the id and an integer sets it; other text, such as "12a", fails
        // TryParse, and e.Cancel keeps the focus in the box.
        if (string.IsNullOrEmpty(txtCorpId.Text))
          _alc.CorporateOrganizationId = (int?)null;
        else if (int.TryParse(txtCorpId.Text, out var corpId))
          _alc.CorporateOrganizationId = corpId;
        else
          e.Cancel = true;
      }
    }

    private void chkEnableGoLive_CheckedChanged(object sender, EventArgs e)
    {
      dpGoLive.Visible = chkEnableGoLive.Checked;
      // Unticked, the facility has no date (it was still stored); ticked, the date shown.
      if (!IsLoading && _alc != null)
        _alc.GoLiveDateTime = chkEnableGoLive.Checked ? dpGoLive.Value : (DateTime?)null;
    }

    /// <summary>
    /// Works the same way as the go-live check box, for the MAR of record date.
    /// </summary>
    private void chkEnableMARofRecord_CheckedChanged(object sender, EventArgs e)
    {
      dpMARofRecord.Visible = chkEnableMARofRecord.Checked;
      if (!IsLoading && _alc != null)
        _alc.MARofRecordDate = chkEnableMARofRecord.Checked ? dpMARofRecord.Value : (DateTime?)null;
    }
    #endregion

   
  }
}
