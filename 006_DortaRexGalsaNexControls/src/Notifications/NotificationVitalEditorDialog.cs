/*
 * Edits one vital-sign condition of a notification rule by letting the user pick a vital, a
 * comparison phrase and one or two values, then writing the result back into the rule's HTML
 * description. The constructor splits the saved encoded value into _vitalName, _comparePhrase,
 * _value and _value2. On Load the vitals list is filled and the saved vital reselected, and each
 * selection change rebuilds the value area by entry type from those fields. Control handlers keep
 * the fields in step with user edits but ignore changes while _isInLayout is set. On OK the fields
 * are checked, re-encoded and passed to the condition type's GetUpdatedHTML before the dialog
 * returns OK.
 */
namespace DortaRex.GalsaNex.Controls.Notifications
{
    #region usings

    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DortaRex.GalsaNex.Controls.Forms;
    using DortaRex.GalsaNex.Controls.Util;
    using DortaRex.GalsaNex.Controls.BaseForms;
    using DortaRex.GalsaNex.Objects;
    using DortaRex.GalsaNex.Objects.Utils;
    using static DortaRex.GalsaNex.Objects.VitalSign;
    using DortaRex.GalsaNex.Objects.Business.Notifications;

    #endregion usings

    /// <summary>
    /// Form with a fixed size whose value area shows only one of four entry panels at a time:
    /// number, text, yes/no or list.
    /// </summary>
    public class NotificationVitalEditorDialog : SkinnedFormBase
    {
        #region constructors

