/*
 * Lets the user edit one parameter of a notification rule. The constructor picks an input control
 * to suit the condition type's EditorType. On_Load fills that control from the incoming string
 * value, and btnOk_Click turns the control's content back into a string and rewrites the rule's
 * HtmlDescription through the condition type. The same EditorType switch appears in all three
 * methods, and the casts in On_Load and btnOk_Click assume the control was created by the matching
 * case in the constructor. The edit box is disposed when the form closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Notifications;
using DortaRex.GalsaNex.Objects.ReadOnly.Notifications;

namespace DortaRex.GalsaNex.Controls.Notifications
{
    public partial class NotificationParameterEditorDialog : BaseForms.SkinnedFormBase
    {
        /// <summary>
        /// Sits just below the description box, which starts at y 19 and is 40 high, so it ends at
        /// y 59; x 11 lines the edit box up with it.
        /// </summary>
        private readonly Point _defaultEditBoxLocation = new Point(11, 65);

        private readonly NotificationConditionTypeInfo _conditionType;
        private readonly string _value;
        private readonly string _parameterName;
        private readonly NotificationRule _rule;
        /// <summary>
        /// Built at run time instead of in the designer file, so its concrete type can follow the
        /// condition type's EditorType.
        /// </summary>
        private readonly Control _editBox;
        private readonly HtmlDocument _document;

        public NotificationParameterEditorDialog(NotificationRule rule, NotificationConditionTypeInfo conditionType, 
            string parameterName, HtmlDocument document, string value)
        {
            // Runs first so that contentPanel already holds the designer's controls before the
            // edit box is added.
            InitializeComponent();

            _rule = rule;
            _conditionType = conditionType;
            _parameterName = parameterName;
            _value = value;
            _document = document;

            this.SuspendLayout();

            // Only these editor types get a control, and the switches in On_Load and btnOk_Click
            // cover the same set.
            switch (_conditionType.EditorType)
            {
                case NotificationEditorType.Date:
                case NotificationEditorType.DateTime:
                case NotificationEditorType.Time:
                    _editBox = new DateTimePicker
                    {
                        Size = new Size(200, 20),
                    };
                    break;
                case NotificationEditorType.Integer:
                case NotificationEditorType.Decimal:
                    _editBox = new NumericUpDown
                    {
                        Size = new Size(158, 20),
                    };
                    break;
                case NotificationEditorType.Boolean:
                    _editBox = new CheckBox
                    {
                        Size = new Size(Width - Left, 20),
                        Text = conditionType.DisplayColumnName ?? "Click the Checkbox for a TRUE value.",
                    };
                    break;
                case NotificationEditorType.Array:
                    // With a query the choices come from the database; without one the user types
                    // the value freely.
                    if (_conditionType.Query != null)
                    {
                        _editBox = new ComboBox
                        {
                            DropDownStyle = ComboBoxStyle.DropDownList,
                        };

                        // The wait cursor is reset in the finally block, so it is restored even if
                        // the query throws.
                        this.Cursor = Cursors.WaitCursor;
                        DataTable table = null;
                        try
                        {
                            // When a current facility belongs to a different organization than the
                            // environment's, the query runs for the facility's organization.
                            int organizationId = EnvironmentInfo.OrganizationId;
                            var facility = EnvironmentInfo.CurrentFacility;
                            if (facility != null && facility.OrganizationId != organizationId)
                            {
                                organizationId = facility.OrganizationId;
                            }

                            table = NotificationQuery.Get(_conditionType.NotificationQueryId, organizationId);
                            // Each row becomes one ComboItem, and the item copies its key and
                            // display strings out of the row.
                            foreach (DataRow row in table.Rows)
                            {
                                ((ComboBox)_editBox).Items.Add(new ComboItem(_conditionType, row));
                            }
                        }
                        finally
                        {
                            // Disposing the table is possible here because the items keep only
                            // strings taken from the rows.
                            if (table != null)
                            {
                                table.Dispose();
                            }
                            this.Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        _editBox = new TextBox();
                    }
                    // Both array editors get the same 251 width as the description box.
                    _editBox.Size = new Size(251, 20);
                    break;
            }

            _editBox.Location = _defaultEditBoxLocation;
            _editBox.Name = "EditBox";
            _editBox.TabIndex = 2;
            this.contentPanel.Controls.Add(_editBox);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void On_Load(object sender, EventArgs e)
        {
            // dt keeps the current time only when _value is null or empty; every TryParse below
            // overwrites dt, even when parsing fails.
            var dt = DateTime.Now;
            lblDescription.Text = _conditionType.Description;

            switch (_conditionType.EditorType)
            {
                case NotificationEditorType.Boolean:
                    bool bVal;
                    if (bool.TryParse(_value, out bVal))
                    {
                        ((CheckBox)_editBox).Checked = bVal;
                    }
                    break;
                case NotificationEditorType.Date:
                    if (!string.IsNullOrEmpty(_value))
                    {
                        // Values of six characters or fewer are read as a time of day: "08:45"
                        // becomes "1900-01-01 08:45" before parsing.
                        if (_value.Length > 6)
                        {
                            DateTime.TryParse(_value, out dt);
                        }
                        else
                        {
                            DateTime.TryParse("1900-01-01 " + _value, out dt);
                        }
                    }
                    ((DateTimePicker)_editBox).Value = dt;
                    ((DateTimePicker)_editBox).CustomFormat = "MMM dd yyyy";
                    ((DateTimePicker)_editBox).Format = DateTimePickerFormat.Custom;
                    break;
                case NotificationEditorType.DateTime:
                    if (!string.IsNullOrEmpty(_value))
                    {
                        if (_value.Length > 6)
                        {
                            // The exact pattern matches what btnOk_Click writes for DateTime
                            // values; other strings fall back to a culture-dependent parse.
                            if (!DateTime.TryParseExact(_value, "yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                            {
                                DateTime.TryParse(_value, out dt);
                            }
                        }
                        else
                        {
                            DateTime.TryParse("1900-01-01 " + _value, out dt);
                        }
                    }
                    ((DateTimePicker)_editBox).Value = dt;
                    ((DateTimePicker)_editBox).CustomFormat = "MMM dd yyyy HH:mm";
                    ((DateTimePicker)_editBox).Format = DateTimePickerFormat.Custom;
                    break;
                case NotificationEditorType.Time:
                    if (!string.IsNullOrEmpty(_value) && _value.Length > 6)
                    {
                        DateTime.TryParse(_value, out dt);
                    }
                    else if (!string.IsNullOrEmpty(_value))
                    {
                        DateTime.TryParse("1900-01-01 " + _value, out dt);
                    }
                    ((DateTimePicker)_editBox).Value = dt;
                    ((DateTimePicker)_editBox).CustomFormat = "MMM dd yyyy HH:mm";
                    ((DateTimePicker)_editBox).Format = DateTimePickerFormat.Custom;
                    ((DateTimePicker)_editBox).CustomFormat = "HH:mm";
                    ((DateTimePicker)_editBox).Format = DateTimePickerFormat.Custom;
                    break;
                // Maximum is raised before Value is set, because NumericUpDown rejects a Value
                // above its Maximum, which defaults to 100.
                case NotificationEditorType.Integer:
                    ((NumericUpDown)_editBox).Maximum = int.MaxValue;
                    ((NumericUpDown)_editBox).Value = string.IsNullOrEmpty(_value) ? 0 : Convert.ToInt32(_value);
                    break;
                case NotificationEditorType.Decimal:
                    ((NumericUpDown)_editBox).Maximum = int.MaxValue;
                    if (!string.IsNullOrEmpty(_value))
                    {
                        // The invariant culture matches the format btnOk_Click writes. Bits 16 to
                        // 23 of the fourth GetBits element hold the scale: "12.50" has scale 2, so
                        // DecimalPlaces becomes 2 and the trailing zero stays visible.
                        var fVal = decimal.Parse(_value, CultureInfo.InvariantCulture);
                        ((NumericUpDown)_editBox).DecimalPlaces = (decimal.GetBits(fVal)[3] >> 16) & 0xFF;
                        ((NumericUpDown)_editBox).Value = fVal;
                    }
                    break;
                case NotificationEditorType.Array:
                    if (_editBox is ComboBox)
                    {
                        // The stored key is compared with each item's Value, ignoring case.
                        // Setting Text on the DropDownList then selects the item whose ToString,
                        // its DisplayValue, matches.
                        if (!string.IsNullOrEmpty(_value))
                        {
                            var comboBox = _editBox as ComboBox;
                            foreach (ComboItem item in comboBox.Items)
                            {
                                if (item.Value.Equals(_value, StringComparison.OrdinalIgnoreCase))
                                {
                                    comboBox.Text = item.DisplayValue;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        ((TextBox)_editBox).Text = _value;
                    }
                    break;
            }

            // Puts the caret in the edit box so the user can type straight away.
            _editBox.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Both values stay empty when the combo box has no selection.
            string value = string.Empty;
            string displayValue = string.Empty;
            switch (_conditionType.EditorType)
            {
                case NotificationEditorType.Boolean:
                    value = ((CheckBox) _editBox).Checked.ToString();
                    break;
                case NotificationEditorType.Date:
                    // Date and Time are written in the current culture's short formats, which
                    // On_Load reads back with culture-dependent parsing.
                    value = ((DateTimePicker)_editBox).Value.ToShortDateString();
                    break;
                case NotificationEditorType.DateTime:
                    // Seconds are always written as 00, matching the minute-level picker format,
                    // and the result still parses with On_Load's exact pattern.
                    value = ((DateTimePicker)_editBox).Value.ToString("yyyyMMdd HH:mm:00");
                    break;
                case NotificationEditorType.Time:
                    value = ((DateTimePicker)_editBox).Value.ToShortTimeString();
                    break;
                case NotificationEditorType.Integer:
                case NotificationEditorType.Decimal:
                    // Integer and Decimal both use invariant formatting, so "12.5" is written with
                    // a dot whatever the UI culture.
                    value = ((NumericUpDown)_editBox).Value.ToString(CultureInfo.InvariantCulture);
                    break;
                case NotificationEditorType.Array:
                    var comboBox = _editBox as ComboBox;
                    if (comboBox != null)
                    {
                        var item = comboBox.SelectedItem as ComboItem;
                        if (item != null)
                        {
                            value = item.Value;
                            displayValue = item.DisplayValue;
                        }
                    }
                    else
                    {
                        value = ((TextBox)_editBox).Text;
                    }
                    break;
            }
            // Only a combo selection supplies a separate display text; every other editor shows
            // the raw value.
            if (string.IsNullOrEmpty(displayValue))
            {
                displayValue = value;
            }

            // Replaces the rule's whole HtmlDescription with the document the condition type
            // returns after this parameter is updated.
            _rule.HtmlDescription = _conditionType.GetUpdatedHTML(_document, _parameterName, value, displayValue);

            // Setting DialogResult closes the modal dialog with OK. Cancel comes from btnCancel's
            // own DialogResult in the designer.
            DialogResult = DialogResult.OK;
        }

        private void NotificationParameterEditorDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The edit box was added to contentPanel at run time, so it is disposed explicitly
            // here.
            if (_editBox != null)
            {
                _editBox.Dispose();
            }
        }

        /// <summary>
        /// Holds one query row as a key and a display string; ToString returns the display text, so
        /// the combo box lists DisplayValue.
        /// </summary>
        private class ComboItem
        {
            public string DisplayValue { get; private set; }

            public string Value { get; private set; }

            public ComboItem(NotificationConditionTypeInfo conditionType, DataRow row)
            {
                // The first key column supplies the stored value, so KeyColumns must have at least
                // one entry.
                Value = row[conditionType.KeyColumns[0]].ToString();
                // The display column is used only when it is named and exists in the result table;
                // otherwise the key doubles as the display text.
                if (!string.IsNullOrEmpty(conditionType.DisplayColumnName) &&
                    row.Table.Columns.IndexOf(conditionType.DisplayColumnName) > -1)
                {
                    DisplayValue = row[conditionType.DisplayColumnName].ToString();
                    return;
                }
                DisplayValue = Value;
            }

            public override string ToString()
            {
                return DisplayValue;
            }
        }
    }
}
