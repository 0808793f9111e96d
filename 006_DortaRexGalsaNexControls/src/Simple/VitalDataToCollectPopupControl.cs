/*
 * Edits the ordered list of vital codes a treatment should record, with one combo box per slot.
 * Setting Treatment rebuilds the combos and binds their text from the treatment, and each edit is
 * written back through SetDataToRecord. Slots fill in order: a slot is enabled only when the one
 * before it holds a code, and clearing a slot clears and disables every later one. Each combo's
 * list leaves out codes chosen in other slots. _selectedVitalSigns, keyed by slot index, is the
 * shared record that list rebuilding reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GalsaNex.Security;

using DortaRex.GalsaNex.Controls.BaseControls;
using DortaRex.GalsaNex.Controls.Forms;
using DortaRex.GalsaNex.Controls.Util;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Controls.Simple {
  public partial class VitalDataToCollectPopupControl : UserControl {
    private IVitalsToRecordObject _treatment;
    private readonly IList<String> _vitalSigns;
    /// <summary>
    /// Maps each slot index to its displayed text, including "(none)". It is cleared whenever
    /// Treatment is set.
    /// </summary>
    private readonly Dictionary<Int32,String> _selectedVitalSigns;
    private readonly Boolean _canEdit;

    /// <summary>
    /// Set while a text change updates other combos, whose own TextChanged events would otherwise
    /// re-enter the handler.
    /// </summary>
    private Boolean _updatingCombobox;
    /// <summary>
    /// Holds the text a combo had when it gained focus; Validating restores it when a duplicate is
    /// entered.
    /// </summary>
    private String _oldVal;

    public VitalDataToCollectPopupControl() {
      InitializeComponent();
      DoubleBuffered = true;
      _vitalSigns = ClientVitalSignsProvider.Instance.GetVitalsCodes(false);
      _selectedVitalSigns = new Dictionary<Int32, String>();
      _canEdit = UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordVitals);
    }

    [System.ComponentModel.DesignOnly(false)]
    public IVitalsToRecordObject Treatment {
      get => _treatment;
      set {
        _treatment = value;
        _selectedVitalSigns.Clear();
        RefreshView();
        BindVitals();
      }
    }

    private void BindVitals() {
      ComboBox lastCb = null;
      foreach (Control item in pnlContent.Controls) {
        if (!(item is ComboBox cb)) continue;
        // Tag holds the slot index. Controls are added in slot order, so lastCb is the previous
        // slot.
        var index = (Int32)cb.Tag;
        var treatmentData = GetTreatmentData(index);
        cb.Text = _selectedVitalSigns[index] = String.IsNullOrEmpty(treatmentData) ? "(none)" : treatmentData;
        // Slot 0 follows the user's right. A later slot needs the previous combo enabled and a
        // stored code there, so stored codes HR, empty, BP leave slot 2 disabled.
        cb.Enabled = index == 0 ? _canEdit : lastCb != null && lastCb.Enabled && !String.IsNullOrEmpty(GetTreatmentData(index - 1));
        cb.TextChanged += OnComboBoxTextChanged;
        lastCb = cb;
      }
      UpdateComboboxItems();
    }

    private void RefreshView() {
      try {
        pnlContent.SuspendLayout();
        BaseControls.Base.ClearChildControls(pnlContent);
        // A null treatment leaves the panel empty; the finally block still resumes layout.
        if (Treatment == null) return;

        for (var i = 0; i < Treatment.DataToRecordCount; i++) {
          AddComboboxControl(i);
        }

      } finally {
        pnlContent.ResumeLayout();
      }
    }

    private void AddComboboxControl(Int32 index) {
      var cb = new ComboBox {
        Name = "cboVital" + index,
        Tag = index,
        FormattingEnabled = true,
        MaxLength = 50,
        Size = new System.Drawing.Size(100, 21),
        Margin = new Padding(3, 3, 0, 0),
        Padding = new Padding(0),
        Location = new System.Drawing.Point(6, (index) * 30),
        AutoCompleteSource = AutoCompleteSource.ListItems,
        AutoCompleteMode = AutoCompleteMode.Append
      };
      pnlContent.Controls.Add(cb);
    }

    /// <summary>
    /// Disabled combos and the excluded slot keep their current lists.
    /// </summary>
    private void UpdateComboboxItems(Int32? excluded=null) {
      try {
        pnlContent.SuspendLayout();
        foreach (Control item in pnlContent.Controls) {
          if (!(item is ComboBox cb) || !cb.Enabled) continue;
          if (excluded.HasValue && (Int32)cb.Tag == excluded.Value) continue;
          ResetComboboxItems(cb);
        }
      } finally {
        pnlContent.ResumeLayout(false);
      }
    }

    private void ResetComboboxItems(ComboBox cb) {
      try {
        // Handlers are detached so that clearing the list, refilling it and restoring the text
        // fire none of them. The finally block re-attaches each handler once.
        cb.TextChanged -= OnComboBoxTextChanged;
        cb.Validating -= OnComboBoxValidating;
        cb.Enter -= OnComboBoxEnter;
        cb.SuspendLayout();
        var currText = cb.Text;
        cb.Items.Clear();
        cb.Items.Add("(none)");
        // With codes BP, HR and TEMP, HR chosen elsewhere and BP here, the list becomes (none),
        // BP, TEMP. The comparison ignores case.
        cb.Items.AddRange(_vitalSigns.Except(_selectedVitalSigns.Values.Where(v => !String.Equals(v, currText, StringComparison.InvariantCultureIgnoreCase)), StringComparer.InvariantCultureIgnoreCase).ToArray());
        cb.Text = currText;
      } finally {
        cb.ResumeLayout(false);
        cb.TextChanged += OnComboBoxTextChanged;
        cb.Validating += OnComboBoxValidating;
        cb.Enter += OnComboBoxEnter;
      }
    }

    private void OnComboBoxEnter(Object sender, EventArgs e) {
      _oldVal = (sender as ComboBox)?.Text ?? "";
    }

    private void OnComboBoxValidating(Object sender, System.ComponentModel.CancelEventArgs e) {
      if (!(sender is ComboBox cb)) return;
      foreach (var item in pnlContent.Controls.OfType<ComboBox>()) {
        // Only enabled combos are compared, and the match ignores case and surrounding spaces.
        if ((cb == item) || !item.Enabled || (cb.Text.Trim().ToUpper() != item.Text.Trim().ToUpper())) continue;
        MessageBoxOK.ShowMessageBox("Invalid Vital", "The vital code " + cb.Text.Trim() + " is already in use", ParentForm, MessageBoxIcon.Hand);
        // The event is not cancelled; reverting the text is how the duplicate is refused.
        cb.Text = _oldVal;
        return;
      }
    }

    private void OnComboBoxTextChanged(Object sender, EventArgs e) {
      if (_updatingCombobox) return;
      if (!(sender is ComboBox cb)) return;
      try {
        _updatingCombobox = true;
        var newVal = cb.Text;
        var index = (Int32)cb.Tag;
        Int32? unselectedIndex = index;

        _selectedVitalSigns[index] = newVal;

        // When a slot is cleared, every later slot is reset to "(none)", disabled and cleared in
        // the treatment, and every list is rebuilt.
        if (String.IsNullOrEmpty(Convert2Vital(newVal))) {
          unselectedIndex = null;
          foreach (Control item in pnlContent.Controls) {
            var otherCb = item as ComboBox;
            var otherIndex = (Int32)otherCb.Tag;
            if (otherCb == null || otherIndex <= index) continue;
            _selectedVitalSigns[otherIndex] = "(none)";
            otherCb.Enabled = false;
            otherCb.Text = "(none)";
            SetTreatmentData(otherIndex, (String)null);
          }
        } else {

          // If this combo's list still shows a code now taken elsewhere, the list is out of date
          // and is rebuilt too. Otherwise it is left out, so the list being typed in stays as it
          // is.
          foreach (var item in cb.Items) {
            var itemText = (String)item;
            if (String.Equals(itemText, "(none)", StringComparison.InvariantCultureIgnoreCase)
                || String.Equals(itemText, newVal, StringComparison.InvariantCultureIgnoreCase)) continue;
            if (_selectedVitalSigns.Values.Contains(itemText)) {
              unselectedIndex = null;
              break;
            }
          }

          var lastCb = cb;
          foreach (var item in pnlContent.Controls) {
            if (!(item is ComboBox otherCb)) continue;
            var otherIndex = (Int32)otherCb.Tag;
            // The next slot opens as soon as this one has a code, and later slots chain on the
            // previous one as in BindVitals.
            if (otherIndex == index + 1) {
              otherCb.Enabled = _canEdit;

            } else if (otherIndex > index + 1) {
              otherCb.Enabled = _canEdit && lastCb.Enabled && !String.IsNullOrEmpty(GetTreatmentData(otherIndex - 1));
            }
            lastCb = otherCb;
          }
        }

        SetTreatmentData(index, newVal);
        UpdateComboboxItems(unselectedIndex);
      } finally {
        _updatingCombobox = false;
      }
    }

    /// <summary>
    /// Maps empty text and "(none)", in any case, to null; any other text passes through unchanged.
    /// </summary>
    internal static String Convert2Vital(String rawValue) => String.IsNullOrEmpty(rawValue) || String.Equals(rawValue, "(none)", StringComparison.InvariantCultureIgnoreCase) ? null : rawValue;

    private void SetTreatmentData(Int32 index, String dataToRecord) {
      Treatment.SetDataToRecord(index, Convert2Vital(dataToRecord));
    }

    private String GetTreatmentData(Int32 index) {
      return Treatment.GetDataToRecord(index);
    }
  }
}