        /// <summary>
        /// The value argument has the form "name|index|value" or "name|index|value1Φvalue2", where
        /// index is 1-based into _comparePhraseList; for example "TEMP|5|97Φ99" becomes TEMP,
        /// "Between", 97 and 99.
        /// </summary>
        public NotificationVitalEditorDialog(
            NotificationRule rule,
            NotificationConditionTypeInfo conditionType, 
            string parameterName, 
            HtmlDocument document, 
            string value)
        {
            _rule = rule;
            _conditionType = conditionType;
            _parameterName = parameterName;
            _value = value;
            _document = document;

            // note that value is Vital|COMPAREINDEX|VALUE1 or Vital|COMPAREINDEX|VALUE1Φ|VALUE2 if the COMPARE is a range
            if (!String.IsNullOrEmpty(value))
            {
                var array = value.Split('|');
                _vitalName = array[0];
                if (array.Length > 2)
                {
                    // Converting the index to a number throws on a non-numeric part, and indexing
                    // the list throws when the 1-based index is outside the seven phrases.
                    _comparePhrase = _comparePhraseList[Convert.ToInt32(array[1]) - 1];
                    _value = array[2];
                    // Only a range value carries VALUE_SEPARATOR; the text before it goes to
                    // _value and the text after it to _value2.
                    if (_value.Contains(VALUE_SEPARATOR))
                    {
                        _value2 = _value.Split(VALUE_SEPARATOR)[1];
                        _value = _value.Split(VALUE_SEPARATOR)[0];
                    }
                }
                else
                {
                    // With fewer than three parts, only the vital name is kept and both values
                    // start empty.
                    _comparePhrase = "Greater Than"; // defaults from ctor code
                    _value = string.Empty;
                    _value2 = string.Empty;
                }
            }

            // Each entry panel is created on contentPanel by InitializeComponent, so adding it to
            // panelValueContainer moves it into the bordered value area. All four panels get the
            // same spot just below panelCompare, so showing one and hiding the rest swaps them in
            // place.
            InitializeComponent();
            Size = new Size(650, 476);
            // Matching minimum and maximum sizes to Size stops the user from resizing the dialog.
            MinimumSize = Size;
            MaximumSize = Size;
            this.panelValueContainer.Controls.Add(this.panelNumber);
            this.panelNumber.Location = new Point(this.cbCompare.Left - 2, this.panelCompare.Height + 2);
            this.panelValueContainer.Controls.Add(this.panelText);
            this.panelText.Location = new Point(this.cbCompare.Left - 2, this.panelCompare.Height + 2);
            this.panelValueContainer.Controls.Add(this.panelYesNo);
            this.panelYesNo.Location = new Point(this.cbCompare.Left - 2, this.panelCompare.Height + 2);
            this.panelValueContainer.Controls.Add(this.panelList);
            this.panelList.Location = new Point(this.cbCompare.Left - 2, this.panelCompare.Height + 2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// True while lvVitals_SelectedIndexChanged is rebuilding controls, so the value and
        /// compare handlers ignore changes made from code and leave the fields alone.
        /// </summary>
        private bool _isInLayout = false;

        /// <summary>
        /// Fills the vitals list only when a current facility is set; otherwise the list stays
        /// empty and the user cannot choose a vital.
        /// </summary>
        private void NotificationVitalEditorDialog_Load(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                if (EnvironmentInfo.CurrentFacility != null)
                {
                    foreach (var vitalCode in ClientVitalSignsProvider.Instance.GetVitalsCodes(true))
                    {
                        if (vitalCode != "(none)")
                        {
                            // BP is listed twice, once for each reading, and both entries map back
                            // to the "BP" definition when a vital is selected.
                            if (vitalCode == "BP")
                            {
                                lvVitals.Items.Add(vitalCode + " Systolic");
                                lvVitals.Items.Add(vitalCode + " Diastolic");
                            }
                            else
                            {
                                lvVitals.Items.Add(vitalCode);
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(_vitalName))
                {
                    // FindItemWithText matches by prefix, so the first item whose text starts with
                    // the saved name is selected. Selecting it raises SelectedIndexChanged, which
                    // builds the value panel from the parsed fields.
                    var foundItem = lvVitals.FindItemWithText(_vitalName);
                    if (foundItem != null)
                    {
                        lvVitals.FocusedItem = foundItem;
                        foundItem.Selected = true;
                    }
                }
            }
            catch (Exception)
            {
                Cursor = Cursors.Default;
                throw;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds the value area for the focused vital. Every panel is hidden and the compare
        /// choices are cleared first, then the one panel matching AdjustedEntryType is shown and
        /// filled from _comparePhrase, _value and _value2.
        /// </summary>
        private void lvVitals_SelectedIndexChanged(object sender, EventArgs e)
        {
            decimal dec;
            VitalSignDecorator vitalSign = null;
            try
            {
                this.SuspendLayout();
                _isInLayout = true;
                this.lblSelectValue.Visible = lvVitals.FocusedItem != null;
                this.panelValueContainer.Visible = lvVitals.FocusedItem != null;
                this.panelNumber.Visible = false;
                this.panelText.Visible = false;
                this.panelYesNo.Visible = false;
                this.panelList.Visible = false;
                this.cbCompare.Items.Clear();
                if (lvVitals.FocusedItem != null)
                {
                    _vitalName = lvVitals.FocusedItem.Text;
                    if (_vitalName == "BP Systolic" || _vitalName == "BP Diastolic")
                    {
                        vitalSign = ClientVitalSignsProvider.Instance.LookupVitalSign("BP");
                    }
                    else
                    {
                        vitalSign = ClientVitalSignsProvider.Instance.LookupVitalSign(_vitalName);
                    }

                    // decimal adjustments
                    var maxDecPlaces = 0;
                    // If the lookup at 152 or 156 returns null, the Number and List branches would
                    // dereference it, while AdjustedEntryType itself falls back to Text for a
                    // vital with no definition.
                    switch (AdjustedEntryType)
                    {
                        case VitalEntryType.Number:
                            // Limits that are not defined default to -999 through 999, and the
                            // second box always shares the first box's limits.
                            numUpDnValue1.Maximum = vitalSign.MaxValue == null ? 999 : vitalSign.MaxValue.Value;
                            numUpDnValue1.Minimum = vitalSign.MinValue == null ? -999 : vitalSign.MinValue.Value;
                            numUpDnValue2.Maximum = numUpDnValue1.Maximum;
                            numUpDnValue2.Minimum = numUpDnValue1.Minimum;
                            // find maximum number of decimal places
                            maxDecPlaces = Math.Max(numUpDnValue1.Maximum.GetDecimalPlaces(), numUpDnValue1.Minimum.GetDecimalPlaces());
                            this.lblNumberLabel1.Text = _vitalName;
                            this.lblMinMax.Text = String.Format("( minimum= {0:0.###} / maximum= {1:0.###} )", vitalSign.MinValue, vitalSign.MaxValue);
                            this.panelNumber.Visible = true;
                            this.cbCompare.Items.AddRange(_comparePhraseList);
                            this.cbCompare.Text = _comparePhrase;
                            // A substring test that is true for "Between" and "Not Between", the
                            // only phrases that show the second box.
                            var rangeOp = "Between|Not Between".Contains(_comparePhrase);
                            this.lblAnd.Visible = rangeOp;
                            this.numUpDnValue2.Visible = rangeOp;
                            if (decimal.TryParse(_value, out dec))
                            {
                                // The saved number is clamped into the allowed range; with limits
                                // 30 to 250, a saved "300" shows 250 and _value becomes "250".
                                // _value is set here by hand because ValueChanged is ignored
                                // during layout.
                                numUpDnValue1.Value = Math.Min(numUpDnValue1.Maximum, Math.Max(numUpDnValue1.Minimum, dec));
                                _value = numUpDnValue1.Value.ToString();
                                maxDecPlaces = Math.Max(maxDecPlaces, numUpDnValue1.Value.GetDecimalPlaces());
                            }
                            else
                            {
                                _value = string.Empty;
                            }
                            if (decimal.TryParse(_value2, out dec))
                            {
                                numUpDnValue2.Value = Math.Min(numUpDnValue2.Maximum, Math.Max(numUpDnValue2.Minimum, dec));
                                _value2 = numUpDnValue2.Value.ToString();
                                maxDecPlaces = Math.Max(maxDecPlaces, numUpDnValue2.Value.GetDecimalPlaces());
                            }
                            else
                            {
                                _value2 = string.Empty;
                            }
                            // The decimal places are taken from the limits and the restored
                            // values, then held between 0 and 3.
                            numUpDnValue1.DecimalPlaces = numUpDnValue2.DecimalPlaces = Math.Min(3, Math.Max(0, maxDecPlaces));
                            break;

                        case VitalEntryType.Text:
                            this.panelText.Visible = true;
                            this.lblTextLabel.Text = _vitalName;
                            cbCompare.Items.AddRange("Equal to,Not Equal to".Split(','));
                            // Text and list vitals allow only the equality phrases; any other
                            // saved phrase falls back to "Equal to".
                            if ("Equal to,Not Equal to".Contains(_comparePhrase))
                            {
                                this.cbCompare.Text = _comparePhrase;
                            }
                            else
                            {
                                this.cbCompare.Text = "Equal to";
                            }
                            // TextChanged is ignored while _isInLayout is set, so _value stays as
                            // parsed.
                            this.txTextValue.Text = _value;
                            break;

                        case VitalEntryType.YesNo:
                            this.panelYesNo.Visible = true;
                            cbCompare.Items.Add("Equal to");
                            this.cbCompare.Text = "Equal to";
                            if (_value == "Y")
                            {
                                btnYes.IsChecked = true;
                                // The toggle handler is called directly so the pressed button
                                // turns bold, the other button is unchecked and _value is set,
                                // regardless of whether IsChecked raised the event.
                                this.btnYes_ToggleStateChanged(sender, new Telerik.WinControls.UI.StateChangedEventArgs(Telerik.WinControls.Enumerations.ToggleState.On));
                            }
                            else if (_value == "N")
                            {
                                btnNo.IsChecked = true;
                                this.btnNo_ToggleStateChanged(sender, new Telerik.WinControls.UI.StateChangedEventArgs(Telerik.WinControls.Enumerations.ToggleState.On));
                            }
                            else
                            {
                                _value = string.Empty;
                            }
                            break;

                        case VitalEntryType.List:
                            this.panelList.Visible = true;
                            this.lblListLabel.Text = _vitalName;
                            this.cbList.Items.Clear();
                            foreach (VitalListValue listValue in vitalSign.AvailableValues)
                            {
                                // Each item keeps its VitalListValue, so the saved value is
                                // matched on Code rather than on the shown text.
                                this.cbList.Items.Add(new Telerik.WinControls.UI.RadListDataItem(listValue.ToString(), listValue));
                            }

                            cbCompare.Items.AddRange("Equal to,Not Equal to".Split(','));
                            if ("Equal to,Not Equal to".Contains(_comparePhrase))
                            {
                                this.cbCompare.Text = _comparePhrase;
                            }
                            else
                            {
                                this.cbCompare.Text = "Equal to";
                            }
                            var preset = cbList.Items
                                .Where(i => ((VitalListValue)i.Value).Code == _value)
                                .FirstOrDefault();
                            // find initial selection
                            if (preset != null)
                            {
                                this.cbList.Text = preset.ToString();
                            }
                            else
                            {
                                _value = string.Empty;
                            }
                            break;
                    }
                    // The compare handler was suppressed during layout, so the phrase is read back
                    // here to match what the dropdown now shows, including a fallback to "Equal
                    // to".
                    _comparePhrase = this.cbCompare.Text;
                }
            }
            finally
            {
                // _isInLayout is cleared only after layout resumes, so handlers raised while
                // layout resumes still ignore the changes.
                base.ResumeLayout(true);
                _isInLayout = false;
            }
        }

        /// <summary>
        /// Checking one button unchecks the other, and that raises the other button's handler,
        /// which sets its font back to regular. Unchecking leaves _value unchanged.
        /// </summary>
        private void btnNo_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (this.btnNo.IsChecked)
            {
                this.btnYes.IsChecked = false;
                this.btnNo.Font = new Font(this.btnNo.Font, FontStyle.Bold);
                this._value = "N";
            }
            else
            {
                this.btnNo.Font = new Font(this.btnNo.Font, FontStyle.Regular);
            }
        }

        private void btnYes_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (this.btnYes.IsChecked)
            {
                this.btnNo.IsChecked = false;
                this.btnYes.Font = new Font(this.btnYes.Font, FontStyle.Bold);
                this._value = "Y";
            }
            else
            {
                this.btnYes.Font = new Font(this.btnYes.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Vitals in _standardVitals are always treated as numbers, which covers the two BP
        /// entries. Other names use the looked-up entry type, or Text when no definition is found.
        /// </summary>
        private VitalEntryType AdjustedEntryType
        {
            get
            {
                if (_standardVitals.IndexOf(_vitalName) > -1)
                {
                    return VitalEntryType.Number;
                }
                var vitalSign = ClientVitalSignsProvider.Instance.LookupVitalSign(_vitalName);
                return vitalSign == null ? VitalEntryType.Text : vitalSign.EntryType;
            }
        }

        /// <summary>
        /// This handler ignores changes made while _isInLayout is set. It keeps _comparePhrase in
        /// step with the dropdown and shows the second number only for range phrases.
        /// </summary>
        private void cbCompare_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (_isInLayout)
            {
                return;
            }
            _comparePhrase = this.cbCompare.Text;
            // check for Between|NotBetween
            var rangeOp = "Between|Not Between".Contains(_comparePhrase);
            this.lblAnd.Visible = rangeOp;
            this.numUpDnValue2.Visible = rangeOp;
        }

        private void numUpDnValue1_ValueChanged(object sender, EventArgs e)
        {
            if (!_isInLayout)
            {
                _value = numUpDnValue1.Value.ToString();
            }
        }

        private void numUpDnValue2_ValueChanged(object sender, EventArgs e)
        {
            if (!_isInLayout)
            {
                _value2 = numUpDnValue2.Value.ToString();
            }
        }

        private void txTextValue_TextChanged(object sender, EventArgs e)
        {
            if (!_isInLayout)
            {
                this._value = this.txTextValue.Text;
            }
        }

        /// <summary>
        /// Position is -1 when nothing is selected, and then _value keeps its last code.
        /// </summary>
        private void cbList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (!_isInLayout)
            {
                if (e.Position > -1)
                {
                    var vitalListValue = (VitalListValue)cbList.Items[e.Position].Value;
                    _value = vitalListValue.Code;
                }
            }
        }

        /// <summary>
        /// Validation returns without setting DialogResult, so the dialog stays open after each
        /// message. On success the selection is encoded in the same form the constructor parses.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            var parameterValue = string.Empty;
            var displayValue = string.Empty;
            // get range region
            var rangeOp = "Between|Not Between".Contains(_comparePhrase);

            #region user validation

            if (string.IsNullOrEmpty(_vitalName))
            {
                MessageBoxOK.ShowMessageBox("Vital not selected", "Please select a Vital from the list on the left of the screen and assign the comparitor and value.", this);
                return;
            }

            if (string.IsNullOrEmpty(_value))
            {
                MessageBoxOK.ShowMessageBox("Vital Value not assigned", "Please select a value to be used when evaluating this vital.", this);
                return;
            }

            if (rangeOp)
            {
                // The range check compares the two number boxes, not the strings, and the first
                // value must be strictly less than the second; 60 and 60 is rejected.
                if (string.IsNullOrEmpty(_value) || string.IsNullOrEmpty(_value2) || this.numUpDnValue1.Value >= this.numUpDnValue2.Value)
                {
                    MessageBoxOK.ShowMessageBox("Vital Value not assigned", "When using the Between or Not Between compare statement, both values must be provided, and the first value must be less than the second value.", this);
                    return;
                }
            }
            #endregion user validation

            if (rangeOp)
            {
                displayValue = $"{_vitalName} is {_comparePhrase} {this._value} and {this._value2}";
                // For PULSE, "Between", 60 and 100 this gives "PULSE|5|60Φ100", with the display
                // text "PULSE is Between 60 and 100".
                parameterValue = $"{_vitalName}{'|'}{(_comparePhraseList.IndexOf(_comparePhrase) + 1)}{'|'}{this._value}{VALUE_SEPARATOR}{this._value2}";
            }
            else
            {
                parameterValue = $"{_vitalName}{'|'}{(_comparePhraseList.IndexOf(_comparePhrase) + 1)}{'|'}{this._value}";
                displayValue = $"{_vitalName} is {_comparePhrase} {this._value}";
            }

            // The rule's description is replaced with the HTML returned for the updated parameter
            // before the OK result closes the modal dialog.
            this._rule.HtmlDescription = _conditionType.GetUpdatedHTML(_document, _parameterName, parameterValue, displayValue);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Shared by both number boxes; it swallows only the lowercase 'n' key, and every other key
        /// passes through.
        /// </summary>
        private void numUpDnValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 'n')
            {
                e.Handled = true;
            }
        }

        #region designer

        /// <summary>
        /// Lays out the panels and handlers; the four entry panels are placed on contentPanel here
        /// and moved into panelValueContainer by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lvVitals = new System.Windows.Forms.ListView();
            this.lblSelectValue = new System.Windows.Forms.Label();
            this.panelValueContainer = new System.Windows.Forms.Panel();
            this.panelCompare = new System.Windows.Forms.Panel();
            this.cbCompare = new Telerik.WinControls.UI.RadDropDownList();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnFinish = new Telerik.WinControls.UI.RadButton();
            this.panelNumber = new System.Windows.Forms.Panel();
            this.lblAcceptable = new System.Windows.Forms.Label();
            this.lblMinMax = new System.Windows.Forms.Label();
            this.lblAnd = new System.Windows.Forms.Label();
            this.numUpDnValue2 = new System.Windows.Forms.NumericUpDown();
            this.numUpDnValue1 = new System.Windows.Forms.NumericUpDown();
            this.lblNumberLabel1 = new System.Windows.Forms.Label();
            this.panelText = new System.Windows.Forms.Panel();
            this.txTextValue = new System.Windows.Forms.TextBox();
            this.lblTextLabel = new System.Windows.Forms.Label();
            this.panelYesNo = new System.Windows.Forms.Panel();
            this.btnNo = new Telerik.WinControls.UI.RadToggleButton();
            this.btnYes = new Telerik.WinControls.UI.RadToggleButton();
            this.lblYesNo = new System.Windows.Forms.Label();
            this.panelList = new System.Windows.Forms.Panel();
            this.cbList = new Telerik.WinControls.UI.RadDropDownList();
            this.lblListLabel = new System.Windows.Forms.Label();
            this.contentPanel.SuspendLayout();
            this.panelValueContainer.SuspendLayout();
            this.panelCompare.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCompare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFinish)).BeginInit();
            this.panelNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnValue2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnValue1)).BeginInit();
            this.panelText.SuspendLayout();
            this.panelYesNo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYes)).BeginInit();
            this.panelList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbList)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.panelList);
            this.contentPanel.Controls.Add(this.panelYesNo);
            this.contentPanel.Controls.Add(this.panelText);
            this.contentPanel.Controls.Add(this.panelNumber);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.btnFinish);
            this.contentPanel.Controls.Add(this.panelValueContainer);
            this.contentPanel.Controls.Add(this.lblSelectValue);
            this.contentPanel.Controls.Add(this.lvVitals);
            this.contentPanel.Controls.Add(this.label1);
            this.contentPanel.Size = new System.Drawing.Size(1127, 647);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select Vital Type";
            // 
            // lvVitals
            // 
            this.lvVitals.FullRowSelect = true;
            this.lvVitals.HideSelection = false;
            this.lvVitals.Location = new System.Drawing.Point(25, 47);
            this.lvVitals.MultiSelect = false;
            this.lvVitals.Name = "lvVitals";
            this.lvVitals.ShowGroups = false;
            this.lvVitals.Size = new System.Drawing.Size(219, 312);
            this.lvVitals.TabIndex = 1;
            this.lvVitals.UseCompatibleStateImageBehavior = false;
            this.lvVitals.View = System.Windows.Forms.View.List;
            this.lvVitals.SelectedIndexChanged += new System.EventHandler(this.lvVitals_SelectedIndexChanged);
            // 
            // lblSelectValue
            // 
            this.lblSelectValue.AutoSize = true;
            this.lblSelectValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectValue.Location = new System.Drawing.Point(277, 30);
            this.lblSelectValue.Name = "lblSelectValue";
            this.lblSelectValue.Size = new System.Drawing.Size(79, 13);
            this.lblSelectValue.TabIndex = 2;
            this.lblSelectValue.Text = "Select Value";
            this.lblSelectValue.Visible = false;
            // 
            // panelValueContainer
            // 
            this.panelValueContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelValueContainer.Controls.Add(this.panelCompare);
            this.panelValueContainer.Location = new System.Drawing.Point(280, 47);
            this.panelValueContainer.Name = "panelValueContainer";
            this.panelValueContainer.Size = new System.Drawing.Size(332, 312);
            this.panelValueContainer.TabIndex = 3;
            this.panelValueContainer.Visible = false;
            // 
            // panelCompare
            // 
            this.panelCompare.Controls.Add(this.cbCompare);
            this.panelCompare.Controls.Add(this.label3);
            this.panelCompare.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCompare.Location = new System.Drawing.Point(0, 0);
            this.panelCompare.Name = "panelCompare";
            this.panelCompare.Size = new System.Drawing.Size(330, 56);
            this.panelCompare.TabIndex = 5;
            // 
            // cbCompare
            // 
            this.cbCompare.DropDownHeight = 200;
            this.cbCompare.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
            this.cbCompare.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbCompare.Location = new System.Drawing.Point(19, 29);
            this.cbCompare.Name = "cbCompare";
            this.cbCompare.Size = new System.Drawing.Size(239, 20);
            this.cbCompare.TabIndex = 6;
            this.cbCompare.Text = "Greater than";
            this.cbCompare.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cbCompare_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(16, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Select how to compare";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(502, 378);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnCancel.Size = new System.Drawing.Size(109, 34);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(379, 378);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.btnFinish.Size = new System.Drawing.Size(109, 34);
            this.btnFinish.TabIndex = 23;
            this.btnFinish.Text = "OK";
            this.btnFinish.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // panelNumber
            // 
            this.panelNumber.BackColor = System.Drawing.Color.White;
            this.panelNumber.Controls.Add(this.lblAcceptable);
            this.panelNumber.Controls.Add(this.lblMinMax);
            this.panelNumber.Controls.Add(this.lblAnd);
            this.panelNumber.Controls.Add(this.numUpDnValue2);
            this.panelNumber.Controls.Add(this.numUpDnValue1);
            this.panelNumber.Controls.Add(this.lblNumberLabel1);
            this.panelNumber.Location = new System.Drawing.Point(647, 13);
            this.panelNumber.Name = "panelNumber";
            this.panelNumber.Size = new System.Drawing.Size(253, 103);
            this.panelNumber.TabIndex = 25;
            this.panelNumber.Visible = false;
            // 
            // lblAcceptable
            // 
            this.lblAcceptable.AutoSize = true;
            this.lblAcceptable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAcceptable.Location = new System.Drawing.Point(3, 58);
            this.lblAcceptable.Name = "lblAcceptable";
            this.lblAcceptable.Size = new System.Drawing.Size(120, 13);
            this.lblAcceptable.TabIndex = 5;
            this.lblAcceptable.Text = "Acceptable value range";
            // 
            // lblMinMax
            // 
            this.lblMinMax.AutoSize = true;
            this.lblMinMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinMax.ForeColor = System.Drawing.Color.Blue;
            this.lblMinMax.Location = new System.Drawing.Point(1, 71);
            this.lblMinMax.Name = "lblMinMax";
            this.lblMinMax.Size = new System.Drawing.Size(51, 13);
            this.lblMinMax.TabIndex = 4;
            this.lblMinMax.Text = "(min max)";
            // 
            // lblAnd
            // 
            this.lblAnd.AutoSize = true;
            this.lblAnd.Location = new System.Drawing.Point(89, 30);
            this.lblAnd.Name = "lblAnd";
            this.lblAnd.Size = new System.Drawing.Size(26, 13);
            this.lblAnd.TabIndex = 3;
            this.lblAnd.Text = "And";
            this.lblAnd.Visible = false;
            // 
            // numUpDnValue2
            // 
            this.numUpDnValue2.Location = new System.Drawing.Point(121, 28);
            this.numUpDnValue2.Name = "numUpDnValue2";
            this.numUpDnValue2.Size = new System.Drawing.Size(78, 20);
            this.numUpDnValue2.TabIndex = 2;
            this.numUpDnValue2.Visible = false;
            this.numUpDnValue2.ValueChanged += new System.EventHandler(this.numUpDnValue2_ValueChanged);
            this.numUpDnValue2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numUpDnValue_KeyPress);
            // 
            // numUpDnValue1
            // 
            this.numUpDnValue1.Location = new System.Drawing.Point(0, 28);
            this.numUpDnValue1.Name = "numUpDnValue1";
            this.numUpDnValue1.Size = new System.Drawing.Size(78, 20);
            this.numUpDnValue1.TabIndex = 1;
            this.numUpDnValue1.ValueChanged += new System.EventHandler(this.numUpDnValue1_ValueChanged);
            this.numUpDnValue1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numUpDnValue_KeyPress);
            // 
            // lblNumberLabel1
            // 
            this.lblNumberLabel1.AutoSize = true;
            this.lblNumberLabel1.Location = new System.Drawing.Point(-1, 12);
            this.lblNumberLabel1.Name = "lblNumberLabel1";
            this.lblNumberLabel1.Size = new System.Drawing.Size(40, 13);
            this.lblNumberLabel1.TabIndex = 0;
            this.lblNumberLabel1.Text = "Value1";
            // 
            // panelText
            // 
            this.panelText.BackColor = System.Drawing.Color.White;
            this.panelText.Controls.Add(this.txTextValue);
            this.panelText.Controls.Add(this.lblTextLabel);
            this.panelText.Location = new System.Drawing.Point(649, 164);
            this.panelText.Name = "panelText";
            this.panelText.Size = new System.Drawing.Size(251, 69);
            this.panelText.TabIndex = 26;
            this.panelText.Visible = false;
            // 
            // txTextValue
            // 
            this.txTextValue.Location = new System.Drawing.Point(4, 29);
            this.txTextValue.Name = "txTextValue";
            this.txTextValue.Size = new System.Drawing.Size(235, 20);
            this.txTextValue.TabIndex = 1;
            this.txTextValue.TextChanged += new System.EventHandler(this.txTextValue_TextChanged);
            // 
            // lblTextLabel
            // 
            this.lblTextLabel.AutoSize = true;
            this.lblTextLabel.Location = new System.Drawing.Point(-1, 12);
            this.lblTextLabel.Name = "lblTextLabel";
            this.lblTextLabel.Size = new System.Drawing.Size(40, 13);
            this.lblTextLabel.TabIndex = 0;
            this.lblTextLabel.Text = "Value1";
            // 
            // panelYesNo
            // 
            this.panelYesNo.BackColor = System.Drawing.Color.White;
            this.panelYesNo.Controls.Add(this.btnNo);
            this.panelYesNo.Controls.Add(this.btnYes);
            this.panelYesNo.Controls.Add(this.lblYesNo);
            this.panelYesNo.Location = new System.Drawing.Point(649, 239);
            this.panelYesNo.Name = "panelYesNo";
            this.panelYesNo.Size = new System.Drawing.Size(251, 69);
            this.panelYesNo.TabIndex = 27;
            this.panelYesNo.Visible = false;
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(76, 28);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(24, 24);
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = "N";
            this.btnNo.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnNo_ToggleStateChanged);
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(26, 28);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(24, 24);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "Y";
            this.btnYes.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.btnYes_ToggleStateChanged);
            // 
            // lblYesNo
            // 
            this.lblYesNo.AutoSize = true;
            this.lblYesNo.Location = new System.Drawing.Point(-1, 12);
            this.lblYesNo.Name = "lblYesNo";
            this.lblYesNo.Size = new System.Drawing.Size(131, 13);
            this.lblYesNo.TabIndex = 0;
            this.lblYesNo.Text = "Click the Yes or No button";
            // 
            // panelList
            // 
            this.panelList.BackColor = System.Drawing.Color.White;
            this.panelList.Controls.Add(this.cbList);
            this.panelList.Controls.Add(this.lblListLabel);
            this.panelList.Location = new System.Drawing.Point(649, 314);
            this.panelList.Name = "panelList";
            this.panelList.Size = new System.Drawing.Size(251, 66);
            this.panelList.TabIndex = 28;
            this.panelList.Visible = false;
            // 
            // cbList
            // 
            this.cbList.Location = new System.Drawing.Point(2, 28);
            this.cbList.Name = "cbList";
            this.cbList.Size = new System.Drawing.Size(239, 20);
            this.cbList.TabIndex = 7;
            this.cbList.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cbList_SelectedIndexChanged);
            // 
            // lblListLabel
            // 
            this.lblListLabel.AutoSize = true;
            this.lblListLabel.Location = new System.Drawing.Point(-1, 12);
            this.lblListLabel.Name = "lblListLabel";
            this.lblListLabel.Size = new System.Drawing.Size(40, 13);
            this.lblListLabel.TabIndex = 0;
            this.lblListLabel.Text = "Value1";
            // 
            // NotificationVitalEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Vitals Selection";
            this.ClientSize = new System.Drawing.Size(1139, 703);
            this.Name = "NotificationVitalEditorDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Vitals Selection";
            this.Load += new System.EventHandler(this.NotificationVitalEditorDialog_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.panelValueContainer.ResumeLayout(false);
            this.panelCompare.ResumeLayout(false);
            this.panelCompare.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCompare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFinish)).EndInit();
            this.panelNumber.ResumeLayout(false);
            this.panelNumber.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnValue2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnValue1)).EndInit();
            this.panelText.ResumeLayout(false);
            this.panelText.PerformLayout();
            this.panelYesNo.ResumeLayout(false);
            this.panelYesNo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYes)).EndInit();
            this.panelList.ResumeLayout(false);
            this.panelList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbList)).EndInit();
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private System.Windows.Forms.Panel panelValueContainer;
        private System.Windows.Forms.Label lblSelectValue;
        private System.Windows.Forms.ListView lvVitals;
        private System.Windows.Forms.Label label1;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnFinish;
        private System.Windows.Forms.Panel panelNumber;
        private System.Windows.Forms.NumericUpDown numUpDnValue1;
        private System.Windows.Forms.Label lblNumberLabel1;
        private System.Windows.Forms.Panel panelCompare;
        private Telerik.WinControls.UI.RadDropDownList cbCompare;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelText;
        private System.Windows.Forms.TextBox txTextValue;
        private System.Windows.Forms.Label lblTextLabel;
        private System.Windows.Forms.Panel panelYesNo;
        private Telerik.WinControls.UI.RadToggleButton btnYes;
        private System.Windows.Forms.Label lblYesNo;
        private Telerik.WinControls.UI.RadToggleButton btnNo;
        private System.Windows.Forms.Panel panelList;
        private Telerik.WinControls.UI.RadDropDownList cbList;
        private System.Windows.Forms.Label lblListLabel;
        private System.Windows.Forms.Label lblAnd;
        private System.Windows.Forms.NumericUpDown numUpDnValue2;
        private System.Windows.Forms.Label lblMinMax;
        private System.Windows.Forms.Label lblAcceptable;

        #endregion designer

        /// <summary>
        /// Separates the two values of a range inside the third part of the encoded string.
        /// </summary>
        private const Char VALUE_SEPARATOR = 'Φ';
        private const Char VALUE_PARSER = '|';
        private NotificationConditionTypeInfo _conditionType;
        /// <summary>
        /// The constructor always replaces this default with the name it is given, which
        /// GetUpdatedHTML uses to find the parameter in the document.
        /// </summary>
        private string _parameterName = "@VitalSign";
        /// <summary>
        /// Kept when the constructor gets an empty value, so a new condition starts at "Greater
        /// Than".
        /// </summary>
        private string _comparePhrase = "Greater Than";
        private string _value;
        private string _value2;
        private string _vitalName = String.Empty;
        private NotificationRule _rule;
        /// <summary>
        /// The position of each phrase plus one is the index stored in encoded values, so
        /// reordering or inserting phrases changes the meaning of saved rules.
        /// </summary>
        private List<string> _comparePhraseList = new List<string> { "Less Than", "Greater Than", "Equal to", "Not Equal to", "Between", "Not Between", "Changed By" };
        /// <summary>
        /// Names in this list always use the number panel with the full compare list, whatever
        /// entry type their definition reports.
        /// </summary>
        private List<string> _standardVitals = new List<string> { "BP", "BP Systolic", "BP Diastolic", "PULSE", "BG", "WEIGHT", "TEMP", "PAIN", "O2 SAT %", "RESP" };
        private HtmlDocument _document;
    }
}
